/*
 * A list that reports its changes to an onChanged callback as SourceChangeEventArgs, each carrying
 * a projection of the item chosen by a selector. ListWithEvents<T> uses the identity selector, so
 * its events carry the items themselves. CreateEventData builds those arguments and returns the
 * shared Reset instance for resets. EventItemIterator walks the list and yields the projected
 * values.
 */
using System;
using System.Collections.Generic;

namespace C1.LiveLinq.DataStructures
{
	internal class ListWithEvents<T, TEventItem> :
		ListWithEventsBase<T, SourceChangeEventArgs<TEventItem>>
	{
		private readonly Func<T, TEventItem> _eventItemSelector;

		internal override SourceChangeEventArgs<TEventItem> CreateEventData(
			T item, SourceChangeType changeType, int ordinal)
		{
			if (changeType == SourceChangeType.Reset)
				return SourceChangeEventArgs<TEventItem>.Reset;
			return new SourceChangeEventArgs<TEventItem>(_eventItemSelector(item),
			                                             changeType, ordinal);
		}

		public ListWithEvents(Func<T, TEventItem> eventItemSelector,
		                      Action<SourceChangeEventArgs<TEventItem>> onChanged)
			: this(eventItemSelector, onChanged, 4)
		{}

		public ListWithEvents(Func<T, TEventItem> eventItemSelector,
		                      Action<SourceChangeEventArgs<TEventItem>> onChanged, int capacity)
			: base(onChanged, capacity)
		{
			_eventItemSelector = eventItemSelector;
		}

		public new void Remove(SourceChangeEventArgs<TEventItem> e)
		{
			// The item is removed at the ordinal stored in e, and then e itself is raised rather
			// than arguments built by CreateEventData.
			base.RemoveAt(e.Ordinal, false);
			base.OnChanged(e);
		}

		public EventItemIterator GetEventItemEnumerator()
		{
			return new EventItemIterator(this);
		}

		public struct EventItemIterator : IEnumerator<TEventItem>
		{
			private readonly ListWithEvents<T, TEventItem> _owner;
			private readonly ListWithEventsBase<T, SourceChangeEventArgs<TEventItem>>.Enumerator
				_baseIterator;
			private TEventItem _current;

			internal EventItemIterator(ListWithEvents<T, TEventItem> owner)
			{
				_owner = owner;
				_baseIterator = _owner.GetEnumerator();
				_current = default(TEventItem);
			}

			public void Dispose()
			{
				_baseIterator.Dispose();
			}

			/// <summary>
			/// Current is only updated on a successful step, so after the end it keeps the last
			/// projected value, and before the first step it is default.
			/// </summary>
			public bool MoveNext()
			{
				if (!_baseIterator.MoveNext())
					return false;
				_current = _owner._eventItemSelector(_baseIterator.Current);
				return true;
			}

			public void Reset()
			{
				_baseIterator.Reset();
			}

			public TEventItem Current
			{
				get { return _current; }
			}

			Object System.Collections.IEnumerator.Current
			{
				get { return _current; }
			}
		}
	}

	internal class ListWithEvents<T> : ListWithEvents<T, T>
	{
		public ListWithEvents(Action<SourceChangeEventArgs<T>> onChanged)
			: base(IdentityFunction<T>.Delegate, onChanged)
		{}

		public ListWithEvents(Action<SourceChangeEventArgs<T>> onChanged, int capacity)
			: base(IdentityFunction<T>.Delegate, onChanged, capacity)
		{}
	}
}
