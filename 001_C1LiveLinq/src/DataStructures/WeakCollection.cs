using System;
using System.Collections;
using System.Collections.Generic;

namespace C1.LiveLinq.DataStructures
{
	/// <summary>
	/// A collection that holds its items weakly: an item nobody else holds is collected and
	/// drops out of the collection.
	/// </summary>
	internal class WeakCollection<T> : IEnumerable<T> where T : class
	{
		private readonly List<WeakReference> _items = new List<WeakReference>();

		public void Add(T item)
		{
			Argument.NotNull(item, "item");
			Purge();
			_items.Add(new WeakReference(item));
		}

		public bool Remove(T item)
		{
			for (int i = 0; i < _items.Count; i++)
			{
				if (ReferenceEquals(_items[i].Target, item))
				{
					_items.RemoveAt(i);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Drops the references whose items have been collected.
		/// </summary>
		private void Purge()
		{
			_items.RemoveAll(r => !r.IsAlive);
		}

		public IEnumerator<T> GetEnumerator()
		{
			foreach (var reference in _items.ToArray())
			{
				var item = reference.Target as T;
				if (item != null)
					yield return item;
			}
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
