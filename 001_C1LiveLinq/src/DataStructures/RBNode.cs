/*
 * Holds a key and a value in a red-black tree node and enumerates the values of the subtree rooted
 * at it. CopyFrom copies the base node's state first and then the value. GetEnumerator walks the
 * subtree in pre-order with an explicit stack, yielding each node before its children.
 */
using System.Collections;
using System.Collections.Generic;

namespace C1.LiveLinq.DataStructures
{
	/// <summary>
	/// Red-black tree's node. One RBNode and node storage object
	/// are played by the same instance
	/// </summary>
	sealed class RBNode<TKey, TValue> : RBNodeBase<TKey>, IEnumerable<TValue>
	{
		#region Setting

		public RBNode(TKey key, TValue value) : base(key)
		{
			Value = value;
		}

		#endregion

		#region Stored value

		public TValue Value;

		#endregion

		#region RBNode<> members

		public override void CopyFrom(RBNodeBase<TKey> otherNode)
		{
			var otherRBNode = (RBNode<TKey, TValue>)otherNode;
			base.CopyFrom(otherNode);
			Value = otherRBNode.Value;
		}

		#endregion

		#region IEnumerable<TValue>

		public IEnumerator<TValue> GetEnumerator()
		{
			if (Left == null && Right == null)
				// short-circuit
				yield return Value;
			else
			{
				var nodesStack = new Stack<RBNode<TKey, TValue>>();
				nodesStack.Push(this);
				while (nodesStack.Count > 0)
				{
					var node = nodesStack.Pop();
					yield return node.Value;
					// Right is pushed before Left so that Left pops first: for a node with
					// children L and R the order is the node, all of L's subtree, then R's
					// subtree.
					if (node.Right != null) nodesStack.Push((RBNode<TKey, TValue>)node.Right);
					if (node.Left != null) nodesStack.Push((RBNode<TKey, TValue>)node.Left);
				}
			}
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		#endregion
	}

}
