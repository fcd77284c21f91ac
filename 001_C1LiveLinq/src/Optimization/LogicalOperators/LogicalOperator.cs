/*
 * Base for query operator nodes that enumerate items of T and also act as factories for Where and
 * OrderBy operators layered over them. Indexes come from the node's index query when GetQuery
 * returns one, and otherwise from an empty scanner collection. Optimize delegates to the shared
 * OperatorOptimizer, and ToString renders the node as XML.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using C1.LiveLinq.Expressions;

namespace C1.LiveLinq.Optimization.LogicalOperators
{
    #region ** Documentation

    /// <summary>
    /// A base for all LINQ logical operators such as Select, OrderBy, etc.
    /// </summary>
    #endregion
    internal abstract class LogicalOperator<T>
        : IIndexedSource<T>, IOrderedSequence<T>, IOperator, IOperatorFactory
    {
        public OperatorType OpType { get; private set; }

        System.Type IOperator.ItemType
        {
            get { return typeof(T); }
        }

        public abstract IEnumerator<T> GetEnumerator();

        public virtual Indexing.Search.IndexQuery<T> GetQuery()
        {
            return null;
        }

        public virtual Indexing.ScannerCollection<T> Indexes
        {
            get
            {
                IIndexedSource<T> query = GetQuery();
                return query != null ? query.Indexes : Indexing.ScannerCollection<T>.Empty;
            }
        }

        protected LogicalOperator(OperatorType type)
        {
            OpType = type;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public bool IsOptimized { get; set; }

        public bool OrderIsRemoved { get; set; }

        public LogicalOperator<T> Optimize()
        {
            // The as cast yields null if the optimizer returns a node that is not a
            // LogicalOperator<T>.
            return OperatorOptimizer.Instance.Optimize(this, false) as LogicalOperator<T>;
        }

        public override string ToString()
        {
            return LiveLinqExtensions.ToXml(this).ToString();
        }

        public virtual ResultOrder<T> Order
        {
            get { return null; }
        }

        ISelection IOperatorFactory.Where(LambdaExpression predicate, OperatorOrder order)
        {
            var preferredOrder = order as PreferredOrder;
            // Only a PreferredOrder supplies result-order keys, and each of them must be an
            // OrderKey<T> or Cast fails once they are enumerated.
            var resultOrder = preferredOrder == null ? null : new ResultOrder<T>(preferredOrder.Keys.Cast<OrderKey<T>>());
            // Casting to object makes this a reference comparison with OperatorOrder.Original,
            // bypassing any overloaded ==.
            return new Selection<T>(this, new Function<T, bool>(predicate), (object)order == OperatorOrder.Original, resultOrder);
        }

        IOrdering IOperatorFactory.OrderBy(IList<IKeyComponent> keys)
        {
            return new OrderingOperator<T>(this, keys.Cast<OrderKey<T>>());
        }

        IKeyComponent IOperatorFactory.CreateOrderingKey(LambdaExpression keySelector, Order order)
        {
            // The key type is closed at runtime from the selector's result: T = Customer with a
            // selector returning int gives OrderKey<Customer, int>, and the flag passed is true
            // only for ascending order.
            var orderKeyType = typeof(OrderKey<,>).MakeGenericType(typeof(T), keySelector.Body.Type);
            return orderKeyType.CreateInstance<IKeyComponent>(keySelector, order == LiveLinq.Order.Ascending);
        }
    }
}
