/*
 * Stores values in a tree of key/value nodes. Key search, ordering by the comparer and range scans
 * come from RBTreeBase, while this class adds exact lookups, value-only range results and a value
 * enumerator. CreateNode builds RBNode instances, and the casts in TryFind, ProjectValues and the
 * enumerator rely on every node being one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SmartAssembly.Attributes;

namespace C1.LiveLinq.DataStructures
{
    internal sealed class RBTree<TKey, TValue> : RBTreeBase<TKey, TValue>, IEnumerable<TValue>, IValidatable
    {
        protected override RBNodeBase<TKey> CreateNode(TKey key, TValue value)
        {
            return new RBNode<TKey, TValue>(key, value);
        }


        public bool TryFind(TKey key, out TValue value)
        {
            // An out parameter must be assigned on every path, so value starts as default(TValue)
            // and keeps that value when the key is missing.
            value = default(TValue);
            var node = (RBNode<TKey, TValue>)FindNode(key);
            if (node == null)
            {
                return false;
            }
            value = node.Value;
            return true;
        }


        public TValue Find(TKey key)
        {
            TValue value;
            if (!TryFind(key, out value))
            {
                // Unlike TryFind, a missing key is an error here, and the key is formatted into
                // the message.
                throw new KeyNotFoundException(string.Format(EMDataStructures.KeyNotFound, key));
            }
            return value;
        }

        public TValue this[TKey key]
        {
            get { return Find(key); }
        }

        /// <summary>
        /// Comparer&lt;TKey&gt;.Default means keys are ordered by TKey's own comparison.
        /// </summary>
        public RBTree()
            : this(Comparer<TKey>.Default)
        {
        }

        public RBTree(IComparer<TKey> comparer)
            : base(comparer)
        {
        }

        private static IEnumerable<TValue> ProjectValues(IEnumerable<RBNodeBase<TKey>> nodes)
        {
            // Being an iterator, this does no work until the caller enumerates it, and then maps
            // one node to its value at a time.
            foreach (RBNode<TKey, TValue> n in nodes)
            {
                yield return n.Value;
            }
        }

        public IEnumerable<TValue> FindLess(TKey limit, bool inclusive, Func<TKey, bool> keyPredicate, Order order)
        {
            return ProjectValues(FindNodesLess(limit, inclusive, keyPredicate, order));
        }

        public IEnumerable<TValue> FindGreater(TKey limit, bool inclusive, Func<TKey, bool> keyPredicate, Order order)
        {
            return ProjectValues(FindNodesGreater(limit, inclusive, keyPredicate, order));
        }

        public IEnumerable<TValue> FindBetween(TKey min, bool minInclusive, TKey max, bool maxInclusive,
            Func<TKey, bool> keyPredicate, Order order)
        {
            return ProjectValues(FindNodesBetween(min, minInclusive, max, maxInclusive, keyPredicate, order));
        }

        public Enumerator GetEnumerator()
        {
            return new Enumerator(this);
        }

        IEnumerator<TValue> IEnumerable<TValue>.GetEnumerator()
        {
            return GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// A struct enumerator returned by the public GetEnumerator lets foreach over the tree
        /// avoid boxing; copies of it share the same _nodes stack.
        /// </summary>
        public struct Enumerator : IEnumerator<TValue>
        {
            private readonly RBTree<TKey, TValue> _tree;
            private readonly Stack<RBNode<TKey, TValue>> _nodes;
            private TValue _current;

            internal Enumerator(RBTree<TKey, TValue> tree)
            {
                _tree = tree;
                // In a struct constructor every field must be assigned before an instance method
                // such as Reset may be called.
                _current = default(TValue);
                _nodes = new Stack<RBNode<TKey, TValue>>();
                Reset();
            }

            public void Dispose()
            {
            }

            public bool MoveNext()
            {
                if (_nodes.Count == 0)
                {
                    return false;
                }
                // Popping a node and then pushing Left before Right makes the right child the next
                // one visited: for root 5 with children 3 and 8, values come out 5, 8, 3, so the
                // order is depth-first, not sorted by key.
                var node = _nodes.Pop();
                _current = node.Value;
                if (node.Left != null)
                {
                    _nodes.Push(node.Left as RBNode<TKey, TValue>);
                }
                if (node.Right != null)
                {
                    _nodes.Push(node.Right as RBNode<TKey, TValue>);
                }
                return true;
            }

            public void Reset()
            {
                // Restarts from the root; for an empty tree the stack stays empty and MoveNext
                // returns false at once.
                _nodes.Clear();
                if (_tree.Root != null)
                {
                    _nodes.Push(_tree.Root as RBNode<TKey, TValue>);
                }
            }

            public TValue Current
            {
                get { return _current; }
            }

            object IEnumerator.Current
            {
                get { return Current; }
            }
        }

        [DoNotObfuscate]
        internal void Validate()
        {
            throw new InternalException("This code should not called in release!");
        }

        void IValidatable.Validate()
        {
            Validate();
        }
    }
}
