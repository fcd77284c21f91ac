/*
 * Implements the tree behind each red-black index and the query and join objects it returns.
 * TreeBase files items in key nodes of a balanced tree and also keeps a map from each item to the
 * key it was filed under, so a modify or remove can find the old node after the item's key has
 * changed. Query methods return objects that walk nodes only when enumerated, and each query also
 * carries, through SearchedBy, the same search written as a call on a scanner. Joins choose a
 * strategy at enumeration time from tree sizes and key hash codes: one-node shortcuts, a merge of
 * two trees, a tree-guided merge, nested loops, or a sorted scan for range joins.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using C1.LiveLinq.DataStructures;
using C1.LiveLinq.Indexing.Search;
using SmartAssembly.Attributes;
using C1.LiveLinq.Comparers;
using C1.LiveLinq.Expressions;
using System.Linq.Expressions;

namespace C1.LiveLinq.Indexing.RedBlack
{
    // This part of RBIndex contains query classes.
    partial class RBIndex<T>
    {
        #region Common query class

        /// <summary>
        /// Base of the queries that read one tree; ParentScanner exposes that tree.
        /// </summary>
        private abstract class QueryBase<TKey> : IndexQuery<T, TKey>
        {
            protected readonly TreeBase<TKey> _tree;

            protected QueryBase(TreeBase<TKey> tree)
            {
                _tree = tree;
            }

            internal override IIndexScanner<T, TKey> ParentScanner
            {
                get { return _tree; }
            }
        }

        #endregion

        #region Common tree class

        /// <summary>
        /// Red-black tree of key nodes. It handles key selection, change processing, the item map,
        /// subindex upkeep and all queries; the index kind supplies node storage through AddItem
        /// and RemoveItem.
        /// </summary>
        private abstract class TreeBase<TKey> : RBTreeBase<TKey, T>, IIndexRBTree, IInternalIndexScanner<T, TKey>, IValidatable
        {
            #region Fields
            /// <summary>
            /// Maps each added item to the key it was filed under and decides membership. Modify
            /// and Remove look up the old key here, because the item's current key may differ, and
            /// ItemCount is the size of this map. Adding an item that is already present makes
            /// Dictionary.Add throw.
            /// </summary>
            private Dictionary<T, TKey> _keys = new Dictionary<T, TKey>();
            public readonly IRBIndex<TKey> Owner;
            /// <summary>
            /// Null for a root index tree. For a subindex tree it is the parent-tree node whose
            /// items this tree splits further.
            /// </summary>
            private readonly INode ParentNode;
            #endregion

            #region Construction

            protected TreeBase(IRBIndex<TKey> definition, INode parentNode)
                : base(definition.KeyComparer)
            {
                Owner = definition;
                ParentNode = parentNode;
            }

            #endregion

            #region Node operations

            protected abstract void AddItem(NodeBase node, T item);

            protected abstract bool RemoveItem(NodeBase node, T item, TKey key);

            #endregion

            #region  Base class overrides

            /// <summary>
            /// Wraps the arguments in JoinOptions so every caller goes through the same strategy
            /// choice below.
            /// </summary>
            public IEnumerable<TResult> Join<TSource, TResult>(IIndexScanner<TSource, TKey> secondIndex,
                Func<T, TSource, TResult> resultSelector, JoinOperator op)
            {
                Argument.NotNull(secondIndex, "secondIndex");
                Argument.NotNull(resultSelector, "resultSelector");
                var options = new JoinOptions<T, TSource, TResult>(resultSelector, op);
                return Join(secondIndex, options);
            }

            /// <summary>
            /// The fast index-to-index equi-join needs the other side to be a red-black tree with
            /// the same key type. For string keys the locales must also match, because tree order
            /// depends on the locale comparer. An index is first unwrapped to its tree. Anything
            /// else falls back to joining with the other side's items as a plain sequence, asking
            /// for key order only when its algorithm can give ordered output.
            /// </summary>
            public IOrderedSequence<TResult> Join<TSource, TResult>(IIndexScanner<TSource, TKey> secondIndex, JoinOptions<T, TSource, TResult> options)
            {
                if (options.Operator == JoinOperator.Equality && (typeof(TKey) != typeof(string) || Owner.Locale == secondIndex.Definition.Locale))
                {
                    var treeIndex = secondIndex as RBIndex<TSource>.TreeIndexBase<TKey>;
                    if (treeIndex != null)
                        secondIndex = treeIndex._tree;

                    var innerTree = secondIndex as RBIndex<TSource>.TreeBase<TKey>;
                    if (innerTree != null)
                        return new IndexEquiJoinQuery<TSource, TResult>(this, innerTree, options);
                }

                var order = secondIndex.Definition.Algorithm.SupportsOrdering ? options.KeyOrder : Order.Unordered;
                return Join(secondIndex.All(order), secondIndex.GetKeySelector(), options);
            }

            #endregion

            #region Cache

            /// <summary>
            /// In-order traversal with an explicit stack: go down the left spine pushing each node,
            /// pop one, then go down the left spine of its right child. Keys come out ascending; a
            /// root 5 with children 3 and 8 yields 3, 5, 8. An empty tree returns one shared empty
            /// array.
            /// </summary>
            protected NodeBase[] ToSortedArray()
            {
                if (Root == null)
                    return emptyNodeArray;

                var result = new NodeBase[Count];
                var stack = new Stack<NodeBase>();
                var node = (NodeBase)Root;
                while (node != null)
                {
                    stack.Push(node);
                    node = (NodeBase)node.Left;
                }

                int i = 0;
                while (stack.Count > 0)
                {
                    var popped = stack.Pop();
                    result[i++] = popped;
                    node = (NodeBase)popped.Right;
                    while (node != null)
                    {
                        stack.Push(node);
                        node = (NodeBase)node.Left;
                    }
                }

                return result;
            }

            static readonly NodeBase[] emptyNodeArray = new NodeBase[0];

            #endregion

            #region Joins

            /// <summary>
            /// The key selector is converted into the Function form used by the options-based
            /// overload.
            /// </summary>
            public IEnumerable<TResult> Join<T2, TResult>(IEnumerable<T2> source, Func<T2, TKey> keySelector, Func<T, T2, TResult> resultSelector, JoinOperator op)
            {
                Argument.NotNull(source, "source");
                Argument.NotNull(keySelector, "keySelector");
                Argument.NotNull(resultSelector, "resultSelector");
                var options = new JoinOptions<T, T2, TResult>(resultSelector, op);
                return Join(source, keySelector.ToFunc(), options);
            }

            /// <summary>
            /// Equality joins look up each sequence key in the tree; every other operator becomes a
            /// range join over the sorted nodes.
            /// </summary>
            public IOrderedSequence<TResult> Join<T2, TResult>(IEnumerable<T2> source, Function<T2, TKey> keySelector, JoinOptions<T, T2, TResult> options)
            {
                if (options.Operator == JoinOperator.Equality)
                    return new SequenceEquiJoinQuery<T2, TResult>(source, keySelector, this, options);
                else
                    return new RangeJoinQuery<T2, TResult>(this, source, keySelector.AsDelegate(), options);
            }

            /// <summary>
            /// The untyped scanner members cast their object keys to TKey and call the typed
            /// methods with no key predicate.
            /// </summary>
            IndexQuery<T> IIndexScanner<T>.Find(object key)
            {
                return Find(key.CastKey<TKey>());
            }

            IndexQuery<T> IIndexScanner<T>.FindKeys(IEnumerable keys, Order order)
            {
                Argument.NotNull(keys, "keys");
                return FindKeys(keys.CastKeys<TKey>(), order);
            }

            IndexQuery<T> IIndexScanner<T>.FindGreater(object limit, bool inclusive, Order order)
            {
                return FindGreater(limit.CastKey<TKey>(), inclusive, null, order);
            }

            IndexQuery<T> IIndexScanner<T>.FindLess(object limit, bool inclusive, Order order)
            {
                return FindLess(limit.CastKey<TKey>(), inclusive, null, order);
            }

            IndexQuery<T> IIndexScanner<T>.FindBetween(object min, bool minInclusive, object max, bool maxInclusive, Order order)
            {
                return FindBetween(min.CastKey<TKey>(), minInclusive, max.CastKey<TKey>(), maxInclusive, null, order);
            }

            /// <summary>
            /// Wraps a selector that returns object; the cast throws when a returned key is not a
            /// TKey.
            /// </summary>
            private static Func<T2, TKey> CastKeySelector<T2>(Func<T2, object> keySelector)
            {
                return x => (TKey)keySelector(x);
            }

            IEnumerable<TResult> IIndexScanner<T>.Join<T2, TResult>(IEnumerable<T2> source, Func<T2, object> keySelector, Func<T, T2, TResult> resultSelector, JoinOperator op)
            {
                Argument.NotNull(source, "source");
                Argument.NotNull(keySelector, "keySelector");
                Argument.NotNull(resultSelector, "resultSelector");
                return Join(source, CastKeySelector(keySelector), resultSelector, op);
            }

            /// <summary>
            /// The untyped scanner must really be keyed by TKey, or the cast throws
            /// InvalidCastException.
            /// </summary>
            IEnumerable<TResult> IIndexScanner<T>.Join<T2, TResult>(IIndexScanner<T2> source, Func<T, T2, TResult> resultSelector, JoinOperator op)
            {
                Argument.NotNull(resultSelector, "resultSelector");
                Argument.NotNull(source, "source");
                var sourceTree = (IIndexScanner<T2, TKey>)source;
                return Join(sourceTree, resultSelector, op);
            }

            IEnumerable<TResult> IIndexScanner<T>.GroupJoin<T2, TResult>(IIndexScanner<T2> source, Func<T, IEnumerable<T2>, TResult> resultSelector)
            {
                Argument.NotNull(source, "source");
                Argument.NotNull(resultSelector, "resultSelector");
                var sourceTree = (IIndexScanner<T2, TKey>)source;
                return GroupJoin(sourceTree, resultSelector);
            }

            IEnumerable<TResult> IIndexScanner<T>.GroupJoin<T2, TResult>(IEnumerable<T2> source, Func<T2, object> keySelector, Func<IEnumerable<T>, T2, TResult> resultSelector)
            {
                Argument.NotNull(source, "source");
                Argument.NotNull(keySelector, "keySelector");
                Argument.NotNull(resultSelector, "resultSelector");
                return GroupJoin(source, CastKeySelector<T2>(keySelector), resultSelector);
            }

            IEnumerable<TResult> IIndexScanner<T>.GroupJoin<T2, TResult>(IEnumerable<T2> source, Func<T2, object> keySelector, Func<T, IEnumerable<T2>, TResult> resultSelector)
            {
                Argument.NotNull(source, "source");
                Argument.NotNull(keySelector, "keySelector");
                Argument.NotNull(resultSelector, "resultSelector");
                return GroupJoin(source, CastKeySelector<T2>(keySelector), resultSelector);
            }

            /// <summary>
            /// Only checks that a node for the key exists; it does not enumerate items.
            /// </summary>
            bool IIndexScanner<T>.ContainsKey(object key)
            {
                return this.FindNode(key.CastKey<TKey>()) != null;
            }


            /// <summary>
            /// XOR of the hash codes of all keys that currently have a node. XOR makes the value
            /// independent of order: keys 1, 2 and 3 give the same value in any insertion order,
            /// and removing a key XORs its hash out again. When two trees have equal counts and
            /// equal values, their key sets are probably the same, though this is not certain, and
            /// joins then choose a plain merge.
            /// </summary>
            public int KeysHashCode { get; private set; }


            /// <summary>
            /// For a subindex tree, this is the tree that holds the parent node.
            /// </summary>
            IIndexScanner<T> IIndexScanner<T>.ParentScanner
            {
                get { return ParentNode.Tree; }
            }

            #endregion

            #region IIndexRBTree Members

            int IIndexScanner<T>.KeyCount
            {
                get { return Count; }
            }

            private static IEqualityComparer<TKey> EqualityComparer
            {
                get { return EqualityComparer<TKey>.Default; }
            }

            /// <summary>
            /// Counts items, not keys; Count is the number of key nodes.
            /// </summary>
            public int ItemCount
            {
                get
                {
                    return _keys.Count;
                }
            }

            public bool IsEmpty
            {
                get { return Count == 0; }
            }

            /// <summary>
            /// Null when the owner is not an IndexDefinition.
            /// </summary>
            public IndexDefinition<T> Definition
            {
                get
                {
                    return Owner as IndexDefinition<T>;
                }
            }

            #endregion

            #region Key Selection

            private TKey SelectKey(T item)
            {
                return LiveLinqExtensions.CallSafe(Owner.KeySelectorFunc.AsDelegate(), item);
            }

            #endregion

            #region Change Processing

            /// <summary>
            /// Empties the tree, the item map and the key hash, then adds each item of the owning
            /// index's source. The owner is cast to TreeIndexBase, which holds only for a root
            /// tree; a subindex tree's owner is a Subindex, and the cast throws.
            /// </summary>
            public void Rebuild()
            {
                var oIndex = (TreeIndexBase<TKey>)Owner;
                this.Clear();
                _keys.Clear();
                KeysHashCode = 0;
                foreach (var item in oIndex._source)
                    ProcessAdd(item);
            }

            /// <summary>
            /// Change types other than the four listed are ignored.
            /// </summary>
            public void ProcessChange(T item, SourceChangeType changeType)
            {
                switch (changeType)
                {
                    case SourceChangeType.Add:
                        ProcessAdd(item);
                        break;
                    case SourceChangeType.Modify:
                        ProcessModify(item);
                        break;
                    case SourceChangeType.Remove:
                        ProcessRemove(item);
                        break;
                    case SourceChangeType.Reset:
                        this.Rebuild();
                        break;
                    default:
                        break;
                }
            }

            private NodeBase ProcessAdd(T item)
            {
                var key = SelectKey(item);
                return ProcessAdd(item, key);
            }

            /// <summary>
            /// Finds or creates the key node, stores the item, then forwards the add to each
            /// subindex tree of that node so nested groupings include it. The key hash changes only
            /// when a new node was created: adding a second item with key 7 leaves KeysHashCode
            /// unchanged.
            /// </summary>
            private NodeBase ProcessAdd(T item, TKey key)
            {
                bool isNew;
                var node = (NodeBase)this.FindOrCreateNode(key, out isNew);
                AddItem(node, item);
                if (node.HasSubindexes)
                {
                    foreach (var subindex in node.Subindexes)
                        subindex.ProcessChange(item, SourceChangeType.Add);
                }
                // This runs after AddItem, so an item the node rejects as a duplicate never gets
                // into the map.
                _keys.Add(item, key);
                if (isNew)
                    KeysHashCode ^= EqualityComparer.GetHashCode(key);
                return node;
            }

            /// <summary>
            /// An item that was never added throws. If the key compares equal and the index has no
            /// subindexes, nothing moves and null is returned. With subindexes, the item is removed
            /// and re-added even under the same key, because its subindex keys may have changed.
            /// </summary>
            private NodeBase ProcessModify(T item)
            {
                TKey oldKey;
                if (!_keys.TryGetValue(item, out oldKey))
                    throw ExceptionBuilder.ItemIsNotAdded(item);

                var newKey = SelectKey(item);
                if (!Owner.HasSubindexes && Comparer.Compare(oldKey, newKey) == 0)
                    return null;

                // Removal uses the old key from _keys; a false result means the node for that key
                // did not hold the item.
                if (!ProcessRemove(item, oldKey))
                    throw new InvalidOperationException(EMIndexing.RBIndex_ValueWasntRemovedWhileModify);

                return ProcessAdd(item, newKey);
            }

            private bool ProcessRemove(T item)
            {
                TKey key;
                if (!_keys.TryGetValue(item, out key))
                    throw ExceptionBuilder.ItemIsNotAdded(item);
                return ProcessRemove(item, key);
            }

            /// <summary>
            /// RemoveIf calls the lambda on the node with this key. The lambda removes the item
            /// through the index kind, passes the removal on to the node's subindexes, and reports
            /// whether the node is now empty so it can be deleted. A non-null result is taken to
            /// mean the node was deleted. The map entry and key hash change only when an item was
            /// really removed, and the key leaves the hash only when its node went too.
            /// </summary>
            private bool ProcessRemove(T item, TKey key)
            {
                bool itemRemoved = false;
                var removeResult = this.RemoveIf(key, n =>
                {
                    var nd = (NodeBase)n;
                    if (!RemoveItem(nd, item, key))
                        return false;
                    itemRemoved = true;
                    var subindexes = nd.HasSubindexes;
                    if (subindexes)
                        foreach (var subindex in nd.Subindexes)
                            subindex.ProcessChange(item, SourceChangeType.Remove);

                    return nd.IsEmpty;
                });

                bool itemNodeRemoved = removeResult != null;

                if (itemRemoved)
                {
                    _keys.Remove(item);
                    if (itemNodeRemoved)
                    {
                        KeysHashCode ^= EqualityComparer.GetHashCode(key);
                    }
                }

                return itemRemoved;
            }

            #endregion

            #region Construction and destruction of subindexes

            /// <summary>
            /// A subindex defined directly on this tree's owner gets a new subtree in each node. A
            /// deeper subindex is handed down to each node's tree for its parent subindex, found at
            /// the parent's ordinal, where the same choice repeats one level lower.
            /// </summary>
            public void BuildSubindex<TKey2>(Subindex<TKey2> definition)
            {
                if (definition.Parent == this.Owner)
                    foreach (NodeBase node in this.Nodes())
                        node.BuildSubtree(definition);
                else
                {
                    var parent = (ISubindex)definition.Parent;
                    foreach (NodeBase node in this.Nodes())
                        node.Subindexes[parent.Ordinal].BuildSubindex(definition);
                }
            }

            public void DestroySubindex(C1.LiveLinq.Indexing.Subindex<T> definition)
            {
                if (definition.Parent == this.Owner)
                    foreach (NodeBase node in this.Nodes())
                        DestroySubtree(node, definition);
                else
                {
                    var parent = (ISubindex)definition.Parent;
                    foreach (NodeBase node in this.Nodes())
                        node.Subindexes[parent.Ordinal].DestroySubindex(definition);
                }
            }

            /// <summary>
            /// When a node has one subindex, its list is cleared. Otherwise the entry at the
            /// subindex's ordinal is removed, and later entries shift down by one.
            /// </summary>
            private static void DestroySubtree(NodeBase node, C1.LiveLinq.Indexing.Subindex<T> definition)
            {
                if (node.Subindexes.Count > 1)
                    node.Subindexes.RemoveAt(definition.Ordinal);
                else
                    node.Subindexes.Clear();
            }

            #endregion

            #region IValidatable Members


            [Conditional("DEBUG"), DoNotObfuscate]
            public void Validate()
            {
                var actualCount = 0;
                int numberOfItems = 0;
                ILookup<TKey, T> itemLookup = null;
                var definition = Definition as IIndexScanner<T>;
                if (definition != null)
                    itemLookup = definition.All(Order.Unordered).ToLookup(Owner.KeySelectorFunc.AsDelegate());

                foreach (NodeBase node in this.Nodes())
                {
                    numberOfItems += node.ItemCount;
                    actualCount ^= EqualityComparer.GetHashCode(node.Key);
                }
            }

            void IValidatable.Validate()
            {
            }

            #endregion

            #region IEnumerator<T>

            /// <summary>
            /// Single-item nodes are read through SingleItem, which avoids creating an enumerator
            /// for the node; other nodes are enumerated in full. Items follow the order of Nodes(),
            /// and within a node the node's storage order.
            /// </summary>
            public IEnumerator<T> GetEnumerator()
            {
                foreach (NodeBase node in this.Nodes())
                {
                    switch (node.ItemCount)
                    {
                        case 1:
                            yield return node.SingleItem();
                            break;
                        default:
                            foreach (var item in node)
                                yield return item;
                            break;
                    }
                }
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            #endregion

            #region Queries

            private IndexQuery<T, TKey> AsQuery(IEnumerable<RBNodeBase<TKey>> nodes, Order order)
            {
                return new NodesQuery(this, nodes, order);
            }

            /// <summary>
            /// SearchedBy attaches the matching scanner call, here s =&gt; s.All(order), to the
            /// node query.
            /// </summary>
            public IndexQuery<T, TKey> All(Order order)
            {
                return AsQuery(this.Nodes(order), order).SearchedBy(s => s.All(order));
            }

            IndexQuery<T> IIndexScanner<T>.All(Order order)
            {
                return All(order);
            }

            /// <summary>
            /// Yields each node's key once, however many items the node holds.
            /// </summary>
            public IEnumerable<TKey> Keys(Order order)
            {
                foreach (var node in Nodes(order))
                    yield return node.Key;
            }

            /// <summary>
            /// The key is looked up only when the KeyQuery is enumerated.
            /// </summary>
            public IndexQuery<T, TKey> Find(TKey key)
            {
                return new KeyQuery(this, key).SearchedBy(s => s.Find(key));
            }

            /// <summary>
            /// Returns default(T) when no node has the key. For a multi-item node it returns
            /// SingleItem, which for the set and id-table kinds is the recorded first item.
            /// </summary>
            public T FindSingle(TKey key)
            {
                var nd = this.FindNode(key) as NodeBase;
                if (nd == null)
                    return default(T);
                return nd.SingleItem();
            }

            public IndexQuery<T, TKey> FindKeys(IEnumerable<TKey> keys, Order order)
            {
                Argument.NotNull(keys, "keys");
                return AsQuery(this.NodesWithKeys(keys, order), order).SearchedBy(s => s.FindKeys(keys, order));
            }


            /// <summary>
            /// Keys are buffered and sorted with the tree comparer, so nodes come out in key order;
            /// Descending walks the sorted buffer backwards. Missing keys are skipped. A key listed
            /// twice is looked up twice and yields its node twice. Unordered is treated like
            /// Ascending.
            /// </summary>
            public IEnumerable<RBNodeBase<TKey>> NodesWithKeys(IEnumerable<TKey> keys, Order order)
            {
                var keysBuf = new Buffer<TKey>(keys);
                keysBuf.Sort(Comparer);

                switch (order)
                {
                    case Order.Descending:
                        for (int i = keysBuf.Count - 1; i >= 0; i--)
                        {
                            var node = this.FindNode(keysBuf.Items[i]);
                            if (node != null)
                                yield return node;
                        }
                        break;
                    default:
                        for (int i = 0; i < keysBuf.Count; i++)
                        {
                            var node = this.FindNode(keysBuf.Items[i]);
                            if (node != null)
                                yield return node;
                        }
                        break;
                }
            }

            /// <summary>
            /// Prefix search needs string keys; the cast to TreeBase&lt;string&gt; succeeds only
            /// when TKey is string, and otherwise InvalidOperationException is thrown.
            /// </summary>
            public IndexQuery<T, string> FindStartingWith(string value, Func<string, bool> keyPredicate, Order order)
            {
                Argument.NotNull(value, "value");
                var tree = this as TreeBase<string>;
                if (tree == null)
                    throw new InvalidOperationException(EMIndexing.RBIndex_KeyIsNotString);
                return tree.AsQuery(NodesStartingWith(tree, value, keyPredicate, order), order).SearchedBy(s => ((TreeBase<string>)s).FindStartingWith(value, keyPredicate, order));
            }

            /// <summary>
            /// Any order value other than the three named ones throws ArgumentOutOfRangeException.
            /// </summary>
            private static IEnumerable<RBNodeBase<string>> NodesStartingWith(TreeBase<string> tree, string value, Func<string, bool> keyPredicate, Order order)
            {
                switch (order)
                {
                    case Order.Unordered:
                        return NodesStartingWithUnordered(tree, value, keyPredicate);
                    case Order.Ascending:
                        return NodesStartingWithAscending(tree, value, keyPredicate);
                    case Order.Descending:
                        return NodesStartingWithDescending(tree, value, keyPredicate);
                    default:
                        throw new ArgumentOutOfRangeException("order");
                }
            }

            /// <summary>
            /// The first loop moves left while the current node is at or after the prefix. The
            /// second walks forward in key order, yielding keys that start with the value, until a
            /// key sorts past it. With value "ab" and keys "aa", "ab", "abc", "b", ComparePrefix
            /// gives less, 0, 0, greater, so "ab" and "abc" are yielded and the walk stops at "b".
            /// </summary>
            private static IEnumerable<RBNodeBase<string>> NodesStartingWithAscending(TreeBase<string> tree, string value, Func<string, bool> predicate)
            {
                var compareInfo = tree.Definition.Locale.CompareInfo;
                using (var nav = new TreeNavigator<string>(tree.Root))
                {
                    // find first
                    int cmp;
                    do
                    {
                        cmp = ComparePrefix(compareInfo, nav.Current, value);
                    }
                    while (cmp >= 0 && nav.MoveLeft());

                    do
                    {
                        if (compareInfo.IsPrefix(nav.Current.Key, value))
                        {
                            if (predicate == null || predicate(nav.Current.Key))
                                yield return nav.Current;
                        }
                        cmp = ComparePrefix(compareInfo, nav.Current, value);
                    }
                    while (cmp <= 0 && nav.MoveNext());
                }
            }

            /// <summary>
            /// The ascending walk in reverse: move right while keys are at or before the prefix,
            /// then step back while they are at or after it. A null key ends the enumeration at
            /// once.
            /// </summary>
            private static IEnumerable<RBNodeBase<string>> NodesStartingWithDescending(TreeBase<string> tree, string value, Func<string, bool> predicate)
            {
                var compareInfo = tree.Definition.Locale.CompareInfo;
                using (var nav = new TreeNavigator<string>(tree.Root))
                {
                    int cmp;
                    do
                    {
                        cmp = ComparePrefix(compareInfo, nav.Current, value);
                    }
                    while (cmp <= 0 && nav.MoveRight());

                    do
                    {
                        if (nav.Current.Key == null)
                            yield break;
                        if (compareInfo.IsPrefix(nav.Current.Key, value))
                        {
                            if (predicate == null || predicate(nav.Current.Key))
                                yield return nav.Current;
                        }
                        cmp = ComparePrefix(compareInfo, nav.Current, value);
                    }
                    while (cmp >= 0 && nav.MovePrev());
                }
            }

            /// <summary>
            /// Depth-first search with a stack. A null key only continues to the right. A matching
            /// key yields its node and continues right, and also left when the key is longer than
            /// the value, since keys to its left may still carry the prefix. For a key that does
            /// not match, ComparePrefix decides the direction: keys after the prefix continue left,
            /// keys before it continue right.
            /// </summary>
            private static IEnumerable<RBNodeBase<string>> NodesStartingWithUnordered(TreeBase<string> tree, string value, Func<string, bool> keyPredicate)
            {
                if (tree.Root == null)
                    yield break;

                var compareInfo = tree.Definition.Locale.CompareInfo;
                var stack = new Stack<RBNodeBase<string>>();
                stack.Push(tree.Root);
                while (stack.Count > 0)
                {
                    var node = stack.Pop();
                    if (node.Key == null)
                        stack.PushRight(node);
                    else if (compareInfo.IsPrefix(node.Key, value))
                    {
                        if (keyPredicate == null || keyPredicate(node.Key))
                            yield return node;

                        stack.PushRight(node);

                        if (node.Key.Length > value.Length)
                            stack.PushLeft(node);
                    }
                    else
                    {
                        int cmp = ComparePrefix(compareInfo, node, value);
                        if (cmp >= 0)
                            stack.PushLeft(node);
                        if (cmp <= 0)
                            stack.PushRight(node);
                    }
                }
            }

            /// <summary>
            /// Returns 0 when the key starts with the value ignoring case, and otherwise the locale
            /// comparison. The walks use it to decide direction and when to stop; the
            /// case-sensitive IsPrefix at the call sites decides what is yielded.
            /// </summary>
            static int ComparePrefix(CompareInfo compareInfo, RBNodeBase<string> node, string value)
            {
                if (compareInfo.IsPrefix(node.Key, value, CompareOptions.IgnoreCase))
                    return 0;
                return compareInfo.Compare(node.Key, value);
            }

            /// <summary>
            /// The node range comes from the tree base's FindNodesGreater; SearchedBy records the
            /// same range as a scanner call.
            /// </summary>
            public IndexQuery<T, TKey> FindGreater(TKey limit, bool inclusive, Func<TKey, bool> keyPredicate, Order order)
            {
                return AsQuery(FindNodesGreater(limit, inclusive, keyPredicate, order), order).SearchedBy(s => s.FindGreater(limit, inclusive, keyPredicate, order));
            }

            /// <summary>
            /// Same pattern as FindGreater, with FindNodesLess supplying the nodes below the limit.
            /// </summary>
            public IndexQuery<T, TKey> FindLess(TKey limit, bool inclusive, Func<TKey, bool> keyPredicate, Order order)
            {
                return AsQuery(FindNodesLess(limit, inclusive, keyPredicate, order), order).SearchedBy(s => s.FindLess(limit, inclusive, keyPredicate, order));
            }

            /// <summary>
            /// Same pattern again, with both bounds and their inclusivity passed to
            /// FindNodesBetween.
            /// </summary>
            public IndexQuery<T, TKey> FindBetween(TKey min, bool minInclusive, TKey max, bool maxInclusive, Func<TKey, bool> keyPredicate, Order order)
            {
                return AsQuery(FindNodesBetween(min, minInclusive, max, maxInclusive, keyPredicate, order), order).SearchedBy(s => s.FindBetween(min, minInclusive, max, maxInclusive, keyPredicate, order));
            }


            #endregion

            #region scanner implementation

            /// <summary>
            /// Reads the root node's SingleItem, so a root node is expected to exist.
            /// </summary>
            public T SingleItem()
            {
                var rootNode = Root as NodeBase;
                return rootNode.SingleItem();
            }
            #endregion

            #region GroupJoin


            /// <summary>
            /// Wraps the selector in JoinOptions, with equality as the operator, and calls the
            /// options-based overload.
            /// </summary>
            public IEnumerable<TResult> GroupJoin<TSource, TResult>(IIndexScanner<TSource, TKey> source, Func<T, IEnumerable<TSource>, TResult> resultSelector)
            {
                Argument.NotNull(source, "source");
                Argument.NotNull(resultSelector, "resultSelector");
                var options = new JoinOptions<T, IEnumerable<TSource>, TResult>(resultSelector);
                return GroupJoin(source, options);
            }

            /// <summary>
            /// Only equality group joins are supported. As with Join, two red-black trees with the
            /// same key type, and for strings the same locale, are joined node by node. Otherwise
            /// the other side's items are read in the requested key order and joined as a sequence.
            /// </summary>
            public IOrderedSequence<TResult> GroupJoin<TSource, TResult>(IIndexScanner<TSource, TKey> secondIndex, JoinOptions<T, IEnumerable<TSource>, TResult> options)
            {
                Argument.ThrowIf(!options.AreValid, "options");
                if (options.Operator != JoinOperator.Equality)
                    throw new NotSupportedException(EMIndexing.RBIndex_GroupThetaJoinNotSupported);
                if (typeof(TKey) != typeof(string) || Owner.Locale == secondIndex.Definition.Locale)
                {
                    var index2 = secondIndex as RBIndex<TSource>.TreeIndexBase<TKey>;
                    if (index2 != null)
                        return new IndexGroupEquiJoin<TSource, TResult>(this, index2._tree, options);
                    var tree2 = secondIndex as RBIndex<TSource>.TreeBase<TKey>;
                    if (tree2 != null)
                        return new IndexGroupEquiJoin<TSource, TResult>(this, tree2, options);
                }

                return GroupJoin(secondIndex.All(options.KeyOrder), secondIndex.GetKeySelector(), options);
            }

            public IEnumerable<TResult> GroupJoin<T2, TResult>(IEnumerable<T2> source, Func<T2, TKey> keySelector, Func<T, IEnumerable<T2>, TResult> resultSelector)
            {
                Argument.NotNull(source, "source");
                Argument.NotNull(keySelector, "keySelector");
                Argument.NotNull(resultSelector, "resultSelector");
                return GroupJoin(source, keySelector.ToFunc(), new JoinOptions<T, IEnumerable<T2>, TResult>(resultSelector));
            }

            /// <summary>
            /// The tree supplies the outer items and the sequence is grouped under them.
            /// </summary>
            public IOrderedSequence<TResult> GroupJoin<T2, TResult>(IEnumerable<T2> source, Function<T2, TKey> selector, JoinOptions<T, IEnumerable<T2>, TResult> options)
            {
                return new LeftSequenceGroupEquiJoin<T2, TResult>(source, selector, this, options);
            }

            public IEnumerable<TResult> GroupJoin<T2, TResult>(IEnumerable<T2> source, Func<T2, TKey> keySelector, Func<IEnumerable<T>, T2, TResult> resultSelector)
            {
                Argument.NotNull(source, "source");
                Argument.NotNull(keySelector, "keySelector");
                Argument.NotNull(resultSelector, "resultSelector");
                return GroupJoin(source, keySelector.ToFunc(), new JoinOptions<IEnumerable<T>, T2, TResult>(resultSelector));
            }

            /// <summary>
            /// Here the tree supplies the groups and each sequence item produces one result.
            /// </summary>
            public IOrderedSequence<TResult> GroupJoin<T2, TResult>(IEnumerable<T2> source, Function<T2, TKey> keySelector, JoinOptions<IEnumerable<T>, T2, TResult> options)
            {
                if (options.Operator != JoinOperator.Equality)
                    throw new NotSupportedException(EMIndexing.RBIndex_GroupThetaJoinNotSupported);
                return new RightSequenceGroupEquiJoin<T2, TResult>(source, keySelector, this, options);
            }

            #endregion


            #region Joins

            /// <summary>
            /// Base of the equi-join results. It holds the options, the index tree and a compiled
            /// result selector, and computes the result order on first request.
            /// </summary>
            private abstract class JoinQuery<TOuter, TInner, TResult> : IOrderedSequence<TResult>
            {
                protected readonly JoinOptions<TOuter, TInner, TResult> _options;
                protected readonly TreeBase<TKey> _index;
                private Func<TOuter, TInner, TResult> _compiledResultSelector;
                private ResultOrder<TResult> _order;
                private bool _orderComputed;

                public abstract IEnumerator<TResult> GetEnumerator();
                public abstract Function<TInner, TKey> InnerKeySelector { get; }
                public abstract Function<TOuter, TKey> OuterKeySelector { get; }

                IEnumerator IEnumerable.GetEnumerator()
                {
                    return GetEnumerator();
                }

                /// <summary>
                /// Computed on first use and cached; _orderComputed tells a cached null apart from
                /// one not yet computed.
                /// </summary>
                public ResultOrder<TResult> Order
                {
                    get
                    {
                        if (!_orderComputed)
                        {
                            _order = ResultOrder<TResult>.OfEquiJoin(
                                _options.KeyOrder,
                                OuterKeySelector,
                                InnerKeySelector,
                                _options.ResultSelectorFunc);
                            _orderComputed = true;
                        }
                        return _order;
                    }
                }

                /// <summary>
                /// Uses the index tree's comparer, so string keys compare under the index locale.
                /// </summary>
                protected int Compare(TKey first, TKey second)
                {
                    return _index.Comparer.Compare(first, second);
                }

                /// <summary>
                /// Makes a result value. 
                /// This is the final step of the join process.
                /// 
                /// You can overload this method and add value changes in derived classes.
                /// </summary>
                protected virtual TResult SelectResult(TOuter outer, TInner inner)
                {
                    try
                    {
                        return _compiledResultSelector(outer, inner);
                    }
                    catch (Exception e)
                    {
                        throw new InvalidOperationException(EMCommon.Exception_InResultSelectorWithoutBody, e);
                    }
                }

                /// <summary>
                /// The result selector is compiled to a delegate once, when the join object is
                /// built.
                /// </summary>
                protected JoinQuery(TreeBase<TKey> index, JoinOptions<TOuter, TInner, TResult> options)
                {
                    _index = index;
                    _options = options;
                    _compiledResultSelector = _options.ResultSelectorFunc.AsDelegate();
                }
            }

            /// <summary>
            /// Equi-join of two indexes.
            /// </summary>
            private sealed class IndexEquiJoinQuery<T2, TResult> : JoinQuery<T, T2, TResult>
            {
                #region Construction

                public IndexEquiJoinQuery(TreeBase<TKey> index, RBIndex<T2>.TreeBase<TKey> index2, JoinOptions<T, T2, TResult> options)
                    : base(index, options)
                {
                    _index2 = index2;
                }

                public override Function<T2, TKey> InnerKeySelector
                {
                    get { return _index2.Owner.KeySelectorFunc; }
                }

                public override Function<T, TKey> OuterKeySelector
                {
                    get { return _index.Owner.KeySelectorFunc; }
                }

                #endregion

                private readonly RBIndex<T2>.TreeBase<TKey> _index2;

                #region Compilation

                private IEnumerable<TResult> _mergeJoin, _treeMergeJoin, _treeMergeJoin2;

                /// <summary>
                /// The strategy is chosen on each enumeration from the current sizes. An empty side
                /// gives nothing. A tree with one node is probed directly. Equal counts with equal
                /// KeysHashCode suggest equal key sets and lead to a plain merge. Otherwise the
                /// smaller tree drives a tree merge over the larger; 3 keys against 1000 keys goes
                /// from the 3-key side. Each strategy's enumerable is built once and reused.
                /// </summary>
                public override IEnumerator<TResult> GetEnumerator()
                {
                    if (_index.Count == 0 || _index2.Count == 0)
                        return EmptyEnumerator<TResult>.Instance;

                    if (_index.Count == 1)
                    {
                        if (_index2.Count == 1)
                            return ChildlessRoots();
                        else
                            return ChildlessRoot1();
                    }
                    else if (_index2.Count == 1)
                        return ChildlessRoot2();

                    if (_index.Count == _index2.Count && _index.KeysHashCode == _index2.KeysHashCode)
                    {
                        if (_mergeJoin == null)
                            _mergeJoin = MergeJoin(_options.KeyOrder != C1.LiveLinq.Order.Descending);
                        return _mergeJoin.GetEnumerator();
                    }

                    if (_index.Count <= _index2.Count)
                    {
                        if (_treeMergeJoin == null)
                            _treeMergeJoin = TreeMergeJoin(_index, _index2, SelectResult, _options.KeyOrder != C1.LiveLinq.Order.Descending);
                        return _treeMergeJoin.GetEnumerator();
                    }

                    // When the other tree is smaller, the roles swap: the merge runs from the T2
                    // side with a reversed selector taking (T2, T). The result is still computed
                    // from the same pair, and exceptions are wrapped the same way as in
                    // SelectResult.
                    if (_treeMergeJoin2 == null)
                    {
                        var baseSelector = _options.ResultSelectorFunc.AsReversed().AsDelegate();
                        Func<T2, T, TResult> selector = (i, o) =>
                        {
                            try
                            {
                                return baseSelector(i, o);
                            }
                            catch (Exception e)
                            {
                                throw new InvalidOperationException(EMCommon.Exception_InResultSelectorWithoutBody, e);
                            }
                        };
                        _treeMergeJoin2 = RBIndex<T2>.TreeBase<TKey>.IndexEquiJoinQuery<T, TResult>.TreeMergeJoin(_index2, _index, selector, _options.KeyOrder != C1.LiveLinq.Order.Descending);

                    }

                    return _treeMergeJoin2.GetEnumerator();
                }

                /// <summary>
                /// Both trees have one node, so results exist only when the keys are equal and not
                /// null. Single items are paired directly. With two multi-item nodes, the node with
                /// fewer items is the outer loop and the other goes through Sequence.CacheIfQuery
                /// before being read once per outer item.
                /// </summary>
                private IEnumerator<TResult> ChildlessRoots()
                {
                    var myNode = this._index.Root as NodeBase;
                    var otherNode = this._index2.Root as RBIndex<T2>.TreeBase<TKey>.NodeBase;
                    if (_index.Comparer.Equal(_index.Root.Key, _index2.Root.Key)
                        && _index.Root.Key != null)
                    {
                        if (myNode.ItemCount == 1)
                        {
                            if (otherNode.ItemCount == 1)
                                yield return SelectResult(myNode.SingleItem(), otherNode.SingleItem());
                            else
                            {
                                var outer = myNode.SingleItem();
                                foreach (var inner in otherNode)
                                    yield return SelectResult(outer, inner);
                            }
                        }
                        else
                        {
                            if (otherNode.ItemCount == 1)
                            {
                                var inner = otherNode.SingleItem();
                                foreach (var outer in myNode)
                                    yield return SelectResult(outer, inner);
                            }
                            else if (myNode.ItemCount < otherNode.ItemCount)
                            {
                                var cachedOtherNode = Sequence.CacheIfQuery(otherNode);
                                foreach (var outer in myNode)
                                {
                                    foreach (var inner in cachedOtherNode)
                                        yield return SelectResult(outer, inner);
                                }
                            }
                            else
                            {
                                var cachedMyNode = Sequence.CacheIfQuery(myNode);
                                foreach (var inner in otherNode)
                                {
                                    foreach (var outer in cachedMyNode)
                                        yield return SelectResult(outer, inner);
                                }
                            }
                        }
                    }
                }

                /// <summary>
                /// Only the other tree has one node: its key is looked up here, and pairing follows
                /// the same cases as ChildlessRoots. A null key gives no result.
                /// </summary>
                private IEnumerator<TResult> ChildlessRoot2()
                {
                    var otherNode = this._index2.Root as RBIndex<T2>.TreeBase<TKey>.NodeBase;
                    if (otherNode.Key != null)
                    {
                        var node = _index.FindNode(otherNode.Key) as NodeBase;
                        if (node != null)
                        {
                            if (node.ItemCount == 1)
                            {
                                if (otherNode.ItemCount == 1)
                                    yield return SelectResult(node.SingleItem(), otherNode.SingleItem());
                                else
                                {
                                    var outer = node.SingleItem();
                                    foreach (var inner in otherNode)
                                        yield return SelectResult(outer, inner);
                                }
                            }
                            else
                            {
                                if (otherNode.ItemCount == 1)
                                {
                                    var inner = otherNode.SingleItem();
                                    foreach (var outer in node)
                                        yield return SelectResult(outer, inner);
                                }
                                else if (node.ItemCount < otherNode.ItemCount)
                                {
                                    var cachedOtherNode = Sequence.CacheIfQuery(otherNode);
                                    foreach (var outer in node)
                                    {
                                        foreach (var inner in cachedOtherNode)
                                            yield return SelectResult(outer, inner);
                                    }
                                }
                                else
                                {
                                    var cachedMyNode = Sequence.CacheIfQuery(node);
                                    foreach (var inner in otherNode)
                                    {
                                        foreach (var outer in cachedMyNode)
                                            yield return SelectResult(outer, inner);
                                    }
                                }
                            }
                        }
                    }
                }

                /// <summary>
                /// Only this tree has one node: its key is looked up in the other tree, with the
                /// same pairing cases. A null key gives no result.
                /// </summary>
                private IEnumerator<TResult> ChildlessRoot1()
                {
                    var myNode = this._index.Root as NodeBase;
                    if (myNode.Key != null)
                    {
                        var node = _index2.FindNode(myNode.Key) as RBIndex<T2>.TreeBase<TKey>.NodeBase;
                        if (node != null)
                        {
                            if (myNode.ItemCount == 1)
                            {
                                if (node.ItemCount == 1)
                                    yield return SelectResult(myNode.SingleItem(), node.SingleItem());
                                else
                                {
                                    var outer = myNode.SingleItem();
                                    foreach (var inner in node)
                                        yield return SelectResult(outer, inner);
                                }
                            }
                            else
                            {
                                if (node.ItemCount == 1)
                                {
                                    var inner = node.SingleItem();
                                    foreach (var outer in myNode)
                                        yield return SelectResult(outer, inner);
                                }
                                else if (myNode.ItemCount < node.ItemCount)
                                {
                                    var cachedOtherNode = Sequence.CacheIfQuery(node);
                                    foreach (var outer in myNode)
                                    {
                                        foreach (var inner in cachedOtherNode)
                                            yield return SelectResult(outer, inner);
                                    }
                                }
                                else
                                {
                                    var cachedMyNode = Sequence.CacheIfQuery(myNode);
                                    foreach (var inner in node)
                                    {
                                        foreach (var outer in cachedMyNode)
                                            yield return SelectResult(outer, inner);
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion

                #region Joins

                /// <summary>
                /// Expands each matched node pair into every combination of their items, so 2 items
                /// against 3 give 6 results. The node with fewer items drives the outer loop, the
                /// second node on a tie, and the other side is passed through CacheIfQuery.
                /// </summary>
                private static IEnumerable<TResult> CartesianProduct(IEnumerable<RBTreeBase<TKey>.NodePair> nodePairs, Func<T, T2, TResult> resultSelector)
                {
                    foreach (var p in nodePairs)
                    {
                        var node1 = p.Node1 as NodeBase;
                        var node2 = p.Node2 as RBIndex<T2>.TreeBase<TKey>.NodeBase;
                        if (node1.ItemCount == 1)
                        {
                            if (node2.ItemCount == 1)
                                yield return resultSelector(node1.SingleItem(), node2.SingleItem());
                            else
                            {
                                var item1 = node1.SingleItem();
                                foreach (var item2 in node2)
                                    yield return resultSelector(item1, item2);
                            }
                        }
                        else
                        {
                            if (node2.ItemCount == 1)
                            {
                                var item2 = node2.SingleItem();
                                foreach (var item1 in node1)
                                    yield return resultSelector(item1, item2);
                            }
                            else if (node1.ItemCount < node2.ItemCount)
                            {
                                var source2 = Sequence.CacheIfQuery(node2);
                                foreach (var item1 in node1)
                                {
                                    foreach (var item2 in source2)
                                        yield return resultSelector(item1, item2);
                                }
                            }
                            else
                            {
                                var source1 = Sequence.CacheIfQuery(node1);
                                foreach (var item2 in node2)
                                {
                                    foreach (var item1 in source1)
                                        yield return resultSelector(item1, item2);
                                }
                            }
                        }
                    }
                }

                /// <summary>
                /// Used only when the key sets look equal; MergeJoinNodes pairs the nodes of both
                /// trees by key.
                /// </summary>
                private IEnumerable<TResult> MergeJoin(bool ascending)
                {
                    return CartesianProduct(_index.MergeJoinNodes((RBTreeBase<TKey>)_index2, ascending), SelectResult);
                }

                /// <summary>
                /// Static, so it can be called with the trees swapped, as GetEnumerator does when
                /// the other tree is smaller.
                /// </summary>
                private static IEnumerable<TResult> TreeMergeJoin(RBTreeBase<TKey> outer, RBTreeBase<TKey> inner, Func<T, T2, TResult> resultSelector, bool ascending)
                {
                    return CartesianProduct(outer.TreeMergeJoinNodes(inner, ascending), resultSelector);
                }

                #endregion
            }

            /// <summary>
            /// Join of index with sequence by a range comparison of keys.
            /// </summary>
            private class RangeJoinQuery<T2, TResult> : IOrderedSequence<TResult>
            {
                private readonly IEnumerable<T2> _source;
                private readonly TreeBase<TKey> _index;
                private readonly Func<T2, TKey> _keySelector;
                private readonly JoinOptions<T, T2, TResult> _options;

                /// <summary>
                /// Range joins claim no result ordering.
                /// </summary>
                public ResultOrder<TResult> Order
                {
                    get { return null; }
                }

                public RangeJoinQuery(TreeBase<TKey> index, IEnumerable<T2> source, Func<T2, TKey> keySelector, JoinOptions<T, T2, TResult> options)
                {
                    // Only unordered output is supported; any requested key order throws
                    // NotSupportedException.
                    if (options.KeyOrder != C1.LiveLinq.Order.Unordered)
                        throw new NotSupportedException(EMIndexing.RangeJoin_OrderingNotSupported);
                    _index = index;
                    _keySelector = keySelector;
                    _options = options;
                    _source = source;
                }

                /// <summary>
                /// A sorted snapshot of the nodes is taken once per enumeration. Operators other
                /// than the four range comparisons throw.
                /// </summary>
                public IEnumerator<TResult> GetEnumerator()
                {
                    var nodes = _index.ToSortedArray();
                    switch (_options.Operator)
                    {
                        case JoinOperator.Less:
                            return GetLess(nodes, false);
                        case JoinOperator.LessOrEqual:
                            return GetLess(nodes, true);
                        case JoinOperator.Greater:
                            return GetGreater(nodes, false);
                        case JoinOperator.GreaterOrEqual:
                            return GetGreater(nodes, true);
                        default:
                            throw Error.UnexpectedEnumValue(_options.Operator);
                    }
                }

                IEnumerator IEnumerable.GetEnumerator()
                {
                    return GetEnumerator();
                }

                /// <summary>
                /// For each sequence item, nodes are scanned from the smallest key upwards until a
                /// key fails the bound. cmpLimit turns Compare into the test: Less stops at a node
                /// key &gt;= the item key, LessOrEqual only at one strictly greater. With keys 1,
                /// 3, 5 and item key 3, Less yields the items of 1, and LessOrEqual those of 1 and
                /// 3.
                /// </summary>
                private IEnumerator<TResult> GetLess(NodeBase[] nodes, bool inclusive)
                {
                    int cmpLimit = inclusive ? 1 : 0;
                    var resultSelector = _options.ResultSelectorFunc.AsDelegate();
                    foreach (var item2 in _source)
                    {
                        TKey key = _keySelector(item2);
                        for (int i = 0; i < nodes.Length; i++)
                        {
                            if (_index.Comparer.Compare(nodes[i].Key, key) >= cmpLimit)
                                break;
                            foreach (var item in nodes[i])
                                yield return resultSelector(item, item2);
                        }
                    }
                }

                /// <summary>
                /// Scans from the largest key downwards. Greater stops at a node key &lt;= the item
                /// key, GreaterOrEqual only at one strictly smaller. With keys 1, 3, 5 and item key
                /// 3, Greater yields the items of 5, and GreaterOrEqual those of 5 then 3.
                /// </summary>
                private IEnumerator<TResult> GetGreater(NodeBase[] nodes, bool inclusive)
                {
                    int cmpLimit = inclusive ? -1 : 0;
                    var resultSelector = _options.ResultSelectorFunc.AsDelegate();
                    foreach (var item2 in _source)
                    {
                        TKey key = _keySelector(item2);
                        for (int i = nodes.Length - 1; i >= 0; i--)
                        {
                            if (_index.Comparer.Compare(nodes[i].Key, key) <= cmpLimit)
                                break;
                            foreach (var item in nodes[i])
                                yield return resultSelector(item, item2);
                        }
                    }
                }
            }

            /// <summary>
            /// Left join: outer is T and inner is T2.
            /// </summary>
            private sealed class SequenceEquiJoinQuery<T2, TResult> : JoinQuery<T, T2, TResult>
            {
                #region Construction

                private readonly IEnumerable<T2> _outer;
                private readonly Function<T2, TKey> _outerKeySelector;

                public override Function<T, TKey> OuterKeySelector
                {
                    get { return _index.Owner.KeySelectorFunc; }
                }

                public override Function<T2, TKey> InnerKeySelector
                {
                    get { return _outerKeySelector; }
                }

                /// <summary>
                /// Here the sequence is the one called outer and the tree supplies matches. The
                /// strategy is fixed at construction: unordered output uses per-item tree lookups,
                /// ordered output a merge of the sorted tree with the sequence.
                /// </summary>
                public SequenceEquiJoinQuery(IEnumerable<T2> outer, Function<T2, TKey> outerKeySelector, TreeBase<TKey> inner, JoinOptions<T, T2, TResult> options)
                    : base(inner, options)
                {
                    _outer = outer;
                    _outerKeySelector = outerKeySelector;
                    if (_options.KeyOrder == C1.LiveLinq.Order.Unordered)
                        _compiled = NestedLoops();
                    else
                        _compiled = MergeJoin();
                }

                #endregion

                #region Compilation

                private readonly IEnumerable<TResult> _compiled;

                /// <summary>
                /// An empty tree returns at once, without reading the sequence.
                /// </summary>
                public override IEnumerator<TResult> GetEnumerator()
                {
                    if (_index.Count == 0)
                        return EmptyEnumerator<TResult>.Instance;
                    return _compiled.GetEnumerator();
                }

                #endregion

                #region Joins

                private IEnumerable<TResult> MergeJoin()
                {
                    return CartesianProduct(_index.MergeJoinNodes(_outer, _outerKeySelector, _options.KeyOrder == C1.LiveLinq.Order.Ascending));
                }

                /// <summary>
                /// Each pair links a tree node with one sequence item of the same key; every item
                /// of the node is paired with that sequence item.
                /// </summary>
                private IEnumerable<TResult> CartesianProduct(IEnumerable<RBTreeBase<TKey>.NodeItemPair<T2>> source)
                {
                    var selector = _options.ResultSelectorFunc.AsDelegate();
                    foreach (var pair in source)
                    {
                        var node = pair.Node as NodeBase;
                        if (node.ItemCount == 1)
                            yield return selector(node.SingleItem(), pair.Item);
                        else
                            foreach (var item1 in node)
                                yield return selector(item1, pair.Item);
                    }
                }



                /// <summary>
                /// Each sequence item's key is looked up in the tree. Null keys and keys with no
                /// node produce nothing, so results follow sequence order, and within one item the
                /// node's storage order.
                /// </summary>
                public IEnumerable<TResult> NestedLoops()
                {
                    var outerKeySelector = _outerKeySelector.AsDelegate();
                    foreach (var outItem in _outer)
                    {
                        TKey key = outerKeySelector(outItem);
                        if (key == null)
                            continue;

                        var node = _index.FindNode(key) as NodeBase;
                        if (node != null)
                        {
                            foreach (var inItem in node)
                                yield return SelectResult(inItem, outItem);
                        }
                    }
                }
                #endregion
            }

            /// <summary>
            /// Query for the items of one key. The node is looked up anew on each enumeration, so
            /// the result shows the tree as it is at that time.
            /// </summary>
            private sealed class KeyQuery : QueryBase<TKey>
            {
                private readonly TKey _key;
                private ResultOrder<T> _order;

                public KeyQuery(TreeBase<TKey> tree, TKey key)
                    : base(tree)
                {
                    _key = key;
                }

                public override IEnumerator<T> GetEnumerator()
                {
                    var nd = this._tree.FindNode(_key) as NodeBase;
                    if (nd == null)
                        return EmptyEnumerator<T>.Instance;
                    if (nd.ItemCount == 1)
                        return new OnceEnumerator<T>(nd.SingleItem());
                    return nd.GetEnumerator();
                }

                /// <summary>
                /// Created once from the key selector and cached.
                /// </summary>
                internal override ResultOrder<T> Order
                {
                    get
                    {
                        if (_order == null)
                            _order = ResultOrder<T>.Create(_tree.Owner.KeySelectorFunc, true);
                        return _order;
                    }
                }

                /// <summary>
                /// Only subindexes defined on this tree's index are accepted. The scanners found
                /// are combined through Concat with the definition: one for a present key, none for
                /// an absent one.
                /// </summary>
                public override IIndexScanner<T, TKey2> Subindex<TKey2>(C1.LiveLinq.Indexing.Subindex<T, TKey2> definition)
                {
                    Argument.NotNull(definition, "definition");
                    if (definition.Parent != _tree.Definition)
                        throw new ArgumentException(EMIndexing.ForeignSubindex);
                    return FindSubindexes(definition).Concat(definition, this);
                }

                private IEnumerable<IIndexScanner<T, TKey2>> FindSubindexes<TKey2>(C1.LiveLinq.Indexing.Subindex<T, TKey2> definition)
                {
                    var node = _tree.FindNode(_key) as NodeBase;
                    if (node != null)
                    {
                        // A subindex tree whose key type is not TKey2 gives null from the cast,
                        // and that throws InvalidCastException.
                        var subindex = node.Subindexes[definition.Ordinal] as IIndexScanner<T, TKey2>;
                        if (subindex == null)
                            throw new InvalidCastException(EMIndexing.RBIndex_InvalidSubindexKeyType);
                        yield return subindex;
                    }
                }

                public override GroupingQuery<TKey, T> GroupByKey()
                {
                    return new GroupByQuery(this);
                }

                #region Nested Types

                /// <summary>
                /// Grouping view of a KeyQuery that yields at most one group: the node for the key,
                /// if it exists.
                /// </summary>
                private sealed class GroupByQuery : GroupingQuery<TKey, T>, IEnumerable
                {
                    #region Construction
                    internal override IndexQuery<T, TKey> ParentQuery
                    {
                        get { return _owner; }
                    }
                    private readonly KeyQuery _owner;
                    private ResultOrder<IndexedGroup<TKey, T>> _order;

                    public GroupByQuery(KeyQuery owner)
                    {
                        _owner = owner;
                    }
                    #endregion

                    internal override ResultOrder<IndexedGroup<TKey, T>> Order
                    {
                        get
                        {
                            if (_order == null)
                                _order = ResultOrder<IndexedGroup<TKey, T>>.Create(x => x.Key, true);
                            return _order;
                        }
                    }
                    public override IEnumerator<IndexedGroup<TKey, T>> GetEnumerator()
                    {
                        var node = _owner._tree.FindNode(_owner._key) as NodeBase;
                        if (node != null)
                            yield return node.AsGroup();
                    }

                    IEnumerator IEnumerable.GetEnumerator()
                    {
                        return GetEnumerator();
                    }
                }
                #endregion
            }

            /// <summary>
            /// Query over any node sequence; All, FindKeys and the range and prefix searches use
            /// it. The node enumerable is enumerated again on each enumeration of the query.
            /// </summary>
            private sealed class NodesQuery : QueryBase<TKey>
            {
                private readonly IEnumerable<RBNodeBase<TKey>> _nodes;
                private readonly Order _order;
                private ResultOrder<T> _resultOrder;

                /// <summary>
                /// Unordered queries keep a null order. Ordered ones build an ascending or
                /// descending order from the key selector expression on first use.
                /// </summary>
                internal override ResultOrder<T> Order
                {
                    get
                    {
                        if (_resultOrder == null && _order != C1.LiveLinq.Order.Unordered)
                            _resultOrder = ResultOrder<T>.Create(_tree.Owner.KeySelectorFunc.Expression, _order == C1.LiveLinq.Order.Ascending);
                        return _resultOrder;
                    }
                }

                public NodesQuery(TreeBase<TKey> tree, IEnumerable<RBNodeBase<TKey>> nodes, Order order)
                    : base(tree)
                {
                    _nodes = nodes;
                    _order = order;
                }

                public override IEnumerator<T> GetEnumerator()
                {
                    foreach (NodeBase node in _nodes)
                    {
                        switch (node.ItemCount)
                        {
                            case 1:
                                yield return node.SingleItem();
                                break;
                            default:
                                foreach (var item in node)
                                    yield return item;
                                break;
                        }
                    }
                }

                /// <summary>
                /// Only subindexes of this tree's index are accepted; the result combines one
                /// subindex scanner per node.
                /// </summary>
                public override IIndexScanner<T, TKey2> Subindex<TKey2>(C1.LiveLinq.Indexing.Subindex<T, TKey2> definition)
                {
                    Argument.NotNull(definition, "definition");
                    if (definition.Parent != Definition)
                        throw new ArgumentException(EMIndexing.ForeignSubindex);
                    return FindSubindexes(definition).Concat(definition, this);
                }

                /// <summary>
                /// Yields one subindex scanner per node, in node order, and throws
                /// InvalidCastException on a key-type mismatch.
                /// </summary>
                private IEnumerable<IIndexScanner<T, TKey2>> FindSubindexes<TKey2>(C1.LiveLinq.Indexing.Subindex<T, TKey2> definition)
                {
                    foreach (NodeBase n in _nodes)
                    {
                        var subindex = n.Subindexes[definition.Ordinal] as IIndexScanner<T, TKey2>;
                        if (subindex == null)
                            throw new InvalidCastException(EMIndexing.RBIndex_InvalidSubindexKeyType);
                        yield return subindex;
                    }
                }

                public override GroupingQuery<TKey, T> GroupByKey()
                {
                    return new GroupByQuery(this);
                }

                #region Nested Types

                /// <summary>
                /// Grouping view of a node query: one group per node, in the query's node order.
                /// </summary>
                private sealed class GroupByQuery : GroupingQuery<TKey, T>, IEnumerable
                {
                    #region Construction
                    internal override IndexQuery<T, TKey> ParentQuery
                    {
                        get { return _owner; }
                    }
                    private readonly NodesQuery _owner;
                    private ResultOrder<IndexedGroup<TKey, T>> _order;

                    public GroupByQuery(NodesQuery owner)
                    {
                        _owner = owner;
                    }
                    #endregion

                    internal override ResultOrder<IndexedGroup<TKey, T>> Order
                    {
                        get
                        {
                            if (_order == null && _owner._order != C1.LiveLinq.Order.Unordered)
                                _order = ResultOrder<IndexedGroup<TKey, T>>.Create(x => x.Key, _owner._order == C1.LiveLinq.Order.Ascending);
                            return _order;
                        }
                    }


                    public override IEnumerator<IndexedGroup<TKey, T>> GetEnumerator()
                    {
                        foreach (NodeBase node in _owner._nodes)
                        {
                            yield return node.AsGroup();
                        }
                    }

                    IEnumerator IEnumerable.GetEnumerator()
                    {
                        return GetEnumerator();
                    }
                }

                #endregion
            }

            /// <summary>
            /// Join of index with sequence, both sides treated as equal.
            /// </summary>
            private sealed class IndexGroupEquiJoin<T2, TResult> : JoinQuery<T, IEnumerable<T2>, TResult>
            {
                #region Construction

                private readonly RBIndex<T2>.TreeBase<TKey> _index2;

                public IndexGroupEquiJoin(TreeBase<TKey> index, RBIndex<T2>.TreeBase<TKey> index2, JoinOptions<T, IEnumerable<T2>, TResult> options)
                    : base(index, options)
                {
                    _index2 = index2;
                }

                public override Function<T, TKey> OuterKeySelector
                {
                    get { return _index.Owner.KeySelectorFunc; }
                }

                public override Function<IEnumerable<T2>, TKey> InnerKeySelector
                {
                    // The inner side is a group rather than a keyed value, so no inner key
                    // selector is given.
                    get { return null; }
                }
                #endregion

                #region Compilation

                private IEnumerable<TResult> _mergeJoin, _treeMergeJoin;

                /// <summary>
                /// Every item of this tree produces a result, matched or not; an unmatched item
                /// gets an empty group. The strategy depends on node counts and KeysHashCode as in
                /// the plain equi-join. There is no size-swap branch, because every node of this
                /// tree has to be visited.
                /// </summary>
                public override System.Collections.Generic.IEnumerator<TResult> GetEnumerator()
                {
                    if (_index.Count == 0)
                        return EmptyEnumerator<TResult>.Instance;
                    if (_index.Count == 1)
                    {
                        if (_index2.Count == 1)
                            return ChildlessRoots();
                        else
                            return ChildlessRoot1();
                    }

                    else if (_index2.Count == 1)
                        return ChildlessRoot2(_options.KeyOrder);

                    if (_index.Count == _index2.Count && _index.KeysHashCode == _index2.KeysHashCode)
                    {
                        if (_mergeJoin == null)
                            _mergeJoin = MergeJoin(_options.KeyOrder != C1.LiveLinq.Order.Descending);
                        return _mergeJoin.GetEnumerator();
                    }
                    else
                    {
                        if (_treeMergeJoin == null)
                            _treeMergeJoin = TreeMergeJoin(_options.KeyOrder != C1.LiveLinq.Order.Descending);
                        return _treeMergeJoin.GetEnumerator();
                    }
                }

                /// <summary>
                /// Both sides have one node; the other node becomes the group only when the keys
                /// are equal and not null. It goes through CacheIfQuery when it holds more than one
                /// item.
                /// </summary>
                private IEnumerator<TResult> ChildlessRoots()
                {
                    var myNode = this._index.Root as NodeBase;
                    var otherNode = this._index2.Root as RBIndex<T2>.TreeBase<TKey>.NodeBase;
                    IEnumerable<T2> inner = null;
                    if (_index.Comparer.Compare(myNode.Key, otherNode.Key) == 0
                        && myNode.Key != null)
                    {
                        inner = otherNode;
                        if (otherNode.ItemCount > 1)
                            inner = Sequence.CacheIfQuery(inner);
                    }
                    if (myNode.ItemCount == 1)
                        yield return SelectResult(myNode.SingleItem(), inner);
                    else
                        foreach (var outer in myNode)
                            yield return SelectResult(outer, inner);
                }

                /// <summary>
                /// The matched group is passed through CacheIfQuery when several outer items will
                /// read it.
                /// </summary>
                private IEnumerator<TResult> ChildlessRoot1()
                {
                    var myNode = this._index.Root as NodeBase;
                    IEnumerable<T2> inner = null;
                    if (myNode.Key != null)
                    {
                        var node = _index2.FindNode(myNode.Key) as RBIndex<T2>.TreeBase<TKey>.NodeBase;
                        if (node != null)
                        {
                            inner = node;
                            if (myNode.ItemCount > 1)
                                inner = Sequence.CacheIfQuery(inner);
                        }
                    }
                    if (myNode.ItemCount == 1)
                        yield return SelectResult(myNode.SingleItem(), inner);
                    else
                        foreach (var outer in myNode)
                            yield return SelectResult(outer, inner);
                }

                /// <summary>
                /// The other tree has one node. Each node of this tree is visited in the requested
                /// order, and only the one whose key equals that node's key gets it as its group;
                /// the rest get empty groups.
                /// </summary>
                private IEnumerator<TResult> ChildlessRoot2(Order order)
                {
                    var childlessNode = this._index2.Root as RBIndex<T2>.TreeBase<TKey>.NodeBase;

                    foreach (NodeBase node in this._index.Nodes(order))
                    {
                        IEnumerable<T2> inner = null;
                        if (_index.Comparer.Compare(node.Key, childlessNode.Key) == 0
                            && node.Key != null)
                        {
                            inner = childlessNode;
                            if (node.ItemCount > 1)
                                inner = Sequence.CacheIfQuery(inner);
                        }
                        if (node.ItemCount == 1)
                            yield return SelectResult(node.SingleItem(), inner);
                        else
                            foreach (var outer in node)
                                yield return SelectResult(outer, inner);
                    }
                }
                #endregion

                #region Joins

                /// <summary>
                /// Pairs with no second node are keys of this tree with no match. They still
                /// produce results with a null group, which SelectResult turns into an empty
                /// sequence.
                /// </summary>
                private static IEnumerable<TResult> CartesianProduct(IEnumerable<RBTreeBase<TKey>.NodePair> nodePairs, Func<T, IEnumerable<T2>, TResult> resultSelector)
                {
                    foreach (var p in nodePairs)
                    {
                        var myNode = p.Node1 as NodeBase;
                        IEnumerable<T2> inner = null;
                        if (p.Node2 != null)
                        {
                            var otherNode = p.Node2 as RBIndex<T2>.TreeBase<TKey>.NodeBase;
                            inner = otherNode;
                            if (myNode.ItemCount > 1)
                                inner = Sequence.CacheIfQuery(inner);
                        }
                        if (myNode.ItemCount == 1)
                            yield return resultSelector(myNode.SingleItem(), inner);
                        else
                            foreach (var inItem in myNode)
                               yield return resultSelector(inItem, inner);
                    }
                }

                private IEnumerable<TResult> MergeJoin(bool ascending)
                {
                    return CartesianProduct(_index.LeftMergeJoinNodes(_index2, ascending), this.SelectResult);
                }

                private IEnumerable<TResult> TreeMergeJoin(bool ascending)
                {
                    return CartesianProduct(_index.LeftTreeMergeJoinNodes(_index2, ascending), this.SelectResult);
                }

                #endregion

                /// <summary>
                /// A missing group is replaced with an empty sequence, so the user selector never
                /// receives null.
                /// </summary>
                protected override TResult SelectResult(T outer, IEnumerable<T2> inner)
                {
                    return base.SelectResult(outer, inner ?? Enumerable.Empty<T2>());
                }
            }

            /// <summary>
            /// Left join: left item is any sequence, right item is a group from index.
            /// </summary>
            private sealed class LeftSequenceGroupEquiJoin<T2, TResult> : JoinQuery<T, IEnumerable<T2>, TResult>
            {
                #region Construction

                private readonly IEnumerable<T2> _inner;
                private readonly Function<T2, TKey> _innerKeySelector;

                /// <summary>
                /// The sequence provides the groups and the tree provides the outer items. The
                /// strategy is fixed at construction from the requested key order.
                /// </summary>
                public LeftSequenceGroupEquiJoin(IEnumerable<T2> inner, Function<T2, TKey> innerKeySelector, TreeBase<TKey> outer, JoinOptions<T, IEnumerable<T2>, TResult> options)
                    : base(outer, options)
                {
                    _inner = inner;
                    _innerKeySelector = innerKeySelector;
                    if (_options.KeyOrder == C1.LiveLinq.Order.Unordered)
                        _compiled = NestedLoops();
                    else
                        _compiled = MergeJoin();
                }

                public override Function<IEnumerable<T2>, TKey> InnerKeySelector
                {
                    get { return null; }
                }

                public override Function<T, TKey> OuterKeySelector
                {
                    get { return _index.Owner.KeySelectorFunc; }
                }

                #endregion

                #region Compilation

                private readonly IEnumerable<TResult> _compiled;

                public override IEnumerator<TResult> GetEnumerator()
                {
                    if (_index.Count == 0)
                        return EmptyEnumerator<TResult>.Instance;
                    return _compiled.GetEnumerator();
                }

                #endregion

                #region Joins

                /// <summary>
                /// Builds a temporary red-black tree that groups the sequence items by key into
                /// lists. This tree is then left-merged with it, so each node here gets its list,
                /// or an empty group when no list matches. Sequence items whose key has no node
                /// here produce nothing.
                /// </summary>
                private IEnumerable<TResult> MergeJoin()
                {
                    var otherTree = new RBTree<TKey, List<T2>>();
                    var outerKeySelector = _innerKeySelector.AsDelegate();
                    foreach (var item in _inner)
                    {
                        var node = otherTree.FindOrCreateNode(outerKeySelector(item)) as RBNode<TKey, List<T2>>;
                        if (node.Value == null)
                            node.Value = new List<T2>();
                        node.Value.Add(item);
                    }

                    foreach (var pair in this._index.LeftMergeJoinNodes(otherTree, _options.KeyOrder == C1.LiveLinq.Order.Ascending))
                    {
                        var myNode = pair.Node1 as NodeBase;
                        IEnumerable<T2> inner = null;
                        if (pair.Node2 != null)
                        {
                            var otherNode = pair.Node2 as RBNode<TKey, List<T2>>;
                            inner = otherNode.Value;
                        }
                        if (myNode.ItemCount == 1)
                            yield return SelectResult(myNode.SingleItem(), inner);
                        else
                            foreach (var outerItem in myNode)
                                yield return SelectResult(outerItem, inner);
                    }
                }

                /// <summary>
                /// The sequence is grouped with a lookup, then every node is visited. ILookup
                /// returns an empty sequence for a missing key; a null node key gets null, which
                /// SelectResult replaces with an empty group.
                /// </summary>
                public IEnumerable<TResult> NestedLoops()
                {
                    var groups = _inner.ToLookup(_innerKeySelector.AsDelegate());

                    foreach (NodeBase myNode in this._index.Nodes())
                    {
                        var inner = myNode.Key == null ? null : groups[myNode.Key];
                        if (myNode.ItemCount == 1)
                            yield return SelectResult(myNode.SingleItem(), inner);
                        else
                            foreach (var outerItem in myNode)
                                yield return SelectResult(outerItem, inner);
                    }
                }

                protected override TResult SelectResult(T outer, IEnumerable<T2> inner)
                {
                    return base.SelectResult(outer, inner ?? Enumerable.Empty<T2>());
                }

                #endregion
            }

            /// <summary>
            /// Right join: left item is a group from index, right item is a sequence.
            /// One inner node can be matched to many outer values, but not vice versa.
            /// </summary>
            private sealed class RightSequenceGroupEquiJoin<T2, TResult> : JoinQuery<IEnumerable<T>, T2, TResult>
            {
                #region Construction

                private readonly IEnumerable<T2> _outer;
                private readonly Function<T2, TKey> _outerKeySelector;

                public RightSequenceGroupEquiJoin(IEnumerable<T2> outer, Function<T2, TKey> outerKeySelector, TreeBase<TKey> inner, JoinOptions<IEnumerable<T>, T2, TResult> options)
                    : base(inner, options)
                {
                    _outer = outer;
                    _outerKeySelector = outerKeySelector;

                    if (_options.KeyOrder == C1.LiveLinq.Order.Unordered)
                        _compiled = NestedLoops();
                    else
                        _compiled = MergeJoin();
                }

                public override Function<IEnumerable<T>, TKey> OuterKeySelector
                {
                    get { return null; }
                }

                public override Function<T2, TKey> InnerKeySelector
                {
                    get { return _outerKeySelector; }
                }

                #endregion

                #region Compilation

                private readonly IEnumerable<TResult> _compiled;

                /// <summary>
                /// There is no empty-tree shortcut: each sequence item still yields a result,
                /// paired with an empty group.
                /// </summary>
                public override IEnumerator<TResult> GetEnumerator()
                {
                    return _compiled.GetEnumerator();
                }


                #endregion

                #region Joins

                private IEnumerable<TResult> MergeJoin()
                {
                    return CartesianProduct(_index.RightMergeJoinNodes(_outer, _outerKeySelector, _options.KeyOrder == C1.LiveLinq.Order.Ascending));
                }

                /// <summary>
                /// Each pair gives a sequence item and its tree node; the node itself serves as the
                /// group of index items.
                /// </summary>
                private IEnumerable<TResult> CartesianProduct(IEnumerable<RBTreeBase<TKey>.NodeItemPair<T2>> source)
                {
                    foreach (var pair in source)
                    {
                        var outerNode = pair.Node as NodeBase;
                        yield return SelectResult(outerNode, pair.Item);
                    }
                }

                /// <summary>
                /// A key with no node gives a null node, which SelectResult turns into an empty
                /// group, so the output has one result per sequence item, in sequence order.
                /// </summary>
                public IEnumerable<TResult> NestedLoops()
                {
                    var outerKeySelector = _outerKeySelector.AsDelegate();
                    foreach (var outItem in _outer)
                    {
                        var node = _index.FindNode(outerKeySelector(outItem)) as NodeBase;
                        yield return SelectResult(node, outItem);
                    }
                }

                protected override TResult SelectResult(IEnumerable<T> outer, T2 inner)
                {
                    return base.SelectResult(outer ?? Enumerable.Empty<T>(), inner);
                }

                #endregion
            }
            #region Common Node base

            /// <summary>
            /// Base of all key nodes. Each node owns a group view and, when the owner has
            /// subindexes, one subindex tree per subindex in ordinal order. All of these are
            /// created in the constructor, so a new node is ready for ProcessAdd to forward items
            /// to.
            /// </summary>
            internal abstract class NodeBase : RBNodeBase<TKey>, IEnumerable<T>,INode,IValidatable
            {
                #region Construction

                protected NodeBase(TKey key, TreeBase<TKey> tree)
                    : base(key)
                {
                    _group = new NodeGroup(this, tree);
                    var ownerIndex = tree.Owner;
                    if (ownerIndex.HasSubindexes)
                    {
                        // List positions match each subindex's Ordinal, which later lookups use as
                        // the index.
                        Subindexes = new List<IIndexRBTree>(ownerIndex.Subindexes.Count);
                        foreach (ISubindex subindex in ownerIndex.Subindexes)
                            Subindexes.Add(subindex.CreateTree(this));
                    }
                }
                #endregion

                #region Grouping

                private readonly NodeGroup _group;

                public IndexedGroup<TKey, T> AsGroup()
                {
                    return this._group;
                }

                IndexedGroup<T> INode.AsGroup()
                {
                    return AsGroup();
                }

                IIndexScanner<T> INode.Tree
                {
                    get { return _group._tree; }
                }

                public IndexDefinition<T> Definition
                {
                    get { return _group._tree.Definition; }
                }

                IRBIndex INode.Owner
                {
                    get { return _group._tree.Owner; }
                }

                #endregion

                #region Subindexes

                /// <summary>
                /// Null until the node has subindexes; BuildSubtree creates the list when it is
                /// needed.
                /// </summary>
                public List<IIndexRBTree> Subindexes;

                public bool IsEmpty
                {
                    get { return ItemCount == 0; }
                }

                /// <summary>
                /// False both when the list is null and when it is empty.
                /// </summary>
                public bool HasSubindexes
                {
                    get { return Subindexes != null && Subindexes.Count > 0; }
                }

                #endregion

                #region IValidatable Members

                [Conditional("DEBUG"), DoNotObfuscate]
                internal virtual void Validate()
                {
                    if (HasSubindexes)
                    {
                        var curCount = Subindexes[0].ItemCount;
                        foreach (var subindex in Subindexes)
                        {
                        }
                    }
                }

                void IValidatable.Validate()
                {
                }

                #endregion

                #region IEnumerable<T> Members

                public abstract IEnumerator<T> GetEnumerator();

                System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
                {
                    return GetEnumerator();
                }
                #endregion

                /// <summary>
                /// Creates this node's tree for the subindex and fills it with all the node's
                /// current items before appending it to the list.
                /// </summary>
                public void BuildSubtree<TKey2>(Subindex<TKey2> definition)
                {
                    var subindex = definition.CreateTree(this);
                    foreach (var item in this)
                        subindex.ProcessChange(item, SourceChangeType.Add);
                    if (Subindexes == null)
                        Subindexes = new List<IIndexRBTree>();
                    Subindexes.Add(subindex);
                }

                /// <summary>
                /// Shares the other node's subindex list by reference, along with the base state.
                /// </summary>
                public override void CopyFrom(RBNodeBase<TKey> otherNode)
                {
                    var other = (NodeBase)otherNode;
                    base.CopyFrom(otherNode);
                    Subindexes = other.Subindexes;
                }

                #region INode Members

                public abstract T SingleItem();
                public abstract int ItemCount { get; }
                #endregion

                #region node groups
                /// <summary>
                /// Group view of a node. Its parent group is the parent-tree node for a subindex
                /// tree and null for a root tree, so groups nest the same way subindexes do.
                /// </summary>
                private class NodeGroup : IndexedGroup<TKey, T>
                {
                    private readonly NodeBase _node;
                    public readonly TreeBase<TKey> _tree;

                    private static IndexedGroup<T> GetParent(TreeBase<TKey> tree)
                    {
                        if (tree.ParentNode == null)
                            return null;
                        else
                            return tree.ParentNode.AsGroup();
                    }
                    public NodeGroup(NodeBase node, TreeBase<TKey> tree)
                        : base(GetParent(tree))
                    {
                        _node = node;
                        _tree = tree;
                    }

                    public override TKey Key
                    {
                        get
                        {
                            return _node.Key;
                        }
                    }

                    internal override IIndexScanner<T, TKey> ParentScanner
                    {
                        get { return _tree; }
                    }

                    public override IEnumerator<T> GetEnumerator()
                    {
                        switch (_node.ItemCount)
                        {
                            case 1:
                                yield return _node.SingleItem();
                                break;
                            default:
                                foreach (var item in _node)
                                    yield return item;
                                break;
                        }

                    }

                    /// <summary>
                    /// The subindex lookup is wrapped in a function passed to MakeScanner. When
                    /// that function runs, a dead subindex throws InvalidOperationException, and a
                    /// wrong key type gives null from the cast.
                    /// </summary>
                    public override IIndexScanner<T, TKey2> Subindex<TKey2>(C1.LiveLinq.Indexing.Subindex<T, TKey2> definition)
                    {
                        Argument.NotNull(definition, "definition");
                        Func<IIndexScanner<T, TKey2>> tree = () =>
                        {
                            if (definition.IsDead)
                                throw new InvalidOperationException(EMIndexing.RBIndex_SubindexIsDead.InvariantFormat(definition._keySelectorFunc));
                            return _node.Subindexes[definition.Ordinal] as IIndexScanner<T, TKey2>;
                        };
                        return tree.MakeScanner(definition, this);
                    }
                }
                #endregion
            }
            #endregion

            #endregion
        }

        #endregion
    }
}
