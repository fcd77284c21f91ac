/*
 * Checks LiveLinq's ADO.NET adapter. AsIndexed wraps a plain or typed DataTable as an indexed
 * source whose indexes follow rows that are added, changed, deleted and cleared. A DataSet's
 * BeginUpdate and EndUpdate hold back the wrapper's change notifications until the outermost
 * update ends. Each test builds its table in code and starts from two or three rows.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using C1.LiveLinq;
using C1.LiveLinq.AdoNet;
using Xunit;

namespace WIN_PROJECT.Tests.LiveLinq
{
    public class AdoNetTests
    {
        // A typed table, as the DataSet designer makes them.
        public class PersonTable : TypedTableBase<PersonRow>
        {
            public PersonTable() : base()
            {
                TableName = "Person";
                Columns.Add("Name", typeof(string));
                Columns.Add("Age", typeof(int));
            }
            /// <summary>
            /// Overriding NewRowFromBuilder makes NewRow return a PersonRow, which is what lets the
            /// cast in Add succeed. GetRowType tells the table which row type it holds.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new PersonRow(builder); }
            protected override System.Type GetRowType() { return typeof(PersonRow); }
            /// <summary>
            /// The typed fields are set before Rows.Add, so the row enters the table and any index
            /// with its key already in place.
            /// </summary>
            public PersonRow Add(string name, int age) { var row = (PersonRow)NewRow(); row.Name = name; row.Age = age; Rows.Add(row); return row; }
        }

        public class PersonRow : DataRow
        {
            internal PersonRow(DataRowBuilder builder) : base(builder) { }
            public string Name { get { return (string)this["Name"]; } set { this["Name"] = value; } }
            public int Age { get { return (int)this["Age"]; } set { this["Age"] = value; } }
        }

        static DataTable Table(string name)
        {
            var table = new DataTable(name);
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("City", typeof(string));
            table.Rows.Add("Lan", "Hue");
            table.Rows.Add("Binh", "Hanoi");
            return table;
        }

        [Fact]
        public void AsIndexed_DataTable_IndexFollowsRowsAddedChangedDeletedAndCleared()
        {
            var table = Table("People");
            var indexed = table.AsIndexed();
            // AsIndexed hands back the same wrapper for the same table each time, so indexes added
            // through one call are seen through every other.
            Assert.Same(indexed, table.AsIndexed());
            var byCity = indexed.Indexes.Add(r => r.Field<string>("City"));

            table.Rows.Add("Cuong", "Hue");
            table.Rows[1]["City"] = "Hue";
            table.Rows[0].Delete();
            // Cuong is added in Hue, Binh moves to Hue and Lan is deleted, which leaves Binh and
            // Cuong under "Hue". Names are sorted because the index order of equal keys is not
            // what is being checked.
            Assert.Equal(new[] { "Binh", "Cuong" }, byCity.Find("Hue").Select(r => (string)r["Name"]).OrderBy(n => n));
            // The deleted row no longer counts: three rows minus one deletion gives 2.
            Assert.Equal(2, indexed.Count);
            // Property descriptors for binding come from the table's columns, in column order.
            Assert.Equal(new[] { "Name", "City" }, ((ITypedList)indexed).GetItemProperties(null).Cast<PropertyDescriptor>().Select(p => p.Name));

            table.Clear();
            Assert.Empty(byCity.All(Order.Ascending));
        }

        [Fact]
        public void AsIndexed_TypedTable()
        {
            var table = new PersonTable();
            table.Add("Lan", 31);
            // The index is added after Lan is already in the table, so it covers existing rows as
            // well as the two added afterwards, giving keys 25 and 31.
            var byAge = table.AsIndexed().Indexes.Add(r => r.Age);
            table.Add("Binh", 25);
            table.Add("Dung", 25);
            Assert.Equal(new[] { "Binh", "Dung" }, byAge.Find(25).Select(r => r.Name).OrderBy(n => n));
            Assert.Equal(new[] { 25, 31 }, byAge.Keys(Order.Ascending));
        }

        [Fact]
        public void DataSetBeginUpdateEndUpdate_HoldBackTheNotificationsOfItsIndexedTables()
        {
            var set = new DataSet();
            var table = Table("People");
            set.Tables.Add(table);
            var indexed = table.AsIndexed();
            var byCity = indexed.Indexes.Add(r => r.Field<string>("City"));
            var log = new List<SourceChangeType>();
            ((IObservableSource<DataRow>)indexed).Changed += (s, e) => log.Add(e.ChangeType);

            set.BeginUpdate();
            // Updates nest: the inner EndUpdate below releases nothing, and only the outer one
            // does.
            set.BeginUpdate();
            table.Rows.Add("Cuong", "Hue");
            table.Rows.Add("Dung", "Vinh");
            set.EndUpdate();
            Assert.Empty(log);
            set.EndUpdate();

            // The two held-back additions arrive as a single Reset rather than two adds, yet the
            // index still reflects them, with Cuong and Lan now under "Hue".
            Assert.Equal(SourceChangeType.Reset, Assert.Single(log));
            Assert.Equal(new[] { "Cuong", "Lan" }, byCity.Find("Hue").Select(r => (string)r["Name"]).OrderBy(n => n));
        }
    }
}
