/*
 * Extension methods that turn observable collections into LiveLinq indexed collections or live
 * views. Every AsLive overload funnels into the INotifyCollectionChanged version that takes a view
 * order, with ViewOrder.NotPreserved as the default. That version picks an adapter by whether the
 * source is also a list and then asks the adapter for a live view.
 */
namespace C1.WPF.LiveLinq {
  using System.Collections;
  using System.Collections.Generic;
  using System.Collections.ObjectModel;
  using System.Collections.Specialized;
  using C1.LiveLinq;
  using C1.LiveLinq.Collections;
  using C1.LiveLinq.Collections.Adapters;
  using C1.LiveLinq.LiveViews;

  public static class WpfExtensions {
    /// <summary>
    /// Order used by the overloads that are given no ViewOrder.
    /// </summary>
    private const ViewOrder DefaultViewOrder = ViewOrder.NotPreserved;

    public static IndexedCollection<T> ToIndexed<T>(this INotifyCollectionChanged source) {
      return new IndexedObservableCollection<T>(source);
    }

    public static IndexedCollection<T> ToIndexed<T>(this ObservableCollection<T> source) {
      return ToIndexed<T>((INotifyCollectionChanged)source);
    }

    public static View<T> AsLive<T>(this INotifyCollectionChanged source) {
      return AsLive<T>(source, DefaultViewOrder);
    }


    public static View<T> AsLive<T>(this INotifyCollectionChanged source, ViewOrder order) {
      IObservableSource<T> adapter;
      // A source that is also a typed or untyped list gets the collection-changed adapter; any
      // other source gets the general adapter, with null as its second argument.
      if (source is IList || source is IList<T>)
        adapter = new NotifyCollectionChangedToObservableAdapter<T>(source);
      else
        adapter = new ObservableAdapter<T>(source, null);
      return adapter.AsLive(order);
    }

    public static View<T> AsLive<T>(this ObservableCollection<T> source) {
      return AsLive<T>(source, DefaultViewOrder);
    }

    public static View<T> AsLive<T>(this ObservableCollection<T> source, ViewOrder order) {
      return AsLive<T>((INotifyCollectionChanged)source, order);
    }

    public static View<T> AsLive<T>(this ReadOnlyObservableCollection<T> source) {
      return AsLive<T>((INotifyCollectionChanged)source);
    }

    public static View<T> AsLive<T>(this ReadOnlyObservableCollection<T> source, ViewOrder order) {
      return AsLive<T>((INotifyCollectionChanged)source, order);
    }
  }
}
