/*
 * The typed key selector is kept, and the untyped searches and joins of Index<T> are bridged to
 * abstract typed ones that subclasses implement. Each object-key search casts its keys with
 * CastKey or CastKeys and calls the typed search, passing null as the key predicate. The explicit
 * IInternalIndexScanner members forward to the internal abstract Join and GroupJoin overloads.
 * Untyped joins wrap an object-returning key selector in CastKeySelector. An index given as the
 * join source is cast to IIndexScanner<T2, TKey>.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using C1.LiveLinq.Expressions;
using C1.LiveLinq.Indexing.Search;

namespace C1.LiveLinq.Indexing
{
	/// <summary>
	/// An index with keys of a known type. The searches with keys given as objects (inherited
	/// from Index&lt;T&gt;) cast the keys and run the typed searches.
	/// </summary>
	public abstract class Index<T, TKey> : Index<T>, IIndexScanner<T, TKey>, IInternalIndexScanner<T, TKey>
	{
		/// <summary>
		/// This is the typed form of the selector, and KeySelectorFunc exposes it as object. The
		/// base class receives the form produced by AsLambdaSafe.
		/// </summary>
		internal readonly Function<T, TKey> _keySelectorFunc;

		internal Index(Function<T, TKey> keySelector, bool keyIsUnique, CultureInfo locale)
			: base(keySelector.AsLambdaSafe("keySelector"), keyIsUnique, locale)
		{
			_keySelectorFunc = keySelector;
		}

		internal override object KeySelectorFunc
		{
			get { return _keySelectorFunc; }
		}

		#region Typed searches

		public abstract IndexQuery<T, TKey> All(Order order);

		public abstract bool ContainsKey(TKey key);

		public abstract IEnumerable<TKey> Keys(Order order);

		public abstract IndexQuery<T, TKey> Find(TKey key);

		public abstract T FindSingle(TKey key);

		public abstract IndexQuery<T, TKey> FindKeys(IEnumerable<TKey> keys, Order order);

		/// <summary>
		/// The range searches take an extra key predicate. The object-key versions below always
		/// pass null for it.
		/// </summary>
		public abstract IndexQuery<T, TKey> FindGreater(TKey limit, bool inclusive, Func<TKey, bool> keyPredicate, Order order);

		public abstract IndexQuery<T, TKey> FindLess(TKey limit, bool inclusive, Func<TKey, bool> keyPredicate, Order order);

		public abstract IndexQuery<T, TKey> FindBetween(TKey min, bool minInclusive, TKey max, bool maxInclusive, Func<TKey, bool> keyPredicate, Order order);

		#endregion

		#region Joins carried out by the index

		/// <summary>
		/// Join with another index that has the same key type, yielding an ordered sequence of
		/// results.
		/// </summary>
		internal abstract IOrderedSequence<TResult> Join<T2, TResult>(IIndexScanner<T2, TKey> source, JoinOptions<T, T2, TResult> options);

		/// <summary>
		/// Join with a plain sequence whose key is computed by the given typed selector.
		/// </summary>
		internal abstract IOrderedSequence<TResult> Join<T2, TResult>(IEnumerable<T2> source, Function<T2, TKey> keySelector, JoinOptions<T, T2, TResult> options);

		internal abstract IOrderedSequence<TResult> GroupJoin<T2, TResult>(IIndexScanner<T2, TKey> source, JoinOptions<T, IEnumerable<T2>, TResult> options);

		internal abstract IOrderedSequence<TResult> GroupJoin<T2, TResult>(IEnumerable<T2> source, Function<T2, TKey> keySelector, JoinOptions<T, IEnumerable<T2>, TResult> options);

		/// <summary>
		/// Unlike the overload above, this one groups this index's items (IEnumerable&lt;T&gt;) for
		/// each single item of source.
		/// </summary>
		internal abstract IOrderedSequence<TResult> GroupJoin<T2, TResult>(IEnumerable<T2> source, Function<T2, TKey> keySelector, JoinOptions<IEnumerable<T>, T2, TResult> options);

		/// <summary>
		/// Interface callers reach the subclass's implementation through these forwards to the
		/// internal abstract methods.
		/// </summary>
		IOrderedSequence<TResult> IInternalIndexScanner<T, TKey>.Join<T2, TResult>(IIndexScanner<T2, TKey> source, JoinOptions<T, T2, TResult> options)
		{
			return Join(source, options);
		}

		IOrderedSequence<TResult> IInternalIndexScanner<T, TKey>.Join<T2, TResult>(IEnumerable<T2> source, Function<T2, TKey> keySelector, JoinOptions<T, T2, TResult> options)
		{
			return Join(source, keySelector, options);
		}

		IOrderedSequence<TResult> IInternalIndexScanner<T, TKey>.GroupJoin<T2, TResult>(IIndexScanner<T2, TKey> source, JoinOptions<T, IEnumerable<T2>, TResult> options)
		{
			return GroupJoin(source, options);
		}

		IOrderedSequence<TResult> IInternalIndexScanner<T, TKey>.GroupJoin<T2, TResult>(IEnumerable<T2> source, Function<T2, TKey> keySelector, JoinOptions<T, IEnumerable<T2>, TResult> options)
		{
			return GroupJoin(source, keySelector, options);
		}

		IOrderedSequence<TResult> IInternalIndexScanner<T, TKey>.GroupJoin<T2, TResult>(IEnumerable<T2> source, Function<T2, TKey> keySelector, JoinOptions<IEnumerable<T>, T2, TResult> options)
		{
			return GroupJoin(source, keySelector, options);
		}

		#endregion

		#region Searches with object keys

		/// <summary>
		/// The typed query is returned where an IndexQuery&lt;T&gt; is expected.
		/// </summary>
		internal override IndexQuery<T> AllUntyped(Order order)
		{
			return All(order);
		}

		internal override bool ContainsKeyCore(object key)
		{
			return ContainsKey(key.CastKey<TKey>());
		}

		internal override IndexQuery<T> FindCore(object key)
		{
			return Find(key.CastKey<TKey>());
		}

		internal override IndexQuery<T> FindKeysCore(IEnumerable keys, Order order)
		{
			return FindKeys(keys.CastKeys<TKey>(), order);
		}

		internal override IndexQuery<T> FindGreaterCore(object limit, bool inclusive, Order order)
		{
			// An object limit is cast to TKey before the typed search runs, so a limit of another
			// type fails at this point.
			return FindGreater(limit.CastKey<TKey>(), inclusive, null, order);
		}

		internal override IndexQuery<T> FindLessCore(object limit, bool inclusive, Order order)
		{
			return FindLess(limit.CastKey<TKey>(), inclusive, null, order);
		}

		internal override IndexQuery<T> FindBetweenCore(object min, bool minInclusive, object max, bool maxInclusive, Order order)
		{
			return FindBetween(min.CastKey<TKey>(), minInclusive, max.CastKey<TKey>(), maxInclusive, null, order);
		}

		/// <summary>
		/// A key read as an object is cast back to the index's key type when the join runs.
		/// </summary>
		private static Function<T2, TKey> CastKeySelector<T2>(Func<T2, object> keySelector)
		{
			// The cast runs each time the join evaluates a key, not when the join is built. For
			// example, with TKey int, a selector returning a boxed long 5 throws
			// InvalidCastException, because unboxing needs the exact type. A null key with a
			// value-type TKey also throws.
			Func<T2, TKey> cast = x => (TKey)keySelector(x);
			return cast.ToFunc();
		}

		internal override IEnumerable<TResult> JoinCore<T2, TResult>(IEnumerable<T2> source, Func<T2, object> keySelector, Func<T, T2, TResult> resultSelector, JoinOperator op)
		{
			return Join(source, CastKeySelector(keySelector), new JoinOptions<T, T2, TResult>(resultSelector, op));
		}

		/// <summary>
		/// The other index must have the same key type; otherwise the cast throws.
		/// </summary>
		internal override IEnumerable<TResult> JoinCore<T2, TResult>(IIndexScanner<T2> source, Func<T, T2, TResult> resultSelector, JoinOperator op)
		{
			// The other index must have the same key type; otherwise this cast throws.
			return Join((IIndexScanner<T2, TKey>)source, new JoinOptions<T, T2, TResult>(resultSelector, op));
		}

		internal override IEnumerable<TResult> GroupJoinCore<T2, TResult>(IIndexScanner<T2> source, Func<T, IEnumerable<T2>, TResult> resultSelector)
		{
			return GroupJoin((IIndexScanner<T2, TKey>)source, new JoinOptions<T, IEnumerable<T2>, TResult>(resultSelector));
		}

		/// <summary>
		/// Here this index's items are grouped for each item of source.
		/// </summary>
		internal override IEnumerable<TResult> GroupJoinCore<T2, TResult>(IEnumerable<T2> source, Func<T2, object> keySelector, Func<IEnumerable<T>, T2, TResult> resultSelector)
		{
			return GroupJoin(source, CastKeySelector(keySelector), new JoinOptions<IEnumerable<T>, T2, TResult>(resultSelector));
		}

		/// <summary>
		/// Here source items are grouped for each item of this index.
		/// </summary>
		internal override IEnumerable<TResult> GroupJoinCore<T2, TResult>(IEnumerable<T2> source, Func<T2, object> keySelector, Func<T, IEnumerable<T2>, TResult> resultSelector)
		{
			return GroupJoin(source, CastKeySelector(keySelector), new JoinOptions<T, IEnumerable<T2>, TResult>(resultSelector));
		}

		#endregion
	}
}
