using System;
using System.Collections.Generic;

namespace C1.LiveLinq
{
	/// <summary>
	/// Kind of change an observable source reports.
	/// </summary>
	public enum SourceChangeType
	{
		/// <summary>An item was added.</summary>
		Add,
		/// <summary>An item was removed.</summary>
		Remove,
		/// <summary>A property of an item changed; the item stays in the source.</summary>
		Modify,
		/// <summary>The source changed too much to describe item by item; listeners rebuild.</summary>
		Reset,
	}

	/// <summary>
	/// One change of an observable source: the item, what happened to it and its position, or -1
	/// when the position is not known (or not asked for, see <see cref="IObservableSource{T}.EnableItemOrdinals"/>).
	/// </summary>
	public class SourceChangeEventArgs<T> : EventArgs
	{
		/// <summary>
		/// Shared Reset notification: no item and no position.
		/// </summary>
		public static readonly SourceChangeEventArgs<T> Reset = new SourceChangeEventArgs<T>(default(T), SourceChangeType.Reset, -1);

		public SourceChangeEventArgs(T item, SourceChangeType changeType, int ordinal)
		{
			Item = item;
			ChangeType = changeType;
			Ordinal = ordinal;
		}

		public T Item { get; private set; }

		public SourceChangeType ChangeType { get; private set; }

		public int Ordinal { get; private set; }
	}

	/// <summary>
	/// A sequence that tells its listeners of every change of its contents, so that indexes and
	/// views built over it can follow it.
	/// </summary>
	public interface IObservableSource<T> : IEnumerable<T>
	{
		event EventHandler<SourceChangeEventArgs<T>> Changed;

		/// <summary>
		/// Makes the source compute item positions for its notifications. Positions cost a search
		/// in most sources, so they are computed only after someone asked for them.
		/// </summary>
		void EnableItemOrdinals();

		/// <summary>True when the source can tell item positions at all.</summary>
		bool SupportsItemOrdinals { get; }

		/// <summary>True when the item type marks a deleted state (see DeletedStateIsAvailableAttribute).</summary>
		bool IsDeletedStateAvailable { get; }

		/// <summary>Creates a new item for the source, or null when the source cannot.</summary>
		Func<T> CreateNew { get; }
	}

	/// <summary>
	/// A source that gives its items integer ids, unique within the source, which indexes use to
	/// store items without relying on the items' own equality.
	/// </summary>
	internal interface IItemIdProvider<T>
	{
		bool CanBeUsed { get; }

		int GetItemId(T item);
	}

	/// <summary>
	/// A sequence with indexes over its items.
	/// </summary>
	public interface IIndexedSource<T> : IEnumerable<T>
	{
		C1.LiveLinq.Indexing.ScannerCollection<T> Indexes { get; }
	}

	/// <summary>
	/// A sequence that knows in which order it returns its items: null means no order is promised.
	/// </summary>
	internal interface IOrderedSequence<T> : IEnumerable<T>
	{
		ResultOrder<T> Order { get; }
	}

	/// <summary>
	/// An object that checks its own consistency (in debug builds).
	/// </summary>
	internal interface IValidatable
	{
		void Validate();
	}
}
