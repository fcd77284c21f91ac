/*
 * Defines the grouped results of index queries. GroupingQuery is a sequence of groups with an
 * optional result order, in untyped and typed forms. IndexedGroup is a query over one key's items
 * that can nest under a parent group. The typed IndexedGroup supplies the key and key type, and it
 * seals GetKey so the untyped and typed Key return the same value. A group's Clone looks its key
 * up in another scanner, and GetAncestorKey reads the key of an enclosing group by following
 * ParentGroup links.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using C1.LiveLinq.DataStructures;
using System.Linq.Expressions;
using C1.LiveLinq.Expressions;
using SmartAssembly.Attributes;

namespace C1.LiveLinq.Indexing.Search
{
	public abstract class GroupingQuery<T>: IOrderedSequence<IndexedGroup<T>>
	{
		internal abstract IndexQuery<T> ParentQuery
		{
			get;
		}

		internal abstract ResultOrder<IndexedGroup<T>> Order
		{
			get;
		}

		public abstract IEnumerator<IndexedGroup<T>> GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		ResultOrder<IndexedGroup<T>> IOrderedSequence<IndexedGroup<T>>.Order
		{
			get { return Order; }
		}

		internal GroupingQuery() { }
	}

	public abstract class GroupingQuery<TKey, T>: IOrderedSequence<IndexedGroup<TKey, T>>
	{
		internal abstract IndexQuery<T, TKey> ParentQuery
		{
			get;
		}

		internal abstract ResultOrder<IndexedGroup<TKey, T>> Order
		{
			get;
		}

		public abstract IEnumerator<IndexedGroup<TKey, T>> GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		ResultOrder<IndexedGroup<TKey, T>> IOrderedSequence<IndexedGroup<TKey, T>>.Order
		{
			get { return Order; }
		}

		internal GroupingQuery() { }
	}

	public abstract class IndexedGroup<T>: IndexQuery<T>, IGrouping<object, T>
	{
		#region Setting

		internal IndexedGroup(IndexedGroup<T> parent)
		{
			ParentGroup = parent;
		}

		internal IndexedGroup<T> ParentGroup { get; private set; }

		#endregion

		#region Instance members

		internal sealed override IndexQuery<T> GetParentQuery()
		{
			// A group's parent query is its enclosing group, or null when it has none.
			return ParentGroup;
		}

		internal abstract object GetKey();

		/// <summary>
		/// The items under this group's key among the scanner's.
		/// </summary>
		internal override IndexQuery<T> Clone(IIndexScanner<T> scanner)
		{
			return scanner.Find(GetKey());
		}

		public abstract Type KeyType { get; } 

		public object Key
		{
			get { return GetKey(); }
		}

		#endregion

		[DoNotPrune, DoNotObfuscate]
		internal TKey GetAncestorKey<TKey>(int ancestorLevel)
		{
			// Level 0 is this group and 1 its parent. Level 2 climbs two ParentGroup links and
			// throws if either link is null. The final cast fails unless TKey matches the key type
			// of that level.
			Argument.NotLess(ancestorLevel, 0, "ancestorLevel");
			var group = this;
			while (ancestorLevel-- > 0)
			{
				group = group.ParentGroup;
				if (group == null)
					throw new ArgumentOutOfRangeException(EMIndexing.IndexedGroup_InvalidAncestorLevel);
			}
			return ((IndexedGroup<TKey, T>)group).Key;
		}
	}

	public abstract class IndexedGroup<TKey, T> : IndexedGroup<T>, IGrouping<TKey, T>
	{
		#region Setting

		internal IndexedGroup(IndexedGroup<T> parent) : base(parent)
		{ }
		#endregion

		#region Instance members

		public abstract TKey Key { get; }

		public sealed override Type KeyType
		{
			get { return typeof(TKey); }
		}

		internal sealed override object GetKey()
		{
			return Key;
		}

		#endregion

		#region Scanning

		internal abstract IIndexScanner<T, TKey> ParentScanner { get; }

		internal sealed override IIndexScanner<T> GetParentScanner()
		{
			return ParentScanner;
		}

		#endregion
	}


}
