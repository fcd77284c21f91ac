/*
 * Tests take a collection view from a live view with ViewOrder.Preserved over an IndexedCollection
 * of the sample people. Each test then changes the source and checks what the view shows and which
 * notifications it raises. Later tests cover LiveWhere, LivePage and SyncOneWay over
 * ObservableCollection sources, and sorting in SortableBindingList. Expected names and ages follow
 * from the People sample as the assertions use it.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using C1.LiveLinq;
using C1.LiveLinq.Collections;
using C1.LiveLinq.LiveViews;
using C1.LiveLinq.Utils.DataBinding;
using Xunit;
using static WIN_PROJECT.Tests.LiveLinq.People;

namespace WIN_PROJECT.Tests.LiveLinq
{
    // The collection view that data binding gets from a live view (IListSource), and the library's other live collections.
    // Sorting and grouping in the collection view need WPF's PresentationFramework, which Mono lacks (see README).
    public class CollectionViewTests
    {
        static string Names(IEnumerable items)
        {
            // Casts every item to Person, so it throws on a list that holds any other type.
            return string.Join(",", items.Cast<Person>().Select(p => p.Name));
        }

        [Fact]
        public void CollectionView_Filter_FollowsChanges_AndAFilteredOutItemComesBack()
        {
            var people = new IndexedCollection<Person>(Sample().ToList());
            var view = (ICollectionView)((IListSource)people.AsLive(ViewOrder.Preserved)).GetList();
            var changes = new List<string>();
            view.CollectionChanged += (s, e) => changes.Add(e.Action.ToString());

            // Setting Filter re-evaluates the whole view and raises Reset, which is the first
            // entry the change log expects.
            view.Filter = p => ((Person)p).City == "Hue";
            Assert.Equal("Lan,Cuong", Names(view));

            people[1].City = "Hue";          // Binh comes in (last, as an item that turns up in a view does)
            people[0].City = "Vinh";         // Lan leaves
            people.Add(P("Em", "Hanoi", 22)); // not shown
            // Em is in Hanoi, fails the filter and raises no notification, so the log holds Add
            // for Binh and Remove for Lan only.
            Assert.Equal("Cuong,Binh", Names(view));
            people[0].City = "Hue";          // Lan comes back
            // An item that passes the filter again is appended at the end rather than put back at
            // its old source position.
            Assert.Equal("Cuong,Binh,Lan", Names(view));
            Assert.Equal(new[] { "Reset", "Add", "Remove", "Add" }, changes);

            view.Filter = null;
            // With no filter the view shows every item in source order, with Em last as it was
            // added last.
            Assert.Equal("Lan,Binh,Cuong,Dung,An,Em", Names(view));
        }

        [Fact]
        public void CollectionView_CurrentItem_MovesAndStaysOnItsItem()
        {
            var people = new IndexedCollection<Person>(Sample().ToList());
            var view = (ICollectionView)((IListSource)people.AsLive(ViewOrder.Preserved)).GetList();
            var moves = 0;
            view.CurrentChanged += (s, e) => moves++;

            // A fresh view makes its first item current.
            Assert.Equal("Lan", ((Person)view.CurrentItem).Name);
            Assert.True(view.MoveCurrentToLast());
            Assert.False(view.MoveCurrentToNext());
            // Moving past the last item returns false and leaves the view positioned after the
            // last item.
            Assert.True(view.IsCurrentAfterLast);
            Assert.True(view.MoveCurrentTo(people[2]));
            Assert.Equal(2, view.CurrentPosition);

            people.Insert(0, P("Em", "Hue", 22));   // the current item keeps its place among the others
            Assert.Equal("Cuong", ((Person)view.CurrentItem).Name);
            // Inserting at 0 shifts Cuong from position 2 to 3, but the current item stays Cuong.
            Assert.Equal(3, view.CurrentPosition);
            people.Remove((Person)view.CurrentItem); // the item that takes its place becomes current
            Assert.Equal("Dung", ((Person)view.CurrentItem).Name);
            // Four CurrentChanged events are expected: MoveCurrentToLast, MoveCurrentToNext,
            // MoveCurrentTo and the removal. The insert moved the position but kept the item, so
            // it raised none.
            Assert.Equal(4, moves);

            view.CurrentChanging += (s, e) => e.Cancel = true;
            // A cancelled CurrentChanging makes the move return false and leaves Dung current.
            Assert.False(view.MoveCurrentToFirst());
            Assert.Equal("Dung", ((Person)view.CurrentItem).Name);
        }

        [Fact]
        public void CollectionView_BindingList_FiltersByText_FindsAddsAndRemovesThroughTheSource()
        {
            var people = new IndexedCollection<Person>(Sample().ToList());
            var list = (IBindingListView)((IListSource)people.AsLive(ViewOrder.Preserved)).GetList();
            var changes = new List<string>();
            list.ListChanged += (s, e) => changes.Add(e.ListChangedType + " " + e.NewIndex);
            var city = TypeDescriptor.GetProperties(typeof(Person))["City"];

            list.Filter = "City = 'Hanoi' Or Age > 35";
            // Binh and An pass on City and Cuong passes on Age, and they appear in source order.
            // Find then returns a position within the filtered list, which is 1 for Cuong.
            Assert.Equal("Binh,Cuong,An", Names(list));
            Assert.Equal(1, list.Find(city, "Hue"));
            people[3].Age = 50;                    // Dung passes now
            Assert.Equal("Binh,Cuong,An,Dung", Names(list));

            var added = (Person)list.AddNew();
            added.Name = "Em";
            added.City = "Hanoi";
            ((ICancelAddNew)list).EndNew(list.IndexOf(added));
            Assert.Contains(added, people);
            // Removing through the list removes the item from the source as well, and it shows up
            // as ItemDeleted 0 because Binh was first in the filtered list.
            list.Remove(people[1]);
            Assert.DoesNotContain("Binh", people.Select(p => p.Name));
            Assert.Equal("Cuong,An,Dung,Em", Names(list));
            Assert.Equal(new[] { "Reset -1", "ItemAdded 3", "ItemAdded 4", "ItemChanged 4", "ItemChanged 4", "ItemDeleted 0" }, changes);

            list.RemoveFilter();
            // After RemoveFilter the view holds every source item again.
            Assert.Equal(people.Count, list.Count);
        }

        [Fact]
        public void LiveWhere_KeepsTheItemsThatPass_InSourceOrder()
        {
            var source = new ObservableCollection<int> { 1, 2, 3, 4 };
            // Trace of the source: [1,2,3,4] becomes [8,1,2,3,4], then [8,1,2,3,4,6], then
            // [8,1,3,4,6], then [8,10,3,4,6]. The even items in source order are 8, 10, 4 and 6.
            var even = C1.CollectionExtensions.LiveWhere<int>(source, i => i % 2 == 0);
            source.Insert(0, 8);
            source.Add(6);
            source.Remove(2);
            source[1] = 10;                      // replaces 1
            Assert.Equal(new[] { 8, 10, 4, 6 }, even);
            source.Clear();
            Assert.Empty(even);
        }

        [Fact]
        public void LivePage_ShowsItsRangeOfTheSource_AsItemsComeAndGo()
        {
            var source = new ObservableCollection<int>(Enumerable.Range(0, 10));
            // With arguments 3 and 1 the page holds source positions 3 to 5 and keeps showing
            // those positions as items shift.
            var page = C1.CollectionExtensions.LivePage<int>(source, 3, 1);
            Assert.Equal(new[] { 3, 4, 5 }, page);
            source.RemoveAt(0);                  // everything moves up by one
            Assert.Equal(new[] { 4, 5, 6 }, page);
            // After the removal the source is 1..9, and inserting 99 at position 4 puts 4, 99 and
            // 5 at positions 3 to 5.
            source.Insert(4, 99);
            Assert.Equal(new[] { 4, 99, 5 }, page.Take(3));
            source.RemoveAt(source.Count - 1);
            // Removing from the end of the source leaves the page's first three items as they
            // were.
            source.RemoveAt(source.Count - 1);
            Assert.Equal(new[] { 4, 99, 5 }, page.Take(3));
        }

        [Fact]
        public void SyncOneWay_MirrorsTheSource_UntilDisposed()
        {
            var source = new ObservableCollection<string> { "a", "b" };
            var asList = new List<string>();
            var asSet = new List<string> { "b", "x" };
            // With these arguments the empty target gets the source's items in order. The default
            // call on asSet drops "x", which is not in the source, keeps "b" and appends the
            // missing "a", giving [b, a].
            var listSync = C1.CollectionExtensions.SyncOneWay(source, asList, null, false);
            C1.CollectionExtensions.SyncOneWay(source, asSet);
            Assert.Equal(new[] { "b", "a" }, asSet);

            source.Insert(1, "c");
            source.Remove("a");
            // After "c" is inserted and "a" removed, the list mirror holds [c, b].
            Assert.Equal(new[] { "a", "c", "b" }.Where(s => s != "a"), asList);
            Assert.Equal(new[] { "c", "b" }.OrderBy(s => s), asSet.OrderBy(s => s));

            // Disposing stops only that sync. The asSet sync still receives "d".
            listSync.Dispose();
            source.Add("d");
            Assert.Equal(new[] { "c", "b" }, asList);
            Assert.Contains("d", asSet);
        }

        [Fact]
        public void SyncOneWay_FollowsAReplacement_InPlace()
        {
            var source = new ObservableCollection<string> { "a", "b", "c" };
            var asList = new List<string>();
            C1.CollectionExtensions.SyncOneWay(source, asList, null, false);
            // A replacement at position 1 is mirrored in place rather than as a removal plus an
            // append.
            source[1] = "z";
            Assert.Equal(new[] { "a", "z", "c" }, asList);
        }

        [Fact]
        public void SortableBindingList_SortsByAProperty_EitherWay()
        {
            var list = new SortableBindingList<Person>();
            foreach (var p in Sample())
                list.Add(p);
            var age = TypeDescriptor.GetProperties(typeof(Person))["Age"];
            IBindingList binding = list;

            binding.ApplySort(age, ListSortDirection.Descending);
            // ApplySort reorders the list itself, so enumerating it gives ages from oldest to
            // youngest.
            Assert.Equal(new[] { 40, 31, 25, 25, 19 }, list.Select(p => p.Age));
            Assert.True(binding.IsSorted);
            binding.ApplySort(TypeDescriptor.GetProperties(typeof(Person))["Name"], ListSortDirection.Ascending);
            Assert.Equal("An,Binh,Cuong,Dung,Lan", Names(list));
            // RemoveSort clears IsSorted. The order left behind is not checked.
            binding.RemoveSort();
            Assert.False(binding.IsSorted);
        }
    }
}
