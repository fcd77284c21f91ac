using System.Collections;
using System.Collections.Generic;

namespace C1.LiveLinq.Indexing.Search
{
	/// <summary>
	/// The items an index search found. The query is evaluated each time it is enumerated, so it
	/// follows the changes of the index; it can be narrowed further by a subindex of the index it
	/// searched.
	/// </summary>
	public abstract class IndexQuery<T> : IOrderedSequence<T>
	{
		internal IndexQuery()
		{
		}

		public abstract IEnumerator<T> GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		/// <summary>
		/// The scanner this query searched.
		/// </summary>
		internal abstract IIndexScanner<T> GetParentScanner();

		/// <summary>
		/// The query this one was made from (the group a subindex search runs in), or null.
		/// </summary>
		internal virtual IndexQuery<T> GetParentQuery()
		{
			return null;
		}

		internal IndexQuery<T> ParentQuery
		{
			get { return GetParentQuery(); }
		}

		/// <summary>
		/// The index definition this query searched.
		/// </summary>
		public IndexDefinition<T> Definition
		{
			get { return GetParentScanner().Definition; }
		}

		/// <summary>
		/// The order of the items; null when no order is promised.
		/// </summary>
		internal virtual ResultOrder<T> Order
		{
			get { return null; }
		}

		ResultOrder<T> IOrderedSequence<T>.Order
		{
			get { return Order; }
		}

		/// <summary>
		/// Whether the items can be returned grouped by key (GroupByUntypedKey).
		/// </summary>
		internal virtual bool CanBeGrouped
		{
			get { return false; }
		}

		/// <summary>
		/// The items grouped by their key, for a caller that does not know the key type.
		/// </summary>
		public virtual GroupingQuery<T> GroupByUntypedKey()
		{
			throw Error.NoImplementation(CanBeGrouped);
		}

		/// <summary>
		/// Searches the subindex among the items of this query: the subindex must be defined on
		/// the index this query searched.
		/// </summary>
		public abstract IIndexScanner<T, TKey2> Subindex<TKey2>(Subindex<T, TKey2> definition);
	}
}
