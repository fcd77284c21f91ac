/*
 * Keeps an indexed copy of an IBindingList and exposes the source's schema through ITypedList. The
 * constructor wraps the list as IList<T> for the base, rejects lists without change notification,
 * and subscribes to ListChanged through a listener manager. Events go to SynchronizeSelf, which
 * replays them on this collection with SyncSelf set. For DataRowView items they first pass through
 * DataViewBugFixer, which holds back some DataView events and forwards the rest.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using C1.LiveLinq.Collections;
using C1.LiveLinq.Indexing;
using C1.LiveLinq.Listeners;
using C1.LiveLinq.Listeners.Weak;

namespace C1.LiveLinq.Collections
{
	internal class IndexedBindingList<T> : CollectionAdapterBase<T>, ITypedList
	{
		#region ITypedList

		/// <summary>
		/// Without a typed source the name is built from T; for T = Customer it is "CustomerList".
		/// </summary>
		string ITypedList.GetListName(PropertyDescriptor[] listAccessors)
		{
			var typedList = this.Source as ITypedList;
			return typedList != null
				? typedList.GetListName(listAccessors)
				: typeof(T).Name + "List";
		}

		PropertyDescriptorCollection ITypedList.GetItemProperties(PropertyDescriptor[] listAccessors)
		{
			var typedList =
				this.Source as ITypedList;
			return typedList != null
				? typedList.GetItemProperties(listAccessors)
				: TypeInfo.GetProperties<T>();
		}

		#endregion

		internal IndexedBindingList(IBindingList list, PropertyChangeListener<T> itemPropertyChangeListener)
			: base(IndexedBindingList<T>.GetList(list), itemPropertyChangeListener)
		{
			if (!list.SupportsChangeNotification)
				throw new ArgumentException(EMIndexing.BindingList_DoesnotSupportChangeNotification);

			this.Source = list;

			EventHandler<ListChangedEventArgs> onListChanged;
			if (typeof(System.Data.DataRowView).IsAssignableFrom(typeof(T)))
			{
				// DataRowView add bugfix workaround
				onListChanged = new DataViewBugFixer(this).Handle;
			}
			else
				// normal case - no workaround needed
				onListChanged = this.SynchronizeSelf;

			this.listChangedListener
				.OnBindingListChanged(this.Source, onListChanged);
		}

		internal IndexedBindingList(IBindingList list)
			: this(list, PropertyChangeListener<T>.CreateDefault())
		{
		}

		/// <summary>
		/// Lists already typed as IList&lt;T&gt; are used directly; others are wrapped in a
		/// ListAdapter&lt;T&gt;.
		/// </summary>
		private static IList<T> GetList(IBindingList list)
		{
			Argument.NotNull(list, "list");

			IList<T> listResult = list as IList<T>;
			if (listResult == null)
				listResult = new ListAdapter<T>(list);
			return listResult;
		}

		internal void SynchronizeSelf(object sender, ListChangedEventArgs e)
		{
			this.SyncSelf = true;

			Trace.WriteLineIf(this.Tracing, "List change event: ChangeType = {0}, NewIndex = {1}", e.ListChangedType, e.NewIndex);

			try
			{
				switch (e.ListChangedType)
				{
					case ListChangedType.ItemAdded:

						// Only inserts when the source is ahead of this copy, so an add that is
						// already mirrored is not inserted twice.
						if (this.BaseList.Count > this.Count)
							this.Insert(e.NewIndex, this.BaseList[e.NewIndex]);

						break;
					case ListChangedType.ItemChanged:
						var newValue = this.BaseList[e.NewIndex];
						// An unchanged item needs no update; the return still runs the finally
						// block that clears SyncSelf.
						if (EqualityComparer<T>.Default.Equals(this[e.NewIndex], newValue))
							return;
						this[e.NewIndex] = newValue;
						break;
					case ListChangedType.ItemDeleted:
						this.RemoveAt(e.NewIndex);
						break;
					case ListChangedType.ItemMoved:
						var item = this[e.OldIndex];
						this.RemoveAt(e.OldIndex);
						this.Insert(e.NewIndex, item);
						break;
					case ListChangedType.Reset:
						this.Reset();
						break;
				}
			}
			finally
			{
				this.SyncSelf = false;
			}
		}

		internal IBindingList Source { get; private set; }

		internal override object OriginalList
		{
			get { return this.Source; }
		}

		private bool Tracing;

		private readonly EventWeakListenerManager listChangedListener =
			new EventWeakListenerManager();

		/// <summary>
		/// Tracks a sequence of DataView events across calls. When a new row is added while both
		/// this copy and the source hold one item, the next event is skipped. The event after that
		/// removes this copy's item 0, and the third is skipped before the state returns to
		/// NormalState.
		/// </summary>
		private class DataViewBugFixer
		{
			private enum BugState
			{
				NormalState,
				LastRowViewRemoveBug_FirstStubAdded,
				LastRowViewRemoveBug_RealRowRemoved,
				LastRowViewRemoveBug_SecondStubAdded
			}

			private readonly IndexedBindingList<T> _owner;
			private BugState _state;

			internal DataViewBugFixer(IndexedBindingList<T> owner)
			{
				_owner = owner;
			}

			internal void Handle(object sender, ListChangedEventArgs e)
			{
				switch (_state)
				{
					case BugState.NormalState:
						this.HandleNormal(sender, e);
						break;
					case BugState.LastRowViewRemoveBug_FirstStubAdded:
						_state = BugState.LastRowViewRemoveBug_RealRowRemoved;
						break;
					case BugState.LastRowViewRemoveBug_RealRowRemoved:
						// remove remaining row
						T item = _owner[0];
						_owner.RemoveAt(0);

						_state = BugState.LastRowViewRemoveBug_SecondStubAdded;
						break;
					case BugState.LastRowViewRemoveBug_SecondStubAdded:
						_state = BugState.NormalState;
						break;
					default:
						throw new ArgumentOutOfRangeException();
				}
			}

			/// <summary>
			/// New rows (IsNew) are not mirrored, and a delete is ignored when this copy already
			/// has as many items as the source; every other event goes to SynchronizeSelf.
			/// </summary>
			private void HandleNormal(object sender, ListChangedEventArgs e)
			{
				switch (e.ListChangedType)
				{
					case ListChangedType.ItemAdded:
						var rowView = _owner.BaseList[e.NewIndex] as DataRowView;
						if (rowView.IsNew)
						{
							// a new item added
							if (_owner.Count == 1 && _owner.BaseList.Count == 1)
							{
								_state = BugState.LastRowViewRemoveBug_FirstStubAdded;
							}
							return;
						}
						break;
					case ListChangedType.ItemDeleted:
						if (_owner.Count == _owner.BaseList.Count)
							return;
						break;
				}

				// normal case
				_owner.SynchronizeSelf(sender, e);
			}
		}
	}
}
