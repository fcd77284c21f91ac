using System;
using System.Collections.Generic;
using System.Linq;
using C1.LiveLinq.Collections;
using C1.LiveLinq.Listeners.Weak;
using C1.LiveLinq.Optimization.LogicalOperators;

namespace C1.LiveLinq.LiveViews
{
	/// <summary>
	/// The live view of an observable source (what AsLive makes): a row for each item, in the
	/// order of the source as a list (the source itself when it is one, else the list materialized
	/// over it). Each change of the source is applied to the rows as it comes and told as the
	/// view's change; the view listens weakly, so a view nobody holds does not live on with its
	/// source. Items are added and removed through the source, when it is a collection that can
	/// change (or a list adapter over one).
	/// </summary>
	internal sealed class SourceView<T> : ViewImpl<T>
	{
		private readonly IObservableSource<T> _source;
		private readonly ViewOrder _order;
		private readonly EventWeakListenerManager _listeners = new EventWeakListenerManager();
		private List<ViewRow<T>> _rows = new List<ViewRow<T>>();
		private IList<T> _list;

		public SourceView(IObservableSource<T> source, ViewOrder order, bool isUpdateTarget)
			: base(isUpdateTarget)
		{
			Argument.NotNull(source, "source");
			_source = source;
			_order = order;
			_provideItemOrdinals = true;
		}

		public override OperatorType OpType
		{
			get { return OperatorType.Source; }
		}

		public override ViewOrder Order
		{
			get { return _order; }
		}

		public override ViewType Type
		{
			get { return ViewType.List; }
		}

		public override int Count
		{
			get
			{
				EnsureInitialized(true);
				return _rows.Count;
			}
		}

		public override ViewRow<T> this[int ordinal]
		{
			get
			{
				EnsureInitialized(true);
				return _rows[ordinal];
			}
		}

		protected override IEnumerator<ViewRow<T>> GetEnumeratorCore()
		{
			return ((IEnumerable<ViewRow<T>>)_rows.ToArray()).GetEnumerator();
		}

		protected override IEnumerable<T> CreateQuery()
		{
			return _source;
		}

		internal override ViewImpl<T> Clone(bool isUpdateTarget)
		{
			return new SourceView<T>(_source, _order, isUpdateTarget);
		}

		#region Following the source

		protected override void Initialize()
		{
			base.Initialize();
			_list = _source.GetMaterializedList(_order, false);
			var events = _list as IObservableSource<T> ?? _source;
			if (events.SupportsItemOrdinals)
				events.EnableItemOrdinals();
			_listeners.OnObservableSourceChanged(events, OnSourceChanged);
		}

		/// <summary>
		/// The rows are those of the list's items; a row of an item still there is kept, the rows
		/// of items gone are detached.
		/// </summary>
		protected override void RebuildCore()
		{
			var old = _rows.Where(r => r.Item != null).ToLookup(r => r.Item).ToDictionary(g => g.Key, g => new Queue<ViewRow<T>>(g));
			var rows = new List<ViewRow<T>>(_list.Count);
			foreach (var item in _list)
			{
				Queue<ViewRow<T>> kept;
				rows.Add(item != null && old.TryGetValue(item, out kept) && kept.Count > 0 ? kept.Dequeue() : new ViewRow<T>(this, item));
			}
			foreach (var row in _rows.Except(rows))
				row.TransitionToDetachedState();
			_rows = rows;
		}

		/// <summary>
		/// Changes that come before the view is built are already in the list it is built from.
		/// </summary>
		private void OnSourceChanged(object sender, SourceChangeEventArgs<T> e)
		{
			if (IsDisposedOrDisposing || _state != ViewState.Built)
				return;
			lock (_maintenanceLock)
			{
				int ordinal;
				switch (e.ChangeType)
				{
					case SourceChangeType.Add:
						ordinal = e.Ordinal >= 0 && e.Ordinal <= _rows.Count && e.Ordinal < _list.Count && EqualityComparer<T>.Default.Equals(_list[e.Ordinal], e.Item)
							? e.Ordinal : Math.Min(Math.Max(_list.IndexOf(e.Item), 0), _rows.Count);
						var row = new ViewRow<T>(this, e.Item);
						_rows.Insert(ordinal, row);
						OnChanged(row, RowChangeType.Add, ordinal);
						break;
					case SourceChangeType.Remove:
						ordinal = FindRow(e.Item, e.Ordinal);
						if (ordinal < 0)
							return;
						var removed = _rows[ordinal];
						_rows.RemoveAt(ordinal);
						OnChanged(removed, RowChangeType.Remove, ordinal);
						removed.TransitionToDetachedState();
						break;
					case SourceChangeType.Modify:
						ordinal = FindRow(e.Item, e.Ordinal);
						if (ordinal >= 0)
							OnChanged(_rows[ordinal], RowChangeType.Modify, ordinal);
						break;
					default:
						Rebuild();
						break;
				}
			}
		}

		/// <summary>
		/// The position of the item's row: the given one where that row holds the item, else the
		/// first row that does; -1 when none does.
		/// </summary>
		private int FindRow(T item, int ordinal)
		{
			if (ordinal >= 0 && ordinal < _rows.Count && _rows[ordinal].ItemIs(item))
				return ordinal;
			return _rows.FindIndex(r => r.ItemIs(item));
		}

		/// <summary>
		/// Each source change is applied as it comes, so maintenance finds the rows as the list
		/// has its items, unless they went apart (a change that the source did not tell); then
		/// the view is built again and tells a Reset.
		/// </summary>
		internal override bool MaintainFromLogs()
		{
			if (_rows.Select(r => r.Item).SequenceEqual(_list))
				return false;
			Rebuild();
			return true;
		}

		protected override void Dispose(bool disposing)
		{
			_listeners.Clear();
			var materialized = _list as IDisposable;
			if (materialized != null && !ReferenceEquals(_list, _source))
				materialized.Dispose();
			base.Dispose(disposing);
		}

		#endregion

		#region Changing the source

		/// <summary>
		/// The source as a collection that can change: the source itself, or the list an adapter
		/// was made over; null when there is none.
		/// </summary>
		private ICollection<T> MutableSource
		{
			get
			{
				var adapter = _source as IListAdapter;
				var collection = _source as ICollection<T> ?? (adapter == null ? null : adapter.OriginalList as ICollection<T>);
				return collection == null || collection.IsReadOnly ? null : collection;
			}
		}

		public override bool CanAddNew
		{
			get { return MutableSource != null && CreateNewItem != null; }
		}

		public override bool CanEdit
		{
			get { return IsUpdateTarget; }
		}

		public override bool CanDelete
		{
			get { return MutableSource != null; }
		}

		public override Func<T> CreateNewItem
		{
			get { return _source.CreateNew ?? base.CreateNewItem; }
		}

		internal override void AddItem(object item)
		{
			var source = MutableSource;
			if (source == null)
				throw new NotSupportedException(EMLiveViews.View_SourceIsReadOnly);
			source.Add((T)item);
		}

		internal override void DeleteRow(ViewRow row)
		{
			var source = MutableSource;
			if (source == null)
				throw new NotSupportedException(EMLiveViews.View_SourceIsReadOnly);
			source.Remove(((ViewRow<T>)row).Item);
		}

		public override void Clear()
		{
			var source = MutableSource;
			if (source == null)
				throw new NotSupportedException(EMLiveViews.View_SourceIsReadOnly);
			source.Clear();
		}

		internal override void OnRowEdited(ViewRow row)
		{
			var ordinal = _rows.IndexOf((ViewRow<T>)row);
			if (ordinal >= 0)
				OnChanged((ViewRow<T>)row, RowChangeType.Modify, ordinal);
		}

		#endregion
	}
}
