using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using C1.LiveLinq.Expressions;
using C1.LiveLinq.Optimization;
using C1.LiveLinq.Optimization.LogicalOperators;

namespace C1.LiveLinq
{
	/// <summary>
	/// LINQ over indexed sources: an IndexedCollection, an indexed DataTable, an index query, or
	/// the result of one of these operators. Written as a query (from x in source where ...), a
	/// query over such a source runs through these operators instead of LINQ to objects: a
	/// condition on an indexed key is answered by the index (a key, a range, a string prefix, a
	/// list of keys, or a union of these), a grouping or a join on an indexed key reads the
	/// index's groups, and Hints.Indexed marks a key whose index the query may create. The
	/// results are those of LINQ to objects; only the order of a filter or grouping without a
	/// sort may differ.
	/// </summary>
	public static class IndexedQueryExtensions
	{
		public static IIndexedSource<T> Where<T>(this IIndexedSource<T> source, Expression<Func<T, bool>> predicate)
		{
			Argument.NotNull(source, "source");
			Argument.NotNull(predicate, "predicate");
			return new Selection<T>(source, predicate, false, null);
		}

		public static Ordering<T> OrderBy<T, TKey>(this IIndexedSource<T> source, Expression<Func<T, TKey>> keySelector)
		{
			Argument.NotNull(source, "source");
			Argument.NotNull(keySelector, "keySelector");
			return Ordering<T>.Create(source.AsLogicalOperator(), keySelector, true);
		}

		public static Ordering<T> OrderByDescending<T, TKey>(this IIndexedSource<T> source, Expression<Func<T, TKey>> keySelector)
		{
			Argument.NotNull(source, "source");
			Argument.NotNull(keySelector, "keySelector");
			return Ordering<T>.Create(source.AsLogicalOperator(), keySelector, false);
		}

		/// <summary>
		/// Groups by the key; a key made of several values (new { x.A, x.B }) is grouped value by
		/// value, each through its own index or subindex when there is one.
		/// </summary>
		public static IIndexedSource<IGrouping<TKey, T>> GroupBy<T, TKey>(this IIndexedSource<T> source, Expression<Func<T, TKey>> keySelector)
		{
			return source.GroupBy(keySelector, IdentityFunction<T>.Lambda);
		}

		public static IIndexedSource<IGrouping<TKey, TElement>> GroupBy<T, TKey, TElement>(this IIndexedSource<T> source,
			Expression<Func<T, TKey>> keySelector, Expression<Func<T, TElement>> elementSelector)
		{
			Argument.NotNull(source, "source");
			Argument.NotNull(keySelector, "keySelector");
			Argument.NotNull(elementSelector, "elementSelector");
			return Grouping<T, TKey, TElement>.CreateFromCompositeKey(source.AsLogicalOperator(), keySelector.Prepare().ToFunc(),
				elementSelector.ToFunc());
		}

		/// <summary>
		/// Each outer item with the inner items of its key; an index on the key of either side
		/// (or both) serves the join.
		/// </summary>
		public static IIndexedSource<TResult> GroupJoin<TOuter, TInner, TKey, TResult>(this IIndexedSource<TOuter> outer, IEnumerable<TInner> inner,
			Expression<Func<TOuter, TKey>> outerKeySelector, Expression<Func<TInner, TKey>> innerKeySelector,
			Expression<Func<TOuter, IEnumerable<TInner>, TResult>> resultSelector)
		{
			return new GroupEquiJoin<TOuter, TInner, TKey, TResult>(outer, inner, outerKeySelector, innerKeySelector, resultSelector, Order.Unordered);
		}

		/// <summary>
		/// The algorithm for an index on the key selector. The red-black tree, the one algorithm
		/// there is, needs keys that have an order: values of a comparable type, or a key made of
		/// comparable values (new { x.A, x.B }).
		/// </summary>
		internal static Indexing.IndexingAlgorithm SelectIndexingAlgorithm(LambdaExpression keySelector, bool keyIsUnique)
		{
			Argument.NotNull(keySelector, "keySelector");
			var composite = keySelector.Body as NewExpression;
			bool ordered = composite != null && composite.Members != null && composite.Arguments.Count > 0
				? composite.Arguments.All(a => TypeInfo.IsComparable(a.Type))
				: TypeInfo.IsComparable(keySelector.Body.Type);
			if (!ordered)
				throw new NotSupportedException(Indexing.EMIndexing.IndexDef_KeyHasNoOrder.InvariantFormat(keySelector.Body.Type));
			return Indexing.IndexingAlgorithm.RedBlackTree;
		}
	}
}
