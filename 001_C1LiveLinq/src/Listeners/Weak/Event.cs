using System;
using System.Collections.Generic;
using System.Linq;
using SmartAssembly.Attributes;

namespace C1.LiveLinq.Listeners.Weak
{
    /// <summary>
    /// Generic event
    /// </summary>
    internal class Event<T>
    {
        /// <summary>
        /// The returned <see cref="IDisposable"/> is weak referenced by this object, therefore
        /// the handler will be called only while the returned <see cref="IDisposable"/> continues alive.
        /// </summary>
        [DoNotObfuscate, DoNotPrune]  // To be found by convention.
        public IDisposable Subscribe(Action<T> handler)
        {
            // The subscription list is created only on the first subscribe, so an event nobody
            // subscribes to allocates nothing.
            var subscription = new Subscription(this, handler);
            if (_subscriptions == null)
            {
                _subscriptions = new DataStructures.WeakCollection<Subscription>();
            }
            _subscriptions.Add(subscription);
            return subscription;
        }

        protected DataStructures.WeakCollection<Subscription> _subscriptions;

        public void Trigger(T data)
        {
            if (_subscriptions == null) return;
            // Works on a copy, so handlers may subscribe or dispose while the event is being
            // raised.
            foreach (var subscription in _subscriptions.ToList())
            {
                if (!subscription.IsDisposed)  // Just in case.
                {
                    subscription.Handler(data);
                }
            }
        }

        protected class Subscription : IDisposable
        {
            private Event<T> _owner;

            public readonly Action<T> Handler;
            public bool IsDisposed;

            public Subscription(Event<T> owner, Action<T> handler)
            {
                _owner = owner;
                Handler = handler;
            }

            public void Dispose()
            {
                // Repeated Dispose calls are harmless.
                if (IsDisposed) return;
                _owner._subscriptions.Remove(this);
                IsDisposed = true;
            }
        }
    }

    [DoNotObfuscateType, DoNotPruneType]
    internal class Event : Event<Unit>
    {
        /// <summary>
        /// The returned <see cref="IDisposable"/> is weak referenced by this object, therefore
        /// the handler will be called only while the returned <see cref="IDisposable"/> continues alive.
        /// </summary>
        public IDisposable Subscribe(Action handler)
        {
            // The wrapping lambda is held only by the returned subscription, so the caller must
            // keep that object alive.
            return Subscribe(_ => handler());
        }

        public void Trigger()
        {
            Trigger(new Unit());
        }
    }
}
