/*
 * Adapts DataRowListener to DataRowView items. Each view's underlying DataRow is registered with
 * an inner listener, and _rowViewMap maps that row back to its view. Notifications from the row
 * are then re-raised with the view as sender.
 */
using System.Collections.Generic;
using System.Data;

namespace C1.LiveLinq.Listeners
{
  internal class DataRowViewListener<TRow> : PropertyChangeListener<TRow> where TRow : DataRowView
  {
    private readonly DataRowListener<DataRow> _rowListener;
    private readonly Dictionary<DataRow, TRow> _rowViewMap;

    public DataRowViewListener()
    {
      _rowListener = new DataRowListener<DataRow>();
      _rowViewMap = new Dictionary<DataRow, TRow>();
      _rowListener.PropertyChanged += (sender, e) =>
      {
        // The sender is the DataRow given by the inner listener, and the map lookup finds the view
        // registered for it.
        var dataRowView = _rowViewMap[sender as DataRow];
        OnPropertyChanged(dataRowView, e);
      };
    }

    public override void StartListening(TRow rowView)
    {
      // The check runs before registering, so a second view over the same row throws and leaves
      // both collections unchanged.
      if (_rowViewMap.ContainsKey(rowView.Row))
        throw new System.InvalidOperationException();
      _rowListener.StartListening(rowView.Row);
      _rowViewMap.Add(rowView.Row, rowView);
    }

    public override void StopListening(TRow item)
    {
      // For an unregistered row this does nothing: the inner listener returns early and Remove
      // finds no entry.
      _rowListener.StopListening(item.Row);
      _rowViewMap.Remove(item.Row);
    }

    public override void Clear()
    {
      _rowListener.Clear();
      _rowViewMap.Clear();
    }

    public override IEnumerable<string> GetListeningProperties()
    {
      return _rowListener.GetListeningProperties();
    }
  }
}
