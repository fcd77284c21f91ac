/*
 * Works the index API over IndexedCollection<Person>. It covers point, key-list and range searches
 * with both inclusive and exclusive bounds, culture-ordered string keys with prefix search, joins
 * and group joins between indexes and sequences, subindexes inside key groups, and finding,
 * removing or refusing indexes. Indexes and the joins built on them follow later changes to the
 * collection, including a changed key on an item already indexed. The expected results follow from
 * the People sample as the assertions use it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using C1.LiveLinq;
using C1.LiveLinq.Collections;
using C1.LiveLinq.Indexing;
using C1.LiveLinq.Indexing.Search;
using Xunit;
using static WIN_PROJECT.Tests.LiveLinq.People;

namespace WIN_PROJECT.Tests.LiveLinq
{
    public class IndexTests
    {
        /// <summary>
        /// Names keeps the result order, while Sorted sorts ordinally for results whose order among
        /// equal keys is not being checked.
        /// </summary>
        static string Names(IEnumerable<Person> people) { return string.Join(",", people.Select(p => p.Name)); }
        static string Sorted(IEnumerable<Person> people) { return string.Join(",", people.Select(p => p.Name).OrderBy(n => n, StringComparer.Ordinal)); }

        [Fact]
        public void Searches_FollowAddsRemovesAndKeyChanges()
        {
            var people = new IndexedCollection<Person>(Sample().ToList());
            var byAge = people.Indexes.Add(p => p.Age);

            Assert.Equal("Binh,Dung", Sorted(byAge.Find(25)));
            // The absent key 77 is skipped, and descending key order (40, 31, 19) gives Cuong, Lan
            // and An.
            Assert.Equal("Cuong,Lan,An", Names(byAge.FindKeys(new[] { 19, 40, 31, 77 }, Order.Descending)));
            Assert.Equal(new[] { 40, 31, 25, 19 }, byAge.Keys(Order.Descending));
            Assert.True(byAge.ContainsKey(31));
            // KeyCount counts distinct keys: five people share four ages.
            Assert.Equal(4, byAge.KeyCount);

            var lan = people[0];
            lan.Age = 19;                       // the changed key moves the item
            people.RemoveAt(1);                 // Binh
            people.Add(P("Em", "Hue", 25));
            Assert.Equal("Dung,Em", Sorted(byAge.Find(25)));
            Assert.Equal("An,Lan", Sorted(byAge.Find(19)));
            Assert.False(byAge.ContainsKey(31));
            // After the changes, ages are An and Lan at 19, Dung and Em at 25, and Cuong at 40.
            // The exclusive bound drops 19, and Replace evens out the order of Dung and Em, which
            // share a key.
            Assert.Equal("Dung,Em,Cuong", Names(byAge.FindGreater(19, false, null, Order.Ascending)).Replace("Em,Dung", "Dung,Em"));

            people.Clear();
            // Clearing the collection empties the index.
            Assert.Empty(byAge.All(Order.Ascending));
        }

        [Fact]
        public void RangeEdges()
        {
            // Four items with ages 10, 20, 30 and 40, so each bound case below can be checked with
            // one key.
            var numbers = new IndexedCollection<Person>(new[] { 10, 20, 30, 40 }.Select(a => P("n" + a, "", a)).ToList());
            var byAge = numbers.Indexes.Add(p => p.Age);
            Func<IEnumerable<Person>, string> ages = q => string.Join(",", q.Select(p => p.Age));

            Assert.Equal("20,30", ages(byAge.FindBetween(20, true, 30, true, null, Order.Ascending)));
            // Both bounds exclusive, so only 30 lies strictly between 20 and 40.
            Assert.Equal("30", ages(byAge.FindBetween(20, false, 40, false, null, Order.Ascending)));
            Assert.Equal("30,20", ages(byAge.FindBetween(15, true, 35, true, null, Order.Descending)));
            Assert.Equal("20", ages(byAge.FindBetween(20, true, 20, true, null, Order.Ascending)));
            // The key filter is applied after the range, so it removes the only match.
            Assert.Equal("", ages(byAge.FindBetween(20, true, 20, true, a => a != 20, Order.Ascending)));
            // An inclusive lower bound and an exclusive upper bound on the same value leave an
            // empty range.
            Assert.Equal("", ages(byAge.FindBetween(20, true, 20, false, null, Order.Ascending)));
            // Reversed bounds give an empty result rather than an exception.
            Assert.Equal("", ages(byAge.FindBetween(30, true, 20, true, null, Order.Ascending)));
            Assert.Equal("40", ages(byAge.FindGreater(30, false, null, Order.Ascending)));
            Assert.Equal("30,40", ages(byAge.FindGreater(30, true, null, Order.Ascending)));
            Assert.Equal("40,30", ages(byAge.FindGreater(25, false, null, Order.Descending)));
            Assert.Equal("", ages(byAge.FindGreater(40, false, null, Order.Ascending)));
            Assert.Equal("", ages(byAge.FindLess(10, false, null, Order.Ascending)));
            Assert.Equal("10", ages(byAge.FindLess(10, true, null, Order.Ascending)));
            Assert.Equal("20,10", ages(byAge.FindLess(25, false, null, Order.Descending)));
            Assert.Equal("20,40", ages(byAge.FindGreater(10, false, k => k != 30, Order.Ascending)));
            // Unordered gives no order guarantee, so the result is sorted before comparing.
            Assert.Equal("10,30", ages(byAge.FindBetween(10, true, 30, true, k => k != 20, Order.Unordered).OrderBy(p => p.Age)));
            // The same searches with keys given as objects.
            Assert.Equal("10,20", ages(((IIndexScanner<Person>)byAge).FindLess(20, true, Order.Ascending)));
            Assert.Equal("20,30", ages(((IIndexScanner<Person>)byAge).FindBetween(20, true, 30, true, Order.Ascending)));
        }

        [Fact]
        public void StringKeys_FollowTheIndexCulture()
        {
            var names = new[] { "banana", "Apricot", "apple", "Banh", "Ärger", "cherry" };
            var people = new IndexedCollection<Person>(names.Select(n => P(n, "", 0)).ToList());
            var byName = (Index<Person>)people.Indexes.Add(p => p.Name, false, false, CultureInfo.InvariantCulture);
            var typed = (IIndexScanner<Person, string>)byName;

            // The invariant culture orders letters before case and sorts Ä with a. Ordinal order
            // would put the capitalised names first, hence the NotEqual below.
            var expected = names.OrderBy(n => n, StringComparer.InvariantCulture).ToArray();
            Assert.Equal(expected, typed.Keys(Order.Ascending));
            Assert.Equal(new[] { "apple", "Apricot", "Ärger", "banana", "Banh", "cherry" }, expected);
            Assert.NotEqual(names.OrderBy(n => n, StringComparer.Ordinal), typed.Keys(Order.Ascending));

            // Ordering follows the culture, but the prefix match is case-sensitive in these
            // results: "ap" finds apple but not Apricot, and "ban" finds banana but not Banh.
            Assert.Equal("apple", Names(byName.FindStartingWith("ap", null, Order.Ascending)));
            Assert.Equal("Apricot", Names(byName.FindStartingWith("Ap", null, Order.Descending)));
            Assert.Equal("banana", Names(byName.FindStartingWith("ban", null, Order.Unordered)));
            Assert.Equal("", Names(byName.FindStartingWith("d", null, Order.Ascending)));
            // Prefix search is refused with InvalidOperationException on an index whose key is not
            // a string.
            Assert.Throws<InvalidOperationException>(() => ((Index<Person>)people.Indexes.Add(p => p.Age)).FindStartingWith("1", null, Order.Ascending));
        }

        [Fact]
        public void JoinAndGroupJoin()
        {
            var people = new IndexedCollection<Person>(Sample().ToList());
            var byCity = people.Indexes.Add(p => p.City);
            var cities = new IndexedCollection<Person> { P("Hue", "Hue", 1), P("Hanoi", "Hanoi", 2), P("Saigon", "Saigon", 3) };
            var cityByName = cities.Indexes.Add(c => c.City);
            var orders = new[] { Tuple.Create("Hue", 5), Tuple.Create("Hue", 7), Tuple.Create("Vinh", 1), Tuple.Create("Dalat", 9) };

            var withIndex = byCity.Join(cityByName, (p, c) => p.Name + "@" + c.Age, JoinOperator.Equal);
            // Index-to-index join on equal City. Dung (Vinh) has no city row and Saigon has no
            // people, so neither appears.
            Assert.Equal(new[] { "An@2", "Binh@2", "Cuong@1", "Lan@1" }, withIndex.OrderBy(s => s, StringComparer.Ordinal));

            var withSequence = byCity.Join(orders, o => o.Item1, (p, o) => p.Name + ":" + o.Item2, JoinOperator.Equal);
            // The Dalat order matches nobody, while each Hue order pairs with both Cuong and Lan.
            Assert.Equal(new[] { "Cuong:5", "Cuong:7", "Dung:1", "Lan:5", "Lan:7" }, withSequence.OrderBy(s => s, StringComparer.Ordinal));

            var byAge = people.Indexes.Add(p => p.Age);
            var younger = byAge.Join(new[] { 26 }, x => x, (p, x) => p.Name, JoinOperator.Less);
            // JoinOperator.Less keeps people whose Age is below 26: An at 19, and Binh and Dung at
            // 25.
            Assert.Equal(new[] { "An", "Binh", "Dung" }, younger.OrderBy(s => s));
            var olderOrSame = byAge.Join(new[] { 31 }, x => x, (p, x) => p.Name, JoinOperator.GreaterOrEqual);
            Assert.Equal(new[] { "Cuong", "Lan" }, olderOrSame.OrderBy(s => s));

            var perPerson = byCity.GroupJoin(orders, o => o.Item1, (Person p, IEnumerable<Tuple<string, int>> os) => p.Name + "=" + os.Sum(o => o.Item2));
            // Every person gets a group, including an empty one. For example Cuong and Lan each
            // sum the Hue orders, 5 + 7 = 12.
            Assert.Equal(new[] { "An=0", "Binh=0", "Cuong=12", "Dung=1", "Lan=12" }, perPerson.OrderBy(s => s, StringComparer.Ordinal));

            var perOrder = byCity.GroupJoin(orders, o => o.Item1, (IEnumerable<Person> ps, Tuple<string, int> o) => o.Item1 + o.Item2 + "=" + Names(ps.OrderBy(p => p.Name)));
            // Grouped the other way, there is one result per order, and Dalat gets an empty group.
            Assert.Equal(new[] { "Dalat9=", "Hue5=Cuong,Lan", "Hue7=Cuong,Lan", "Vinh1=Dung" }, perOrder.OrderBy(s => s, StringComparer.Ordinal));

            var perCity = cityByName.GroupJoin(byCity, (c, ps) => c.City + "=" + ps.Count());
            // Saigon has no people yet, so its count is 0.
            Assert.Equal(new[] { "Hanoi=2", "Hue=2", "Saigon=0" }, perCity.OrderBy(s => s, StringComparer.Ordinal));

            // The joins follow the collections.
            people.Add(P("Em", "Saigon", 22));
            // Adding Em in Saigon shows up at once in both the join and the group join.
            Assert.Contains("Em@3", withIndex);
            Assert.Contains("Saigon=1", perCity);
        }

        [Fact]
        public void SubindexesAndGroupByKey()
        {
            var people = new IndexedCollection<Person>(Sample().ToList());
            var byCity = people.Indexes.Add(p => p.City);
            // The subindex orders people by Age within each City group of byCity.
            var byAgeInCity = ((Index<Person>)byCity).Subindexes.Add(p => p.Age);

            var groups = byCity.All(Order.Ascending).GroupByKey()
                .Select(g => g.Key + ":" + string.Join(",", g.Subindex(byAgeInCity).All(Order.Descending).Select(p => p.Age)));
            // Cities come in ascending order, and ages within each city in descending order.
            Assert.Equal(new[] { "Hanoi:25,19", "Hue:40,31", "Vinh:25" }, groups);

            // A subindex searched under a query over several keys.
            var notHue = byCity.FindKeys(new[] { "Hanoi", "Vinh" }, Order.Ascending).Subindex(byAgeInCity);
            Assert.Equal("Binh,Dung", Sorted(notHue.Find(25)));
            Assert.Equal("An", Names(notHue.FindLess(25, false, null, Order.Ascending)));
            // Keys are listed per city group in key order (Hanoi 25, 19, then Vinh 25), so the
            // same age can appear more than once.
            Assert.Equal(new[] { 25, 19, 25 }, notHue.Keys(Order.Descending));
            Assert.True(notHue.ContainsKey(19));

            var hue = byCity.Find("Hue").Subindex(byAgeInCity);
            people.Add(P("Em", "Hue", 22));
            people.Single(p => p.Name == "Cuong").Age = 20;
            // The Hue view follows the collection: Em arrives at 22 and Cuong drops to 20, while
            // Lan at 31 stays above 30.
            Assert.Equal("Cuong,Em", Names(hue.FindLess(30, true, null, Order.Ascending)));
            Assert.Equal(new[] { "Hanoi 2", "Hue 3", "Vinh 1" }, byCity.All(Order.Ascending).GroupByKey().Select(g => g.Key + " " + g.Count()));
        }

        [Fact]
        public void IndexesAreFoundAndRemovedByAnEqualKeySelector_AndAUniqueIndexRefusesDuplicates()
        {
            var people = new IndexedCollection<Person>(Sample().ToList());
            // Passing true makes the Name index unique.
            var byName = people.Indexes.Add(p => p.Name, true);
            // Add with an equal selector, even under another parameter name, returns the existing
            // index instead of making a second one.
            Assert.Same(byName, people.Indexes.Add(x => x.Name));
            Assert.Same(byName, people.Indexes.Find(q => q.Name));
            Assert.Equal("Dung", byName.FindSingle("Dung").Name);
            Assert.Null(byName.FindSingle("Nobody"));
            // A second Lan breaks the unique Name index, so the add throws
            // InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => people.Add(P("Lan", "Vinh", 50)));

            // Remove also matches by an equal selector and reports true when it found an index.
            Assert.True(people.Indexes.Remove(y => y.Name));
            Assert.Equal(0, people.Indexes.Count);
            // A selector that constructs a new Tagged is refused with NotSupportedException.
            Assert.Throws<NotSupportedException>(() => people.Indexes.Add(p => new Tagged()));
        }
    }
}
