namespace C1.LiveLinq
{
	#region Using directives
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;
	using C1.LiveLinq.Expressions;
	using C1.LiveLinq.Indexing;
	using C1.LiveLinq.Indexing.Search;
	#endregion

	/// <summary>
	/// Extension methods for IIndexScanner.
	/// </summary>
	internal static class IndexScannerExtensions
	{
		#region Core extension methods
		/// <summary>
		/// The key selector comes from the scanner's definition, not from the scanner, so any
		/// scanner built on the same definition yields the same selector.
		/// </summary>
		internal static Function<T, TKey> GetKeySelector<T, TKey>(this IIndexScanner<T, TKey> scanner)
		{
			Argument.NotNull(scanner, "scanner");
			return scanner.Definition.GetKeySelector<TKey>();
		}

		/// <summary>
		/// Only scanners built by this library can join or group-join; a user implementation of
		/// IIndexScanner has no internal join logic to call.
		/// </summary>
		private static IInternalIndexScanner<T, TKey> Cast<T, TKey>(IIndexScanner<T, TKey> scanner)
		{
			var s = scanner as IInternalIndexScanner<T, TKey>;
			// A null scanner also ends here, so a null outer in the overloads without an explicit
			// check raises NotSupportedException, not ArgumentNullException.
			if (s == null)
				throw new NotSupportedException(EMIndexing.IIndexScannerIsImplementedByUser);
			return s;
		}
		#endregion

		#region Join extensions
		/// <summary>
		/// Correlates the elements of two scanners based on matching keys.
		/// </summary>
		/// <typeparam name="TOuter">The type of the elements of the first scanner.</typeparam>
		/// <typeparam name="TInner">The type of the elements of the second sequence.</typeparam>
		/// <typeparam name="TKey">The type of the keys returned by the key selector functions.</typeparam>
		/// <typeparam name="TResult">The type of the result elements.</typeparam>
		/// <param name="outer">The scanner to join to the first sequence.</param>
		/// <param name="inner">The scanner to join to the second sequence.</param>
		/// <param name="options">A JoinOptions object that contains
		///    user specified parameters on how the join is performed.</param>
		/// <returns>
		/// An IOrderedEnumerable that has elements of type TResult that are obtained by performing an inner join
		/// on two sequences.
		/// </returns>
		internal static IOrderedSequence<TResult> Join<TOuter, TInner, TKey, TResult>(
			this IIndexScanner<TOuter, TKey> outer,
			IIndexScanner<TInner, TKey> inner,
			JoinOptions<TOuter, TInner, TResult> options
			)
		{
			// all of our logic for this transaction lies in the outer scanner.
			return Cast(outer).Join(inner, options);
		}

		/// <summary>
		/// Correlates the elements of two scanners based on matching keys.
		/// </summary>
		/// <typeparam name="TOuter">The type of the elements of the first scanner.</typeparam>
		/// <typeparam name="TInner">The type of the elements of the second sequence.</typeparam>
		/// <typeparam name="TKey">The type of the keys returned by the key selector functions.</typeparam>
		/// <typeparam name="TResult">The type of the result elements.</typeparam>
		/// <param name="outer">The scanner to join to the first sequence.</param>
		/// <param name="inner">The scanner to join to the second sequence.</param>
		/// <param name="resultSelector">A function to create a result element from two matching elements.</param>
		/// <param name="keyOrder">The ordering to use on the keys of the sort.</param>
		/// <returns>
		/// An IOrderedSequence that has elements of type TResult that are obtained by performing an inner join on
		/// two sequences.
		/// </returns>
		public static IOrderedSequence<TResult> Join<TOuter, TInner, TKey, TResult>(
			this IIndexScanner<TOuter, TKey> outer,
			IIndexScanner<TInner, TKey> inner,
			Func<TOuter, TInner, TResult> resultSelector,
			Order keyOrder
			)
		{
			// Wraps the delegate so that the public overload shares the internal path that takes a
			// Function.
			return Join(outer, inner, Lambda.ToFunc(resultSelector), keyOrder);
		}

		/// <summary>
		/// Correlates the elements of two scanners based on matching keys.
		/// </summary>
		/// <typeparam name="TOuter">The type of the elements of the first scanner.</typeparam>
		/// <typeparam name="TInner">The type of the elements of the second sequence.</typeparam>
		/// <typeparam name="TKey">The type of the keys returned by the key selector functions.</typeparam>
		/// <typeparam name="TResult">The type of the result elements.</typeparam>
		/// <param name="outer">The scanner to join to the first sequence.</param>
		/// <param name="inner">The scanner to join to the second sequence.</param>
		/// <param name="resultSelector">A function to create a result element from two matching elements.</param>
		/// <param name="keyOrder">The ordering to use on the keys of the sort.</param>
		/// <returns>
		/// An IOrderedSequence that has elements of type TResult that are obtained by performing an inner join on
		/// two sequences.
		/// </returns>
		internal static IOrderedSequence<TResult> Join<TOuter, TInner, TKey, TResult>(
			this IIndexScanner<TOuter, TKey> outer,
			IIndexScanner<TInner, TKey> inner,
			Function<TOuter, TInner, TResult> resultSelector,
			Order keyOrder
			)
		{
			// With no operator given, an equality join is used.
			return Join(outer, inner, resultSelector, JoinOperator.Equal, keyOrder);
		}


		/// <summary>
		/// Correlates the elements of two scanners based on matching keys.
		/// </summary>
		/// <typeparam name="TOuter">The type of the elements of the first scanner.</typeparam>
		/// <typeparam name="TInner">The type of the elements of the second sequence.</typeparam>
		/// <typeparam name="TKey">The type of the keys returned by the key selector functions.</typeparam>
		/// <typeparam name="TResult">The type of the result elements.</typeparam>
		/// <param name="outer">The scanner to join to the first sequence.</param>
		/// <param name="inner">The scanner to join to the second sequence.</param>
		/// <param name="resultSelector">A function to create a result element from two matching elements.</param>
		/// <param name="op">Specifies the type of join.</param>
		/// <param name="keyOrder">The ordering to use on the keys of the sort.</param>
		/// <returns>
		/// An IOrderedSequence that has elements of type TResult that are obtained by performing an inner join on
		/// two sequences.
		/// </returns>
		internal static IOrderedSequence<TResult> Join<TOuter, TInner, TKey, TResult>(
			this IIndexScanner<TOuter, TKey> outer,
			IIndexScanner<TInner, TKey> inner,
			Function<TOuter, TInner, TResult> resultSelector,
			JoinOperator op,
			Order keyOrder
			)
		{
			// Only outer and resultSelector are checked; inner is passed on as it is.
			Argument.NotNull(outer, "outer");
			Argument.NotNull(resultSelector, "resultSelector");
			// The options object carries the selector, operator and key order to the scanner,
			// which does the actual join.
			return Join(outer, inner, new JoinOptions<TOuter, TInner, TResult>(resultSelector, op, keyOrder));
		}


		/// <summary>
		/// Joins a scanner with a plain sequence: innerKeySelector gives each inner item a key that
		/// is matched against the scanner's index.
		/// </summary>
		internal static IOrderedSequence<TResult> Join<TOuter, TInner, TKey, TResult>(
			this IIndexScanner<TOuter, TKey> outer,
			IEnumerable<TInner> inner,
			Function<TInner, TKey> innerKeySelector,
			Function<TOuter, TInner, TResult> resultSelector,
			JoinOperator op,
			Order keyOrder
			)
		{
			// resultSelector is not checked here.
			Argument.NotNull(outer, "outer");
			Argument.NotNull(innerKeySelector, "innerKeySelector");
			return Join(outer, inner, innerKeySelector, new JoinOptions<TOuter, TInner, TResult>(resultSelector, op, keyOrder));
		}

		/// <summary>
		/// Correlates the elements of two scanner based on matching keys.
		/// </summary>
		/// <typeparam name="TOuter">The type of the elements of the first sequence.</typeparam>
		/// <typeparam name="TInner">The type of the elements of the second sequence.</typeparam>
		/// <typeparam name="TKey">The type of the keys returned by the key selector functions.</typeparam>
		/// <typeparam name="TResult">The type of the result elements.</typeparam>
		/// <param name="outer">The scanner to join to the first sequence.</param>
		/// <param name="inner">The sequence to join to the scanner.</param>
		/// <param name="innerKeySelector">A function to extract the join key from each element of the second sequence.</param>
		/// <param name="options">A JoinOptions object that contains user specified parameters on how the join is performed.</param>
		/// <returns>
		/// An IOrderedSequence that has elements of type TResult that are obtained by performing an inner join on
		/// two sequences.
		/// </returns>
		internal static IOrderedSequence<TResult> Join<TOuter, TInner, TKey, TResult>(
			this IIndexScanner<TOuter, TKey> outer,
			IEnumerable<TInner> inner,
			Function<TInner, TKey> innerKeySelector,
			JoinOptions<TOuter, TInner, TResult> options
			)
		{
			Argument.NotNull(outer, "outer");
			Argument.NotNull(innerKeySelector, "innerKeySelector");
			// inner is not checked; a null sequence is handed to the scanner's own join.
			return Cast(outer).Join(inner, innerKeySelector, options);
		}

		#endregion Join extensions

		#region GroupJoin extensions
		#region Slave scanner
		/// <summary>
		/// Correlates the elements of two sequences based on key equality and groups the results.
		/// </summary>
		/// <typeparam name="T1">The type of the elements of the first scanner.</typeparam>
		/// <typeparam name="T2">The type of the elements of the second sequence.</typeparam>
		/// <typeparam name="TKey">The type of the keys returned by the key selector functions.</typeparam>
		/// <typeparam name="TResult">The type of the result elements.</typeparam>
		/// <param name="outer">The scanner to join to the first sequence.</param>
		/// <param name="inner">The scanner to join to the second sequence.</param>
		/// <param name="resultSelector">
		/// A function to create a result element from an element from the first scanner and a
		/// collection of matching elements from the second scanner.
		/// </param>
		/// <param name="keyOrder">The ordering to use on the keys of the sort.</param>
		/// <returns>
		/// An IOrderedSequence that contains elements of type TResult that are obtained by performing a grouped
		/// join on two sequences.
		/// </returns>
		internal static IOrderedSequence<TResult> GroupJoin<T1, T2, TKey, TResult>(
			this IIndexScanner<T1, TKey> outer,
			IIndexScanner<T2, TKey> inner,
			Function<T1, IEnumerable<T2>, TResult> resultSelector,
			Order keyOrder
			)
		{
			// The result selector receives each outer item with all matching inner items; the
			// equality operator is implied by the options constructor without an operator.
			return outer.GroupJoin(inner, new JoinOptions<T1, IEnumerable<T2>, TResult>(resultSelector, keyOrder));
		}

		/// <summary>
		/// Correlates the elements of two sequences based on key equality and groups the results.
		/// </summary>
		/// <typeparam name="T1">The type of the elements of the first scanner.</typeparam>
		/// <typeparam name="T2">The type of the elements of the second sequence.</typeparam>
		/// <typeparam name="TKey">The type of the keys returned by the key selector functions.</typeparam>
		/// <typeparam name="TResult">The type of the result elements.</typeparam>
		/// <param name="outer">The scanner to join to the first sequence.</param>
		/// <param name="inner">The scanner to join to the second sequence.</param>
		/// <param name="options">A JoinOptions object that contains user specified parameters on how the join is performed.</param>
		/// <returns>
		/// An IOrderedSequence that contains elements of type TResult that are obtained by performing a grouped
		/// join on two sequences.
		/// </returns>
		internal static IOrderedSequence<TResult> GroupJoin<T1, T2, TKey, TResult>(
			this IIndexScanner<T1, TKey> outer,
			IIndexScanner<T2, TKey> inner,
			JoinOptions<T1, IEnumerable<T2>, TResult> options
			)
		{
			// Neither outer nor inner is checked here, so a null outer fails in Cast with
			// NotSupportedException.
			return Cast<T1, TKey>(outer).GroupJoin(inner, options);
		}
		#endregion Slave scanner

		#region Slave sequence
		/// <summary>
		/// Correlates the elements of two sequences based on key equality and groups the results.
		/// </summary>
		/// <typeparam name="T1">A type that implements ISortableBinding`1.</typeparam>
		/// <typeparam name="T2">A type that implements ISortableBinding`1.</typeparam>
		/// <typeparam name="TKey">The type of the keys returned by the key selector functions.</typeparam>
		/// <typeparam name="TResult">The type of the result elements.</typeparam>
		/// <param name="scanner">The scanner to join to the first sequence.</param>
		/// <param name="sequence">The scanner to join to the second sequence.</param>
		/// <param name="keySelector">A function to extract the join key from each element of the second sequence.</param>
		/// <param name="resultSelector">
		/// A function to create a result element from an element from the first sequence and a
		/// collection of matching elements from the second sequence.
		/// </param>
		/// <param name="keyOrder">The ordering to use on the keys of the sort.</param>
		/// <returns>
		/// An IOrderedSequence that contains elements of type TResult that are obtained by performing a grouped
		/// join on two sequences.
		/// </returns>
		internal static IOrderedSequence<TResult> GroupJoin<T1, T2, TKey, TResult>(
			this IIndexScanner<T1, TKey> scanner,
			IEnumerable<T2> sequence,
			Function<T2, TKey> keySelector,
			Function<IEnumerable<T1>, T2, TResult> resultSelector,
			Order keyOrder
			)
		{
			// In this overload the scanner's items are the grouped side: each sequence item is
			// paired with the collection of matching scanner items.
			return scanner.GroupJoin(sequence, keySelector, new JoinOptions<IEnumerable<T1>, T2, TResult>(resultSelector, keyOrder));
		}

		/// <summary>
		/// Correlates the elements of two sequences based on key equality and groups the results.
		/// </summary>
		/// <typeparam name="T1">A type that implements ISortableBinding`1.</typeparam>
		/// <typeparam name="T2">A type that implements ISortableBinding`1.</typeparam>
		/// <typeparam name="TKey">The type of the keys returned by the key selector functions.</typeparam>
		/// <typeparam name="TResult">The type of the result elements.</typeparam>
		/// <param name="scanner">The scanner to join to the first sequence.</param>
		/// <param name="sequence">The scanner to join to the second sequence.</param>
		/// <param name="keySelector">A function to extract the join key from each element of the second sequence.</param>
		/// <param name="options">A JoinOptions object that contains user specified parameters on how the join is performed.</param>
		/// <returns>
		/// An IOrderedSequence that contains elements of type TResult that are obtained by performing a grouped
		/// join on two sequences.
		/// </returns>
		internal static IOrderedSequence<TResult> GroupJoin<T1, T2, TKey, TResult>(
			this IIndexScanner<T1, TKey> scanner,
			IEnumerable<T2> sequence,
			Function<T2, TKey> keySelector,
			JoinOptions<IEnumerable<T1>, T2, TResult> options
			)
		{
			// Unlike the overload below, this one checks its arguments before the cast.
			Argument.NotNull(scanner, "scanner");
			Argument.NotNull(keySelector, "keySelector");
			return Cast(scanner).GroupJoin(sequence, keySelector, options);
		}

		/// <summary>
		/// Correlates the elements of two sequences based on key equality and groups the results.
		/// </summary>
		/// <typeparam name="T1">A type that implements ISortableBinding`1.</typeparam>
		/// <typeparam name="T2">A type that implements ISortableBinding`1.</typeparam>
		/// <typeparam name="TKey">The type of the keys returned by the key selector functions.</typeparam>
		/// <typeparam name="TResult">The type of the result elements.</typeparam>
		/// <param name="scanner">The scanner to join to the first sequence.</param>
		/// <param name="sequence">The scanner to join to the second sequence.</param>
		/// <param name="keySelector">A function to extract the join key from each element of the second sequence.</param>
		/// <param name="resultSelector">
		/// A function to create a result element from an element from the first sequence and a
		/// collection of matching elements from the second sequence.
		/// </param>
		/// <param name="keyOrder">The ordering to use on the keys of the sort.</param>
		/// <returns>
		/// An IOrderedSequence that contains elements of type TResult that are obtained by performing a grouped
		/// join on two sequences.
		/// </returns>
		internal static IOrderedSequence<TResult> GroupJoin<T1, T2, TKey, TResult>(
			this IIndexScanner<T1, TKey> scanner,
			IEnumerable<T2> sequence,
			Function<T2, TKey> keySelector,
			Function<T1, IEnumerable<T2>, TResult> resultSelector,
			Order keyOrder
			)
		{
			// Here the scanner is the outer side: each scanner item is paired with the matching
			// items of the sequence.
			return scanner.GroupJoin(sequence, keySelector,
				new JoinOptions<T1, IEnumerable<T2>, TResult>(resultSelector, keyOrder));
		}

		/// <summary>
		/// Correlates the elements of two sequences based on key equality and groups the results.
		/// </summary>
		/// <typeparam name="T1">The type of the elements of the first sequence.</typeparam>
		/// <typeparam name="T2">The type of the elements of the second sequence.</typeparam>
		/// <typeparam name="TKey">The type of the keys returned by the key selector functions.</typeparam>
		/// <typeparam name="TResult">The type of the result elements.</typeparam>
		/// <param name="scanner">The scanner to join to the first sequence.</param>
		/// <param name="sequence">The scanner to join to the second sequence.</param>
		/// <param name="keySelector">A function to extract the join key from each element of the second sequence.</param>
		/// <param name="options">A JoinOptions object that contains user specified parameters on how the join is performed.</param>
		/// <returns>
		/// An IOrderedSequence that contains elements of type TResult that are obtained by performing a grouped
		/// join on two sequences.
		/// </returns>
		internal static IOrderedSequence<TResult> GroupJoin<T1, T2, TKey, TResult>(
			this IIndexScanner<T1, TKey> scanner,
			IEnumerable<T2> sequence,
			Function<T2, TKey> keySelector,
			JoinOptions<T1, IEnumerable<T2>, TResult> options
			)
		{
			// No null checks: a null scanner raises NotSupportedException from Cast.
			return Cast(scanner).GroupJoin(sequence, keySelector, options);
		}
		#endregion Slave sequence

		#endregion
		/// <summary>
		/// Builds a scanner that appends results from every non-null scanner; it does not merge
		/// duplicate keys or re-sort.
		/// </summary>
		internal static IIndexScanner<T, TKey> Concat<T, TKey>(this IEnumerable<IIndexScanner<T, TKey>> scanners,
			Subindex<T> definition, IndexQuery<T> parentQuery)
		{
			return new ConcatScanner<T, TKey>(scanners, definition, parentQuery);
		}

		// we reverse this dependency -- rather than the FuncIndexScanner class
		// referring to this method, we have this static method refer to the FuncIndexScanner
		// class. Makes a GREAT deal of sense and makes the code easier to work with as well.
		internal static IIndexScanner<T, TKey> MakeScanner<T, TKey>(this Func<IIndexScanner<T, TKey>> scannerSource,
			Subindex<T> definition, IndexQuery<T> parentQuery)
		{
			// Wraps a function that returns a scanner, so the real scanner is looked up only when
			// a query needs it.
			return new FuncIndexScanner<T, TKey>(scannerSource, definition, parentQuery);
		}
	}
}
