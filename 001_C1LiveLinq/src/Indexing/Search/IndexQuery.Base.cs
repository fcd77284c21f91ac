using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using C1.LiveLinq.Expressions;

namespace C1.LiveLinq.Indexing.Search
{
	/// <summary>
	/// The items an index search found. The query is evaluated each time it is enumerated, so it
	/// follows the changes of the index; it can be narrowed further by a subindex of the index it
	/// searched.
	/// </summary>
	public abstract class IndexQuery<T> : IOrderedSequence<T>, IIndexedSource<T>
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

		internal IIndexScanner<T> Subindex(Subindex<T> definition)
		{
			Argument.NotNull(definition, "definition");
			return definition.GetScanner(this);
		}

		/// <summary>
		/// This query's search repeated among the items of another scanner of the same index.
		/// </summary>
		internal abstract IndexQuery<T> Clone(IIndexScanner<T> scanner);

		/// <summary>
		/// The subindexes of the index searched, each searched among the items of this query.
		/// </summary>
		ScannerCollection<T> IIndexedSource<T>.Indexes
		{
			get { return new SubindexScanners(this); }
		}

		private sealed class SubindexScanners : ScannerCollection<T>
		{
			private readonly IndexQuery<T> _query;

			public SubindexScanners(IndexQuery<T> query)
			{
				_query = query;
				Version = query.Definition.Version;
			}

			private SubindexCollection<T> Subindexes
			{
				get { return _query.Definition.Subindexes; }
			}

			internal override IIndexScanner<T> FindCore(LambdaExpression keySelector)
			{
				var subindex = Subindexes.FirstOrDefault(s => s.KeySelector.DeepEquals(keySelector, ExpressionComparisonOptions.ParametersByIndex));
				return subindex == null ? null : _query.Subindex(subindex);
			}

			internal override bool ContainsCore(IIndexScanner<T> scanner)
			{
				var subindex = scanner.Definition as Subindex<T>;
				return subindex != null && subindex.Parent == _query.Definition;
			}

			public override bool Remove(LambdaExpression keySelector)
			{
				var subindex = Subindexes.FirstOrDefault(s => s.KeySelector.DeepEquals(keySelector, ExpressionComparisonOptions.ParametersByIndex));
				return subindex != null && RemoveDefinition(subindex);
			}

			internal override bool RemoveDefinition(IndexDefinition<T> definition)
			{
				return ((IDefinitionCollection<T>)Subindexes).Remove(definition);
			}

			public override void Clear()
			{
				foreach (var subindex in Subindexes.ToArray())
					RemoveDefinition(subindex);
			}

			public override int Count
			{
				get { return Subindexes.Count; }
			}

			public override IEnumerator<IIndexScanner<T>> GetEnumerator()
			{
				return Subindexes.Select(_query.Subindex).GetEnumerator();
			}
		}
	}
}
