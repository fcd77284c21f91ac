/*
 * Implements the shared core of a red-black tree keyed by TKey: top-down deletion, key lookup,
 * range queries over key intervals, and merge joins against another tree or a sequence. Every
 * comparison goes through the single Comparer given to the constructor. Unordered results come
 * from walks with explicit stacks, while ascending and descending results step through in-order
 * neighbours with a TreeNavigator. Range queries and joins are lazy: nothing is visited until the
 * returned sequence is enumerated, so they see Root as it is at that moment. Root and Count are
 * public fields shared with descendants; here Count is only decremented by RemoveIf and zeroed by
 * Clear.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using C1.LiveLinq.Comparers;
using C1.LiveLinq.Expressions;

namespace C1.LiveLinq.DataStructures
{
	/// <summary>
	/// This is an abstract base for a red-black tree (RBT for short). By definition an RBT is a binary tree with following properties:
	///		- 1. Each node is either red or black.
	///		- 2. All leaves are black.
	///		- 3. Both children of every red node are black.
	///		- 4. Every simple path from a given node to any of its descendant leaves contains the same number of black nodes.
	/// Note that all leaf nodes (E) are black as shown below:
	/// <code>
	///     T1              T2              T3             T4
	///     ===             ===             ===            ===
	///     (B)             (R)             (B)            (B)
	///    /   \           /   \           /   \          /   \
	///   E    (B,R)      E    E          E     E        E     E
	///  /\    /\            /\             /\
	/// E  E  E  E          E  E           E  E
	/// </code>
	/// </summary>
	/// <remarks>
	/// As a C# native structure, RBT has its own requirements:
	///	- 1. All the keys in the tree are unique.
	///	- 2. Key comparer must be non-nullable.
	/// </remarks>
	internal abstract class RBTreeBase<TKey> : RBTreeUtils<TKey>.ITree
	{
		#region private classes

		/// <summary>
		/// Struct which represents a pair of two nodes.
		/// </summary>
		public struct NodePair
		{
			/// <summary>
			/// Node from this tree; in left-join results it is always set.
			/// </summary>
			public RBNodeBase<TKey> Node1;
			/// <summary>
			/// Node from the other tree; null in left-join results when this tree's key had no
			/// partner or was null.
			/// </summary>
			public RBNodeBase<TKey> Node2;

			/// <summary>
			/// Value based equality comparison.
			/// </summary>
			public bool Equals(NodePair obj)
			{
				// object.Equals handles a null on either side before calling the node's own
				// Equals, so two pairs with both nodes null compare equal.
				return object.Equals(obj.Node1, Node1) && object.Equals(obj.Node2, Node2);
			}

			/// <summary>
			/// Value based equality comparison.
			/// </summary>
			public override bool Equals(object obj)
			{
				if (obj.GetType() != typeof (NodePair)) return false;
				return Equals((NodePair) obj);
			}

			/// <summary>
			/// Hash code generation.
			/// </summary>
			public override int GetHashCode()
			{
				unchecked {
					// Multiplying Node1's hash by 397 before the XOR makes order matter: hashes 1
					// and 2 give (397 ^ 2) = 399, while swapped they give (794 ^ 1) = 795.
					return ((Node1 != null ? Node1.GetHashCode() : 0)*397) ^ (Node2 != null ? Node2.GetHashCode() : 0);
				}
			}
		}

		/// <summary>
		/// Struct which represents a pair of a node and its value.
		/// </summary>
		public struct NodeItemPair<T>
		{
			public RBNodeBase<TKey> Node;
			public T Item;

			/// <summary>
			/// Value based equality comparison.
			/// </summary>
			public bool Equals(NodeItemPair<T> obj)
			{
				// Items are compared with object.Equals, so a null Item equals only another null
				// Item.
				return object.Equals(obj.Node, Node) && object.Equals(obj.Item, Item);
			}

			/// <summary>
			/// Value based equality comparison.
			/// </summary>
			public override bool Equals(object obj)
			{
				if (obj.GetType() != typeof (NodeItemPair<T>)) return false;
				return Equals((NodeItemPair<T>) obj);
			}

			/// <summary>
			/// Hash code generation.
			/// </summary>
			public override int GetHashCode()
			{
				unchecked {
					// A null node or a null item contributes 0 to the hash; the node hash is
					// spread by 397 so node and item do not cancel.
					return ((Node != null ? Node.GetHashCode() : 0)*397) ^ (Item == null ? 0 : Item.GetHashCode());
				}
			}
		}

		public struct NodeSeqPair<T> {
			public RBNodeBase<TKey> Node;
			public IEnumerable<T> Items;
		}

		/// <summary>
		/// Lazy range query between two bounds. GetEnumerator settles the degenerate cases (empty
		/// tree, reversed bounds, equal bounds), and only a proper interval reaches the walk that
		/// each subclass supplies in Between.
		/// </summary>
		private abstract class BetweenQuery : IEnumerable<RBNodeBase<TKey>>
		{
			/// <summary>
			/// One shared empty enumerator is returned for every empty result instead of allocating
			/// a new one.
			/// </summary>
			private static readonly IEnumerator<RBNodeBase<TKey>> emptyEnumerator = EmptyEnumerator<RBNodeBase<TKey>>.Instance;

			protected readonly RBTreeBase<TKey> _owner;
			protected readonly TKey _min;
			protected readonly bool _minIncluding;
			protected readonly TKey _max;
			protected readonly bool _maxIncluding;
			protected readonly Func<TKey, bool> _keyPredicate;

			protected abstract IEnumerator<RBNodeBase<TKey>> Between();

			/// <summary>
			/// The checks run on each enumeration, so enumerating the same query twice reflects
			/// tree changes made in between. Example: min 5, max 3 gives nothing; min = max = 5
			/// with both ends inclusive looks up the single key 5; min = max = 5 with either end
			/// exclusive gives nothing.
			/// </summary>
			public IEnumerator<RBNodeBase<TKey>> GetEnumerator()
			{
				if (_owner.Root == null)
					return emptyEnumerator;

				int cmpResult = _owner.Comparer.Compare(_min, _max);
				if (cmpResult > 0)
					return emptyEnumerator;

				if(cmpResult < 0)
					return Between();

				// With equal bounds, an exclusive end on either side leaves an empty interval.
				if(!(_minIncluding && _maxIncluding))
					return emptyEnumerator;

				// Equal inclusive bounds can match at most one node because keys are unique, so a
				// direct lookup replaces the walk.
				var node = _owner.FindNode(_min);
				if (node == null || (_keyPredicate != null && !_keyPredicate(node.Key)))
					return emptyEnumerator;

				// The key predicate is applied on this single-key path as on the others.
				return new OnceEnumerator<RBNodeBase<TKey>>(node);
			}

			IEnumerator IEnumerable.GetEnumerator()
			{
				return GetEnumerator();
			}

			protected BetweenQuery(RBTreeBase<TKey> owner, TKey min, bool minInclusive, TKey max, bool maxInclusive, Func<TKey, bool> keyPredicate)
			{
				this._owner = owner;
				this._keyPredicate = keyPredicate;
				this._min = min;
				this._max = max;
				this._minIncluding = minInclusive;
				this._maxIncluding = maxInclusive;
			}
		}

		private class UnorderedBetweenQuery : BetweenQuery
		{
			public UnorderedBetweenQuery(RBTreeBase<TKey> owner, TKey min, bool minInclusive, TKey max, bool maxInclusive, Func<TKey, bool> keyPredicate)
				: base(owner, min, minInclusive, max, maxInclusive, keyPredicate)
			{
			}

			/// <summary>
			/// Two-stage walk. The outer stack looks for nodes above min; each such node's right
			/// subtree goes to the inner stack, where every key already exceeds min, so only max
			/// must be checked. In the inner stage, when a node is below max, its whole left
			/// subtree lies between an ancestor above min and this node, so it is yielded without
			/// any comparison.
			/// </summary>
			protected override IEnumerator<RBNodeBase<TKey>> Between()
			{
				var nodes = new Stack<RBNodeBase<TKey>>();
				Stack<RBNodeBase<TKey>> lessNodes = null;

				// Scan from the right
				// ---------------------

				nodes.Push(_owner.Root);

				// Compare(key, max) < 1 means key <= max and < 0 means key < max, so one test
				// serves both inclusive and exclusive upper bounds.
				int maxCmpLimit = _maxIncluding ? 1 : 0;

				// In-order tree walk
				while (nodes.Count > 0) {
					var node = nodes.Pop();

					// A node above min may be in range; its left subtree can still hold keys above
					// min, so it goes back on the outer stack.
					int cmpResult = _owner.Comparer.Compare(node.Key, _min);
					if (cmpResult > 0) {
						// Nodes above max are not yielded, but the walk still continues through
						// both of their children so that smaller keys are reached.
						if (_owner.Comparer.Compare(node.Key, _max) < maxCmpLimit) {
							if (_keyPredicate == null || _keyPredicate(node.Key)) {
								yield return node;
							}
						}

						if (node.Left != null)
							nodes.Push(node.Left);
						if (node.Right != null)
						{
							if (lessNodes == null) 
								lessNodes = new Stack<RBNodeBase<TKey>>();
							lessNodes.Push(node.Right);
							while (lessNodes.Count > 0) {
								node = lessNodes.Pop();

								cmpResult = _owner.Comparer.Compare(node.Key, _max);
								if (cmpResult < 0) {
									if (_keyPredicate == null || _keyPredicate(node.Key)) {
										yield return node;
									}
									if (node.Left != null) {
										// A leaf left child is yielded directly, which saves
										// creating a subtree enumerator.
										if (node.Left.Left == null && node.Left.Right == null) {
											if (_keyPredicate == null || _keyPredicate(node.Left.Key)) {
												yield return node.Left;
											}
										}
										else if (_keyPredicate == null) {
											// All keys in this left subtree lie strictly between
											// min and max, so each node is yielded without
											// comparison.
											foreach (var subNode in node.Left.Nodes()) yield return subNode;
										}
										else {
											foreach (var subNode in node.Left.Nodes()) {
												if (_keyPredicate == null || _keyPredicate(subNode.Key)) {
													yield return subNode;
												}
											}
										}
									}
									if (node.Right != null)
										lessNodes.Push(node.Right);
								}
								else {
									// A node at or above max: only an exact match on an inclusive
									// bound is yielded, and only its left subtree can contain
									// smaller keys.
									if (cmpResult == 0 && _maxIncluding) {
										if (_keyPredicate == null || _keyPredicate(node.Key)) {
											yield return node;
										}
									}

									if (node.Left != null)
										lessNodes.Push(node.Left);
								}
							}
						}
					}
					else {
						// A node at or below min: it is yielded only as an exact inclusive match,
						// and its left subtree is skipped because all keys there are below min.
						if (cmpResult == 0 && _minIncluding) {
							if (_keyPredicate == null || _keyPredicate(node.Key)) {
								yield return node;
							}
						}

						if (node.Right != null)
							nodes.Push(node.Right);
					}
				}
			}
		}

		private class AscendingBetweenQuery : BetweenQuery
		{
			public AscendingBetweenQuery(RBTreeBase<TKey> owner, TKey min, bool minInclusive, TKey max, bool maxInclusive, Func<TKey, bool> keyPredicate)
				: base(owner, min, minInclusive, max, maxInclusive, keyPredicate)
			{
			}

			/// <summary>
			/// A binary descent toward min stops at an exact match or at the node where the path
			/// ends. A node that lands below min, or equal to an exclusive min, is replaced by its
			/// in-order successor. Example: keys 1, 3, 5 and min 4: if the descent stops at 3,
			/// MoveNext goes to 5; if it stops at 5, it stays there. The walk then steps forward
			/// until the key passes max.
			/// </summary>
			protected override IEnumerator<RBNodeBase<TKey>> Between()
			{
				using (var navigator = new TreeNavigator<TKey>(_owner.Root)) {
					int minCmp;
					while (true) {
						minCmp = _owner.Comparer.Compare(navigator.Current.Key, _min);
						if (minCmp < 0) {
							if (!navigator.MoveRight()) break;
						}
						else if (minCmp > 0) {
							if (!navigator.MoveLeft()) break;
						}
						else {
							break;
						}
					}

					// Starting on a key below min, or on min when min is exclusive, the successor
					// is the first key in range; with no successor the range is empty.
					if (minCmp < 0 || (minCmp == 0 && !_minIncluding)) {
						if (!navigator.MoveNext()) {
							yield break;
						}
					}

					// The null and non-null predicate cases get separate loops, which keeps the
					// predicate test out of the unfiltered loop.
					if (_keyPredicate == null) {
						while (true) {
							int maxCmp = _owner.Comparer.Compare(navigator.Current.Key, _max);

							if (maxCmp > 0 || (maxCmp == 0 && !_maxIncluding)) break;

							yield return navigator.Current;

							if (!navigator.MoveNext()) break;
						}
					} else {
						while (true) {
							int maxCmp = _owner.Comparer.Compare(navigator.Current.Key, _max);
							if (maxCmp > 0 || (maxCmp == 0 && !_maxIncluding)) break;
							
							if (_keyPredicate(navigator.Current.Key))
								yield return navigator.Current;

							if (!navigator.MoveNext()) break;
						}
					}
				}
			}
		}

		private class DescendingBetweenQuery : BetweenQuery
		{
			public DescendingBetweenQuery(RBTreeBase<TKey> owner, TKey min, bool minInclusive, TKey max, bool maxInclusive, Func<TKey, bool> keyPredicate)
				: base(owner, min, minInclusive, max, maxInclusive, keyPredicate)
			{
			}

			/// <summary>
			/// Mirror image of the ascending walk: descend toward max, step back once if the
			/// landing key is above max or equals an exclusive max, then go through predecessors
			/// until the key drops below min.
			/// </summary>
			protected override IEnumerator<RBNodeBase<TKey>> Between()
			{
				using (var navigator = new TreeNavigator<TKey>(_owner.Root)) {
					int maxCmp;
					while (true) {
						maxCmp = _owner.Comparer.Compare(navigator.Current.Key, _max);
						if (maxCmp < 0) {
							if (!navigator.MoveRight()) break;
						}
						else if (maxCmp > 0) {
							if (!navigator.MoveLeft()) break;
						}
						else {
							break;
						}
					}

					// Example: keys 1, 3, 5 and max 4: landing on 5 steps back to 3; landing on 3
					// keeps 3.
					if (maxCmp > 0 || (maxCmp == 0 && !_maxIncluding)) {
						if (!navigator.MovePrev()) {
							yield break;
						}
					}

					if (_keyPredicate == null) {
						while (true) {
							int minCmp = _owner.Comparer.Compare(navigator.Current.Key, _min);
							if (minCmp < 0 || (minCmp == 0 && !_minIncluding)) break;

							yield return navigator.Current;
							if (!navigator.MovePrev()) break;
						}
					} else {
						while (true) {
							int minCmp = _owner.Comparer.Compare(navigator.Current.Key, _min);
							if (minCmp < 0 || (minCmp == 0 && !_minIncluding)) break;
						
							if (_keyPredicate(navigator.Current.Key))
								yield return navigator.Current;

							if (!navigator.MovePrev()) break;
						}
					}
				}
			}
		}
		#endregion


		/// <summary>
		/// Root can be retrieved and altered (if necessary) by descendants and other services.
		/// </summary>
		public RBNodeBase<TKey> Root;

		/// <summary>
		/// Node count.
		/// </summary>
		public int Count;

		#region Various node search routines

		/// <summary>
		/// Finds all nodes which belong to a certain key range.
		/// </summary>
		public IEnumerable<RBNodeBase<TKey>> FindNodesBetween(TKey min, bool minInclusive, TKey max, bool maxInclusive, Func<TKey, bool> keyPredicate, Order order)
		{
			// Returns a query object without touching the tree; the walk runs only when it is
			// enumerated. An order value outside the three cases throws.
			switch (order) {
				case Order.Unordered: return new UnorderedBetweenQuery(this, min, minInclusive, max, maxInclusive, keyPredicate);
				case Order.Ascending: return new AscendingBetweenQuery(this, min, minInclusive, max, maxInclusive, keyPredicate);
				case Order.Descending: return new DescendingBetweenQuery(this, min, minInclusive, max, maxInclusive, keyPredicate);
			}
			throw Error.UnexpectedEnumValue(order);
		}

		/// <summary>
		/// Creates a navigator positioned at the root of the tree.
		/// </summary>
		public TreeNavigator<TKey> CreateNavigator()
		{
			// The navigator gets both the root and this tree's comparer; the join methods below
			// depend on this for keyed moves such as MoveNextTo.
			return new TreeNavigator<TKey>(Root, Comparer);
		}

		/// <summary>
		/// Explicit interface member through which RBTreeUtils reads the root when it builds the
		/// enumerations in Nodes(order).
		/// </summary>
		RBNodeBase<TKey> RBTreeUtils<TKey>.ITree.Root
		{
			get { return Root; }
		}

		/// <summary>
		/// Comparer is retrieved by services.
		/// </summary>
		public readonly IComparer<TKey> Comparer;

		/// <summary>
		/// Make a comparer throwing ArgumentNullException if key comparer is null.
		/// Do initial setup.
		/// </summary>
		protected RBTreeBase(IComparer<TKey> keyComparer)
		{
			// A null comparer is rejected here, so Comparer is never null for the rest of the
			// tree's life.
			Argument.NotNull(keyComparer, "keyComparer");

			this.Comparer = keyComparer;
		}
		#endregion

		#region Node removal

		/// <summary>
		/// Test if the node is red. Nils in R&amp;B Binary Search Trees are black.
		/// </summary>
		protected static bool IsRed(RBNodeBase<TKey> node)
		{
			// A null link counts as a black leaf, so IsRed(null) is false and IsBlack(null) is
			// true; the removal code relies on this when it tests missing children.
			return node != null && node.Color == NodeColor.Red;
		}

		/// <summary>
		/// Test if the node if black. Nils in R&amp;B Binary Search Trees are black.
		/// </summary>
		protected static bool IsBlack(RBNodeBase<TKey> node)
		{
			return node == null || node.Color == NodeColor.Black;
		}


		/// <summary>
		/// Single top-down pass: during the descent black nodes are made red by rotation or
		/// recoloring, so the node finally unlinked can be removed without another pass back up.
		/// The predicate sees the node whose key matches and decides whether the removal happens.
		/// The node physically unlinked is the last node on the path, and its contents are copied
		/// into the matched node. Returns the matched node, or null when the key is absent or the
		/// predicate rejected it.
		/// </summary>
		public RBNodeBase<TKey> RemoveIf(TKey key, Func<RBNodeBase<TKey>, bool> predicate)
		{
			if (Root == null)
				return null;

			// The head sentinel holds the root as its right child, so a rotation at the root can
			// rewrite head.Right like any other child link.
			RBNodeBase<TKey> head = new RBNode<TKey, int>(default(TKey), 0) { Right = Root }; // False tree root (height var is not used just to reuse class defined earlier)
			var node = head;                  // Helper
			RBNodeBase<TKey> parent = null;   // Helpers
			RBNodeBase<TKey> matchedNode = null;
			// True selects the right child in the node indexer (see the unlink step below), so the
			// first step goes from head to Root.
			bool dir = true;                  // Direction, starting from the root
			RBNodeBase<TKey> found = null;    // Found value
			bool? foundMatches = null;

			// Search down the tree
			while (node[dir] != null) {
				// last remembers which side of parent the new node hangs on, and grandparent is
				// needed for the rotations in case P3.
				bool last = dir;
				var grandparent = parent;

				parent = node;
				node = node[dir];
				int cmp = Comparer.Compare(node.Key, key);

				if (cmp == 0 /*Otherwise do not need processing */) {
					// Record the match but keep descending; the descent has to reach a node with
					// at most one child.
					matchedNode = node;

					// The predicate runs on the matching node during the descent; its result
					// decides at the end whether anything is unlinked.
					foundMatches = predicate(matchedNode);
				}

				// After a match cmp is 0, so the walk turns left once and then keeps going right
				// because those keys are smaller, which ends at the in-order predecessor. Example:
				// removing 5 whose left subtree holds 2 and 4: the path is 5, 2, 4; node 4 is
				// unlinked and its contents move into the node that held 5.
				dir = cmp < 0;

				// Push the root down
				if (IsBlack(node) && IsBlack(node[dir])) {
					// If the opposite child is red, a rotation lifts it above node and the link in
					// parent is rewritten; parent then points at the rotated subtree.
					if (IsRed(node[!dir]))
						// Black with red child
						parent = parent[last] = node.SingleRotation(dir);
					else if (IsBlack(node[dir])) {     // Black with black child
						var sibling = parent[!last];
						// A missing sibling leaves nothing to borrow from, so no recoloring is
						// done at this step.
						if (sibling != null)      // Slightly changed compare to (T5)
						{
							// With two black nephews a color flip is enough: parent turns black,
							// and sibling and node turn red.
							if (IsBlack(sibling.Left) && IsBlack(sibling.Right)) {
								// (P2)
								parent.Color = NodeColor.Black;
								sibling.Color = NodeColor.Red;
								node.Color = NodeColor.Red;
							}
							else {  // (P3)
								// dir2 records which side of grandparent holds parent, so the
								// rotated subtree can be linked back in the same place.
								bool dir2 = (grandparent.Right == parent);
								// A red nephew on the near side needs a double rotation; one on
								// the far side needs a single rotation. Either way the new subtree
								// root and node end up red and its two children black.
								if (IsRed(sibling[last]))
									(grandparent[dir2]) = parent.DoubleRotation(last);
								else if (IsRed(sibling[!last]))
									(grandparent[dir2]) = parent.SingleRotation(last);

								// Ensure correct coloring
								node.Color = (grandparent[dir2]).Color = NodeColor.Red;
								(grandparent[dir2]).Left.Color = NodeColor.Black;
								(grandparent[dir2]).Right.Color = NodeColor.Black;
							}
						}
					}
				}
			}

			// The match is removed only if the predicate accepted it. The node actually unlinked
			// is the last one visited (node), which has at most one child. Its contents move into
			// the matched node, so that node stays in the tree under its old identity and is also
			// what gets returned.
			if (matchedNode != null && foundMatches == true) {
				found = matchedNode;
				found.CopyFrom(node);
				// node[node.Left == null] picks Right when Left is null and Left otherwise. Node
				// is either the predecessor, which has no right child, or the matched node itself
				// when it had no left child.
				parent[parent.Right == node] = node[node.Left == null];
			}

			// Update root and make it black
			Root = head.Right;
			if (Root != null) {
				// The root is forced black again because the push-down may have left it red.
				Root.Color = NodeColor.Black;
			}

			// Count is reduced only when a node was actually unlinked; a rejected or missing key
			// leaves it unchanged.
			if(foundMatches == true) {
				--Count;
				return found;
			}

			return null;
		}

		public bool Remove(TKey key) {
			// A predicate that always returns true turns the conditional removal into a plain
			// removal; the result reports whether the key existed.
			return RemoveIf(key, x => true) != null;
		}

		/// <summary>
		/// Clears the tree.
		/// </summary>
		public void Clear()
		{
			// Dropping the root reference detaches the whole tree at once; no node is visited.
			Root = null;
			Count = 0;
		}
		#endregion


		#region Methods

		/// <summary>
		/// Tests whether the tree contains a node with specific key.
		/// </summary>
		public bool ContainsKey(TKey key)
		{
			// Existence is checked through the same lookup as FindNode, so it follows this tree's
			// comparer.
			return (FindNode(key) != null);
		}
		#endregion

		#region Node service

		/// <summary>
		/// Returns node with specified key.
		/// </summary>
		public RBNodeBase<TKey> FindNode(TKey key)
		{
			if (Root == null)
				return null;

			// An empty tree returns null directly; otherwise the search runs from the root with
			// the tree's comparer.
			return Root.Find(key, Comparer);
		}

		/// <summary>
		/// Dispatches to one of three lazy walks over the keys below limit; an unexpected order
		/// throws ArgumentOutOfRangeException.
		/// </summary>
		public IEnumerable<RBNodeBase<TKey>> FindNodesLess(TKey limit, bool inclusive, Func<TKey, bool> keyPredicate, Order order)
		{
			switch (order) {
				case Order.Unordered: return FindNodesLessUnordered(limit, inclusive, keyPredicate);
				case Order.Ascending: return FindNodesLessAscending(limit, inclusive, keyPredicate);
				case Order.Descending: return FindNodesLessDescending(limit, inclusive, keyPredicate);
			}
			throw new ArgumentOutOfRangeException("order");
		}
		/// <summary>
		/// A node below limit has a whole left subtree below limit, so that subtree is yielded
		/// without comparisons and only the right child is pushed for checking. A node at or above
		/// limit is yielded only as an inclusive exact match, and only its left side is explored.
		/// </summary>
		private IEnumerable<RBNodeBase<TKey>> FindNodesLessUnordered(TKey limit, bool inclusive, Func<TKey, bool> keyPredicate)
		{
			if (Root == null)
				yield break;

			var nodes = new Stack<RBNodeBase<TKey>>();
			nodes.Push(Root);

			while (nodes.Count > 0) {
				var node = nodes.Pop();

				int compare = Comparer.Compare(node.Key, limit);
				if (compare < 0) {
					if(keyPredicate == null || keyPredicate(node.Key))
						yield return node;

					if (node.Left != null) {
						if (keyPredicate == null) {
							foreach (var subNode in node.Left.Nodes()) yield return subNode;
						}
						else {
							foreach (var subNode in node.Left.Nodes()) {
								if (keyPredicate == null || keyPredicate(subNode.Key))
									yield return subNode;
							}
						}
					}
					if (node.Right != null)
						nodes.Push(node.Right);
				}
				else {
					if (compare == 0 && inclusive)
						if(keyPredicate == null || keyPredicate(node.Key))
							yield return node;

					if (node.Left != null)
						nodes.Push(node.Left);
				}
			}
		}
		/// <summary>
		/// Starting at the smallest key, the walk steps forward and stops at the first key past
		/// limit, or at limit itself when it is exclusive.
		/// </summary>
		private IEnumerable<RBNodeBase<TKey>> FindNodesLessAscending(TKey limit, bool inclusive, Func<TKey, bool> keyPredicate)
		{
			if (Root == null)
				yield break;

			using (var navigator = new TreeNavigator<TKey>(Root)) {
				navigator.MoveLeftest();
				if(keyPredicate == null) {
					while (true) {
						int minCmp = Comparer.Compare(navigator.Current.Key, limit);
						if (minCmp > 0 || (minCmp == 0 && !inclusive)) break;

						yield return navigator.Current;
						if (!navigator.MoveNext()) break;
					}
				}
				else {
					while (true) {
						int minCmp = Comparer.Compare(navigator.Current.Key, limit);
						if (minCmp > 0 || (minCmp == 0 && !inclusive)) break;

						if(keyPredicate(navigator.Current.Key))
							yield return navigator.Current;
						if (!navigator.MoveNext()) break;
					}
				}
			}
		}
		/// <summary>
		/// A binary descent toward limit ends at a node next to limit in key order. Every
		/// predecessor of that node is below limit, so after the landing node is checked the walk
		/// steps backward with no further comparisons. Example: keys 1, 3, 5, 7 and limit 4:
		/// landing on 3 yields 3, 1; landing on 5 skips 5 and then yields 3, 1.
		/// </summary>
		private IEnumerable<RBNodeBase<TKey>> FindNodesLessDescending(TKey limit, bool inclusive, Func<TKey, bool> keyPredicate)
		{
			if (Root == null)
				yield break;

			using (var navigator = new TreeNavigator<TKey>(Root)) {
				int maxCmp;
				while (true) {
					maxCmp = Comparer.Compare(navigator.Current.Key, limit);
					if (maxCmp < 0) {
						if (!navigator.MoveRight()) break;
					}
					else if (maxCmp > 0) {
						if (!navigator.MoveLeft()) break;
					}
					else {
						break;
					}
				}

				// The landing node may be above limit, when the path ended on the larger
				// neighbour; it is yielded only if it is below limit or equal to an inclusive
				// limit.
				if (maxCmp < 0 || (maxCmp == 0 && inclusive)) {
					if (keyPredicate == null || keyPredicate(navigator.Current.Key))
						yield return navigator.Current;
				}

				if (keyPredicate == null) {
					while (navigator.MovePrev()) {
						yield return navigator.Current;
					}
				}
				else {
					while (navigator.MovePrev()) {
						if(keyPredicate(navigator.Current.Key))
							yield return navigator.Current;
					}
				}
			}
		}

		/// <summary>
		/// Mirror of FindNodesLess for keys above limit; an unexpected order throws through
		/// Error.UnexpectedEnumValue.
		/// </summary>
		public IEnumerable<RBNodeBase<TKey>> FindNodesGreater(TKey limit, bool inclusive, Func<TKey, bool> keyPredicate, Order order)
		{
			switch (order) {
				case Order.Unordered: return FindNodesGreaterUnordered(limit, inclusive, keyPredicate);
				case Order.Ascending: return FindNodesGreaterAscending(limit, inclusive, keyPredicate);
				case Order.Descending: return FindNodesGreaterDescending(limit, inclusive, keyPredicate);
			}
			throw Error.UnexpectedEnumValue(order);
		}
		/// <summary>
		/// A node above limit has a whole right subtree above limit, which is yielded without
		/// comparison; otherwise only the right child can hold qualifying keys.
		/// </summary>
		private IEnumerable<RBNodeBase<TKey>> FindNodesGreaterUnordered(TKey limit, bool inclusive, Func<TKey, bool> keyPredicate)
		{
			if (Root == null)
				yield break;

			var nodes = new Stack<RBNodeBase<TKey>>();
			nodes.Push(Root);

			while (nodes.Count > 0) {
				var node = nodes.Pop();

				int compare = Comparer.Compare(node.Key, limit);
				if (compare > 0) {
					if(keyPredicate == null || keyPredicate(node.Key))
						yield return node;

					if (node.Right != null) {
						if (keyPredicate == null) {
							foreach (var subNode in node.Right.Nodes()) yield return subNode;
						} else {
							foreach (var subNode in node.Right.Nodes()) {
								if (keyPredicate == null || keyPredicate(subNode.Key))
									yield return subNode;
							}
						}
					}
					if (node.Left != null)
						nodes.Push(node.Left);
				}
				else {
					if (compare == 0 && inclusive)
						if(keyPredicate == null || keyPredicate(node.Key))
							yield return node;

					if (node.Right != null)
						nodes.Push(node.Right);
				}
			}
		}
		/// <summary>
		/// After the descent toward limit, each key up to the end of the tree is compared. A
		/// landing node below limit is skipped by the comparison, and all later keys are larger.
		/// </summary>
		private IEnumerable<RBNodeBase<TKey>> FindNodesGreaterAscending(TKey limit, bool inclusive, Func<TKey, bool> keyPredicate)
		{
			if (Root == null)
				yield break;

			using (var navigator = new TreeNavigator<TKey>(Root)) {
				while (true) {
					int minCmp = Comparer.Compare(navigator.Current.Key, limit);
					if (minCmp < 0) {
						if (!navigator.MoveRight()) break;
					}
					else if (minCmp > 0) {
						if (!navigator.MoveLeft()) break;
					}
					else {
						break;
					}
				}

				if (keyPredicate == null) {
					while (true) {
						int minCmp = Comparer.Compare(navigator.Current.Key, limit);
						if (minCmp > 0 || (minCmp == 0 && inclusive)) {
							yield return navigator.Current;
						}

						if (!navigator.MoveNext())
							break;
					}
				}
				else {
					while (true) {
						int minCmp = Comparer.Compare(navigator.Current.Key, limit);
						if (minCmp > 0 || (minCmp == 0 && inclusive)) {
							if(keyPredicate(navigator.Current.Key))
								yield return navigator.Current;
						}

						if (!navigator.MoveNext())
							break;
					}
				}
			}
		}
		/// <summary>
		/// Starting at the largest key, the walk steps backward and stops at the first key below
		/// limit, or at limit itself when it is exclusive.
		/// </summary>
		private IEnumerable<RBNodeBase<TKey>> FindNodesGreaterDescending(TKey limit, bool inclusive, Func<TKey, bool> keyPredicate)
		{
			if (Root == null)
				yield break;

			using (var navigator = new TreeNavigator<TKey>(Root)) {
				navigator.MoveRightest();
				if (keyPredicate == null) {
					while (true) {
						int cmpResult = Comparer.Compare(navigator.Current.Key, limit);
						if (cmpResult < 0 || (cmpResult == 0 && !inclusive))
							break;

						yield return navigator.Current;
						if (!navigator.MovePrev()) break;
					}
				} else {
					while (true) {
						int cmpResult = Comparer.Compare(navigator.Current.Key, limit);
						if (cmpResult < 0 || (cmpResult == 0 && !inclusive))
							break;

						if(keyPredicate(navigator.Current.Key))
							yield return navigator.Current;
						if (!navigator.MovePrev()) break;
					}
				}
			}
		}
		#endregion		

		#region Node enumeration

		/// <summary>
		/// Non-ordered pre-order(left-to-right) enumeration of tree nodes.
		/// </summary>
		/// <returns>Pre-order enumerator.</returns>
		public IEnumerable<RBNodeBase<TKey>> Nodes()
		{
			return Nodes(Order.Unordered);
		}
		/// <summary>
		/// Ascending and descending enumerations come from RBTreeUtils in key order; an unexpected
		/// order throws ArgumentOutOfRangeException.
		/// </summary>
		public IEnumerable<RBNodeBase<TKey>> Nodes(Order order)
		{
			switch (order) {
				case Order.Unordered:
					return RBTreeUtils<TKey>.Nodes(this);
				case Order.Ascending:
					return RBTreeUtils<TKey>.NodesAscending(this);
				case Order.Descending:
					return RBTreeUtils<TKey>.NodesDescending(this);
			}
			throw new ArgumentOutOfRangeException("order");
		}
		#endregion

		#region ToString()

		public override string ToString()
		{
			// An empty tree prints as an empty string, not as an empty dump.
			if (this.Root == null)
				return string.Empty;

			StringWriter sw = new StringWriter();
			using (IndentedTextWriter w = new IndentedTextWriter(sw)) {
				// The root writes the whole tree into the indented writer, and disposing the
				// writer before reading sw ensures its output is in sw.
				Root.Dump(w, null);
			}

			return sw.ToString();
		}

		#endregion

		#region Joins

		/// <summary>
		/// Compares the current keys of two enumerators; both must be positioned on a node.
		/// </summary>
		private int Compare(IEnumerator<RBNodeBase<TKey>> iter1, IEnumerator<RBNodeBase<TKey>> iter2)
		{
			return this.Comparer.Compare(iter1.Current.Key, iter2.Current.Key);
		}

		// inner join of two trees
		public IEnumerable<NodePair> MergeJoinNodes(RBTreeBase<TKey> tree2, bool ascending)
		{
			// An inner join of two trees. Both trees are enumerated in the same key order, and the
			// side whose key comes first is advanced. sign flips the comparison so that "comes
			// first" also holds for descending order. Example, ascending, this tree 1, 3, 5 and
			// tree2 3, 4, 5: 1 < 3 moves a; 3 = 3 gives a pair; 5 > 4 moves b; 5 = 5 gives a pair.
			if(this.Root == null || tree2.Root == null)
				yield break;

			var order = (ascending) ? Order.Ascending : Order.Descending;

			int sign = (ascending) ? 1 : -1;

			using (IEnumerator<RBNodeBase<TKey>> a = this.Nodes(order).GetEnumerator()) {
				using (IEnumerator<RBNodeBase<TKey>> b = tree2.Nodes(order).GetEnumerator()) {
					if (a.MoveNext() && b.MoveNext()) {
						while (true) {
							int signedCompareResult = sign * Compare(a, b);

							if (signedCompareResult == 0) {
								// keys are equal
								if ((object)a.Current.Key != null) {
									yield return new NodePair { Node1 = a.Current, Node2 = b.Current };
								}

								// Keys are unique within each tree, so after a match both sides
								// move on; the join ends when either side runs out.
								if (!(a.MoveNext() && b.MoveNext())) {
									// done
									break;
								}
							}
							else if (signedCompareResult < 0) {
								if (!a.MoveNext()) {
									// done
									break;
								}
							}
							else {
								if (!b.MoveNext()) {
									// done
									break;
								}
							}
						}
					}
				}
			}
		}


		// left outer join of two trees
		public IEnumerable<NodePair> LeftMergeJoinNodes(RBTreeBase<TKey> tree2, bool ascending)
		{
			// A left outer join: every node of this tree appears exactly once, with Node2 set to
			// the tree2 node that has an equal key, or null.
			if (this.Root == null)
				yield break;

			var order = (ascending) ? Order.Ascending : Order.Descending;

			int sign = (ascending) ? 1 : -1;

			// ensure tree2 has entries
			if(tree2.Root == null) {
				// With an empty tree2, every node of this tree is unmatched.
				using (var iterator = this.Nodes(order).GetEnumerator()) {
					while (iterator.MoveNext()) {
						yield return new NodePair { Node1 = iterator.Current };
					}
				}
			} else {
				using (IEnumerator<RBNodeBase<TKey>> a = this.Nodes(order).GetEnumerator()) {
					using (IEnumerator<RBNodeBase<TKey>> b = tree2.Nodes(order).GetEnumerator()) {
						// move both enumerators forward
						a.MoveNext();
						b.MoveNext();

						while (true) {
							int signedCompareResult = sign * Compare(a, b);
							if (signedCompareResult < 0) {
								// key of a < key of b
								yield return new NodePair { Node1 = a.Current };

								if (!a.MoveNext()) {
									// done
									yield break;
								}
							}
							else if (signedCompareResult == 0) {
								// keys are equal
								yield return new NodePair { Node1 = a.Current, Node2 = (object)a.Current.Key == null ? null : b.Current };

								if (!a.MoveNext()) {
									// done
									yield break;
								}

								// When tree2 runs out, a has already moved to a node that has not
								// been emitted yet, and the tail below emits it first.
								if (!b.MoveNext()) {
									break;
								}
							}
							else {
								// b is behind; advance it. If it runs out, a.Current has not been
								// emitted, so the tail emits it.
								if (!b.MoveNext()) {
									break;
								}
							}
						}

						// tree2 is exhausted, return rest of this tree
						yield return new NodePair { Node1 = a.Current };
						while (a.MoveNext()) {
							yield return new NodePair { Node1 = a.Current };
						}
					}
				}
			}
		}

		private int Compare(IEnumerator<RBNodeBase<TKey>> iter1, TKey key)
		{
			return this.Comparer.Compare(iter1.Current.Key, key);
		}

		// inner join of tree with keys obtained by applying function to values in sequence
		public IEnumerable<NodeItemPair<T>> MergeJoinNodes<T>(IEnumerable<T> source, Function<T, TKey> keySelector, bool ascending)
		{
			// The source must be ordered like the tree under the key selector. If Sequence cannot
			// confirm this from the selector's expression, the source is sorted with the tree's
			// comparer projected through the selector, in the requested direction.
			if (!Sequence.IsOrderedSequence<T, TKey>(source, keySelector.Expression, ascending)) {
				// not already sorted in matching order, apply OrderBy
				IComparer<T> comparer = this.Comparer.Project(keySelector.AsDelegate(), ascending);
				source = Sequence.OrderBy(source, comparer);
			}

			if (ascending) {
				return MergeJoinNodesAscending(source, keySelector.AsDelegate());
			}
			else {
				return MergeJoinNodesDescending(source, keySelector.AsDelegate());
			}
		}
		/// <summary>
		/// Merges tree nodes with items sorted by key. After each match only the item side
		/// advances, so several items with the same key all pair with the same node. Example: items
		/// with keys 2, 2, 4 against nodes 1, 2, 3, 4 give pairs (2, first item), (2, second item),
		/// (4, third item). The join ends when either side runs out.
		/// </summary>
		private IEnumerable<NodeItemPair<T>> MergeJoinNodesAscending<T>(IEnumerable<T> orderedSource, Func<T, TKey> keySelector)
		{
			if(Root == null)
				yield break;

			using (TreeNavigator<TKey> nodeEnumerator = CreateNavigator()) {
				using (var valueEnumerator = orderedSource.GetEnumerator()) {
					if (!valueEnumerator.MoveNext()) {
						// nothing to select
						yield break;
					}

					TKey key;
					
					// seek until key is less than or equal to first node
					key = keySelector(valueEnumerator.Current);
					// Going left from the root while the node key is above the first item key
					// leaves the navigator at or before that key in order, or at the leftmost
					// node; the forward seek below handles any node that is still smaller.
					while(Comparer.Compare(nodeEnumerator.Current.Key, key) > 0) {
						if(!nodeEnumerator.MoveLeft()) break;
					}

					while (true) {
						key = keySelector(valueEnumerator.Current);

						int signedCompareResult;
						// A node below the item key moves the navigator forward; a node above it
						// means the item has no node, so the next item is taken.
						while ((signedCompareResult = Compare(nodeEnumerator, key)) != 0) {
							if (signedCompareResult < 0) {
								// node key comes before value key, seek forward
								if (!nodeEnumerator.MoveNext()) {
									// done
									yield break;
								}
							}
							else {
								if (!valueEnumerator.MoveNext()) {
									// done
									yield break;
								}

								key = keySelector(valueEnumerator.Current);
							}
						}

						// keys are equal
						if ((object)nodeEnumerator.Current.Key != null) {
							yield return new NodeItemPair<T> { Node = nodeEnumerator.Current, Item = valueEnumerator.Current };
						}

						if(!valueEnumerator.MoveNext()) {
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// Descending mirror: the navigator starts at or after the first item key and moves
		/// backward. A node below the item key means that item has no partner, so the item side
		/// advances.
		/// </summary>
		private IEnumerable<NodeItemPair<T>> MergeJoinNodesDescending<T>(IEnumerable<T> orderedSource, Func<T, TKey> keySelector)
		{
			if(Root == null)
				yield break;

			using (TreeNavigator<TKey> nodeEnumerator = CreateNavigator()) {
				using (var valueEnumerator = orderedSource.GetEnumerator()) {
					if (!valueEnumerator.MoveNext()) {
						// nothing to select
						yield break;
					}

					TKey key;

					// seek until key is greater than or equal to first node
					key = keySelector(valueEnumerator.Current);
					// Going right while the node key is below the first item key puts the
					// navigator at or after that key, or at the rightmost node.
					while(Comparer.Compare(nodeEnumerator.Current.Key, key) < 0) {
						if(!nodeEnumerator.MoveRight()) break;
					}

					while (true) {
						key = keySelector(valueEnumerator.Current);

						int cmpResult;
						while ((cmpResult = Compare(nodeEnumerator, key)) != 0) {
							if (cmpResult < 0) {
								if (!valueEnumerator.MoveNext()) {
									yield break;
								}
								key = keySelector(valueEnumerator.Current);
							}
							else {
								if (!nodeEnumerator.MovePrev()) {
									yield break;
								}
							}
						}

						// keys are equal
						if ((object)nodeEnumerator.Current.Key != null) {
							yield return new NodeItemPair<T> { Node = nodeEnumerator.Current, Item = valueEnumerator.Current };
						}

						if (!valueEnumerator.MoveNext()) {
							break;
						}
					}
				}
			}
		}

		// outer join tree with keys obtained by applying function to values in sequence
		public IEnumerable<NodeItemPair<T>> RightMergeJoinNodes<T>(IEnumerable<T> source, Function<T, TKey> keySelector, bool ascending)
		{
			// Same ordering step as the inner join, so the merge below can rely on items arriving
			// in tree order.
			if (!Sequence.IsOrderedSequence<T, TKey>(source, keySelector.Expression, ascending)) {
				// not already sorted in matching order, apply OrderBy
				IComparer<T> comparer = this.Comparer.Project(keySelector.AsDelegate(), ascending);
				source = Sequence.OrderBy(source, comparer);
			}

			if (ascending) {
				return RightMergeJoinNodesAscending(source, keySelector.AsDelegate());
			}
			else {
				return RightMergeJoinNodesDescending(source, keySelector.AsDelegate());
			}
		}
		/// <summary>
		/// A right outer join: every item is emitted exactly once, paired with the node of equal
		/// key or with a null Node. An empty tree gives all items unmatched.
		/// </summary>
		private IEnumerable<NodeItemPair<T>> RightMergeJoinNodesAscending<T>(IEnumerable<T> orderedSource, Func<T, TKey> keySelector)
		{
			if(Root == null) {
				using (var valueEnumerator = orderedSource.GetEnumerator()) {
					while (valueEnumerator.MoveNext()) {
						yield return new NodeItemPair<T> { Item = valueEnumerator.Current };
					}
				}
				yield break;
			}

			using (TreeNavigator<TKey> nodeEnumerator = CreateNavigator()) {
				using (var valueEnumerator = orderedSource.GetEnumerator()) {
					if (!valueEnumerator.MoveNext()) {
						// nothing to select
						yield break;
					}

					TKey key;

					// seek until key is less than or equal to first node
					key = keySelector(valueEnumerator.Current);
					while(Comparer.Compare(nodeEnumerator.Current.Key, key) > 0) {
						if(!nodeEnumerator.MoveLeft()) break;
					}

					while (true) {
						key = keySelector(valueEnumerator.Current);

						// The navigator only moves forward, and only when it is behind the current
						// item key. A node above the key stays in place for later items.
						int signedCompareResult = Compare(nodeEnumerator, key);
						if (signedCompareResult < 0) {
							do {
								if(!nodeEnumerator.MoveNext()) break;
								signedCompareResult = Compare(nodeEnumerator, key);
							} while(signedCompareResult < 0);

							// The navigator ran out while still below the key, so no later item
							// can match; the tail emits the current item and the rest unmatched.
							if(signedCompareResult < 0) {
								break;
							}
						}

						if (signedCompareResult == 0) {
							// keys are equal
							yield return new NodeItemPair<T> { Item = valueEnumerator.Current, Node = (object)key == null ? null : nodeEnumerator.Current };
						}
						else if (signedCompareResult > 0) {
							// The node is already past this key, so the item has no partner; the
							// node is kept for the next item.
							yield return new NodeItemPair<T> { Item = valueEnumerator.Current };
						}

						if (!valueEnumerator.MoveNext()) {
							yield break;
						}
					}

					yield return new NodeItemPair<T> { Item = valueEnumerator.Current };

					// no more nodes
					while (valueEnumerator.MoveNext()) {
						yield return new NodeItemPair<T> { Item = valueEnumerator.Current };
					}
				}
			}
		}

		/// <summary>
		/// Descending mirror of the right outer join; the navigator moves backward while its key is
		/// above the item key.
		/// </summary>
		private IEnumerable<NodeItemPair<T>> RightMergeJoinNodesDescending<T>(IEnumerable<T> orderedSource, Func<T, TKey> keySelector)
		{
			if(Root == null) {
				using (var valueEnumerator = orderedSource.GetEnumerator()) {
					while (valueEnumerator.MoveNext()) {
						yield return new NodeItemPair<T> { Item = valueEnumerator.Current };
					}
				}
				yield break;
			}

			using (TreeNavigator<TKey> nodeEnumerator = CreateNavigator()) {
				using (var valueEnumerator = orderedSource.GetEnumerator()) {
					if (!valueEnumerator.MoveNext()) {
						// nothing to select
						yield break;
					}

					TKey key;

					// seek until key is level or before first node
					key = keySelector(valueEnumerator.Current);
					while(Comparer.Compare(nodeEnumerator.Current.Key, key) < 0) {	
						if(!nodeEnumerator.MoveRight()) break;
					}

					while (true) {
						key = keySelector(valueEnumerator.Current);

						// A node below the item key means this item is unmatched, and the node
						// stays for later, smaller items.
						int signedCompareResult = Compare(nodeEnumerator, key);
						if (signedCompareResult > 0) {
							do {
								if(!nodeEnumerator.MovePrev()) break;
								signedCompareResult = Compare(nodeEnumerator, key);
							} while(signedCompareResult > 0);

							if (signedCompareResult > 0) {
								break;
							}
						}

						if (signedCompareResult == 0) {
							// keys are equal
							yield return new NodeItemPair<T> { Item = valueEnumerator.Current, Node = key == null ? null : nodeEnumerator.Current };
						}
						else if (signedCompareResult < 0) {
							yield return new NodeItemPair<T> { Item = valueEnumerator.Current };
						}

						if (!valueEnumerator.MoveNext()) {
							yield break;
						}
					}

					yield return new NodeItemPair<T> { Item = valueEnumerator.Current };

					// no more nodes
					while (valueEnumerator.MoveNext()) {
						yield return new NodeItemPair<T> { Item = valueEnumerator.Current };
					}
				}
			}
		}
		// result sorted according to order parameter
		public IEnumerable<NodePair> TreeMergeJoinNodes(RBTreeBase<TKey> inner, bool ascending)
		{
			// Joins two trees through navigators rather than full enumerations. The order flag
			// picks the walk direction and sets the order of the results.
			if (ascending) {
				return TreeMergeJoinNodesAscending(inner);
			}
			else {
				return TreeMergeJoinNodesDescending(inner);
			}
		}
		/// <summary>
		/// l starts at this tree's smallest key, and r descends left from inner's root while above
		/// it. Each mismatch moves the side that is behind, using MoveNextTo with the other side's
		/// key as target, and a false result from any move ends the join.
		/// </summary>
		private IEnumerable<NodePair> TreeMergeJoinNodesAscending(RBTreeBase<TKey> inner)
		{
			if(this.Root == null || inner.Root == null)
				yield break;

			using (TreeNavigator<TKey> l = this.CreateNavigator()) {
				using (TreeNavigator<TKey> r = inner.CreateNavigator()) {
					l.MoveLeftest();
					while (this.Comparer.Compare(l.Current.Key, r.Current.Key) < 0) {
						if(!r.MoveLeft()) break;
					}

					int cmp;
					while (true) {
						cmp = this.Compare(l, r);
						if (cmp > 0) {
							if (!r.MoveNextTo(l._current.Key)) {
								break;
							}
						}
						else if (cmp < 0) {
							if (!l.MoveNextTo(r._current.Key)) {
								break;
							}
						}
						else {
							if ((object)l.Current.Key != null) {
								yield return new NodePair { Node1 = l.Current, Node2 = r.Current };
							}

							// After a match l steps once, then r is moved toward l's new key; if
							// either fails there can be no more pairs.
							if (!(l.MoveNext() && r.MoveNextTo(l._current.Key))) {
								break;
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Descending mirror: l starts at this tree's largest key, and the side that is ahead in
		/// descending order is moved back with MovePrevTo toward the other key.
		/// </summary>
		private IEnumerable<NodePair> TreeMergeJoinNodesDescending(RBTreeBase<TKey> inner)
		{
			if(Root == null || inner.Root == null)
				yield break;

			using (TreeNavigator<TKey> l = this.CreateNavigator()) {
				using (TreeNavigator<TKey> r = inner.CreateNavigator()) {
					l.MoveRightest();
					while(this.Comparer.Compare(l.Current.Key, r.Current.Key) > 0) {
						if(!r.MoveRight()) break;
					}

					int cmp;
					while (true)
					{
						cmp = this.Compare(l, r);
						if (cmp > 0) {
							if (!l.MovePrevTo(r._current.Key)) {
								break;
							}
						}
						else if (cmp < 0) {
							if (!r.MovePrevTo(l._current.Key)) {
								break;
							}
						}
						else {
							if ((object)l.Current.Key != null) {
								yield return new NodePair { Node1 = l.Current, Node2 = r.Current };
							}

							if (!(l.MovePrev() && r.MovePrevTo(l._current.Key))) {
								break;
							}
						}
					}
				}
			}
		}

		// left outer join tree with inner tree
		public IEnumerable<NodePair> LeftTreeMergeJoinNodes(RBTreeBase<TKey> inner, bool ascending)
		{
			// Dispatches the left outer tree join by direction; every node of this tree is emitted
			// exactly once, with Node2 null when inner has no equal key.
			if (ascending) {
				return LeftTreeMergeJoinNodesAscending(inner);
			}
			else {
				return LeftTreeMergeJoinNodesDescending(inner);
			}
		}

		private IEnumerable<NodePair> LeftTreeMergeJoinNodesAscending(RBTreeBase<TKey> inner)
		{
			if(this.Root == null)
				yield break;

			// With an empty inner tree, all nodes of this tree are unmatched, in the requested
			// order.
			if(inner.Root == null) {
				using (var iterator = this.Nodes(Order.Ascending).GetEnumerator()) {
					while (iterator.MoveNext()) {
						yield return new NodePair { Node1 = iterator.Current, Node2 = null };
					}
				}
			} else {
				using (TreeNavigator<TKey> l = this.CreateNavigator()) {
					using (TreeNavigator<TKey> r = inner.CreateNavigator()) {
						l.MoveLeftest();
						while(this.Comparer.Compare(l.Current.Key, r.Current.Key) < 0) {
							if(!r.MoveLeft()) break;
						}

						int cmp;
						while (true) {
							cmp = this.Compare(l, r);
							// If r cannot be moved to l's key, no remaining node of this tree can
							// match, so l's current node and all later ones are emitted unmatched.
							if (cmp > 0) {
								// move inner pointer to same potition as left outer pointer
								if (!r.MoveNextTo(l._current.Key)) {
									// rest of A is unjoinable
									yield return new NodePair { Node1 = l.Current, Node2 = null };
									while (l.MoveNext()) {
										yield return new NodePair { Node1 = l.Current, Node2 = null };
									}

									break;
								}
							}
							else if (cmp < 0) {
								// l is behind r, so its node has no partner in inner and is
								// emitted alone.
								yield return new NodePair { Node1 = l.Current, Node2 = null };

								if (!l.MoveNext()) {
									// no more items to combine
									break;
								}
							}
							else {
								// A matching null key is emitted without a partner.
								yield return new NodePair { Node1 = l.Current, Node2 = (object)l.Current.Key == null ? null : r.Current };

								if (!l.MoveNext()) {
									break;
								}

								// l has already moved to a new node, which is emitted unmatched
								// when r cannot follow it.
								if (!r.MoveNextTo(l._current.Key)) {
									// no more items to combine
									yield return new NodePair { Node1 = l.Current, Node2 = null };
									while (l.MoveNext()) {
										yield return new NodePair { Node1 = l.Current, Node2 = null };
									}

									break;
								}
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Descending mirror: l starts at the largest key and steps back; r follows with
		/// MovePrevTo, and once r fails the rest of l is emitted unmatched.
		/// </summary>
		private IEnumerable<NodePair> LeftTreeMergeJoinNodesDescending(RBTreeBase<TKey> inner)
		{
			if(this.Root == null)
				yield break;

			if(inner.Root == null) {
				using (var iterator = this.Nodes(Order.Descending).GetEnumerator()) {
					while (iterator.MoveNext()) {
						yield return new NodePair { Node1 = iterator.Current, Node2 = null };
					}
				}
			} else {
				using (TreeNavigator<TKey> l = this.CreateNavigator()) {
					using (TreeNavigator<TKey> r = inner.CreateNavigator()) {
						l.MoveRightest();
						while (this.Comparer.Compare(l.Current.Key, r.Current.Key) > 0) {
							if(!r.MoveRight()) break;
						}

						int cmp;
						while (true)
						{
							cmp = this.Compare(l, r);
							if (cmp > 0) {
								// l is above r in descending order, so its node has no partner in
								// inner.
								yield return new NodePair { Node1 = l.Current };

								if (!l.MovePrev()) {
									break;
								}
							}
							else if (cmp < 0) {
								// move inner pointer to same potition as left outer pointer
								if (!r.MovePrevTo(l._current.Key)) {
									// rest of A is unjoinable
									yield return new NodePair { Node1 = l.Current };
									while (l.MovePrev()) {
										yield return new NodePair { Node1 = l.Current };
									}

									break;
								}
							}
							else {
								yield return new NodePair { Node1 = l.Current, Node2 = (object)l.Current.Key == null ? null : r.Current };

								if (!l.MovePrev()) {
									break;
								}

								// l has already stepped back to a node not yet emitted; if r
								// cannot follow, that node and all earlier ones are emitted
								// unmatched.
								if (!r.MovePrevTo(l._current.Key)) {
									yield return new NodePair { Node1 = l.Current };
									while (l.MovePrev()) {
										yield return new NodePair { Node1 = l.Current };
									}

									break;
								}
							}
						}
					}
				}
			}
		}
		#endregion
	}
}
