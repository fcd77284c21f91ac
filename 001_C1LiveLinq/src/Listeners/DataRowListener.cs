/*
 * Raises per-row property-change notifications for DataRows by subscribing to ColumnChanged on
 * each row's DataTable through a WeakListener. A count of listening rows is stored in each table's
 * ExtendedProperties, under a key object owned by this listener instance. The table is therefore
 * subscribed when its first row starts listening and unsubscribed when its last row stops.
 * _listenedRows records every registered row, and a column change is forwarded only for rows found
 * there.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using C1.LiveLinq.Listeners.Weak;

namespace C1.LiveLinq.Listeners
{
  internal sealed class DataRowListener<TRow> : PropertyChangeListener<TRow>
    where TRow : DataRow
  {
    // Stored in DataTable's ExtendedProperties, indicating the number of listening DataRows in the same table.
    private readonly object _listeningRowCountKey = new object();
    // Each DataRow has 1 valid DataTable owner
    private readonly Dictionary<DataRow, DataTable> _listenedRows = new Dictionary<DataRow, DataTable>();
    /// <summary>
    /// One subscription object serves all listened tables; it is started and stopped per table only
    /// when that table's row count crosses one.
    /// </summary>
    private readonly WeakListener<DataTable> _columnChangedListener;

    public DataRowListener()
    {
      _columnChangedListener = CreateDataTableColumnChangedListener();
    }

    private WeakListener<DataTable> CreateDataTableColumnChangedListener()
    {
      return EventWeakListener.Create<DataTable, DataColumnChangeEventHandler, DataColumnChangeEventArgs>(
        (t, h) => t.ColumnChanged += h,
        (t, h) => t.ColumnChanged -= h,
        dataTable_ColumnChanged,
        h => new DataColumnChangeEventHandler((s, e) => h(s, e)));
    }

    private void dataTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
    {
      // When a column in a DataTable changes, we check if it belongs to any DataRow that is currently listening and raise PropertyChanged for the Row.
      if (!_listenedRows.ContainsKey(e.Row))
        return;
      // The property name is the column name, so one notification is raised per changed column of
      // a listened row.
      OnPropertyChanged(e.Row, new System.ComponentModel.PropertyChangedEventArgs(e.Column.ColumnName));
    }

    private IEnumerable<DataTable> GetAllListeningTables()
    {
      return _listenedRows.Select(p => p.Value).Distinct();
    }

    public override void StartListening(TRow row)
    {
      // Registering the same row twice throws, so the table count is never incremented twice for
      // one row.
      if (_listenedRows.ContainsKey(row))
        throw new InvalidOperationException();
      if (row.Table == null)
        throw new ArgumentException(EMCommon.RowListener_TableIsNull);

      int listeningCount = 0;
      // Example: for the first row of a table the key is absent, so the table is subscribed and
      // the count is stored as 1; a second row reads 1 and stores 2.
      if (row.Table.ExtendedProperties.Contains(_listeningRowCountKey))
        listeningCount = (int)row.Table.ExtendedProperties[_listeningRowCountKey];
      else
        _columnChangedListener.StartListening(row.Table);
      row.Table.ExtendedProperties[_listeningRowCountKey] = ++listeningCount;

      _listenedRows.Add(row, row.Table);
    }

    public override void StopListening(TRow row)
    {
      DataTable table;
      // A row that was never started is ignored, and no count is touched.
      if (!_listenedRows.TryGetValue(row, out table))
        return;

      int listeningCount = (int)row.Table.ExtendedProperties[_listeningRowCountKey];
      // Only the last row, with a count of 1, unsubscribes the table and removes the key, so a
      // later StartListening subscribes the table again.
      if (listeningCount == 1)
      {
        _columnChangedListener.StopListening(row.Table);
        row.Table.ExtendedProperties.Remove(_listeningRowCountKey);
      }
      else
        row.Table.ExtendedProperties[_listeningRowCountKey] = --listeningCount;

      _listenedRows.Remove(row);
    }

    public override void Clear()
    {
      // All subscriptions are dropped first, then each table's count key is removed so no stale
      // count remains.
      _columnChangedListener.Clear();
      // Remove paired value from all DataTables.
      foreach (var table in GetAllListeningTables())
        table.ExtendedProperties.Remove(_listeningRowCountKey);

      _listenedRows.Clear();
    }

    public override IEnumerable<string> GetListeningProperties()
    {
      // Returns every column name of every listened table, with names repeated across tables
      // reported once.
      return GetAllListeningTables().SelectMany(table => table.Columns.Cast<DataColumn>(), (table, column) => column.ColumnName).Distinct();
    }
  }
}
