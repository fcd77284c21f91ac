/*
 * Makes an IndexedCollection mirror an external list. At construction it copies the source items
 * into its own List, gives indexable items ids, and starts property-change listening on every
 * item. Inserts, removals, replacements and clears made through the adapter go to BaseList, unless
 * SyncSelf is set, in which case they change the local Items. Reset reloads Items from BaseList
 * and raises a Reset change.
 */
using System.Collections.Generic;
using C1.LiveLinq.Listeners;
using System;

namespace C1.LiveLinq.Collections
{
    /// <summary>
    /// Adapts a list to the functionality of <see cref="IndexedCollection{T}"/>
    /// </summary>
    abstract class CollectionAdapterBase<T> : IndexedCollection<T>, IListAdapter
    {
        internal CollectionAdapterBase(IList<T> source, PropertyChangeListener<T> itemPropertyChangeListener)
            : base(new List<T>(), itemPropertyChangeListener)
        {
            Argument.NotNull(source, "source");
            Argument.NotNull(itemPropertyChangeListener, "itemPropertyChangeListener");

            this.BaseList = source;

            // The base was given a fresh List<T>, so this cast recovers it for direct access.
            this.Items = base.Items as List<T>;
            // The extra capacity of five leaves room for a few inserts before the list
            // reallocates.
            this.Items.Capacity = this.BaseList.Count + 5;
            this.Items.AddRange(this.BaseList);

            if (this._itemTypeIsIndexed)
            {
                foreach (var item in this.Items)
                {
                    var i = item as IndexableObject;
                    // An indexable item already marked as belonging to a collection is rejected
                    // with InvalidOperationException.
                    if (i._inCollection)
                    {
                        throw new InvalidOperationException(EMCommon.Collection_DuplicateItem.InvariantFormat(item));
                    }

                    // Ids are handed out in sequence from _nextItemID, one per item in source
                    // order.
                    i.id = _nextItemID++;
                    i._inCollection = true;
                }
            }

            foreach (var item in this.Items)
            {
                itemPropertyChangeListener.StartListening(item);
            }
        }

        internal System.Collections.Generic.IList<T> BaseList { get; private set; }

        internal System.Collections.Generic.List<T> Items { get; private set; }

        object IListAdapter.OriginalList
        {
            get { return this.OriginalList; }
        }

        internal virtual object OriginalList
        {
            get { return this.BaseList; }
        }

        internal bool SyncSelf
        {
            get;
            set;
        }

        protected override void InsertItem(int ordinal, T item)
        {
            // When SyncSelf is set, the change is applied to the local Items. Otherwise it is sent
            // to BaseList.
            if (this.SyncSelf)
            {
                base.InsertItem(ordinal, item);
            }
            else
            {
                this.BaseList.Insert(ordinal, item);
            }
        }

        protected override void ClearItems()
        {
            if (this.SyncSelf)
            {
                base.ClearItems();
            }
            else
            {
                this.BaseList.Clear();
            }
        }

        protected override void SetItem(int ordinal, T newItem)
        {
            if (this.SyncSelf)
            {
                base.SetItem(ordinal, newItem);
            }
            else
            {
                this.BaseList[ordinal] = newItem;
            }
        }

        protected override void RemoveItem(int ordinal)
        {
            if (this.SyncSelf)
            {
                base.RemoveItem(ordinal);
            }
            else
            {
                this.BaseList.RemoveAt(ordinal);
            }
        }

        internal void Reset()
        {
            // Calling base.ClearItems clears only the local Items, bypassing the override that
            // would clear BaseList.
            base.ClearItems();
            // Listeners are detached from all items, and the loop below reattaches them to
            // the reloaded items.
            this.ItemPropertyChangeListener.Clear();
            foreach (T item in this.BaseList)
            {
                this.Items.Add(item);
                this.ItemPropertyChangeListener.StartListening(item);
            }

            this.OnChanged(SourceChangeEventArgs<T>.Reset);
        }
    }
}
