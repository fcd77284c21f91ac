using System.Collections.Generic;
using System.IO;

namespace C1.LiveLinq.DataStructures
{
	internal enum NodeColor
	{
		Red,
		Black,
	}

	/// <summary>
	/// Node of a red-black tree: a key, a colour and two children. Children are addressed by
	/// direction, false for the left one and true for the right one, so the balancing code of the
	/// tree is written once for both mirror cases.
	/// </summary>
	internal abstract class RBNodeBase<TKey>
	{
		public TKey Key;
		public NodeColor Color;
		public RBNodeBase<TKey> Left;
		public RBNodeBase<TKey> Right;

		/// <summary>
		/// A new node is red: inserting it does not change the black height of any path.
		/// </summary>
		protected RBNodeBase(TKey key)
		{
			Key = key;
			Color = NodeColor.Red;
		}

		/// <summary>
		/// The child in the direction: false is left, true is right.
		/// </summary>
		public RBNodeBase<TKey> this[bool right]
		{
			get { return right ? Right : Left; }
			set
			{
				if (right)
					Right = value;
				else
					Left = value;
			}
		}

		/// <summary>
		/// Takes over the contents of another node (its key here; derived nodes add their
		/// values). The position in the tree and the colour stay.
		/// </summary>
		public virtual void CopyFrom(RBNodeBase<TKey> otherNode)
		{
			Key = otherNode.Key;
		}

		/// <summary>
		/// Rotates this subtree in the direction: the child on the other side becomes the top,
		/// black, and this node goes down red. Returns the new top of the subtree.
		/// </summary>
		public RBNodeBase<TKey> SingleRotation(bool direction)
		{
			var top = this[!direction];
			this[!direction] = top[direction];
			top[direction] = this;
			Color = NodeColor.Red;
			top.Color = NodeColor.Black;
			return top;
		}

		/// <summary>
		/// Rotates the child on the other side the opposite way first, then this subtree in the
		/// direction: the grandchild between them becomes the top.
		/// </summary>
		public RBNodeBase<TKey> DoubleRotation(bool direction)
		{
			this[!direction] = this[!direction].SingleRotation(!direction);
			return SingleRotation(direction);
		}

		/// <summary>
		/// The node with the key in this subtree, or null.
		/// </summary>
		public RBNodeBase<TKey> Find(TKey key, IComparer<TKey> comparer)
		{
			var node = this;
			while (node != null)
			{
				int cmp = comparer.Compare(node.Key, key);
				if (cmp == 0)
					return node;
				node = node[cmp < 0];
			}
			return null;
		}

		/// <summary>
		/// The nodes of this subtree, each before its children (left subtree first).
		/// </summary>
		public IEnumerable<RBNodeBase<TKey>> Nodes()
		{
			var stack = new Stack<RBNodeBase<TKey>>();
			stack.Push(this);
			while (stack.Count > 0)
			{
				var node = stack.Pop();
				yield return node;
				if (node.Right != null)
					stack.Push(node.Right);
				if (node.Left != null)
					stack.Push(node.Left);
			}
		}

		/// <summary>
		/// Writes the subtree, one node a line (key and colour), children indented below their
		/// parent when the writer is an IndentedTextWriter.
		/// </summary>
		public void Dump(TextWriter writer, string prefix)
		{
			writer.WriteLine("{0}{1} ({2})", prefix, Key, Color);
			var indented = writer as IndentedTextWriter;
			if (indented != null)
				indented.Indent++;
			if (Left != null)
				Left.Dump(writer, "L: ");
			if (Right != null)
				Right.Dump(writer, "R: ");
			if (indented != null)
				indented.Indent--;
		}
	}
}
