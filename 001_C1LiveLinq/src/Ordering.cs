/*
 * Represents an ordered sequence as an ordering operator over a source, which becomes an optimized
 * logical operator only on first use, through enumeration or the index collection. Each ThenBy
 * call returns a new instance holding the existing keys plus one more, so earlier orderings stay
 * unchanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;

using C1.LiveLinq.Expressions;
using C1.LiveLinq.Indexing;
using C1.LiveLinq.Optimization.LogicalOperators;

namespace C1.LiveLinq
{
	public class Ordering<T>:IIndexedSource<T>
	{
		LogicalOperator<T> _optimized;
		internal OrderingOperator<T> Operator
		{
			get;
			set;
		}

		internal LogicalOperator<T> Optimized
		{
			get
			{
				// Optimization runs once per instance; enumeration and Indexes both use this
				// cached result.
				if(_optimized==null)
				{
					_optimized=Operator.Optimize();
				}
				
				return _optimized;
			}
		}

		ScannerCollection<T> IIndexedSource<T>.Indexes
		{
			get
			{
				return Optimized.Indexes;
			}
		}

		internal Ordering(LogicalOperator<T> source,OrderKey<T> key)
		{
			Argument.NotNull(source,"source");
			Argument.NotNull(key,"key");

			Operator=new OrderingOperator<T>(source,key);
		}

		internal Ordering(LogicalOperator<T> source,IEnumerable<OrderKey<T>> keys)
		{
			Argument.NotNull(source,"source");
			Argument.NotNull(keys,"keys");

			Operator=new OrderingOperator<T>(source,keys);
		}

		internal static Ordering<T> Create<TKey>(LogicalOperator<T> source,Expression<Func<T,TKey>> keySelector,bool ascending)
		{
			return new Ordering<T>(source,new OrderKey<T,TKey>(keySelector,ascending));
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public IEnumerator<T> GetEnumerator()
		{
			return Optimized.GetEnumerator();
		}

		internal Ordering<T> ThenBy(OrderKey<T> key)
		{
			Argument.NotNull(key,"key");

			// The keys are copied so the new ordering's key list is independent of this one's, and
			// the new instance optimizes on its own.
			var keys=new List<OrderKey<T>>(Operator.Keys);

			keys.Add(key);

			return new Ordering<T>(Operator.Source,keys);
		}

		internal Ordering<T> ThenBy<TKey>(Function<T,TKey> keySelector,bool ascending)
		{
			Argument.NotNull(keySelector,"keySelector");

			return ThenBy(new OrderKey<T,TKey>(keySelector,ascending));
		}

		internal Ordering<T> ThenBy<TKey>(Expression<Func<T,TKey>> keySelector,bool ascending)
		{
			Argument.NotNull(keySelector,"keySelector");

			return ThenBy<TKey>(keySelector.ToFunc(),ascending);
		}

		/// <summary>
		/// Public ThenBy appends an ascending key and ThenByDescending a descending one, both after
		/// the existing keys.
		/// </summary>
		public Ordering<T> ThenBy<TKey>(Expression<Func<T,TKey>> keySelector)
		{
			return ThenBy(keySelector,true);
		}

		public Ordering<T> ThenByDescending<TKey>(Expression<Func<T,TKey>> keySelector)
		{
			return ThenBy(keySelector,false);
		}
	}
}
