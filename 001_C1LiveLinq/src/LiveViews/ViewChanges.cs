using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using C1.LiveLinq.Expressions;
using C1.LiveLinq.Listeners.Weak;

namespace C1.LiveLinq.LiveViews
{
	/// <summary>
	/// What happened to a row of a view. Replace: the row holds a new item (the old one is the
	/// change's additional info); Modify: the row's item changed; Reset: the whole view changed.
	/// </summary>
	internal enum RowChangeType
	{
		Add,
		Remove,
		Modify,
		Replace,
		Reset,
	}

	/// <summary>
	/// Where a view is in its life: not initialized, initialized (listening to its sources), built
	/// (its rows are there).
	/// </summary>
	internal enum ViewState
	{
		NotInitialized,
		Initialized,
		Built,
	}

	/// <summary>
	/// List: the rows have positions (ordinals) and can be read by them; Sequence: they can only be
	/// enumerated.
	/// </summary>
	internal enum ViewType
	{
		List,
		Sequence,
	}

	/// <summary>
	/// One change of a view: the row, what happened to it and its position (-1 when not known),
	/// with the information the change type needs besides (the old item of a Replace, the item of
	/// a row removed from a view that makes its own rows).
	/// </summary>
	internal struct RowChange<T>
	{
		public static readonly RowChange<T> Reset = new RowChange<T>(null, RowChangeType.Reset, -1, null);

		public RowChange(ViewRow<T> row, RowChangeType type, int ordinal, object additionalInfo)
		{
			Row = row;
			Type = type;
			Ordinal = ordinal;
			AdditionalInfo = additionalInfo;
		}

		public readonly ViewRow<T> Row;
		public readonly RowChangeType Type;
		public readonly int Ordinal;
		public readonly object AdditionalInfo;

		/// <summary>
		/// A change that has already been made to the view's rows.
		/// </summary>
		public static RowChange<T> CreatePerformed(ViewRow<T> row, RowChangeType type, int ordinal)
		{
			return new RowChange<T>(row, type, ordinal, null);
		}

		public RowChange<T> WithAdditionalInfo(object additionalInfo)
		{
			return new RowChange<T>(Row, Type, Ordinal, additionalInfo);
		}

		/// <summary>
		/// The item the change concerns: the old item of a Replace or the one a removal carries,
		/// else the row's.
		/// </summary>
		public T OldItem
		{
			get { return AdditionalInfo is T ? (T)AdditionalInfo : Row.Item; }
		}

		public override string ToString()
		{
			return Type + " " + (Row == null ? "" : Row.ToString()) + " at " + Ordinal;
		}
	}

	/// <summary>
	/// The changes of a view, kept for its readers (the views built over it): each reader reads
	/// the changes made since it last caught up. Changes that every reader has read are dropped, and
	/// with no reader nothing is kept.
	/// </summary>
	internal sealed class ChangeLog<T>
	{
		private readonly List<RowChange<T>> _changes = new List<RowChange<T>>();
		private readonly List<Reader> _readers = new List<Reader>();
		// The number of changes dropped so far: the position of _changes[0] among all changes.
		private long _dropped;

		public void AddChange(RowChange<T> change)
		{
			if (_readers.Count > 0)
				_changes.Add(change);
		}

		public Reader AddReader()
		{
			var reader = new Reader(this, _dropped + _changes.Count);
			_readers.Add(reader);
			return reader;
		}

		private void DropRead()
		{
			var read = _readers.Count == 0 ? _dropped + _changes.Count : _readers.Min(r => r._position);
			var count = (int)(read - _dropped);
			if (count <= 0)
				return;
			_changes.RemoveRange(0, count);
			_dropped = read;
		}

		internal sealed class Reader : IDisposable
		{
			private readonly ChangeLog<T> _log;
			internal long _position;

			internal Reader(ChangeLog<T> log, long position)
			{
				_log = log;
				_position = position;
			}

			public bool HasChanges
			{
				get { return _position < _log._dropped + _log._changes.Count; }
			}

			/// <summary>
			/// The changes not read yet, in the order they were made; they count as read after.
			/// </summary>
			public IList<RowChange<T>> Read()
			{
				var changes = _log._changes.Skip((int)(_position - _log._dropped)).ToList();
				Reset();
				return changes;
			}

			/// <summary>
			/// Marks every change made so far as read.
			/// </summary>
			public void Reset()
			{
				_position = _log._dropped + _log._changes.Count;
				_log.DropRead();
			}

			public void Dispose()
			{
				if (_log._readers.Remove(this))
					_log.DropRead();
			}
		}
	}

	/// <summary>
	/// The clock of the views: a count that every change and every maintenance moves on, so that
	/// the times of different views compare.
	/// </summary>
	internal static class Time
	{
		private static long _current;

		public static long Current
		{
			get { return Interlocked.Read(ref _current); }
		}

		public static long Increment()
		{
			return Interlocked.Increment(ref _current);
		}
	}

	/// <summary>
	/// The change event of a view or an XML node, held weakly: a subscription lasts as long as the
	/// subscriber keeps the object that Subscribe returns, so the owner keeps no listener alive.
	/// </summary>
	internal sealed class WeakChangeEvent<T> : Event<T>
	{
		public WeakChangeEvent(object owner)
		{
			Argument.NotNull(owner, "owner");
			Owner = owner;
		}

		public object Owner { get; private set; }

		public bool IsEmpty
		{
			get { return _subscriptions == null || !_subscriptions.Any(); }
		}
	}

	/// <summary>
	/// How a view compares its items with the items its query gives when it checks itself.
	/// </summary>
	internal static class DefaultViewItemComparer<T>
	{
		public static readonly IEqualityComparer<T> Instance = EqualityComparer<T>.Default;
	}

	/// <summary>
	/// Items of a view made by a transformation: a marker of the item types that a view makes for
	/// itself (whose properties it follows), rather than the anonymous types of a query.
	/// </summary>
	internal interface IViewRowItem
	{
	}

	internal static class ViewItemEnhancement
	{
		/// <summary>
		/// The construction of an anonymous-type object that a function's body is (conversions
		/// aside), or null.
		/// </summary>
		public static NewExpression AsNewAnonymous(Expression body)
		{
			var construction = body.StripConversion() as NewExpression;
			return construction != null && construction.Type.IsAnonymous() ? construction : null;
		}
	}
}
