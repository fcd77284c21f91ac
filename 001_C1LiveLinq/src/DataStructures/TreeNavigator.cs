/*
 * Moves a cursor over a tree of RBNodeBase nodes, keeping the path from the root on a stack so it
 * can climb back up. Two counters record how many left and right turns that path contains, which
 * tells the in-order steps at once whether an earlier or later node lies above. Single steps push
 * or pop the stack and adjust the counters, and the in-order and key-bounded moves are built from
 * them. Reset returns to the root and clears both the stack and the counters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

namespace C1.LiveLinq.DataStructures
{
	[DebuggerDisplay("\\{Current = {Current.Key} \\}")]
	class TreeNavigator<TKey> : IEnumerator<RBNodeBase<TKey>>
	{
		protected Stack<RBNodeBase<TKey>> _ancestors = new Stack<RBNodeBase<TKey>>();
		/// <summary>
		/// _leftEdgeDist counts right turns on the path (ancestors with smaller keys) and
		/// _rightEdgeDist counts left turns (ancestors with greater keys); zero means the current
		/// node lies on that outer edge of the tree.
		/// </summary>
		internal int _leftEdgeDist, _rightEdgeDist;

		private readonly RBNodeBase<TKey> _root;
		private readonly IComparer<TKey> _keyComparer;
		#region Setting

		public TreeNavigator(RBNodeBase<TKey> root)
		{
			_current = _root = root;
		}

		public TreeNavigator(RBNodeBase<TKey> root, IComparer<TKey> keyComparer)
			: this(root)
		{
			_keyComparer = keyComparer;
		}

		public void Reset()
		{
			_current = _root;
			_ancestors.Clear();
			_leftEdgeDist = _rightEdgeDist = 0;
		}

		#endregion

		#region Current node

		public RBNodeBase<TKey> Root
		{
			get
			{
				return _root;
			}
		}

		internal RBNodeBase<TKey> _current;

		public RBNodeBase<TKey> Current
		{
			get
			{
				return _current;
			}
		}

		public RBNodeBase<TKey> Parent
		{
			get
			{
				if (_ancestors.Count == 0)
					return null;
				else
					return _ancestors.Peek();
			}
		}
		#endregion

		#region Single step movement

		#region Vertical

		public bool MoveUp()
		{
			if (_ancestors.Count == 0)
				return false;

			var source = _current;
			_current = _ancestors.Pop();
			// Arriving from the right child undoes a right turn, so _leftEdgeDist drops; otherwise
			// a left turn is undone.
			if (_current.Right == source) // coming back from left is less
				_leftEdgeDist--;
			else
				_rightEdgeDist--;
			return true;
		}

		#endregion

		#region Horizontal

		#region Left

		public bool MoveLeft()
		{
			if (_current.Left == null)
				return false;

			_ancestors.Push(_current);
			_rightEdgeDist++;
			_current = _current.Left;
			return true;
		}

		public void MoveLeftest()
		{
			while (MoveLeft());
		}

		#endregion

		#region Right

		public bool MoveRight()
		{
			if (_current.Right == null)
				return false;

			_ancestors.Push(_current);
			_leftEdgeDist++;
			_current = _current.Right;
			return true;
		}

		public void MoveRightest()
		{
			while (MoveRight());
		}

		#endregion

		#endregion

		#region Lexicographical

		#region Prev

		public bool MovePrev()
		{
			if (MoveLeft())
			{
				do ; while (MoveRight());
				return true;
			}
			else
				return MovePrevUp();
		}

		/// <summary>
		/// Climbs until it arrives from a right child, which makes the current node the nearest
		/// smaller ancestor; the _leftEdgeDist guard ensures such an ancestor exists before the
		/// loop starts.
		/// </summary>
		public bool MovePrevUp()
		{
			if (_leftEdgeDist == 0)
				return false;

			RBNodeBase<TKey> source;
			// there must be at least one iteration
			do
			{
				source = _current;
				MoveUp();
			}
			while (_current.Right != source);
			return true;
		}

		#endregion

		#region Next

		public bool MoveNext()
		{
			if (MoveRight())
			{
				do ; while (MoveLeft());
				return true;
			}
			else
				return MoveNextUp();
		}

		/// <summary>
		/// Pops directly instead of calling MoveUp. Example: on the path root, left, right the
		/// counters are 1 and 1; the first pop comes from a right child, so _leftEdgeDist drops to
		/// 0; the next comes from a left child, so the loop stops at the root and _rightEdgeDist
		/// drops to 0.
		/// </summary>
		protected bool MoveNextUp()
		{
			if (_rightEdgeDist == 0)
				return false;

			RBNodeBase<TKey> source;
			// at least one iteration can be expected, since
			// rightEdgeDist != 0 happens when we are below some node.
			while (true)
			{
				source = _current; // get up
				_current = _ancestors.Pop();
				if (_current.Right != source) // coming back from left is less, from right is greater or equal
					break;
				_leftEdgeDist--;
			}
			_rightEdgeDist--;
			return true;
		}

		#endregion
		#endregion

		#region Equality-bound

		/// <summary>
		/// Stops on an equal key or at a leaf on the search path; the returned comparison of the
		/// final node's key with the key is 0 for a match, positive if the node is greater and
		/// negative if it is smaller.
		/// </summary>
		public int MoveDownTo(TKey key, IComparer<TKey> keyComparer)
		{
			int comparisonResult;
			while (true)
			{
				comparisonResult = keyComparer.Compare(Current.Key, key);
				if (comparisonResult == 0)
					break;
				if (comparisonResult > 0)
				{
					if (MoveLeft())
						continue;
					else
						break;
				}
				else
					if (MoveRight())
						continue;
					else
						break;
			}
			return comparisonResult;
		}

		/// <summary>
		/// Like MoveNext, but when the right child's key is not greater than the key, its left
		/// subtree holds only smaller keys and is skipped. The cursor then stays on the right
		/// child. This needs the comparer given to the second constructor.
		/// </summary>
		public bool MoveNextTo(TKey key)
		{
			if (MoveRight())
			{
				if (_current.Left != null && _keyComparer.Compare(_current.Key, key) > 0)
				{
					do
					{
						_ancestors.Push(_current);
						_rightEdgeDist++;
						_current = _current.Left;
					}
					while (_current.Left != null);
				}
				return true;
			}
			else
				return MoveNextUp();
		}

		/// <summary>
		/// Mirror of MoveNextTo: the right subtree of the left child is skipped when the left
		/// child's key is not less than the key.
		/// </summary>
		public bool MovePrevTo(TKey key)
		{
			if (MoveLeft())
			{
				if (_current.Right != null && _keyComparer.Compare(_current.Key, key) < 0)
				{
					do
					{
						_ancestors.Push(_current);
						_leftEdgeDist++;
						_current = _current.Right;
					}
					while (_current.Right != null);
				}
				return true;
			}
			else
				return MovePrevUp();
		}

		#endregion

		#endregion

		#region IEnumerator<RBNodeBase<TKey>>

		void IDisposable.Dispose()
		{ }

		object IEnumerator.Current
		{
			get { return _current; }
		}
		#endregion
	}
}
