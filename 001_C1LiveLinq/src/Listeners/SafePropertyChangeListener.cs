/*
 * Adds reference counting to another listener, so the same item can be started several times and
 * the wrapped listener sees only the first start and the last stop. Events come straight from the
 * wrapped listener.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace C1.LiveLinq.Listeners
{
    internal class SafePropertyChangeListener<T> : PropertyChangeListener<T>
    {
        private PropertyChangeListener<T> _base;
        /// <summary>
        /// Counts outstanding starts for each item, using T's equality. Null items never reach it,
        /// because a null key would throw.
        /// </summary>
        private Dictionary<T, int> _listenCount = new Dictionary<T, int>();

        public SafePropertyChangeListener(PropertyChangeListener<T> baseListener)
        {
            _base = baseListener;
        }

        public override void StartListening(T item)
        {
            if (item == null) return;  // Allow any number of nulls to be listened.
            int count;
            if (_listenCount.TryGetValue(item, out count))
            {
                _listenCount[item] = count + 1;
                return;  // Base is already listening.
            }
            _listenCount[item] = 1;
            _base.StartListening(item);
        }

        public override void StopListening(T item)
        {
            if (item == null) return;  // Allow any number of nulls to be listened.
            int count;
            // An item with a count of one, or one that is unknown, is removed and the stop is
            // passed on. An unknown item therefore also reaches the wrapped listener.
            if (!_listenCount.TryGetValue(item, out count) || count <= 1)
            {
                _listenCount.Remove(item);
                _base.StopListening(item);
                return;
            }
            _listenCount[item] = count - 1;
        }

        public override void Clear()
        {
            _base.Clear();
            _listenCount.Clear();
        }

        public override IEnumerable<string> GetListeningProperties()
        {
            return _base.GetListeningProperties();
        }

        /// <summary>
        /// Handlers are attached to the wrapped listener, so they receive the senders it raises.
        /// </summary>
        public override event PropertyChangedEventHandler PropertyChanged
        {
            add { _base.PropertyChanged += value; }
            remove { _base.PropertyChanged -= value; }
        }
    }
}
