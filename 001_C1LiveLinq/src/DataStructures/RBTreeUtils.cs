/*
 * Walks every node reachable from a tree's Root without recursion, using an explicit stack, in one
 * of three orders: pre-order, left-to-right in-order, or right-to-left in-order. Each method is a
 * lazy iterator, so nodes come out as the caller enumerates. A null Root yields nothing, and a
 * childless root is yielded without allocating a stack.
 */
using System.Collections.Generic;

namespace C1.LiveLinq.DataStructures {
    internal static class RBTreeUtils<TKey> {
        internal interface ITree {
            RBNodeBase<TKey> Root { get; }
        }
        public static IEnumerable<RBNodeBase<TKey>> Nodes(ITree source) {
            if (source.Root != null) {
                if (source.Root.Left == null && source.Root.Right == null) {
                    yield return source.Root;
                    yield break;
                }

                var nodesStack = new Stack<RBNodeBase<TKey>>();
                nodesStack.Push(source.Root);
                while (nodesStack.Count > 0) {
                    var node = nodesStack.Pop();
                    yield return node;
                    // Right is pushed before Left so Left pops first; root A with children B and C
                    // yields A, B, C.
                    if (node.Right != null) { nodesStack.Push(node.Right); }
                    if (node.Left != null) { nodesStack.Push(node.Left); }
                }
            }
        }
        public static IEnumerable<RBNodeBase<TKey>> NodesAscending(ITree source) {
            if (source.Root != null) {
                if (source.Root.Left == null && source.Root.Right == null) {
                    yield return source.Root;
                    yield break;
                }

                var nodesStack = new Stack<RBNodeBase<TKey>>();
                RBNodeBase<TKey> node;

                // Push the root and its whole left spine, so the top of the stack is the leftmost
                // node, the first one yielded.
                for (node = source.Root; node != null; node = node.Left) {
                    nodesStack.Push(node);
                }

                while (nodesStack.Count > 0) {
                    node = nodesStack.Pop();
                    yield return node;
                    // The right subtree follows its parent, so push that subtree's left spine;
                    // root A with left B and right C yields B, A, C.
                    for (node = node.Right; node != null; node = node.Left) {
                        nodesStack.Push(node);
                    }
                }
            }
        }
        public static IEnumerable<RBNodeBase<TKey>> NodesDescending(ITree source) {
            if (source.Root != null) {
                if (source.Root.Left == null && source.Root.Right == null) {
                    yield return source.Root;
                    yield break;
                }

                var nodesStack = new Stack<RBNodeBase<TKey>>();
                RBNodeBase<TKey> node;

                // Mirror of NodesAscending, starting from the right spine; root A with left B and
                // right C yields C, A, B.
                for (node = source.Root; node != null; node = node.Right) {
                    nodesStack.Push(node);
                }

                while (nodesStack.Count > 0) {
                    node = nodesStack.Pop();
                    yield return node;
                    for (node = node.Left; node != null; node = node.Right) {
                        nodesStack.Push(node);
                    }
                }
            }
        }
    }
}
