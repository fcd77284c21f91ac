using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using C1.LiveLinq.Expressions;
using C1.LiveLinq.Optimization.LogicalOperators;

namespace C1.LiveLinq.Optimization
{
	/// <summary>
	/// Rewrites an operator tree into one that gives the same items with less work, before it
	/// runs:
	/// - a filter under a sort is told the sort's keys, so an index scan that it picks returns
	///   its items already in that order (the sort then passes them on as they come);
	/// - a filter over a sort goes under it (filtering fewer items, and perhaps by an index);
	/// - two filters in a row become one, so that an index can serve either condition;
	/// - a sort of groups by (parts of) the group key becomes an ordered grouping, which reads the
	///   groups from an index in key order or sorts the keys instead of the groups;
	/// - a sort of join results by the outer join key asks the join for key order;
	/// - a sort on a side of a join is dropped: a join does not keep the order of its sides.
	/// </summary>
	internal sealed class OperatorOptimizer
	{
		public static readonly OperatorOptimizer Instance = new OperatorOptimizer();

		private OperatorOptimizer()
		{
		}

		/// <summary>
		/// The optimized tree. With preserveOrder set, the result keeps the order its sources
		/// give (filters scan in order rather than through an index); otherwise only the orders
		/// that sorts in the tree ask for are kept.
		/// </summary>
		public IOperator Optimize(IOperator op, bool preserveOrder)
		{
			Argument.NotNull(op, "op");
			switch (op)
			{
				case IOrdering ordering:
					return OptimizeOrdering(ordering);
				case ISelection selection:
					return OptimizeSelection(selection, preserveOrder);
				case IGrouping grouping:
					// The same grouping over the new source (with copies of its key components: a
					// component belongs to one grouping).
					return grouping.Clone(Optimize(grouping.Source, false));
				case IBinaryOperator binary:
					return binary.Clone(OptimizeJoinSide(binary.Outer, preserveOrder), OptimizeJoinSide(binary.Inner, false));
				case IUnaryOperator unary:
					return unary.Clone(Optimize(unary.Source, preserveOrder));
				default:
					return op;
			}
		}

		private IOperator OptimizeJoinSide(IOperator side, bool preserveOrder)
		{
			var ordering = side as IOrdering;
			if (ordering != null && !preserveOrder)
				side = ordering.Source;
			return Optimize(side, preserveOrder);
		}

		private IOperator OptimizeSelection(ISelection selection, bool preserveOrder)
		{
			var source = Optimize(selection.Source, preserveOrder);

			var ordering = source as IOrdering;
			var factory = ordering == null ? null : ordering.Source as IOperatorFactory;
			if (factory != null)
			{
				var filtered = factory.Where(selection.Predicate, new PreferredOrder(ordering.Keys));
				return ((IOperatorFactory)filtered).OrderBy(ordering.Keys);
			}

			var inner = source as ISelection;
			if (inner != null && inner.Order == selection.Order)
			{
				var parameter = inner.Predicate.Parameters[0];
				var predicate = Expression.Lambda(inner.Predicate.Type,
					Expression.AndAlso(inner.Predicate.Body, selection.Predicate.ExtractBody(parameter)), parameter);
				return inner.Clone(inner.Source, predicate);
			}

			var result = selection.Clone(source, selection.Predicate);
			return preserveOrder ? result.ApplyOrder(OperatorOrder.Original) : result;
		}

		private IOperator OptimizeOrdering(IOrdering ordering)
		{
			var keys = ordering.Keys;
			var source = Optimize(ordering.Source, false);
			var selection = source as ISelection;
			var grouping = source as IGrouping;
			var join = source as IJoin;
			if (selection != null && selection.SupportsPreferredOrder)
				source = selection.ApplyOrder(new PreferredOrder(keys));
			else if (grouping != null)
				source = OrderGroups(grouping, keys) ?? source;
			else if (join != null && join.SupportsOrdering)
				source = OrderJoin(join, keys[0]) ?? source;
			return ordering.Clone(source);
		}

		/// <summary>
		/// The grouping with the components that the sort keys read from the group key (g =&gt;
		/// g.Key, or g =&gt; g.Key.City for a key new { x.City, x.Age }) ordered as the keys ask and
		/// put first; null when a sort key reads something else.
		/// </summary>
		private static IOperator OrderGroups(IGrouping grouping, IList<IKeyComponent> keys)
		{
			var components = grouping.Keys;
			var builder = grouping.KeyBuilder;
			var matched = new List<int>();
			foreach (var key in keys)
			{
				var groupKey = Expression.Property(key.KeySelector.Parameters[0], "Key");
				var found = Enumerable.Range(0, components.Count).Where(i => !matched.Contains(i)).Where(i =>
				{
					var inverse = Lambda.Invert(builder, i);
					return inverse != null && inverse.ExtractBody(groupKey).DeepEquals(key.KeySelector.Body, ExpressionComparisonOptions.None);
				}).Take(1).ToList();
				if (found.Count == 0)
					return null;
				matched.Add(found[0]);
			}
			var positions = matched.Concat(Enumerable.Range(0, components.Count).Except(matched)).ToList();
			var orderedKeys = positions.Select((i, j) => components[i].Clone(components[i].KeySelector, j < keys.Count ? keys[j].Order : Order.Unordered));
			var orderedBuilder = Expression.Lambda(builder.Body, positions.Select(i => builder.Parameters[i]));
			return grouping.Clone(grouping.Source, orderedKeys.ToList(), orderedBuilder);
		}

		/// <summary>
		/// The join in the key's order when the sort key is the outer join key as the result
		/// holds it (r =&gt; r.Customer.Id for (c, orders) =&gt; new { Customer = c, orders } joined
		/// on c =&gt; c.Id); null otherwise.
		/// </summary>
		private static IOperator OrderJoin(IJoin join, IKeyComponent key)
		{
			var resultSelector = join.ResultSelector;
			var keyOfArguments = Expression.Lambda(join.OuterKeySelector.ExtractBody(resultSelector.Parameters[0]), resultSelector.Parameters);
			var keyOfResult = Lambda.InvertSubstitution(keyOfArguments, resultSelector);
			if (keyOfResult == null || !keyOfResult.DeepEquals(key.KeySelector, ExpressionComparisonOptions.ParametersByIndex))
				return null;
			return join.ApplyKeyOrder(key.Order);
		}
	}
}
