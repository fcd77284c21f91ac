/*
 * Chooses a listener for each item from the item's runtime type rather than from T. It keeps one
 * default listener per runtime type and creates it on first use. An IListSource item is listened
 * to through the list it returns. A map from that list back to its IListSource lets change events
 * name the item that was originally registered.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using C1.LiveLinq.Listeners.Weak;
using SmartAssembly.Attributes;

namespace C1.LiveLinq.Listeners
{
    internal class DynamicPropertyChangeListener<T> : PropertyChangeListener<T>
    {
        private Dictionary<Type, PropertyChangeListener<object>> _listeners = new Dictionary<Type, PropertyChangeListener<object>>();
        /// <summary>
        /// Keyed by the list returned from GetList, with the owning IListSource as the value. It is
        /// created lazily, on the first IListSource item that returns a non-null list.
        /// </summary>
        private Dictionary<object, IListSource> _listMap;

        private PropertyChangeListener<object> GetListener(Type itemType)
        {
            PropertyChangeListener<object> listener;
            if (!_listeners.TryGetValue(itemType, out listener))
            {
                // Passing false keeps CreateDefault from returning another
                // DynamicPropertyChangeListener, so an unmatched type gets the fallback listener
                // instead.
                _listeners[itemType] = listener = PropertyChangeListener.CreateDefault(itemType, false);
                listener.PropertyChanged += (s, e) => OnPropertyChanged(GetSource(s), e);
            }
            return listener;
        }

        /// <summary>
        /// Maps a list back to its IListSource. Any other object is returned unchanged. With remove
        /// set, the mapping is also dropped.
        /// </summary>
        private object GetSource(object item, bool remove = false)
        {
            var source = item;
            IListSource listSource;
            if (_listMap != null && _listMap.TryGetValue(source, out listSource))
            {
                if (remove) _listMap.Remove(source);
                source = listSource;
            }
            return source;
        }

        public override void StartListening(T item)
        {
            if (item == null) return;
            var source = (object)item;
            var listSource = source as IListSource;
            if (listSource != null)
            {
                // An IListSource whose GetList returns null is listened to directly, as an
                // ordinary object.
                var list = listSource.GetList();
                if (list != null)
                {
                    if (_listMap == null)
                    {
                        _listMap = new Dictionary<object, IListSource>();
                    }
                    _listMap[list] = listSource;
                    source = list;
                }
            }
            GetListener(source.GetType()).StartListening(source);
        }

        public override void StopListening(T item)
        {
            if (item == null) return;
            var source = (object)item;
            // The item's list is found through the map, which is keyed by the list.
            var list = _listMap == null ? null : _listMap.FirstOrDefault(p => ReferenceEquals(p.Value, item)).Key;
            if (list != null)
            {
                // Called only to drop the mapping; its return value is not needed.
                GetSource(list, true);
                source = list;
            }
            GetListener(source.GetType()).StopListening(source);
        }

        public override void Clear()
        {
            if (_listMap != null)
            {
                _listMap.Clear();
            }
            foreach (var listener in _listeners.Values)
            {
                listener.Clear();
            }
        }

        public override IEnumerable<string> GetListeningProperties()
        {
            return Enumerable.Empty<string>();
        }
    }
}
