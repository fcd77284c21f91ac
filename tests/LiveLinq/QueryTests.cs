using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using C1.LiveLinq;
using C1.LiveLinq.Collections;
using Xunit;

namespace WIN_PROJECT.Tests.LiveLinq
{
    // LINQ over an indexed collection: each query gives what LINQ to objects gives over the same items, and the optimizer's
    // choice shows in how many keys it reads from the items (an index scan reads none).
    public class QueryTests
    {
        public class Resident : INotifyPropertyChanged
        {
            [ThreadStatic] public static int KeyReads;
            string _city;
            int _age;

            public string Name { get; set; }
            public string City { get { KeyReads++; return _city; } set { _city = value; Changed("City"); } }
            public int Age { get { KeyReads++; return _age; } set { _age = value; Changed("Age"); } }
            public DateTime Born { get; set; }
            public int? Score { get; set; }
            public event PropertyChangedEventHandler PropertyChanged;
            void Changed(string property) { PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property)); }
            public override string ToString() { return Name; }
        }

        static readonly string[] Cities = { "Hue", "Hanoi", "Vinh", "Hai Phong", "Da Nang" };

        static IndexedCollection<Resident> Residents(bool indexed = true)
        {
            var residents = new IndexedCollection<Resident>(Enumerable.Range(0, 60).Select(i => new Resident
            {
                Name = "R" + i.ToString("00"), City = Cities[i % 5], Age = 18 + i * 7 % 50, Born = new DateTime(1960 + i % 30, 1 + i % 12, 1),
                Score = i % 4 == 0 ? (int?)null : i % 9,
            }).ToList());
            if (indexed)
            {
                residents.Indexes.Add(r => r.Age);
                residents.Indexes.Add(r => r.City);
                residents.Indexes.Add(r => r.Born);
                residents.Indexes.Add(r => r.Score);
            }
            return residents;
        }

        static string Names(IEnumerable<Resident> residents) { return string.Join(",", residents.Select(r => r.Name).OrderBy(n => n)); }

        // The query's items as a set, checked against LINQ to objects; returns the keys it read from the items.
        static int Run(IndexedCollection<Resident> residents, Expression<Func<Resident, bool>> predicate)
        {
            var expected = Names(residents.ToList().Where(predicate.Compile()));
            Resident.KeyReads = 0;
            var found = residents.Where(predicate).ToList();
            int reads = Resident.KeyReads;
            Assert.Equal(expected, Names(found));
            return reads;
        }

        [Fact]
        public void IndexScans_AnswerKeysRangesPrefixesListsAndUnions_AsLinqDoes()
        {
            var residents = Residents();
            int limit = 40;
            var ages = new List<int> { 25, 32, 60 };
            Assert.Equal(0, Run(residents, r => r.Age == 32));
            Assert.Equal(0, Run(residents, r => 32 == r.Age));
            Assert.Equal(0, Run(residents, r => r.Age > limit));
            Assert.Equal(0, Run(residents, r => r.Age >= 30 && r.Age < 45));             // two rays become one range
            Assert.Equal(0, Run(residents, r => r.Age < 25 || r.Age > 60));               // union of two ranges
            Assert.Equal(0, Run(residents, r => r.Age < 50 || r.Age >= 30));              // ranges that meet: the whole index
            Assert.Equal(0, Run(residents, r => r.Age == 20 || r.Age == 32 || r.Age == 44));
            Assert.Equal(0, Run(residents, r => r.City.StartsWith("H")));
            Assert.Equal(0, Run(residents, r => r.City.StartsWith("H") || r.City.StartsWith("V")));
            Assert.Equal(0, Run(residents, r => ages.Contains(r.Age)));
            Assert.Equal(0, Run(residents, r => r.Age > 30 && ages.Contains(r.Age)));
            Assert.Equal(0, Run(residents, r => r.Born.Year == 1970));                   // a year is a range of dates
            Assert.Equal(0, Run(residents, r => r.Born.Year <= 1965 || r.Born.Year > 1985));
            // A comparison with null is false: a range of a nullable key leaves out the null keys the index holds.
            Assert.Equal(0, Run(residents, r => r.Score < 3));
            Assert.Equal(0, Run(residents, r => r.Score < 7 || r.Score > 2));
            Assert.Equal(0, Run(residents, r => r.Score == null));

            // The query follows the collection: a new item, a removed one and a changed key.
            var query = residents.Where(r => r.Age > 60);
            residents.Add(new Resident { Name = "R60", City = "Hue", Age = 66 });
            residents.RemoveAt(residents.IndexOf(residents.First(r => r.Age == 67)));
            residents[0].Age = 61;
            Assert.Equal(Names(residents.ToList().Where(r => r.Age > 60)), Names(query));
        }

        [Fact]
        public void Union_OfKeyListsOnTwoIndexes_FindsTheItemsOfBoth()
        {
            var residents = Residents();
            residents.Indexes.Add(r => r.Name);
            Run(residents, r => (r.City == "Vinh" || r.City == "Hue") || (r.Name == "R01" || r.Name == "R03"));
        }

        [Fact]
        public void ConditionsAnIndexCannotServe_AreTestedOnTheItemsTheIndexFound_OrOnAll()
        {
            var residents = Residents();
            var ages = new List<int> { 25, 32, 60 };
            // The second condition is tested on the items the first one's index found (12 in Hue), or those of a list of keys.
            Assert.Equal(12, Run(residents, r => r.City == "Hue" && r.Age > 30));
            Assert.InRange(Run(residents, r => ages.Contains(r.Age) && r.Age > 30), 1, 59);
            Assert.InRange(Run(residents, r => (r.Age == 20 || r.Age == 32) && r.Age > 25), 1, 59);
            Assert.Equal(0, Run(residents, r => (r.Age > 30 && r.Age != 40) || r.Age == 40));
            // No index fits: every item is read.
            Assert.Equal(60, Run(residents, r => r.Age + 1 == 33));
            Assert.InRange(Run(residents, r => r.Age > 30 || r.City == "Hue"), 60, 120);
            Assert.InRange(Run(Residents(false), r => r.Age > 30 && r.City == "Hue"), 60, 120);
        }

        [Fact]
        public void OrderByThenBy_AsLinq_AndAnIndexScanNeedsNoSort()
        {
            var residents = Residents();
            var plain = residents.ToList();

            var query = from r in residents where r.City == "Hue" || r.City == "Vinh" orderby r.City descending, r.Age, r.Name select r.Name;
            Assert.Equal(from r in plain where r.City == "Hue" || r.City == "Vinh" orderby r.City descending, r.Age, r.Name select r.Name, query);
            Assert.Equal(plain.OrderBy(r => r.Age).ThenByDescending(r => r.Name).Select(r => r.Name),
                residents.OrderBy(r => r.Age).ThenByDescending(r => r.Name).Select(r => r.Name));
            Assert.Equal(plain.OrderBy(r => r.Name).Where(r => r.Age < 30).Select(r => r.Name),
                residents.OrderBy(r => r.Name).Where(r => r.Age < 30).Select(r => r.Name));

            // Filtered by the key it is sorted by: the index scan returns the items in order, none is read.
            Resident.KeyReads = 0;
            var byAge = residents.Where(r => r.Age > 50).OrderByDescending(r => r.Age).ToList();
            Assert.Equal(0, Resident.KeyReads);
            Assert.Equal(plain.Where(r => r.Age > 50).OrderByDescending(r => r.Age).Select(r => r.Age), byAge.Select(r => r.Age));
        }

        [Fact]
        public void GroupBy_AsLinq_ThroughTheIndexesOfItsKeys()
        {
            var residents = Residents();
            var plain = residents.ToList();
            Func<IEnumerable<IGrouping<string, Resident>>, string> groups = gs => string.Join(";", gs.Select(g => g.Key + ":" + Names(g)));

            Resident.KeyReads = 0;
            var byCity = residents.GroupBy(r => r.City).ToList();
            Assert.Equal(0, Resident.KeyReads);
            Assert.Equal(groups(plain.GroupBy(r => r.City).OrderBy(g => g.Key)), groups(byCity.OrderBy(g => g.Key)));

            // Sorted by the key: the groups come in the index's order.
            Resident.KeyReads = 0;
            var sorted = (from r in residents group r.Name by r.City into g orderby g.Key descending select g.Key + g.Count()).ToList();
            Assert.Equal(0, Resident.KeyReads);
            Assert.Equal(from r in plain group r.Name by r.City into g orderby g.Key descending select g.Key + g.Count(), sorted);

            // A key of two values, sorted by both: the second is grouped without an index and sorted as keys.
            Assert.Equal(from r in plain group r by new { r.Age, r.City } into g orderby g.Key.Age, g.Key.City descending select g.Key + Names(g),
                from r in residents group r by new { r.Age, r.City } into g orderby g.Key.Age, g.Key.City descending select g.Key + Names(g));
            Assert.Equal(from r in plain where r.Age > 40 group r by r.Name.Length into g orderby g.Key select g.Key + Names(g),
                from r in residents where r.Age > 40 group r by r.Name.Length into g orderby g.Key select g.Key + Names(g));
            // Sorted by something else than the key, over two filters that become one.
            Assert.Equal(from r in plain where r.Age > 22 where r.Age < 50 group r by r.City into g orderby g.Count(), g.Key select g.Key + g.Count(),
                from r in residents where r.Age > 22 where r.Age < 50 group r by r.City into g orderby g.Count(), g.Key select g.Key + g.Count());
        }

        [Fact]
        public void GroupJoin_AsLinq_WithOrWithoutIndexes_AndInKeyOrder()
        {
            foreach (var indexed in new[] { true, false })
            {
                var residents = Residents(indexed);
                var plain = residents.ToList();
                var friends = Residents(indexed);
                var plainFriends = friends.ToList();

                Assert.Equal(from r in plain join f in plainFriends on r.Age equals f.Age into same orderby r.Name select r.Name + Names(same),
                    from r in residents join f in friends on r.Age equals f.Age into same orderby r.Name select r.Name + Names(same));
                Assert.Equal(from r in plain join f in plainFriends on r.Age equals f.Age into same orderby r.Age descending select r.Age + ":" + same.Count(),
                    from r in residents join f in friends on r.Age equals f.Age into same orderby r.Age descending select r.Age + ":" + same.Count());
                Assert.Equal(from r in plain join f in plainFriends on r.City equals f.City into same select r.Name + same.Count(),
                    (from r in residents join f in plainFriends on r.City equals f.City into same select new { r.Name, n = same.Count() })
                        .OrderBy(x => x.Name).Select(x => x.Name + x.n));
            }
        }
    }
}
