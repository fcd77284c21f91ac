using System;
using System.Collections;
using System.Collections.Generic;

namespace C1.LiveLinq.Indexing.Search
{
	/// <summary>
	/// How the keys of two sides of a join must relate for a pair of items to be joined.
	/// The comparison reads outer key OP inner key.
	/// </summary>
	public enum JoinOperator
	{
		Equal,
		Greater,
		GreaterOrEqual,
		Lesser,
		LesserOrEqual,
		Equality = Equal,
		Less = Lesser,
		LessOrEqual = LesserOrEqual,
	}

	/// <summary>
	/// Searches over an index (or over a part of an index, such as a subindex under a group),
	/// with keys given as objects.
	/// </summary>
	public interface IIndexScanner<T>
	{
		/// <summary>The index definition this scanner searches.</summary>
		IndexDefinition<T> Definition { get; }

		/// <summary>
		/// The scanner of the index level above this one, for a scanner over a subindex; null for
		/// a root index.
		/// </summary>
		IIndexScanner<T> ParentScanner { get; }

		/// <summary>The number of distinct keys.</summary>
		int KeyCount { get; }

		IndexQuery<T> All(Order order);

		bool ContainsKey(object key);

		IndexQuery<T> Find(object key);

		IndexQuery<T> FindKeys(IEnumerable keys, Order order);

		IndexQuery<T> FindGreater(object key, bool inclusive, Order order);

		IndexQuery<T> FindLess(object key, bool inclusive, Order order);

		IndexQuery<T> FindBetween(object min, bool minInclusive, object max, bool maxInclusive, Order order);

		/// <summary>
		/// Pairs each item of the sequence with the items of this index whose key relates to the
		/// item's key by the operator.
		/// </summary>
		IEnumerable<TResult> Join<T2, TResult>(IEnumerable<T2> source, Func<T2, object> keySelector, Func<T, T2, TResult> resultSelector, JoinOperator op);

		/// <summary>
		/// Pairs the items of this index with the items of another index of the same key type.
		/// </summary>
		IEnumerable<TResult> Join<T2, TResult>(IIndexScanner<T2> source, Func<T, T2, TResult> resultSelector, JoinOperator op);

		/// <summary>
		/// Gives each item of this index with the items of the other index that have its key.
		/// </summary>
		IEnumerable<TResult> GroupJoin<T2, TResult>(IIndexScanner<T2> source, Func<T, IEnumerable<T2>, TResult> resultSelector);

		/// <summary>
		/// Gives each item of the sequence with the items of this index that have its key.
		/// </summary>
		IEnumerable<TResult> GroupJoin<T2, TResult>(IEnumerable<T2> source, Func<T2, object> keySelector, Func<IEnumerable<T>, T2, TResult> resultSelector);

		/// <summary>
		/// Gives each item of this index with the items of the sequence that have its key.
		/// </summary>
		IEnumerable<TResult> GroupJoin<T2, TResult>(IEnumerable<T2> source, Func<T2, object> keySelector, Func<T, IEnumerable<T2>, TResult> resultSelector);
	}

	/// <summary>
	/// Searches over an index with keys of a known type. A key predicate, where one is taken,
	/// further filters the keys of a range.
	/// </summary>
	public interface IIndexScanner<T, TKey> : IIndexScanner<T>
	{
		new IndexQuery<T, TKey> All(Order order);

		bool ContainsKey(TKey key);

		IEnumerable<TKey> Keys(Order order);

		IndexQuery<T, TKey> Find(TKey key);

		/// <summary>
		/// The item with the key, or default(T) when there is none (meant for unique keys).
		/// </summary>
		T FindSingle(TKey key);

		IndexQuery<T, TKey> FindKeys(IEnumerable<TKey> keys, Order order);

		IndexQuery<T, TKey> FindGreater(TKey limit, bool inclusive, Func<TKey, bool> keyPredicate, Order order);

		IndexQuery<T, TKey> FindLess(TKey limit, bool inclusive, Func<TKey, bool> keyPredicate, Order order);

		IndexQuery<T, TKey> FindBetween(TKey min, bool minInclusive, TKey max, bool maxInclusive, Func<TKey, bool> keyPredicate, Order order);
	}

	/// <summary>
	/// The joins that the scanners of this library carry out themselves, with the result
	/// selector kept as an expression so that the result can report its order.
	/// </summary>
	internal interface IInternalIndexScanner<T, TKey> : IIndexScanner<T, TKey>
	{
		IOrderedSequence<TResult> Join<T2, TResult>(IIndexScanner<T2, TKey> source, JoinOptions<T, T2, TResult> options);

		IOrderedSequence<TResult> Join<T2, TResult>(IEnumerable<T2> source, C1.LiveLinq.Expressions.Function<T2, TKey> keySelector, JoinOptions<T, T2, TResult> options);

		IOrderedSequence<TResult> GroupJoin<T2, TResult>(IIndexScanner<T2, TKey> source, JoinOptions<T, IEnumerable<T2>, TResult> options);

		IOrderedSequence<TResult> GroupJoin<T2, TResult>(IEnumerable<T2> source, C1.LiveLinq.Expressions.Function<T2, TKey> keySelector, JoinOptions<T, IEnumerable<T2>, TResult> options);

		IOrderedSequence<TResult> GroupJoin<T2, TResult>(IEnumerable<T2> source, C1.LiveLinq.Expressions.Function<T2, TKey> keySelector, JoinOptions<IEnumerable<T>, T2, TResult> options);
	}
}
