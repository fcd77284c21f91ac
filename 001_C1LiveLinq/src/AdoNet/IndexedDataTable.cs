/*
 * Wraps a DataTable as an observable, indexable list of typed rows. The table's RowChanged,
 * RowDeleting, RowDeleted and TableCleared events are turned into SourceChangeEventArgs. These are
 * raised through INotifyPropertyChanged and the Changed event, or handed to BatchUpdate while a
 * BeginUpdate/EndUpdate batch is open. Row identity comes from DataRow's non-public rowID getter,
 * read through a delegate built by reflection. The id of a row being deleted is captured in
 * RowDeleting so that GetItemId can still answer once the row is detached. Ordinals are computed
 * only after EnableItemOrdinals, helped by a cached last-changed position.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Runtime.CompilerServices;
using C1.LiveLinq.Collections;
using C1.LiveLinq.Indexing;
using C1.LiveLinq.Listeners.Weak;
using C1.LiveLinq.Metadata;

namespace C1.LiveLinq.AdoNet
{
    /// <summary>
    /// This class is produced by the <see cref="AdoNetExtensions.AsIndexed(DataTable)"/> and provides full live support for <see cref="DataTable"/> instances.
    /// </summary>
    /// <typeparam name="TRow">The type of the row in the table.</typeparam>
    [System.Diagnostics.DebuggerDisplay("\\{Count = {Count} \\}")]
    public class IndexedDataTable<TRow> : IObservableSource<TRow>, IItemIdProvider<TRow>, IIndexedSource<TRow>, IList<TRow>, IIndexedDataTable,
        ITypedList, IListSource, INotifyPropertyChanged
        where TRow : DataRow
    {
        /// <summary>
        /// Position of the most recently reported change. FastIndexOf checks it first before
        /// searching the table.
        /// </summary>
        private int _lastChangedIndex;

        /// <summary>
        /// Holds the row seen in RowDeleting together with its id. GetItemId can then return that
        /// id after the row is detached.
        /// </summary>
        private TRow _deletingRow;
        private int _deletingRowID;

        private static readonly Func<DataRow, int> GetRowID32;
        private static readonly Func<DataRow, long> GetRowID64;

        static IndexedDataTable()
        {
            ListenRowChanged = PrepareListener<DataRowChangeEventArgs>("RowChanged");
            ListenRowDeleted = PrepareListener<DataRowChangeEventArgs>("RowDeleted");
            ListenRowDeleting = PrepareListener<DataRowChangeEventArgs>("RowDeleting");
            ListenTableCleared = PrepareListener<DataTableClearEventArgs>("TableCleared");

            // The non-public rowID getter may return int or long. Only the delegate that matches
            // its return type is created, and the other stays null.
            var m = typeof(DataRow).GetMethod("get_rowID", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            if (m.ReturnType == typeof(int))
                GetRowID32 = ReflectionExtensions.CreateDelegate<Func<DataRow, int>>(m);
            else
                if (m.ReturnType == typeof(long))
                    GetRowID64 = ReflectionExtensions.CreateDelegate<Func<DataRow, long>>(m);
        }

        private static int GetRowID(TRow row)
        {
            if (GetRowID64 != null)
            {
                var l = GetRowID64((DataRow)row);
                // A 64-bit id is narrowed with Convert.ToInt32, which throws OverflowException if
                // the id exceeds the Int32 range.
                return Convert.ToInt32(l);
            }
            else
                return GetRowID32((DataRow)row);
        }

        int IItemIdProvider<TRow>.GetItemId(TRow row)
        {
            Argument.NotNull(row, "row");

            // Handle this speical case since the row is null'd after is deleted
            if (row.RowState == DataRowState.Detached)
            {
                // Only the row currently being deleted is accepted in the detached state. Any
                // other detached row throws.
                if (row == _deletingRow)
                    return _deletingRowID;
                else
                    throw new InvalidOperationException(ExceptionMessages.RowIsDeleted);
            }

            return GetRowID(row);
        }

        bool IItemIdProvider<TRow>.CanBeUsed
        {
            get
            {
                return true;
            }
        }


        private int FastIndexOf(DataRow row)
        {
            // If the row is still at the cached position, the search is skipped. For example,
            // after a change reported at ordinal 5, a lookup of Rows[5] returns 5 at once.
            if (_lastChangedIndex >= 0 && _lastChangedIndex < Count && row == Table.Rows[_lastChangedIndex])
            {
                return _lastChangedIndex;
            }

            // Otherwise the index is searched and cached. A row not in the table gives -1, and the
            // range check above then ignores that value.
            _lastChangedIndex = Table.Rows.IndexOf(row);
            return _lastChangedIndex;
        }


        private readonly EventWeakListenerManager _listeners = new EventWeakListenerManager();

        internal IndexedDataTable(DataTable table)
        {
            Argument.NotNull(table, "table");

            // BatchUpdate receives OnChanged as its callback. The event subscriptions come last,
            // so the handlers only run once Table and _batchUpdate are assigned.
            Indexes = new IndexCollection<TRow>(this);
            Table = table;
            _batchUpdate = new BatchUpdate<TRow>(this.OnChanged);

            _listeners.StartListening<DataTable, DataRowChangeEventHandler, DataRowChangeEventArgs>(Table, ListenRowChanged, OnRowChanged);
            _listeners.StartListening<DataTable, DataRowChangeEventHandler, DataRowChangeEventArgs>(Table, ListenRowDeleted, OnRowDeleted);
            _listeners.StartListening<DataTable, DataRowChangeEventHandler, DataRowChangeEventArgs>(Table, ListenRowDeleting, OnRowDeleting);
            _listeners.StartListening<DataTable, DataTableClearEventHandler, DataTableClearEventArgs>(Table, ListenTableCleared, OnCleared);
        }

        /// <summary>
        /// Returns an enumerator that iterates through the rows of the table.
        /// </summary>
        /// <returns>An enumerator over the rows.</returns>
        public IEnumerator<TRow> GetEnumerator()
        {
            // Each row is cast to TRow, so a row of another type in the table throws
            // InvalidCastException during enumeration.
            foreach (TRow row in Table.Rows)
            {
                yield return row;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Gets the base <see cref="DataTable" /> passed as parameter to the constructor.
        /// </summary>
        public DataTable Table { get; private set; }

        /// <summary>
        /// Gets an instance of <see cref="IndexCollection{TRow}" /> that can create indexes on this instance.
        /// </summary>
        public IndexCollection<TRow> Indexes { get; private set; }

        ScannerCollection<TRow> IIndexedSource<TRow>.Indexes
        {
            get { return this.Indexes; }
        }

        bool IObservableSource<TRow>.IsDeletedStateAvailable
        {
            // Deleted rows are reported as removals rather than exposed in a deleted state.
            get { return false; }
        }

        Func<TRow> IObservableSource<TRow>.CreateNew
        {
            get { return this.CreateNew; }
        }

        TRow CreateNew()
        {
            // NewRow gives a detached row with the table's schema. It has to be added to the table
            // before it counts as an item.
            return (TRow)this.Table.NewRow();
        }

        private static readonly Listeners.Weak.EventWeakListener.Factory<DataTable, DataRowChangeEventArgs> ListenRowChanged;
        private static readonly Listeners.Weak.EventWeakListener.Factory<DataTable, DataRowChangeEventArgs> ListenRowDeleted;
        private static readonly Listeners.Weak.EventWeakListener.Factory<DataTable, DataRowChangeEventArgs> ListenRowDeleting;
        private static readonly Listeners.Weak.EventWeakListener.Factory<DataTable, DataTableClearEventArgs> ListenTableCleared;

        private static Listeners.Weak.EventWeakListener.Factory<DataTable, TEventArgs> PrepareListener<TEventArgs>(string eventName)
            where TEventArgs : EventArgs
        {
            return Listeners.Weak.EventWeakListener.Prepare<DataTable, TEventArgs>(eventName);
        }

        void IObservableSource<TRow>.EnableItemOrdinals()
        {
            // Until this is called, GetOrdinal returns -1 and no index lookups are made.
            _provideItemOrdinal = true;
        }

        bool IObservableSource<TRow>.SupportsItemOrdinals
        {
            get { return true; }
        }

        private bool _provideItemOrdinal;

        private EventHandler<SourceChangeEventArgs<TRow>> _changed;

        event EventHandler<SourceChangeEventArgs<TRow>> IObservableSource<TRow>.Changed
        {
            // Synchronized accessors lock on this instance, so concurrent subscriptions cannot
            // lose a handler.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _changed += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _changed -= value; }
        }

        private bool HasChangedListeners
        {
            get { return _changed != null; }
        }

        private void OnChanged(TRow row, SourceChangeType changeType, int ordinal)
        {
            this.OnChanged(new SourceChangeEventArgs<TRow>(row, changeType, ordinal));
        }

        private void OnChanged(SourceChangeEventArgs<TRow> e)
        {
            // While a batch is open, the change goes only to BatchUpdate, and no event is raised
            // now.
            if (_batchUpdate.IsActive)
            {
                _batchUpdate.ProcessChanged(e);
                return;
            }

            // PropertyChanged subscribers are notified before Changed subscribers.
            BindingHelper.RaiseNotifyPropertyChanged(_propertyChanged, this, e);

            if (e.Ordinal != -1)
            {
                _lastChangedIndex = e.Ordinal;
            }

            // The handler is copied to a local, so an unsubscribe between the null check and the
            // call cannot leave a null delegate.
            var temp = _changed;
            if (temp != null)
            {
                temp(this, e);
            }
        }

        private int GetOrdinal(DataRow row)
        {
            int ordinal = -1;

            if (_provideItemOrdinal)
            {
                ordinal = this.FastIndexOf(row);
            }

            return ordinal;
        }

        private void OnRowDeleting(object sender, DataRowChangeEventArgs e)
        {
            // if we don't keep a references here, the strong list may hold the only references
            // to the row and the current index (when it tries to fetch the row id, when it's removed)
            // will cause a stack overflow.
            var row = (TRow)e.Row;
            _deletingRow = row;
            _deletingRowID = GetRowID(_deletingRow);
        }

        private void OnRowDeleted(object sender, DataRowChangeEventArgs e)
        {
            // Remove, Add and Modify are raised only when Changed has subscribers. A
            // PropertyChanged subscriber alone does not receive them.
            if (this.HasChangedListeners)
            {
                this.OnChanged((TRow)e.Row, SourceChangeType.Remove, GetOrdinal(e.Row));
            }
        }

        private void OnRowChanged(object sender, DataRowChangeEventArgs e)
        {
            switch (e.Action)
            {
                // the row is attached to the collection
                case DataRowAction.Add:
                    if (HasChangedListeners)
                    {
                        int ordinal;
                        // Rows.Add appends at the end, so comparing with the last row usually
                        // gives the ordinal without a lookup. For example, with Count 10 a newly
                        // added row at index 9 reports ordinal 9 even when ordinals are not
                        // enabled.
                        if (this[Count - 1] == e.Row)
                            ordinal = Count - 1;
                        else
                            ordinal = GetOrdinal(e.Row);
                        OnChanged((TRow)e.Row, SourceChangeType.Add, ordinal);
                    }
                    break;

                // Both kinds of value change are reported as Modify. Other row actions, such as
                // Commit or Rollback, raise nothing.
                case DataRowAction.Change:
                case DataRowAction.ChangeCurrentAndOriginal:
                    if (this.HasChangedListeners)
                    {
                        this.OnChanged((TRow)e.Row, SourceChangeType.Modify, this.GetOrdinal(e.Row));
                    }
                    break;
            }
        }

        private void OnCleared(object sender, DataTableClearEventArgs e)
        {
            // A clear is reported as Reset with no row and ordinal -1. Unlike the row events, it
            // is raised whether or not Changed has subscribers.
            this.OnChanged(default(TRow), SourceChangeType.Reset, -1);
        }

        void ICollection<TRow>.Add(TRow item)
        {
            Table.Rows.Add(item);
        }

        void ICollection<TRow>.Clear()
        {
            Table.Rows.Clear();
        }

        bool ICollection<TRow>.Contains(TRow item)
        {
            // Membership is decided by the position lookup in the table's row collection.
            return Table.Rows.IndexOf(item) != -1;
        }

        void ICollection<TRow>.CopyTo(TRow[] array, int arrayIndex)
        {
            Table.Rows.CopyTo(array, arrayIndex);
        }

        bool ICollection<TRow>.Remove(TRow item)
        {
            Table.Rows.Remove(item);
            return true;
        }

        /// <summary>
        /// Gets the number of rows in the table.
        /// </summary>
        public int Count
        {
            get { return Table.Rows.Count; }
        }

        bool ICollection<TRow>.IsReadOnly
        {
            get { return false; }
        }

        int IList<TRow>.IndexOf(TRow item)
        {
            return Table.Rows.IndexOf(item);
        }

        void IList<TRow>.Insert(int index, TRow item)
        {
            // Insert maps to InsertAt, so the row lands at the requested position instead of at
            // the end.
            Table.Rows.InsertAt(item, index);
        }

        void IList<TRow>.RemoveAt(int index)
        {
            Table.Rows.RemoveAt(index);
        }

        /// <summary>
        /// Gets the row in the ordinal position.
        /// </summary>
        /// <param name="ordinal">The index of the row to retrieve.</param>
        /// <returns>The row in the specified index.</returns>
        public TRow this[int ordinal]
        {
            get { return (TRow)Table.Rows[ordinal]; }
        }

        TRow IList<TRow>.this[int ordinal]
        {
            get { return (TRow)Table.Rows[ordinal]; }
            // Rows cannot be replaced in place through the list interface.
            set { throw new NotSupportedException(); }
        }

        string System.ComponentModel.ITypedList.GetListName(PropertyDescriptor[] listAccessors)
        {
            // The list name comes from the table's DefaultView.
            ITypedList table = (ITypedList)Table.DefaultView;
            return table.GetListName(listAccessors);
        }

        /// <summary>
        /// See <see cref="System.ComponentModel.ITypedList"/>
        /// </summary>
        /// <param name="listAccessors"></param>
        /// <returns></returns>
        System.ComponentModel.PropertyDescriptorCollection System.ComponentModel.ITypedList.GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            // The descriptors are built on the first call and cached. Columns added to the table
            // afterwards do not appear.
            if (_properties == null)
            {
                var properties = new List<PropertyDescriptor>(this.Table.Columns.Count);
                var names = new HashSet<string>();
                foreach (DataColumn column in Table.Columns)
                {
                    properties.Add((System.ComponentModel.PropertyDescriptor)new DataColumnProperty(column));
                    names.Add(column.ColumnName);
                }

                Type type = typeof(TRow);
                // Walks from TRow up to, but not including, DataRow, adding CLR properties and
                // fields whose names are not taken yet. Column descriptors therefore win over a
                // typed-row property of the same name. When TRow is DataRow itself, the loop does
                // not run.
                while (type != typeof(DataRow))
                {
                    foreach (PropertyDescriptor property in type.GetClrPropertiesAndFields(true))
                    {
                        if (names.Add(property.Name))
                        {
                            properties.Add((System.ComponentModel.PropertyDescriptor)property);
                        }
                    }
                    type = type.BaseType;
                }

                _properties = new PropertyDescriptorCollection(properties.ToArray());
            }

            return _properties;
        }

        System.Collections.IList System.ComponentModel.IListSource.GetList()
        {
            // Binding through IListSource goes to the DataTable's own list, not to this wrapper.
            return ((IListSource)Table).GetList();
        }

        bool System.ComponentModel.IListSource.ContainsListCollection
        {
            get { return ((IListSource)Table).ContainsListCollection; }
        }

        private PropertyChangedEventHandler _propertyChanged;

        private PropertyDescriptorCollection _properties;

        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _propertyChanged += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _propertyChanged -= value;
            }
        }

        private BatchUpdate<TRow> _batchUpdate;

        /// <summary>
        /// Signals the start of a series of changes to the table.
        /// </summary>
        public void BeginUpdate()
        {
            // BatchUpdate's ++ operator opens a nested batch level. Calls must be paired with
            // EndUpdate. AdoNetExtensions.BeginUpdate/EndUpdate on a DataSet drive these calls for
            // every indexed table.
            _batchUpdate++;
        }

        /// <summary>
        /// Signals the end of a series of changes to the table.
        /// </summary>
        public void EndUpdate()
        {
            _batchUpdate--;
        }
    }
}
