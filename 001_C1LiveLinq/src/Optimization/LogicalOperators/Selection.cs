/*
 * Filters a source sequence by a predicate and decides, when first used, between a plain
 * sequential filter and index-based scans. Compilation walks the predicate tree: comparisons,
 * AndAlso, OrElse, Contains and string StartsWith each try to map onto an index found or created
 * through FindIndex, and whatever cannot be mapped becomes a sequence scan. The resulting plan is
 * cached and rebuilt when the source's index version or the current culture changes, except when
 * the original order must be kept, where one sequence scan is built once. Indexes created for a
 * branch that is then dropped are freed again. The ISelection members let the optimizer read,
 * clone and reorder the selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Reflection;
using C1.LiveLinq.Expressions;
using C1.LiveLinq.Optimization.PhysicalOperators;
using C1.LiveLinq.Indexing;
using C1.LiveLinq.Indexing.Search;


namespace C1.LiveLinq.Optimization.LogicalOperators
{
    internal class Selection<T> : UnaryOperator<T, T>, ISelection
    {
        /// <summary>
        /// Index version and culture seen at the last compile; EnsureCompiled compares them with
        /// the current values to decide whether the cached plan is stale.
        /// </summary>
        private int _indexesVersion;
        /// <summary>
        /// Cached physical plan, null until the first enumeration, GetQuery call or Order read.
        /// </summary>
        private PhysicalOperator<T> _compiled;
        private CultureInfo _lastLocale;
        /// <summary>
        /// Lazily built answer for ISelection.Order; when there are no preferred keys it stays null
        /// and is recomputed on each read.
        /// </summary>
        private OperatorOrder _opOrder;

        public Selection(
            LogicalOperator<T> source,
            Function<T, bool> predicate,
            bool preserveOriginalOrder,
            ResultOrder<T> preferredOrder
            ) : base(OperatorType.Selection, source)
        {
            // The predicate is prepared before Init, and Init rejects a null result.
            Init(ExpressionTools.Prepare(predicate), preferredOrder, preserveOriginalOrder);
        }

        private void Init(Function<T, bool> preparedPredicate, ResultOrder<T> preferredOrder, bool preserveOriginalOrder)
        {
            Argument.NotNull(preparedPredicate, "preparedPredicate");
            Predicate = preparedPredicate;
            PreferredOrder = preferredOrder;
            PreserveOriginalOrder = preserveOriginalOrder;
        }

        public Function<T, bool> Predicate { get; private set; }
        LambdaExpression ISelection.Predicate { get { return Predicate.Expression; } }

        public bool PreserveOriginalOrder { get; private set; }

        public Selection(
            IEnumerable<T> source,
            Expression<Func<T, bool>> predicate,
            bool preserveOriginalOrder,
            ResultOrder<T> preferredOrder
            )
            : base(OperatorType.Selection, source.AsLogicalOperator())
        {
            Init(Lambda.ToFunc(ExpressionTools.Prepare(predicate)), preferredOrder, preserveOriginalOrder);
        }

        /// <summary>
        /// Compiling here rather than in the constructor lets the plan reflect indexes added or
        /// removed after the selection was built.
        /// </summary>
        public override IEnumerator<T> GetEnumerator()
        {
            EnsureCompiled();
            return _compiled.GetEnumerator();
        }

        /// <summary>
        /// An index query exists only when the whole predicate compiled to a single index scan;
        /// sequence scans, unions and other plans give null.
        /// </summary>
        public override IndexQuery<T> GetQuery()
        {
            EnsureCompiled();
            IndexScanOp<T> indexScan = _compiled as IndexScanOp<T>;
            if (indexScan != null)
                return indexScan.GetQuery();
            return null;
        }

        /// <summary>
        /// True when the expression references the lambda parameter, so its value varies per
        /// element; this separates the key side of a comparison from the constant side.
        /// </summary>
        private bool IsParamDependent(Expression e)
        {
            return e.Contains(Predicate.Parameter);
        }

        private QueryOptimizationException IndexingForcerFailed(Expression expr)
        {
            return Hints.ForcedIndexingFailed(expr, Predicate.Expression);
        }

        /// <summary>
        /// A sequence scan means an indexing hint could not be honoured, so a forcing hint throws
        /// here. When the source is already a sequence scan, both predicates are joined with
        /// AndAlso into one scan over its source instead of stacking two filters, which is what
        /// happens when ReadAndAlso re-reads a second conjunct over a first one that fell back to
        /// scanning.
        /// </summary>
        private SequenceScan<T> CreateSequenceScan(IEnumerable<T> source, Expression predicate)
        {
            if (Hints.ContainsIndexingForcer(predicate))
                throw IndexingForcerFailed(predicate);
            SequenceScan<T> otherFilter = source as SequenceScan<T>;
            if (otherFilter != null)
            {
                BinaryExpression combined = Expression.AndAlso(otherFilter._predicate.Body, predicate);
                return new SequenceScan<T>(otherFilter.Source, new Function<T, bool>(combined, Predicate.Parameter));
            }
            return new SequenceScan<T>(source, new Function<T, bool>(predicate, Predicate.Parameter));
        }

        /// <summary>
        /// The scan operators are generic over the key type, which is only known at run time from
        /// the index definition, so the closed type is made by reflection; the arguments are passed
        /// positionally and must match a constructor of that type.
        /// </summary>
        private static IndexScanOp<T> CreatePointOp(IndexSource<T> indexSource, Expression key)
        {
            Type pointOpType = typeof(PointIndexScan<,>).MakeGenericType(typeof(T), indexSource.KeyType);
            return pointOpType.CreateInstance<IndexScanOp<T>>(indexSource, key);
        }

        private static IndexScanOp<T> CreateContainsOp(IndexSource<T> indexSource, Expression values, MethodInfo method, Order order)
        {
            Type containsOpType = typeof(ContainsIndexScan<,>).MakeGenericType(typeof(T), indexSource.KeyType);
            return containsOpType.CreateInstance<IndexScanOp<T>>(indexSource, values, method, order);
        }

        /// <summary>
        /// Direction true selects keys above the limit and false keys below it, as ReadComparison
        /// maps GreaterThan to true and LessThan to false; inclusive decides whether the limit
        /// itself matches.
        /// </summary>
        private static IndexScanOp<T> CreateRayOp(IndexSource<T> indexSource, Expression limit, bool inclusive, bool direction, Order order)
        {
            Type segmentOpType = typeof(RayIndexScan<,>).MakeGenericType(typeof(T), indexSource.KeyType);
            return segmentOpType.CreateInstance<IndexScanOp<T>>(indexSource, limit, inclusive, direction, order);
        }

        private static IndexScanOp<T> CreateSegment(IndexSource<T> indexSource, Expression min, bool minInclusive, Expression max, bool maxInclusive, Order order)
        {
            Type segmentOpType = typeof (SegmentIndexScan<,>).MakeGenericType(typeof (T), indexSource.KeyType);
            return segmentOpType.CreateInstance<IndexScanOp<T>>(indexSource, min, minInclusive, max, maxInclusive, order);
        }

        /// <summary>
        /// The key type comes from the left operand only; ReadOrElse calls this only when both
        /// scans use the same index definition.
        /// </summary>
        private static PhysicalOperator<T> CreateUnion(IndexScanOp<T> left, IndexScanOp<T> right)
        {
            Type unionOpType = typeof(UnionPhysicalOp<,>).MakeGenericType(typeof(T), left.KeyType);
            return unionOpType.CreateInstance<PhysicalOperator<T>>(left, right);
        }

        public ResultOrder<T> PreferredOrder { get; private set; }

        /// <summary>
        /// Maps a conjunct's position to the direction of the preferred-order key at that position.
        /// Example: preferred keys [A ascending, B descending], ordinal 1 gives Descending, ordinal
        /// 2 gives Unordered; a negative ordinal, as ReadOrElse passes, or no preferred order also
        /// gives Unordered.
        /// </summary>
        private Order GetOrder(int orderKeyOrdinal)
        {
            if (PreferredOrder != null && orderKeyOrdinal >= 0 && orderKeyOrdinal < PreferredOrder.Keys.Count)
                return PreferredOrder.Keys[orderKeyOrdinal].Ascending ? C1.LiveLinq.Order.Ascending : C1.LiveLinq.Order.Descending;
            return C1.LiveLinq.Order.Unordered;
        }

        public override ResultOrder<T> Order
        {
            // The result order depends on which plan was chosen, so reading it forces compilation.
            get { EnsureCompiled(); return _compiled.Order; }
        }

        private void EnsureCompiled()
        {
            // Only a sequence scan keeps the source order, so no index plan is tried and the scan
            // is built once without checking index versions.
            if (PreserveOriginalOrder)
            {
                if (_compiled == null)
                    _compiled = CreateSequenceScan(Source, Predicate.Body);
                return;
            }
            
            // Recompiles when indexes were added or removed since the last compile, or when the
            // current culture changed, so the plan matches the present index set and culture.
            if (_compiled == null || Source.Indexes.Version != _indexesVersion || _lastLocale != CultureInfo.CurrentCulture)
            {
                _compiled = Compile();
                _indexesVersion = Source.Indexes.Version;
                _lastLocale = CultureInfo.CurrentCulture;
            }
        }

        private PhysicalOperator<T> Compile()
        {
            // Planning starts from a wrapper of the logical source, with ordinal 0 pointing at the
            // first preferred-order key.
            SourcePhysicalOperator<T> src = new SourcePhysicalOperator<T>(Source);
            return ReadPredicate(src, Predicate.Body, 0);
        }

        private PhysicalOperator<T> ReadPredicate(PhysicalOperator<T> source, Expression expr, int orderKeyOrdinal)
        {
            // The readers are tried in this order; each returns null when the expression has the
            // wrong shape or no usable index, and the final sequence scan never yields null, so a
            // plan is always produced.
            return ReadComparison(source, expr, orderKeyOrdinal)
                   ?? ReadAndAlso(source, expr, orderKeyOrdinal)
                   ?? ReadOrElse(source, expr, orderKeyOrdinal)
                   ?? ReadIn(source, expr, orderKeyOrdinal)
                   ?? ReadStartsWith(source, expr, orderKeyOrdinal)
                   ?? CreateSequenceScan(source, expr);
        }

        private  PhysicalOperator<T> ReadComparison(PhysicalOperator<T> source, Expression expr, int orderKeyOrdinal)
        {
            // Only these five comparisons can become index lookups; NotEqual and all other node
            // types fall through to the other readers.
            if (expr.NodeType != ExpressionType.Equal &&
                expr.NodeType != ExpressionType.GreaterThan &&
                expr.NodeType != ExpressionType.GreaterThanOrEqual &&
                expr.NodeType != ExpressionType.LessThan &&
                expr.NodeType != ExpressionType.LessThanOrEqual)
                return null;

            var comparison = (BinaryExpression) expr;
            ExpressionType comparisonType = expr.NodeType;

            Expression left, right;
            // Normalizes so that left is the element-dependent key and right the per-query value;
            // when both or neither side depends on the element, nothing here can use an index.
            if (IsParamDependent(comparison.Left) && !IsParamDependent(comparison.Right))
            {
                left = comparison.Left;
                right = comparison.Right;
            }
            else if (IsParamDependent(comparison.Right) && !IsParamDependent(comparison.Left))
            {
                left = comparison.Right;
                right = comparison.Left;
                // Swapping operands mirrors the operator, so 5 < x.A becomes x.A > 5; Equal stays
                // as it is.
                switch (comparisonType)
                {
                    case ExpressionType.GreaterThan:
                        comparisonType = ExpressionType.LessThan;
                        break;
                    case ExpressionType.GreaterThanOrEqual:
                        comparisonType = ExpressionType.LessThanOrEqual;
                        break;
                    case ExpressionType.LessThan:
                        comparisonType = ExpressionType.GreaterThan;
                        break;
                    case ExpressionType.LessThanOrEqual:
                        comparisonType = ExpressionType.GreaterThanOrEqual;
                        break;
                }
            }
            else
                return null;

            // unwrap converts
            while (left.NodeType == ExpressionType.Convert || left.NodeType == ExpressionType.ConvertChecked)
            {
                // Conversions without a custom method are stripped so the key matches an index on
                // the underlying member, and the value side is converted to the unwrapped type; a
                // user-defined conversion stops unwrapping because its result is not the indexed
                // key.
                var unary = (UnaryExpression)left;
                if (unary.Method != null)
                    break;
                left = unary.Operand;
                right = right.EnsureType(left.Type);
            }

            // ReadHint removes a hint wrapper from the key through the ref argument and reports
            // it; NotIndexed opts this comparison out of index use.
            IndexingHint hint = Hints.ReadHint(ref left);

            if (hint == IndexingHint.NotIndexed)
                return null;

            // Depending on the hint, FindIndex may create an index; the returned source records
            // that so it can be freed if this plan is dropped.
            IndexSource<T> indexSource = source.FindIndex(left, Hints.IndexShouldBeCreated(hint));
            if (indexSource.IsEmpty)
            {
                // With no index on the key itself, the DateTime.Year pattern is tried; a forcing
                // hint throws only when that also fails.
                PhysicalOperator<T> yearObjective = ReadYearAccess(source, expr, left, comparisonType, right, orderKeyOrdinal);
                if (yearObjective == null && Hints.IsIndexingForcer(hint))
                    throw IndexingForcerFailed(expr);
                return yearObjective;
            }
            // Anything but equality needs range search; without it a forcing hint throws,
            // otherwise null lets the other readers or a sequence scan handle the comparison.
            if (comparisonType != ExpressionType.Equal && !indexSource.Definition.Algorithm.SupportsRangeSearch)
            {
                if (Hints.IsIndexingForcer(hint))
                    throw new QueryOptimizationException(EMOptimization.LogOp_IndexDoesntSupportRangeSearch.InvariantFormat(left, indexSource.Definition.Algorithm));
                return null;
            }
            
            Order order = GetOrder(orderKeyOrdinal);
            // A requested order is dropped when the index algorithm cannot return sorted output.
            if (order != C1.LiveLinq.Order.Unordered && !indexSource.Definition.Algorithm.SupportsOrdering)
                order = C1.LiveLinq.Order.Unordered;
            switch (comparisonType)
            {
                case ExpressionType.Equal:
                    return CreatePointOp(indexSource, right);
                case ExpressionType.GreaterThan:
                    return CreateRayOp(indexSource, right, false, true, order);
                case ExpressionType.GreaterThanOrEqual:
                    return CreateRayOp(indexSource, right, true, true, order);
                case ExpressionType.LessThan:
                    return CreateRayOp(indexSource, right, false, false, order);
                case ExpressionType.LessThanOrEqual:
                    return CreateRayOp(indexSource, right, true, false, order);
                default:
                    throw Error.UnexpectedEnumValue(comparisonType);
            }
        }

        /// <summary>
        /// Rewrites d.Year compared with y into a range on a DateTime index over d: == y becomes
        /// [start of y, start of y+1), &gt; y becomes &gt;= start of y+1, &gt;= y becomes &gt;=
        /// start of y, &lt; y becomes &lt; start of y, and &lt;= y becomes &lt; start of y+1.
        /// </summary>
        private PhysicalOperator<T> ReadYearAccess(PhysicalOperator<T> source, Expression originalExpression, Expression key, ExpressionType comparisonType, Expression year, int orderKeyOrdinal)
        {
            // Only an int member named Year, or its getter, declared on DateTime qualifies; the
            // key then becomes the DateTime expression it is read from.
            if (key.NodeType != ExpressionType.MemberAccess || key.Type != typeof(int))
                return null;

            var memberAccess = (MemberExpression)key;
            if (memberAccess.Member.DeclaringType != typeof(DateTime))
                return null;
            if (memberAccess.Member.Name != "Year" && memberAccess.Member.Name != "get_Year")
                return null;

            key = memberAccess.Expression;

            IndexingHint hint = Hints.ReadHint(ref key);
            if (hint == IndexingHint.NotIndexed)
                return null;

            IndexSource<T> indexSource = source.FindIndex(key, Hints.IndexShouldBeCreated(hint));
            if (indexSource.IsEmpty)
            {
                if (Hints.IsIndexingForcer(hint))
                    throw IndexingForcerFailed(originalExpression);
                return null;
            }
            if (!indexSource.Definition.Algorithm.SupportsRangeSearch)
            {
                if (Hints.IsIndexingForcer(hint))
                    throw new QueryOptimizationException(EMOptimization.LogOp_IndexDoesntSupportRangeSearch.InvariantFormat(key, indexSource.Definition.Algorithm));
                return null;
            }

            Order order = GetOrder(orderKeyOrdinal);

            switch (comparisonType)
            {
                case ExpressionType.Equal:
                    return CreateSegment(indexSource, ExpressionTools.StartOfYear(year), true, ExpressionTools.StartOfNextYear(year), false, order);

                case ExpressionType.GreaterThan:
                    return CreateRayOp(indexSource, ExpressionTools.StartOfNextYear(year), true, true, order);
                case ExpressionType.GreaterThanOrEqual:
                    return CreateRayOp(indexSource, ExpressionTools.StartOfYear(year), true, true, order);
                
                case ExpressionType.LessThan:
                    return CreateRayOp(indexSource, ExpressionTools.StartOfYear(year), false, false, order);
                case ExpressionType.LessThanOrEqual:
                    return CreateRayOp(indexSource, ExpressionTools.StartOfNextYear(year), false, false, order);

                default:
                    throw Error.UnexpectedEnumValue(comparisonType);
            }
        }

        /// <summary>
        /// The left conjunct uses the current order ordinal and the right the next one, so ORDER BY
        /// keys line up with conjuncts. If both sides became index scans that can be intersected,
        /// that plan wins; otherwise the right plan's created indexes are freed and the right
        /// conjunct is re-read with the left plan as its source, so it filters the left plan's
        /// output.
        /// </summary>
        private  PhysicalOperator<T> ReadAndAlso(PhysicalOperator<T> source, Expression expression, int orderKeyOrdinal)
        {
            if (expression.NodeType != ExpressionType.AndAlso)
                return null;
            
            BinaryExpression and = (BinaryExpression) expression;
            PhysicalOperator<T> left = ReadPredicate(source, and.Left, orderKeyOrdinal);
            PhysicalOperator<T> right = ReadPredicate(source, and.Right, orderKeyOrdinal + 1);

            IndexScanOp<T> intersection = left.TryMerge(right, MergeType.Intersection);
            if (intersection != null)
                return intersection;

            right.FreeCreatedIndexes();
            return ReadPredicate(left, and.Right, orderKeyOrdinal + 1);
        }

        /// <summary>
        /// Reads both operands against the same source and applies the merge function; when the
        /// result is null, including when a read or the merge throws, the finally blocks free
        /// indexes created for either side. Returns null on failure.
        /// </summary>
        private PhysicalOperator<T> TryMerge(PhysicalOperator<T> source, BinaryExpression expression, int orderKeyOrdinal, Func<PhysicalOperator<T>, PhysicalOperator<T>, PhysicalOperator<T>> tryMergeFunc)
        {
            PhysicalOperator<T> left, right, union = null;
            
            left = ReadPredicate(source, expression.Left, orderKeyOrdinal); 
            try
            {
                right = ReadPredicate(source, expression.Right, orderKeyOrdinal);
                try
                {
                    return union = tryMergeFunc(left, right);
                }
                finally
                {
                    if (union == null)
                        right.FreeCreatedIndexes();
                }
            }
            finally
            {
                if (union == null)
                    left.FreeCreatedIndexes();
            }
        }

        /// <summary>
        /// First asks the left plan for a native union, keeping the current ordinal. Failing that,
        /// it builds a union operator, but only when both sides are index scans on the same
        /// definition; these are read with ordinal -1, so unordered. Null from both leaves the
        /// whole OrElse to a sequence scan.
        /// </summary>
        private PhysicalOperator<T> ReadOrElse(PhysicalOperator<T> source, Expression expression, int orderKeyOrdinal)
        {
            if (expression.NodeType != ExpressionType.OrElse)
                return null;
            BinaryExpression or = (BinaryExpression)expression;

            PhysicalOperator<T> union;
            union = TryMerge(source, or, orderKeyOrdinal, (left, right) => left.TryMerge(right, MergeType.Union));
            if (union != null)
            {
                return union;
            }
            union = TryMerge(source, or, -1, (left, right) =>
                {
                    IndexScanOp<T> leftOp = left as IndexScanOp<T>;
                    IndexScanOp<T> rightOp = right as IndexScanOp<T>;
                    if (leftOp == null || rightOp == null)
                        return null;
                    if (leftOp.IndexSource.Definition != rightOp.IndexSource.Definition)
                        return null;
                    return CreateUnion(leftOp, rightOp);
                });
            return union;
        }

        private PhysicalOperator<T> ReadStartsWith(PhysicalOperator<T> source, Expression expr, int orderKeyOrdinal)
        {
            // A hint may wrap the call itself and then the string it is called on; each can opt
            // out with NotIndexed.
            IndexingHint hint = Hints.ReadHint(ref expr);
            if (hint == IndexingHint.NotIndexed)
                return null;
            if (expr.NodeType != ExpressionType.Call)
                return null;

            var call = (MethodCallExpression) expr;

            if (call.Method.DeclaringType != typeof(string) || call.Method.Name != "StartsWith")
                return null;

            expr = call.Object;
            hint = Hints.ReadHint(ref expr);
            if (hint == IndexingHint.NotIndexed)
                return null;

            IndexSource<T> indexSource = source.FindIndex(expr, Hints.IndexShouldBeCreated(hint));
            if (indexSource.IsEmpty)
            {
                if (Hints.IsIndexingForcer(hint))
                    throw IndexingForcerFailed(expr);
                return null;
            }
            if (!indexSource.Definition.Algorithm.SupportsStartsWith)
            {
                if (Hints.IsIndexingForcer(hint))
                    throw new QueryOptimizationException(EMOptimization.LogOp_IndexDoesntSupportStartsWith.InvariantFormat(expr, indexSource.Definition.Algorithm));
                return null;
            }
            
            // Check modifiers.
            if (call.Arguments.Count == 2)
            {
                var modifierConstant = (call.Arguments[1] as ConstantExpression);
                if (modifierConstant == null)
                    return null;
                var modifier = (StringComparison) modifierConstant.Value;
                if (modifier != StringComparison.CurrentCulture && (modifier != StringComparison.InvariantCulture || indexSource.Definition.Locale != CultureInfo.InvariantCulture))
                    return null;
            }
            else if (call.Arguments.Count == 3)
                return null;

            // The prefix argument must reduce to a constant string through ToConst.
            return new StartsWithIndexScan<T>(indexSource, call.Arguments[0].ToConst<string>(), GetOrder(orderKeyOrdinal));
        }

        private PhysicalOperator<T> ReadIn(PhysicalOperator<T> source, Expression expression, int orderKeyOrdinal)
        {
            // Any method named Contains is considered, provided the call has one of the two shapes
            // below.
            if (expression.NodeType != ExpressionType.Call)
                return null;
            MethodCallExpression methodCall = (MethodCallExpression)expression;
            if (methodCall.Method.Name != "Contains")
                return null;

            Expression left, right;
            // Instance form collection.Contains(key): the receiver must be an IEnumerable of the
            // key's type, independent of the element, while the argument depends on it.
            if (methodCall.Object != null &&
                methodCall.Arguments.Count == 1 
                && typeof(IEnumerable<>).MakeGenericType(methodCall.Arguments[0].Type).IsAssignableFrom(methodCall.Object.Type)
                && !IsParamDependent(methodCall.Object) && IsParamDependent(methodCall.Arguments[0]))
            {
                left = methodCall.Object;
                right = methodCall.Arguments[0];
            }
            else if (methodCall.Method.IsStatic
                && methodCall.Arguments.Count == 2
                && typeof(IEnumerable<>).MakeGenericType(methodCall.Arguments[1].Type).IsAssignableFrom(methodCall.Arguments[0].Type)
                && !IsParamDependent(methodCall.Arguments[0]) && IsParamDependent(methodCall.Arguments[1]))
            {
                left = methodCall.Arguments[0];
                right = methodCall.Arguments[1];
            }
            else
                return null;

            IndexingHint hint = Hints.ReadHint(ref right);
            if (hint == IndexingHint.NotIndexed)
                return null;

            IndexSource<T> indexSource = source.FindIndex(right, Hints.IndexShouldBeCreated(hint));
            if (indexSource.IsEmpty)
            {
                if (Hints.IsIndexingForcer(hint))
                    throw IndexingForcerFailed(expression);
                return null;
            }

            // The method itself is passed on, so the scan operator can use the call as written.
            return CreateContainsOp(indexSource, left, methodCall.Method, GetOrder(orderKeyOrdinal));
        }

        OperatorOrder ISelection.Order
        {
            get
            {
                // Original when the source order must be kept, null when there are no preferred
                // keys, otherwise the preferred keys wrapped for the optimizer.
                if (_opOrder == null)
                {
                    if (PreserveOriginalOrder)
                        _opOrder = OperatorOrder.Original;
                    else if (PreferredOrder == null || PreferredOrder.Keys.Count == 0)
                        _opOrder = null;
                    else
                        _opOrder = new PreferredOrder(
                            new ReadOnlyCollection<IKeyComponent>(
                                PreferredOrder.Keys.Cast<IKeyComponent>().ToList())
                            );
                }

                return _opOrder;
            }
        }

        bool ISelection.SupportsPreferredOrder
        {
            get { return true; }
        }

        ISelection ISelection.Clone(IOperator source, LambdaExpression predicate)
        {
            // The existing Function is reused when the same lambda instance is passed, so the
            // reference check below can detect an unchanged predicate.
            Function<T, bool> func = predicate == Predicate.Expression ? Predicate : new Function<T, bool>(predicate);

            // Returning this when nothing changed lets callers detect a no-op by reference.
            if (source == Source && func == Predicate)
                return this;

            return new Selection<T>(source as LogicalOperator<T>, func, PreserveOriginalOrder, PreferredOrder);
        }

        ISelection ISelection.ApplyOrder(OperatorOrder order)
        {
            // A null order removes both the preserve flag and any preferred order; this is
            // returned when neither was set.
            if (order == null)
            {
                if (!PreserveOriginalOrder && PreferredOrder == null)
                    return this;
                return new Selection<T>(Source, Predicate, false, null);
            }

            // Original switches to the order-preserving plan and drops any preferred order.
            if (order == OperatorOrder.Original)
            {
                if (PreserveOriginalOrder)
                    return this;
                return new Selection<T>(Source, Predicate, true, null);
            }

            // Any other order is treated as a preferred order and its keys are copied into a
            // ResultOrder; this is returned when it equals the current preferred order.
            PreferredOrder priOrder = order as PreferredOrder;
            var ro = new ResultOrder<T>(priOrder.Keys);
            if (PreferredOrder == ro)
                return this;
            return new Selection<T>(Source, Predicate, false, ro);
        }

        protected override LogicalOperator<T> Clone(LogicalOperator<T> newSource)
        {
            // Keeps the predicate and order settings and only replaces the source.
            Argument.NotNull(newSource, "newSource");
            return new Selection<T>(newSource, Predicate, PreserveOriginalOrder, PreferredOrder);
        }
    }
}
