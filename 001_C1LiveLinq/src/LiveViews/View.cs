using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace C1.LiveLinq.LiveViews
{
	/// <summary>
	/// A live view: a collection that lists the items of its source and follows every change of
	/// the source, telling of it in its own change notifications. Dispose stops the following.
	/// </summary>
	public abstract class View : IDisposable
	{
		/// <summary>
		/// While above zero, views may make items of anonymous types (which no view can follow).
		/// </summary>
		internal static int _allowAnonymousType;

		internal View()
		{
		}

		internal abstract ViewImpl Impl { get; }

		/// <summary>
		/// Told each time the view is found built.
		/// </summary>
		internal abstract void OnViewInitialized();

		public virtual void Dispose()
		{
			Impl.Dispose();
		}
	}

	/// <summary>
	/// A live view of items of type T (made by AsLive). It lists its items as an observable source
	/// and a collection that tells of its changes; for data binding it gives a collection view
	/// over itself (IListSource: sorting, grouping, filtering and a current item, an ICollectionView
	/// and an IBindingListView), and its <see cref="Rows"/>. Adding and removing items goes
	/// to the source.
	/// </summary>
	public class View<T> : View, IObservableSource<T>, ICollection<T>, INotifyCollectionChanged, IListSource
	{
		private readonly ViewImpl<T> _impl;
		private IDisposable _subscription;
		private RowCollection _rows;

		internal View(ViewImpl<T> impl)
		{
			Argument.NotNull(impl, "impl");
			_impl = impl;
		}

		internal override ViewImpl Impl
		{
			get { return _impl; }
		}

		internal override void OnViewInitialized()
		{
			if (_subscription == null && !_impl.IsDisposedOrDisposing)
				_subscription = _impl.ChangeEvents.Subscribe(OnRowChanged);
		}

		public override void Dispose()
		{
			if (_subscription != null)
				_subscription.Dispose();
			base.Dispose();
		}

		public event EventHandler<SourceChangeEventArgs<T>> Changed;

		public event NotifyCollectionChangedEventHandler CollectionChanged;

		/// <summary>
		/// A change of a row becomes the view's change of its item; an item replaced in a row is
		/// removed and the new one added at its place.
		/// </summary>
		private void OnRowChanged(RowChange<T> change)
		{
			switch (change.Type)
			{
				case RowChangeType.Add:
					OnChanged(new SourceChangeEventArgs<T>(change.Row.Item, SourceChangeType.Add, change.Ordinal));
					break;
				case RowChangeType.Remove:
					OnChanged(new SourceChangeEventArgs<T>(change.OldItem, SourceChangeType.Remove, change.Ordinal));
					break;
				case RowChangeType.Modify:
					OnChanged(new SourceChangeEventArgs<T>(change.Row.Item, SourceChangeType.Modify, change.Ordinal));
					break;
				case RowChangeType.Replace:
					OnChanged(new SourceChangeEventArgs<T>(change.OldItem, SourceChangeType.Remove, change.Ordinal));
					OnChanged(new SourceChangeEventArgs<T>(change.Row.Item, SourceChangeType.Add, change.Ordinal));
					break;
				default:
					OnChanged(SourceChangeEventArgs<T>.Reset);
					break;
			}
		}

		private void OnChanged(SourceChangeEventArgs<T> e)
		{
			var changed = Changed;
			if (changed != null)
				changed(this, e);
			var collectionChanged = CollectionChanged;
			if (collectionChanged != null)
				collectionChanged(this, e.ToCollectionChangedEventArgs());
		}

		public int Count
		{
			get { return _impl.Count; }
		}

		public T this[int index]
		{
			get { return _impl[index].Item; }
		}

		/// <summary>
		/// The rows of the view, for binding: their properties (ITypedList) are the view's row
		/// properties, which read and write the items.
		/// </summary>
		public IList<ViewRow<T>> Rows
		{
			get { return _rows ?? (_rows = new RowCollection(_impl)); }
		}

		private sealed class RowCollection : ReadOnlyCollection<ViewRow<T>>, ITypedList
		{
			private readonly ViewImpl<T> _impl;

			public RowCollection(ViewImpl<T> impl)
				: base(impl)
			{
				_impl = impl;
			}

			PropertyDescriptorCollection ITypedList.GetItemProperties(PropertyDescriptor[] listAccessors)
			{
				return listAccessors == null || listAccessors.Length == 0
					? _impl.RowProperties
					: Metadata.PropertyDescriptorExtensions.ApplyListAccessors(_impl.RowProperties, listAccessors);
			}

			string ITypedList.GetListName(PropertyDescriptor[] listAccessors)
			{
				return typeof(T).Name;
			}
		}

		public IEnumerator<T> GetEnumerator()
		{
			return _impl.AsItems().GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public bool Contains(T item)
		{
			return _impl.Contains(item);
		}

		public void CopyTo(T[] array, int arrayIndex)
		{
			array.CheckCopyToArgs(arrayIndex, Count);
			foreach (var item in this)
				array[arrayIndex++] = item;
		}

		public bool IsReadOnly
		{
			get { return _impl.IsReadOnly; }
		}

		/// <summary>
		/// Adds the item to the view's source, which the view then follows.
		/// </summary>
		public void Add(T item)
		{
			_impl.AddItem(item);
		}

		/// <summary>
		/// Removes the item from the view's source.
		/// </summary>
		public bool Remove(T item)
		{
			foreach (var row in _impl)
				if (row.ItemIs(item))
				{
					row.Delete();
					return true;
				}
			return false;
		}

		/// <summary>
		/// Removes the view's items from its source.
		/// </summary>
		public void Clear()
		{
			_impl.Clear();
		}

		#region IObservableSource<T>

		/// <summary>
		/// The view tells the position of every change.
		/// </summary>
		public void EnableItemOrdinals()
		{
		}

		public bool SupportsItemOrdinals
		{
			get { return _impl.Type == ViewType.List; }
		}

		public bool IsDeletedStateAvailable
		{
			get { return DeletedStateOf<T>.IsAvailable(); }
		}

		public Func<T> CreateNew
		{
			get { return _impl.CreateNewItem; }
		}

		#endregion

		#region Binding

		bool IListSource.ContainsListCollection
		{
			get { return false; }
		}

		IList IListSource.GetList()
		{
			return _impl.FrontEnd;
		}

		#endregion
	}

	/// <summary>
	/// Makes live views.
	/// </summary>
	public static class LiveViewExtensions
	{
		/// <summary>
		/// A live view of the source's items, in any order.
		/// </summary>
		public static View<T> AsLive<T>(this IObservableSource<T> source)
		{
			return source.AsLive(ViewOrder.NotPreserved);
		}

		/// <summary>
		/// A live view of the source's items, in the source's order if the order says so.
		/// </summary>
		public static View<T> AsLive<T>(this IObservableSource<T> source, ViewOrder order)
		{
			Argument.NotNull(source, "source");
			var view = new SourceView<T>(source, order, true);
			// The wrapper comes first: building the view tells it, and it starts to follow then.
			var wrapper = view.Wrapper;
			view.EnsureInitialized(true);
			return wrapper;
		}
	}
}
