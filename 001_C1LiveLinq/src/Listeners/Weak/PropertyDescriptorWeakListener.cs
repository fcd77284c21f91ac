/*
 * Subscribes one callback to value changes of several PropertyDescriptors on a source object,
 * without the subscriptions themselves keeping that callback alive. The listener holds the handler
 * strongly, while each nested Mediator, which is what a descriptor's subscription reaches, holds
 * only a shared WeakReference to it. On a change, a Mediator passes the object and its own
 * descriptor to the handler. If the handler has been collected or the Mediator was disposed, the
 * Mediator unsubscribes itself from that object instead.
 */
using System;
using System.ComponentModel;

namespace C1.LiveLinq.Listeners.Weak
{
    internal sealed class PropertyDescriptorWeakListener<T> : WeakListener<T>
    {
        public delegate void PropertyValueChangedEventHandler(T obj, PropertyDescriptor propery);

        /// <summary>
        /// Strong reference that keeps the handler alive while this listener is reachable; the
        /// mediators see it only through _weakRealHandler.
        /// </summary>
        PropertyValueChangedEventHandler _realHandler;
        readonly WeakReference _weakRealHandler;
        readonly Mediator[] _mediators;

        public PropertyDescriptorWeakListener(PropertyValueChangedEventHandler handler, params PropertyDescriptor[] properties)
        {
            Argument.NotNull(handler, "handler");
            Argument.NotNullOrEmpty(properties, "properties");

            _realHandler = handler;
            _weakRealHandler = new WeakReference(handler);
            // One Mediator per descriptor, all sharing one WeakReference, so two properties give
            // two subscriptions that call the same handler.
            _mediators = new Mediator[properties.Length];
            for (int i = 0; i < properties.Length; i++)
            {
                _mediators[i] = new Mediator(properties[i], _weakRealHandler);
            }
        }

        public override void StartListening(T source)
        {
            CheckDisposed();

            foreach (var item in _mediators)
            {
                item.StartListening(source);
            }
        }

        public override void StopListening(T source)
        {
            foreach (var item in _mediators)
            {
                item.StopListening(source);
            }
        }

        /// <summary>
        /// Each mediator is disposed so its existing subscriptions stop forwarding, then replaced
        /// by a fresh one for the same descriptor, so later StartListening calls forward again.
        /// </summary>
        public override void Clear()
        {
            for (int i = 0; i < _mediators.Length; i++)
            {
                _mediators[i].Dispose();
                _mediators[i] = new Mediator(_mediators[i]._property, _weakRealHandler);
            }
        }

        private class Mediator
        {
            public readonly PropertyDescriptor _property;
            private readonly EventHandler _selfHandler;
            private WeakReference _realHandler;

            public Mediator(PropertyDescriptor property, WeakReference realHandler)
            {
                _property = property;
                _realHandler = realHandler;
                _selfHandler = Handle;
            }

            private void Handle(object sender, EventArgs e)
            {
                // A sender of another type is ignored and stays subscribed.
                if (!(sender is T)) return;
                var obj = (T)sender;
                if (obj == null) return;

                if (!IsDisposed)
                {
                    // The target is null once the handler has been collected; the Mediator then
                    // disposes itself and falls through to unsubscribe.
                    var realHandler = _realHandler.Target as PropertyValueChangedEventHandler;
                    if (realHandler != null)
                    {
                        realHandler(obj, _property);

                        return;
                    }
                    else Dispose();
                }

                // Reached when disposed or when the handler is gone, so the descriptor stops
                // calling this Mediator for this sender.
                StopListening(sender);
            }

            public void StartListening(object component)
            {
                _property.AddValueChanged(component, _selfHandler);
            }

            public void StopListening(object component)
            {
                _property.RemoveValueChanged(component, _selfHandler);
            }

            public void Dispose()
            {
                // Dropping the weak reference is all disposal does; IsDisposed reads this same
                // field.
                _realHandler = null;
            }

            public bool IsDisposed
            {
                get { return _realHandler == null; }
            }
        }
    }
}
