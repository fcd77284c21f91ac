using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;

namespace C1.LiveLinq
{
	/// <summary>
	/// Base of item types that an IndexedCollection gives ids to: indexes then store and find the
	/// items by id, without calling their Equals and GetHashCode. Such an item can be in one
	/// collection at a time.
	/// </summary>
	public abstract class IndexableObject
	{
		internal int id;
		internal bool _inCollection;
	}

	/// <summary>
	/// Makes new items of a type, for collections that add new items themselves (AddNew).
	/// </summary>
	internal sealed class ItemFactory<T> : IItemFactory
	{
		/// <summary>
		/// The factory of T: its constructor without parameters, or null when T has none.
		/// </summary>
		public static readonly ItemFactory<T> Default = CreateDefault();

		private readonly Func<T> _create;

		public ItemFactory(Func<T> create)
		{
			Argument.NotNull(create, "create");
			_create = create;
		}

		private static ItemFactory<T> CreateDefault()
		{
			var type = typeof(T);
			if (type.IsValueType || (!type.IsAbstract && !type.IsInterface && type.GetConstructor(Type.EmptyTypes) != null))
				return new ItemFactory<T>(Activator.CreateInstance<T>);
			return null;
		}

		public T Create()
		{
			return _create();
		}

		object IItemFactory.Create()
		{
			return Create();
		}
	}

	/// <summary>
	/// A list that binding can ask to find an item.
	/// </summary>
	internal interface IC1BindingList<T> : IList<T>
	{
	}

	internal static class C1BindingListExtensions
	{
		/// <summary>
		/// The position of the first item that matches, or -1.
		/// </summary>
		public static int LinearSearch<T>(this IC1BindingList<T> list, Func<T, bool> match)
		{
			for (int i = 0; i < list.Count; i++)
				if (match(list[i]))
					return i;
			return -1;
		}
	}

	/// <summary>
	/// An object made over some source, which can tell whether another object is made over the
	/// same one.
	/// </summary>
	internal interface ISourceProvider
	{
		bool HasSameSourceAs(object other);
	}

	/// <summary>
	/// The source change notifications in the forms that data binding knows.
	/// </summary>
	internal static class ChangeEvents
	{
		/// <summary>
		/// A change without a known position is given to binding as a Reset.
		/// </summary>
		public static ListChangedEventArgs ToListChangedEventArgs<T>(this SourceChangeEventArgs<T> e)
		{
			if (e.ChangeType == SourceChangeType.Reset || e.Ordinal < 0)
				return new ListChangedEventArgs(ListChangedType.Reset, -1);
			switch (e.ChangeType)
			{
				case SourceChangeType.Add:
					return new ListChangedEventArgs(ListChangedType.ItemAdded, e.Ordinal);
				case SourceChangeType.Remove:
					return new ListChangedEventArgs(ListChangedType.ItemDeleted, e.Ordinal);
				default:
					return new ListChangedEventArgs(ListChangedType.ItemChanged, e.Ordinal);
			}
		}

		/// <summary>
		/// A change of an item's properties is given as the item replaced by itself.
		/// </summary>
		public static NotifyCollectionChangedEventArgs ToCollectionChangedEventArgs<T>(this SourceChangeEventArgs<T> e)
		{
			if (e.ChangeType == SourceChangeType.Reset || e.Ordinal < 0)
				return new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset);
			switch (e.ChangeType)
			{
				case SourceChangeType.Add:
					return new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, e.Item, e.Ordinal);
				case SourceChangeType.Remove:
					return new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, e.Item, e.Ordinal);
				default:
					return new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, e.Item, e.Item, e.Ordinal);
			}
		}
	}
}

namespace C1.LiveLinq.Collections
{
	/// <summary>
	/// Holds back the change notifications of a source between BeginUpdate and EndUpdate (which
	/// nest): when the outermost EndUpdate comes, the source gets one notification, the change
	/// itself if there was only one, else a Reset.
	/// </summary>
	internal sealed class BatchUpdate<T>
	{
		private readonly Action<SourceChangeEventArgs<T>> _onChanged;
		private int _depth;
		private int _changeCount;
		private SourceChangeEventArgs<T> _firstChange;

		public BatchUpdate(Action<SourceChangeEventArgs<T>> onChanged)
		{
			Argument.NotNull(onChanged, "onChanged");
			_onChanged = onChanged;
		}

		public bool IsActive
		{
			get { return _depth > 0; }
		}

		/// <summary>
		/// Records a change made while the batch is active.
		/// </summary>
		public void ProcessChanged(SourceChangeEventArgs<T> e)
		{
			if (_changeCount++ == 0)
				_firstChange = e;
		}

		public static BatchUpdate<T> operator ++(BatchUpdate<T> batch)
		{
			batch._depth++;
			return batch;
		}

		/// <summary>
		/// An EndUpdate without a BeginUpdate is ignored.
		/// </summary>
		public static BatchUpdate<T> operator --(BatchUpdate<T> batch)
		{
			if (batch._depth == 0)
				return batch;
			if (--batch._depth == 0 && batch._changeCount > 0)
			{
				var e = batch._changeCount == 1 ? batch._firstChange : SourceChangeEventArgs<T>.Reset;
				batch._changeCount = 0;
				batch._firstChange = null;
				batch._onChanged(e);
			}
			return batch;
		}
	}

	/// <summary>
	/// A list made over another list, which it can hand back.
	/// </summary>
	internal interface IListAdapter
	{
		object OriginalList { get; }
	}

	/// <summary>
	/// A typed list over an untyped one: reads cast the items to T, writes go to the list as
	/// they are.
	/// </summary>
	internal class ListAdapter<T> : IList<T>, IList, IListAdapter
	{
		private readonly IList _list;

		public ListAdapter(IList list)
		{
			Argument.NotNull(list, "list");
			_list = list;
		}

		public object OriginalList
		{
			get { return _list; }
		}

		public T this[int index]
		{
			get { return (T)_list[index]; }
			set { _list[index] = value; }
		}

		object IList.this[int index]
		{
			get { return _list[index]; }
			set { _list[index] = value; }
		}

		public int Count
		{
			get { return _list.Count; }
		}

		public bool IsReadOnly
		{
			get { return _list.IsReadOnly; }
		}

		bool IList.IsFixedSize
		{
			get { return _list.IsFixedSize; }
		}

		object ICollection.SyncRoot
		{
			get { return _list.SyncRoot; }
		}

		bool ICollection.IsSynchronized
		{
			get { return _list.IsSynchronized; }
		}

		public void Add(T item)
		{
			_list.Add(item);
		}

		int IList.Add(object value)
		{
			return _list.Add(value);
		}

		public void Insert(int index, T item)
		{
			_list.Insert(index, item);
		}

		void IList.Insert(int index, object value)
		{
			_list.Insert(index, value);
		}

		public bool Remove(T item)
		{
			int index = _list.IndexOf(item);
			if (index < 0)
				return false;
			_list.RemoveAt(index);
			return true;
		}

		void IList.Remove(object value)
		{
			_list.Remove(value);
		}

		public void RemoveAt(int index)
		{
			_list.RemoveAt(index);
		}

		public void Clear()
		{
			_list.Clear();
		}

		public bool Contains(T item)
		{
			return _list.Contains(item);
		}

		bool IList.Contains(object value)
		{
			return _list.Contains(value);
		}

		public int IndexOf(T item)
		{
			return _list.IndexOf(item);
		}

		int IList.IndexOf(object value)
		{
			return _list.IndexOf(value);
		}

		public void CopyTo(T[] array, int arrayIndex)
		{
			_list.CopyTo(array, arrayIndex);
		}

		void ICollection.CopyTo(Array array, int index)
		{
			_list.CopyTo(array, index);
		}

		public IEnumerator<T> GetEnumerator()
		{
			foreach (var item in _list)
				yield return (T)item;
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return _list.GetEnumerator();
		}
	}
}
