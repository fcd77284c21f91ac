/*
 * Listens for content changes in collections. Each collection is wrapped in an observable-source
 * adapter and registered with one shared content listener. That listener's change events are
 * raised again with the sender mapped back to the original collection. Subclasses supply the
 * wrapping and unwrapping steps. The dictionary keeps the exact adapter instance for each
 * collection, so StopListening can unregister the same object that StartListening registered.
 */
using System;
using System.Collections.Generic;
using C1.LiveLinq.Listeners.Weak;
using SmartAssembly.Attributes;

namespace C1.LiveLinq.Listeners.Collections
{
    internal abstract class CollectionContentListenerBase<TCollection, TElement>
        : PropertyChangeListener<TCollection>
    {
        private ObservableSourceContentListener<IObservableSource<TElement>, TElement> _listener;

        protected abstract TCollection GetBaseCollection(IObservableSource<TElement> adapter);

        protected abstract IObservableSource<TElement> CreateObservableSource(TCollection collection);

        private Dictionary<TCollection, IObservableSource<TElement>> _map
            = new Dictionary<TCollection, IObservableSource<TElement>>();

        public CollectionContentListenerBase()
        {
            _listener = new ObservableSourceContentListener<IObservableSource<TElement>, TElement>();
            _listener.PropertyChanged += (s, e) =>
            {
                // When the subclass cannot unwrap the sender and returns null, the adapter itself
                // becomes the sender.
                s = GetBaseCollection(s as IObservableSource<TElement>) ?? s;
                OnPropertyChanged(s, e);
            };
        }

        public override void StartListening(TCollection collection)
        {
            // A second registration of the same collection throws rather than being counted,
            // because the map holds only one adapter per collection.
            if (_map.ContainsKey(collection))
            {
                throw new ArgumentException();  // Multiple listeners unsupported.
            }
            var adapter = CreateObservableSource(collection);
            _map[collection] = adapter;
            _listener.StartListening(adapter);
        }

        public override void StopListening(TCollection collection)
        {
            IObservableSource<TElement> adapter;
            // Stopping a collection that was never started, or was already stopped, does nothing.
            if (!_map.TryGetValue(collection, out adapter))
            {
                return;
            }
            _listener.StopListening(adapter);
            _map.Remove(collection);
        }

        public override void Clear()
        {
            _listener.Clear();
            _map.Clear();
        }

        public override IEnumerable<string> GetListeningProperties()
        {
            return _listener.GetListeningProperties();
        }
    }
}
