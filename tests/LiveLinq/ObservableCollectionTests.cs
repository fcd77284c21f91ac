/*
 * Tests ToIndexed, which builds an indexed collection that follows an ObservableCollection through
 * adds, removes, replacements, moves, item property changes and resets. A City index on the copy
 * is checked after the edits. BlockSource raises two events a plain ObservableCollection does not:
 * a Move covering several items, and a Reset with the items left in place.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using C1.LiveLinq;
using C1.WPF.LiveLinq;
using Xunit;
using static WIN_PROJECT.Tests.LiveLinq.People;

namespace WIN_PROJECT.Tests.LiveLinq
{
    public class ObservableCollectionTests
    {
        [Fact]
        public void ToIndexed_FollowsTheObservableCollection()
        {
            var source = new ObservableCollection<Person>(Sample());
            var indexed = source.ToIndexed();
            var byCity = indexed.Indexes.Add(p => p.City);

            // Trace: L,B,C,D,A plus Em; removing Lan gives B,C,D,A,E. Replacing index 0 gives
            // G,C,D,A,E, and Move(0,3) gives C,D,A,G,E. Dung moving to Hue makes Hue hold Cuong,
            // Dung, Em and Giang.
            source.Add(P("Em", "Hue", 22));
            source.RemoveAt(0);                  // Lan
            source[0] = P("Giang", "Hue", 30);   // replaces Binh
            source.Move(0, 3);
            source.Single(p => p.Name == "Dung").City = "Hue";

            Assert.Equal(source.Select(p => p.Name), indexed.Select(p => p.Name));
            Assert.Equal(new[] { "Cuong", "Dung", "Em", "Giang" }, byCity.Find("Hue").Select(p => p.Name).OrderBy(n => n));

            source.Clear();
            Assert.Empty(indexed);
            // After Clear the index has no entries left either.
            Assert.Empty(byCity.All(Order.Ascending));
        }

        // Moves a block at once, as sources other than ObservableCollection may, and raises a bare Reset.
        class BlockSource<T> : ObservableCollection<T>
        {
            public BlockSource(IEnumerable<T> items) : base(items) { }
            /// <summary>
            /// Edits Items directly, so no per-item events fire, then raises one Move with the
            /// whole block, new index to and old index from. Trace MoveBlock(0,2,3) on five items:
            /// removing Lan and Binh leaves C,D,A, and inserting at 3 and 4 gives C,D,A,L,B.
            /// </summary>
            public void MoveBlock(int from, int count, int to)
            {
                var block = Items.Skip(from).Take(count).ToList();
                for (int i = 0; i < count; i++) Items.RemoveAt(from);
                for (int i = 0; i < count; i++) Items.Insert(to + i, block[i]);
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Move, block, to, from));
            }
            public void RaiseReset() { OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset)); }
        }

        [Fact]
        public void ToIndexed_FollowsABlockMovedForward_AndEditsAfterAReset()
        {
            var source = new BlockSource<Person>(Sample());
            var indexed = source.ToIndexed();
            var byCity = indexed.Indexes.Add(p => p.City);

            source.MoveBlock(0, 2, 3);
            Assert.Equal(source.Select(p => p.Name), indexed.Select(p => p.Name));

            // A bare Reset with the items unchanged; the copy must still follow property changes
            // afterwards, so Dung's move to Hue appears in the index with Cuong and Lan.
            source.RaiseReset();
            source.Single(p => p.Name == "Dung").City = "Hue";
            Assert.Equal(new[] { "Cuong", "Dung", "Lan" }, byCity.Find("Hue").Select(p => p.Name).OrderBy(n => n));
        }
    }
}
