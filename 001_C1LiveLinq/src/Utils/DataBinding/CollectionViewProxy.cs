/*
 * Presents any ICollectionView as a WPF CollectionView that also offers editing, binding-list,
 * typed-list and item-property contracts. Navigation, filtering, sorting, grouping, refresh and
 * currency members go to the wrapped view, whose change and currency events are re-raised by the
 * base class. IList members use the view itself when it is an IList, or a CollectionViewList over
 * it. Editing goes to the view's IEditableCollectionView or a stub. The IBindingListView members
 * are served by a CollectionViewBindingList built lazily over this proxy, so binding-list sorts
 * and filters reach the wrapped view through this class's own overrides.
 */
using SmartAssembly.Attributes;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Threading;
using C1.LiveLinq.Listeners;
using C1.LiveLinq.Collections;
using C1.LiveLinq.Utils;
using C1.LiveLinq.Metadata;

namespace C1.LiveLinq.Utils.DataBinding
{
    // ListCollectionView does not implement IBindingList correctly, and the ListCollectionView only allows binding to well-known collection types
    // this wrapper passes through all relevant functionality to the underlying collection view without regard to the specific type
    internal class CollectionViewProxy : CollectionView, IEditableCollectionView, IBindingListView, ITypedList, IItemProperties, ICancelAddNew
    {
        ICollectionView _base;
        IList _list;
        IEditableCollectionView _editable;

        /// <summary>
        /// The base CollectionView gets a ListAdapter over the view or a CollectionViewList, which
        /// gives it a collection of its own. Most members below are overridden to use _base and
        /// _list instead. A second CollectionViewList is built for _list rather than reusing that
        /// one.
        /// </summary>
        public CollectionViewProxy(ICollectionView @base)
            : base(new ListAdapter<object>((@base as IList) ?? new CollectionViewList(@base)) as IEnumerable)
        {
            _base = @base;
            // The base class's protected raisers re-raise each wrapped-view event, so listeners on
            // the proxy receive it with the proxy as sender. These lambdas hold the proxy, so it
            // stays reachable as long as the view does, and no code here removes them.
            _base.CollectionChanged += (s, e) => OnCollectionChanged(e);
            _base.CurrentChanging += (s, e) => OnCurrentChanging(e);
            _base.CurrentChanged += (s, e) => OnCurrentChanged();
            var pcb = @base as INotifyPropertyChanged;
            if (pcb != null) pcb.PropertyChanged += (s, e) => OnPropertyChanged(e);

            _editable = _base as IEditableCollectionView;
            // A non-editable view gets the shared stub instance instead of null.
            if (_editable == null) _editable = StubEditableCollectionView.Instance;

            _list = @base as IList;
            if (_list == null) _list = new CollectionViewList(@base);
        }

        /// <summary>
        /// Lookup goes through _list, which uses view order when it is a CollectionViewList. An
        /// IndexOutOfRangeException is rethrown as ArgumentOutOfRangeException, with the original
        /// kept as the inner exception.
        /// </summary>
        public override object GetItemAt(int index)
        {
            try
            {
                return _list[index];
            }
            catch (IndexOutOfRangeException ex)
            {
                throw new ArgumentOutOfRangeException(ex.Message, ex);
            }
        }

        public override bool PassesFilter(object item)
        {
            // With no predicate, every item passes.
            return _base.Filter == null || _base.Filter(item);
        }

        /// <summary>
        /// Enumerates the wrapped view directly, not the list passed to the base constructor.
        /// </summary>
        protected override IEnumerator GetEnumerator()
        {
            return _base.GetEnumerator();
        }

        public override bool Contains(object item)
        {
            return _base.Contains(item);
        }

        public override void Refresh()
        {
            _base.Refresh();
        }

        public override IDisposable DeferRefresh()
        {
            // Returns the wrapped view's token, so disposing it ends deferral on that view.
            return _base.DeferRefresh();
        }

        public override bool MoveCurrentToFirst()
        {
            return _base.MoveCurrentToFirst();
        }

        public override bool MoveCurrentToLast()
        {
            return _base.MoveCurrentToLast();
        }

        public override bool MoveCurrentToNext()
        {
            return _base.MoveCurrentToNext();
        }

        public override bool MoveCurrentToPrevious()
        {
            return _base.MoveCurrentToPrevious();
        }

        public override bool MoveCurrentTo(object item)
        {
            return _base.MoveCurrentTo(item);
        }

        public override bool MoveCurrentToPosition(int position)
        {
            return (_base.MoveCurrentToPosition(position));
        }

        public override CultureInfo Culture
        {
            get
            {
                return _base.Culture;
            }
            set
            {
                _base.Culture = value;
            }
        }

        public override IEnumerable SourceCollection
        {
            get
            {
                return _base.SourceCollection;
            }
        }

        public override Predicate<object> Filter
        {
            get
            {
                return _base.Filter;
            }
            set
            {
                _base.Filter = value;
            }
        }

        public override bool CanFilter
        {
            get { return _base.CanFilter; }
        }

        public override SortDescriptionCollection SortDescriptions
        {
            get { return _base.SortDescriptions; }
        }

        public override bool CanSort
        {
            get { return _base.CanSort; }
        }

        public override bool CanGroup
        {
            get { return _base.CanGroup; }
        }

        public override ObservableCollection<GroupDescription> GroupDescriptions
        {
            get { return _base.GroupDescriptions; }
        }

        public override ReadOnlyObservableCollection<object> Groups
        {
            get { return _base.Groups; }
        }

        public override bool IsEmpty
        {
            get { return _base.IsEmpty; }
        }

        public override object CurrentItem
        {
            get { return _base.CurrentItem; }
        }

        public override int CurrentPosition
        {
            get { return _base.CurrentPosition; }
        }

        public override bool IsCurrentAfterLast
        {
            get { return _base.IsCurrentAfterLast; }
        }

        public override bool IsCurrentBeforeFirst
        {
            get { return _base.IsCurrentBeforeFirst; }
        }

        public object AddNew()
        {
            return _editable.AddNew();
        }

        public void CommitNew()
        {
            _editable.CommitNew();
        }

        public void CancelNew()
        {
            _editable.CancelNew();
        }

        /// <summary>
        /// These are explicit because the public Remove and RemoveAt are the IList members that go
        /// to _list. A caller holding an IEditableCollectionView reference reaches the editable
        /// view instead.
        /// </summary>
        void IEditableCollectionView.RemoveAt(int index)
        {
            _editable.RemoveAt(index);
        }

        void IEditableCollectionView.Remove(object item)
        {
            _editable.Remove(item);
        }

        public void EditItem(object item)
        {
            _editable.EditItem(item);
        }

        public void CommitEdit()
        {
            _editable.CommitEdit();
        }

        public void CancelEdit()
        {
            _editable.CancelEdit();
        }

        public NewItemPlaceholderPosition NewItemPlaceholderPosition
        {
            get
            {
                return _editable.NewItemPlaceholderPosition;
            }
            set
            {
                _editable.NewItemPlaceholderPosition = value;
            }
        }

        public bool CanAddNew
        {
            get { return _editable.CanAddNew; }
        }

        public bool IsAddingNew
        {
            get { return _editable.IsAddingNew; }
        }

        public object CurrentAddItem
        {
            get { return _editable.CurrentAddItem; }
        }

        public bool CanRemove
        {
            get { return _editable.CanRemove; }
        }

        public bool CanCancelEdit
        {
            get { return _editable.CanCancelEdit; }
        }

        public bool IsEditingItem
        {
            get { return _editable.IsEditingItem; }
        }

        public object CurrentEditItem
        {
            get { return _editable.CurrentEditItem; }
        }

        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            var typedList = _base as ITypedList;
            // Property descriptors come from the wrapped view when it is an ITypedList, narrowed
            // by GetExposedProperties. Otherwise the collection is empty.
            return typedList == null ? PropertyDescriptorCollection.Empty : typedList.GetItemProperties(listAccessors).GetExposedProperties();
        }

        public string GetListName(PropertyDescriptor[] listAccessors)
        {
            var typedList = _base as ITypedList;
            // Returns an empty name when the view is not an ITypedList.
            return typedList == null ? string.Empty : typedList.GetListName(listAccessors);
        }

        public ReadOnlyCollection<ItemPropertyInfo> ItemProperties
        {
            get
            {
                var itemProperties = _base as IItemProperties;
                // Prefers the view's own IItemProperties, narrowed the same way. Otherwise it
                // converts the typed-list descriptors, which are empty when the view is not an
                // ITypedList either.
                return itemProperties == null ? BindingHelper.ToItemPropertyInfos(GetItemProperties(null)) : itemProperties.ItemProperties.GetExposedProperties();
            }
        }

        public override int Count
        {
            // Count and IndexOf use _list, so with a CollectionViewList they follow view order and
            // object.Equals matching.
            get { return _list.Count; }
        }

        public override int IndexOf(object value)
        {
            return _list.IndexOf(value);
        }

        public void CopyTo(Array array, int index)
        {
            _list.CopyTo(array, index);
        }

        public object SyncRoot
        {
            get { return _list.SyncRoot; }
        }

        public bool IsSynchronized
        {
            get { return _list.IsSynchronized; }
        }

        public int Add(object value)
        {
            return _list.Add(value);
        }

        public void Clear()
        {
            _list.Clear();
        }

        public void Insert(int index, object value)
        {
            // When _list is a CollectionViewList, this throws NotSupportedException, and the other
            // writes need a writable view or SourceCollection.
            _list.Insert(index, value);
        }

        public void Remove(object value)
        {
            _list.Remove(value);
        }

        public void RemoveAt(int index)
        {
            _list.RemoveAt(index);
        }

        public object this[int index]
        {
            get
            {
                return _list[index];
            }
            set
            {
                _list[index] = value;
            }
        }

        public bool IsReadOnly
        {
            get { return _list.IsReadOnly; }
        }

        public bool IsFixedSize
        {
            get { return _list.IsFixedSize; }
        }

        CollectionViewBindingList _bindingList;

        CollectionViewBindingList BindingList
        {
            // Built on first use, with this proxy as both the view and the event sender, so
            // ListChanged handlers receive the proxy. The proxy implements IEditableCollectionView
            // and IList, so the binding list's casts on it succeed. getPropertyValue is null, so
            // the string filter gets no property accessor.
            get { return _bindingList ?? (_bindingList = new CollectionViewBindingList(this, null, this)); }
        }

        // IBindingListView implementation

        public bool SupportsSearching
        {
            get
            {
                return BindingList.SupportsSearching;
            }
        }

        public void AddIndex(PropertyDescriptor property)
        {
            BindingList.AddIndex(property);
        }

        public void RemoveIndex(PropertyDescriptor property)
        {
            BindingList.RemoveIndex(property);
        }

        public int Find(PropertyDescriptor property, object key)
        {
            return BindingList.Find(property, key);
        }

        // define new items
        public bool AllowNew
        {
            get
            {
                return BindingList.AllowNew;
            }
        }

        /// <summary>
        /// This is explicit because IEditableCollectionView.AddNew is already public with the same
        /// signature. Both end at _editable.AddNew, this one by way of the binding list and the
        /// proxy's public AddNew.
        /// </summary>
        object IBindingList.AddNew()
        {
            return BindingList.AddNew();
        }

        // commit/cancel new item
        public void EndNew(int index)
        {
            BindingList.EndNew(index);
        }

        public void CancelNew(int index)
        {
            BindingList.CancelNew(index);
        }

        // edit items
        public bool AllowEdit
        {
            get { return BindingList.AllowEdit; }
        }

        // remove items
        public bool AllowRemove
        {
            get
            {
                return BindingList.AllowRemove;
            }
        }

        public bool SupportsSorting
        {
            get
            {
                return BindingList.SupportsSorting;
            }
        }

        public bool SupportsAdvancedSorting
        {
            get
            {
                return BindingList.SupportsAdvancedSorting;
            }
        }

        public void ApplySort(PropertyDescriptor property, ListSortDirection direction)
        {
            // The binding list edits this proxy's SortDescriptions inside DeferRefresh, and both
            // overrides return the wrapped view's objects, so the sort lands on that view.
            BindingList.ApplySort(property, direction);
        }

        public void ApplySort(ListSortDescriptionCollection sorts)
        {
            BindingList.ApplySort(sorts);
        }

        public bool IsSorted
        {
            get
            {
                return BindingList.IsSorted;
            }
        }

        public void RemoveSort()
        {
            BindingList.RemoveSort();
        }

        public ListSortDirection SortDirection
        {
            get
            {
                return BindingList.SortDirection;
            }
        }

        public PropertyDescriptor SortProperty
        {
            get
            {
                return BindingList.SortProperty;
            }
        }

        /// <summary>
        /// This is explicit because CollectionView already has a SortDescriptions of another type.
        /// It returns the ListSortDescriptionCollection last applied through the binding list, not
        /// the view's collection.
        /// </summary>
        ListSortDescriptionCollection IBindingListView.SortDescriptions
        {
            get
            {
                return BindingList.SortDescriptions;
            }
        }

        public bool SupportsFiltering
        {
            get
            {
                return BindingList.SupportsFiltering;
            }
        }

        public void RemoveFilter()
        {
            BindingList.RemoveFilter();
        }

        /// <summary>
        /// This is explicit because CollectionView.Filter is a predicate. Setting the string stores
        /// it in the binding list, which installs its predicate on the wrapped view through the
        /// Filter override.
        /// </summary>
        string IBindingListView.Filter
        {
            get
            {
                return BindingList.Filter;
            }
            set
            {
                BindingList.Filter = value;
            }
        }

        public bool SupportsChangeNotification
        {
            get
            {
                return BindingList.SupportsChangeNotification;
            }
        }

        public event ListChangedEventHandler ListChanged
        {
            add
            {
                // The binding list holds the handlers. Its first subscriber hooks this proxy's
                // CollectionChanged, which relays the wrapped view's events, so list changes
                // arrive with the proxy as sender.
                BindingList.ListChanged += value;
            }
            remove
            {
                BindingList.ListChanged -= value;
            }
        }
    }
}
