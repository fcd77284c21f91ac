using System;
using System.Collections.Generic;
using System.Linq;
using C1.LiveLinq.Comparers;
using C1.LiveLinq.DataStructures;

namespace C1.LiveLinq
{
    using SmartAssembly.Attributes;

    [DoNotObfuscate, DoNotPrune]
    internal static class Algorithms
    {
        public static void QuickSort<T>(this IList<T> list)
        {
            list.QuickSort(Comparer<T>.Default);
        }

        public static void QuickSort<T>(this IList<T> list, IComparer<T> comparer)
        {
            Argument.NotNull(list, "list");
            Argument.NotNull(comparer, "comparer");
            // Lists of zero or one item are already sorted; this also keeps right from being -1.
            if (list.Count < 2)
                return;
            
            list.QuickSort(comparer, 0, list.Count - 1);
        }

        internal static void QuickSort<T>(this IList<T> list, IComparer<T> comparer, int left, int right)
        {
            // If only one line of data was passed in, there's no work to do.
            if (left == right) return;
            T pivot;
            int l = left;
            int r = right;
            
            // Calculate the midpoint.
            // Note that using (left+right)/2 may cause an overflow.
            pivot = list[left + ((right - left) >> 1)];
            
            while (l < r)
            {
                // Both scans stop on an item equal to the pivot, and the pivot value lies in the
                // range, which keeps them in bounds. Equal items get swapped too, so the sort does
                // not keep their original order.
                while (comparer.Compare(list[l], pivot) < 0)
                    l++;
                while (comparer.Compare(list[r], pivot) > 0)
                    r--;

                if (l <= r)
                {
                    T tmp = list[l];
                    list[l] = list[r];
                    list[r] = tmp;
                    // inc/dec since they're now sorted and we shouldn't check them again.
                    r--;
                    l++;
                }
            }

            // Recurse only on parts that still hold at least two items.
            if (left < r)
                list.QuickSort(comparer, left, r);
            
            if (l < right)
                list.QuickSort(comparer, l, right);
        }

        static void ToSortedArray<T>(this IEnumerable<T> sequence, IComparer<T> comparer, out T[] array, out int count)
        {
            // Callers bound their loops by count, not by array.Length.
            var buffer = new Buffer<T>(sequence);
            buffer.Sort(comparer);
            array = buffer.Items;
            count = buffer.Count;
        }

        internal static int BinarySearchForInsert<T>(this T[] array, int startAt, int count, IComparer<T> comparer, T item)
        {
            int index = array.BinarySearch(startAt, count, comparer, item);
            if (index < 0)
                index = ~index; // insert at newly returned position.
            return index;
        }

        internal static int BinarySearch<T>(this T[] array, int startAt, int count, IComparer<T> comparer, T item)
        {
            // An empty range yields the complement of startAt, so an insert goes at startAt.
            if (count < 1)
                return ~startAt;
            
            int lo = startAt;
            int hi = startAt + count - 1;

            // Check the last element first, so an item past the end returns at once with the
            // append position. With startAt 0 and count 5 that is ~5, which is -6.
            int compareResult = comparer.Compare(item, array[hi]);
            if (compareResult > 0)
                return ~(hi + 1);                

            do
            {
                int i = lo + ((hi - lo) >> 1);
                compareResult = comparer.Compare(item, array[i]);

                // With duplicate keys this may be any of the equal items, not the one with the
                // lowest index.
                if (compareResult == 0)
                    return i;

                if (compareResult > 0)
                    lo = i + 1;
                else
                    hi = i - 1;

            } while (lo <= hi);

            // A miss returns the bitwise complement of the insertion point, as Array.BinarySearch
            // does, so the result is always negative here.
            return ~lo;
        }

        internal static int BinarySearchForInsert<T>(this IList<T> list, T item)
        {
            return list.BinarySearchForInsert(Comparer<T>.Default, item);
        }

        [DoNotObfuscate, DoNotPrune]
        internal static int BinarySearchForInsert<T>(this IList<T> list, IComparer<T> comparer, T item)
        {
            return list.BinarySearchForInsert(0, list.Count, comparer, item);
        }
        
        internal static int BinarySearchForInsert<T>(this IList<T> list, int startAt, int count, IComparer<T> comparer, T item)
        {
            int index = list.BinarySearch(startAt, count, comparer, item);

            // When the key already exists, this is the position of one equal item, so an insert
            // lands inside the run of equals, not necessarily after it.
            if (index < 0)
                index = ~index; // insert at newly returned position.
            
            return index;
        }

        [DoNotObfuscate, DoNotPrune]
        internal static int BinarySearch<T, TKey>(this IList<T> list, TKey key, Func<T, TKey> keySelector)
        {
            var comparer = Comparer<TKey>.Default;
            // The key is the left operand, matching the sign rule of the delegate overload.
            return BinarySearch(list, 0, list.Count, x => comparer.Compare(key, keySelector(x)));
        }

        internal static int BinarySearch<T>(this IList<T> list, IComparer<T> comparer, T item)
        {
            return list.BinarySearch(0, list.Count, comparer, item);
        }

        /// <summary>
        /// This function works on items with duplicate keys, but it always returns the first found index.
        /// </summary>
        internal static int BinarySearch<T>(this IList<T> list, int startAt, int count, IComparer<T> comparer, T item)
        {
            return list.BinarySearch(startAt, count, x => comparer.Compare(item, x));
        }

        /// <summary>
        /// compare(x) must return the sign of the sought key relative to x, and the range must be
        /// sorted consistently with it; a positive result moves the search to the right half.
        /// </summary>
        internal static int BinarySearch<T>(this IList<T> list, int startAt, int count, Func<T, int> compare)
        {
            if (count < 1)
                return ~startAt;

            int lo = startAt;
            int hi = startAt + count - 1;

            int compareResult = compare(list[hi]);
            if (compareResult > 0)
                return ~(hi + 1);

            do
            {
                int i = lo + ((hi - lo) >> 1);
                compareResult = compare(list[i]);

                if (compareResult == 0)
                    return i;

                if (compareResult > 0)
                    lo = i + 1;
                else
                    hi = i - 1;

            } while (lo <= hi);

            return ~lo;
        }

        /// <summary>
        /// This method returns an index to any item in the sorted list with the given key if does exist, or -1 if not.
        /// </summary>
        /// <typeparam name="T">The item type.</typeparam>
        /// <param name="list">The list, which must be sorted by key.</param>
        /// <param name="comparer">Compares keys.</param>
        /// <param name="item">An item that is a key.</param>
        /// <returns></returns>
        internal static int BinarySearchWithNonUniqueKeys<T>(this IList<T> list, IComparer<T> comparer, T item)
        {
            return list.BinarySearchWithNonUniqueKeys(0, list.Count, comparer, item);
        }

        /// <summary>
        /// This method returns an index to any item in the sorted list with the given key if does exist, or -1 if not.
        /// </summary>
        /// <typeparam name="T">The item type.</typeparam>
        /// <param name="list">The list, which must be sorted by key.</param>
        /// <param name="startAt">The index desired to start.</param>
        /// <param name="count">The number of positions to search.</param>
        /// <param name="comparer">Compares keys.</param>
        /// <param name="item">An item that is a key.</param>
        /// <returns></returns>
        internal static int BinarySearchWithNonUniqueKeys<T>(this IList<T> list, int startAt, int count, IComparer<T> comparer, T item)
        {
            return list.BinarySearchWithNonUniqueKeys(startAt, count, comparer, item, EqualityComparer<T>.Default);
        }

        /// <summary>
        /// This method returns an the index to any item in the sorted list with the given key if does exist, or -1 if not.
        /// </summary>
        /// <typeparam name="T">The item type.</typeparam>
        /// <param name="list">The list, which must be sorted by key.</param>
        /// <param name="startAt">The index desired to start.</param>
        /// <param name="count">The number of positions to search.</param>
        /// <param name="comparer">Compares keys.</param>
        /// <param name="item">An item that is a key.</param>
        /// <param name="equalityComparer">Compares items to find an equal one.</param>
        /// <returns></returns>
        internal static int BinarySearchWithNonUniqueKeys<T>(this IList<T> list, int startAt, int count, IComparer<T> comparer, T item, IEqualityComparer<T> equalityComparer)
        {
            int i = list.BinarySearch(startAt, count, comparer, item);
            // Unlike BinarySearch, a miss here returns -1, not the complemented insertion point.
            if (i < 0)
                return -1;
            // Equal keys may sit on both sides of the hit. Scan forward first, starting at the hit
            // itself, then backward from i - 1, stopping at the range bounds or the first
            // different key. The cost grows with the length of the equal-key run.
            int j = i;
            do
            {
                if (equalityComparer.Equals(list[j], item))
                    return j;
                j++;
            } while (j < startAt + count && comparer.Compare(list[j], item) == 0);
            j = i - 1;
            while (j >= startAt && comparer.Compare(list[j], item) == 0)
            {
                if (equalityComparer.Equals(list[j], item))
                    return j;
                j--;
            }
            return -1;
        }

        /// <summary>
        /// Sort the items of a list after a change in one item has been done.
        /// Warning: Works only if the list is already sorted, and the item is in its position, or bigger than the item on its left, and less than its right.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        /// <param name="ordinal"></param>
        /// <param name="comparer"></param>
        /// <returns></returns>
        internal static int FixPositionOfOrderedList<T>(this IList<T> list, int ordinal, IComparer<T> comparer)
        {
            var item = list[ordinal];
            // Leave the item where it is when it still lies between its neighbours; being equal to
            // a neighbour counts as in order.
            if (ordinal == 0 || comparer.Compare(item, list[ordinal - 1]) >= 0)
            {
                if (ordinal == list.Count - 1 || comparer.Compare(item, list[ordinal + 1]) <= 0)
                {
                    return ordinal; // it is already fixed.
                }
            }
            // Remove the item first so the binary search runs over a list that is sorted without
            // the stale entry. The returned value is the item's new index.
            list.RemoveAt(ordinal);
            ordinal = list.BinarySearchForInsert(comparer, item);
            list.Insert(ordinal, item);
            return ordinal;
        }

        #region Merge
        
        public static IEnumerable<TResult> MergeJoin<T1, T2, TKey, TResult>(this IEnumerable<T1> source1, IEnumerable<T2> source2, Func<T1, TKey> keySelector1, Func<T2, TKey> keySelector2, IComparer<TKey> keyComparer, bool ascending, Func<T1, T2, TResult> resultSelector)
        {
            var itemComparer1 = keyComparer.Project(keySelector1);
            var itemComparer2 = keyComparer.Project(keySelector2);
            if (ascending)
                return source1.SequenceMergeJoinAscending(keySelector1, itemComparer1, source2, keySelector2, itemComparer2, keyComparer, resultSelector);
            else
                return source1.SequenceMergeJoinDescending(keySelector1, itemComparer1, source2, keySelector2, itemComparer2, keyComparer, resultSelector);
        }

        static IEnumerable<TResult> SequenceMergeJoinAscending<T1, T2, TKey, TResult>(this IEnumerable<T1> source1, Func<T1, TKey> keySelector1, IComparer<T1> itemComparer1, IEnumerable<T2> source2, Func<T2, TKey> keySelector2, IComparer<T2> itemComparer2, IComparer<TKey> keyComparer, Func<T1, T2, TResult> resultSelector)
        {
            T1[] items1;
            int itemCount1;
            // Because this is an iterator, both sources are read and sorted in full when
            // enumeration starts, not at the call.
            source1.ToSortedArray(itemComparer1, out items1, out itemCount1);
            T2[] items2;
            int itemCount2;
            source2.ToSortedArray(itemComparer2, out items2, out itemCount2);

            if (itemCount1 == 0 || itemCount2 == 0)
                yield break;

            int i = 0, j = 0;
            do
            {
                var outKey = keySelector1(items1[i]);
                var inKey = keySelector2(items2[j]);
                int cmp = keyComparer.Compare(outKey, inKey);
                // Advance whichever side holds the smaller key until the keys match. Running off
                // the end of either array ends the join, since no later pair can match.
                while (cmp != 0)
                {
                    if (cmp < 0)
                    {
                        if (++i >= itemCount1)
                            yield break;
                        outKey = keySelector1(items1[i]);
                    }
                    else
                    {
                        if (++j >= itemCount2)
                            yield break;
                        inKey = keySelector2(items2[j]);
                    }
                    cmp = keyComparer.Compare(outKey, inKey);
                }
                // Only jj walks the run of equal keys in items2, while j stays at the run's start,
                // so the next items1 entry with the same key pairs with the whole run again.
                // Source1 keys [1,2,2] and source2 keys [2,2,3] give 2 x 2 = 4 results, and
                // unmatched keys give none.
                int jj = j;
                do
                {
                    yield return resultSelector(items1[i], items2[jj]);
                    if (++jj >= itemCount2) break;
                    
                    inKey = keySelector2(items2[jj]);
                    
                } while (keyComparer.Compare(outKey, inKey) == 0);

                ++i;

            } while (i < itemCount1);
        }

        static IEnumerable<TResult> SequenceMergeJoinDescending<T1, T2, TKey, TResult>(this IEnumerable<T1> source1, Func<T1, TKey> keySelector1, IComparer<T1> itemComparer1, IEnumerable<T2> source2, Func<T2, TKey> keySelector2, IComparer<T2> itemComparer2, IComparer<TKey> keyComparer, Func<T1, T2, TResult> resultSelector)
        {
            T1[] items1;
            int itemCount1;
            source1.ToSortedArray(itemComparer1, out items1, out itemCount1);
            T2[] items2;
            int itemCount2;
            source2.ToSortedArray(itemComparer2, out items2, out itemCount2);

            if (itemCount1 == 0 || itemCount2 == 0)
                yield break;

            int i = itemCount1 - 1, j = itemCount2 - 1;
            do
            {
                var outKey = keySelector1(items1[i]);
                var inKey = keySelector2(items2[j]);
                int cmp = keyComparer.Compare(outKey, inKey);
                while (cmp != 0)
                {
                    if (cmp > 0)
                    {
                        if (--i < 0)
                            yield break;

                        outKey = keySelector1(items1[i]);
                    }
                    else
                    {
                        if (--j < 0)
                            yield break;

                        inKey = keySelector2(items2[j]);
                    }
                    cmp = keyComparer.Compare(outKey, inKey);
                }
                // This mirrors the ascending walk. Both arrays are read from their ends, so keys
                // come out largest first and items within a key run come out in reverse array
                // order.
                int jj = j;
                do
                {
                    yield return resultSelector(items1[i], items2[jj]);
                    if (--jj < 0) break;
                    
                    inKey = keySelector2(items2[jj]);
                    
                } while (keyComparer.Compare(outKey, inKey) == 0);
                
                --i;

            } while (0 <= i);
        }
        #endregion

        #region Group Join/Group By

        /// <summary>
        /// Groups the items of a sequence by key, using an ordered tree to collect the items of each key.
        /// </summary>
        /// <typeparam name="TKey"></typeparam>
        /// <typeparam name="TElement"></typeparam>
        /// <typeparam name="TSource"></typeparam>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="source"></param>
        /// <param name="keySelector"></param>
        /// <param name="elementSelector"></param>
        /// <param name="order"></param>
        /// <param name="keyComparer"></param>
        /// <param name="resultSelector"></param>
        /// <returns></returns>
        public static IEnumerable<TResult> RBGroupBy<TKey, TElement, TSource, TResult>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, Func<TSource, TElement> elementSelector, Order order, IComparer<TKey> keyComparer, Func<TKey, IEnumerable<TElement>, TResult> resultSelector)
        {
            // These checks sit outside the iterator so that a null argument throws at the call
            // rather than at first enumeration.
            Argument.NotNull(source, "source");
            Argument.NotNull(keySelector, "keySelector");
            Argument.NotNull(elementSelector, "elementSelector");

            return source.RBGroupByIterator(keySelector, elementSelector, order, keyComparer, resultSelector);
        }

        static IEnumerable<TResult> RBGroupByIterator<TKey, TElement, TSource, TResult>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, Func<TSource, TElement> elementSelector, Order order, IComparer<TKey> keyComparer, Func<TKey, IEnumerable<TElement>, TResult> resultSelector)
        {
            var tree = new RBTree<TKey, List<TElement>>(keyComparer);
            foreach (var item in source)
            {
                // A node whose Value is still null has just been created, so its list is made
                // here. Elements join their key's list in source order.
                var node = tree.FindOrCreateNode(keySelector(item)) as RBNode<TKey, List<TElement>>;
                if (node.Value == null)
                    node.Value = new List<TElement>();
                node.Value.Add(elementSelector(item));
            }

            // The whole source is consumed before the first group is returned. Groups come out in
            // the key order chosen by order.
            foreach (RBNode<TKey, List<TElement>> node in tree.Nodes(order))
            {
                yield return resultSelector(node.Key, node.Value);
            }
        }

        public static IEnumerable<TResult> RBGroupMergeJoin<T1, T2, TKey, TResult>(this IEnumerable<T1> source1, IEnumerable<T2> source2, Func<T1, TKey> keySelector1, Func<T2, TKey> keySelector2, IComparer<TKey> keyComparer, bool ascending, Func<T1, IEnumerable<T2>, TResult> resultSelector)
        {
            var tree1 = ToListTree(keyComparer, source1, keySelector1);
            var tree2 = ToListTree(keyComparer, source2, keySelector2);
            var emptyItem2Source = Enumerable.Empty<T2>();
            // Each source1 item yields exactly one result, paired with all source2 items of the
            // same key.
            foreach (var nodes in tree1.LeftMergeJoinNodes(tree2, ascending))
            {
                var node1 = nodes.Node1 as RBNode<TKey, List<T1>>;
                // With no match in tree2 the item gets an empty sequence, never null. The one
                // empty instance, and the same List for a given key, are shared across results.
                var item2Source = nodes.Node2 == null ? emptyItem2Source : (nodes.Node2 as RBNode<TKey, List<T2>>).Value;
                for (int i = 0; i < node1.Value.Count; i++)
                {
                    yield return resultSelector(node1.Value[i], item2Source);
                }
            }
        }

        /// <summary>
        /// Merge a sequence of items into a correspondant tree, grouping items with the same key as lists.
        /// </summary>
        /// <typeparam name="TKey">The key type.</typeparam>
        /// <typeparam name="T1">The item type.</typeparam>
        /// <param name="keyComparer">The key comparer.</param>
        /// <param name="source">The items.</param>
        /// <param name="keySelector">A function that gets item's key.</param>
        /// <returns>A tree of items grouped by key.</returns>
        static RBTree<TKey, List<T1>> ToListTree<TKey, T1>(IComparer<TKey> keyComparer, IEnumerable<T1> source, Func<T1, TKey> keySelector)
        {
            var tree = new RBTree<TKey, List<T1>>(keyComparer);
            foreach (var item in source)
            {
                var node = tree.FindOrCreateNode(keySelector(item)) as RBNode<TKey, List<T1>>;
                if (node.Value == null)
                    node.Value = new List<T1>();
                node.Value.Add(item);
            }
            return tree;
        }
        #endregion
    }
}
