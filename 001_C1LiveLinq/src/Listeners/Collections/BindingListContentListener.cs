/*
 * Lets a binding list take part in collection-content listening: each list is wrapped in an
 * IndexedBindingList adapter before listening, and the adapter is unwrapped back to its Source
 * when a change is reported.
 */
using System.ComponentModel;
using C1.LiveLinq;
using C1.LiveLinq.Collections;
using C1.LiveLinq.Collections.Adapters;
using C1.LiveLinq.Listeners.Collections;
using C1.LiveLinq.Listeners.Weak;
using SmartAssembly.Attributes;

namespace C1.LiveLinq.Listeners.Collections
{
    internal class BindingListContentListener<TBindingList, TElement>
        : CollectionContentListenerBase<TBindingList, TElement>
        where TBindingList : class, IBindingList
    {
        protected override TBindingList GetBaseCollection(IObservableSource<TElement> adapter)
        {
            var indexedBinding = (IndexedBindingList<TElement>)adapter;
            // If Source is not a TBindingList, this returns null and the base class reports the
            // adapter itself as the sender.
            return indexedBinding.Source as TBindingList;
        }

        protected override IObservableSource<TElement> CreateObservableSource(TBindingList collection)
        {
            return new IndexedBindingList<TElement>(collection);
        }
    }
}
