/*
 * Turns every change raised by an observable source into one PropertyChanged notification. A weak
 * event listener subscribes to the source's change event, so the listener does not say which
 * property changed.
 */
using System.Collections.Generic;
using System.ComponentModel;
using C1.LiveLinq.Listeners.Weak;
using SmartAssembly.Attributes;

namespace C1.LiveLinq.Listeners.Collections
{
    internal class ObservableSourceContentListener<T, TElement> : PropertyChangeListener<T>
        where T : IObservableSource<TElement>
    {
        /// <summary>
        /// A null property name is the standard PropertyChangedEventArgs way of saying all
        /// properties may have changed. The single instance is shared by every notification.
        /// </summary>
        private static readonly PropertyChangedEventArgs NullProperty = new PropertyChangedEventArgs(null);

        private EventWeakListener<T> _changed;

        public ObservableSourceContentListener()
        {
            _changed = EventWeakListener.ObservableSourceChanged<T, TElement>(OnSourceChanged);
        }

        private void OnSourceChanged(object sender, SourceChangeEventArgs<TElement> e)
        {
            OnPropertyChanged(sender, NullProperty);
        }

        public override void StartListening(T item)
        {
            _changed.StartListening(item);
        }

        public override void StopListening(T item)
        {
            _changed.StopListening(item);
        }

        public override void Clear()
        {
            _changed.Clear();
        }

        public override IEnumerable<string> GetListeningProperties()
        {
            // These names describe what a content change affects: the element count and the
            // indexed items.
            yield return "Count";
            yield return "Item";
        }
    }
}
