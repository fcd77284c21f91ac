using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using C1.LiveLinq.Listeners.Weak;
using C1.LiveLinq.Optimization.LogicalOperators;

namespace C1.LiveLinq.Collections.Adapters
{
	/// <summary>
	/// The items of an observable source that is no list, held in a list that follows the source's
	/// changes and tells them again with the items' positions in it. Each item is held as its key
	/// and read back from it (both identity for a plain copy). With OperatorOrder.Original the
	/// list keeps the source's order (from the positions the source gives); with any other order
	/// an added item comes last. The list is read-only: changes go to the source. It listens to the
	/// source weakly, so it lives as long as its holder, not as long as the source.
	/// </summary>
	internal sealed class MaterializedList<T, TKey> : IList<T>, IObservableSource<T>, IDisposable
	{
		private readonly IObservableSource<T> _source;
		private readonly Func<T, TKey> _keySelector;
		private readonly Func<TKey, T> _itemSelector;
		private readonly bool _keepSourceOrder;
		private readonly List<TKey> _keys;
		private readonly IEqualityComparer<TKey> _comparer = EqualityComparer<TKey>.Default;
		private readonly EventWeakListenerManager _listeners = new EventWeakListenerManager();

		public MaterializedList(IObservableSource<T> source, Func<T, TKey> keySelector, Func<TKey, T> itemSelector, OperatorOrder order)
		{
			Argument.NotNull(source, "source");
			Argument.NotNull(keySelector, "keySelector");
			Argument.NotNull(itemSelector, "itemSelector");
			_source = source;
			_keySelector = keySelector;
			_itemSelector = itemSelector;
			_keepSourceOrder = order == OperatorOrder.Original;
			if (_keepSourceOrder && source.SupportsItemOrdinals)
				source.EnableItemOrdinals();
			_keys = source.Select(keySelector).ToList();
			_listeners.OnObservableSourceChanged(source, OnSourceChanged);
		}

		public event EventHandler<SourceChangeEventArgs<T>> Changed;

		private void OnSourceChanged(object sender, SourceChangeEventArgs<T> e)
		{
			int index;
			switch (e.ChangeType)
			{
				case SourceChangeType.Add:
					index = _keepSourceOrder && e.Ordinal >= 0 && e.Ordinal <= _keys.Count ? e.Ordinal : _keys.Count;
					_keys.Insert(index, _keySelector(e.Item));
					break;
				case SourceChangeType.Remove:
					index = Find(e);
					if (index < 0)
						return;
					_keys.RemoveAt(index);
					break;
				case SourceChangeType.Modify:
					index = Find(e);
					if (index < 0)
						return;
					_keys[index] = _keySelector(e.Item);
					break;
				default:
					_keys.Clear();
					_keys.AddRange(_source.Select(_keySelector));
					OnChanged(SourceChangeEventArgs<T>.Reset);
					return;
			}
			OnChanged(new SourceChangeEventArgs<T>(e.Item, e.ChangeType, index));
		}

		/// <summary>
		/// The item's position: the source's own where the list keeps the source's order and the
		/// item is there, else a search by its key.
		/// </summary>
		private int Find(SourceChangeEventArgs<T> e)
		{
			var key = _keySelector(e.Item);
			if (_keepSourceOrder && e.Ordinal >= 0 && e.Ordinal < _keys.Count && _comparer.Equals(_keys[e.Ordinal], key))
				return e.Ordinal;
			return _keys.FindIndex(k => _comparer.Equals(k, key));
		}

		private void OnChanged(SourceChangeEventArgs<T> e)
		{
			var handler = Changed;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>
		/// Stops following the source.
		/// </summary>
		public void Dispose()
		{
			_listeners.Clear();
		}

		public T this[int index]
		{
			get { return _itemSelector(_keys[index]); }
			set { throw new NotSupportedException(); }
		}

		public int Count
		{
			get { return _keys.Count; }
		}

		public bool IsReadOnly
		{
			get { return true; }
		}

		public int IndexOf(T item)
		{
			var key = _keySelector(item);
			return _keys.FindIndex(k => _comparer.Equals(k, key));
		}

		public bool Contains(T item)
		{
			return IndexOf(item) >= 0;
		}

		public void CopyTo(T[] array, int arrayIndex)
		{
			array.CheckCopyToArgs(arrayIndex, Count);
			foreach (var item in this)
				array[arrayIndex++] = item;
		}

		public IEnumerator<T> GetEnumerator()
		{
			return _keys.Select(_itemSelector).GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		void IList<T>.Insert(int index, T item)
		{
			throw new NotSupportedException();
		}

		void IList<T>.RemoveAt(int index)
		{
			throw new NotSupportedException();
		}

		void ICollection<T>.Add(T item)
		{
			throw new NotSupportedException();
		}

		bool ICollection<T>.Remove(T item)
		{
			throw new NotSupportedException();
		}

		void ICollection<T>.Clear()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// The list gives every change its position.
		/// </summary>
		public void EnableItemOrdinals()
		{
		}

		public bool SupportsItemOrdinals
		{
			get { return true; }
		}

		public bool IsDeletedStateAvailable
		{
			get { return _source.IsDeletedStateAvailable; }
		}

		public Func<T> CreateNew
		{
			get { return _source.CreateNew; }
		}
	}
}
