/*
 * Adds a key type to index queries. It exposes the typed parent scanner and records the search
 * that produced the query, so Clone can rerun that search on another scanner. GroupByKey throws
 * unless overridden. GroupByUntypedKey wraps the typed result in BoxedGroupingQuery, which passes
 * groups through unchanged and rewrites each order key to work on IndexedGroup<T>.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using C1.LiveLinq.Expressions;
using SmartAssembly.Attributes;

namespace C1.LiveLinq.Indexing.Search
{
	public abstract class IndexQuery<T, TKey> : IndexQuery<T>
	{
		#region Search scanner

		internal abstract IIndexScanner<T, TKey> ParentScanner { get; }

		internal sealed override IIndexScanner<T> GetParentScanner()
		{
			return ParentScanner;
		}

		/// <summary>
		/// The search that made this query, to repeat it among the items of another scanner of
		/// the same index (Clone).
		/// </summary>
		internal Func<IIndexScanner<T, TKey>, IndexQuery<T, TKey>> Search { get; set; }

		internal IndexQuery<T, TKey> SearchedBy(Func<IIndexScanner<T, TKey>, IndexQuery<T, TKey>> search)
		{
			Search = search;
			return this;
		}

		internal override IndexQuery<T> Clone(IIndexScanner<T> scanner)
		{
			// Relies on Search having been set through SearchedBy; the cast needs a scanner whose
			// key type is TKey.
			return Search((IIndexScanner<T, TKey>)scanner);
		}

		#endregion

		#region Grouping
		internal IndexQuery() { }

		internal sealed override bool CanBeGrouped
		{
			get { return Definition.Algorithm.SupportsGroupBy; }
		}

		public virtual GroupingQuery<TKey, T> GroupByKey()
		{
			throw Error.NoImplementation(Definition.Algorithm.SupportsGroupBy);
		}

		public sealed override GroupingQuery<T> GroupByUntypedKey()
		{
			return new BoxedGroupingQuery(GroupByKey());
		}

		sealed class BoxedGroupingQuery : GroupingQuery<T>, IEnumerable
		{
			private readonly GroupingQuery<TKey, T> _source;
			private ResultOrder<IndexedGroup<T>> _order;

			internal override IndexQuery<T> ParentQuery
			{
				get { return _source.ParentQuery; }
			}

			public BoxedGroupingQuery(GroupingQuery<TKey, T> typedQuery)
			{
				_source = typedQuery;
			}

			internal override ResultOrder<IndexedGroup<T>> Order
			{
				get
				{
					// Built once and cached, and left null while the source has no order.
					if (_order == null && _source.Order != null)
					{
						var boxedOrderKeys = new OrderKey<IndexedGroup<T>>[_source.Order.Keys.Count];
						var objIndexedGroupParam = Expression.Parameter(typeof(IndexedGroup<T>), "g");
						var typedIndexedGroup = Expression.Convert(objIndexedGroupParam, typeof(IndexedGroup<TKey, T>));
						for (int i = 0, n = boxedOrderKeys.Length; i < n; i++)
						{
							var keySelector = _source.Order.Keys[i].KeySelector;
							// Example: a key selector x => x.Key over IndexedGroup<TKey, T>
							// becomes g => ((IndexedGroup<TKey, T>)g).Key, so the same ordering
							// applies to the untyped groups.
							var keyOfGroup = keySelector.Body.Replace(keySelector.Parameters[0], typedIndexedGroup);
							boxedOrderKeys[i] = _source.Order.Keys[i].Create(
								Lambda.Function(keyOfGroup, objIndexedGroupParam));
						}
						_order = new ResultOrder<IndexedGroup<T>>(boxedOrderKeys);
					}
					return _order;
				}
			}

			public override IEnumerator<IndexedGroup<T>> GetEnumerator()
			{
				// Each typed group is yielded as it is, since IndexedGroup<TKey, T> derives from
				// IndexedGroup<T>.
				foreach (var group in _source)
					yield return group;
			}

			// explicit, looks cleaner
			IEnumerator IEnumerable.GetEnumerator()
			{
				return GetEnumerator();
			}
		}

		#endregion
	}
}
