using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using C1.LiveLinq.Comparers;
using C1.LiveLinq.Expressions;

namespace C1.LiveLinq.Optimization.LogicalOperators
{
	/// <summary>
	/// The kind of a logical operator.
	/// </summary>
	internal enum OperatorType
	{
		Source,
		Selection,
		Ordering,
		Grouping,
		Join,
	}

	/// <summary>
	/// A node of a query's operator tree, as the optimizer sees it whatever its item type.
	/// </summary>
	internal interface IOperator
	{
		Type ItemType { get; }
	}

	/// <summary>
	/// An operator over one source; Clone makes the same operator over another source (or
	/// returns this one for the same source).
	/// </summary>
	internal interface IUnaryOperator : IOperator
	{
		IOperator Source { get; }

		IOperator Clone(IOperator source);
	}

	internal interface IBinaryOperator : IOperator
	{
		IOperator Outer { get; }

		IOperator Inner { get; }

		IBinaryOperator Clone(IOperator outer, IOperator inner);
	}

	/// <summary>
	/// One key of an order or of a grouping: its selector and its direction.
	/// </summary>
	internal interface IKeyComponent
	{
		LambdaExpression KeySelector { get; }

		Order Order { get; }

		IKeyComponent Clone(LambdaExpression keySelector, Order order);
	}

	internal interface ISelection : IUnaryOperator
	{
		LambdaExpression Predicate { get; }

		/// <summary>
		/// The order asked of the result: OperatorOrder.Original (the source's), a PreferredOrder,
		/// or null for any.
		/// </summary>
		OperatorOrder Order { get; }

		bool SupportsPreferredOrder { get; }

		ISelection ApplyOrder(OperatorOrder order);

		ISelection Clone(IOperator source, LambdaExpression predicate);
	}

	internal interface IOrdering : IUnaryOperator
	{
		IList<IKeyComponent> Keys { get; }
	}

	internal interface IGrouping : IUnaryOperator
	{
		IList<IKeyComponent> Keys { get; }

		/// <summary>
		/// Builds the group key from the values of the key components, one parameter each.
		/// </summary>
		LambdaExpression KeyBuilder { get; }

		LambdaExpression ElementSelector { get; }

		IGrouping Clone(IOperator source, IEnumerable<IKeyComponent> keys, LambdaExpression keyBuilder);
	}

	internal interface IJoin : IBinaryOperator
	{
		LambdaExpression OuterKeySelector { get; }

		LambdaExpression InnerKeySelector { get; }

		LambdaExpression ResultSelector { get; }

		/// <summary>
		/// Whether the join can return its results in the order of the key (ApplyKeyOrder).
		/// </summary>
		bool SupportsOrdering { get; }

		IJoin ApplyKeyOrder(Order keyOrder);
	}

	/// <summary>
	/// Makes operators over this one, for an optimizer that does not know its item type.
	/// </summary>
	internal interface IOperatorFactory
	{
		ISelection Where(LambdaExpression predicate, OperatorOrder order);

		IOrdering OrderBy(IList<IKeyComponent> keys);

		IKeyComponent CreateOrderingKey(LambdaExpression keySelector, Order order);
	}

	/// <summary>
	/// The order a selection is asked to return its items in: Original keeps the order of the
	/// source; a PreferredOrder names the keys.
	/// </summary>
	internal class OperatorOrder
	{
		public static readonly OperatorOrder Original = new OperatorOrder();

		/// <summary>
		/// The order a view's order asks of its operators: the source's, or none (null).
		/// </summary>
		public static OperatorOrder For(ViewOrder order)
		{
			return order == ViewOrder.Preserved ? Original : null;
		}

		protected OperatorOrder()
		{
		}
	}

	/// <summary>
	/// An order by keys that an operator returns its items in when it can at no cost (from an
	/// index); an operator above that needs the order still checks it.
	/// </summary>
	internal sealed class PreferredOrder : OperatorOrder
	{
		public PreferredOrder(IList<IKeyComponent> keys)
		{
			Argument.NotNull(keys, "keys");
			Keys = keys;
		}

		public IList<IKeyComponent> Keys { get; private set; }
	}

	internal abstract class UnaryOperator<TResult, TSource> : LogicalOperator<TResult>, IUnaryOperator
	{
		protected UnaryOperator(OperatorType type, LogicalOperator<TSource> source)
			: base(type)
		{
			Argument.NotNull(source, "source");
			Source = source;
		}

		public LogicalOperator<TSource> Source { get; private set; }

		protected abstract LogicalOperator<TResult> Clone(LogicalOperator<TSource> newSource);

		IOperator IUnaryOperator.Source
		{
			get { return Source; }
		}

		IOperator IUnaryOperator.Clone(IOperator source)
		{
			return source == Source ? this : Clone((LogicalOperator<TSource>)source);
		}
	}

	/// <summary>
	/// OrderBy and ThenBy: returns the source's items sorted by the keys, the first key first.
	/// Equal items keep the source's order. A source that already returns its items in this
	/// order (an index scan the optimizer asked for it) is not sorted again.
	/// </summary>
	internal sealed class OrderingOperator<T> : UnaryOperator<T, T>, IOrdering
	{
		private ResultOrder<T> _order;

		public OrderingOperator(LogicalOperator<T> source, OrderKey<T> key)
			: this(source, new[] { Argument.ArgNotNull(key, "key") })
		{
		}

		public OrderingOperator(LogicalOperator<T> source, IEnumerable<OrderKey<T>> keys)
			: base(OperatorType.Ordering, source)
		{
			Argument.NotNull(keys, "keys");
			Keys = new ReadOnlyCollection<OrderKey<T>>(keys.ToList());
			Argument.ThrowIf(Keys.Count == 0 || Keys.Contains(null), "keys");
		}

		public IList<OrderKey<T>> Keys { get; private set; }

		IList<IKeyComponent> IOrdering.Keys
		{
			get { return Keys.Cast<IKeyComponent>().ToList(); }
		}

		public override ResultOrder<T> Order
		{
			get { return _order ?? (_order = new ResultOrder<T>(Keys)); }
		}

		public override IEnumerator<T> GetEnumerator()
		{
			if (Order.IsSatisfiedBy(Source.Order))
				return Source.GetEnumerator();
			var comparers = Keys.Select(k => k.CreateItemComparer(CultureInfo.CurrentCulture)).ToArray();
			var comparer = comparers.Length == 1 ? comparers[0] : new ComparerExtensions.CompositeComparer<T>(comparers);
			return Source.OrderBy(comparer).GetEnumerator();
		}

		protected override LogicalOperator<T> Clone(LogicalOperator<T> newSource)
		{
			return new OrderingOperator<T>(newSource, Keys);
		}
	}

	/// <summary>
	/// The leaf of an operator tree: a sequence, with the indexes it has when it is an indexed
	/// source.
	/// </summary>
	internal sealed class SourceOperator<T> : LogicalOperator<T>
	{
		public SourceOperator(IEnumerable<T> source)
			: base(OperatorType.Source)
		{
			Argument.NotNull(source, "source");
			Source = source;
		}

		public IEnumerable<T> Source { get; private set; }

		public override IEnumerator<T> GetEnumerator()
		{
			return Source.GetEnumerator();
		}

		public override Indexing.Search.IndexQuery<T> GetQuery()
		{
			return Source as Indexing.Search.IndexQuery<T>;
		}

		public override Indexing.ScannerCollection<T> Indexes
		{
			get
			{
				var indexed = Source as IIndexedSource<T>;
				return indexed != null ? indexed.Indexes : Indexing.ScannerCollection<T>.Empty;
			}
		}

		public override ResultOrder<T> Order
		{
			get
			{
				var ordered = Source as IOrderedSequence<T>;
				return ordered != null ? ordered.Order : null;
			}
		}
	}

	internal static class LogicalOperatorExtensions
	{
		/// <summary>
		/// The sequence as an operator: an operator is itself, an OrderBy its ordering operator,
		/// anything else a source operator over it.
		/// </summary>
		public static LogicalOperator<T> AsLogicalOperator<T>(this IEnumerable<T> source)
		{
			Argument.NotNull(source, "source");
			var ordering = source as Ordering<T>;
			if (ordering != null)
				return ordering.Operator;
			return source as LogicalOperator<T> ?? new SourceOperator<T>(source);
		}
	}
}
