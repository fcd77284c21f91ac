/*
 * Serves as the generic base for live views whose rows wrap items of type T. It lazily builds a
 * query, a front end and a wrapper, initializes its argument views and change log, and then either
 * rebuilds its rows or maintains them incrementally. EnsureInitialized moves the view from
 * uninitialized to Initialized to Built, and Initialize must run first because it creates the
 * change log and starts argument listening. Maintain replays source logs under _maintenanceLock
 * through MaintainFromLogs, and the OnChanged overloads all funnel into one method that logs,
 * raises events and feeds the item listener. A read-only IList surface and validation against
 * AsQuery results complete the class.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using C1.LiveLinq.Threading;
using System.Linq.Expressions;
using C1.LiveLinq.Optimization.LogicalOperators;
using C1.LiveLinq.LiveViews.Transformation;
using System.ComponentModel;
using C1.LiveLinq.Listeners;
using C1.LiveLinq.Metadata;
using SmartAssembly.Attributes;

namespace C1.LiveLinq.LiveViews
{
	/// <summary>
	/// Subclasses supply CreateQuery, RebuildCore, MaintainFromLogs, GetEnumeratorCore and Clone,
	/// and this class decides when each of them runs.
	/// </summary>
	[DebuggerTypeProxy(typeof(SequenceDebugView))]
	[DoNotObfuscate]
	internal abstract class ViewImpl<T> : ViewImpl, IValidatable, IOperator, IOperatorFactory, IList<ViewRow<T>>, ICollection<ViewRow<T>>, IEnumerable<ViewRow<T>>, IEnumerable, IDisposable
	{
		/// <summary>
		/// Created on first access to FrontEnd and cached after that.
		/// </summary>
		private ViewFrontEnd<T> _frontEnd;
		/// <summary>
		/// Holds the CreateQuery result, filled by the first AsQuery call.
		/// </summary>
		private IEnumerable<T> _query;
		/// <summary>
		/// Reentrancy guard that is set for the duration of EnsureInitialized; while it is set,
		/// Maintain and nested EnsureInitialized calls return false.
		/// </summary>
		private bool _building;
		/// <summary>
		/// Created in Initialize only when Transformation is non-null; it watches result items and
		/// reports their property changes to OnItemChanged.
		/// </summary>
		private ViewItemListener<T> _itemListener;

		/// <summary>
		/// Null means rows pass through from the source. A non-null transformation means the view
		/// produces its own rows, as ProducesNewRows reports.
		/// </summary>
		public virtual Transformation.Transformation<T> Transformation {
			get { return null; }
		}

		public override bool ItemsAreEnhanced {
			get {
				return Transformation != null && Transformation.GetExtendedType() != null;
			}
		}

		public override Transformation.IViewResultInfo ResultInfo {
			get {
				// A producing view describes its results through its own transformation; otherwise
				// the call defers to the first argument view, recursing down the chain, and yields
				// null when there is no first argument.
				if (ProducesNewRows) {
					return Transformation;
				} else if (ArgView1 != null) {
					return ArgView1.View.ResultInfo;
				}
				return null;
			}
		}

		internal override bool ProducesNewRows {
			get { return this.Transformation != null; }
		}

		internal override bool OpTreeReshapesItems {
			get {
				return this.Transformation != null || base.OpTreeReshapesItems;
			}
		}

		/// <summary>
		/// A view over a different item type cannot share rows, a view always shares rows with
		/// itself, and subclasses widen the test in HasRowsOfCore.
		/// </summary>
		internal sealed override bool HasRowsOf(ViewImpl view) {
			var v = view as ViewImpl<T>;
			if (v == null) {
				return false;
			}
			return HasRowsOf(v);
		}

		internal bool HasRowsOf(ViewImpl<T> view) {
			if (view == this) {
				return true;
			}
			return HasRowsOfCore(view);
		}

		protected virtual bool HasRowsOfCore(ViewImpl<T> view) {
			return false;
		}

		internal ViewFrontEnd<T> FrontEnd {
			get {
				if (_frontEnd == null) {
					_frontEnd = CreateFrontEnd();
				}
				return _frontEnd;
			}
		}

		protected virtual ViewFrontEnd<T> CreateFrontEnd() {
			return new ViewFrontEnd<T>(this);
		}

		internal sealed override View CreateWrapperUntyped() {
			return (View) CreateWrapper();
		}

		[DoNotObfuscate]
		internal virtual View<T> CreateWrapper() {
			return new View<T>(this);
		}

		[DoNotObfuscate, DoNotPrune]
		internal View<T> Wrapper {
			// The cast relies on the base wrapper having come from CreateWrapperUntyped, which
			// yields a View<T>.
			get { return (View<T>) base.Wrapper; }
		}

		public override Type ItemType {
			get { return typeof(T); }
		}

		/// <summary>
		/// Without a transformation the properties of T are used directly; otherwise the
		/// transformation defines the item properties.
		/// </summary>
		protected override PropertyDescriptorCollection CreateItemPropertyCollection() {
			if (Transformation == null) {
				return TypeInfo.GetProperties<T>();
			}
			return Transformation.CreateItemProperties();
		}

		protected override ViewRowPropertyDescriptorCollection CreateRowPropertyCollection() {
			return CreatePropertyCollection(ItemProperties);
		}

		protected ViewRowPropertyDescriptorCollection CreatePropertyCollection(PropertyDescriptorCollection itemProperties) {
			// An empty property set short-circuits to the shared Empty collection.
			if (itemProperties.Count == 0) {
				return ViewRowPropertyDescriptorCollection.Empty;
			}
			// Each item property becomes an UpdaterProperty over a one-step path, and these are
			// initialized before the row properties are built from them.
			var updaterProperties = ItemProperties.Cast<PropertyDescriptor>().Select(p => new UpdaterProperty(PropertyPath.From(p))).ToArray();
			InitUpdaterProperties(updaterProperties);
			return itemProperties.CreateRowProperties(updaterProperties);
		}

		#region Nested collection support

		protected override IEnumerable<PropertyDescriptor> GetPropertiesOfNestedCollectionCore(PropertyPath itemProperty) {
			// Maps 0 to ArgView1, 1 to ArgView2 and any other ordinal to null.
			Func<int, IViewArgument> getArg = x => x == 0 ? ArgView1 : x == 1 ? ArgView2 : null;
			if (itemProperty != null) {
				// For a property chain, the lookup is delegated to the argument view with the
				// chain prefixed. For example, a chain on parameter 0 with path A and itemProperty
				// B asks ArgView1 about A.B.
				if (Transformation.IsPropertyChain) {
					var chain = Transformation.AsPropertyChain;
					var arg = getArg(chain.ParamOrdinal);
					if (arg != null) {
						return arg.View.GetPropertiesOfNestedCollections(chain.Path.AddLast(itemProperty));
					}
				} else {
					var binding = (PropertyBinding)Transformation.GetBindingOf(itemProperty);
					if (binding != null && binding.DependParamOrdinal != -1 && (binding.SourceProperty != null || binding.DoesTargetPropertyReturnSourceItem())) {
						PropertyPath path = binding.SourceProperty ?? PropertyPath.Empty;
						// A source path ending in a view's Rows is trimmed so that the view itself
						// is treated as the collection, turning Orders.Rows into Orders.
						if (path.Length > 0 && typeof(View).IsAssignableFrom(path.Last.ComponentType) && path.Last.Name == "Rows") {
							path = path.RemoveLast();
						}
						var arg = getArg(binding.DependParamOrdinal);
						// Segments of itemProperty beyond the binding target are appended to the
						// source path. For example, target X, itemProperty X.Y and source S give
						// S.Y.
						if (itemProperty.Length > binding.TargetProperty.Length) {
							var startOfItemProperty = itemProperty.RemoveFirst(binding.TargetProperty.Length);
							path = path.AddLast(startOfItemProperty);
						}
						// An empty path means the binding returns the source item itself, so the
						// argument's own nested collection properties apply.
						if (path.Length != 0) {
							return arg.View.GetPropertiesOfNestedCollections(path);
						} else {
							return GetPropertiesOfParameterNestedCollection(binding.DependParamOrdinal);
						}
					}
				}
			}
			// Reached when itemProperty is null, there is no usable binding, or the chain's
			// argument is missing.
			return base.GetPropertiesOfNestedCollectionCore(itemProperty);
		}

		/// <summary>
		/// An ordinal of -1 means no parameter, 0 selects ArgView1, and any other value selects
		/// ArgView2.
		/// </summary>
		protected virtual IEnumerable<PropertyDescriptor> GetPropertiesOfParameterNestedCollection(int paramOrdinal) {
			if (paramOrdinal == -1) return null;
			var arg = paramOrdinal == 0 ? ArgView1 : ArgView2;
			return arg.View.GetPropertiesOfNestedCollections();
		}

		#endregion

		/// <summary>
		/// Set in Initialize. OnChanged appends to it unconditionally, so changes must not be
		/// reported before initialization.
		/// </summary>
		internal virtual ChangeLog<T> Log { get; private set; }
		/// <summary>
		/// Serializes Maintain calls so that log replay never runs concurrently on one view.
		/// </summary>
		internal readonly object _maintenanceLock = new object();

		protected ViewImpl(bool isUpdateTarget) : base(isUpdateTarget) {
			// Created at construction so subscribers can attach before the view is initialized.
			ChangeEvents = new WeakChangeEvent<RowChange<T>>(this);
		}

		protected abstract IEnumerable<T> CreateQuery();

		/// <summary>
		/// The query is built once, and every later call returns the same instance.
		/// </summary>
		public IEnumerable<T> AsQuery() {
			if (_query == null) {
				_query = CreateQuery();
			}
			return _query;
		}

		public IEnumerable<T> AsItems() {
			// Enumeration goes through GetEnumerator, so reading items initializes and builds the
			// view.
			return this.Select(r => r.Item);
		}

		internal abstract ViewImpl<T> Clone(bool isUpdateTarget);

		internal ViewImpl<T> Clone() {
			return Clone(IsUpdateTarget);
		}

		internal virtual ViewImpl<T2> Clone<T2>(LambdaExpression resultSelector) {
			throw new NotSupportedException(EMLiveViews.View_NoResultSelector);
		}

		public ViewRow<T>[] ToArray() {
			// An empty view returns a shared empty array instead of allocating a new one.
			if (Count == 0) {
				return EmptyArray<ViewRow<T>>.Instance;
			}
			return Enumerable.ToArray(this);
		}

		#region Event handling

		public WeakChangeEvent<RowChange<T>> ChangeEvents;

		/// <summary>
		/// The base class keeps its ordering; overrides may return an unordered counterpart.
		/// </summary>
		internal virtual ViewImpl<T> DestroyOrder() {
			return this;
		}

		#endregion

		#region Maintenance

		public override long TimeLastMaintained { get; set; }
		public long TimeLastChanged { get; protected set; }

		internal abstract bool MaintainFromLogs();

		public override bool DeferredMaintenance {
			get { return _deferredMaintenance; }
		}
		/// <summary>
		/// Without force, only a deferred view with pending source log entries proceeds. For
		/// example, force false, deferred true and pending changes true runs maintenance, while a
		/// view that is not deferred is skipped.
		/// </summary>
		public override bool Maintain(bool force = false) {
			if (_building || IsDisposedOrDisposing) {
				return false;
			}
			lock (_maintenanceLock) {
				if (!force && (!DeferredMaintenance || !SourceLogsHasChanges)) {
					Trace.WriteLineIf(Tracing, "Skipping maintenance");
					return false;
				}
				if (EnsureInitialized(true)) {
					// We don't need maintenance if we just initialized, because
					// our source logs are already empty
					return true;
				}
				// MaintainFromLogs runs through the trampoline, and TimeLastMaintained is then
				// stamped with the current time without incrementing it.
				return Trampoline.Current.EnsureRunning(() => {
					var result = MaintainFromLogs();

					TimeLastMaintained = Time.Current;
					return result;
				});

			}
		}


		#endregion


		/// <summary>
		/// Overrides that return true let Initialize alone reach the Built state, so no separate
		/// rebuild is needed.
		/// </summary>
		protected virtual bool IsBuiltAfterInitialization {
			get { return false; }
		}
		public bool EnsureInitialized() {
			return EnsureInitialized(false);
		}
		/// <summary>
		/// Returns true only when this call ran Initialize. For example, a view already in the
		/// Initialized state that gets built here returns false, and callers read true as meaning
		/// the rows are already fresh.
		/// </summary>
		public override bool EnsureInitialized(bool build) {
			Assert.IsValidEnum(_state);

			// The _building check stops reentry from argument views or enumeration that loops back
			// into this view during initialization.
			if (IsDisposedOrDisposing || _state == ViewState.Built || _building) {
				return false;
			}
			_building = true;
			try {
				var oldState = _state;
				if (oldState != ViewState.Initialized) {
					Initialize();
					_state = IsBuiltAfterInitialization ? ViewState.Built : ViewState.Initialized;
				}

				// Building from the Initialized state rebuilds the operator and then resets the
				// item listener so it re-reads every item.
				if (build && _state != ViewState.Built) {
					InternalRebuildOperator();
					if (_itemListener != null) {
						_itemListener.Maintain(RowChange<T>.Reset);
					}
					_state = ViewState.Built;
				}
				// The wrapper is notified only after the view is built.
				if (_state == ViewState.Built && _wrapper != null) {
					_wrapper.OnViewInitialized();
				}
				return oldState != ViewState.Initialized;
			} finally {
				_building = false;
			}
		}

		protected virtual void Initialize() {
			// The order matters: argument views are built first, then the item listener and
			// property notifications are set up, and the log is created before arguments start
			// listening so that their first reported changes have somewhere to go.
			PerformArgumentAction(arg => {
				arg.View.EnsureInitialized(true);
			});
			if (Transformation != null) {
				// The Select is lazy, so the listener sees the current rows' items rather than a
				// copy.
				_itemListener = new ViewItemListener<T>(this.Select(x => x.Item), CreateResulItemListener());
				_itemListener.Changed += OnItemChanged;
			}
			foreach (var pair in GetUsedPropertyPaths()) {
				GetArgView(pair.Key).RequestChangeNotificationsFor(pair.Value);
			}
			Log = new ChangeLog<T>();
			PerformArgumentAction(arg => arg.StartListening());
		}

		public override void Rebuild() {
			// A view that was just initialized and built here is already current, so no reset is
			// raised.
			if (EnsureInitialized(true)) {
				return;
			}
			// Producing views detach their old rows before the rebuild replaces them, and a Reset
			// with no row then tells subscribers to reload.
			if (MarkRowsAsDetachedBeforeRebuild) {
				MarkRowsAsDetached();
			}

			InternalRebuildOperator();

			OnChanged(null, RowChangeType.Reset);
		}

		public bool MaintainSources() {
			return AnyOfArguments(arg => arg.View.Maintain(), false);
		}

		protected abstract void RebuildCore();

		/// <summary>
		/// Sources are maintained before the rebuild, and their logs are cleared afterward because
		/// the rebuilt rows already reflect them; the maintenance time is then taken from an
		/// incremented clock.
		/// </summary>
		private void InternalRebuildOperator() {
			MaintainSources();
			RebuildCore();
			ResetSourceLogs();
			TimeLastMaintained = Time.Increment();
		}

		public override void PurgeEmptyGroups() {
		}

		protected virtual IPropertyChangeListener<T> CreateResulItemListener() {
			// Extended item types and value types get the Null listener; other types get the
			// default listener wrapped for deferred mode.
			if (Transformation.GetExtendedType() != null || typeof(T).IsValueType) {
				return PropertyChangeListener<T>.Null;
			}

			return new WithDeferredModeListener<T>(PropertyChangeListener<T>.CreateDefault());
		}
		
		/// <summary>
		/// Maintains first so the rows are current, then raises Modify at the enumeration position
		/// of every row holding the item that is not mid-update. For example, matches at positions
		/// 1 and 3 give two changes with ordinals 1 and 3.
		/// </summary>
		private void OnItemChanged(T item) {
			if (IsDisposedOrDisposing) return;
			Maintain();
			int i = 0;
			foreach (ViewRow<T> row in AsRowSequence()) {
				if (row._isUpdating == 0 && row.ItemIs(item)) {
					OnChanged(row, RowChangeType.Modify, i);
				}
				i++;
			}
		}

		#region Auto-maintenance support (UpdateMode Row and Column)

		/// <summary>
		/// The transformation function is keyed null, meaning the argument ordinal is read from the
		/// lambda's parameter list.
		/// </summary>
		protected virtual List<KeyValuePair<int?, LambdaExpression>> GetUsedExpressions() {
			var expressions = new List<KeyValuePair<int?, LambdaExpression>>();
			if (Transformation != null) {
				expressions.Add(null, Transformation.Function);
			}
			return expressions;
		}

		protected virtual IEnumerable<KeyValuePair<int, PropertyPath>> GetUsedPropertyPaths() {
			foreach (var exp in GetUsedExpressions()) {
				foreach (var p in PropertyPath.ExtractAll(exp.Value)) {
					// For example, with a null key and a path rooted at the lambda's second
					// parameter, the ordinal is 1.
					var argOrdinal = exp.Key ?? exp.Value.Parameters.IndexOf(p.Key);
					yield return new KeyValuePair<int, PropertyPath>(argOrdinal, p.Value);
				}
			}

		}

		#endregion

		#region Change notifications

		protected bool RaiseRowPropertyChangeEvents {
			get { return ProducesNewRows; }
		}

		/// <summary>
		/// Only Modify and Replace changes on producing views raise per-row property change
		/// notifications.
		/// </summary>
		bool ShouldRaiseRowPropertyChangeEvent(RowChange<T> change) {
			return (change.Type == RowChangeType.Modify || change.Type == RowChangeType.Replace) && RaiseRowPropertyChangeEvents;
		}

		/// <summary>
		/// Runs in a fixed order: repair the change, detach the row or call the add handler, log,
		/// send, update the item listener, and finally stamp TimeLastChanged.
		/// </summary>
		internal virtual void OnChanged(RowChange<T> change) {
			if (IsDisposedOrDisposing) return;
			RepairChange(ref change);

			if (change.Type == RowChangeType.Remove) {
				// On producing views, a removed row is detached before subscribers receive the
				// change.
				if (MarkRemovedRowsDetachedAutomatically) {
					change.Row.TransitionToDetachedState();
				}
			} else if (change.Type == RowChangeType.Add && _addNewHandler != null) {
				_addNewHandler(change.Row);
			}
			Log.AddChange(change);

			SendChange(change);

			if (_itemListener != null) {
				_itemListener.Maintain(change);
			}


			TimeLastChanged = Time.Increment();
		}

		protected virtual void SendChange(RowChange<T> change) {
			ChangeEvents.Trigger(change);
			if (ShouldRaiseRowPropertyChangeEvent(change)) {
				change.Row.OnPropertyChanged(change);
			}
		}

		internal virtual bool KeepsOwnRowCollection {
			get { return true; }
		}
		
		[Conditional("DEBUG")]
		void ValidateChange(RowChange<T> change, bool afterChange) {
			Action validateContains = () => Assert.AreEqual(afterChange, Contains(change.Row));
			Action<bool> validateIndexOf = shouldContain => {
				if (_provideItemOrdinals) {
					if (shouldContain) {
						Assert.AreEqual(change.Ordinal, this.IndexOf(change.Row));
					} else {
						Assert.AreEqual(-1, this.IndexOf(change.Row));
					}
				}
			};
			Action validateIndexer = () => {
				if (_provideItemOrdinals) {
					Assert.AreEqual(change.Row, this[change.Ordinal]);
				}
			};

			switch (change.Type) {
				case RowChangeType.Add:
					if (afterChange) {
						validateContains();
					}
					validateIndexOf(afterChange);
					break;
				case RowChangeType.Replace:
					if (KeepsOwnRowCollection && !DeferredMaintenance) {
						validateContains();
					}
					validateIndexOf(true);
					validateIndexer();
					break;
				case RowChangeType.Modify:
					if (KeepsOwnRowCollection && !DeferredMaintenance) {
						validateContains();
					}
					validateIndexOf(true);
					break;
				case RowChangeType.Remove:
					if (!afterChange) {
						validateContains();
					}
					validateIndexOf(!afterChange);
					validateIndexer();
					break;
			}
		}

		private void RepairChange(ref RowChange<T> change) {
			// On a removal, the removed row's item is attached to the change here, before
			// OnChanged detaches the row.
			if (ProducesNewRows && change.Type == RowChangeType.Remove) {
				change = change.WithAdditionalInfo(change.Row.Item);
			}
		}

		internal void OnChanged(IEnumerable<RowChange<T>> es) {
			foreach (var c in es) {
				OnChanged(c);
			}
		}

		internal void OnChanged(ViewRow<T> row, RowChangeType changeType) {
			OnChanged(row, changeType, -1);
		}

		/// <summary>
		/// An ordinal of -1 marks the position as unknown.
		/// </summary>
		internal void OnChanged(ViewRow<T> row, RowChangeType changeType, int ordinal) {
			OnChanged(RowChange<T>.CreatePerformed(row, changeType, ordinal));
		}

		internal void OnReplaced(ViewRow<T> row, T oldItem) {
			OnReplaced(row, oldItem, -1);
		}

		internal void OnReplaced(ViewRow<T> row, T oldItem, int ordinal) {
			Trace.WriteLineIf(Tracing, "{0} -> {1}", oldItem, row.Item);
			OnChanged(new RowChange<T>(row, RowChangeType.Replace, ordinal, oldItem));
		}

		/// <summary>
		/// A replaced item yields a Replace change carrying the old item; any other edit yields
		/// Modify.
		/// </summary>
		internal void OnEdited(ViewRow<T> row, bool itemReplaced, T oldItem, int ordinal = -1) {
			if (itemReplaced) {
				OnReplaced(row, oldItem, ordinal);
			} else {
				OnChanged(row, RowChangeType.Modify, ordinal);
			}
		}

		protected static RowChange<T> CreateChange(ViewRow<T> row, RowChangeType changeType, int ordinal) {
			return new RowChange<T>(row, changeType, ordinal, null);
		}
		#endregion

		#region Mark rows as detached

		internal bool MarkRemovedRowsDetachedAutomatically {
			get {
				return ProducesNewRows;
			}
		}

		internal virtual bool MarkRowsAsDetachedBeforeRebuild {
			get { return ProducesNewRows; }
		}

		internal void MarkRowsAsDetached() {
			// Takes a snapshot of the rows before detaching any of them.
			foreach (var row in this.ToList()) {
				row.TransitionToDetachedState();
			}
		}

		#endregion

		public virtual Func<T> CreateNewItem {
			get {
				// Null when T has no default item factory.
				if (ItemFactory<T>.Default == null) {
					return null;
				}
				return ItemFactory<T>.Default.Create;
			}
		}

		internal override void CheckAnonymousTypesUsage() {
			// Returns early when anonymous types are explicitly allowed or the items are enhanced.
			if (View._allowAnonymousType > 0 || ItemsAreEnhanced) {
				return;
			}
			var tr = this.Transformation;
			// For a non-grouping transformation that builds a plain anonymous type, the exception
			// is posted to the current synchronization context rather than thrown from this call.
			if (tr != null && OpType != OperatorType.Grouping && ViewItemEnhancement.AsNewAnonymous(tr.Function.Body) != null) {
				Action exc = () => { throw new InvalidOperationException(EMLiveViews.ViewItemEnhancement_NonDynamicAnonymous.InvariantFormat(tr.Function)); };
				Synced.PostToCurrent(exc);
			}
		}

		#region Implementation of IEnumerable / IEnumerable<T>

		public IEnumerator<ViewRow<T>> GetEnumerator() {
			// Every enumeration first ensures the view is initialized and built.
			EnsureInitialized(true);
			return GetEnumeratorCore();
		}

		protected abstract IEnumerator<ViewRow<T>> GetEnumeratorCore();

		IEnumerator IEnumerable.GetEnumerator() {
			return GetEnumerator();
		}

		#endregion

		#region View.AsRowSequence override

		public override IEnumerable<ViewRow> AsRowSequence() {
			foreach (var r in this) {
				yield return r;
			}
		}

		#endregion

		#region Implementation of IList<ViewRow<T>>

		/// <summary>
		/// Rows cannot be inserted, added or assigned through IList; only deletion through a row is
		/// supported.
		/// </summary>
		void IList<ViewRow<T>>.Insert(int index, ViewRow<T> row) {
			throw new NotSupportedException();
		}

		void ICollection<ViewRow<T>>.Add(ViewRow<T> item) {
			throw new NotSupportedException();
		}

		ViewRow<T> IList<ViewRow<T>>.this[int index] { 
			get { return this[index]; } 
			set { throw new NotSupportedException(); }
		}

		public virtual ViewRow<T> this[int ordinal] {
			get {
				// The base class has no indexer; views that support positional access override it.
				throw Error.NoImplementation(Type == ViewType.List);
			}
		}

		public override bool Contains(ViewRow row) {
			return Contains(row as ViewRow<T>);
		}

		/// <summary>
		/// Compares rows by reference using a linear scan; a null row or a row of another item type
		/// is never contained.
		/// </summary>
		public bool Contains(ViewRow<T> row) {
			if (row == null) {
				return false;
			}
			foreach (var r in this) {
				if (r == row) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Compares items with the default equality comparer for T.
		/// </summary>
		public bool Contains(T item) {
			var comparer = EqualityComparer<T>.Default;
			foreach (var r in this) {
				if (comparer.Equals(item, r.Item)) {
					return true;
				}
			}
			return false;
		}

		public virtual int IndexOf(ViewRow<T> row) {
			// Views that are not lists have no ordinals, so the lookup returns -1.
			if (Type != ViewType.List) {
				return -1;
			}
			for (var i = 0; i < Count; i++) {
				if (row == this[i]) {
					return i;
				}
			}
			return -1;
		}

		public virtual int IndexOf(T item) {
			var comparer = EqualityComparer<T>.Default;
			for (int i = 0; i < Count; i++) {
				if (comparer.Equals(item, this[i].Item)) {
					return i;
				}
			}
			return -1;
		}

		public bool IsReadOnly {
			// The view is read-only only when adding, editing and deleting are all disallowed.
			get { return !CanAddNew && !CanEdit && !CanDelete; }
		}

		public void CopyTo(ViewRow<T>[] array, int arrayIndex) {
			// Checks the array's room for Count rows before writing anything.
			CollectionExtensions.CheckCopyToArgs(array, arrayIndex, Count);
			if (Count == 0) {
				return;
			}
			foreach (var i in this) {
				array[arrayIndex++] = i;
			}
		}

		/// <summary>
		/// Deletes the row through the row itself, and returns false without acting when the row is
		/// not in this view.
		/// </summary>
		bool ICollection<ViewRow<T>>.Remove(ViewRow<T> row) {
			if (!Contains(row)) {
				return false;
			}
			row.Delete();
			return true;
		}
		void IList<ViewRow<T>>.RemoveAt(int ordinal) {
			this[ordinal].Delete();
		}

		void ICollection<ViewRow<T>>.Clear() {
			Clear();
		}

		#endregion

		#region Validation

		[DoNotObfuscate]
		void IValidatable.Validate() {
			ValidateAnyway(false);
		}

		protected virtual IEqualityComparer<T> ItemValidationComparer {
			get { return DefaultViewItemComparer<T>.Instance; }
		}

		protected virtual bool SkipValidationFor(ViewRow<T> row) {
			return row.IsPinned;
		}

		protected virtual bool MatchesSkippedValidationRow(ViewRow<T> row, T item) {
			return EqualityComparer<T>.Default.Equals(row.Item, item);
		}

		/// <summary>
		/// Maintains the view, requires that a non-deferred view has no deferred arguments, and
		/// then compares its content with ExpectedValues.
		/// </summary>
		internal override void ValidateAnyway(bool suppressItemValidation = false) {
			Maintain();
			if (!DeferredMaintenance) {
				PerformArgumentAction(arg => Ensure.Not(arg.View.DeferredMaintenance));
			}

			List<T> expected = null;
			try {
				var skippedActual = new HashSet<ViewRow<T>>(this.Where(SkipValidationFor));
				var actual = this.Where(r => !SkipValidationFor(r)).Select(r => r.Item).ToList();
				// Each pinned row consumes one matching expected item. For example, expected a, b,
				// c with a pinned row holding b leaves a, c to compare against the unpinned rows;
				// ToList runs this filter exactly once.
				expected = ExpectedValues.Where(x => {
					var m = skippedActual.FirstOrDefault(r => MatchesSkippedValidationRow(r, x));
					if (m == null) {
						return true;
					}
					skippedActual.Remove(m);
					return false;
				}).ToList();
				ValidateContent(actual, expected, suppressItemValidation);
			} catch (AssertionException exc) {
				Trace.WriteLine("!!! Error !!! " + exc);
				Trace.WriteLine("OperatorType = {0}, DeferredMaintenance = {1}", GetType().Name, DeferredMaintenance);
				TraceSources();
				Trace.WriteAll("-------View content", this.Select(r => r.Item));
				if (expected != null) {
					Trace.WriteAll("-------- Expected", expected);
				}
				throw;
			}

			// Also checks that Contains, and for list views IndexOf, agree with the enumeration.
			foreach (var row in this) {
				Ensure.That(Contains(row), "Error in Contains method");
			}

			if (Type == ViewType.List) {
				for (var i = 0; i < Count; i++) {
					Ensure.AreEqual(i, IndexOf(this[i]));
				}
			}
		}

		internal virtual IEnumerable<T> ExpectedValues {
			get { return AsQuery(); }
		}

		/// <summary>
		/// Requires equal counts; unless suppressed, also requires set equality and, when Order is
		/// Preserved, the same order.
		/// </summary>
		protected void ValidateContent(IEnumerable<T> actual, List<T> expected, bool suppressItemValidation) {
			var sa = actual.ToList();
			Ensure.AreEqual(expected.Count, sa.Count);
			
			if (!suppressItemValidation) {
				if (!Sequence.SetEquals(sa, expected, ItemValidationComparer)) {
					Ensure.Fail("Invalid items");
				}
				
				if (Order == ViewOrder.Preserved && !sa.SequenceEqual(expected, ItemValidationComparer)) {
					Ensure.Fail("Invalid item order");
				}
			}
		}

		#endregion

		internal virtual void TraceSources() {
		}

		bool _inToString;
		static readonly bool Tracing = Trace.IsEnabledFor(typeof(ViewImpl<>));

		public sealed override string ToString() {
			// A nested ToString call made while ToXml is running returns a placeholder instead of
			// recursing.
			if (_inToString) {
				return "viewImpl";
			}
			_inToString = true;
			try {
				return ToXml().ToString();
			} finally {
				_inToString = false;
			}
		}

		/// <summary>
		/// Returns null for an empty view, and list views read the first row through the indexer.
		/// </summary>
		internal ViewRow<T> FirstOrDefault() {
			if (Count == 0) {
				return null;
			}
			if (Type == ViewType.List) {
				return this[0];
			}
			return Sequence.ActualFirstOrDefault(this);
		}
		internal bool SameRow(ViewRow<T> row, int ordinal) {
			return SameItem(row.Item, ordinal);
		}
		internal bool SameItem(T item, int ordinal) {
			// False for an out-of-range ordinal such as -1 or Count.
			return IsValidOrdinal(ordinal) && EqualityComparer<T>.Default.Equals(item, this[ordinal].Item);
		}
		internal bool IsValidOrdinal(int ordinal) {
			return ordinal >= 0 && ordinal < Count;
		}
		internal ViewArgument<T> ToArg() {
			return new ViewArgument<T>(this);
		}
		internal UnaryViewArguments<T> MakeUnaryViewArgs() {
			// Makes unary arguments with this view as the source, carrying over its update-target
			// flag.
			return new UnaryViewArguments<T>() { Source = ToArg(), IsUpdateTarget = IsUpdateTarget };
		}
	}
}
