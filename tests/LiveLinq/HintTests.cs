/*
 * Tests the indexing hints Indexed, IndexedField, IndexedElement, IndexedAttribute and NotIndexed
 * over an IndexedCollection, a DataTable seen through AsIndexed, and XElements. Each query's
 * result is compared, as a sorted list of names, with LINQ to objects over a plain copy. Resident
 * comes from QueryTests, and its static KeyReads counts reads of City and Age, which shows whether
 * an index answered a query. Tests that change Hints.DefaultAction restore it in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.Linq;
using C1.LiveLinq;
using C1.LiveLinq.AdoNet;
using C1.LiveLinq.Collections;
using C1.LiveLinq.Expressions;
using C1.LiveLinq.Optimization;
using C1.LiveLinq.LiveViews.Xml;
using Xunit;
using static WIN_PROJECT.Tests.LiveLinq.QueryTests;

namespace WIN_PROJECT.Tests.LiveLinq
{
    // Indexing hints: Indexed() asks a query for an index on a key, Hints.DefaultAction says what Indexed() without an action
    // asks, and a hint that forces an index fails the query when none can serve it. Hints.DefaultAction is shared, so these
    // tests set it back.
    public class HintTests
    {
        /// <summary>
        /// There are 30 residents R00 to R29. Every i divisible by 3 lives in Hue, which gives 10
        /// in Hue and 20 in Vinh. Ages cycle through 20 to 29, and every name is three characters
        /// long.
        /// </summary>
        static IndexedCollection<Resident> Residents()
        {
            return new IndexedCollection<Resident>(Enumerable.Range(0, 30).Select(i => new Resident
            {
                Name = "R" + i.ToString("00"), City = i % 3 == 0 ? "Hue" : "Vinh", Age = 20 + i % 10,
            }).ToList());
        }

        /// <summary>
        /// Names are sorted so that a comparison ignores the order in which a query yields its
        /// items.
        /// </summary>
        static string Names(IEnumerable<Resident> residents) { return string.Join(",", residents.Select(r => r.Name).OrderBy(n => n)); }

        [Fact]
        public void Indexed_CreatesTheIndexItAsksFor_AsDefaultActionSays()
        {
            var residents = Residents();
            var plain = residents.ToList();
            try
            {
                var query = residents.Where(r => r.Age.Indexed() > 25);
                Hints.DefaultAction = IndexingHintAction.UseExistingIndex;     // taken when the query was made: Optional
                var expected = Names(plain.Where(r => r.Age > 25));
                Assert.Equal(expected, Names(query));
                // Running the query created the Age index that the hint asked for.
                Assert.NotNull(residents.Indexes.Find(r => r.Age));
                Resident.KeyReads = 0;
                Assert.Equal(expected, Names(query));
                // The second run is answered from that index, so no Age value is read from the
                // items.
                Assert.Equal(0, Resident.KeyReads);

                // UseExistingIndex: no index on City, so the query fails rather than read every item.
                var failing = residents.Where(r => r.City.Indexed() == "Hue");
                Assert.Throws<QueryOptimizationException>(() => failing.ToList());
                // The failing query was built before this index existed. Because it is evaluated
                // only when enumerated, it now succeeds.
                residents.Indexes.Add(r => r.City);
                Assert.Equal(Names(plain.Where(r => r.City == "Hue")), Names(failing));

                Hints.DefaultAction = IndexingHintAction.Optional;
                // All 30 names have length 3. The Mandatory hint creates an index on Name.Length,
                // which makes three indexes with those on Age and City.
                Assert.Equal(Names(plain.Where(r => r.Name.Length == 3)), Names(residents.Where(r => r.Name.Length.Indexed(IndexingHintAction.Mandatory) == 3)));
                Assert.Equal(3, residents.Indexes.Count);
            }
            finally
            {
                Hints.DefaultAction = IndexingHintAction.Optional;
            }
        }

        [Fact]
        public void AForcedIndexThatCannotBeHad_FailsTheQuery()
        {
            var residents = Residents();
            // hue is an index query over the 10 residents in Hue.
            var hue = residents.Indexes.Add(r => r.City).Find("Hue");
            // An index query takes no new indexes; no index answers a condition on the length of an indexed name.
            Assert.Throws<QueryOptimizationException>(() => hue.Where(r => r.Age.Indexed(IndexingHintAction.Mandatory) > 25).ToList());
            // UseExistingIndex fails whenever the source has no index on the key. The same holds
            // for the GroupBy and GroupJoin keys below.
            Assert.Throws<QueryOptimizationException>(() => residents.Where(r => r.Age.Indexed(IndexingHintAction.UseExistingIndex) > 25).ToList());
            Assert.Throws<QueryOptimizationException>(() => residents.Where(r => r.Name.Indexed(IndexingHintAction.Mandatory).Length == 3).ToList());
            Assert.Throws<QueryOptimizationException>(() => residents.GroupBy(r => r.Age.Indexed(IndexingHintAction.UseExistingIndex)).ToList());
            Assert.Throws<QueryOptimizationException>(() => residents.GroupJoin(residents, r => r.Age.Indexed(IndexingHintAction.UseExistingIndex), f => f.Age,
                (r, fs) => fs.Count()).ToList());
            // A hint only marks the key: run as code, an optional one gives the value and a forcing one refuses.
            Assert.Equal(5, 5.Indexed());
            // Outside a query, a Mandatory hint throws instead of passing the value through.
            Assert.Throws<QueryOptimizationException>(() => 5.Indexed(IndexingHintAction.Mandatory));
        }

        [Fact]
        public void DataRowIndexedField_SteersAnIndexOfTheTable()
        {
            var table = new DataTable("Resident");
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("City", typeof(string));
            table.Columns.Add("Age", typeof(int));
            foreach (var r in Residents())
                table.Rows.Add(r.Name, r.City, r.Age);
            var rows = table.AsIndexed();
            Func<IEnumerable<DataRow>, string> names = rs => string.Join(",", rs.Select(r => r.Field<string>("Name")).OrderBy(n => n));
            var plain = table.AsEnumerable().ToList();

            // The hint by column name creates an index on City, so the table has one index.
            Assert.Equal(names(plain.Where(r => r.Field<string>("City") == "Hue")), names(rows.Where(r => r.IndexedField<string>("City") == "Hue")));
            Assert.Equal(1, ((IIndexedSource<DataRow>)rows).Indexes.Count);
            // Column 2 is Age. The hint by DataColumn adds an Age index, and the second condition
            // reuses the City index, giving two in all.
            Assert.Equal(names(plain.Where(r => r.Field<int>(2) > 27 && r.Field<string>("City") == "Vinh")),
                names(rows.Where(r => r.IndexedField<int>(table.Columns[2], IndexingHintAction.Mandatory) > 27 && r.IndexedField<string>("City") == "Vinh")));
            Assert.Equal(2, ((IIndexedSource<DataRow>)rows).Indexes.Count);
            // Where no index serves it, the hint is read as the plain field.
            Assert.Equal(names(plain.Where(r => r.Field<string>("Name").EndsWith("7"))), names(rows.Where(r => r.IndexedField<string>("Name").EndsWith("7"))));
            // Ordinal 0 is the Name column, which has no index, so UseExistingIndex fails.
            Assert.Throws<QueryOptimizationException>(() => rows.Where(r => r.IndexedField<string>(0, IndexingHintAction.UseExistingIndex) == "R01").ToList());
        }

        [Fact]
        public void XmlIndexedElement_SteersAnIndexOnTheElement()
        {
            var elements = new IndexedCollection<XElement>(Residents().Select(r =>
                new XElement("resident", new XAttribute("name", r.Name), new XElement("city", r.City), new XElement("age", r.Age))).ToList());
            var plain = elements.ToList();
            Func<IEnumerable<XElement>, string> names = es => string.Join(",", es.Select(e => (string)e.Attribute("name")).OrderBy(n => n));

            // Only the city element carries a hint, while age is read plainly. The attribute hint
            // below adds a second index, for two in all.
            Assert.Equal(names(plain.Where(e => (string)e.Element("city") == "Hue" && (int)e.Element("age") < 24)),
                names(elements.Where(e => (string)e.IndexedElement("city") == "Hue" && (int)e.Element("age") < 24)));
            Assert.Equal(names(plain.Where(e => ((string)e.Attribute("name")).StartsWith("R1"))),
                names(elements.Where(e => ((string)e.IndexedAttribute("name", IndexingHintAction.Mandatory)).StartsWith("R1"))));
            Assert.Equal(2, elements.Indexes.Count);
        }

        // The library's own NotIndexed mark is read through the conversions around it, which stay on the key.
        [Fact]
        public void ReadHint_FindsNotIndexedInsideAConversion()
        {
            Expression key = Expression.Convert(Lambda.From((Person p) => p.Age.NotIndexed()).Body, typeof(object));
            // ReadHint reports the hint and, through ref, replaces the key with the expression the
            // hint wrapped.
            Assert.Equal(IndexingHint.NotIndexed, Hints.ReadHint(ref key));
            // The NotIndexed call is gone from the key, but the conversion to object remains
            // around Age.
            Assert.Equal("Age", ((MemberExpression)((UnaryExpression)key).Operand).Member.Name);
        }

        [Fact]
        public void Prepare_GivesAHintTheDefaultActionOfTheMomentTheQueryIsMade()
        {
            try
            {
                Hints.DefaultAction = IndexingHintAction.UseExistingIndex;
                // Prepare is called while UseExistingIndex is the default, so that action is fixed
                // into the prepared lambda.
                var prepared = Lambda.From((Person p) => p.Age.Indexed() > 30).Prepare();
                Hints.DefaultAction = IndexingHintAction.Optional;
                var call = (MethodCallExpression)((BinaryExpression)prepared.Body).Left;
                // The action is stored as a constant second argument of the hint call, so later
                // changes to DefaultAction do not affect it.
                Assert.Equal(IndexingHintAction.UseExistingIndex, ((ConstantExpression)call.Arguments[1]).Value);
                var unchanged = Lambda.From((Person p) => p.Age.Indexed(IndexingHintAction.Mandatory) > 30);
                // A hint that names its action needs no change, so Prepare returns the same lambda
                // instance.
                Assert.Same(unchanged, unchanged.Prepare());
            }
            finally
            {
                Hints.DefaultAction = IndexingHintAction.Optional;
            }
        }
    }
}
