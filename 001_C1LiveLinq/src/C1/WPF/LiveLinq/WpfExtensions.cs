namespace C1.WPF.LiveLinq {
  using System.Collections;
  using System.Collections.Generic;
  using System.Collections.ObjectModel;
  using System.Collections.Specialized;
  using C1.LiveLinq;
  using C1.LiveLinq.Collections;
  using C1.LiveLinq.Collections.Adapters;
  using C1.LiveLinq.LiveViews;

  public static partial class WpfExtensions {
    public static IndexedCollection<T> ToIndexed<T>(this INotifyCollectionChanged source) {
      return new IndexedObservableCollection<T>(source);
    }

    public static IndexedCollection<T> ToIndexed<T>(this ObservableCollection<T> source) {
      // The cast selects the INotifyCollectionChanged overload; without it this call would bind
      // back to itself.
      return ToIndexed<T>((INotifyCollectionChanged)source);
    }
  }
}
