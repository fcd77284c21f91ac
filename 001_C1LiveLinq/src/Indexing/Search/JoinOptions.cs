using System;
using System.Linq.Expressions;

using C1.LiveLinq.Expressions;

namespace C1.LiveLinq.Indexing.Search
{
	/// <summary>
	/// This is a struct, so its default value has a null selector and fails AreValid.
	/// </summary>
	internal struct JoinOptions<TOuter,TInner,TResult>
	{
		internal Function<TOuter,TInner,TResult> ResultSelectorFunc
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the <see cref="Expression"/> resulting from the operator.
		/// </summary>
		/// <value>The result selector.</value>
		public Expression<Func<TOuter,TInner,TResult>> ResultSelector
		{
			get
			{
				return ResultSelectorFunc.Expression;
			}
		}

		/// <summary>
		/// Gets the <see cref="JoinOperator"/> used when matching key values of the two sides.
		/// </summary>
		/// <value>The join operator.</value>
		public JoinOperator Operator
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the <see cref="Order"/> of the result set built from the equi join's keys. The two sides of the join
		/// must have their indexes ordered by the key selector in the corresponding order.
		/// </summary>
		/// <value>The join index order by.</value>
		public Order KeyOrder
		{
			get;
			private set;
		}

		/// <summary>
		/// Calling this() first lets a struct constructor assign its auto-properties.
		/// </summary>
		internal JoinOptions(Function<TOuter,TInner,TResult> resultSelector,JoinOperator @operator,Order keyOrder):this()
		{
			Argument.NotNull(resultSelector,"resultSelector");
			ResultSelectorFunc = resultSelector;
			KeyOrder = keyOrder;
			Operator = @operator;
		}

		public JoinOptions(Function<TOuter,TInner,TResult> resultSelector,JoinOperator @operator):this(resultSelector,@operator,Order.Unordered)
		{
		}

		public JoinOptions(Func<TOuter,TInner,TResult> resultSelector,JoinOperator @operator):this(resultSelector.ToFunc(),@operator)
		{
		}

		/// <summary>
		/// Giving a key order implies an equality join.
		/// </summary>
		public JoinOptions(Function<TOuter,TInner,TResult> resultSelector,Order keyOrder):this(resultSelector,JoinOperator.Equal,keyOrder)
		{
		}

		public JoinOptions(Function<TOuter,TInner,TResult> resultSelector):this()
		{
			Argument.NotNull(resultSelector,"resultSelector");
			ResultSelectorFunc = resultSelector;
			KeyOrder = Order.Unordered;
			Operator = JoinOperator.Equal;
		}

		public JoinOptions(Func<TOuter,TInner,TResult> resultSelector):this(resultSelector.ToFunc())
		{
		}

		/// <summary>
		/// An enum value cast from an integer outside the listed members, or a default instance, is
		/// reported as invalid here.
		/// </summary>
		internal bool AreValid
		{
			get
			{
				return ResultSelectorFunc!=null
					&& (KeyOrder==Order.Ascending || KeyOrder==Order.Descending || KeyOrder==Order.Unordered)
					&& (Operator==JoinOperator.Equal || Operator==JoinOperator.Greater || Operator==JoinOperator.GreaterOrEqual || Operator==JoinOperator.Lesser || Operator==JoinOperator.LesserOrEqual);
			}
		}
	}
}
