/*
 * Gathers a sequence into an array and a count of the filled slots. A collection is copied in one
 * step, and any other source fills an array that doubles as it grows. ToArray trims the array to
 * size, and Sort orders only the filled slots.
 */
namespace C1.LiveLinq
{
	using System;
	using System.Collections.Generic;

	internal struct Buffer<T>
	{
		public readonly T[] Items;
		public readonly int Count;

		internal Buffer(IEnumerable<T> source)
		{
			T[] array = null;
			int count = 0;
			ICollection<T> collection = source as ICollection<T>;
			if (collection != null)
			{
				count = collection.Count;
				if (count > 0)
				{
					array = new T[count];
					collection.CopyTo(array, 0);
				}
			}
			else
			{
				foreach (T item in source)
				{
					if (array == null)
					{
						// The array starts with 4 slots. For example, 5 items grow it from 4 to 8
						// slots, leaving Count at 5.
						array = new T[4];
					}
					else if (array.Length == count)
					{
						// Doubling count can overflow int once count passes about a billion items.
						T[] destinationArray = new T[count * 2];
						Array.Copy(array, 0, destinationArray, 0, count);
						array = destinationArray;
					}
					array[count] = item;
					count++;
				}
			}
			// Items stays null for an empty source, so Count 0 is checked before Items is read.
			this.Items = array;
			this.Count = count;
		}

		public Buffer(T[] items, int count)
		{
			this.Items = items;
			this.Count = count;
		}

		public T[] ToArray()
		{
			if (this.Count == 0)
			{
				return new T[0];
			}

			if (this.Items.Length == this.Count)
			{
				// When the array is exactly full, the internal array itself is returned rather
				// than a copy.
				return this.Items;
			}

			T[] destinationArray = new T[this.Count];
			Array.Copy(this.Items, 0, destinationArray, 0, this.Count);
			return destinationArray;
		}

		public void Sort(IComparer<T> comparer)
		{
			if (this.Items != null)
			{
				Array.Sort<T>(this.Items, 0, this.Count, comparer);
			}
		}
	}
}
