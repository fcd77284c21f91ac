/*
 * Keeps a live, filtered, sorted and grouped view over an observable source and exposes it to both
 * ICollectionView-style and IBindingListView-style data binding. The visible list is built the
 * first time it is needed. It is filled from the source without notifications, and the view then
 * subscribes to the source's Changed event, turning each Add, Modify, Remove or Reset into an
 * insert, move, removal or full rebuild. Every change to the visible list goes through OnChanged,
 * which updates the currency manager and then raises Changed, CollectionChanged and a Count
 * property change. Sort descriptions, group descriptions and culture are combined into one
 * composite comparer, and a filter change rebuilds the list, but both are held off while a
 * DeferRefresh scope is open. A pending add item and a pending edit item form simple transactions,
 * and a committed add is pushed into the source when it is an ICollection<T>.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using C1.LiveLinq.Comparers;
using C1.LiveLinq.DataStructures;
using C1.LiveLinq.Metadata;
using C1.LiveLinq.Threading;
using SmartAssembly.Attributes;

namespace C1.LiveLinq.Utils.DataBinding
{
    /// <summary>
    /// Through the collection interfaces the view is read-only; items change only through AddNew,
    /// Remove, RemoveAt and Clear, or through changes raised by the source.
    /// </summary>
    [DebuggerTypeProxy(typeof(SequenceDebugView))]
    internal class C1CollectionView<T> : 
        ICollectionView,
        INotifyCollectionChanged,
        IObservableSource<T>,
        IEditableCollectionView,
        IList<T>,
        INotifyPropertyChanged, 
        IBindingListView,
        ICancelAddNew,
        IItemProperties,
        ITypedList
    {
        /// <summary>
        /// Upstream sequence whose Changed events drive the view; it also receives committed adds,
        /// removals and clears when it implements ICollection&lt;T&gt;.
        /// </summary>
        private IObservableSource<T> _source;
        /// <summary>
        /// Sender passed to every event this view raises; it defaults to the view itself so an
        /// owning wrapper can present itself as the sender instead.
        /// </summary>
        readonly object _eventSource;
        Predicate<object> _filter;
        SortDescriptionCollection _sortDescriptions;
        GroupByManager<T> _groupByManager;
        CurrencyManager<T> _currencyManager;
        /// <summary>
        /// Open DeferRefresh scopes; a non-empty list means refresh is deferred, and each scope
        /// removes only itself, so disposing a scope twice has no further effect.
        /// </summary>
        List<IDisposable> _deferRefresh = new List<IDisposable>();
        CultureInfo _culture;
        Func<T> _createNew;
        /// <summary>
        /// Pending AddNew item and pending EditItem item; null means no such transaction is in
        /// progress.
        /// </summary>
        T _currentAddItem;
        T _currentEditItem;
        CollectionViewBindingList _bindingList;

        /// <summary>
        /// Backing field for _items, left null until the visible list is first read.
        /// </summary>
        internal ListWithEvents<T> __items;

        internal ListWithEvents<T> _items
        {
            get
            {
                // __items is assigned before AddSourceItemsSilently runs because that method reads
                // _items again; the recursive read then returns the new list instead of
                // re-entering this branch. The source is subscribed only after the initial fill.
                if (__items == null)
                {
                    __items = new ListWithEvents<T>(OnChanged);

                    AddSourceItemsSilently();

                    _source.Changed += OnSourceChanged;
                }
                return __items;
            }
        }

        public C1CollectionView(IObservableSource<T> source, object eventSource = null)
        {
            Argument.NotNull(source, "source");
            _source = source;
            _eventSource = eventSource ?? this;

            // Ordinals make source Add events carry the item's source position, which ProcessAdded
            // uses to place items in an unsorted view.
            if (_source.SupportsItemOrdinals)
            {
                _source.EnableItemOrdinals();
            }
        }

        /// <summary>
        /// While refresh is deferred, source changes are dropped; the Rebuild run when the last
        /// scope closes reloads everything from the source.
        /// </summary>
        protected virtual bool ShouldProcessSourceChanges
        {
            get { return !IsRefreshDeferred; }
        }

        internal virtual void OnSourceChanged(object sender, SourceChangeEventArgs<T> e)
        {
            if (!ShouldProcessSourceChanges) return;
            switch (e.ChangeType)
            {
                case SourceChangeType.Add:
                    // The pending add item already sits in the visible list through AddNewCore;
                    // CommitNew pushes it into the source while it is still CurrentAddItem, so the
                    // echo from the source must be ignored here or the item would appear twice.
                    if (IsAddingNew && ReferenceEquals(CurrentAddItem, e.Item))
                        return;  // Don't process item being created

                    ProcessAdded(e.Item, e.Ordinal);
                    break;
                case SourceChangeType.Modify:
                    ProcessModified(e.Item, e);
                    break;
                case SourceChangeType.Remove:
                    ProcessRemoved(e.Item);
                    break;
                case SourceChangeType.Reset:
                    Rebuild();
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Places a newly added source item in the view. Sorted views use a binary search, and
        /// unsorted views convert the source ordinal into a view ordinal. For example, source
        /// ordinal 5 with 2 of the first 5 source items filtered out gives view position 3. Any
        /// out-of-range result, including -1, appends.
        /// </summary>
        protected virtual void ProcessAdded(T item, int ordinal)
        {
            if (!PassesFilter(item)) return;
            if (this.ItemComparer != null)
            {
                ordinal = GetOrdinalForNewItem(item);
            }
            else if (ordinal >= 0)
            {
                // Walks the first ordinal source items on every add, so the cost grows with the
                // item's source position.
                ordinal -= _source.Take(ordinal).Count(x => !PassesFilter(x));
            }
            if (ordinal < 0 || ordinal >= Count)
            {
                ordinal = Count;
            }
            _items.Insert(ordinal, item);
        }

        /// <summary>
        /// Reconciles a changed item with the view: it may become visible, become hidden, move to
        /// keep the sort, or just be reported as modified.
        /// </summary>
        private void ProcessModified(T item, SourceChangeEventArgs<T> sourceChange)
        {
            var ordinal = IndexOf(item);

            // The pending edit or add item only gets a modify notice; it is re-filtered and
            // re-sorted when CommitEdit or CommitNew runs.
            if (Equals(item, CurrentEditItem) || Equals(item, CurrentAddItem))
            {
                OnChanged(CreateModificationEventArgs(item, ordinal, sourceChange));
                return;  // Don't remove item while editing
            }

            if (ordinal == -1)
            {
                // It's possible that item has became visible but we didn't know it
                if (PassesFilter(item))
                {
                    // Passing -1 makes ProcessAdded append the item, or place it by the comparer
                    // in a sorted view.
                    ProcessAdded(item, -1);
                }
            }
            else
            {
                if (!PassesFilter(item))
                {
                    ProcessRemoved(item);
                    return;  // This will force remove event from _items
                }

                // A changed value can break the sort order; when the item moves, the move
                // notifications replace the modify notice.
                if (ItemComparer != null)
                {
                    if (MoveItemDueToSort(ordinal)) return;
                }
                OnChanged(CreateModificationEventArgs(item, ordinal, sourceChange));
            }
        }

        /// <summary>
        /// Items that are not in the view, for example because they were filtered out, are ignored.
        /// </summary>
        void ProcessRemoved(T item)
        {
            var ordinal = _items.IndexOf(item);
            if (ordinal == -1) return;
            _items.RemoveAt(ordinal);
        }

        internal void Rebuild()
        {
            // Pending edit and add are committed first, so a cleared list cannot lose the add
            // item, which exists only in the view until CommitNew.
            CommitEdit();
            CommitNew();

            // The current item is remembered by reference and re-selected after the reload, so a
            // reset does not lose the user's position when the item is still visible.
            var currentItem = CurrentItem;

            _items.Clear(false);
            AddSourceItemsSilently();
            // The reload itself is silent; listeners get one Reset notification for the whole
            // rebuild.
            OnChanged(SourceChangeEventArgs<T>.Reset);

            if (currentItem != null)
            {
                MoveCurrentTo(currentItem);
            }
        }

        /// <summary>
        /// Loads every source item that passes the filter, ordered by the composite comparer when
        /// one exists, without raising per-item notifications.
        /// </summary>
        internal virtual void AddSourceItemsSilently()
        {
            WithoutNotifications(() =>
            {
                var items = SourceCollection.Cast<T>().Where(PassesFilter);
                if (ItemComparer != null)
                    items = items.OrderBy(ItemComparer);
                foreach (var item in items)
                {
                    _items.Add(item);
                }
            });
        }


        /// <summary>
        /// The previous notification flag is restored in finally, so an exception or a nested call
        /// leaves the list raising events exactly as before.
        /// </summary>
        void WithoutNotifications(Action action)
        {
            var e = _items.DefaultRaiseEvents;
            _items.DefaultRaiseEvents = false;
            try
            {
                action();
            }
            finally
            {
                _items.DefaultRaiseEvents = e;
            }
        }

        void FixOrdinal(T item, ref int ordinal)
        {
            if (ordinal < 0 || ordinal >= Count || !EqualityComparer<T>.Default.Equals(_items[ordinal], item))
            {
                ordinal = _items.IndexOf(item);
            }
        }

        /// <summary>
        /// Overridable hook for the modify notice; the base version ignores sourceArgs, which is
        /// null when called from CommitEdit, and reports the item at its view ordinal.
        /// </summary>
        internal virtual SourceChangeEventArgs<T> CreateModificationEventArgs(T item, int ordinal, SourceChangeEventArgs<T> sourceArgs)
        {
            return new SourceChangeEventArgs<T>(item, SourceChangeType.Modify, ordinal);
        }

        /// <summary>
        /// Events start with an empty delegate so they can be raised without null checks.
        /// </summary>
        public event NotifyCollectionChangedEventHandler CollectionChanged = delegate { };

        void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            CollectionChanged(_eventSource, e);
        }

        public event EventHandler<SourceChangeEventArgs<T>> Changed = delegate { };

        /// <summary>
        /// Central notification path for every change to the visible list. The currency manager is
        /// told first, so CurrentPosition is already adjusted when Changed and CollectionChanged
        /// handlers run, and its current-changed notices are held in the DeferCurrentChanged scope
        /// until those handlers finish. The _currencyManager field is read directly, so raising
        /// events never creates a currency manager. When ToCollectionChangedEventArgs yields null,
        /// only Changed is raised. Modify changes leave Count unchanged, so they skip the Count
        /// notice.
        /// </summary>
        void OnChanged(SourceChangeEventArgs<T> e)
        {
            Trampoline.Current.EnsureRunning(() =>
            {
                var ce = e.ToCollectionChangedEventArgs();
                using (ce != null && _currencyManager != null ? _currencyManager.DeferCurrentChanged() : null)
                {
                    if (ce != null && _currencyManager != null)
                        _currencyManager.OnCollectionChanged(this, ce);

                    Changed(_eventSource, e);
                    if (ce != null) OnCollectionChanged(ce);

                    if (e.ChangeType != SourceChangeType.Modify) OnPropertyChanged("Count");
                }
            });
        }

        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged(_eventSource, new PropertyChangedEventArgs(propertyName));
        }

        [DoNotObfuscate]
        [DoNotPrune]
        public virtual bool CanFilter
        {
            get { return true; }
        }

        [DoNotObfuscate]
        [DoNotPrune]
        public virtual Predicate<object> Filter
        {
            get { return _filter; }
            // Setting the filter rebuilds the whole view at once; while refresh is deferred, the
            // rebuild happens when the last DeferRefresh scope is disposed.
            set
            {
                _filter = value;
                if (!IsRefreshDeferred) Rebuild();
            }
        }

        /// <summary>
        /// Null items always pass, and with no filter every item passes.
        /// </summary>
        internal bool PassesFilter(T item)
        {
            return item == null || Filter == null || Filter(item);
        }

        /// <summary>
        /// Restores sort order after the item at ordinal changed, returning true when it moved. The
        /// move is reported to Changed listeners as Remove at the old index plus Add at the new
        /// one, and to CollectionChanged as a Move. For example, in [1,3,5,7] the item at index 1
        /// changing from 3 to 6 ends up at index 2. Null items are left where they are.
        /// </summary>
        bool MoveItemDueToSort(int ordinal)
        {
            if (_items[ordinal] == null)
                return false;

            var unused = _items.DefaultRaiseEvents;
            _items.DefaultRaiseEvents = false;
            int newOrdinal;
            try
            {
                newOrdinal = Algorithms.FixPositionOfOrderedList(_items, ordinal, ItemComparer);
            }
            finally
            {
                _items.DefaultRaiseEvents = true;
            }
            if (ordinal != newOrdinal)
            {
                // The item is read back from the new ordinal, which is the position the ordering
                // algorithm left it in.
                var item = _items[newOrdinal];
                OnChanged(new SourceChangeEventArgs<T>(item, SourceChangeType.Remove, ordinal));
                OnChanged(new SourceChangeEventArgs<T>(item, SourceChangeType.Add, newOrdinal));
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Move,
                    new[] { item }, newOrdinal, ordinal));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Null items, or a view without a comparer, append at the end; otherwise binary search
        /// finds the sorted insertion point.
        /// </summary>
        private int GetOrdinalForNewItem(T item)
        {
            int newOrdinal;
            if (ItemComparer != null && item != null)
            {
                newOrdinal = _items.BinarySearchForInsert(ItemComparer, item);
            }
            else
            {
                newOrdinal = _items.Count;
            }

            return newOrdinal;
        }

        /// <summary>
        /// Composite ordering of the view; null means the view keeps the source order.
        /// </summary>
        IComparer<T> ItemComparer { get; set; }

        /// <summary>
        /// Rebuilds the comparer from groups and sorts, then re-sorts the list in place. Group
        /// levels come first, compared by their group names as case-sensitive culture strings, so
        /// each group stays contiguous; sort descriptions then order items within a group. For
        /// example, grouping by Category and sorting by Price descending compares category names
        /// first, then prices.
        /// </summary>
        void RebuildComparer()
        {
            var comparers = new List<IComparer<T>>();
            if (GroupDescriptions.Any())
            {
                var stringComparer = StringComparer.Create(Culture, false);
                for (var level = 0; level < GroupDescriptions.Count; level++)
                {
                    var gd = GroupDescriptions[level];
                    // Copies the loop variable so each lambda captures its own level rather than
                    // the final value of the shared loop variable.
                    var groupLevel = level;
                    var comparer = stringComparer.Project<T, string>(item =>
                        Convert.ToString(gd.GroupNameFromItem(item, groupLevel, Culture)));
                    comparers.Add(comparer);
                }
            }

            foreach (var sortDescription in SortDescriptions)
            {
                var comparer = CreateComparer(sortDescription);
                if (comparer != null)
                    comparers.Add(comparer);
            }

            if (comparers.Any())
            {
                ItemComparer = new ComparerExtensions.CompositeComparer<T>(comparers.ToArray());
            }
            else
            {
                // When no comparers existed before or now, nothing changed and no re-sort or
                // notice is needed.
                if (ItemComparer == null) return;
                ItemComparer = null;
            }

            if (IsRefreshDeferred || ItemComparer == null) return;

            // The in-place sort is silent, and one Reset tells listeners the whole order changed.
            WithoutNotifications(() => _items.QuickSort(ItemComparer));
            OnChanged(SourceChangeEventArgs<T>.Reset);
        }

        /// <summary>
        /// Reads a public property by name through reflection; a missing property or an indexer
        /// yields null instead of throwing.
        /// </summary>
        protected virtual object GetPropertyValue(object item, string propertyName)
        {
            var prop = item.GetType().GetProperty(propertyName);
            if (prop == null || prop.GetIndexParameters().Length > 0) return null;
            return prop.GetValue(item, null);
        }

        /// <summary>
        /// Treats PropertyName as a dotted path: for example, "Customer.Address.City" reads three
        /// properties in turn, and a null along the way yields null for that item. The path is also
        /// resolved against ItemType to find the value type for BindingHelper's comparer; if any
        /// step cannot be found, the type passed is null.
        /// </summary>
        protected virtual IComparer<T> CreateComparer(SortDescription sortDescription)
        {
            var props = sortDescription.PropertyName.Split('.');

            var getPathValue = new Func<T, object>(item =>
            {
                if (props.Length == 0) return item;

                var value = GetPropertyValue(item, props.First());
                foreach (var prop in props.Skip(1))
                {
                    if (value == null) break;
                    value = GetPropertyValue(value, prop);
                }

                return value;
            });

            var propType = ItemType;
            if (props.Length > 0)
            {
                foreach (var prop in props)
                {
                    var pi = propType.GetProperty(prop);
                    if (pi == null)
                    {
                        propType = null;
                        break;
                    }
                    propType = pi.PropertyType;
                }
            }

            return BindingHelper<T>.CreateComparer(new Func<T, object>(x => getPathValue(x)), propType, sortDescription.Direction);
        }

        #region ICollectionView, part 2

        public bool CanSort
        {
            get { return true; }
        }

        /// <summary>
        /// Created on first use; any change to the collection re-runs RebuildComparer, so adding a
        /// SortDescription re-sorts the view.
        /// </summary>
        public SortDescriptionCollection SortDescriptions
        {
            get
            {
                if (_sortDescriptions == null)
                {
                    _sortDescriptions = new SortDescriptionCollection();
                    ((INotifyCollectionChanged)_sortDescriptions).CollectionChanged += (s, e) => RebuildComparer();
                }
                return _sortDescriptions;
            }
        }

        internal void ValidateOrder()
        {
            if (ItemComparer == null || Count == 0) return;
            
            var prev = this[0];
            for (var i = 1; i < Count; i++)
            {
                var curr = this[i];
            }
        }

        public bool CanGroup
        {
            get { return true; }
        }

        /// <summary>
        /// Created on first use; group description changes rebuild the comparer because grouping is
        /// part of the sort order.
        /// </summary>
        GroupByManager<T> GroupBy
        {
            get
            {
                if (_groupByManager == null)
                {
                    _groupByManager = new GroupByManager<T>(this, null);
                    _groupByManager.GroupDescriptions.CollectionChanged += (s, e) => RebuildComparer();
                }
                return _groupByManager;
            }
        }

        public ObservableCollection<GroupDescription> GroupDescriptions
        {
            get { return GroupBy.GroupDescriptions; }
        }

        public virtual ReadOnlyObservableCollection<object> Groups
        {
            get { return GroupBy.Groups; }
        }

        #endregion

        #region ICollectionViewPart3

        /// <summary>
        /// Created on first use; its property changes are re-raised through this view's
        /// PropertyChanged with the view's event sender.
        /// </summary>
        CurrencyManager<T> CurrencyManager
        {
            get
            {
                if (_currencyManager == null)
                {
                    _currencyManager = CreateCurrencyManager();
                    _currencyManager.PropertyChanged += (s, e) => OnPropertyChanged(e.PropertyName);
                }
                return _currencyManager;
            }
        }

        /// <summary>
        /// Built over _items, so creating the currency manager also forces the visible list to load
        /// from the source.
        /// </summary>
        protected virtual CurrencyManager<T> CreateCurrencyManager()
        {
            return new CurrencyManager<T>(_items);
        }

        public int CurrentPosition
        {
            get { return this.CurrencyManager.CurrentPosition; }
        }

        public virtual object CurrentItem
        {
            get { return this.CurrencyManager.CurrentItem; }
        }

        /// <summary>
        /// Subscribing to the currency events creates the currency manager if it does not exist
        /// yet.
        /// </summary>
        public event CurrentChangingEventHandler CurrentChanging
        {
            add { this.CurrencyManager.CurrentChanging += value; }
            remove { this.CurrencyManager.CurrentChanging -= value; }
        }

        public event EventHandler CurrentChanged
        {
            add { this.CurrencyManager.CurrentChanged += value; }
            remove { this.CurrencyManager.CurrentChanged -= value; }
        }

        public bool IsCurrentAfterLast
        {
            get { return this.CurrencyManager.IsCurrentAfterLast; }
        }

        public bool IsCurrentBeforeFirst
        {
            get { return this.CurrencyManager.IsCurrentBeforeFirst; }
        }

        public bool MoveCurrentToPosition(int position)
        {
            return this.CurrencyManager.MoveCurrentToPosition(position);
        }

        public virtual bool MoveCurrentTo(object item)
        {
            return this.CurrencyManager.MoveCurrentTo(item);
        }

        public bool MoveCurrentToFirst()
        {
            return this.CurrencyManager.MoveCurrentToFirst();
        }

        public bool MoveCurrentToLast()
        {
            return this.CurrencyManager.MoveCurrentToLast();
        }

        public bool MoveCurrentToNext()
        {
            return this.CurrencyManager.MoveCurrentToNext();
        }

        public bool MoveCurrentToPrevious()
        {
            return this.CurrencyManager.MoveCurrentToPrevious();
        }

        public bool IsRefreshDeferred
        {
            get { return _deferRefresh.Any(); }
        }

        /// <summary>
        /// Not allowed during an edit or add, because the Refresh run when the scope ends commits
        /// both transactions.
        /// </summary>
        public IDisposable DeferRefresh()
        {
            if (IsEditingItem || IsAddingNew) throw new InvalidOperationException();
            return new DeferRefreshScope(this);
        }

        /// <summary>
        /// Each scope registers itself on creation; only disposing the last open scope triggers
        /// Refresh.
        /// </summary>
        class DeferRefreshScope : IDisposable
        {
            private C1CollectionView<T> _owner;

            public DeferRefreshScope(C1CollectionView<T> owner)
            {
                _owner = owner;
                owner._deferRefresh.Add(this);
            }

            public void Dispose()
            {
                if (_owner._deferRefresh.Remove(this) && !_owner._deferRefresh.Any())
                {
                    _owner.Refresh();
                }
            }
        }

        /// <summary>
        /// Full reload from the source, which commits any pending edit and add first.
        /// </summary>
        public void Refresh()
        {
            Rebuild();
        }

        #endregion

        #region IList<T>

        public bool Contains(T item)
        {
            return _items.Contains(item);
        }

        public int IndexOf(T item)
        {
            return _items.IndexOf(item);
        }

        public int Count
        {
            get { return _items.Count; }
        }

        public T this[int index]
        {
            get
            {
                return _items[index];
            }
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            _items.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// The IList and ICollection mutators throw; changes must go through AddNew, Remove,
        /// RemoveAt or Clear.
        /// </summary>
        void IList<T>.Insert(int index, T item)
        {
            throw new NotSupportedException();
        }

        T IList<T>.this[int index]
        {
            get
            {
                return this[index];
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        void ICollection<T>.Add(T item)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Reports read-only for the collection interfaces even though Remove and Clear work
        /// through the editable-view path.
        /// </summary>
        public bool IsReadOnly
        {
            get { return true; }
        }

        #endregion

        #region IList ...?

        object System.Collections.ICollection.SyncRoot
        {
            get { return this; }
        }

        bool System.Collections.ICollection.IsSynchronized
        {
            get { return false; }
        }

        int System.Collections.IList.Add(object value)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Values that are not T are ignored rather than rejected.
        /// </summary>
        void System.Collections.IList.Remove(object value)
        {
            if (value is T) Remove((T)value);
        }

        bool System.Collections.IList.Contains(object value)
        {
            // A value that is not T can never be in the view.
            if (!(value is T)) return false;
            return Contains((T)value);
        }

        int System.Collections.IList.IndexOf(object value)
        {
            if (!(value is T)) return -1;
            return IndexOf((T)value);
        }

        void System.Collections.IList.Insert(int index, object value)
        {
            throw new NotSupportedException();
        }

        object System.Collections.IList.this[int index]
        {
            get
            {
                return this[index];
            }

            set { throw new NotSupportedException(); }
        }

        bool System.Collections.IList.IsFixedSize
        {
            get { return true; }
        }

        void System.Collections.ICollection.CopyTo(Array array, int arrayIndex)
        {
            // Copies through the CopyToArray extension so the untyped ICollection.CopyTo works
            // with any array.
            this.CopyToArray(array, arrayIndex);
        }

        IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        #endregion

        #region ICollectionView, part 3

        bool ICollectionView.Contains(object item)
        {
            return _items.Contains((T)item);
        }

        public CultureInfo Culture
        {
            get
            {
                // With no culture set, the current culture is read on every access.
                return _culture ?? CultureInfo.CurrentCulture;
            }
            set
            {
                // Re-setting the same instance does nothing; a real change rebuilds the comparer
                // because group names are compared with this culture.
                if (_culture == value) return;
                _culture = value;
                RebuildComparer();
            }
        }

        public bool IsEmpty
        {
            get { return _items.Count == 0; }
        }

        public virtual IEnumerable SourceCollection
        {
            get { return _source; }
        }

        /// <summary>
        /// The view always knows item positions, so enabling ordinals is a no-op; this lets the
        /// view itself serve as the source of another view.
        /// </summary>
        void IObservableSource<T>.EnableItemOrdinals()
        {
        }

        bool IObservableSource<T>.SupportsItemOrdinals
        {
            get { return true; }
        }

        bool IObservableSource<T>.IsDeletedStateAvailable
        {
            get { return _source.IsDeletedStateAvailable; }
        }

        /// <summary>
        /// Creates a new item of the runtime type of the first visible item, so a view typed as a
        /// base class adds items of the derived type it shows; for example, with T Animal and a
        /// first item Dog, a Dog is created. It needs a public parameterless constructor and
        /// otherwise returns default(T).
        /// </summary>
        protected virtual T DefaultCreateNew()
        {
            var type = typeof(T);
            if (this.Any())
            {
                var item = this.First();
                type = item.GetType();
            }
            var ci = type.GetConstructor(Type.EmptyTypes);
            if (ci == null) return default(T);
            return (T)ci.Invoke(null);
        }

        Func<T> IObservableSource<T>.CreateNew
        {
            get { return CreateNew; }
        }

        public Func<T> CreateNew
        {
            get
            {
                // A custom factory takes precedence; otherwise DefaultCreateNew is used.
                return _createNew ?? DefaultCreateNew;
            }
            set
            {
                _createNew = value;
            }
        }

        void IfEditableObject(object item, Action<System.ComponentModel.IEditableObject> action)
        {
            var editable = item as IEditableObject;
            if (editable != null)
                action(editable);
        }

        /// <summary>
        /// Guards mutating operations that would be lost or inconsistent while a deferred refresh
        /// is pending.
        /// </summary>
        protected void VerifyRefreshNotDeferred()
        {
            if (IsRefreshDeferred)
            {
                throw new InvalidOperationException();
            }
        }

        public virtual bool CanAddNew
        {
            get { return true; }
        }

        public object CurrentAddItem
        {
            get
            {
                return _currentAddItem;
            }
            // Both notices are raised because IsAddingNew is derived from CurrentAddItem.
            protected set
            {
                _currentAddItem = (T)value;
                OnPropertyChanged("CurrentAddItem");
                OnPropertyChanged("IsAddingNew");
            }
        }

        public bool IsAddingNew
        {
            get { return CurrentAddItem != null; }
        }

        public NewItemPlaceholderPosition NewItemPlaceholderPosition
        {
            get { return NewItemPlaceholderPosition.None; }
            set { }
        }

        /// <summary>
        /// Commits any pending edit and add, then creates a new item that lives only in the view
        /// until CommitNew. The item gets BeginEdit when it supports IEditableObject, and it
        /// becomes the current item.
        /// </summary>
        public virtual object AddNew()
        {
            VerifyRefreshNotDeferred();
            if (IsEditingItem)
                CommitEdit();
            CommitNew();
            CurrentAddItem = null;
            AddNewCore();  // Creates CurrentAddItem
            IfEditableObject(CurrentAddItem, o => o.BeginEdit());
            MoveCurrentTo(CurrentAddItem);
            return CurrentAddItem;
        }

        /// <summary>
        /// Appends at the end regardless of sorting; CommitNew moves it into sorted position.
        /// </summary>
        protected virtual void AddNewCore()
        {
            var item = CreateNew();
            _items.Add(item);
            CurrentAddItem = item;
        }

        /// <summary>
        /// Ends the item's edit, moves it to its sorted position, then adds it to a mutable source.
        /// CurrentAddItem is cleared only after that add, so the source's Add echo is skipped in
        /// OnSourceChanged.
        /// </summary>
        public virtual void CommitNew()
        {
            if (_currentAddItem == null) return;

            IfEditableObject(CurrentAddItem, o => o.EndEdit());
            var ordinal = IndexOf(_currentAddItem);

            if (ItemComparer != null)
                MoveItemDueToSort(ordinal);

            if (MutableSource != null)
                MutableSource.Add(_currentAddItem);

            CurrentAddItem = null;
        }

        /// <summary>
        /// The new item never reached the source, so removing it from the view is enough.
        /// </summary>
        public virtual void CancelNew()
        {
            if (CurrentAddItem == null) return;
            IfEditableObject(CurrentAddItem, o => o.CancelEdit());
            _items.Remove(_currentAddItem);
            CurrentAddItem = null;
        }

        /// <summary>
        /// Decided from the static type T, not from the runtime type of the item being edited.
        /// </summary>
        public bool CanCancelEdit
        {
            get { return typeof(IEditableObject).IsAssignableFrom(typeof(T)); }
        }

        public bool IsEditingItem
        {
            get { return CurrentEditItem != null; }
        }

        public object CurrentEditItem
        {
            get
            {
                return _currentEditItem;
            }
            private set
            {
                _currentEditItem = (T)value;
                OnPropertyChanged("CurrentEditItem");
                OnPropertyChanged("IsEditingItem");
            }
        }

        /// <summary>
        /// Records the item and calls BeginEdit when it supports IEditableObject; the item is not
        /// checked for membership in the view.
        /// </summary>
        public void EditItem(object item)
        {
            VerifyRefreshNotDeferred();
            CurrentEditItem = item;
            IfEditableObject(item, o => o.BeginEdit());
        }

        /// <summary>
        /// CurrentEditItem is cleared before ProcessModified, so the item is no longer treated as
        /// being edited and can now be filtered out or moved by the sort.
        /// </summary>
        public void CommitEdit()
        {
            if (CurrentEditItem == null) return;
            IfEditableObject(CurrentEditItem, o => o.EndEdit());
            var item = _currentEditItem;
            CurrentEditItem = null;
            if (Contains(item))
            {
                ProcessModified(item, null);
            }
        }

        /// <summary>
        /// Throws NotSupportedException when T is not an IEditableObject; no re-filter is needed
        /// because CancelEdit is left to restore the item's values.
        /// </summary>
        public void CancelEdit()
        {
            if (CurrentEditItem == null) return;
            if (!CanCancelEdit) throw new NotSupportedException();
            IfEditableObject(CurrentEditItem, o => o.CancelEdit());
            CurrentEditItem = null;
        }

        public virtual bool CanRemove
        {
            get { return true; }
        }

        void IEditableCollectionView.Remove(object item)
        {
            Remove((T)item);
        }

        public bool Remove(T item)
        {
            var index = IndexOf(item);
            if (index == -1) return false;
            RemoveAt(index);
            return true;
        }

        /// <summary>
        /// With a mutable source, the item is removed there, and the visible list is left to the
        /// Remove change the source raises. Only when the source is not mutable, or does not remove
        /// the item, is it removed from the view directly.
        /// </summary>
        public virtual void RemoveAt(int index)
        {
            VerifyRefreshNotDeferred();
            if (IsEditingItem || IsAddingNew) throw new InvalidOperationException();

            var item = _items[index];
            bool removed = false;
            if (MutableSource != null)
            {
                removed = MutableSource.Remove(item);
            }
            if (!removed)
            {
                _items.RemoveAt(index);
            }
        }

        /// <summary>
        /// A mutable source is cleared and its changes drive the view; otherwise only the view is
        /// emptied.
        /// </summary>
        public virtual void Clear()
        {
            VerifyRefreshNotDeferred();
            if (IsAddingNew || IsEditingItem) throw new InvalidOperationException();
            if (MutableSource != null)
            {
                MutableSource.Clear();
            }
            else
            {
                _items.Clear();
            }
        }

        /// <summary>
        /// Non-null only when the source implements ICollection&lt;T&gt;; adds and removals then go
        /// to the source.
        /// </summary>
        private ICollection<T> MutableSource
        {
            get { return _source as ICollection<T>; }
        }

        #endregion

        #region IBindingListView

        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            // Property descriptors come from the static type T.
            return typeof(T).GetItemProperties(listAccessors);
        }

        string ITypedList.GetListName(PropertyDescriptor[] listAccessors)
        {
            var tl = SourceCollection as ITypedList;
            // Uses the source's list name when it is an ITypedList, otherwise the view's type
            // name.
            if (tl == null) return GetType().FullName;
            return tl.GetListName(listAccessors);
        }

        public ReadOnlyCollection<ItemPropertyInfo> ItemProperties
        {
            get { return BindingHelper.ToItemPropertyInfos(GetItemProperties(null)); }
        }

        internal virtual Type ItemType
        {
            // Overridable element type used to resolve sort property paths.
            get { return typeof (T); }
        }

        /// <summary>
        /// Created on first use; every IBindingList, IBindingListView and ICancelAddNew member
        /// below forwards to this helper, which is given this view and its event sender.
        /// </summary>
        CollectionViewBindingList BindingList
        {
            get { return _bindingList ?? (_bindingList = new CollectionViewBindingList(this, null, _eventSource)); }
        }

        bool IBindingList.SupportsSearching
        {
            get { return BindingList.SupportsSearching; }
        }

        void IBindingList.AddIndex(PropertyDescriptor property)
        {
            BindingList.AddIndex(property);
        }

        void IBindingList.RemoveIndex(PropertyDescriptor property)
        {
            BindingList.RemoveIndex(property);
        }

        int IBindingList.Find(PropertyDescriptor property, object key)
        {
            return BindingList.Find(property, key);
        }

        bool IBindingList.AllowNew
        {
            get { return BindingList.AllowNew; }
        }

        object IBindingList.AddNew()
        {
            return BindingList.AddNew();
        }

        void ICancelAddNew.EndNew(int index)
        {
            BindingList.EndNew(index);
        }

        void ICancelAddNew.CancelNew(int index)
        {
            BindingList.CancelNew(index);
        }

        bool IBindingList.AllowEdit
        {
            get { return BindingList.AllowEdit; }
        }

        bool IBindingList.AllowRemove
        {
            get { return BindingList.AllowRemove; }
        }

        bool IBindingList.SupportsSorting
        {
            get { return BindingList.SupportsSorting; }
        }

        bool IBindingListView.SupportsAdvancedSorting
        {
            get { return BindingList.SupportsAdvancedSorting; }
        }

        void IBindingList.ApplySort(PropertyDescriptor property, ListSortDirection direction)
        {
            BindingList.ApplySort(property, direction);
        }

        void IBindingListView.ApplySort(ListSortDescriptionCollection sorts)
        {
            BindingList.ApplySort(sorts);
        }

        bool IBindingList.IsSorted
        {
            get { return BindingList.IsSorted; }
        }

        void IBindingList.RemoveSort()
        {
            BindingList.RemoveSort();
        }

        ListSortDirection IBindingList.SortDirection
        {
            get { return BindingList.SortDirection; }
        }

        PropertyDescriptor IBindingList.SortProperty
        {
            get { return BindingList.SortProperty; }
        }

        ListSortDescriptionCollection IBindingListView.SortDescriptions
        {
            get { return BindingList.SortDescriptions; }
        }

        bool IBindingListView.SupportsFiltering
        {
            get { return BindingList.SupportsFiltering; }
        }

        void IBindingListView.RemoveFilter()
        {
            BindingList.RemoveFilter();
        }

        string IBindingListView.Filter
        {
            get { return BindingList.Filter; }
            set { BindingList.Filter = value; }
        }

        bool IBindingList.SupportsChangeNotification
        {
            get { return BindingList.SupportsChangeNotification; }
        }

        event ListChangedEventHandler IBindingList.ListChanged
        {
            add { BindingList.ListChanged += value; }
            remove { BindingList.ListChanged -= value; }
        }

        #endregion
    }
}
