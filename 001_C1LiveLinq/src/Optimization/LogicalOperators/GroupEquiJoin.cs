/*
 * Implements a grouped equi-join whose execution strategy is chosen lazily, on first enumeration
 * or Order access, and chosen again whenever either side's indexes change or the current culture
 * differs from the last compile. Compile checks which sides expose an index. With none it uses
 * LINQ's GroupJoin, or a cached merge join when a key order is requested. With one or two it
 * delegates to an index's GroupJoin. The result's order is captured alongside it, and Clone and
 * ApplyKeyOrder create new instances only when sources or key order differ.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

using C1.LiveLinq.Expressions;
using C1.LiveLinq.Indexing;
using C1.LiveLinq.Indexing.Search;
using C1.LiveLinq.Comparers;

namespace C1.LiveLinq.Optimization.LogicalOperators
{
	internal sealed class GroupEquiJoin<TOuter,TInner,TKey,TResult>:EquiJoinBase<TOuter,TInner,TKey,TResult>
	{
		public Function<TOuter,IEnumerable<TInner>,TResult> ResultSelector
		{
			get;
			private set;
		}

		public override LambdaExpression GetResultSelector()
		{
			return ResultSelector.Expression;
		}

		/// <summary>
		/// Cached copy of the result selector with its two parameters swapped, used when the inner
		/// side's index drives the join and so supplies the group before the outer element.
		/// </summary>
		Function<IEnumerable<TInner>,TOuter,TResult> _reversedResultSelector;

		Function<IEnumerable<TInner>,TOuter,TResult> ReversedResultSelector
		{
			get
			{
				if(_reversedResultSelector==null)
				{
					_reversedResultSelector=ResultSelector.AsReversed();
				}
				return _reversedResultSelector;
			}
		}

		/// <summary>
		/// The separate flag caches the inverted selector even when it comes back null, so
		/// inversion is attempted only once.
		/// </summary>
		Function<TResult,TOuter> _outerInvertedResultSelector;
		bool _outerInvertedResultSelectorComputed;

		internal override Function<TResult,TOuter> OuterInvertedResultSelector
		{
			get
			{
				if(!_outerInvertedResultSelectorComputed)
				{
					_outerInvertedResultSelector=ResultSelector.InvertParameter1();
					_outerInvertedResultSelectorComputed=true;
				}
				return _outerInvertedResultSelector;
			}
		}

		public GroupEquiJoin(IEnumerable<TOuter> outer,IEnumerable<TInner> inner,Expression<Func<TOuter,TKey>> outerKeySelector,Expression<Func<TInner,TKey>> innerKeySelector,Expression<Func<TOuter,IEnumerable<TInner>,TResult>> resultSelector,Order keyOrder):this(Argument.ArgNotNull(outer,"outer").AsLogicalOperator(),Argument.ArgNotNull(inner,"inner").AsLogicalOperator(),Argument.ArgNotNull(outerKeySelector,"outerKeySelector").ToFunc(),Argument.ArgNotNull(innerKeySelector,"innerKeySelector").ToFunc(),Argument.ArgNotNull(resultSelector,"resultSelector").ToFunc(),keyOrder)
		{
		}

		public GroupEquiJoin(LogicalOperator<TOuter> outer,LogicalOperator<TInner> inner,Function<TOuter,TKey> outerKeySelector,Function<TInner,TKey> innerKeySelector,Function<TOuter,IEnumerable<TInner>,TResult> resultSelector,Order keyOrder):base(OperatorType.Join,new Side<TOuter>(Argument.ArgNotNull(outer,"outer"),Argument.ArgNotNull(outerKeySelector,"outerKeySelector")),new Side<TInner>(Argument.ArgNotNull(inner,"inner"),Argument.ArgNotNull(innerKeySelector,"innerKeySelector")),keyOrder)
		{
			Argument.NotNull(resultSelector,"resultSelector");

			ResultSelector=resultSelector;
		}

		internal GroupEquiJoin(Side<TOuter> outer,Side<TInner> inner,Function<TOuter,IEnumerable<TInner>,TResult> resultSelector,Order keyOrder):base(OperatorType.Join,outer,inner,keyOrder)
		{
			ResultSelector=resultSelector;
		}

		IEnumerable<TResult> _compiled;
		IEnumerable<TResult> _rbGroupJoin;
		CultureInfo _lastLocale;
		ResultOrder<TResult> _order;

		public override ResultOrder<TResult> Order
		{
			get
			{
				EnsureCompiled();
				return _order;
			}
		}

		public override IEnumerator<TResult> GetEnumerator()
		{
			EnsureCompiled();
			return _compiled.GetEnumerator();
		}

		void EnsureCompiled()
		{
			// Recompile when nothing is compiled yet, when either side's index version moved since
			// the last compile, or when the culture changed, since key comparison can depend on
			// culture. Versions and culture are recorded only after Compile returns.
			if(_compiled==null || _outer.HaveIndexesChanged || _inner.HaveIndexesChanged || _lastLocale!=CultureInfo.CurrentCulture)
			{
				_compiled=Compile();
				_outer.UpdateIndexesVersion();
				_inner.UpdateIndexesVersion();
				_lastLocale=CultureInfo.CurrentCulture;
			}
		}

		IEnumerable<TResult> Compile()
		{
			// Reset so that a strategy with no known order leaves Order null instead of keeping
			// the previous plan's order.
			_order=null;

			var outer=_outer.Compile();
			var inner=_inner.Compile();

			IEnumerable<TResult> result;

			if(outer.Index==null)
			{
				if(inner.Index==null)
				{
					// Neither side is indexed: without a requested key order plain LINQ GroupJoin
					// is enough, and _order stays null.
					if(KeyOrder==C1.LiveLinq.Order.Unordered)
					{
						return Enumerable.GroupJoin(outer.Source,inner.Source,outer.KeySelector.AsDelegate(),inner.KeySelector.AsDelegate(),ResultSelector.AsDelegate());
					}
					else
					{
						_order=ResultOrder<TResult>.OfEquiJoin<IEnumerable<TInner>,TOuter,TResult,TKey>(KeyOrder,_outer.KeySelector,null,ResultSelector);

						// The merge join is built once and reused on later compiles; its comparer
						// comes from the outer key expression and the culture current at that
						// first build.
						if(_rbGroupJoin==null)
						{
							var comparer=_outer.KeySelector.Expression.CreateKeyComparer(true,CultureInfo.CurrentCulture);

							_rbGroupJoin=
								Algorithms.RBGroupMergeJoin(
									_outer.Source,
									_inner.Source,
									_outer.KeySelector.AsDelegate(),
									_inner.KeySelector.AsDelegate(),
									comparer,
									KeyOrder==C1.LiveLinq.Order.Ascending,
									ResultSelector.AsDelegate());
						}

						return _rbGroupJoin;
					}
				}
				else
				{
					// Only the inner side is indexed, so the inner index drives the join over the
					// outer source; the reversed selector takes the group first, matching the
					// options' type arguments.
					var options=new JoinOptions<IEnumerable<TInner>,TOuter,TResult>(
						ReversedResultSelector,
						KeyOrder);

					result=inner.Index.GroupJoin(
						outer.Source,
						outer.KeySelector,
						options);
				}
			}
			else
			{
				var options=new JoinOptions<TOuter,IEnumerable<TInner>,TResult>(
					ResultSelector,
					JoinOperator.Equal,
					KeyOrder);

				// The outer index drives the join; when the inner side also has an index, the two
				// indexes are joined directly instead of scanning the inner source.
				if(inner.Index==null)
				{
					result=outer.Index.GroupJoin(
						inner.Source,
						inner.KeySelector,
						options);
				}
				else
				{
					result=outer.Index.GroupJoin(
						inner.Index,
						options);
				}
			}

			// Index-based results may carry their own order; any other result leaves _order null.
			var ordered=result as IOrderedSequence<TResult>;
			
			if(ordered!=null)
			{
				_order=ordered.Order;
			}

			return result;
		}

		public override IBinaryOperator Clone(IOperator outer,IOperator inner)
		{
			// Sources are compared by reference; when both are unchanged the existing instance,
			// with its compiled state, is reused.
			var ro=Outer;

			if(ro.Source==outer)
			{
				var ri=Inner;

				if(ri.Source==inner)
				{
					return this;
				}
			}

			return new GroupEquiJoin<TOuter,TInner,TKey,TResult>(
				outer as LogicalOperator<TOuter>,
				inner as LogicalOperator<TInner>,
				Outer.KeySelector,
				Inner.KeySelector,
				ResultSelector,
				KeyOrder);
		}

		public override IJoin ApplyKeyOrder(Order keyOrder)
		{
			// The same key order returns this; otherwise a new join shares the same sides and
			// selector but starts uncompiled.
			if(keyOrder==KeyOrder)
			{
				return this;
			}
			else
			{
				return new GroupEquiJoin<TOuter,TInner,TKey,TResult>(_outer,_inner,ResultSelector,keyOrder);
			}
		}
	}
}
