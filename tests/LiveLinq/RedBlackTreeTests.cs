/*
 * Checks the red-black tree against a SortedSet, through random inserts and deletes and through
 * ascending inserts followed by deletes down to empty. CheckTree confirms a black root, then uses
 * BlackHeight to check key order, no red node with a red child, and equal black heights. It also
 * checks the count, both traversal orders and a height bound.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using C1.LiveLinq;
using C1.LiveLinq.DataStructures;
using Xunit;

namespace WIN_PROJECT.Tests.LiveLinq
{
    // The tree under every index: ordered, and balanced by the red-black rules, through inserts and deletes.
    public class RedBlackTreeTests
    {
        // Checks the rules below the node and returns its black height.
        static int BlackHeight(RBNodeBase<int> node, int? min, int? max)
        {
            // Null children count as black leaves of height 1.
            if (node == null)
                return 1;
            // min and max are exclusive bounds inherited from ancestors and narrowed at each step,
            // so a duplicate or misplaced key fails.
            Assert.True((min == null || node.Key > min) && (max == null || node.Key < max), "keys out of order at " + node.Key);
            if (node.Color == NodeColor.Red)
                Assert.True((node.Left == null || node.Left.Color == NodeColor.Black) && (node.Right == null || node.Right.Color == NodeColor.Black),
                    "red node " + node.Key + " with a red child");
            int left = BlackHeight(node.Left, min, node.Key), right = BlackHeight(node.Right, node.Key, max);
            Assert.True(left == right, "black heights differ under " + node.Key);
            // Example: a lone black node with two null children returns 1 + 1 = 2.
            return left + (node.Color == NodeColor.Black ? 1 : 0);
        }

        static void CheckTree(RBTree<int, string> tree, SortedSet<int> expected)
        {
            Assert.True(tree.Root == null || tree.Root.Color == NodeColor.Black);
            int height = BlackHeight(tree.Root, null, null);
            Assert.Equal(expected.Count, tree.Count);
            Assert.Equal(expected, tree.Nodes(Order.Ascending).Select(n => n.Key));
            Assert.Equal(expected.Reverse(), tree.Nodes(Order.Descending).Select(n => n.Key));
            // Balanced: the black height bounds the depth, so it is at most about log2 of the count.
            Assert.True(height <= 2 + 2 * Math.Log(expected.Count + 1, 2));
        }

        [Fact]
        public void StaysOrderedAndBalanced_ThroughInsertsAndDeletes()
        {
            // A fixed seed makes the key sequence repeatable.
            var random = new Random(16);
            var tree = new RBTree<int, string>();
            var expected = new SortedSet<int>();
            for (int i = 0; i < 600; i++)
            {
                int key = random.Next(300);
                bool isNew;
                // Keys come from 0 to 299 over 600 steps, so repeats are common; isNew must agree
                // with whether the SortedSet found the key new.
                var node = (RBNode<int, string>)tree.FindOrCreateNode(key, out isNew);
                Assert.Equal(expected.Add(key), isNew);
                node.Value = "v" + key;
                // Every third step also removes a random key, which may be absent; the tree's
                // result must match the set's.
                if (i % 3 == 0)
                {
                    int gone = random.Next(300);
                    Assert.Equal(expected.Remove(gone), tree.Remove(gone));
                }
                if (i % 50 == 0)
                    CheckTree(tree, expected);
            }
            CheckTree(tree, expected);
            // Each surviving key still maps to the value stored at insert, "v" plus the key.
            Assert.All(expected, k => Assert.Equal("v" + k, tree[k]));

            // Ascending inserts, the worst order for an unbalanced tree, then deletes down to empty.
            tree = new RBTree<int, string>();
            expected.Clear();
            for (int k = 0; k < 1000; k++) { tree.FindOrCreateNode(k); expected.Add(k); }
            CheckTree(tree, expected);
            // Deleting the even keys leaves 500; the next loop removes the rest, leaving the root
            // null.
            foreach (var k in Enumerable.Range(0, 1000).Where(k => k % 2 == 0)) { tree.Remove(k); expected.Remove(k); }
            CheckTree(tree, expected);
            foreach (var k in expected.ToList()) { tree.Remove(k); expected.Remove(k); }
            CheckTree(tree, expected);
            Assert.Null(tree.Root);
        }
    }
}
