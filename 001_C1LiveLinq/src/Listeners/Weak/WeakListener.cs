using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace C1.LiveLinq.Listeners.Weak
{
	/// <summary>
	/// Listens to an event of many sources without the sources keeping the listener alive: a
	/// source holds only a small relay that reaches the listener through a weak reference. Once
	/// the listener is collected, the relay unsubscribes itself at the next event.
	/// </summary>
	internal abstract class WeakListener<T> : IDisposable
	{
		private bool _disposed;

		public abstract void StartListening(T source);

		public abstract void StopListening(T source);

		/// <summary>Stops listening to every source.</summary>
		public abstract void Clear();

		public void Dispose()
		{
			if (_disposed)
				return;
			Clear();
			_disposed = true;
		}

		protected void CheckDisposed()
		{
			if (_disposed)
				throw new ObjectDisposedException(GetType().Name);
		}
	}

	/// <summary>
	/// A weak listener to one event of its sources.
	/// </summary>
	internal abstract class EventWeakListener<T> : WeakListener<T>
	{
	}

	/// <summary>
	/// Makes weak event listeners.
	/// </summary>
	internal static class EventWeakListener
	{
		/// <summary>
		/// A weak listener that subscribes and unsubscribes with the given actions and passes
		/// each event to the handler; convert turns a plain action into the event's own delegate
		/// type.
		/// </summary>
		public static EventWeakListener<TSource> Create<TSource, THandler, TArgs>(Action<TSource, THandler> subscribe,
			Action<TSource, THandler> unsubscribe, Action<object, TArgs> handler, Func<Action<object, TArgs>, THandler> convert)
		{
			return new Listener<TSource, THandler, TArgs>(subscribe, unsubscribe, handler, convert);
		}

		/// <summary>
		/// Finds the named event of TSource once, so that listeners to it can then be made without
		/// looking it up again.
		/// </summary>
		public static Factory<TSource, TArgs> Prepare<TSource, TArgs>(string eventName)
		{
			var eventInfo = typeof(TSource).GetEvent(eventName, BindingFlags.Instance | BindingFlags.Public);
			if (eventInfo == null)
				throw new ArgumentException(typeof(TSource).Name + " has no event " + eventName + ".", "eventName");
			return new Factory<TSource, TArgs>(eventInfo);
		}

		/// <summary>
		/// A weak listener to the Changed event of observable sources.
		/// </summary>
		public static EventWeakListener<T> ObservableSourceChanged<T, TElement>(EventHandler<SourceChangeEventArgs<TElement>> handler)
			where T : IObservableSource<TElement>
		{
			return Create<T, EventHandler<SourceChangeEventArgs<TElement>>, SourceChangeEventArgs<TElement>>(
				(s, h) => s.Changed += h,
				(s, h) => s.Changed -= h,
				(s, e) => handler(s, e),
				h => (s, e) => h(s, e));
		}

		/// <summary>
		/// Makes weak listeners to one event found by name.
		/// </summary>
		internal sealed class Factory<TSource, TArgs>
		{
			private readonly EventInfo _event;

			internal Factory(EventInfo eventInfo)
			{
				_event = eventInfo;
			}

			public EventWeakListener<TSource> Create(Action<object, TArgs> handler)
			{
				var handlerType = _event.EventHandlerType;
				return new Listener<TSource, Delegate, TArgs>(
					(s, h) => _event.AddEventHandler(s, h),
					(s, h) => _event.RemoveEventHandler(s, h),
					handler,
					h => Delegate.CreateDelegate(handlerType, h, typeof(Action<object, TArgs>).GetMethod("Invoke")));
			}
		}

		private sealed class Listener<TSource, THandler, TArgs> : EventWeakListener<TSource>
		{
			private readonly Action<TSource, THandler> _subscribe;
			private readonly Action<TSource, THandler> _unsubscribe;
			private readonly Action<object, TArgs> _handler;
			private readonly Func<Action<object, TArgs>, THandler> _convert;
			private readonly Dictionary<object, Relay> _relays = new Dictionary<object, Relay>(ReferenceComparer.Instance);

			public Listener(Action<TSource, THandler> subscribe, Action<TSource, THandler> unsubscribe,
				Action<object, TArgs> handler, Func<Action<object, TArgs>, THandler> convert)
			{
				Argument.NotNull(subscribe, "subscribe");
				Argument.NotNull(unsubscribe, "unsubscribe");
				Argument.NotNull(handler, "handler");
				Argument.NotNull(convert, "convert");
				_subscribe = subscribe;
				_unsubscribe = unsubscribe;
				_handler = handler;
				_convert = convert;
			}

			/// <summary>
			/// A source is listened to once, however often it is started.
			/// </summary>
			public override void StartListening(TSource source)
			{
				CheckDisposed();
				Argument.NotNull(source, "source");
				if (_relays.ContainsKey(source))
					return;
				var relay = new Relay(this, source);
				relay.Handler = _convert(relay.Invoke);
				_subscribe(source, relay.Handler);
				_relays.Add(source, relay);
			}

			public override void StopListening(TSource source)
			{
				Relay relay;
				if (source == null || !_relays.TryGetValue(source, out relay))
					return;
				_relays.Remove(source);
				_unsubscribe(source, relay.Handler);
			}

			public override void Clear()
			{
				foreach (var relay in _relays.Values)
					_unsubscribe(relay.Source, relay.Handler);
				_relays.Clear();
			}

			/// <summary>
			/// What a source holds: the listener only weakly, the source itself to unsubscribe
			/// from once the listener is gone.
			/// </summary>
			private sealed class Relay
			{
				private readonly WeakReference _listener;
				private readonly Action<TSource, THandler> _unsubscribe;
				public readonly TSource Source;
				public THandler Handler;

				public Relay(Listener<TSource, THandler, TArgs> listener, TSource source)
				{
					_listener = new WeakReference(listener);
					_unsubscribe = listener._unsubscribe;
					Source = source;
				}

				public void Invoke(object sender, TArgs e)
				{
					var listener = (Listener<TSource, THandler, TArgs>)_listener.Target;
					if (listener != null)
						listener._handler(sender, e);
					else
						_unsubscribe(Source, Handler);
				}
			}
		}

		private sealed class ReferenceComparer : IEqualityComparer<object>
		{
			public static readonly ReferenceComparer Instance = new ReferenceComparer();

			public new bool Equals(object x, object y)
			{
				return ReferenceEquals(x, y);
			}

			public int GetHashCode(object obj)
			{
				return RuntimeHelpers.GetHashCode(obj);
			}
		}
	}

	/// <summary>
	/// The weak event listeners of one subscriber: it keeps them (and so their handlers) alive as
	/// long as the subscriber lives, while the sources hold them only weakly.
	/// </summary>
	internal sealed class EventWeakListenerManager
	{
		private readonly List<IDisposable> _listeners = new List<IDisposable>();

		public void StartListening<TSource, THandler, TArgs>(TSource source, Action<TSource, THandler> subscribe,
			Action<TSource, THandler> unsubscribe, Action<object, TArgs> handler, Func<Action<object, TArgs>, THandler> convert)
		{
			Keep(EventWeakListener.Create(subscribe, unsubscribe, handler, convert), source);
		}

		/// <summary>
		/// Listens to the event that the factory was prepared for (THandler names its delegate
		/// type).
		/// </summary>
		public void StartListening<TSource, THandler, TArgs>(TSource source, EventWeakListener.Factory<TSource, TArgs> factory, EventHandler<TArgs> handler)
		{
			Argument.NotNull(factory, "factory");
			Argument.NotNull(handler, "handler");
			Keep(factory.Create((s, e) => handler(s, e)), source);
		}

		public void OnObservableSourceChanged<T>(IObservableSource<T> source, EventHandler<SourceChangeEventArgs<T>> handler)
		{
			Argument.NotNull(handler, "handler");
			Keep(EventWeakListener.ObservableSourceChanged<IObservableSource<T>, T>(handler), source);
		}

		public void OnBindingListChanged(IBindingList source, EventHandler<ListChangedEventArgs> handler)
		{
			Argument.NotNull(handler, "handler");
			StartListening<IBindingList, ListChangedEventHandler, ListChangedEventArgs>(source,
				(s, h) => s.ListChanged += h, (s, h) => s.ListChanged -= h, (s, e) => handler(s, e), h => (s, e) => h(s, e));
		}

		public void OnCollectionChanged(INotifyCollectionChanged source, EventHandler<NotifyCollectionChangedEventArgs> handler)
		{
			Argument.NotNull(handler, "handler");
			StartListening<INotifyCollectionChanged, NotifyCollectionChangedEventHandler, NotifyCollectionChangedEventArgs>(source,
				(s, h) => s.CollectionChanged += h, (s, h) => s.CollectionChanged -= h, (s, e) => handler(s, e), h => (s, e) => h(s, e));
		}

		/// <summary>
		/// Stops every listener of the subscriber.
		/// </summary>
		public void Clear()
		{
			foreach (var listener in _listeners)
				listener.Dispose();
			_listeners.Clear();
		}

		private void Keep<TSource>(WeakListener<TSource> listener, TSource source)
		{
			listener.StartListening(source);
			_listeners.Add(listener);
		}
	}
}
