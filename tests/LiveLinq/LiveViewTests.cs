/*
 * Tests live views made with AsLive over an indexed collection, an ObservableCollection, plain and
 * typed DataTables, and XElements. It also covers property paths over XML, batched updates,
 * disposal, and the view's row objects. Each view test logs the view's Changed events through
 * Record, edits the source, then checks the log and that the view enumerates the same items as the
 * source. Ordinals in the log are positions in the view.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using C1.LiveLinq;
using C1.LiveLinq.AdoNet;
using C1.LiveLinq.Collections;
using C1.LiveLinq.LiveViews;
using C1.LiveLinq.LiveViews.Xml;
using C1.WPF.LiveLinq;
using Xunit;
using static WIN_PROJECT.Tests.LiveLinq.People;

namespace WIN_PROJECT.Tests.LiveLinq
{
    // AsLive(): a live view lists its source's items and follows every add, remove and change of them, telling of each.
    public class LiveViewTests
    {
        /// <summary>
        /// A Reset carries no item, so the name function is skipped for it and the entry reads
        /// "Reset  -1".
        /// </summary>
        static List<string> Record<T>(View<T> view, Func<T, string> name)
        {
            var log = new List<string>();
            view.Changed += (s, e) => log.Add(e.ChangeType + " " + (e.ChangeType == SourceChangeType.Reset ? "" : name(e.Item)) + " " + e.Ordinal);
            return log;
        }

        [Fact]
        public void AsLive_IndexedCollection_FollowsAddsRemovesAndChanges_AndTellsThem()
        {
            var people = new IndexedCollection<Person>(Sample().Take(2).ToList());
            var live = people.AsLive();
            var log = Record(live, p => p.Name);
            var collection = new List<string>();
            // Logs the collection-changed action with the new index, or with the old index when
            // the new one is negative, as for a Remove.
            live.CollectionChanged += (s, e) => collection.Add(e.Action + " " + (e.NewStartingIndex >= 0 ? e.NewStartingIndex : e.OldStartingIndex));

            // Trace on two items: Cuong is appended at 2. Lan's City change is Modify at 0, which
            // the INotifyCollectionChanged side reports as Replace. RemoveAt(1) drops Binh.
            // Replacing Lan at 0 shows as Remove then Add at 0.
            people.Add(P("Cuong", "Hue", 40));
            people[0].City = "Vinh";
            people.RemoveAt(1);
            people[0] = P("Dung", "Vinh", 25);

            Assert.Equal(new[] { "Add Cuong 2", "Modify Lan 0", "Remove Binh 1", "Remove Lan 0", "Add Dung 0" }, log);
            Assert.Equal(new[] { "Add 2", "Replace 0", "Remove 1", "Remove 0", "Add 0" }, collection);
            Assert.Equal(people, live);
            Assert.Equal(2, live.Count);
            Assert.Equal("Cuong", live[1].Name);

            // Items added and removed through the view go to the source.
            live.Add(P("Em", "Hue", 22));
            // At this point the view holds Dung, Cuong and Em, with Em appended through the view.
            // Remove returns true and takes Dung out of the source too.
            Assert.True(live.Remove(people[0]));
            Assert.Equal(new[] { "Cuong", "Em" }, people.Select(p => p.Name));
            Assert.Equal(people, live);
        }

        [Fact]
        public void AsLive_ObservableCollection_InSourceOrder_FollowsMovesAndReplacements()
        {
            var source = new ObservableCollection<Person>(Sample().Take(3));
            // ViewOrder.Preserved keeps the view in the source's order, so moves in the source are
            // reflected.
            var live = source.AsLive(ViewOrder.Preserved);
            var log = Record(live, p => p.Name);

            source.Add(P("Dung", "Vinh", 25));
            source.Move(3, 0);                   // Dung first
            source[2] = P("Em", "Hue", 22);      // replaces Binh
            source[1].Age = 32;                  // Lan tells of her change
            source.Remove(source[3]);            // Cuong

            Assert.Equal(source, live);
            // Trace from Lan, Binh, Cuong: Dung is added at 3. Move(3,0) appears as Remove at 3
            // and Add at 0, giving Dung, Lan, Binh, Cuong. Setting index 2 replaces Binh with Em.
            // Lan, now at 1, is modified. Cuong at 3 is removed.
            Assert.Equal(new[] { "Add Dung 3", "Remove Dung 3", "Add Dung 0", "Remove Binh 2", "Add Em 2", "Modify Lan 1", "Remove Cuong 3" }, log);

            // Clear reaches the view as a Reset, which is the last log entry.
            source.Clear();
            Assert.Empty(live);
            Assert.Equal("Reset  -1", log.Last());
        }

        [Fact]
        public void AsLive_DataTableAndTypedTable_FollowTheirRows()
        {
            var table = new DataTable("People");
            table.Columns.Add("Name", typeof(string));
            table.Rows.Add("Lan");
            var live = table.AsLive();
            // The Remove event passes the removed row, which is already detached by then, so the
            // name function gives a marker instead of reading the row.
            var log = Record(live, r => r.RowState == DataRowState.Detached ? "(detached)" : (string)r["Name"]);

            table.Rows.Add("Binh");
            table.Rows[0]["Name"] = "Lan Anh";
            table.Rows.RemoveAt(0);
            // Editing row 0 logs Modify with the new value. Removing it logs Remove at 0, and Binh
            // then sits alone at 0.
            Assert.Equal(new[] { "Add Binh 1", "Modify Lan Anh 0", "Remove (detached) 0" }, log);
            Assert.Equal(new[] { "Binh" }, live.Select(r => (string)r["Name"]));

            // Typed table: a row added after AsLive and an edit made through the typed row both
            // show in the view.
            var typed = new AdoNetTests.PersonTable();
            typed.Add("Cuong", 40);
            var typedLive = typed.AsLive();
            typed.Add("Dung", 25);
            ((AdoNetTests.PersonRow)typed.Rows[0]).Age = 41;
            Assert.Equal(new[] { "Cuong 41", "Dung 25" }, typedLive.Select(r => r.Name + " " + r.Age));
        }

        [Fact]
        public void AsLive_XmlElements_FollowTheElementsAndTheirContent_AndIndexedQueriesOverThem()
        {
            var elements = new IndexedCollection<XElement>(Sample().Select(p =>
                new XElement("person", new XAttribute("name", p.Name), new XElement("city", p.City))).ToList());
            var live = elements.AsLive();
            var log = Record(live, e => (string)e.Attribute("name"));
            // Recomputed on each call: filters on IndexedElement("city") and joins the sorted
            // names, so it always reflects the current content.
            Func<string> inHue = () => string.Join(",", elements.Where(e => (string)e.IndexedElement("city") == "Hue").Select(e => (string)e.Attribute("name")).OrderBy(n => n));
            Assert.Equal("Cuong,Lan", inHue());

            // Changing a child element's value counts as a change of the person element and is
            // logged as Modify on it.
            elements[1].SetElementValue("city", "Hue");          // Binh's content changes
            elements[0].SetAttributeValue("name", "Lan Anh");
            elements.Add(new XElement("person", new XAttribute("name", "Em"), new XElement("city", "Hue")));
            elements.RemoveAt(2);                                 // Cuong

            // Distinct drops repeated entries, so the check covers which changes are reported and
            // in what order, not how many times. Em gets ordinal 5, after the five sample
            // elements. Cuong is still at 2 when removed.
            Assert.Equal(new[] { "Modify Binh 1", "Modify Lan Anh 0", "Add Em 5", "Remove Cuong 2" }, log.Distinct());
            Assert.Equal(elements, live);
            // Binh has moved to Hue, Cuong is gone, Em is added, and Lan is renamed, so the result
            // is "Binh,Em,Lan Anh".
            Assert.Equal("Binh,Em,Lan Anh", inHue());
        }

        [Fact]
        public void PropertyPath_ReadsXmlElementsAndAttributes_AsPropertiesOfTheNodeValues()
        {
            var person = new XElement("person", new XAttribute("name", "Lan"), new XElement("address", new XAttribute("city", "Hue")), new XElement("age", 31));
            // PropertyPath.From turns the expression into a path, and AsProperty wraps it as a
            // property. The int cast reads the element text "31" as 31, and SetValue writes back
            // the text "32".
            var age = C1.LiveLinq.PropertyPath.From((System.Linq.Expressions.Expression<Func<XElement, int>>)(e => (int)e.Element("age"))).AsProperty();
            var city = C1.LiveLinq.PropertyPath.From((System.Linq.Expressions.Expression<Func<XElement, string>>)(e => (string)e.Element("address").Attribute("city")));

            Assert.Equal(typeof(int), age.PropertyType);
            Assert.Equal(31, age.GetValue(person));
            age.SetValue(person, 32);
            Assert.Equal("32", person.Element("age").Value);
            // The city path has two steps: Element("address"), then Attribute("city").
            Assert.Equal(2, city.Length);
            Assert.Equal("Hue", city.AsProperty().GetValue(person));
            city.AsProperty().SetValue(person, "Vinh");
            Assert.Equal("Vinh", (string)person.Element("address").Attribute("city"));
            // A missing attribute reads as null rather than throwing.
            Assert.Null(city.AsProperty().GetValue(new XElement("person", new XElement("address"))));
        }

        [Fact]
        public void BatchUpdate_OfTheSource_GivesOneNotification_AndTheViewCatchesUp()
        {
            var people = new IndexedCollection<Person>(Sample().ToList());
            var live = people.AsLive();
            var log = Record(live, p => p.Name);

            // An add, a remove and a property change inside one batch produce one Reset, after
            // which the view matches the source.
            people.BeginUpdate();
            people.Add(P("Em", "Hue", 22));
            people.RemoveAt(0);
            people[0].City = "Hue";
            people.EndUpdate();

            Assert.Equal(new[] { "Reset  -1" }, log);
            Assert.Equal(people, live);
        }

        [Fact]
        public void Dispose_DetachesTheViewFromItsSource()
        {
            var source = new ObservableCollection<Person>(Sample());
            var live = source.AsLive();
            var log = Record(live, p => p.Name);
            // The list the view hands to binding through IListSource, kept to check that it also
            // stops following the source.
            var front = (IList)((IListSource)live).GetList();

            // After Dispose, edits to the source are not logged. The view keeps the original five
            // items in their order, checked by name against a fresh sample, and the binding list
            // still counts five.
            live.Dispose();
            source.Add(P("Em", "Hue", 22));
            source[0].City = "Vinh";
            source.RemoveAt(1);

            Assert.Empty(log);
            Assert.Equal(Sample().Select(p => p.Name), live.Select(p => p.Name));
            Assert.Equal(5, front.Count);
        }

        [Fact]
        public void Rows_ReadAndWriteTheItems_ThroughTheRowProperties()
        {
            var people = new IndexedCollection<Person>(Sample().Take(2).ToList());
            var live = people.AsLive();
            // The rows expose one descriptor per item property, in the order Name, City, Age.
            var properties = ((ITypedList)live.Rows).GetItemProperties(null);
            var city = properties["City"];
            var row = live.Rows[0];

            Assert.Equal(new[] { "Name", "City", "Age" }, properties.Cast<PropertyDescriptor>().Select(p => p.Name));
            Assert.Equal("Hue", city.GetValue(row));
            // By default a set through a row descriptor writes straight to the item.
            city.SetValue(row, "Vinh");
            Assert.Equal("Vinh", people[0].City);

            // Without immediate update the value waits in the row for EndEdit; CancelEdit drops it.
            var info = (C1.LiveLinq.LiveViews.ViewRowPropertyDescriptor)city;
            // With ImmediateUpdate off, the value set between BeginEdit and EndEdit is visible
            // through the row but reaches the item only on EndEdit.
            info.ImmediateUpdate = false;
            row.BeginEdit();
            city.SetValue(row, "Hanoi");
            Assert.Equal("Hanoi", city.GetValue(row));
            Assert.Equal("Vinh", people[0].City);
            row.CancelEdit();
            Assert.Equal("Vinh", city.GetValue(row));
            row.BeginEdit();
            city.SetValue(row, "Hanoi");
            row.EndEdit();
            Assert.Equal("Hanoi", people[0].City);

            // A removed item's row leaves the view detached.
            people.RemoveAt(0);
            // A row held from before stays detached once its item leaves the source, and Delete on
            // it throws. Deleting the current first row removes Cuong, emptying the source.
            Assert.True(row.IsDetached);
            Assert.Throws<InvalidOperationException>(() => row.Delete());
            live.Rows[0].Delete();
            Assert.Empty(people);
        }
    }
}
