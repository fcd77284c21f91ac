/*
 * Adapts a collection view to the IBindingListView contract in two layers.
 * CollectionViewBindingList maps binding-list calls for adding, committing, removing, sorting,
 * filtering and searching onto the view's own editing, sort and filter members. CollectionViewList
 * presents an ICollectionView as an IList: it enumerates the view for reads and routes writes to
 * the view, or to its SourceCollection, when either is an IList. The binding list casts the
 * wrapped view to IEditableCollectionView and IList on each access, so the view it receives must
 * implement both. An item listener watches each item for property changes and is kept in step as
 * items are added, removed or reset, and item and collection changes both surface through one
 * ListChanged event.
 */
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using C1.LiveLinq.Listeners;
using System;
using System.Collections;
using C1.LiveLinq.Collections;
using C1.LiveLinq.Utils;
using SmartAssembly.Attributes;

namespace C1.LiveLinq.Utils.DataBinding
{
    // wraps an object that implements ICollectionView in an IBindingListView.
    internal class CollectionViewBindingList : IBindingListView, ICancelAddNew
    {
        /// <summary>
        /// Sender handed to ListChanged handlers for collection-level changes. It defaults to this
        /// wrapper, but a host such as CollectionViewProxy passes itself so that subscribers see
        /// the outer object.
        /// </summary>
        private object _eventSender;
        /// <summary>
        /// Holds the per-item property-change subscriptions, with the dynamic listener wrapped in
        /// the safe variant. The constructor fills it and OnCollectionChanged keeps it current.
        /// </summary>
        private C1.LiveLinq.Listeners.PropertyChangeListener<object> _itemListener = new C1.LiveLinq.Listeners.SafePropertyChangeListener<object>(new C1.LiveLinq.Listeners.DynamicPropertyChangeListener<object>());

        public CollectionViewBindingList(ICollectionView collectionView, Func<object, string, object> getPropertyValue, object eventSender = null)
        {
            CollectionView = collectionView;
            _eventSender = eventSender ?? this;
            // The filter object keeps the property accessor, but it is attached to the view only
            // when Filter is set to a non-empty string.
            _filter = new StringFilter(getPropertyValue);
            // An item's property change becomes ItemChanged at the item's current index. The
            // change is dropped when there are no subscribers or when the item is no longer found
            // (index below zero). The sender here is this wrapper, not _eventSender.
            _itemListener.PropertyChanged += (s, e) =>
            {
                var handler = _listChanged;
                if (handler == null) return;
                var index = IndexOf(s);
                if (index < 0) return;
                handler(this, new ListChangedEventArgs(ListChangedType.ItemChanged, index));
            };
            // Enumerates through the IList cast. Every item present at construction is watched,
            // even before anyone subscribes to ListChanged.
            foreach (var i in this)
            {
                _itemListener.StartListening(i);
            }
        }

        ICollectionView CollectionView;

        /// <summary>
        /// The cast runs on every access and throws if the view is not editable. AllowNew, AddNew,
        /// EndNew, CancelNew, AllowRemove, Remove and RemoveAt all depend on it.
        /// </summary>
        IEditableCollectionView EditableCollectionView
        {
            get { return (IEditableCollectionView)CollectionView; }
        }

        /// <summary>
        /// Enumeration and all the IList proxy members below go through this cast, except Contains,
        /// which asks the view directly.
        /// </summary>
        IList List
        {
            get { return (IList)CollectionView; }
        }

        // specify that we support searching
        public bool SupportsSearching
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// No indexes are kept, so AddIndex and RemoveIndex do nothing and Find always scans.
        /// </summary>
        public void AddIndex(PropertyDescriptor property)
        {
        }

        public void RemoveIndex(PropertyDescriptor property)
        {
        }

        /// <summary>
        /// Scans the items in view order and returns the position of the first item whose property
        /// value equals key by object.Equals.
        /// </summary>
        public int Find(PropertyDescriptor property, object key)
        {
            var enumerable = this.Cast<object>();
            return enumerable.IndexOf(term => object.Equals(key, property.GetValue(term)));
        }

        // define new items
        public bool AllowNew
        {
            get
            {
                return EditableCollectionView.CanAddNew;
            }
        }

        public object AddNew()
        {
            return EditableCollectionView.AddNew();
        }

        // commit/cancel new item
        public void EndNew(int index)
        {
            // Commits only when index is the position of the item currently being added. A call
            // for any other row is ignored, so the pending add stays open.
            if (index == IndexOf(EditableCollectionView.CurrentAddItem))
            {
                EditableCollectionView.CommitNew();
            }
        }

        public void CancelNew(int index)
        {
            // Same guard as EndNew: only a cancel aimed at the row being added reaches the view.
            if (index == IndexOf(EditableCollectionView.CurrentAddItem))
            {
                EditableCollectionView.CancelNew();
            }
        }

        // edit items
        public bool AllowEdit
        {
            // Edits are reported as allowed whatever the view supports.
            get { return true; }
        }

        // remove items
        public bool AllowRemove
        {
            get
            {
                return EditableCollectionView.CanRemove;
            }
        }

        public void Remove(object value)
        {
            EditableCollectionView.Remove(value);
        }

        public void RemoveAt(int index)
        {
            EditableCollectionView.RemoveAt(index);
        }

        // specify that we support sorting
        // so we can use these features from a DataGrid
        public bool SupportsSorting
        {
            get
            {
                return CollectionView.CanSort;
            }
        }

        public bool SupportsAdvancedSorting
        {
            get
            {
                return CollectionView.CanSort;
            }
        }

        public void ApplySort(PropertyDescriptor property, ListSortDirection direction)
        {
            Argument.NotNull(property, "property");
            // Wraps the single property and direction in a one-entry collection so that both
            // overloads share one path.
            var sorts = new ListSortDescriptionCollection(new[] { new ListSortDescription(property, direction) });
            ApplySort(sorts);
        }

        public void ApplySort(ListSortDescriptionCollection sorts)
        {
            // DeferRefresh batches the clear and the re-adds, so the view sorts once when the
            // using block disposes instead of after each change.
            using (CollectionView.DeferRefresh())
            {
                CollectionView.SortDescriptions.Clear();

                if (sorts != null)
                {
                    // check for normal ListSortDescription collection without the original PropertyDescriptor
                    sorts = new ListSortDescriptionCollection(sorts.Cast<ListSortDescription>().Where(d => d.PropertyDescriptor != null).ToArray());
                    if (sorts.Count == 0) sorts = null;
                }
                if (sorts != null)
                {
                    // apply sorting
                    foreach (ListSortDescription sort in sorts)
                    {
                        CollectionView.SortDescriptions.Add(new SortDescription(sort.PropertyDescriptor.Name, sort.SortDirection));
                    }
                }
                // Keeps what was applied, or null, for IsSorted, SortDirection, SortProperty and
                // SortDescriptions. Changes made directly to the view's SortDescriptions are not
                // reflected here.
                _sortDescriptions = sorts;
            }
        }

        public bool IsSorted
        {
            get
            {
                return _sortDescriptions != null && _sortDescriptions.Count > 0;
            }
        }

        public void RemoveSort()
        {
            ApplySort(null);
        }

        public ListSortDirection SortDirection
        {
            get
            {
                // Only the first sort entry is reported. With no sort, Ascending is returned as
                // the default.
                return _sortDescriptions == null || _sortDescriptions.Count == 0 ? ListSortDirection.Ascending : _sortDescriptions[0].SortDirection;
            }
        }

        public PropertyDescriptor SortProperty
        {
            get
            {
                return _sortDescriptions == null || _sortDescriptions.Count == 0 ? null : _sortDescriptions[0].PropertyDescriptor;
            }
        }

        ListSortDescriptionCollection _sortDescriptions;

        public ListSortDescriptionCollection SortDescriptions
        {
            get
            {
                return _sortDescriptions;
            }
        }

        public bool SupportsFiltering
        {
            get
            {
                return CollectionView.CanFilter;
            }
        }

        StringFilter _filter;

        public void RemoveFilter()
        {
            Filter = null;
        }

        public string Filter
        {
            get
            {
                return _filter.Filter;
            }
            set
            {
                // The text is stored on the StringFilter first, so its PassesFilter sees the new
                // expression. A null or empty value removes the predicate, so the view filters
                // nothing.
                _filter.Filter = value;

                if (string.IsNullOrEmpty(value))
                    CollectionView.Filter = null;
                else
                    CollectionView.Filter = _filter.PassesFilter;
            }
        }

        // specify that we support change notification
        // so the DataGrid knows the collection changed
        public bool SupportsChangeNotification
        {
            get
            {
                return true;
            }
        }

        // notify the DataGrid when the collection changes
        ListChangedEventHandler _listChanged;

        public event ListChangedEventHandler ListChanged
        {
            add
            {
                // defer listening for changes in collection
                // until someone is listening for changes on us
                if (value != null)
                {
                    _listChanged += value;
                    if (!_isListeningChanges)
                    {
                        CollectionView.CollectionChanged += OnCollectionChanged;
                        _isListeningChanges = true;
                    }
                }
            }
            remove
            {
                // The view is unhooked only once no handlers remain. Removing a handler that was
                // never added leaves the subscription as it was.
                _listChanged -= value;
                if (_listChanged == null && _isListeningChanges)
                {
                    CollectionView.CollectionChanged -= OnCollectionChanged;
                    _isListeningChanges = false;
                }
            }
        }

        bool _isListeningChanges;

        /// <summary>
        /// Brings the item listener in step before forwarding. Add, Remove and Replace stop
        /// watching old items and watch the new ones. Reset clears the listener and re-watches
        /// everything now enumerated. Move changes no subscriptions because the same items remain.
        /// </summary>
        void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                case NotifyCollectionChangedAction.Remove:
                case NotifyCollectionChangedAction.Replace:
                    if (e.OldItems != null)
                    {
                        foreach (var i in e.OldItems)
                        {
                            _itemListener.StopListening(i);
                        }
                    }
                    if (e.NewItems != null)
                    {
                        foreach (var i in e.NewItems)
                        {
                            _itemListener.StartListening(i);
                        }
                    }
                    break;
                case NotifyCollectionChangedAction.Reset:
                    _itemListener.Clear();
                    foreach (var i in this)
                    {
                        _itemListener.StartListening(i);
                    }
                    break;
            }
            // BindingHelper translates the collection event and raises it with _eventSender as
            // sender.
            BindingHelper.RaiseListChanged(_listChanged, _eventSender, e);
        }

        // enumerate the collection
        public IEnumerator GetEnumerator()
        {
            return List.GetEnumerator();
        }

        // proxies for IList methods

        public void CopyTo(Array array, int index)
        {
            List.CopyTo(array, index);
        }

        public int Count
        {
            get { return List.Count; }
        }

        public object SyncRoot
        {
            get { return List.SyncRoot; }
        }

        public bool IsSynchronized
        {
            get { return List.IsSynchronized; }
        }

        public int Add(object value)
        {
            return List.Add(value);
        }

        public bool Contains(object value)
        {
            return CollectionView.Contains(value);
        }

        public void Clear()
        {
            List.Clear();
        }

        public int IndexOf(object value)
        {
            return List.IndexOf(value);
        }

        public void Insert(int index, object value)
        {
            List.Insert(index, value);
        }

        public object this[int index]
        {
            get
            {
                return List[index];
            }
            set
            {
                List[index] = value;
            }
        }

        public bool IsReadOnly
        {
            get { return List.IsReadOnly; }
        }

        public bool IsFixedSize
        {
            get { return List.IsFixedSize; }
        }
    }

    // helper class used to turn CollectionView in into a list
    [SmartAssembly.Attributes.DoNotObfuscateType]
    [SmartAssembly.Attributes.DoNotPruneType]
    internal class CollectionViewList : IList
    {
        // underlying ICollectionView
        public ICollectionView Base
        {
            get { return _base; }
            [DoNotPrune]
            set { _base = value; }
        }

        ICollectionView _base;

        /// <summary>
        /// Returns the list that writes go to: the view itself if it is an IList, otherwise its
        /// SourceCollection if that is one. It returns null when neither is, or when Base is null.
        /// </summary>
        IList GetIList()
        {
            var result = Base as IList;
            if (Base != null && result == null) result = Base.SourceCollection as IList;
            return result;
        }

        /// <summary>
        /// Runs a write against the list from GetIList, or throws InvalidOperationException when
        /// there is none.
        /// </summary>
        void Mutate(Action<IList> action)
        {
            var list = GetIList();
            if (list != null)
                action(list);
            else
                throw new InvalidOperationException();
        }

        public CollectionViewList(ICollectionView @base)
        {
            Base = @base;
        }

        public int Add(object value)
        {
            Mutate(l => l.Add(value));
            // The index is looked up in the view's enumeration, so with a sort or filter it is the
            // item's place in the view. Because matching uses object.Equals, an equal earlier item
            // yields that earlier index.
            return IndexOf(value);
        }

        public void Clear()
        {
            Mutate(l => l.Clear());
        }

        /// <summary>
        /// All reads enumerate the view, so indexes, CopyTo and the Count fallback follow its sort
        /// and filter. A null Base reads as empty.
        /// </summary>
        IEnumerable<object> Seq
        {
            get
            {
                if (Base == null) return Enumerable.Empty<object>();
                return Base.Cast<object>();
            }
        }

        public bool Contains(object value)
        {
            return Base == null ? false : Base.Contains(value);
        }

        public int IndexOf(object value)
        {
            return Seq.IndexOf(x => object.Equals(x, value));
        }

        public void Insert(int index, object value)
        {
            // Positional insert throws NotSupportedException, so Add is the only way to add items.
            throw new NotSupportedException();
        }

        public bool IsFixedSize
        {
            // With no writable list, this reports fixed size and IsReadOnly reports read-only, in
            // line with Mutate throwing.
            get { var l = GetIList(); return l == null || l.IsFixedSize; }
        }

        public bool IsReadOnly
        {
            get { var l = GetIList(); return l == null || l.IsReadOnly; }
        }

        public void Remove(object value)
        {
            Mutate(l => l.Remove(value));
        }

        public void RemoveAt(int index)
        {
            // The item is found by its position in the view first, because the writable list may
            // be the SourceCollection in a different order. The index is then recomputed with
            // l.IndexOf(item) under the condition below before the removal.
            var item = this[index];
            Mutate(l =>
            {
                if (index < l.Count || l[index] != item)
                    index = l.IndexOf(item);
                l.RemoveAt(index);
            });
        }

        public object this[int index]
        {
            get { return Seq.ElementAt(index); }
            set
            {
                // Takes the view item at index. If the writable list holds a different object
                // (compared by reference) at that index, the item's position in that list is used
                // instead. Example: the view shows three source items reversed, so view index 0
                // holds the item at source index 2, and the write goes to l[2].
                var item = this[index];
                Mutate(l =>
                {
                    if (l[index] != item)
                        index = l.IndexOf(item);
                    l[index] = value;
                });
            }
        }

        public void CopyTo(Array array, int index)
        {
            // Copies a snapshot of the items in view order.
            Seq.ToList().CopyToArray(array, index);
        }

        public int Count
        {
            get
            {
                // Uses the view's own Count when it is an ICollection; otherwise it counts by
                // enumerating the view, which takes a full pass.
                var collection = Base as ICollection;
                if (collection != null) return collection.Count;
                return Seq.Count();
            }
        }

        public bool IsSynchronized
        {
            get { return false; }
        }

        public object SyncRoot
        {
            get { return true; }
        }

        public IEnumerator GetEnumerator()
        {
            return Seq.GetEnumerator();
        }
    }
}
