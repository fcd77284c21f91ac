using System.Collections.Generic;

namespace C1.LiveLinq.DataStructures
{
	/// <summary>
	/// Red-black tree whose nodes also carry values: adds the insertion (RBTreeBase&lt;TKey&gt;
	/// holds the search, removal and joins). Derived trees create their own kind of node.
	/// </summary>
	internal abstract class RBTreeBase<TKey, TValue> : RBTreeBase<TKey>
	{
		protected RBTreeBase(IComparer<TKey> keyComparer)
			: base(keyComparer)
		{
		}

		/// <summary>
		/// Creates the node for a key that is not in the tree yet.
		/// </summary>
		protected abstract RBNodeBase<TKey> CreateNode(TKey key, TValue value);

		public RBNodeBase<TKey> FindOrCreateNode(TKey key)
		{
			bool isNew;
			return FindOrCreateNode(key, out isNew);
		}

		/// <summary>
		/// Returns the node with the key, creating it (with a default value) when there is none.
		/// The insertion is top-down: on the way from the root a black node with two red children
		/// is recoloured, and a red node under a red parent is rotated away, so the tree is
		/// balanced again by the time the new red leaf is linked, without a second pass upwards.
		/// </summary>
		public RBNodeBase<TKey> FindOrCreateNode(TKey key, out bool isNew)
		{
			isNew = false;
			if (Root == null)
			{
				Root = CreateNode(key, default(TValue));
				Root.Color = NodeColor.Black;
				Count = 1;
				isNew = true;
				return Root;
			}

			// A false root above the real one lets the rotations replace the root like any other
			// child.
			RBNodeBase<TKey> head = new RBNode<TKey, int>(default(TKey), 0) { Right = Root };
			RBNodeBase<TKey> greatGrandparent = head, grandparent = null, parent = null;
			RBNodeBase<TKey> node = Root;
			RBNodeBase<TKey> found;
			bool dir = false, last = false;

			while (true)
			{
				if (node == null)
				{
					// The key is missing: a red leaf takes the free place.
					parent[dir] = node = CreateNode(key, default(TValue));
					isNew = true;
					Count++;
				}
				else if (IsRed(node.Left) && IsRed(node.Right))
				{
					// A black node with two red children: flip the colours.
					node.Color = NodeColor.Red;
					node.Left.Color = NodeColor.Black;
					node.Right.Color = NodeColor.Black;
				}

				// Two reds in a row: rotate the grandparent so that they no longer follow each
				// other.
				if (IsRed(node) && IsRed(parent))
				{
					bool dir2 = greatGrandparent.Right == grandparent;
					if (node == parent[last])
						greatGrandparent[dir2] = grandparent.SingleRotation(!last);
					else
						greatGrandparent[dir2] = grandparent.DoubleRotation(!last);
				}

				int cmp = Comparer.Compare(node.Key, key);
				if (cmp == 0)
				{
					found = node;
					break;
				}

				last = dir;
				dir = cmp < 0;
				if (grandparent != null)
					greatGrandparent = grandparent;
				grandparent = parent;
				parent = node;
				node = node[dir];
			}

			Root = head.Right;
			Root.Color = NodeColor.Black;
			return found;
		}
	}
}
