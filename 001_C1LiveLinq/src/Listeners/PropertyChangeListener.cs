/*
 * Base class for change listeners and the factory that picks a listener for T. On first use of
 * each closed PropertyChangeListener<T>, T is inspected once and a reflection-built creation
 * delegate is cached. CreateDefault calls that delegate and wraps the result in
 * SafePropertyChangeListener. When nothing matched, it returns a DynamicPropertyChangeListener or
 * a fallback listener.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Xml.Linq;
using C1.LiveLinq.Listeners.Collections;
using SmartAssembly.Attributes;
using System.Collections.Specialized;
using System.ComponentModel.Design;
using System.Collections.Concurrent;

namespace C1.LiveLinq.Listeners
{
    public abstract partial class PropertyChangeListener<T> : IPropertyChangeListener<T>
    {
        private static readonly Func<PropertyChangeListener<T>> _defaultListenerFactory = CreateDefaultListenerFactory();

        protected PropertyChangeListener()
        {
        }

        public virtual event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copying the delegate to a local first means a handler removed between the null check and
        /// the call cannot cause a null invocation.
        /// </summary>
        internal virtual void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        public abstract void StartListening(T item);

        public abstract void StopListening(T item);

        public abstract void Clear();

        public abstract IEnumerable<string> GetListeningProperties();

        private static Func<PropertyChangeListener<T>> CreateDefaultListenerFactory()
        {
            if (typeof(T).IsValueType)
            {
                return () => Null;
            }

            // The else-if chain keeps only the first match in this order. For example, a DataRow
            // that also implements INotifyPropertyChanged gets DataRowListener alone.
            var listenerTypes = new List<Type>();
            if (typeof(DataRow).IsAssignableFrom(typeof(T)))
            {
                listenerTypes.Add(typeof(DataRowListener<>));
            }
            else if (typeof(DataRowView).IsAssignableFrom(typeof(T)))
            {
                listenerTypes.Add(typeof(DataRowViewListener<>));
            }
            else if (typeof(T).ImplementsInterface(typeof(IObservableSource<>)))
            {
                listenerTypes.Add(typeof(ObservableSourceContentListener<,>)
                    .MakeGenericType(typeof(T), typeof(T).GetSequenceElementType()));
            }
            else if (typeof(T).ImplementsInterface(typeof(INotifyCollectionChanged)))
            {
                listenerTypes.Add(typeof(NotifyCollectionChangedContentListener<,>));
            }
            else if (typeof(T).ImplementsInterface(typeof(IBindingList)))
            {
                listenerTypes.Add(typeof(BindingListContentListener<,>));
            }
            else if (typeof(XContainer).IsAssignableFrom(typeof(T)))
            {
                listenerTypes.Add(typeof(XContainerListener<>));
            }
            else if (typeof(INotifyPropertyChanged).IsAssignableFrom(typeof(T)))
            {
                listenerTypes.Add(typeof(NotifyPropertyChangeListener<>));
            }

            if (!listenerTypes.Any())
            {
                // A null result tells CreateDefault that no listener type matched.
                return () => null;
            }

            var factories = listenerTypes.Select(listenerType =>
            {
                if (listenerType.IsGenericTypeDefinition)
                {
                    // Example: DataRowListener<> has one parameter and becomes DataRowListener<T>.
                    // BindingListContentListener<,> becomes BindingListContentListener<T, element
                    // type>, with object used when T has no element type.
                    var typeArguments = listenerType.GetGenericArguments().Length == 1
                        ? new[] { typeof(T) }
                        : new[] { typeof(T), typeof(T).GetSequenceElementType() ?? typeof(object) };
                    listenerType = listenerType.MakeGenericType(typeArguments);
                }
                // The delegate calls CreateInstance closed over the listener type. The new()
                // constraint therefore requires every chosen type to have a public parameterless
                // constructor.
                var createInstance = typeof(PropertyChangeListener<T>)
                    .GetMethod("CreateInstance", BindingFlags.Static | BindingFlags.NonPublic)
                    .MakeGenericMethod(listenerType);
                return createInstance.CreateDelegate<Func<PropertyChangeListener<T>>>();
            }).ToArray();

            if (factories.Length == 1)
            {
                return factories.Single();
            }
            // With several factories, each call creates one listener from each factory and
            // combines them.
            return () => new CompositePropertyChangeListener<T>(factories.Select(f => f()).ToArray());
        }

        [DoNotObfuscate, DoNotPrune]  // To be found by convention.
        internal static T2 CreateInstance<T2>() where T2 : new()
        {
            return new T2();
        }

        [DoNotObfuscate, DoNotPrune]
        internal static PropertyChangeListener<T2> CreateFallbackListener<T2>()
        {
            var namedListener = new NamedPropertyChangeEventsListener<T2>();
            // If the named-event listener reports no properties, a descriptor listener is used
            // alone. Otherwise both are combined, and the descriptor listener receives those
            // names.
            var properties = new HashSet<string>(namedListener.GetListeningProperties());
            if (properties.Count == 0)
            {
                return new PropertyDescriptorListener<T2>();
            }
            var descriptorListener = new PropertyDescriptorListener<T2>(properties);
            return new CompositePropertyChangeListener<T2>(new PropertyChangeListener<T2>[] { namedListener, descriptorListener });
        }

        public static PropertyChangeListener<T> CreateDefault()
        {
            return CreateDefault(true);
        }

        internal static PropertyChangeListener<T> CreateDefault(bool allowDynamic)
        {
            // Only the dynamic listener is returned unwrapped. Every other result goes through
            // SafePropertyChangeListener for per-item reference counting.
            var listener = _defaultListenerFactory();
            if (listener == null)
            {
                if (allowDynamic)
                {
                    return new DynamicPropertyChangeListener<T>();
                }
                listener = CreateFallbackListener<T>();
            }
            return new SafePropertyChangeListener<T>(listener);
        }
    }


}
