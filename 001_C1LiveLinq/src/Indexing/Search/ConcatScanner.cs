namespace C1.LiveLinq.Indexing.Search
{
	#region Using directives
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using C1.LiveLinq;
	#endregion

	/// <summary>
	/// An implementation of IIndexScanner that combines results from a IIndexScanner.	
	/// </summary>
	/// <typeparam name="T">The type of elements to search.</typeparam>
	/// <typeparam name="TKey">The type of keys in the index.</typeparam>
	internal sealed class ConcatScanner<T, TKey> : ScannerAdapter<T, TKey>
	{
		/// <summary>
		/// The filtered sequence is lazy, so every operation below re-enumerates the source given
		/// to the constructor and sees its current contents; nulls are skipped each time.
		/// </summary>
		private readonly IEnumerable<IIndexScanner<T, TKey>> _scanners;

		/// <summary>
		/// Initializes a new instance of the <see cref="ConcatScanner&lt;T, TKey&gt;"/> class.
		/// </summary>
		/// <param name="scanners">A list of scanners.</param>
		/// <param name="definition">The definition of this subindex.</param>
		public ConcatScanner(IEnumerable<IIndexScanner<T, TKey>> scanners, Subindex<T> definition, IndexQuery<T> parentQuery) : base(definition, parentQuery)
		{
			Argument.NotNull(scanners, "scanners");
			// Filtering here means no method below has to test a scanner for null.
			_scanners = scanners.Where(s => s != null);
		}

		#region Search operations
		/// <summary>
		/// Gets the number of unique keys.
		/// </summary>
		public override int KeyCount
		{
			get
			{
				// don't call the base class method, because we're evaluating the keys
				// using a different method.
				int count = 0;
				// Keys are summed, not merged, so a key present in two scanners counts twice; with
				// scanners holding 3 and 4 keys the result is 7 even if they share one.
				foreach (IIndexScanner<T, TKey> scanner in _scanners)
					count += scanner.KeyCount;
				return count;
			}
		}

		/// <summary>
		/// Determines whether the key exists in the index.
		/// </summary>
		/// <param name="key">The key to search for in the index.</param>
		/// <returns>true or false.</returns>
		public override bool ContainsKey(TKey key)
		{
			// Stops at the first scanner that has the key, so later scanners are never asked.
			foreach (IIndexScanner<T, TKey> scanner in _scanners)
				if (scanner.ContainsKey(key))
					return true;
			return false;
		}

		/// <summary>
		/// Returns a collection of keys in the index.
		/// </summary>
		/// <param name="order">The ordering to use for keys.</param>
		/// <returns>The keys in the index.</returns>
		public override IEnumerable<TKey> Keys(Order order)
		{
			// Each scanner's keys come out in the requested order, but the whole is only ordered
			// per scanner: keys from the second scanner start again from its lowest (or highest)
			// key.
			foreach (IIndexScanner<T, TKey> scanner in _scanners)
				foreach (TKey key in scanner.Keys(order))
					yield return key;
		}

		/// <summary>
		/// Finds all elements in the index with the specified ordering.
		/// </summary>
		/// <param name="querySelector">A callback called for each of the source scanners
		/// function.</param>
		/// <param name="order">The ordering of the results.</param>
		/// <returns>An IndexQuery object for the search.</returns>
		protected override IndexQuery<T, TKey> Find(Func<IIndexScanner<T, TKey>, IndexQuery<T, TKey>> querySelector, Order order)
		{
			// The query runs querySelector against every source scanner when it is enumerated, not
			// here.
			return new ConcatSearchQuery(this, querySelector, order);
		}
		#endregion

		#region Join
		protected override IOrderedSequence<TResult> Join<T2, TResult>(
			Func<IIndexScanner<T, TKey>, IEnumerable<TResult>> querySelector,
			JoinOptions<T, T2, TResult> options
			)
		{
			return new ConcatJoinQuery<T2, TResult>(this, querySelector, options);
		}
		#endregion

		#region GroupJoin
		protected override IOrderedSequence<TResult> GroupJoin<TResult>(
			Func<IIndexScanner<T, TKey>, IEnumerable<TResult>> querySelector)
		{
			return new ConcatGroupJoinQuery<TResult>(this, querySelector);
		}
		#endregion

		#region Search adapter class
		/// <summary>
		/// Search results from each source scanner, read one after another in the order of
		/// _scanners.
		/// </summary>
		private sealed class ConcatSearchQuery : SearchQueryAdapter
		{
			public override IIndexScanner<T, TKey2> Subindex<TKey2>(Subindex<T, TKey2> definition)
			{
				Argument.NotNull(definition, "definition");
				// A subindex of another definition cannot be resolved through the source scanners,
				// so it is rejected instead of yielding a mismatched scanner.
				if (definition.Parent != Definition)
					throw new ArgumentException(EMIndexing.ForeignSubindex);
				// The new scanner is built over the same source scanners, narrowed to the
				// subindex, so a further Find still spreads across all of them.
				return new ConcatScanner<T, TKey2>(FindSubindexes(definition), definition, this);
			}
			/// <summary>
			/// Lazy: querySelector and Subindex run for each source scanner only as the result is
			/// enumerated, and again on every enumeration.
			/// </summary>
			private IEnumerable<IIndexScanner<T, TKey2>> FindSubindexes<TKey2>(Subindex<T, TKey2> definition)
			{
				var owner = (ConcatScanner<T, TKey>)_owner;
				foreach (var scan in owner._scanners)
				{
					var q = _querySelector(scan);
					yield return q.Subindex(definition);
				}
			}

			public override IEnumerator<T> GetEnumerator()
			{
				var owner = (ConcatScanner<T, TKey>)_owner;
				foreach (var scan in owner._scanners)
				{
					// The owner's list already drops nulls, so this test never fires for it.
					if (scan == null)
						continue;
					foreach (T item in _querySelector(scan))
						yield return item;
				}
			}

			public ConcatSearchQuery(ConcatScanner<T, TKey> owner, Func<IIndexScanner<T, TKey>, IndexQuery<T, TKey>> querySelector, Order keyOrder)
				: base(owner, querySelector, keyOrder)
			{ }

			public override GroupingQuery<TKey, T> GroupByKey()
			{
				return new GroupByQuery(this);
			}

			private class GroupByQuery : GroupingQueryAdapter
			{
				public GroupByQuery(SearchQueryAdapter owner) : base(owner)
				{ }

				public override IEnumerator<IndexedGroup<TKey, T>> GetEnumerator()
				{
					var searchQ = (ConcatSearchQuery)_owner;
					var concatScanner = (ConcatScanner<T, TKey>)searchQ._owner;
					// Groups are not merged across scanners: a key found in two scanners yields
					// two groups with the same key.
					foreach (var scanner in concatScanner._scanners)
					{
						// iterate over groups from the scanner; this split-merge logic is exactly the same
						// logic that is frequently applied to searching--partioned by unique key.
						foreach (IndexedGroup<TKey, T> group in searchQ._querySelector(scanner).GroupByKey())
						{
							yield return group;
						}
					}
				}
			}
		}
		#endregion

		#region ConcatScanner.JoinQuery class
		private sealed class ConcatJoinQuery<T2, TResult> : JoinQueryAdapter<T2, TResult>
		{
			public ConcatJoinQuery(
				ConcatScanner<T, TKey> owner,
				Func<IIndexScanner<T, TKey>, IEnumerable<TResult>> querySelector,
				JoinOptions<T, T2, TResult> options
				) : base(owner, querySelector, options)
			{
			}

			public override IEnumerator<TResult> GetEnumerator()
			{
				var owner = (ConcatScanner<T, TKey>)_owner;
				foreach (var scanner in owner._scanners)
				{
					// Results of each source scanner are appended in turn, so the overall key
					// order holds only within one scanner.
					foreach (TResult item in _querySelector(scanner))
						yield return item;
				}
			}
		}
		#endregion

		#region ConcatScanner.GroupJoinQuery class
		private sealed class ConcatGroupJoinQuery<TResult> : GroupJoinQueryAdapter<TResult>
		{
			public ConcatGroupJoinQuery(ConcatScanner<T, TKey> owner, Func<IIndexScanner<T, TKey>, IEnumerable<TResult>> querySelector)
				: base(owner, querySelector)
			{
			}

			public override IEnumerator<TResult> GetEnumerator()
			{
				var owner = (ConcatScanner<T, TKey>)_owner;
				foreach (var scanner in owner._scanners)
				{
					// As with the join, the group join of each source scanner is appended, so one
					// outer key can produce results from several scanners.
					foreach (TResult item in _querySelector(scanner))
						yield return item;
				}
			}
		}
		#endregion
	}
}
