/*
 * Provides a shared do-nothing listener for each T. It accepts every call, stores no handlers and
 * reports no properties.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace C1.LiveLinq.Listeners
{
    public abstract partial class PropertyChangeListener<T>
    {
        /// <summary>
        /// PropertyListener that does not listen any changes.
        /// </summary>
        internal static readonly PropertyChangeListener<T> Null = new NullSpecialCase();

        private class NullSpecialCase : PropertyChangeListener<T>
        {
            /// <summary>
            /// A single empty array is shared, so GetListeningProperties allocates nothing.
            /// </summary>
            private static readonly string[] _emptyStringArray = new string[0];

            public override void StartListening(T item)
            {
            }

            public override void StopListening(T item)
            {
            }

            public override void Clear()
            {
            }

            public override string ToString()
            {
                return string.Format("PropertyChangeListener<{0}>.Null", typeof(T).Name);
            }

            public override IEnumerable<string> GetListeningProperties()
            {
                return _emptyStringArray;
            }

            /// <summary>
            /// Both accessors are empty, so subscribers are never kept and PropertyChanged never
            /// fires.
            /// </summary>
            public override event PropertyChangedEventHandler PropertyChanged
            {
                add { }
                remove { }
            }
        }
    }
}
