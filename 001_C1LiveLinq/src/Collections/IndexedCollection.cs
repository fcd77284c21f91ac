/*
 * Keeps a list of items that raises a change notification for every add, remove, replace, clear
 * and item property change, and defines the index types that are built over such sources.
 * Mutations enter through the Collection<T> overrides, go to OnChangedInternal and then OnChanged.
 * OnChanged either hands the event to the active batch or passes it through Trampoline.Current to
 * raise Changed and then IBindingList.ListChanged. Items deriving from IndexableObject get an
 * increasing id and an in-collection flag that blocks adding them twice. Index definitions form
 * trees of subindexes whose Version counters increase on each structural change. A wrapper
 * attaches an IndexCollection to any observable source.
 */
using C1.LiveLinq.Expressions;
using C1.LiveLinq.Indexing;
using C1.LiveLinq.Indexing.Search;
using C1.LiveLinq.Listeners;
using C1.LiveLinq.Threading;
using SmartAssembly.Attributes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
namespace C1.LiveLinq.Collections
{
	/// <summary>
	/// Collection&lt;T&gt; routes Add, Insert, Remove, the indexer setter and Clear into the
	/// overrides below, so every mutation made through this object is reported exactly as those
	/// overrides do it.
	/// </summary>
	public class IndexedCollection<T> : System.Collections.ObjectModel.Collection<T>, IObservableSource<T>, IItemIdProvider<T>, IIndexedSource<T>, IValidatable, IBindingListView, IC1BindingList<T>, IDataBindableList<T>
	{
		/// <summary>
		/// Subscribed in the constructor; each item that enters the collection is registered with
		/// StartListening, and each item that leaves is unregistered.
		/// </summary>
		internal PropertyChangeListener<T> ItemPropertyChangeListener { get; private set; }
		/// <summary>
		/// Computed once per instance; when true, every item is cast to IndexableObject so it can
		/// be stamped with an id and flagged as belonging to a collection.
		/// </summary>
		internal readonly bool _itemTypeIsIndexed = typeof(IndexableObject).IsAssignableFrom(typeof(T));
		/// <summary>
		/// Ordinal of the last change raised outside a batch; FastIndexOf tries it first. It starts
		/// at 0.
		/// </summary>
		private int _lastChangedIndex;
		/// <summary>
		/// Only ever incremented in the shown code, by InsertItem and SetItem. Clear does not reset
		/// it, so ids keep rising across clears.
		/// </summary>
		internal int _nextItemID;
		private IndexCollection<T> _indexes;
		/// <summary>
		/// Set by EnableItemOrdinals and never cleared here; while false, Modify events from item
		/// property changes carry ordinal -1.
		/// </summary>
		private bool _provideItemOrdinal;
		public IndexCollection<T> Indexes
		{
			get
			{
				if (this._indexes == null)
				{
					this._indexes = new IndexCollection<T>(this);
				}
				return this._indexes;
			}
		}
		/// <summary>
		/// Meaningful only when CanBeUsed is true, that is when T derives from IndexableObject; the
		/// id is the value stamped by InsertItem or SetItem.
		/// </summary>
		int IItemIdProvider<T>.GetItemId(T item) =>
			(item as IndexableObject).id;
		bool IItemIdProvider<T>.CanBeUsed =>
			this._itemTypeIsIndexed;
		public IndexedCollection() : this(new List<T>())
		{
		}
		public IndexedCollection(IList<T> list) : this(list, PropertyChangeListener<T>.CreateDefault())
		{
		}
		/// <summary>
		/// Collection&lt;T&gt; wraps the given list directly. Items already in it are listened to,
		/// but they receive no id or in-collection flag and raise no Add events.
		/// </summary>
		public IndexedCollection(IList<T> list, PropertyChangeListener<T> itemPropertyChangeListener) : base(list)
		{
			Argument.NotNull(itemPropertyChangeListener, "itemPropertyChangeListener");
			// The batch is handed OnChanged as its callback.
			this._batchUpdate = new BatchUpdate<T>(new Action<SourceChangeEventArgs<T>>(this.OnChanged));
			this.ItemPropertyChangeListener = itemPropertyChangeListener;
			this.ItemPropertyChangeListener.PropertyChanged += item_PropertyChanged;
			foreach (T item in list)
			{
				this.ItemPropertyChangeListener.StartListening(item);
			}
		}
		/// <summary>
		/// Each item goes through Add and so through InsertItem, raising its own Add event. If one
		/// item is null or a duplicate, the items before it stay added.
		/// </summary>
		public void AddRange(IEnumerable<T> items)
		{
			Argument.NotNull(items, "items");
			foreach (T item in items)
			{
				base.Add(item);
			}
		}
		/// <summary>
		/// Avoids a linear scan in the common case where an item raises a property change right
		/// after being reported. Example: after an insert at 5 the cache holds 5; if this[5] equals
		/// the item, 5 is returned at once. Otherwise IndexOf scans, and a result of -1 is cached,
		/// which forces a rescan on the next call.
		/// </summary>
		internal int FastIndexOf(T item)
		{
			if (this._lastChangedIndex < 0 || this._lastChangedIndex >= base.Count || !EqualityComparer<T>.Default.Equals(base[this._lastChangedIndex], item))
			{
				this._lastChangedIndex = base.IndexOf(item);
			}
			return this._lastChangedIndex;
		}
		ScannerCollection<T> IIndexedSource<T>.Indexes =>
			this.Indexes;

		/// <summary>
		/// Once on, each item property change costs a FastIndexOf lookup so that the Modify event
		/// can carry the item's position.
		/// </summary>
		internal void EnableItemOrdinals()
		{
			this._provideItemOrdinal = true;
		}
		void IObservableSource<T>.EnableItemOrdinals()
		{
			this.EnableItemOrdinals();
		}
		bool IObservableSource<T>.SupportsItemOrdinals =>
			true;

		private EventHandler<SourceChangeEventArgs<T>> _changed;
		/// <summary>
		/// Lock-free subscription: the current delegate is read, the new list is built, and
		/// CompareExchange installs it only if the field is still unchanged. Otherwise the loop
		/// retries from the value another thread stored.
		/// </summary>
		public event EventHandler<SourceChangeEventArgs<T>> Changed
		{
			add
			{
				EventHandler<SourceChangeEventArgs<T>> eventHandler = this._changed;
				EventHandler<SourceChangeEventArgs<T>> snapshot;
				do
				{
					snapshot = eventHandler;
					EventHandler<SourceChangeEventArgs<T>> updated = (EventHandler<SourceChangeEventArgs<T>>)Delegate.Combine(snapshot, value);
					eventHandler = Interlocked.CompareExchange<EventHandler<SourceChangeEventArgs<T>>>(ref this._changed, updated, snapshot);
				}
				while (eventHandler != snapshot);
			}
			remove
			{
				EventHandler<SourceChangeEventArgs<T>> eventHandler = this._changed;
				EventHandler<SourceChangeEventArgs<T>> snapshot;
				do
				{
					snapshot = eventHandler;
					EventHandler<SourceChangeEventArgs<T>> updated = (EventHandler<SourceChangeEventArgs<T>>)Delegate.Remove(snapshot, value);
					eventHandler = Interlocked.CompareExchange<EventHandler<SourceChangeEventArgs<T>>>(ref this._changed, updated, snapshot);
				}
				while (eventHandler != snapshot);
			}
		}
		private BatchUpdate<T> _batchUpdate;
		/// <summary>
		/// While a batch is active, events are diverted into it and are not raised here.
		/// </summary>
		protected void OnChanged(SourceChangeEventArgs<T> e)
		{
			if (this._batchUpdate.IsActive)
			{
				this._batchUpdate.ProcessChanged(e);
				return;
			}
			// -1 means no known position (a Reset, or ordinals disabled), so the cached ordinal is
			// kept.
			if (e.Ordinal != -1)
			{
				this._lastChangedIndex = e.Ordinal;
			}
			this.RaiseChangedEvents(e);
		}
		internal void RaiseChangedEvents(SourceChangeEventArgs<T> e)
		{
			// Raising is passed as a delegate to Trampoline.Current.EnsureRunning, which decides
			// when RaiseChangedEventsCore actually runs.
			global::C1.LiveLinq.Threading.Trampoline.Current.EnsureRunning(delegate
			{
				this.RaiseChangedEventsCore(e);
			});
		}
		internal virtual void RaiseChangedEventsCore(SourceChangeEventArgs<T> e)
		{
			// Each event field is copied to a local before the null check, so a handler removed
			// concurrently cannot leave a null delegate to invoke. Changed subscribers are called
			// before ListChanged subscribers, and ListChanged receives args converted by
			// ChangeEvents.
			EventHandler<SourceChangeEventArgs<T>> eventHandler = this._changed;
			if (eventHandler != null)
			{
				eventHandler(this, e);
			}
			ListChangedEventHandler listChangedEventHandler = this._listChanged;
			if (listChangedEventHandler != null)
			{
				listChangedEventHandler(this, ChangeEvents.ToListChangedEventArgs<T>(e));
			}
		}
		internal void OnChangedInternal(T item, SourceChangeType changeType, int ordinal)
		{
			this.OnChanged(item, changeType, ordinal);
		}
		private void OnChanged(T item, SourceChangeType changeType, int ordinal)
		{
			this.OnChanged(new SourceChangeEventArgs<T>(item, changeType, ordinal));
		}
		private void item_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// A null sender or null args gives no item to point at, so the whole list is reported
			// as reset.
			if (sender == null || e == null)
			{
				this.OnChanged(default(T), SourceChangeType.Reset, -1);
				return;
			}
			T item = (T)sender;
			int ordinal = -1;
			if (this._provideItemOrdinal)
			{
				ordinal = this.FastIndexOf(item);
			}
			this.OnChangedInternal(item, SourceChangeType.Modify, ordinal);
		}
		/// <summary>
		/// Order matters: the checks and id stamping happen before the list changes, and the flag
		/// is set only after the base insert succeeds. If base.InsertItem throws, for example on an
		/// out-of-range ordinal, the id is consumed but the item stays unflagged and can be added
		/// again.
		/// </summary>
		protected override void InsertItem(int ordinal, T item)
		{
			if (item == null)
			{
				throw new ArgumentNullException("item", EMCommon.Collection_AddNull);
			}
			IndexableObject indexableObject = null;
			if (this._itemTypeIsIndexed)
			{
				indexableObject = (IndexableObject)((object)item);
				// The flag lives on the item itself, so an item already held by any
				// IndexedCollection, including this one, is refused.
				if (indexableObject._inCollection)
				{
					throw new InvalidOperationException(EMCommon.Collection_DuplicateItem.InvariantFormat(new object[]
					{
						item
					}));
				}
				// Post-increment: the first item gets id 0 and the next gets 1.
				indexableObject.id = this._nextItemID++;
			}
			base.InsertItem(ordinal, item);
			this.ItemPropertyChangeListener.StartListening(item);
			if (this._itemTypeIsIndexed)
			{
				indexableObject._inCollection = true;
			}
			this.OnChangedInternal(item, SourceChangeType.Add, ordinal);
		}
		/// <summary>
		/// Flags are cleared before base.ClearItems, because afterwards the enumeration yields
		/// nothing. Listeners then see a single Reset rather than one Remove per item.
		/// </summary>
		protected override void ClearItems()
		{
			if (this._itemTypeIsIndexed)
			{
				foreach (T item in this)
				{
					IndexableObject indexableObject = (IndexableObject)((object)item);
					indexableObject._inCollection = false;
				}
			}
			base.ClearItems();
			this.ItemPropertyChangeListener.Clear();
			this.OnChangedInternal(default(T), SourceChangeType.Reset, -1);
		}
		/// <summary>
		/// The item is read before removal, since the ordinal no longer refers to it afterwards.
		/// </summary>
		protected override void RemoveItem(int ordinal)
		{
			T item = base[ordinal];
			base.RemoveItem(ordinal);
			this.ItemPropertyChangeListener.StopListening(item);
			// The finally block clears the flag even if a Changed or ListChanged handler throws,
			// so the removed item can always be inserted again.
			try
			{
				this.OnChangedInternal(item, SourceChangeType.Remove, ordinal);
			}
			finally
			{
				if (this._itemTypeIsIndexed)
				{
					IndexableObject indexableObject = (IndexableObject)((object)item);
					indexableObject._inCollection = false;
				}
			}
		}
		/// <summary>
		/// Replacing an item with one that compares equal does nothing and raises no events. The
		/// duplicate check runs before anything changes, so a refused item leaves the collection
		/// untouched.
		/// </summary>
		protected override void SetItem(int ordinal, T newItem)
		{
			if (newItem == null)
			{
				throw new ArgumentNullException("newItem", EMCommon.Collection_AddNull);
			}
			T oldItem = base[ordinal];
			if (EqualityComparer<T>.Default.Equals(oldItem, newItem))
			{
				return;
			}
			IndexableObject oldIndexableObject = null;
			IndexableObject newIndexableObject = null;
			if (this._itemTypeIsIndexed)
			{
				oldIndexableObject = (IndexableObject)((object)oldItem);
				newIndexableObject = (IndexableObject)((object)newItem);
				if (newIndexableObject._inCollection)
				{
					throw new InvalidOperationException(EMCommon.Collection_DuplicateItem.InvariantFormat(new object[]
					{
						newItem
					}));
				}
				newIndexableObject.id = this._nextItemID++;
			}
			base.SetItem(ordinal, newItem);
			this.ItemPropertyChangeListener.StopListening(oldItem);
			this.ItemPropertyChangeListener.StartListening(newItem);
			if (this._itemTypeIsIndexed)
			{
				oldIndexableObject._inCollection = false;
				newIndexableObject._inCollection = true;
			}
			// Subscribers see a replacement as two events at the same ordinal: a Remove of the old
			// item followed by an Add of the new one.
			this.OnChangedInternal(oldItem, SourceChangeType.Remove, ordinal);
			this.OnChangedInternal(newItem, SourceChangeType.Add, ordinal);
		}
		/// <summary>
		/// Because of Conditional("DEBUG"), calls to this method are compiled only into builds that
		/// define DEBUG. It is empty here and virtual so derived classes can add checks.
		/// </summary>
		[Conditional("DEBUG"), DoNotObfuscate]
		internal virtual void Validate()
		{
		}
		void IValidatable.Validate()
		{
			this.Validate();
		}
		/// <summary>
		/// BatchUpdate&lt;T&gt; supplies the ++ and -- operators. Begin and End calls must be
		/// paired, because OnChanged diverts events to the batch for as long as it reports
		/// IsActive.
		/// </summary>
		public void BeginUpdate()
		{
			this._batchUpdate++;
		}
		public void EndUpdate()
		{
			this._batchUpdate--;
		}
		bool IObservableSource<T>.IsDeletedStateAvailable =>
			DeletedStateOf<T>.IsAvailable();

		/// <summary>
		/// Exposed through IObservableSource. IBindingList.AddNew does not use it and relies on
		/// ItemFactory&lt;T&gt;.Default instead.
		/// </summary>
		public Func<T> CreateNew { get; set; }
		Func<T> IObservableSource<T>.CreateNew =>
			this.CreateNew;

		/// <summary>
		/// Created on first use. IsSorted reads the field directly, so asking whether the list is
		/// sorted never creates the sorting helper.
		/// </summary>
		private BindingListViewImpl<T> DataBinding
		{
			get
			{
				if (this._dataBinding == null)
				{
					this._dataBinding = new BindingListViewImpl<T>(this);
				}
				return this._dataBinding;
			}
		}
		/// <summary>
		/// Add goes through InsertItem, so the new item is stamped, listened to and reported as an
		/// Add, and a null from the factory throws there.
		/// </summary>
		object IBindingList.AddNew()
		{
			T item = ItemFactory<T>.Default.Create();
			base.Add(item);
			return item;
		}
		bool IBindingList.AllowNew =>
			!(ItemFactory<T>.Default == null);
		bool IBindingList.AllowEdit =>
			true;
		bool IBindingList.AllowRemove =>
			true;
		bool IBindingList.SupportsChangeNotification =>
			true;
		private ListChangedEventHandler _listChanged;
		event ListChangedEventHandler IBindingList.ListChanged
		{
			// [MethodImpl(Synchronized)] locks on this instance for the add and remove accessors.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				if (value != null)
				{
					// Any non-null subscriber turns ordinals on permanently, so Modify events from
					// item property changes carry a real position rather than -1.
					this.EnableItemOrdinals();
				}
				this._listChanged += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this._listChanged -= value;
			}
		}
		bool IBindingList.SupportsSearching =>
			true;
		int IBindingList.Find(PropertyDescriptor property, object key)
		{
			return this.DataBinding.Find(property, key);
		}
		bool IBindingList.SupportsSorting =>
			true;
		bool IBindingListView.SupportsAdvancedSorting =>
			true;
		bool IBindingList.IsSorted =>
			this._dataBinding != null && this._dataBinding.IsSorted;
		PropertyDescriptor IBindingList.SortProperty =>
			this.DataBinding.SortProperty;
		ListSortDirection IBindingList.SortDirection =>
			this.DataBinding.SortDirection;
		ListSortDescriptionCollection IBindingListView.SortDescriptions =>
			this.DataBinding.SortDescriptions;
		void IBindingList.ApplySort(PropertyDescriptor property, ListSortDirection direction)
		{
			this.DataBinding.ApplySort(property, direction);
		}
		void IBindingListView.ApplySort(ListSortDescriptionCollection sorts)
		{
			this.DataBinding.ApplySort(sorts);
		}
		void IBindingList.RemoveSort()
		{
			this.DataBinding.RemoveSort();
		}
		void IDataBindableList<T>.BeginSort()
		{
		}
		/// <summary>
		/// Sorting is reported as a single Reset, so listeners re-read the whole list once sorting
		/// ends; BeginSort needs no work.
		/// </summary>
		void IDataBindableList<T>.EndSort()
		{
			this.OnChanged(SourceChangeEventArgs<T>.Reset);
		}
		/// <summary>
		/// Filtering is refused: the getter always returns an empty string, the setter throws, and
		/// RemoveFilter does nothing.
		/// </summary>
		bool IBindingListView.SupportsFiltering =>
			false;
		string IBindingListView.Filter
		{
			get
			{
				return string.Empty;
			}
			set
			{
				throw new NotSupportedException();
			}
		}
		void IBindingListView.RemoveFilter()
		{
		}
		/// <summary>
		/// These IBindingList index hooks are no-ops; indexes are managed through the Indexes
		/// property instead.
		/// </summary>
		void IBindingList.AddIndex(PropertyDescriptor property)
		{
		}
		void IBindingList.RemoveIndex(PropertyDescriptor property)
		{
		}
		IList<T> IDataBindableList<T>.Items =>
			this.Items;

		/// <summary>
		/// Reflection uses the item's runtime type, so properties declared on derived types are
		/// found. A null item or an unknown property name yields null rather than an exception.
		/// </summary>
		object IDataBindableList<T>.GetPropertyValue(T item, string propertyName)
		{
			if (item != null)
			{
				PropertyInfo property = item.GetType().GetProperty(propertyName);
				if (property != null)
				{
					return property.GetValue(item, null);
				}
			}
			return null;
		}
		private BindingListViewImpl<T> _dataBinding;
	}
}
namespace C1.LiveLinq.Indexing
{
	/// <summary>
	/// An index key is given as a lambda. Definitions nest through Subindexes, and Version
	/// increases whenever this definition or one of its direct subindexes changes.
	/// </summary>
	[DebuggerDisplay("\\{ Key = {KeySelector} \\}")]
	public abstract class IndexDefinition<T> : IValidatable
	{
		internal abstract object KeySelectorFunc { get; }
		public abstract IndexingAlgorithm Algorithm { get; }
		public LambdaExpression KeySelector { get; private set; }
		public bool KeyIsUnique { get; private set; }
		public global::System.Globalization.CultureInfo Locale { get; private set; }
		/// <summary>
		/// Incremented by OnChanged, by AddSubindex and RemoveSubindex, and by Changed events from
		/// the direct subindexes.
		/// </summary>
		internal int Version { get; set; }
		/// <summary>
		/// TKey must match the definition's key type exactly. Example: for an index keyed by int,
		/// GetKeySelector&lt;long&gt; matches neither cast and throws, naming KeyType in the
		/// message.
		/// </summary>
		internal Function<T, TKey> GetKeySelector<TKey>()
		{
			Index<T, TKey> index = this as Index<T, TKey>;
			if (index != null)
			{
				return index._keySelectorFunc;
			}
			Subindex<T, TKey> subindex = this as Subindex<T, TKey>;
			if (subindex != null)
			{
				return subindex._keySelectorFunc;
			}
			throw new ArgumentException(EMIndexing.IndexDef_InvalidKeyType.InvariantFormat(new object[]
			{
				this.KeyType
			}), "TKey");
		}
		/// <summary>
		/// Taken from the static type of the lambda body, so x =&gt; x.Name gives string even if a
		/// derived value is returned at run time.
		/// </summary>
		public Type KeyType =>
			this.KeySelector.Body.Type;
		/// <summary>
		/// Climbs Parent links until a definition that is not a Subindex is found; null is returned
		/// only if a subindex has no parent.
		/// </summary>
		public IndexDefinition<T> Root
		{
			get
			{
				IndexDefinition<T> indexDefinition = this;
				while (indexDefinition != null)
				{
					Subindex<T> subindex = indexDefinition as Subindex<T>;
					if (subindex != null)
					{
						indexDefinition = subindex.Parent;
					}
					else
					{
						return indexDefinition;
					}
				}
				return null;
			}
		}
		internal IndexDefinition(LambdaExpression keySelector, bool keyIsUnique, global::System.Globalization.CultureInfo locale)
		{
			Argument.NotNull(keySelector, "keySelector");
			this.KeySelector = keySelector;
			// A null locale falls back to the culture current when the definition is constructed,
			// not when it is used.
			this.Locale = (locale ?? global::System.Globalization.CultureInfo.CurrentCulture);
			this.KeyIsUnique = keyIsUnique;
		}
		[Conditional("DEBUG"), DoNotObfuscate]
		internal virtual void Validate()
		{
		}
		void IValidatable.Validate()
		{
			this.Validate();
		}
		public SubindexCollection<T> Subindexes
		{
			get
			{
				if (this._subindexes == null)
				{
					this._subindexes = new SubindexCollection<T>(this);
				}
				return this._subindexes;
			}
		}
		/// <summary>
		/// Checks the field rather than the property, so the check never creates an empty
		/// collection.
		/// </summary>
		internal bool HasSubindexes =>
			this._subindexes != null && this._subindexes.Count > 0;

		/// <summary>
		/// The base definition cannot build subindexes; only algorithms that support them override
		/// this.
		/// </summary>
		internal virtual Subindex<T, TKey2> BuildSubindex<TKey2>(IndexDefinition<T> parent, Function<T, TKey2> keySelector, IndexingAlgorithm algorithm, bool keyIsUnique, global::System.Globalization.CultureInfo locale)
		{
			throw global::C1.Error.NoImplementation(this.Algorithm.SupportsSubindexes);
		}
		/// <summary>
		/// A subindex is looked up by its key expression among the parent's subindexes. If one is
		/// found, onlyOnce makes it an error; otherwise the existing one is returned with
		/// wasCreated false.
		/// </summary>
		internal virtual Subindex<T, TKey2> AddSubindex<TKey2>(IndexDefinition<T> parent, Function<T, TKey2> keySelector, bool onlyOnce, IndexingAlgorithm algorithm, bool keyIsUnique, global::System.Globalization.CultureInfo locale, out bool wasCreated)
		{
			wasCreated = false;
			Subindex<T, TKey2> subindex = parent.Subindexes.Find<TKey2>(keySelector.Expression);
			Subindex<T, TKey2> result;
			if (subindex != null)
			{
				if (onlyOnce)
				{
					throw ExceptionBuilder.CreateDuplicateIndexException(keySelector.Expression);
				}
				result = subindex;
			}
			else
			{
				subindex = this.BuildSubindex<TKey2>(parent, keySelector, algorithm, keyIsUnique, locale);
				wasCreated = true;
				// The new subindex is appended, so its Ordinal is the count before the append;
				// RemoveSubindex relies on Ordinal matching the list position.
				subindex.Ordinal = parent.Subindexes.Count;
				parent.Subindexes._items.Add(subindex);
				subindex.Changed += this.subindex_Changed;
				// When this definition is also the parent, Version rises by 2 here: once directly
				// and once more inside parent.OnChanged.
				this.Version++;
				parent.OnChanged(new IndexChangedEventArgs<T>(IndexChangeType.Add, subindex));
				result = subindex;
			}
			return result;
		}
		private void subindex_Changed(object sender, IndexChangedEventArgs<T> e)
		{
			this.Version++;
		}
		/// <summary>
		/// Nothing is changed unless DestroySubindex succeeds. After RemoveAt, later siblings are
		/// renumbered. Example: ordinals 0,1,2,3 with 1 removed leave the former 2 and 3 at
		/// ordinals 1 and 2.
		/// </summary>
		internal virtual bool RemoveSubindex(Subindex<T> definition)
		{
			bool result;
			if (!this.DestroySubindex(definition))
			{
				result = false;
			}
			else
			{
				List<Subindex<T>> items = definition.Parent.Subindexes._items;
				items.RemoveAt(definition.Ordinal);
				for (int i = definition.Ordinal; i < items.Count; i++)
				{
					items[i].Ordinal--;
				}
				// Unhooks the handler attached by AddSubindex, so this must be the same definition
				// that added it. The Remove event is raised on this definition.
				definition.Changed -= this.subindex_Changed;
				this.Version++;
				this.OnChanged(new IndexChangedEventArgs<T>(IndexChangeType.Remove, definition));
				result = true;
			}
			return result;
		}
		internal virtual bool DestroySubindex(Subindex<T> definition)
		{
			throw global::C1.Error.NoImplementation(this.Algorithm.SupportsSubindexes);
		}
		internal bool IsRoot =>
			this.Root == this;
		/// <summary>
		/// Same compare-and-swap subscription loop as the collection's Changed event.
		/// </summary>
		[DoNotObfuscate]
		internal event EventHandler<IndexChangedEventArgs<T>> Changed
		{
			add
			{
				EventHandler<IndexChangedEventArgs<T>> eventHandler = this._changed;
				EventHandler<IndexChangedEventArgs<T>> snapshot;
				do
				{
					snapshot = eventHandler;
					EventHandler<IndexChangedEventArgs<T>> updated = (EventHandler<IndexChangedEventArgs<T>>)Delegate.Combine(snapshot, value);
					eventHandler = Interlocked.CompareExchange<EventHandler<IndexChangedEventArgs<T>>>(ref this._changed, updated, snapshot);
				}
				while (eventHandler != snapshot);
			}
			remove
			{
				EventHandler<IndexChangedEventArgs<T>> eventHandler = this._changed;
				EventHandler<IndexChangedEventArgs<T>> snapshot;
				do
				{
					snapshot = eventHandler;
					EventHandler<IndexChangedEventArgs<T>> updated = (EventHandler<IndexChangedEventArgs<T>>)Delegate.Remove(snapshot, value);
					eventHandler = Interlocked.CompareExchange<EventHandler<IndexChangedEventArgs<T>>>(ref this._changed, updated, snapshot);
				}
				while (eventHandler != snapshot);
			}
		}
		internal virtual void OnChanged(IndexChangedEventArgs<T> e)
		{
			// Version is bumped before handlers run, so they already observe the new value.
			this.Version++;
			EventHandler<IndexChangedEventArgs<T>> eventHandler = this._changed;
			if (eventHandler != null)
			{
				eventHandler(this, e);
			}
		}
		/// <summary>
		/// Counts all descendants, not just direct children. Example: two children, the first
		/// having three children of its own and the second none, give (1+3)+(1+0)=5.
		/// </summary>
		internal int RecursiveSubindexCount()
		{
			int result;
			if (!this.HasSubindexes)
			{
				result = 0;
			}
			else
			{
				int count = 0;
				foreach (Subindex<T> subindex in this._subindexes)
				{
					count += 1 + subindex.RecursiveSubindexCount();
				}
				result = count;
			}
			return result;
		}
		private SubindexCollection<T> _subindexes;
		private EventHandler<IndexChangedEventArgs<T>> _changed;
	}
}
namespace C1.LiveLinq.Indexing
{
	/// <summary>
	/// The public query and join methods check their arguments and delegate to the Core members.
	/// The range and prefix searches throw by default unless an algorithm overrides them.
	/// </summary>
	public abstract class Index<T> : IndexDefinition<T>, IIndexScanner<T>
	{
		internal abstract void Rebuild();
		internal abstract int ItemCountCore { get; }
		public abstract int KeyCount { get; }
		internal abstract IndexQuery<T> AllUntyped(Order order);
		internal abstract bool ContainsKeyCore(object key);
		internal abstract IndexQuery<T> FindCore(object key);
		internal abstract IndexQuery<T> FindKeysCore(global::System.Collections.IEnumerable keys, Order order);
		internal abstract IEnumerable<TResult> JoinCore<T2, TResult>(IEnumerable<T2> source, Func<T2, object> keySelector, Func<T, T2, TResult> resultSelector, JoinOperator op);
		internal abstract IEnumerable<TResult> JoinCore<T2, TResult>(IIndexScanner<T2> source, Func<T, T2, TResult> resultSelector, JoinOperator op);
		internal abstract IEnumerable<TResult> GroupJoinCore<T2, TResult>(IIndexScanner<T2> source, Func<T, IEnumerable<T2>, TResult> resultSelector);
		internal abstract IEnumerable<TResult> GroupJoinCore<T2, TResult>(IEnumerable<T2> source, Func<T2, object> keySelector, Func<IEnumerable<T>, T2, TResult> resultSelector);
		internal abstract IEnumerable<TResult> GroupJoinCore<T2, TResult>(IEnumerable<T2> source, Func<T2, object> keySelector, Func<T, IEnumerable<T2>, TResult> resultSelector);
		IndexDefinition<T> IIndexScanner<T>.Definition =>
			this;
		internal Index(LambdaExpression keySelector, bool keyIsUnique, global::System.Globalization.CultureInfo locale) : base(keySelector, keyIsUnique, locale)
		{
		}
		/// <summary>
		/// A top-level index has no parent scanner.
		/// </summary>
		IIndexScanner<T> IIndexScanner<T>.ParentScanner =>
			null;
		public int ItemCount =>
			this.ItemCountCore;
		IndexQuery<T> IIndexScanner<T>.All(Order order)
		{
			return this.AllUntyped(order);
		}
		/// <summary>
		/// Neither ContainsKey nor Find checks the key, so a null key reaches the Core
		/// implementation unchanged.
		/// </summary>
		public bool ContainsKey(object key)
		{
			return this.ContainsKeyCore(key);
		}
		public IndexQuery<T> Find(object key)
		{
			return this.FindCore(key);
		}
		public IndexQuery<T> FindKeys(global::System.Collections.IEnumerable keys, Order order)
		{
			Argument.NotNull(keys, "keys");
			return this.FindKeysCore(keys, order);
		}
		public IndexQuery<T> FindGreater(object key, bool inclusive, Order order)
		{
			return this.FindGreaterCore(key, inclusive, order);
		}
		/// <summary>
		/// Overridden only by algorithms that support range search.
		/// </summary>
		internal virtual IndexQuery<T> FindGreaterCore(object limit, bool inclusive, Order order)
		{
			throw Error.NoImplementation(this.Algorithm.SupportsRangeSearch);
		}
		public IndexQuery<T> FindLess(object key, bool inclusive, Order order)
		{
			return this.FindLessCore(key, inclusive, order);
		}
		internal virtual IndexQuery<T> FindLessCore(object limit, bool inclusive, Order order)
		{
			throw Error.NoImplementation(this.Algorithm.SupportsRangeSearch);
		}
		public IndexQuery<T> FindBetween(object min, bool minInclusive, object max, bool maxInclusive, Order order)
		{
			return this.FindBetweenCore(min, minInclusive, max, maxInclusive, order);
		}
		internal virtual IndexQuery<T> FindBetweenCore(object min, bool minInclusive, object max, bool maxInclusive, Order order)
		{
			throw Error.NoImplementation(this.Algorithm.SupportsRangeSearch);
		}
		/// <summary>
		/// Only the prefix is checked; a null keyPredicate is passed through unchanged.
		/// </summary>
		public IndexQuery<T, string> FindStartingWith(string value, Func<string, bool> keyPredicate, Order order)
		{
			Argument.NotNull(value, "value");
			return this.FindStartingWithCore(value, keyPredicate, order);
		}
		internal virtual IndexQuery<T, string> FindStartingWithCore(string value, Func<string, bool> keyPredicate, Order order)
		{
			throw Error.NoImplementation(this.Algorithm.SupportsStartsWith);
		}
		/// <summary>
		/// Unlike Find, the join and group-join entry points reject null sources and selectors
		/// before delegating.
		/// </summary>
		public IEnumerable<TResult> Join<T2, TResult>(IEnumerable<T2> source, Func<T2, object> keySelector, Func<T, T2, TResult> resultSelector, JoinOperator op)
		{
			Argument.NotNull(source, "source");
			Argument.NotNull(keySelector, "keySelector");
			Argument.NotNull(resultSelector, "resultSelector");
			return this.JoinCore(source, keySelector, resultSelector, op);
		}
		public IEnumerable<TResult> Join<T2, TResult>(IIndexScanner<T2> source, Func<T, T2, TResult> resultSelector, JoinOperator op)
		{
			Argument.NotNull(source, "source");
			Argument.NotNull(resultSelector, "resultSelector");
			return this.JoinCore(source, resultSelector, op);
		}
		public IEnumerable<TResult> GroupJoin<T2, TResult>(IIndexScanner<T2> source, Func<T, IEnumerable<T2>, TResult> resultSelector)
		{
			Argument.NotNull(source, "source");
			Argument.NotNull(resultSelector, "resultSelector");
			return this.GroupJoinCore(source, resultSelector);
		}
		public IEnumerable<TResult> GroupJoin<T2, TResult>(IEnumerable<T2> source, Func<T2, object> keySelector, Func<IEnumerable<T>, T2, TResult> resultSelector)
		{
			Argument.NotNull(source, "source");
			Argument.NotNull(keySelector, "keySelector");
			Argument.NotNull(resultSelector, "resultSelector");
			return this.GroupJoinCore(source, keySelector, resultSelector);
		}
		public IEnumerable<TResult> GroupJoin<T2, TResult>(IEnumerable<T2> source, Func<T2, object> keySelector, Func<T, IEnumerable<T2>, TResult> resultSelector)
		{
			Argument.NotNull(source, "source");
			Argument.NotNull(keySelector, "keySelector");
			Argument.NotNull(resultSelector, "resultSelector");
			return this.GroupJoinCore(source, keySelector, resultSelector);
		}
	}
}
namespace C1.LiveLinq.Collections
{
	/// <summary>
	/// Gives any observable source an IndexCollection without copying its items; enumeration passes
	/// straight to the source.
	/// </summary>
	internal class IndexedWrapper<T> : IIndexedSource<T>, IEnumerable<T>, global::System.Collections.IEnumerable
	{
		private readonly IEnumerable<T> _source;
		public IndexCollection<T> Indexes { get; private set; }
		ScannerCollection<T> IIndexedSource<T>.Indexes =>
			this.Indexes;

		public IndexedWrapper(IObservableSource<T> source)
		{
			// The indexes are bound to the observable source, not to this wrapper.
			this.Indexes = new IndexCollection<T>(source);
			this._source = source;
		}
		public IEnumerator<T> GetEnumerator()
		{
			return this._source.GetEnumerator();
		}
		global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
		{
			return this._source.GetEnumerator();
		}
	}
}
