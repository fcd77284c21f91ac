namespace C1.LiveLinq.Indexing.Search
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;
	using C1.LiveLinq.Expressions;

	/// <summary>
	/// A scanner that wraps a function that can return any scanner on demand.
	/// </summary>
	/// <typeparam name="T">The type of item returned from queries.</typeparam>
	/// <typeparam name="TKey">The search key type used by the index.</typeparam>
	internal sealed class FuncIndexScanner<T, TKey> : ScannerAdapter<T, TKey>
	{
		/// <summary>
		/// Called again by every operation and every enumeration, so the scanner is looked up each
		/// time and may differ between calls; a null result reads as an empty index.
		/// </summary>
		private readonly Func<IIndexScanner<T, TKey>> _scannerSource;

		/// <summary>
		/// Initializes a new instance of the <see cref="FuncIndexScanner&lt;T, TKey&gt;"/> class.
		/// </summary>
		/// <param name="scannerSource">The scanner source.</param>
		/// <param name="definition">The definition.</param>
		public FuncIndexScanner(Func<IIndexScanner<T, TKey>> scannerSource, Subindex<T> definition, IndexQuery<T> parentQuery)
			: base(definition, parentQuery)
		{
			// Not checked for null; a null source fails only when first called.
			_scannerSource = scannerSource;
		}

		#region Search operations
		/// <summary>
		/// Gets the number of unique keys.
		/// </summary>
		public override int KeyCount
		{
			get
			{
				// Only one scanner is fetched per access, so the count matches a single scanner
				// even if the source changes later.
				var scanner = _scannerSource();
				return scanner == null ? 0 : scanner.KeyCount;
			}
		}
		/// <summary>
		/// Determines whether the key exists in the index.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <returns></returns>
		public override bool ContainsKey(TKey key)
		{
			var scanner = _scannerSource();
			return scanner == null ? false : scanner.ContainsKey(key);
		}
		/// <summary>
		/// Gets the keys.
		/// </summary>
		/// <param name="order">The order.</param>
		/// <returns></returns>
		public override IEnumerable<TKey> Keys(Order order)
		{
			// we begin the enumeration by instantiating our scanner function first.
			Func<IEnumerator<TKey>> en = () =>
			{
				var scanner = _scannerSource();
				return scanner == null ? EmptyEnumerator<TKey>.Instance : scanner.Keys(order).GetEnumerator();
			};

			// intentionally NOT a yield return because we want to evaluate the en() function
			// bound above when the user creates the enumerator, not when it's iterated.
			return Sequence.MakeEnumerable(en);
		}


		/// <summary>
		/// Finds all items with the specified hashed key.
		/// </summary>
		/// <param name="querySelector">The query to execute.</param>
		/// <param name="order">The order of the result set.</param>
		/// <returns></returns>
		protected override IndexQuery<T, TKey> Find(Func<IIndexScanner<T, TKey>, IndexQuery<T, TKey>> querySelector, Order order)
		{
			// The scanner is fetched when the query is enumerated, not when Find is called.
			return new FuncSearchQuery(this, querySelector, order);
		}
		#endregion

		#region Join
		/// <summary>
		/// inner should never be null.
		/// </summary>
		/// <typeparam name="T2"></typeparam>
		/// <typeparam name="TResult"></typeparam>
		/// <param name="querySelector"></param>
		/// <param name="options"></param>
		/// <returns></returns>
		protected override IOrderedSequence<TResult> Join<T2, TResult>(
			Func<IIndexScanner<T, TKey>, IEnumerable<TResult>> querySelector,
			JoinOptions<T, T2, TResult> options
			)
		{
			return new FuncJoinQuery<T2, TResult>(this, querySelector, options);
		}
		#endregion

		#region GroupJoin
		protected override IOrderedSequence<TResult> GroupJoin<TResult>(
			Func<IIndexScanner<T, TKey>, IEnumerable<TResult>> querySelector
			)
		{
			return new FuncGroupJoinQuery<TResult>(this, querySelector);
		}
		#endregion

		#region FuncSearchQuery class
		private sealed class FuncSearchQuery : SearchQueryAdapter
		{
			public FuncSearchQuery(FuncIndexScanner<T, TKey> owner, Func<IIndexScanner<T, TKey>, IndexQuery<T, TKey>> querySelector, Order keyOrder)
				: base(owner, querySelector, keyOrder)
			{ }

			public override IEnumerator<T> GetEnumerator()
			{
				var scanner = GetScanner();
				// A null scanner yields no items instead of throwing.
				return scanner == null ? EmptyEnumerator<T>.Instance : _querySelector(scanner).GetEnumerator();
			}

			private IIndexScanner<T, TKey> GetScanner()
			{
				var owner = (FuncIndexScanner<T, TKey>)_owner;
				return owner._scannerSource();
			}

			public override GroupingQuery<TKey, T> GroupByKey()
			{
				return new FuncGroupingQuery(this);
			}

			private class FuncGroupingQuery : GroupingQueryAdapter
			{
				public FuncGroupingQuery(FuncSearchQuery owner) : base(owner)
				{ }

				public override IEnumerator<IndexedGroup<TKey, T>> GetEnumerator()
				{
					var searchQ = (FuncSearchQuery)_owner;
					var scanner = searchQ.GetScanner();
					// One scanner lookup serves the whole grouping, so all groups of one
					// enumeration come from the same scanner.
					return scanner == null ? EmptyEnumerator<IndexedGroup<TKey, T>>.Instance : searchQ._querySelector(scanner).GroupByKey().GetEnumerator();
				}
			}
		}
		#endregion

		#region FuncJoinQuery class
		private sealed class FuncJoinQuery<T2, TResult> : JoinQueryAdapter<T2, TResult>
		{
			public FuncJoinQuery(
				ScannerAdapter<T, TKey> owner,
				Func<IIndexScanner<T, TKey>, IEnumerable<TResult>> querySelector,
				JoinOptions<T, T2, TResult> options
				)
				: base(owner, querySelector, options)
			{ }

			private IIndexScanner<T, TKey> GetScanner()
			{
				var owner = (FuncIndexScanner<T, TKey>)_owner;
				return owner._scannerSource();
			}

			public override IEnumerator<TResult> GetEnumerator()
			{
				var scanner = GetScanner();
				// A null scanner gives an empty join; each new enumerator fetches the scanner
				// anew.
				return scanner == null ? EmptyEnumerator<TResult>.Instance : _querySelector(scanner).GetEnumerator();
			}
		}
		#endregion

		#region FuncGroupJoinQuery class
		private sealed class FuncGroupJoinQuery<TResult> : GroupJoinQueryAdapter<TResult>
		{
			public FuncGroupJoinQuery(
				ScannerAdapter<T, TKey> owner,
				Func<IIndexScanner<T, TKey>, IEnumerable<TResult>> querySelector
				)
				: base(owner, querySelector)
			{ }

			private IIndexScanner<T, TKey> GetScanner()
			{
				var owner = (FuncIndexScanner<T, TKey>)_owner;
				return owner._scannerSource();
			}

			public override IEnumerator<TResult> GetEnumerator()
			{
				var scanner = GetScanner();
				// A null scanner gives an empty group join.
				return scanner == null ? EmptyEnumerator<TResult>.Instance : _querySelector(scanner).GetEnumerator();
			}
		}
		#endregion
	}
}
