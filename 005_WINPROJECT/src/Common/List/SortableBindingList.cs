/*
 * On each sort, reads the property of every item, orders the items with Comparer<object>.Default,
 * refills the inner list and raises one Reset so bound grids redraw once. Later adds and edits are
 * not placed in sort order; the sorted flag and direction only record the last sort applied.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace WIN_PROJECT.Common.List
{
    /// <summary>
    /// A BindingList that the grids can sort by a column (IBindingList.ApplySort): the items are
    /// reordered by the value of the property, nulls first.
    /// </summary>
    public class SortableBindingList<T> : BindingList<T>
    {
        private bool _isSorted;
        private PropertyDescriptor _sortProperty;
        private ListSortDirection _sortDirection;

        public SortableBindingList() { }

        public SortableBindingList(IList<T> list) : base(list) { }

        protected override bool SupportsSortingCore { get { return true; } }
        protected override bool IsSortedCore { get { return _isSorted; } }
        protected override PropertyDescriptor SortPropertyCore { get { return _sortProperty; } }
        protected override ListSortDirection SortDirectionCore { get { return _sortDirection; } }

        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            // OrderBy is stable, so rows with equal values keep their order, e.g. values 3, null,
            // 1 sorted ascending become null, 1, 3.
            var sorted = direction == ListSortDirection.Ascending
                ? Items.OrderBy(x => prop.GetValue(x), Comparer<object>.Default).ToList()
                : Items.OrderByDescending(x => prop.GetValue(x), Comparer<object>.Default).ToList();
            var raise = RaiseListChangedEvents;
            // Notifications are off while the items are moved, so binders get no per-item events,
            // and the earlier setting is put back afterwards.
            RaiseListChangedEvents = false;
            Items.Clear();
            foreach (var item in sorted) Items.Add(item);
            RaiseListChangedEvents = raise;
            _sortProperty = prop;
            _sortDirection = direction;
            _isSorted = true;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected override void RemoveSortCore()
        {
            // Only the sort state is cleared; the items stay in their last sorted order.
            _isSorted = false;
            _sortProperty = null;
        }
    }
}
