/*
 * Forwards start and stop calls to another listener. When the item implements IWithDeferredMode,
 * listener tracking on the item is suspended for the duration of the call.
 */
using System;
using System.ComponentModel;
using C1.LiveLinq.Listeners;

namespace C1.LiveLinq.Listeners
{
    /// <summary>
    /// PropertyChangeListener wrapper that searches <see cref="IWithDeferredMode"/>.
    /// </summary>
    /// <remarks>
    /// When an item to listen is an IWithDeferredMode, then the tree's child nodes won't
    /// be updated until the parent is resumed.
    /// </remarks>
    internal class WithDeferredModeListener<T> : IPropertyChangeListener<T>
    {
        private IPropertyChangeListener<T> _base;

        public WithDeferredModeListener(IPropertyChangeListener<T> baseListener)
        {
            _base = baseListener;
        }

        /// <summary>
        /// Items that are not IWithDeferredMode are passed to the action unchanged.
        /// </summary>
        private void WithoutChangingListeners(T row, Action<T> action)
        {
            var laterBoundWatchHelper = row as IWithDeferredMode;
            if (laterBoundWatchHelper != null)
            {
                laterBoundWatchHelper.SuspendListenerTracking();
            }
            // The finally block resumes tracking even when the wrapped listener throws, so a
            // failed call does not leave the item suspended.
            try
            {
                action(row);
            }
            finally
            {
                if (laterBoundWatchHelper != null)
                {
                    laterBoundWatchHelper.ResumeListenerTracking();
                }
            }
        }

        public void StartListening(T item)
        {
            WithoutChangingListeners(item, _base.StartListening);
        }

        public void StopListening(T item)
        {
            WithoutChangingListeners(item, _base.StopListening);
        }

        /// <summary>
        /// Clear is forwarded directly; no item is suspended here.
        /// </summary>
        public void Clear()
        {
            _base.Clear();
        }

        /// <summary>
        /// Handlers attach to the wrapped listener, so event senders are whatever that listener
        /// raises.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _base.PropertyChanged += value; }
            remove { _base.PropertyChanged -= value; }
        }
    }
}
