/*
 * Builds red-black-tree indexes over a sequence of items and keeps them current as an observable
 * source changes. Create picks one of three index kinds and fills it with a full rebuild from the
 * source. It then attaches a change processor that sends every later add, modify, remove or reset
 * event to the index's tree. Each query, join and subindex request on TreeIndexBase is handed to
 * its one TreeBase tree; the index kind only decides how a node stores the items that share a key.
 * Subindexes get their own tree inside each node, created through the CreateTree factory of the
 * index or subindex that owns them.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using C1.LiveLinq.Expressions;
using System.Globalization;
using System.Collections;
using C1.LiveLinq.Comparers;
using C1.LiveLinq.Indexing.Search;
using C1.LiveLinq.DataStructures;
using SmartAssembly.Attributes;
using C1.LiveLinq.Listeners.Weak;

namespace C1.LiveLinq.Indexing.RedBlack
{
    partial class RBIndex<T>
    {
        #region Creation of index

        private static TreeIndexBase<TKey> CreateOfflineIndex<TKey>(Function<T, TKey> keySelector, IEnumerable<T> source, bool keyIsUnique, CultureInfo locale)
        {
            // A null locale falls back to the current culture, so the key comparer built in the
            // base constructor always has a culture to compare strings with.
            locale = locale ?? CultureInfo.CurrentCulture;
            TreeIndexBase<TKey> index;
            // Unique keys get nodes that hold at most one item; non-unique keys keep a collection
            // of items in each node.
            if (keyIsUnique)
                index = new UniqueIndex<TKey>(keySelector, source, locale);
            else
            {
                // Integer item ids are used only when the source implements IItemIdProvider and
                // reports CanBeUsed; otherwise each node keeps its items in a HashSet that relies
                // on the items' own equality.
                var sourceId = source as IItemIdProvider<T>;
                if (sourceId == null || !sourceId.CanBeUsed)
                    index = new HashsetBasedIndex<TKey>(keySelector, source, locale);
                else
                    index = new HashtableBasedIndex<TKey>(keySelector, source, sourceId, locale);
            }
            // The constructor leaves the tree empty, so it is filled here; the rebuild walks the
            // whole source and adds each item.
            index.RebuildInternal();
            return index;
        }


        /// <summary>
        /// Arguments are checked, the index is built and filled, and only after that is the change
        /// processor attached, so source events are handled only once the initial fill is done.
        /// </summary>
        public static Index<T, TKey> Create<TKey>(IObservableSource<T> source, Function<T, TKey> keySelector, bool keyIsUnique, CultureInfo locale)
        {
            Argument.NotNull(keySelector, "keySelector");
            Argument.NotNull(source, "source");
            var index = CreateOfflineIndex(keySelector, source, keyIsUnique, locale);
            // The processor registers with the source through a weak listener manager and forwards
            // each later change to ProcessChange.
            index._changeProcessor = new ObservableSourceChangeProcessor<TKey>(source, index);
            return index;
        }

        /// <summary>
        /// Shared implementation of the three index kinds. It owns one tree made by the subclass's
        /// CreateTree and passes every query, join and subindex request on to that tree.
        /// </summary>
        private abstract class TreeIndexBase<TKey> : Index<T, TKey>, IRBIndex<TKey>
        {
            /// <summary>
            /// Assigned by Create after the initial fill; it stays null for an index built by
            /// CreateOfflineIndex alone.
            /// </summary>
            internal ChangeProcessor _changeProcessor;
            public readonly IEnumerable<T> _source;
            /// <summary>
            /// Created once in the constructor and refilled in place by Rebuild; it is never
            /// replaced.
            /// </summary>
            public readonly TreeBase<TKey> _tree;

            /// <summary>
            /// Factory for the main tree and also for the node trees of non-unique subindexes, so
            /// subindex nodes store items the same way this index's nodes do.
            /// </summary>
            public abstract TreeBase<TKey2> CreateTree<TKey2>(IRBIndex<TKey2> owner, INode parentNode);

            #region Joins

            internal override IOrderedSequence<TResult> Join<T2, TResult>(IIndexScanner<T2, TKey> source, JoinOptions<T, T2, TResult> options)
            {
                return _tree.Join<T2, TResult>(source, options);
            }


            internal override IOrderedSequence<TResult> Join<T2, TResult>(IEnumerable<T2> source, Function<T2, TKey> keySelector, JoinOptions<T, T2, TResult> options)
            {
                return _tree.Join<T2, TResult>(source, keySelector, options);
            }

            #endregion

            #region IndexDefinition<T> Members

            internal override int ItemCountCore
            {
                get { return _tree.ItemCount; }
            }

            #endregion

            #region IndexBase<T, TKey> Members

            public override int KeyCount
            {
                get { return _tree.Count; }
            }


            #endregion

            #region IRBIndex<TKey> Members

            public IComparer<TKey> KeyComparer { get; private set; }

            Function<T, TKey> IRBIndex<TKey>.KeySelectorFunc
            {
                get { return _keySelectorFunc; }
            }

            #endregion

            #region IRBIndex Members

            public override IndexingAlgorithm Algorithm { get { return IndexingAlgorithm.RedBlackTree; } }


            #endregion

            /// <summary>
            /// KeyComparer is built from the key selector's expression and the locale before
            /// CreateTree runs, because the TreeBase constructor reads KeyComparer from its owner.
            /// </summary>
            protected TreeIndexBase(Function<T, TKey> keySelector, bool keyIsUnique, IEnumerable<T> source, CultureInfo locale)
                : base(keySelector, keyIsUnique, locale)
            {
                Argument.NotNull(keySelector, "keySelector");
                Argument.NotNull(source, "source");
                _source = source;
                KeyComparer = keySelector.Expression.CreateKeyComparer(Locale);
                // The virtual CreateTree runs here, before the subclass constructor body.
                // HashtableBasedIndex passes itself to its tree, and that tree reads _idProvider
                // only when items are added, which happens after construction has finished.
                _tree = CreateTree(this, null);
            }

            internal override void Rebuild()
            {
                _tree.Rebuild();
            }


            #region Change processing

            public virtual void ProcessChange(T item, SourceChangeType changeType)
            {
                _tree.ProcessChange(item, changeType);
            }

            #endregion

            #region Query Implementation

            public override bool ContainsKey(TKey key)
            {
                return _tree.ContainsKey(key);
            }


            public override IEnumerable<TKey> Keys(Order order)
            {
                return _tree.Keys(order);
            }

            public override IndexQuery<T, TKey> Find(TKey key)
            {
                return _tree.Find(key);
            }


            public override T FindSingle(TKey key)
            {
                return _tree.FindSingle(key);
            }


            public override IndexQuery<T, TKey> FindKeys(IEnumerable<TKey> keys, Order order)
            {
                Argument.NotNull(keys, "keys");
                return _tree.FindKeys(keys, order);
            }

            public override IndexQuery<T, TKey> FindBetween(TKey min, bool minInclusive, TKey max, bool maxInclusive, Func<TKey, bool> keyPredicate, Order order)
            {
                return _tree.FindBetween(min, minInclusive, max, maxInclusive, keyPredicate, order);
            }

            public override IndexQuery<T, TKey> FindGreater(TKey limit, bool inclusive, Func<TKey, bool> keyPredicate, Order order)
            {
                return _tree.FindGreater(limit, inclusive, keyPredicate, order);
            }

            public override IndexQuery<T, TKey> FindLess(TKey limit, bool inclusive, Func<TKey, bool> keyPredicate, Order order)
            {
                return _tree.FindLess(limit, inclusive, keyPredicate, order);
            }


            internal override IndexQuery<T, string> FindStartingWithCore(string value, Func<string, bool> keyPredicate, Order order)
            {
                return _tree.FindStartingWith(value, keyPredicate, order);
            }
            #endregion

            #region Joins

            internal override IOrderedSequence<TResult> GroupJoin<T2, TResult>(IIndexScanner<T2, TKey> source, JoinOptions<T, IEnumerable<T2>, TResult> options)
            {
                return _tree.GroupJoin<T2, TResult>(source, options);
            }

            internal override IOrderedSequence<TResult> GroupJoin<T2, TResult>(IEnumerable<T2> source, Function<T2, TKey> keySelector, JoinOptions<T, IEnumerable<T2>, TResult> options)
            {
                return _tree.GroupJoin<T2, TResult>(source, keySelector, options);
            }

            internal override IOrderedSequence<TResult> GroupJoin<T2, TResult>(IEnumerable<T2> source, Function<T2, TKey> keySelector, JoinOptions<IEnumerable<T>, T2, TResult> options)
            {
                return _tree.GroupJoin<T2, TResult>(source, keySelector, options);
            }
            #endregion

            bool IRBIndex<TKey>.HasSubindexes
            {
                get { return HasSubindexes; }
            }


            #region Subindex support

            /// <summary>
            /// A subindex splits the items of each key by a second key, so it is refused on a
            /// unique index, where a key has at most one item. Only the red-black algorithm is
            /// accepted for it.
            /// </summary>
            internal override Subindex<T, TKey2> BuildSubindex<TKey2>(IndexDefinition<T> parent, Function<T, TKey2> keySelector, IndexingAlgorithm algorithm, bool keyIsUnique, CultureInfo locale)
            {
                if (KeyIsUnique)
                    throw new ArgumentException(EMIndexing.SubindexInUniqueIndex);

                if (algorithm != IndexingAlgorithm.RedBlackTree)
                    throw new ArgumentException(EMIndexing.RBIndex_UnsupportedAlgorithmOfSubindex.InvariantFormat(algorithm), "algorithm");

                // parent is this index or another subindex; a null locale makes the subindex
                // inherit this index's locale.
                var owner = parent as IRBIndex;
                var result = new Subindex<TKey2>(keySelector, owner, keyIsUnique, locale ?? Locale);
                BuildSubindex(result);
                return result;
            }

            private void BuildSubindex<TKey2>(Subindex<TKey2> definition)
            {
                _tree.BuildSubindex(definition);
            }

            /// <summary>
            /// Returns false, leaving the tree untouched, when the subindex belongs to a different
            /// root index.
            /// </summary>
            internal override bool DestroySubindex(C1.LiveLinq.Indexing.Subindex<T> definition)
            {
                if (definition.Root != this)
                    return false;
                _tree.DestroySubindex(definition);
                return true;
            }

            #endregion

            #region IValidatable Members

            internal override void Validate()
            {

            }

            #endregion

            public override IndexQuery<T, TKey> All(Order order)
            {
                return _tree.All(order);
            }
            /// <summary>
            /// Gives the static CreateOfflineIndex a public way to run the internal Rebuild.
            /// </summary>
            public void RebuildInternal()
            {
                Rebuild();
            }
        }

        /// <summary>
        /// Non-unique index whose nodes keep their items in a HashSet, so one item can appear only
        /// once under a given key.
        /// </summary>
        private sealed class HashsetBasedIndex<TKey> : TreeIndexBase<TKey>
        {
            #region Construction

            public HashsetBasedIndex(Function<T, TKey> keySelector, IEnumerable<T> source, CultureInfo locale)
                : base(keySelector, false, source, locale)
            {
            }

            public override TreeBase<TKey2> CreateTree<TKey2>(IRBIndex<TKey2> owner, INode parentNode)
            {
                return new HashsetBasedIndex<TKey2>.Tree(owner, parentNode);
            }

            #endregion

            #region Nested Types

            private sealed class Tree : TreeBase<TKey>
            {
                public Tree(IRBIndex<TKey> definition, INode parentNode)
                    : base(definition, parentNode)
                {
                }

                protected override RBNodeBase<TKey> CreateNode(TKey key, T value)
                {
                    return new Node(key, this);
                }

                /// <summary>
                /// The first item is recorded before the add, so SingleItem can answer without
                /// enumerating the set. Adding an item already in the set throws
                /// NotSupportedException.
                /// </summary>
                protected override void AddItem(NodeBase node, T item)
                {
                    var nd = ((Node)node);
                    if (nd._set.Count == 0)
                        nd._firstItem = item;
                    if (!nd._set.Add(item))
                        throw new NotSupportedException(EMIndexing.RBIndex_DuplicateItem.InvariantFormat(item));
                }

                protected override bool RemoveItem(NodeBase node, T item, TKey key)
                {
                    var nd = ((Node)node);
                    if (!nd._set.Remove(item))
                        return false;
                    // When the removed item was the recorded first item, any remaining item takes
                    // its place; an empty set leaves default(T).
                    if (nd._set.Comparer.Equals(nd._firstItem, item))
                        nd._firstItem = nd._set.FirstOrDefault();
                    return true;
                }

                private sealed class Node : NodeBase
                {
                    public HashSet<T> _set;
                    internal T _firstItem;

                    public override IEnumerator<T> GetEnumerator()
                    {
                        return _set.GetEnumerator();
                    }

                    public override int ItemCount
                    {
                        get { return _set.Count; }
                    }

                    public Node(TKey key, Tree tree)
                        : base(key, tree)
                    {
                        _set = new HashSet<T>();
                    }

                    /// <summary>
                    /// The HashSet is copied by reference, so afterwards both nodes share the same
                    /// set.
                    /// </summary>
                    public override void CopyFrom(RBNodeBase<TKey> otherNode)
                    {
                        var other = otherNode as Node;
                        base.CopyFrom(otherNode);
                        _set = other._set;
                        _firstItem = other._firstItem;
                    }

                    public override T SingleItem()
                    {
                        return _firstItem;
                    }
                }
            }

            #endregion
        }

        /// <summary>
        /// Index for unique keys: each node holds at most one item and tracks whether that slot is
        /// new, filled or emptied.
        /// </summary>
        private sealed class UniqueIndex<TKey> : TreeIndexBase<TKey>
        {
            #region Construction

            public UniqueIndex(Function<T, TKey> keySelector, IEnumerable<T> source, CultureInfo locale)
                : base(keySelector, true, source, locale)
            {
            }

            public override TreeBase<TKey2> CreateTree<TKey2>(IRBIndex<TKey2> owner, INode parentNode)
            {
                return new UniqueIndex<TKey2>.Tree(owner, parentNode);
            }

            #endregion

            #region States and subclasses

            internal sealed class Tree : TreeBase<TKey>
            {
                public Tree(IRBIndex<TKey> definition, INode parentNode)
                    : base(definition, parentNode)
                {
                }

                /// <summary>
                /// The item passed in is stored, but the node stays in state New and is not counted
                /// until AddItem runs.
                /// </summary>
                protected override RBNodeBase<TKey> CreateNode(TKey key, T value)
                {
                    return new Node(this, key, value);
                }

                /// <summary>
                /// New: the node's first item is stored. HasItem: a duplicate key throws. Removed:
                /// the item is stored again and the node holds it once more.
                /// </summary>
                protected override void AddItem(NodeBase node, T item)
                {
                    var nd = ((Node)node);
                    switch (nd._state)
                    {
                        case NodeState.New:
                            nd.Item = item;
                            nd._state = NodeState.HasItem;
                            break;
                        case NodeState.HasItem:
                            throw new InvalidOperationException(EMIndexing.RBUniqueIndex_DuplicateKeyItem);
                        case NodeState.Removed:
                            nd.Item = item;
                            nd._state = NodeState.HasItem;
                            break;
                        default:
                            break;
                    }
                }

                /// <summary>
                /// Success is always reported and the node is marked Removed. Its ItemCount then
                /// drops to 0, which lets ProcessRemove delete the node from the tree.
                /// </summary>
                protected override bool RemoveItem(NodeBase node, T item, TKey key)
                {
                    ((Node)node).MakeRemoved();
                    return true;
                }

                private sealed class Node : NodeBase
                {
                    public T Item;
                    /// <summary>
                    /// Only HasItem makes ItemCount 1 and enumeration yield Item; New and Removed
                    /// both count as empty.
                    /// </summary>
                    public NodeState _state = NodeState.New;

                    public override IEnumerator<T> GetEnumerator()
                    {
                        if (_state == NodeState.HasItem)
                            return new OnceEnumerator<T>(Item);
                        return EmptyEnumerator<T>.Instance;
                    }

                    public void MakeRemoved()
                    {
                        _state = NodeState.Removed;
                    }

                    public Node(Tree tree, TKey key, T item)
                        : base(key, tree)
                    {
                        Item = item;
                    }

                    public override int ItemCount
                    {
                        get { return _state == NodeState.HasItem ? 1 : 0; }
                    }

                    /// <summary>
                    /// Item is returned whatever the state is, so ItemCount is what tells whether
                    /// the item is live.
                    /// </summary>
                    public override T SingleItem()
                    {
                        return Item;
                    }

                    public override void CopyFrom(RBNodeBase<TKey> otherNode)
                    {
                        base.CopyFrom(otherNode);
                        var other = otherNode as Node;
                        Item = other.Item;
                        _state = other._state;
                    }
                }

                private enum NodeState
                {
                    New,
                    HasItem,
                    Removed,
                }
            }


            #endregion

        }

        /// <summary>
        /// Lets a tree reach the index's id provider without knowing the index's key type.
        /// </summary>
        private interface IHashtableBasedIndex
        {
            int GetItemId(T item);
        }

        /// <summary>
        /// Non-unique index used when the source supplies integer ids; each node maps an item's id
        /// to the item.
        /// </summary>
        private sealed class HashtableBasedIndex<TKey> : TreeIndexBase<TKey>, IHashtableBasedIndex
        {
            private readonly IItemIdProvider<T> _idProvider;

            public HashtableBasedIndex(Function<T, TKey> keySelector, IEnumerable<T> source, IItemIdProvider<T> idProvider, CultureInfo locale)
                : base(keySelector, false, source, locale)
            {
                _idProvider = idProvider;
            }
            #region Construction

            public override TreeBase<TKey2> CreateTree<TKey2>(IRBIndex<TKey2> owner, INode parentNode)
            {
                return new HashtableBasedIndex<TKey2>.Tree(owner, this, parentNode);
            }

            #endregion


            #region IHashtableBasedIndex Members

            /// <summary>
            /// Any exception from the provider is wrapped in InvalidOperationException, with the
            /// original kept as inner exception.
            /// </summary>
            public int GetItemId(T item)
            {
                try
                {
                    return _idProvider.GetItemId(item);
                }
                catch (Exception e)
                {
                    throw new InvalidOperationException(EMIndexing.RBIndex_ExceptionInIdGetter, e);
                }
            }

            #endregion

            #region Nested Types

            private sealed class Tree : TreeBase<TKey>
            {
                #region Fields

                private readonly IHashtableBasedIndex _index;

                #endregion

                #region Construction

                public Tree(IRBIndex<TKey> owner, IHashtableBasedIndex index, INode parentNode)
                    : base(owner, parentNode)
                {
                    _index = index;
                }

                #endregion


                #region Node Implementation

                protected override RBNodeBase<TKey> CreateNode(TKey key, T value)
                {
                    return new Node(key, this);
                }

                /// <summary>
                /// _firstItem is set before the id is taken. A second item with the same id under
                /// one key makes Dictionary.Add throw ArgumentException, which is rethrown as
                /// NotSupportedException.
                /// </summary>
                protected override void AddItem(NodeBase node, T item)
                {
                    var nd = ((Node)node);
                    if (nd._table.Count == 0)
                        nd._firstItem = item;
                    var id = _index.GetItemId(item);
                    try
                    {
                        nd._table.Add(id, item);
                    }
                    catch (ArgumentException)
                    {
                        throw new NotSupportedException(EMIndexing.RBIndex_DuplicateItem.InvariantFormat(item));
                    }
                }


                /// <summary>
                /// Items are matched by id rather than by equality. The recorded first item is
                /// compared with default equality and, when it was removed, replaced by any
                /// remaining value or default(T).
                /// </summary>
                protected override bool RemoveItem(NodeBase node, T item, TKey key)
                {
                    var nd = ((Node)node);
                    var id = _index.GetItemId(item);
                    if (!nd._table.Remove(id))
                        return false;
                    if (EqualityComparer<T>.Default.Equals(nd._firstItem, item))
                        nd._firstItem = nd._table.Values.FirstOrDefault();
                    return true;
                }

                private sealed class Node : NodeBase
                {
                    public Dictionary<int, T> _table;
                    public T _firstItem;

                    public override IEnumerator<T> GetEnumerator()
                    {
                        return _table.Values.GetEnumerator();
                    }

                    public override int ItemCount
                    {
                        get { return _table.Count; }
                    }

                    public Node(TKey key, Tree tree)
                        : base(key, tree)
                    {
                        _table = new Dictionary<int, T>();
                    }


                    public override void CopyFrom(RBNodeBase<TKey> otherNode)
                    {
                        var other = (Node)otherNode;
                        base.CopyFrom(otherNode);
                        _table = other._table;
                        _firstItem = other._firstItem;
                    }

                    public override T SingleItem()
                    {
                        return _firstItem;
                    }
                }

                #endregion
            }

            #endregion
        }

        #endregion

        /// <summary>
        /// Connects source events to the index: each change that arrives through the weak listener
        /// goes to TreeIndexBase.ProcessChange.
        /// </summary>
        private sealed class ObservableSourceChangeProcessor<TKey> : ChangeProcessor
        {
            private readonly RBIndex<T>.TreeIndexBase<TKey> _index;
            private readonly IObservableSource<T> _source;
            private readonly EventWeakListenerManager _listeners = new EventWeakListenerManager();

            public ObservableSourceChangeProcessor(IObservableSource<T> source, RBIndex<T>.TreeIndexBase<TKey> index)
            {
                _index = index;
                _source = source;
                _listeners.OnObservableSourceChanged(source, source_Changed);
            }

            /// <summary>
            /// Reset events may come without an item. Any other change with a null item throws
            /// NotSupportedException before the index is touched.
            /// </summary>
            private void source_Changed(object sender, SourceChangeEventArgs<T> e)
            {
                if (e.ChangeType != SourceChangeType.Reset && e.Item == null)
                    throw new NotSupportedException(EMIndexing.RBIndex_NullsNotSupported);
                _index.ProcessChange(e.Item, e.ChangeType);
            }
        }

        /// <summary>
        /// Red-black subindex definition; every node of its parent creates one tree from it to hold
        /// that node's items split by the second key.
        /// </summary>
        private sealed class Subindex<TKey> : C1.LiveLinq.Indexing.Subindex<T, TKey>, ISubindex, IRBIndex<TKey>
        {
            #region Construction

            public Subindex(Function<T, TKey> keySelector, IRBIndex parent, bool keyIsUnique, CultureInfo locale)
                : base(keySelector, (IndexDefinition<T>)parent, keyIsUnique, locale)
            {
                KeyComparer = keySelector.Expression.CreateKeyComparer(locale);
            }

            public IIndexRBTree CreateTree(INode parentNode)
            {
                return CreateTree(this, parentNode);
            }

            /// <summary>
            /// Unique subindexes always use the single-item tree. Others ask their parent, which
            /// may itself be a subindex, until the root index's CreateTree is reached, so node
            /// storage matches the root index kind.
            /// </summary>
            public TreeBase<TKey2> CreateTree<TKey2>(IRBIndex<TKey2> owner, INode parentNode)
            {
                if (KeyIsUnique)
                    return new UniqueIndex<TKey2>.Tree(owner, parentNode);
                else
                    return ((IRBIndex)Parent).CreateTree(owner, parentNode);
            }

            #endregion

            #region IRBIndex<TKey> Members

            public IComparer<TKey> KeyComparer { get; private set; }

            Function<T, TKey> IRBIndex<TKey>.KeySelectorFunc
            {
                get { return _keySelectorFunc; }
            }

            #endregion

            bool IRBIndex<TKey>.HasSubindexes
            {
                get { return HasSubindexes; }
            }


            #region ISubindex Members

            int ISubindex.Ordinal
            {
                get { return Ordinal; }
            }

            #endregion


            public override IndexingAlgorithm Algorithm
            {
                get { return IndexingAlgorithm.RedBlackTree; }
            }
        }

        #region Internal interfaces

        /// <summary>
        /// A subindex tree as its parent node sees it, without its key type; it is used to forward
        /// item changes and to build or drop nested subindexes.
        /// </summary>
        private interface IIndexRBTree : IEnumerable<T>, IValidatable
        {
            void ProcessChange(T item, SourceChangeType changeType);
            bool IsEmpty { get; }
            int ItemCount { get; }
            void BuildSubindex<TKey2>(Subindex<TKey2> definition);
            void DestroySubindex(C1.LiveLinq.Indexing.Subindex<T> definition);
            T SingleItem();
        }

        /// <summary>
        /// A tree node as a subindex tree sees it: it gives the parent group, the defining index
        /// and the tree the node belongs to.
        /// </summary>
        private interface INode
        {
            IndexedGroup<T> AsGroup();
            IndexDefinition<T> Definition { get; }
            IRBIndex Owner { get; }
            IIndexScanner<T> Tree { get; }
        }

        private interface IRBIndex
        {
            TreeBase<TKey> CreateTree<TKey>(IRBIndex<TKey> owner, INode parentNode);
            CultureInfo Locale { get; }
        }

        private interface IRBIndex<TKey> : IRBIndex
        {
            IComparer<TKey> KeyComparer { get; }
            Function<T, TKey> KeySelectorFunc { get; }
            bool HasSubindexes { get; }
            SubindexCollection<T> Subindexes { get; }
        }

        /// <summary>
        /// Ordinal is this subindex's position in each node's Subindexes list.
        /// </summary>
        private interface ISubindex
        {
            IIndexRBTree CreateTree(INode parentNode);
            int Ordinal { get; }
        }

        #endregion
    }


}
