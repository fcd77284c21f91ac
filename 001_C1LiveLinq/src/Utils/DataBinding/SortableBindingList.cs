/*
 * BindingList that can sort on one property. ApplySortCore records the property and direction,
 * sorts the underlying Items in place with a comparer built from the property descriptor, then
 * raises Reset so bound views reload.
 */
using System.ComponentModel;
using System.Linq.Expressions;
using C1.LiveLinq.Metadata;

namespace C1.LiveLinq.Utils.DataBinding
{
  internal class SortableBindingList<T> : BindingList<T>
  {
    private PropertyDescriptor _sortProperty;
    private ListSortDirection _sortDirection;

    protected override bool SupportsSortingCore
    {
      get { return true; }
    }

    protected override ListSortDirection SortDirectionCore
    {
      get { return _sortDirection; }
    }

    protected override PropertyDescriptor SortPropertyCore
    {
      get { return _sortProperty; }
    }

    protected override bool IsSortedCore
    {
      get { return _sortProperty != null; }
    }

    protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
    {
      _sortProperty = prop;
      _sortDirection = direction;
      // Passes the CompareTypeNames option to the comparer for values of differing types.
      var propComparer = prop.CreateItemComparer<T>(direction == ListSortDirection.Ascending, PropertyDescriptorExtensions.DifferentTypeComparison.CompareTypeNames);

      Algorithms.QuickSort(Items, propComparer);
      // Reset with index -1 signals that any position may have changed.
      OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
    }

    protected override void RemoveSortCore()
    {
      // Only the property is cleared: items keep their sorted order while IsSortedCore becomes
      // false.
      _sortProperty = null;
    }
  }
}
