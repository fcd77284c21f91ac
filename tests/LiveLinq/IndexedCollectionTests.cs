/*
 * Tests the indexed collection's change notifications, batching, item creation, binding sort and
 * find, and the rule that an item belongs to one collection. Each test builds a collection and
 * hooks a Record log onto its Changed event, and sometimes onto the IBindingList ListChanged
 * event. It then makes edits and compares the logged text with the expected sequence, so the order
 * of the entries is part of what is checked. Indexes added through Indexes.Add are queried before
 * and after a batch to show when they catch up.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using C1.LiveLinq;
using C1.LiveLinq.Collections;
using Xunit;
using static WIN_PROJECT.Tests.LiveLinq.People;

namespace WIN_PROJECT.Tests.LiveLinq
{
    public class IndexedCollectionTests
    {
        /// <summary>
        /// Subscribes before returning, so only changes made after the call are logged. Each entry
        /// is the change type, the item's ToString (the person's name) and the ordinal, joined by
        /// single spaces.
        /// </summary>
        static List<string> Record(IndexedCollection<Person> people)
        {
            var log = new List<string>();
            people.Changed += (s, e) => log.Add(e.ChangeType + " " + e.Item + " " + e.Ordinal);
            return log;
        }

        [Fact]
        public void AddRemoveReplaceAndPropertyChange_AreNotified_WithPositionsForBinding()
        {
            var people = new IndexedCollection<Person>();
            var log = Record(people);
            var binding = new List<string>();
            ((IBindingList)people).ListChanged += (s, e) => binding.Add(e.ListChangedType + " " + e.NewIndex);

            // Trace: Add puts Lan at 0. AddRange reports Binh at 1 and Cuong at 2 separately.
            // Setting Cuong's Age logs Modify at 2. RemoveAt(0) drops Lan, leaving Binh at 0. The
            // indexer set at 0 is logged as a Remove of the old item followed by an Add of the new
            // one at the same ordinal.
            people.Add(P("Lan", "Hue", 31));
            people.AddRange(new[] { P("Binh", "Hanoi", 25), P("Cuong", "Hue", 40) });
            people[2].Age = 41;
            people.RemoveAt(0);
            people[0] = P("Dung", "Vinh", 25);

            Assert.Equal(new[] { "Add Lan 0", "Add Binh 1", "Add Cuong 2", "Modify Cuong 2", "Remove Lan 0", "Remove Binh 0", "Add Dung 0" }, log);
            // The binding side sees the same sequence: Modify becomes ItemChanged, and the
            // replacement is a delete plus an add, each with the item's position.
            Assert.Equal(new[] { "ItemAdded 0", "ItemAdded 1", "ItemAdded 2", "ItemChanged 2", "ItemDeleted 0", "ItemDeleted 0", "ItemAdded 0" }, binding);
            Assert.Throws<ArgumentNullException>(() => people.Add(null));
        }

        [Fact]
        public void BeginUpdateEndUpdate_SendOneNotification_AndTheIndexesCatchUp()
        {
            // Five sample items; Hue holds Lan and Cuong.
            var people = new IndexedCollection<Person>(Sample().ToList());
            var byCity = people.Indexes.Add(p => p.City);
            var log = Record(people);

            // Batches nest, so the inner EndUpdate must not flush anything; the log stays empty
            // until the outer EndUpdate.
            people.BeginUpdate();
            people.Add(P("Em", "Hue", 22));
            people.BeginUpdate();
            people.RemoveAt(0);
            people.EndUpdate();
            Assert.Empty(log);
            // Mid-batch the index still shows the state from before BeginUpdate: Em has been added
            // and Lan removed, yet Find("Hue") still returns Lan and Cuong.
            Assert.Equal(new[] { "Lan", "Cuong" }, byCity.Find("Hue").Select(p => p.Name).OrderByDescending(n => n));
            people.EndUpdate();

            // The two changes in the batch collapse into one Reset. A Reset has no item and
            // ordinal -1, which gives the double space.
            Assert.Equal(new[] { "Reset  -1" }, log);
            Assert.Equal(new[] { "Cuong", "Em" }, byCity.Find("Hue").Select(p => p.Name).OrderBy(n => n));

            // A batch of one change hands that change on; an EndUpdate without BeginUpdate does nothing.
            people.BeginUpdate();
            people.Add(P("Giang", "Hue", 30));
            people.EndUpdate();
            people.EndUpdate();
            // Giang lands at ordinal 5 because the batch left five items (five from the sample,
            // plus Em, less Lan). The extra EndUpdate adds no entry.
            Assert.Equal(new[] { "Reset  -1", "Add Giang 5" }, log);
        }

        [Fact]
        public void CreateNew_AndAddNew()
        {
            var people = new IndexedCollection<Person>();
            Func<Person> create = () => P("?", "Hue", 0);
            // CreateNew is the factory that IBindingList.AddNew uses; the test expects AddNew to
            // return the new item and to have added it to the collection.
            people.CreateNew = create;
            Assert.Same(create, ((IObservableSource<Person>)people).CreateNew);

            var added = ((IBindingList)people).AddNew();
            Assert.IsType<Person>(added);
            Assert.Same(added, people.Single());
            // A collection of string with no CreateNew set reports AllowNew as false.
            Assert.False(((IBindingList)new IndexedCollection<string>()).AllowNew);
        }

        [Fact]
        public void BindingSortAndFind()
        {
            var people = new IndexedCollection<Person>(Sample().ToList());
            var list = (IBindingListView)people;
            var log = Record(people);
            var age = TypeDescriptor.GetProperties(typeof(Person))["Age"];
            var name = TypeDescriptor.GetProperties(typeof(Person))["Name"];

            // Sorting through the binding interface reorders what the collection enumerates and
            // sends a single Reset.
            list.ApplySort(age, ListSortDirection.Descending);
            Assert.Equal(new[] { 40, 31, 25, 25, 19 }, people.Select(p => p.Age));
            Assert.True(list.IsSorted);
            Assert.Same(age, list.SortProperty);
            Assert.Equal(new[] { "Reset  -1" }, log);

            // Two-key sort: Age ascending, then Name descending. This breaks the tie at 25 so Dung
            // comes before Binh. SortProperty is null for a multi-key sort.
            list.ApplySort(new ListSortDescriptionCollection(new[] { new ListSortDescription(age, ListSortDirection.Ascending), new ListSortDescription(name, ListSortDirection.Descending) }));
            Assert.Equal(new[] { "An", "Dung", "Binh", "Lan", "Cuong" }, people.Select(p => p.Name));
            Assert.Null(list.SortProperty);

            // Find returns the position in the current sorted order: Lan is fourth, index 3. A
            // value that is not found gives -1.
            Assert.Equal(3, list.Find(name, "Lan"));
            Assert.Equal(-1, list.Find(name, "Nobody"));
            list.RemoveSort();
            Assert.False(list.IsSorted);
        }

        [Fact]
        public void AnIndexableObjectIsInOneCollectionAtATime()
        {
            var item = new Tagged { Tag = "a" };
            var first = new IndexedCollection<Tagged> { item };
            var second = new IndexedCollection<Tagged>();
            // Tagged derives from IndexableObject, so adding it while it is still in the first
            // collection throws; after Remove from the first collection it can join the second.
            Assert.Throws<InvalidOperationException>(() => second.Add(item));
            first.Remove(item);
            second.Add(item);
            Assert.Single(second);
        }
    }
}
