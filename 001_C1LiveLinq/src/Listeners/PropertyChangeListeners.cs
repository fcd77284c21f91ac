using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using C1.LiveLinq.Listeners.Weak;

namespace C1.LiveLinq.Listeners
{
	/// <summary>
	/// Tells of the property changes of the items it listens to: PropertyChanged is raised with
	/// the changed item as sender.
	/// </summary>
	internal interface IPropertyChangeListener<T>
	{
		event PropertyChangedEventHandler PropertyChanged;

		void StartListening(T item);

		void StopListening(T item);

		void Clear();
	}

	/// <summary>
	/// An item that changes the listeners it needs while it is being started or stopped, and can
	/// hold those changes back meanwhile.
	/// </summary>
	internal interface IWithDeferredMode
	{
		void SuspendListenerTracking();

		void ResumeListenerTracking();
	}

	/// <summary>
	/// The default listeners for items whose type is known only at run time.
	/// </summary>
	internal static class PropertyChangeListener
	{
		public static PropertyChangeListener<object> CreateDefault(Type itemType)
		{
			return CreateDefault(itemType, true);
		}

		/// <summary>
		/// The default listener of the item type (PropertyChangeListener&lt;itemType&gt;.CreateDefault),
		/// taking items as objects.
		/// </summary>
		public static PropertyChangeListener<object> CreateDefault(Type itemType, bool allowDynamic)
		{
			Argument.NotNull(itemType, "itemType");
			if (itemType == typeof(object))
				return PropertyChangeListener<object>.CreateDefault(allowDynamic);
			var createDefault = typeof(PropertyChangeListener<>).MakeGenericType(itemType)
				.GetMethod("CreateDefault", BindingFlags.Static | BindingFlags.NonPublic, null, new[] { typeof(bool) }, null);
			var typed = createDefault.Invoke(null, new object[] { allowDynamic });
			return (PropertyChangeListener<object>)Activator.CreateInstance(typeof(ObjectListener<>).MakeGenericType(itemType), typed);
		}

		/// <summary>
		/// A listener of items of one type, taking them as objects.
		/// </summary>
		private sealed class ObjectListener<T> : PropertyChangeListener<object>
		{
			private readonly PropertyChangeListener<T> _listener;

			public ObjectListener(PropertyChangeListener<T> listener)
			{
				_listener = listener;
			}

			public override event PropertyChangedEventHandler PropertyChanged
			{
				add { _listener.PropertyChanged += value; }
				remove { _listener.PropertyChanged -= value; }
			}

			public override void StartListening(object item)
			{
				_listener.StartListening((T)item);
			}

			public override void StopListening(object item)
			{
				_listener.StopListening((T)item);
			}

			public override void Clear()
			{
				_listener.Clear();
			}

			public override IEnumerable<string> GetListeningProperties()
			{
				return _listener.GetListeningProperties();
			}
		}
	}

	/// <summary>
	/// Listens to items that tell of their changes themselves (INotifyPropertyChanged).
	/// </summary>
	internal sealed class NotifyPropertyChangeListener<T> : PropertyChangeListener<T> where T : INotifyPropertyChanged
	{
		private readonly EventWeakListener<T> _listener;

		public NotifyPropertyChangeListener()
		{
			_listener = EventWeakListener.Create<T, PropertyChangedEventHandler, PropertyChangedEventArgs>(
				(s, h) => s.PropertyChanged += h,
				(s, h) => s.PropertyChanged -= h,
				(s, e) => OnPropertyChanged(s, e),
				h => (s, e) => h(s, e));
		}

		public override void StartListening(T item)
		{
			_listener.StartListening(item);
		}

		public override void StopListening(T item)
		{
			_listener.StopListening(item);
		}

		public override void Clear()
		{
			_listener.Clear();
		}

		/// <summary>
		/// Any property may be told of.
		/// </summary>
		public override IEnumerable<string> GetListeningProperties()
		{
			return TypeDescriptor.GetProperties(typeof(T)).Cast<PropertyDescriptor>().Select(p => p.Name);
		}
	}

	/// <summary>
	/// Listens to the events that follow the naming rule of component properties: an event
	/// NameChanged of type EventHandler tells of changes of the property Name.
	/// </summary>
	internal sealed class NamedPropertyChangeEventsListener<T> : PropertyChangeListener<T>
	{
		private readonly List<KeyValuePair<string, EventWeakListener<T>>> _listeners = new List<KeyValuePair<string, EventWeakListener<T>>>();

		public NamedPropertyChangeEventsListener()
		{
			foreach (var e in typeof(T).GetEvents(BindingFlags.Instance | BindingFlags.Public))
			{
				if (!e.Name.EndsWith("Changed", StringComparison.Ordinal) || e.EventHandlerType != typeof(EventHandler))
					continue;
				var propertyName = e.Name.Substring(0, e.Name.Length - "Changed".Length);
				if (typeof(T).GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public) == null)
					continue;
				var args = new PropertyChangedEventArgs(propertyName);
				var eventInfo = e;
				_listeners.Add(new KeyValuePair<string, EventWeakListener<T>>(propertyName,
					EventWeakListener.Create<T, EventHandler, EventArgs>(
						(s, h) => eventInfo.AddEventHandler(s, h),
						(s, h) => eventInfo.RemoveEventHandler(s, h),
						(s, ignored) => OnPropertyChanged(s, args),
						h => (s, a) => h(s, a))));
			}
		}

		public override void StartListening(T item)
		{
			foreach (var listener in _listeners)
				listener.Value.StartListening(item);
		}

		public override void StopListening(T item)
		{
			foreach (var listener in _listeners)
				listener.Value.StopListening(item);
		}

		public override void Clear()
		{
			foreach (var listener in _listeners)
				listener.Value.Clear();
		}

		public override IEnumerable<string> GetListeningProperties()
		{
			return _listeners.Select(l => l.Key);
		}
	}

	/// <summary>
	/// Listens to the ValueChanged of the items' property descriptors, which tell of the
	/// changes made through them (by data binding), leaving out the properties given.
	/// </summary>
	internal sealed class PropertyDescriptorListener<T> : PropertyChangeListener<T>
	{
		private readonly PropertyDescriptorWeakListener<T> _listener;
		private readonly string[] _properties;

		public PropertyDescriptorListener()
			: this(Enumerable.Empty<string>())
		{
		}

		public PropertyDescriptorListener(IEnumerable<string> excludedProperties)
		{
			var excluded = new HashSet<string>(excludedProperties);
			var properties = TypeDescriptor.GetProperties(typeof(T)).Cast<PropertyDescriptor>()
				.Where(p => !excluded.Contains(p.Name)).ToArray();
			_properties = properties.Select(p => p.Name).ToArray();
			if (properties.Length > 0)
				_listener = new PropertyDescriptorWeakListener<T>(OnValueChanged, properties);
		}

		private void OnValueChanged(T item, PropertyDescriptor property)
		{
			OnPropertyChanged(item, new PropertyChangedEventArgs(property.Name));
		}

		public override void StartListening(T item)
		{
			if (_listener != null && item != null)
				_listener.StartListening(item);
		}

		public override void StopListening(T item)
		{
			if (_listener != null && item != null)
				_listener.StopListening(item);
		}

		public override void Clear()
		{
			if (_listener != null)
				_listener.Clear();
		}

		public override IEnumerable<string> GetListeningProperties()
		{
			return _properties;
		}
	}

	/// <summary>
	/// Several listeners together: each item is listened to by all of them.
	/// </summary>
	internal sealed class CompositePropertyChangeListener<T> : PropertyChangeListener<T>
	{
		private readonly PropertyChangeListener<T>[] _listeners;

		public CompositePropertyChangeListener(PropertyChangeListener<T>[] listeners)
		{
			Argument.NotNullOrEmpty(listeners, "listeners");
			_listeners = listeners;
			foreach (var listener in _listeners)
				listener.PropertyChanged += (s, e) => OnPropertyChanged(s, e);
		}

		public override void StartListening(T item)
		{
			foreach (var listener in _listeners)
				listener.StartListening(item);
		}

		public override void StopListening(T item)
		{
			foreach (var listener in _listeners)
				listener.StopListening(item);
		}

		public override void Clear()
		{
			foreach (var listener in _listeners)
				listener.Clear();
		}

		public override IEnumerable<string> GetListeningProperties()
		{
			return _listeners.SelectMany(l => l.GetListeningProperties()).Distinct();
		}
	}

	/// <summary>
	/// Listens to XML elements and documents: any change in their content (the Changed event of
	/// LINQ to XML, raised for the container and all its descendants) is a change of the item.
	/// </summary>
	internal sealed class XContainerListener<T> : PropertyChangeListener<T> where T : XContainer
	{
		private static readonly PropertyChangedEventArgs AnyProperty = new PropertyChangedEventArgs(null);
		private readonly Dictionary<T, EventHandler<XObjectChangeEventArgs>> _handlers = new Dictionary<T, EventHandler<XObjectChangeEventArgs>>();

		public override void StartListening(T item)
		{
			if (item == null || _handlers.ContainsKey(item))
				return;
			EventHandler<XObjectChangeEventArgs> handler = (s, e) => OnPropertyChanged(item, AnyProperty);
			_handlers.Add(item, handler);
			item.Changed += handler;
		}

		public override void StopListening(T item)
		{
			EventHandler<XObjectChangeEventArgs> handler;
			if (item == null || !_handlers.TryGetValue(item, out handler))
				return;
			_handlers.Remove(item);
			item.Changed -= handler;
		}

		public override void Clear()
		{
			foreach (var pair in _handlers)
				pair.Key.Changed -= pair.Value;
			_handlers.Clear();
		}

		public override IEnumerable<string> GetListeningProperties()
		{
			return Enumerable.Empty<string>();
		}
	}
}
