/*
 * A fixed, read-only, ordered set of row property descriptors that also offers a typed IList view.
 * The constructor stamps each descriptor's Ordinal with its array position, so a property's
 * ordinal matches its index here. The typed mutation members pass through to the base collection,
 * which was created read-only and so rejects changes.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;

namespace C1.LiveLinq.LiveViews
{
	[DebuggerTypeProxy(typeof(SequenceDebugView))]
	internal class ViewRowPropertyDescriptorCollection : PropertyDescriptorCollection, IList<ViewRowPropertyDescriptor>
	{
        /// <summary>
        /// One shared empty instance over an empty array, so an empty set needs no new allocation.
        /// </summary>
        internal static readonly ViewRowPropertyDescriptorCollection Empty =
			new ViewRowPropertyDescriptorCollection(EmptyArray<ViewRowPropertyDescriptor>.Instance);

		internal ViewRowPropertyDescriptorCollection(ViewRowPropertyDescriptor[] properties)
			: base(properties.Cast<PropertyDescriptor>().ToArray(), readOnly: true)
		{
            // For an array [a, b, c], the ordinals become 0, 1, 2. A descriptor placed in two
            // collections keeps the ordinal from the one built last.
            for (int i = 0; i < properties.Length; i++)
                ((IViewRowProperty)properties[i]).Ordinal = i;
		}

        #region IEnumerable

		public new IEnumerator<ViewRowPropertyDescriptor> GetEnumerator()
		{
            var iter = base.GetEnumerator();

			while (iter.MoveNext())
			{
				// The constructor only accepts ViewRowPropertyDescriptor items, so this cast finds
				// a match for every element.
				var prop = iter.Current as ViewRowPropertyDescriptor;

				yield return prop;
			}
		}

        #endregion

        internal IEnumerable<PropertyDescriptor> EnumerableItemProperties()
        {
            // Each item is cast to IViewRowProperty because ItemProperty is implemented
            // explicitly.
            foreach (IViewRowProperty rowProp in this)
                yield return rowProp.ItemProperty;
        }

        #region IList<ViewRowPropertyDescriptor>

		public new ViewRowPropertyDescriptor this[int index]
		{
			get { return (ViewRowPropertyDescriptor)base[index]; }
		}

		public new ViewRowPropertyDescriptor this[string name]
		{
			// The base lookup returns null for an unknown name, and casting null passes it through
			// unchanged.
			get { return (ViewRowPropertyDescriptor)base[name]; }
		}

		int IList<ViewRowPropertyDescriptor>.IndexOf(ViewRowPropertyDescriptor item)
		{
			return IndexOf(item);
		}

		void IList<ViewRowPropertyDescriptor>.Insert(int index, ViewRowPropertyDescriptor item)
		{
			Insert(index, item);
		}

		ViewRowPropertyDescriptor IList<ViewRowPropertyDescriptor>.this[int index]
		{
			get { return this[index]; }
			// Elements cannot be replaced; only reading by index is supported.
			set { throw new System.NotSupportedException(); }
		}

		void ICollection<ViewRowPropertyDescriptor>.Add(ViewRowPropertyDescriptor item)
		{
			Add(item);
		}

		bool ICollection<ViewRowPropertyDescriptor>.Contains(ViewRowPropertyDescriptor item)
		{
			return Contains(item);
		}

		void ICollection<ViewRowPropertyDescriptor>.CopyTo(ViewRowPropertyDescriptor[] array, int arrayIndex)
		{
			this.CopyToArray(array, arrayIndex);
		}

		bool ICollection<ViewRowPropertyDescriptor>.IsReadOnly
		{
			get { return ((System.Collections.IList)this).IsReadOnly; }
		}

		bool ICollection<ViewRowPropertyDescriptor>.Remove(ViewRowPropertyDescriptor item)
		{
			// The read-only base throws from Remove, so on this collection the true return is
			// never reached.
			Remove(item);

			return true;
		}

		void IList<ViewRowPropertyDescriptor>.RemoveAt(int index)
		{
			RemoveAt(index);
		}

		void ICollection<ViewRowPropertyDescriptor>.Clear()
		{
			Clear();
		}

		int ICollection<ViewRowPropertyDescriptor>.Count
		{
			get { return Count; }
		}

        #endregion
    }
}
