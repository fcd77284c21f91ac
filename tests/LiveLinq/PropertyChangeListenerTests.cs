/*
 * Tests the default property-change listener on three kinds of item: an INotifyPropertyChanged
 * class, a class with a NameChanged event per property, and DataRow. The listener relays each
 * watched item's change through its own PropertyChanged event, with the item as sender and the
 * property name in the arguments.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using C1.LiveLinq.Listeners;
using Xunit;

namespace WIN_PROJECT.Tests.LiveLinq
{
    public class PropertyChangeListenerTests
    {
        // Tells of its changes by the component naming rule: an event NameChanged for the property Name.
        public class Gauge
        {
            int _level;
            /// <summary>
            /// Only Level raises an event; Label has none, so changes to it cannot be followed.
            /// </summary>
            public int Level { get { return _level; } set { _level = value; var h = LevelChanged; if (h != null) h(this, EventArgs.Empty); } }
            public event EventHandler LevelChanged;
            public string Label { get; set; }
        }

        static List<string> Listen<T>(PropertyChangeListener<T> listener)
        {
            var log = new List<string>();
            // The sender is the item, and Person's ToString gives the name, so entries read like
            // "Lan.Age".
            listener.PropertyChanged += (s, e) => log.Add(s + "." + e.PropertyName);
            return log;
        }

        [Fact]
        public void CreateDefault_FollowsNotifyingItems_CountingStartsAndStops()
        {
            var listener = PropertyChangeListener<Person>.CreateDefault();
            var log = Listen(listener);
            var lan = People.P("Lan", "Hue", 31);
            // Listening is counted: two starts need two stops. The Age change is logged, the City
            // change after one stop is still logged, and the Age change after the second stop is
            // not.
            listener.StartListening(lan);
            listener.StartListening(lan);
            lan.Age = 32;
            listener.StopListening(lan);
            lan.City = "Hanoi";
            listener.StopListening(lan);
            lan.Age = 33;
            Assert.Equal(new[] { "Lan.Age", "Lan.City" }, log);
        }

        [Fact]
        public void CreateDefault_FollowsNamedChangeEvents_AndDataRows()
        {
            var gauges = PropertyChangeListener<Gauge>.CreateDefault();
            var gaugeLog = new List<string>();
            gauges.PropertyChanged += (s, e) => gaugeLog.Add(e.PropertyName);
            var gauge = new Gauge();
            gauges.StartListening(gauge);
            gauge.Level = 3;
            Assert.Equal(new[] { "Level" }, gaugeLog);

            var table = new DataTable();
            table.Columns.Add("Name", typeof(string));
            var row = table.Rows.Add("Lan");
            var rows = PropertyChangeListener<DataRow>.CreateDefault();
            var rowLog = new List<string>();
            rows.PropertyChanged += (s, e) => rowLog.Add(((DataRow)s)["Name"] + ":" + e.PropertyName);
            rows.StartListening(row);
            // The handler runs after the edit, so the row reads its new value, "Lan Anh".
            row["Name"] = "Lan Anh";
            // Clear stops listening to every item, so the later edit goes unlogged.
            rows.Clear();
            row["Name"] = "Lan";
            Assert.Equal(new[] { "Lan Anh:Name" }, rowLog);
        }
    }
}
