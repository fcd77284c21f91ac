/*
 * Shared base for join operators that match outer and inner items on equal keys of type TKey. Each
 * side is a Side struct holding a source operator and a prepared key selector, and Compile turns
 * it into a CompiledJoinSide, attaching an index from the source when the selector's hint allows
 * and the index's algorithm can serve a join. Sides also remember the source's index version, so a
 * change in available indexes can be detected, and can buffer and sort their source with a
 * comparer given earlier through PrepareForSorting.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using C1.LiveLinq.Expressions;
using C1.LiveLinq.Indexing;
using C1.LiveLinq.Indexing.Search;

namespace C1.LiveLinq.Optimization.LogicalOperators
{
    internal abstract class EquiJoinBase<TOuter, TInner, TKey, TResult>
        : LogicalOperator<TResult>, IJoin
    {
        /// <summary>
        /// Side is a struct, so the Outer and Inner properties return copies; Optimize,
        /// UpdateIndexesVersion and PrepareForSorting must be called on these fields for their
        /// changes to last.
        /// </summary>
        internal Side<TOuter> _outer;
        internal Side<TInner> _inner;

        public Side<TOuter> Outer { get { return _outer; } }

        public Side<TInner> Inner { get { return _inner; } }

        public abstract IBinaryOperator Clone(IOperator outer, IOperator inner);

        IOperator IBinaryOperator.Outer { get { return _outer.Source; } }

        LambdaExpression IJoin.OuterKeySelector { get { return _outer.KeySelector.Expression; } }

        IOperator IBinaryOperator.Inner { get { return _inner.Source; } }

        LambdaExpression IJoin.InnerKeySelector { get { return _inner.KeySelector.Expression; } }

        public abstract IJoin ApplyKeyOrder(Order keyOrder);

        LambdaExpression IJoin.ResultSelector { get { return GetResultSelector(); } }

        public abstract LambdaExpression GetResultSelector();

        public Order KeyOrder { get; private set; }

        internal virtual Function<TResult, TOuter> OuterInvertedResultSelector
        {
            get { return null; }
        }

        internal virtual Function<TResult, TInner> InnerInvertedResultSelector
        {
            get { return null; }
        }

        protected EquiJoinBase(OperatorType opType, Side<TOuter> outer, Side<TInner> inner,
            Order keyOrder)
            : base(opType)
        {
            // Both sides need a source and a key selector; a default Side fails here.
            Argument.ThrowIf(!outer.IsValid, "outer");
            Argument.ThrowIf(!inner.IsValid, "inner");
            _outer = outer;
            _inner = inner;
            KeyOrder = keyOrder;
        }

        private static IndexingHint GetHint<T>(ref Expression<Func<T, TKey>> keySelector)
        {
            var body = keySelector.Body;
            var hint = Hints.ReadHint(ref body);
            // ReadHint may strip a hint from the body through ref, and only then is a new lambda
            // built, reusing the original parameter so the body's references to it stay bound.
            if (body != keySelector.Body)
            {
                keySelector = Expression.Lambda<Func<T, TKey>>(body, keySelector.Parameters[0]);
            }
            return hint;
        }

        private static IIndexScanner<T, TKey> FindIndex<T>(LogicalOperator<T> source,
            ref Function<T, TKey> keySelector)
        {
            var expr = keySelector.Expression;
            var hint = GetHint(ref expr);
            if (expr != keySelector.Expression)
            {
                keySelector = expr.ToFunc<T, TKey>();
            }

            if (hint == IndexingHint.NotIndexed)
            {
                return null;
            }

            // A missing index is created only when the hint asks for one and the collection
            // accepts new indexes; with a forcing hint, finding none is an error instead of
            // falling back to no index.
            var index = source.Indexes.Find(keySelector,
                Hints.IndexShouldBeCreated(hint) && source.Indexes.CanAdd);
            if (index == null && Hints.IsIndexingForcer(hint))
            {
                throw Hints.ForcedIndexingFailed(keySelector.Expression, null);
            }
            return index;
        }

        bool IJoin.SupportsOrdering { get { return true; } }

        public struct Side<T>
        {
            internal int _indexesVersion;
            private IComparer<T> _itemByKeyComparer;

            public LogicalOperator<T> Source { get; private set; }

            public Function<T, TKey> KeySelector { get; private set; }

            internal Side(LogicalOperator<T> source, Function<T, TKey> keySelector) : this()
            {
                Source = source;
                KeySelector = keySelector.Prepare();
                // -1 marks that no version was recorded yet, so HaveIndexesChanged is true until
                // UpdateIndexesVersion runs, unless Version itself is -1.
                _indexesVersion = -1;
            }

            internal CompiledJoinSide<T> Compile()
            {
                var compiled = new CompiledJoinSide<T>
                {
                    Source = Source,
                };
                // A property cannot be passed by ref, so this local receives the hint-free
                // selector from FindIndex, and it, not KeySelector, goes into the compiled side.
                var keySelector = KeySelector;
                compiled.Index = FindIndex(Source, ref keySelector);

                if (compiled.Index != null)
                {
                    var sourceAlgoritm = compiled.Index.Definition.Algorithm;
                    // The index is dropped when its algorithm cannot serve joins, or, for string
                    // keys, when the index's Locale differs from the current culture.
                    if (!sourceAlgoritm.SupportsJoin ||
                        (KeySelector.Expression.Body.Type == typeof(string) &&
                        !object.Equals(compiled.Index.Definition.Locale, System.Globalization.CultureInfo.CurrentCulture)))
                    {
                        compiled.Index = null;
                    }
                }

                compiled.KeySelector = keySelector;
                return compiled;
            }

            internal bool HaveIndexesChanged
            {
                get { return _indexesVersion != Source.Indexes.Version; }
            }

            internal void UpdateIndexesVersion()
            {
                _indexesVersion = Source.Indexes.Version;
            }

            public bool IsValid
            {
                get { return Source != null && KeySelector != null; }
            }

            internal bool Optimize()
            {
                var source = Source;
                // An ordering directly on top of the source is removed before optimizing; true is
                // returned only when the result is a different instance from the old Source.
                if (source.OpType == OperatorType.Ordering)
                {
                    var ordering = source as OrderingOperator<T>;
                    source = ordering.Source;
                }
                source = source.Optimize();
                if (Source == source)
                {
                    return false;
                }
                Source = source;
                return true;
            }

            internal void PrepareForSorting(IComparer<T> comparer)
            {
                _itemByKeyComparer = comparer;
            }

            internal void ToSortedArray(out T[] array, out int count)
            {
                var buffer = new Buffer<T>(Source);
                // Uses the comparer stored by PrepareForSorting; the buffer's Count is returned
                // next to its Items array.
                buffer.Sort(_itemByKeyComparer);
                array = buffer.Items;
                count = buffer.Count;
            }
        }

        internal struct CompiledJoinSide<T>
        {
            public Function<T, TKey> KeySelector;
            public IIndexScanner<T, TKey> Index;
            public IEnumerable<T> Source;
        }
    }
}
