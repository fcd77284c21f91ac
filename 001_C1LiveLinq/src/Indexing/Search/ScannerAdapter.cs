using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using C1.LiveLinq.Expressions;

namespace C1.LiveLinq.Indexing.Search
{
	/// <summary>
	/// Base of the scanners over a subindex that are made of other scanners (the subindex trees
	/// under the groups a query found). Every search is expressed as a function of one source
	/// scanner; the derived class decides over which source scanners the function runs and how
	/// their results are put together.
	/// </summary>
	internal abstract class ScannerAdapter<T, TKey> : IInternalIndexScanner<T, TKey>
	{
		private readonly Subindex<T> _definition;
		private readonly IndexQuery<T> _parentQuery;

		protected ScannerAdapter(Subindex<T> definition, IndexQuery<T> parentQuery)
		{
			Argument.NotNull(definition, "definition");
			_definition = definition;
			_parentQuery = parentQuery;
		}

		#region What the derived scanners provide

		public abstract int KeyCount { get; }

		public abstract bool ContainsKey(TKey key);

		public abstract IEnumerable<TKey> Keys(Order order);

		/// <summary>
		/// The items that the query selector finds in the source scanners, in the key order
		/// given.
		/// </summary>
		protected abstract IndexQuery<T, TKey> Find(Func<IIndexScanner<T, TKey>, IndexQuery<T, TKey>> querySelector, Order order);

		protected abstract IOrderedSequence<TResult> Join<T2, TResult>(Func<IIndexScanner<T, TKey>, IEnumerable<TResult>> querySelector, JoinOptions<T, T2, TResult> options);

		protected abstract IOrderedSequence<TResult> GroupJoin<TResult>(Func<IIndexScanner<T, TKey>, IEnumerable<TResult>> querySelector);

		#endregion

		public IndexDefinition<T> Definition
		{
			get { return _definition; }
		}

		/// <summary>
		/// The scanner that the query this subindex search runs under searched.
		/// </summary>
		public IIndexScanner<T> ParentScanner
		{
			get { return _parentQuery == null ? null : _parentQuery.GetParentScanner(); }
		}

		#region Typed searches

		public IndexQuery<T, TKey> All(Order order)
		{
			return Find(s => s.All(order), order);
		}

		public IndexQuery<T, TKey> Find(TKey key)
		{
			return Find(s => s.Find(key), Order.Unordered);
		}

		/// <summary>
		/// The first item with the key in any source scanner, or default(T).
		/// </summary>
		public T FindSingle(TKey key)
		{
			foreach (var item in Find(key))
				return item;
			return default(T);
		}

		public IndexQuery<T, TKey> FindKeys(IEnumerable<TKey> keys, Order order)
		{
			Argument.NotNull(keys, "keys");
			return Find(s => s.FindKeys(keys, order), order);
		}

		public IndexQuery<T, TKey> FindGreater(TKey limit, bool inclusive, Func<TKey, bool> keyPredicate, Order order)
		{
			return Find(s => s.FindGreater(limit, inclusive, keyPredicate, order), order);
		}

		public IndexQuery<T, TKey> FindLess(TKey limit, bool inclusive, Func<TKey, bool> keyPredicate, Order order)
		{
			return Find(s => s.FindLess(limit, inclusive, keyPredicate, order), order);
		}

		public IndexQuery<T, TKey> FindBetween(TKey min, bool minInclusive, TKey max, bool maxInclusive, Func<TKey, bool> keyPredicate, Order order)
		{
			return Find(s => s.FindBetween(min, minInclusive, max, maxInclusive, keyPredicate, order), order);
		}

		#endregion

		#region Joins

		public IOrderedSequence<TResult> Join<T2, TResult>(IIndexScanner<T2, TKey> source, JoinOptions<T, T2, TResult> options)
		{
			return Join<T2, TResult>(s => s.Join(source, options), options);
		}

		public IOrderedSequence<TResult> Join<T2, TResult>(IEnumerable<T2> source, Function<T2, TKey> keySelector, JoinOptions<T, T2, TResult> options)
		{
			return Join<T2, TResult>(s => s.Join(source, keySelector, options), options);
		}

		public IOrderedSequence<TResult> GroupJoin<T2, TResult>(IIndexScanner<T2, TKey> source, JoinOptions<T, IEnumerable<T2>, TResult> options)
		{
			return GroupJoin<TResult>(s => s.GroupJoin(source, options));
		}

		public IOrderedSequence<TResult> GroupJoin<T2, TResult>(IEnumerable<T2> source, Function<T2, TKey> keySelector, JoinOptions<T, IEnumerable<T2>, TResult> options)
		{
			return GroupJoin<TResult>(s => s.GroupJoin(source, keySelector, options));
		}

		public IOrderedSequence<TResult> GroupJoin<T2, TResult>(IEnumerable<T2> source, Function<T2, TKey> keySelector, JoinOptions<IEnumerable<T>, T2, TResult> options)
		{
			return GroupJoin<TResult>(s => s.GroupJoin(source, keySelector, options));
		}

		#endregion

		#region Searches with object keys

		IndexQuery<T> IIndexScanner<T>.All(Order order)
		{
			return All(order);
		}

		bool IIndexScanner<T>.ContainsKey(object key)
		{
			return ContainsKey(key.CastKey<TKey>());
		}

		IndexQuery<T> IIndexScanner<T>.Find(object key)
		{
			return Find(key.CastKey<TKey>());
		}

		IndexQuery<T> IIndexScanner<T>.FindKeys(IEnumerable keys, Order order)
		{
			Argument.NotNull(keys, "keys");
			return FindKeys(keys.CastKeys<TKey>(), order);
		}

		IndexQuery<T> IIndexScanner<T>.FindGreater(object key, bool inclusive, Order order)
		{
			return FindGreater(key.CastKey<TKey>(), inclusive, null, order);
		}

		IndexQuery<T> IIndexScanner<T>.FindLess(object key, bool inclusive, Order order)
		{
			return FindLess(key.CastKey<TKey>(), inclusive, null, order);
		}

		IndexQuery<T> IIndexScanner<T>.FindBetween(object min, bool minInclusive, object max, bool maxInclusive, Order order)
		{
			return FindBetween(min.CastKey<TKey>(), minInclusive, max.CastKey<TKey>(), maxInclusive, null, order);
		}

		private static Function<T2, TKey> CastKeySelector<T2>(Func<T2, object> keySelector)
		{
			Func<T2, TKey> cast = x => (TKey)keySelector(x);
			return cast.ToFunc();
		}

		IEnumerable<TResult> IIndexScanner<T>.Join<T2, TResult>(IEnumerable<T2> source, Func<T2, object> keySelector, Func<T, T2, TResult> resultSelector, JoinOperator op)
		{
			Argument.NotNull(source, "source");
			Argument.NotNull(keySelector, "keySelector");
			Argument.NotNull(resultSelector, "resultSelector");
			return Join(source, CastKeySelector(keySelector), new JoinOptions<T, T2, TResult>(resultSelector, op));
		}

		IEnumerable<TResult> IIndexScanner<T>.Join<T2, TResult>(IIndexScanner<T2> source, Func<T, T2, TResult> resultSelector, JoinOperator op)
		{
			Argument.NotNull(source, "source");
			Argument.NotNull(resultSelector, "resultSelector");
			return Join((IIndexScanner<T2, TKey>)source, new JoinOptions<T, T2, TResult>(resultSelector, op));
		}

		IEnumerable<TResult> IIndexScanner<T>.GroupJoin<T2, TResult>(IIndexScanner<T2> source, Func<T, IEnumerable<T2>, TResult> resultSelector)
		{
			Argument.NotNull(source, "source");
			Argument.NotNull(resultSelector, "resultSelector");
			return GroupJoin((IIndexScanner<T2, TKey>)source, new JoinOptions<T, IEnumerable<T2>, TResult>(resultSelector));
		}

		IEnumerable<TResult> IIndexScanner<T>.GroupJoin<T2, TResult>(IEnumerable<T2> source, Func<T2, object> keySelector, Func<IEnumerable<T>, T2, TResult> resultSelector)
		{
			Argument.NotNull(source, "source");
			Argument.NotNull(keySelector, "keySelector");
			Argument.NotNull(resultSelector, "resultSelector");
			return GroupJoin(source, CastKeySelector(keySelector), new JoinOptions<IEnumerable<T>, T2, TResult>(resultSelector));
		}

		IEnumerable<TResult> IIndexScanner<T>.GroupJoin<T2, TResult>(IEnumerable<T2> source, Func<T2, object> keySelector, Func<T, IEnumerable<T2>, TResult> resultSelector)
		{
			Argument.NotNull(source, "source");
			Argument.NotNull(keySelector, "keySelector");
			Argument.NotNull(resultSelector, "resultSelector");
			return GroupJoin(source, CastKeySelector(keySelector), new JoinOptions<T, IEnumerable<T2>, TResult>(resultSelector));
		}

		#endregion

		/// <summary>
		/// The items of a subindex search come in key order only within one source scanner. The
		/// whole is in key order when the search runs under a single group; under a query over
		/// several keys it is ordered by that query's keys first.
		/// </summary>
		private ResultOrder<TItem> OrderOf<TItem>(Order keyOrder, Func<ResultOrder<T>, ResultOrder<TItem>> combine, Func<ResultOrder<TItem>> ownOrder)
		{
			if (keyOrder == Order.Unordered)
				return null;
			if (_parentQuery is IndexedGroup<T>)
				return ownOrder();
			var parentOrder = _parentQuery == null ? null : _parentQuery.Order;
			return parentOrder == null ? null : combine(parentOrder);
		}

		#region Query classes

		/// <summary>
		/// The items a search function finds in the source scanners.
		/// </summary>
		internal abstract class SearchQueryAdapter : IndexQuery<T, TKey>
		{
			internal readonly ScannerAdapter<T, TKey> _owner;
			internal readonly Func<IIndexScanner<T, TKey>, IndexQuery<T, TKey>> _querySelector;
			private readonly Order _keyOrder;

			protected SearchQueryAdapter(ScannerAdapter<T, TKey> owner, Func<IIndexScanner<T, TKey>, IndexQuery<T, TKey>> querySelector, Order keyOrder)
			{
				_owner = owner;
				_querySelector = querySelector;
				_keyOrder = keyOrder;
				Search = querySelector;
			}

			internal override IIndexScanner<T, TKey> ParentScanner
			{
				get { return _owner; }
			}

			internal Order KeyOrder
			{
				get { return _keyOrder; }
			}

			internal override ResultOrder<T> Order
			{
				get
				{
					var keySelector = _owner._definition.GetKeySelector<TKey>();
					return _owner.OrderOf<T>(_keyOrder,
						parent => new ResultOrder<T>(parent.Keys.Concat(ResultOrder<T>.Create(keySelector, _keyOrder == C1.LiveLinq.Order.Ascending).Keys)),
						() => ResultOrder<T>.Create(keySelector, _keyOrder == C1.LiveLinq.Order.Ascending));
				}
			}

			/// <summary>
			/// The subindex within the items found: the subindex trees of the groups of this
			/// query, searched one after another.
			/// </summary>
			public override IIndexScanner<T, TKey2> Subindex<TKey2>(Subindex<T, TKey2> definition)
			{
				Argument.NotNull(definition, "definition");
				if (definition.Parent != Definition)
					throw new ArgumentException(EMIndexing.ForeignSubindex);
				return GroupByKey().Select(g => g.Subindex(definition)).Concat(definition, this);
			}
		}

		/// <summary>
		/// The groups of a search query, by key.
		/// </summary>
		internal abstract class GroupingQueryAdapter : GroupingQuery<TKey, T>
		{
			internal readonly SearchQueryAdapter _owner;

			protected GroupingQueryAdapter(SearchQueryAdapter owner)
			{
				_owner = owner;
			}

			internal override IndexQuery<T, TKey> ParentQuery
			{
				get { return _owner; }
			}

			internal override ResultOrder<IndexedGroup<TKey, T>> Order
			{
				get
				{
					bool ascending = _owner.KeyOrder == C1.LiveLinq.Order.Ascending;
					return _owner._owner.OrderOf<IndexedGroup<TKey, T>>(_owner.KeyOrder,
						parent => null,
						() => ResultOrder<IndexedGroup<TKey, T>>.Create(g => g.Key, ascending));
				}
			}
		}

		/// <summary>
		/// The results of a join function run on the source scanners. Put together from several
		/// scanners, they promise no order.
		/// </summary>
		internal abstract class JoinQueryAdapter<T2, TResult> : IOrderedSequence<TResult>
		{
			internal readonly ScannerAdapter<T, TKey> _owner;
			internal readonly Func<IIndexScanner<T, TKey>, IEnumerable<TResult>> _querySelector;
			internal readonly JoinOptions<T, T2, TResult> _options;

			protected JoinQueryAdapter(ScannerAdapter<T, TKey> owner, Func<IIndexScanner<T, TKey>, IEnumerable<TResult>> querySelector, JoinOptions<T, T2, TResult> options)
			{
				_owner = owner;
				_querySelector = querySelector;
				_options = options;
			}

			public abstract IEnumerator<TResult> GetEnumerator();

			IEnumerator IEnumerable.GetEnumerator()
			{
				return GetEnumerator();
			}

			public ResultOrder<TResult> Order
			{
				get { return null; }
			}
		}

		/// <summary>
		/// The results of a group join function run on the source scanners; they promise no
		/// order.
		/// </summary>
		internal abstract class GroupJoinQueryAdapter<TResult> : IOrderedSequence<TResult>
		{
			internal readonly ScannerAdapter<T, TKey> _owner;
			internal readonly Func<IIndexScanner<T, TKey>, IEnumerable<TResult>> _querySelector;

			protected GroupJoinQueryAdapter(ScannerAdapter<T, TKey> owner, Func<IIndexScanner<T, TKey>, IEnumerable<TResult>> querySelector)
			{
				_owner = owner;
				_querySelector = querySelector;
			}

			public abstract IEnumerator<TResult> GetEnumerator();

			IEnumerator IEnumerable.GetEnumerator()
			{
				return GetEnumerator();
			}

			public ResultOrder<TResult> Order
			{
				get { return null; }
			}
		}

		#endregion
	}
}
