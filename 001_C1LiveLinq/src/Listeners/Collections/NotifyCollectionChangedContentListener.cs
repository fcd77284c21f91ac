/*
 * Lets an INotifyCollectionChanged collection take part in content listening by wrapping it in an
 * ObservableAdapter, then maps change senders back through the adapter's _source field.
 */
using System.Collections.Specialized;
using C1.LiveLinq;
using C1.LiveLinq.Listeners;
using C1.LiveLinq.Collections.Adapters;
using SmartAssembly.Attributes;

namespace C1.LiveLinq.Listeners.Collections
{
    internal class NotifyCollectionChangedContentListener<TCollectionView, TElement>
        : CollectionContentListenerBase<TCollectionView, TElement>
        where TCollectionView : class, INotifyCollectionChanged
    {
        protected override TCollectionView GetBaseCollection(IObservableSource<TElement> source)
        {
            var observable = (ObservableAdapter<TElement>)source;
            // Yields null when _source is not a TCollectionView, which makes the base class fall
            // back to the adapter as sender.
            return observable._source as TCollectionView;
        }

        protected override IObservableSource<TElement> CreateObservableSource(TCollectionView collection)
        {
            return new ObservableAdapter<TElement>(collection, null);
        }
    }
}
