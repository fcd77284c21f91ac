using System;
using System.Collections;
using System.Collections.Generic;

namespace C1.LiveLinq.DataStructures
{
	/// <summary>
	/// A list that reports each of its changes to the handler given at construction, with event
	/// data that the derived class builds (CreateEventData). A change raises its event only while
	/// DefaultRaiseEvents is on, unless the call says otherwise.
	/// </summary>
	internal abstract class ListWithEventsBase<T, TEventItem> : IList<T>
	{
		private readonly Action<TEventItem> _onChanged;
		private readonly List<T> _items;

		protected ListWithEventsBase(Action<TEventItem> onChanged, int capacity)
		{
			_onChanged = onChanged;
			_items = new List<T>(capacity);
			DefaultRaiseEvents = true;
		}

		internal abstract TEventItem CreateEventData(T item, SourceChangeType changeType, int ordinal);

		/// <summary>
		/// Whether the changes made through the members without an explicit choice raise events.
		/// </summary>
		public bool DefaultRaiseEvents { get; set; }

		protected void OnChanged(TEventItem e)
		{
			if (_onChanged != null)
				_onChanged(e);
		}

		private void OnChanged(T item, SourceChangeType changeType, int ordinal, bool raiseEvents)
		{
			if (raiseEvents)
				OnChanged(CreateEventData(item, changeType, ordinal));
		}

		public int Count
		{
			get { return _items.Count; }
		}

		bool ICollection<T>.IsReadOnly
		{
			get { return false; }
		}

		/// <summary>
		/// Replacing an item is reported as a change (Modify) of the item at that position.
		/// </summary>
		public T this[int index]
		{
			get { return _items[index]; }
			set
			{
				_items[index] = value;
				OnChanged(value, SourceChangeType.Modify, index, DefaultRaiseEvents);
			}
		}

		public void Add(T item)
		{
			Insert(_items.Count, item);
		}

		public void Insert(int index, T item)
		{
			_items.Insert(index, item);
			OnChanged(item, SourceChangeType.Add, index, DefaultRaiseEvents);
		}

		public bool Remove(T item)
		{
			int index = _items.IndexOf(item);
			if (index < 0)
				return false;
			RemoveAt(index);
			return true;
		}

		public void RemoveAt(int index)
		{
			RemoveAt(index, DefaultRaiseEvents);
		}

		public void RemoveAt(int index, bool raiseEvents)
		{
			var item = _items[index];
			_items.RemoveAt(index);
			OnChanged(item, SourceChangeType.Remove, index, raiseEvents);
		}

		public void Clear()
		{
			Clear(DefaultRaiseEvents);
		}

		/// <summary>
		/// A clear is reported as one Reset.
		/// </summary>
		public void Clear(bool raiseEvents)
		{
			_items.Clear();
			OnChanged(default(T), SourceChangeType.Reset, -1, raiseEvents);
		}

		public bool Contains(T item)
		{
			return _items.Contains(item);
		}

		public int IndexOf(T item)
		{
			return _items.IndexOf(item);
		}

		public void CopyTo(T[] array, int arrayIndex)
		{
			_items.CopyTo(array, arrayIndex);
		}

		/// <summary>
		/// The position at which the item keeps the list sorted by the comparer (after the items
		/// equal to it).
		/// </summary>
		public int BinarySearchForInsert(IComparer<T> comparer, T item)
		{
			int lo = 0, hi = _items.Count;
			while (lo < hi)
			{
				int mid = lo + ((hi - lo) >> 1);
				if (comparer.Compare(_items[mid], item) <= 0)
					lo = mid + 1;
				else
					hi = mid;
			}
			return lo;
		}

		/// <summary>
		/// Sorts the items in place; the list reports it as one Reset.
		/// </summary>
		public void QuickSort(IComparer<T> comparer)
		{
			_items.QuickSort(comparer);
			OnChanged(default(T), SourceChangeType.Reset, -1, DefaultRaiseEvents);
		}

		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

		IEnumerator<T> IEnumerable<T>.GetEnumerator()
		{
			return GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		/// <summary>
		/// Enumerator that allocates nothing.
		/// </summary>
		public struct Enumerator : IEnumerator<T>
		{
			private readonly ListWithEventsBase<T, TEventItem> _owner;
			private int _index;

			internal Enumerator(ListWithEventsBase<T, TEventItem> owner)
			{
				_owner = owner;
				_index = -1;
			}

			public T Current
			{
				get { return _owner._items[_index]; }
			}

			object IEnumerator.Current
			{
				get { return Current; }
			}

			public bool MoveNext()
			{
				return ++_index < _owner._items.Count;
			}

			public void Reset()
			{
				_index = -1;
			}

			public void Dispose()
			{
			}
		}
	}
}
