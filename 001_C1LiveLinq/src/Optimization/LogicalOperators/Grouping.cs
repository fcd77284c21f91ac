/*
 * Groups source items by a key that is assembled from one or more key components. Each component
 * is a selector from a source item to a subkey, with an order and an indexing hint. Construction
 * moves ordered components ahead of unordered ones and reorders the key builder's parameters to
 * match. It then claims each component, composes the full key selector, and builds the comparer
 * and result order. Enumeration is compiled lazily into a cached sequence and rebuilt when the
 * culture or the source's index version changes. It tries the source's own index query chain
 * first, then indexes looked up per key, then plain LINQ grouping or an ordered
 * Algorithms.RBGroupBy pass.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;
using C1.LiveLinq.Comparers;
using C1.LiveLinq.Expressions;
using C1.LiveLinq.Indexing;
using C1.LiveLinq.Indexing.Search;


namespace C1.LiveLinq.Optimization.LogicalOperators
{
    /// <summary>
    /// Logical operator for Group By and Group By (with element selector) expression.
    /// </summary>
    /// <typeparam name="TSource">Type of source elements.</typeparam>
    /// <typeparam name="TKey">Type of group key.</typeparam>
    /// <typeparam name="TElement">Type of elements in group. </typeparam>
    internal class Grouping<TSource, TKey, TElement>
        : UnaryOperator<IGrouping<TKey, TElement>, TSource>, IGrouping
    {
        /// <summary>
        /// One part of a group key: a selector lambda, its order and the indexing hint read from
        /// the selector body. Two components are equal when their order, hint and selector
        /// structure match, with parameters compared by position, so components built from
        /// different lambda instances of the same shape compare equal.
        /// </summary>
        public abstract class KeyComponent : IEquatable<KeyComponent>, IKeyComponent
        {
            internal KeyComponent(LambdaExpression keySelector, Order order)
            {
                Expression newSelector = keySelector.Body;
                // ReadHint may replace newSelector through its ref parameter. When it does, a new
                // lambda is built over the same first parameter, so KeySelector holds the body
                // that ReadHint returned. Otherwise the caller's lambda instance is kept.
                Hint = Hints.ReadHint(ref newSelector);
                if (newSelector == keySelector.Body)
                    KeySelector = keySelector;
                else KeySelector = Expression.Lambda(newSelector, keySelector.Parameters[0]);

                Order = order;
            }

            /// <summary>
            /// Set by the Grouping constructors. The main constructor throws when it meets a
            /// component whose owner is already set, so a component instance is claimed by a single
            /// grouping.
            /// </summary>
            internal Grouping<TSource, TKey, TElement> _owner;

            /// <summary>
            /// The main constructor checks this type against the key builder parameter type and
            /// compares it with string to detect string keys.
            /// </summary>
            internal Type KeyType
            { get { return KeySelector.Body.Type; } }

            public Order Order { get; set; }
            internal IndexingHint Hint { get; private set; }

            public LambdaExpression KeySelector { get; private set; }

            /// <summary>
            /// Lambda from the whole TKey to this component's subkey. InitKeyComparer sets it from
            /// Lambda.Invert, and it is set only when the grouping has an ordered key.
            /// ToGroupOrderKey and CreateKeyComparer read it, so they must not run before it is
            /// set.
            /// </summary>
            internal abstract LambdaExpression InvertedKeyBuider { get; set; }
            internal abstract IIndexScanner<TSource> FindIndex(IIndexedSource<TSource> source);
            internal abstract OrderKey<IGrouping<TKey, TElement>> ToGroupOrderKey();
            internal abstract OrderKey<TSource> ToSourceOrderKey();
            internal abstract IComparer<TKey> CreateKeyComparer();
            internal abstract KeyComponent Clone(LambdaExpression keySelector, Order newOrder);

            #region equatable
            public bool Equals(KeyComponent other)
            {
                if (ReferenceEquals(null, other))
                    return false;
                if (ReferenceEquals(this, other))
                    return true;

                // Equality uses the same three values that GetHashCode combines, which keeps the
                // two consistent for dictionary keys such as the one in UsingIndex.
                return other.Order == Order
                    && other.Hint == Hint
                    && KeySelector.DeepEquals(other.KeySelector, ExpressionComparisonOptions.ParametersByIndex);
            }

            public override bool Equals(object other)
            {
                if (ReferenceEquals(null, other))
                    return false;
                if (ReferenceEquals(this, other))
                    return true;

                var b = other as KeyComponent;
                if (b == null)
                    return false;

                return Equals(b);
            }

            public override int GetHashCode()
            {
                int hash = KeySelector.DeepGetHashCode(ExpressionComparisonOptions.ParametersByIndex);
                // Each step multiplies by 397 and xors in the next part, so order and hint change
                // the hash even when the selectors are equal.
                hash = hash * 397 ^ Order.GetHashCode();
                hash = hash * 397 ^ Hint.GetHashCode();
                return hash;
            }

            public static bool operator ==(KeyComponent left, KeyComponent right)
            {
                return Object.Equals(left, right);
            }

            public static bool operator !=(KeyComponent left, KeyComponent right)
            {
                return !Object.Equals(left, right);
            }
            #endregion

            public bool Ascending
            { get { return Order == Order.Ascending; } }

            public override string ToString()
            {
                if (_toString == null)
                    _toString = ToString(false);
                return _toString;
            }

            public string ToString(bool forXml)
            {
                var result = new StringBuilder();
                result.Append(forXml
                    ? KeySelector.ToXmlFriendlyString()
                    : KeySelector.ToString());
                if (Order == Order.Ascending)
                    result.Append(" asc");
                else if (Order == Order.Descending)
                    result.Append(" desc");
                return result.ToString();
            }

            private string _toString;

            /// <summary>
            /// Builds KeyComponent&lt;TSubkey&gt; by reflection when the subkey type is known only
            /// at run time, as in ParseKeyComponent. The nested generic type needs the three outer
            /// type arguments before the subkey type. The (LambdaExpression, Order) constructor is
            /// the one invoked.
            /// </summary>
            internal static KeyComponent Create(Type keyType, LambdaExpression keySelector, Order order)
            {
                Type type = typeof(KeyComponent<>).MakeGenericType(typeof(TSource), typeof(TKey), typeof(TElement), keyType);
                return Activator.CreateInstance(type, keySelector, order) as KeyComponent;
            }

            /// <summary>
            /// Keeps the same selector and changes only the order.
            /// </summary>
            internal KeyComponent Clone(Order newOrder)
            {
                return Clone(KeySelector, newOrder);
            }

            public abstract object ToOrderKey();

            IKeyComponent IKeyComponent.Clone(LambdaExpression keySelector, Order order)
            {
                return Clone(keySelector, order);
            }
        }

        /// <summary>
        /// Typed component. Its KeySelector hides the base lambda property and carries the compiled
        /// Function form of the same selector.
        /// </summary>
        public class KeyComponent<TSubkey> : KeyComponent
        {
            private Function<TKey, TSubkey> _invertedKeyBuider;

            internal override LambdaExpression InvertedKeyBuider
            {
                get { return _invertedKeyBuider.Expression; }
                set { _invertedKeyBuider = new Function<TKey, TSubkey>(value); }
            }

            public Function<TSource, TSubkey> KeySelector { get; private set; }

            /// <summary>
            /// The base constructor may have rebuilt the lambda after reading the hint. In that
            /// case the typed function is rebuilt from the base lambda, so the typed and untyped
            /// selectors always describe the same expression.
            /// </summary>
            public KeyComponent(Function<TSource, TSubkey> keySelector, Order order)
                : base(Lambda.AsLambdaSafe<TSource, TSubkey>(keySelector, "keySelector"), order)
            {
                if (keySelector.Expression == base.KeySelector)
                    KeySelector = keySelector;
                else KeySelector = new Function<TSource, TSubkey>(base.KeySelector);
            }

            public KeyComponent(LambdaExpression keySelector, Order order)
                : this(new Function<TSource, TSubkey>(keySelector), order)
            { }

            /// <summary>
            /// Looks up an index on the source whose key is this selector. A missing index returns
            /// null, or throws when the hint demands an index. A found index throws when a
            /// demanding hint meets an algorithm without group-by support, when an ordered
            /// component meets an algorithm without ordering support, or when a string key meets an
            /// index whose locale differs from the current culture.
            /// </summary>
            internal override IIndexScanner<TSource> FindIndex(IIndexedSource<TSource> source)
            {
                var result = source.Indexes.Find<TSubkey>(KeySelector.Expression);
                if (result == null && Hints.IndexShouldBeCreated(Hint))
                    throw Hints.ForcedIndexingFailed(KeySelector.Expression);

                if (result != null)
                {
                    if (!result.Definition.Algorithm.SupportsGroupBy && Hints.IndexShouldBeCreated(Hint))
                        throw new QueryOptimizationException(
                            EMOptimization.LogOp_IndexDoesntSupportGroupBy.InvariantFormat(this, result.Definition.Algorithm));
                    if (Order != Order.Unordered && !result.Definition.Algorithm.SupportsOrdering)
                        throw new QueryOptimizationException(
                            EMOptimization.LogOp_IndexDoesntSupportOrdering.InvariantFormat(this, result.Definition.Algorithm));
                    if (KeySelector.Expression.Body.Type == typeof (string)
                        && !object.Equals(result.Definition.Locale, CultureInfo.CurrentCulture) )
                        throw new QueryOptimizationException(
                            EMOptimization.FindIndex_InvalidLocale.InvariantFormat(result.Definition));
                }
                return result;
            }

            /// <summary>
            /// Builds the order key over groups by putting g.Key in place of the inverted builder's
            /// parameter. For instance, an inverted builder t =&gt; t.B yields g =&gt; g.Key.B.
            /// Ascending is true only for Order.Ascending.
            /// </summary>
            internal override OrderKey<IGrouping<TKey, TElement>> ToGroupOrderKey()
            {
                var keyBuilderLambda = InvertedKeyBuider as Expression<Func<TKey, TSubkey>>;
                var keyParam = Expression.Parameter(typeof(IGrouping<TKey, TElement>), "g");
                var keyExpr = Expression.Property(keyParam, iGroupingKeyProperty);

                var replaced = keyBuilderLambda.Body.Replace(
                    keyBuilderLambda.Parameters[0], keyExpr);

                var lambda = new Function<IGrouping<TKey, TElement>, TSubkey>(replaced, keyParam);

                return new OrderKey<IGrouping<TKey, TElement>, TSubkey>(lambda, Order == Order.Ascending);
            }

            internal override OrderKey<TSource> ToSourceOrderKey()
            {
                return new OrderKey<TSource, TSubkey>(KeySelector, Order == Order.Ascending);
            }

            /// <summary>
            /// The comparer orders whole keys by this component's subkey. It is descending only for
            /// Order.Descending, so unordered components compare ascending. It captures the current
            /// culture, which is why a culture change forces UpdateKeyComparer.
            /// </summary>
            internal override IComparer<TKey> CreateKeyComparer()
            {
                return _invertedKeyBuider.CreateItemComparer(Order != Order.Descending, CultureInfo.CurrentCulture);
            }

            /// <summary>
            /// When given the same selector instance, the existing Function is reused instead of
            /// being rebuilt from the lambda.
            /// </summary>
            internal override KeyComponent Clone(LambdaExpression keySelector, Order newOrder)
            {
                Function<TSource, TSubkey> function;
                if (keySelector == KeySelector.Expression)
                    function = KeySelector;
                else function = new Function<TSource, TSubkey>(keySelector);

                return new KeyComponent<TSubkey>(function, newOrder);
            }

            public override object ToOrderKey()
            {
                return new OrderKey<TSource, TSubkey>(KeySelector, Order == Order.Ascending);
            }
        }

        #region public access

        /// <summary>
        /// Maps each source item to the element stored in its group. An identity selector lets
        /// ProjectGroups reuse index query content directly.
        /// </summary>
        public Function<TSource, TElement> ElementSelector { get; private set; }

        LambdaExpression IGrouping.ElementSelector
        {
            get{return ElementSelector.Expression;}
        }

        /// <summary>
        /// Returns this grouping unchanged only when the source is the same and keys is the very
        /// adapter that Keys returned. Anything else builds a new grouping, casting every key to
        /// KeyComponent.
        /// </summary>
        public IGrouping Clone(IOperator source, IEnumerable<IKeyComponent> keys, LambdaExpression keyBuilder)
        {
            if (source == Source && keys == _untypedKeys)
                return this;
            else
                return new Grouping<TSource, TKey, TElement>(source as LogicalOperator<TSource>,
                    keys.Cast<KeyComponent>(), keyBuilder, ElementSelector);
        }
        #endregion

        #region private fields

        /// <summary>
        /// Full key selector from a source item to TKey. InitKeySelector builds it by inlining
        /// every component selector into the key builder.
        /// </summary>
        public Function<TSource, TKey> KeySelector { get; private set; }

        /// <summary>
        /// Ordered components come first, and position i lines up with KeyBuilder.Parameters[i].
        /// OrderKeyComponents sets up this alignment, and the comparer, order and mapping code rely
        /// on it.
        /// </summary>
        public ReadOnlyCollection<KeyComponent> KeyComponents { get; private set; }

        public LambdaExpression KeyBuilder { get; private set; }

        /// <summary>
        /// Created on first access and then kept. Clone compares against this same instance to
        /// detect unchanged keys.
        /// </summary>
        public IList<IKeyComponent> Keys
        {
            get
            {
                if (_untypedKeys == null)
                {
                    _untypedKeys = new Collections.ListAdapter<IKeyComponent>(KeyComponents);
                }
                return _untypedKeys;
            }
        }

        private IList<IKeyComponent> _untypedKeys;

        public override ResultOrder<IGrouping<TKey, TElement>> Order
        {
            get { return _order; }
        }

        /// <summary>
        /// True when at least one component has an order. Only then are the inverted builders,
        /// comparers and result order built.
        /// </summary>
        public bool OrderSpecified
        {
            get { return _orderedKeyCount > 0; }
        }

        #endregion

        /// <summary>
        /// Copy constructor used by Clone(newSource). Components are cloned and claimed by the new
        /// grouping, and computed state is copied instead of recomputed. Comparers are refreshed
        /// only when the original was built under a different CultureInfo instance.
        /// </summary>
        public Grouping(LogicalOperator<TSource> source, Grouping<TSource, TKey, TElement> other)
            : base(OperatorType.Grouping, source)
        {
            Argument.NotNull(other, "other");
            KeyComponents = new ReadOnlyCollection<KeyComponent>(
                other.KeyComponents.Select(k => ObjectCloning.Clone(k)).ToArray());
            foreach (var keyComponent in KeyComponents)
                keyComponent._owner = this;
            _keyBuilderIsIdentityFunction = other._keyBuilderIsIdentityFunction;
            _indexingSuppressedCompletely = other._indexingSuppressedCompletely;
            _orderedKeyCount = other._orderedKeyCount;
            _firstKeyWithIndexingForcer = other._firstKeyWithIndexingForcer;
            _haveStringKeys = other._haveStringKeys;
            ElementSelector = other.ElementSelector;
            KeySelector = other.KeySelector;
            KeyBuilder = other.KeyBuilder;
            _keyComparer = other._keyComparer;
            _order = other._order;
            _keyComparer = other._keyComparer;
            // A clone built under a different culture refreshes its comparers. The clone then
            // records the current culture as its own.
            if ( !ReferenceEquals(other._lastLocale, CultureInfo.CurrentCulture) )
                UpdateKeyComparer();
            _lastLocale = CultureInfo.CurrentCulture;
        }

        /// <summary>
        /// Order of steps matters. KeyBuilder is set before OrderKeyComponents because that method
        /// reorders its parameters. InitKeyBuilder checks the parameter count, which keeps the loop
        /// index valid for KeyComponents. InitOrder reads the inverted builders that
        /// InitKeyComparer sets.
        /// </summary>
        public Grouping(LogicalOperator<TSource> source,
            IEnumerable<KeyComponent> keyComponents, LambdaExpression keyBuilder, Function<TSource, TElement> elementSelector)
            : base(OperatorType.Grouping, source)
        {
            Argument.NotNull(keyComponents, "keyComponents");
            Argument.NotNull(keyBuilder, "keyBuilder");
            Argument.NotNull(elementSelector, "elementSelector");

            KeyBuilder = keyBuilder;
            ElementSelector = elementSelector;

            KeyComponents = new ReadOnlyCollection<KeyComponent>(OrderKeyComponents(keyComponents));

            InitKeyBuilder();

            // Indexing starts out as suppressed, and any component whose hint is not NotIndexed
            // clears the flag. _firstKeyWithIndexingForcer keeps the position of the first
            // component that forces indexing, or -1 when none does.
            _indexingSuppressedCompletely = true;
            _firstKeyWithIndexingForcer = -1;
            for (int i = 0; i < KeyBuilder.Parameters.Count; i++)
            {
                var keyComponent = KeyComponents[i];

                if (keyComponent._owner != null)
                    throw new InvalidOperationException(
                        EMOptimization.Grouping_ForeignGroupKey.InvariantFormat(keyComponent));
                keyComponent._owner = this;

                // The key builder parameter at position i must accept component i's subkey type. A
                // builder parameter typed object, for instance, accepts any subkey.
                if (!KeyBuilder.Parameters[i].Type.IsAssignableFrom(keyComponent.KeyType))
                    throw new ArgumentException(
                        EMOptimization.Grouping_InvalidKeyBuilderParameterType.InvariantFormat(
                            KeyBuilder.Parameters[i], keyComponent.KeySelector), "keyBuilder");

                if (keyComponent.KeyType == typeof (string))
                    _haveStringKeys = true;

                if (Hints.IsIndexingForcer(keyComponent.Hint) && _firstKeyWithIndexingForcer == -1)
                    _firstKeyWithIndexingForcer = i;
                if (keyComponent.Hint != IndexingHint.NotIndexed)
                    _indexingSuppressedCompletely = false;
            }

            InitKeySelector();
            InitKeyComparer();
            InitOrder();
        }

        /// <summary>
        /// Single-key form. The identity key builder makes TKey the subkey itself.
        /// </summary>
        public Grouping(LogicalOperator<TSource> source,
            KeyComponent<TKey> key, Function<TSource, TElement> elementSelector)
            : this(source, new[] { key }, IdentityFunction<TKey>.Function.Expression, elementSelector)
        { }

        public Grouping(LogicalOperator<TSource> source,
            Function<TSource, TKey> keySelector, Order keyOrder, Function<TSource, TElement> elementSelector)
            : this(source, new KeyComponent<TKey>(keySelector, keyOrder), elementSelector)
        { }

        /// <summary>
        /// With no order given, the key is unordered, so enumeration falls back to LINQ GroupBy
        /// when no index applies.
        /// </summary>
        public Grouping(LogicalOperator<TSource> source,
            Function<TSource, TKey> keySelector, Function<TSource, TElement> elementSelector)
            : this(source, keySelector, C1.LiveLinq.Order.Unordered, elementSelector)
        { }

        /// <summary>
        /// Splits a composite selector into components. For example, x =&gt; new { A = x.P, B = x.Q
        /// } gives the components x =&gt; x.P and x =&gt; x.Q, both unordered, plus the key builder
        /// (k1, k2) =&gt; new { A = k1, B = k2 }.
        /// </summary>
        public static Grouping<TSource, TKey, TElement> CreateFromCompositeKey(LogicalOperator<TSource> source,
            Function<TSource, TKey> keySelector, Function<TSource, TElement> elementSelector)
        {
            Argument.NotNull(source, "source");
            Argument.NotNull(keySelector, "keySelector");
            Argument.NotNull(elementSelector, "elementSelector");
            var keyComponents = new List<KeyComponent>();
            var queryParameters = new List<ParameterExpression>();
            var body = ParseKeyComponent(keySelector.Parameter, keySelector.Body, keyComponents, queryParameters);
            var keyBuilder = Expression.Lambda(body, queryParameters.ToArray());
            return new Grouping<TSource, TKey, TElement>(source, keyComponents, keyBuilder, elementSelector);
        }

        #region initialization and verification of ordering - and comparer-related members

        /// <summary>
        /// Runs after a culture change. It replaces the comparers of string-keyed components and
        /// leaves the others unchanged. A composite comparer has its sub-comparer array updated in
        /// place, with entry i matching KeyComponents[i] because InitKeyComparer built them in
        /// component order.
        /// </summary>
        private void UpdateKeyComparer()
        {
            // Call only after source changed
            if (!OrderSpecified)
                return;

            var compositeComparer = _keyComparer as ComparerExtensions.CompositeComparer<TKey>;
            if (compositeComparer == null)
                _keyComparer = UpdateKeyComparer(_keyComparer, KeyComponents[0]);
            else
            {
                for (int i = 0; i < compositeComparer._subComparers.Length; i++)
                    compositeComparer._subComparers[i] = UpdateKeyComparer(compositeComparer._subComparers[i], KeyComponents[i]);
            }
            _lastLocale = CultureInfo.CurrentCulture;
        }

        /// <summary>
        /// Non-string keys keep their comparer, because only string comparison depends on the
        /// culture. A string key gets a fresh comparer under the current culture.
        /// </summary>
        private static IComparer<TKey> UpdateKeyComparer(IComparer<TKey> comparer, KeyComponent keyComponent)
        {
            // Types other than string, or indexes with different locales, shouldn't happen in ordered grouping, but let's
            // double-check to preclude any unforeseen issues.
            if (keyComponent.KeyType != typeof (string))
                return comparer;
            return keyComponent.CreateKeyComparer();
        }

        /// <summary>
        /// Every component gets an inverted builder and a comparer, even the unordered ones, which
        /// compare ascending. A key builder that cannot be inverted at some position throws. One
        /// component uses its comparer directly, and several are combined in a CompositeComparer.
        /// </summary>
        private void InitKeyComparer()
        {
            // Need to call only once for the first time a comparer changes. Following updates are possible via UpdateKeyComparer.

            if (!OrderSpecified)
                return;

            // InitKeyComparer is called after InitKeyBuilder().
            var comparers = new IComparer<TKey>[KeyComponents.Count];
            for (int i = 0; i < KeyComponents.Count; i++)
            {
                var component = KeyComponents[i];
                component.InvertedKeyBuider = Lambda.Invert(KeyBuilder, i);
                if (component.InvertedKeyBuider == null)
                    throw new ArgumentException(
                        EMOptimization.Grouping_KeyIsNotInvertable
                            .InvariantFormat(component, KeyBuilder));
                comparers[i] = component.CreateKeyComparer();
            }

            if (comparers.Length == 1)
                _keyComparer = comparers[0];
            else _keyComparer = new ComparerExtensions.CompositeComparer<TKey>(comparers);
            _lastLocale = CultureInfo.CurrentCulture;
        }

        /// <summary>
        /// Inlines every component selector into the key builder over one new parameter x. With the
        /// builder (k1, k2) =&gt; new { A = k1, B = k2 } and the selectors x =&gt; x.P and x =&gt;
        /// x.Q, the result is x =&gt; new { A = x.P, B = x.Q }. Parameters that are not builder
        /// parameters are left as they are.
        /// </summary>
        private void InitKeySelector()
        {
            var keySelectorParam = Expression.Parameter(typeof(TSource), "x");
            var body = KeyBuilder.Body.Replace(
                exp => exp.NodeType == ExpressionType.Parameter,
                exp =>
                {
                    int i = KeyBuilder.Parameters.IndexOf(exp as ParameterExpression);
                    if (i == -1)
                        return exp;
                    return KeyComponents[i].KeySelector.ExtractBody(keySelectorParam);
                });
            KeySelector = new Function<TSource, TKey>(body, keySelectorParam);
        }

        /// <summary>
        /// The builder must have exactly one parameter per component, and its body must be
        /// assignable to TKey. With more than one parameter, the body must be a constructor call.
        /// </summary>
        private void InitKeyBuilder()
        {
            if (KeyBuilder.Parameters.Count != KeyComponents.Count)
                throw new ArgumentException(
                    EMOptimization.Grouping_InvalidKeyBuilderParameterCount, "keyBuilder");

            if (!typeof (TKey).IsAssignableFrom(KeyBuilder.Body.Type))
                throw new ArgumentException(EMOptimization.Grouping_InvalidKeyBuilderBodyType);

            // Identity means one parameter and a body that is that same parameter object. In that
            // case GenerateKeyBuilder reads the group key directly.
            _keyBuilderIsIdentityFunction = KeyBuilder.Parameters.Count == 1
                && ReferenceEquals(KeyBuilder.Body, KeyBuilder.Parameters[0]);

            if (KeyBuilder.Parameters.Count > 1)
            {
                var @new = KeyBuilder.Body as NewExpression;
                if (@new == null)
                    throw new NotSupportedException(
                        EMOptimization.Grouping_InvalidCompositeKeyBuilderBody);
            }
        }

        /// <summary>
        /// Moves ordered components ahead of unordered ones, swapping the key builder parameters in
        /// step. Trace with the orders [U1, A, U2, D]: i=1 swaps positions 1 and 0, giving [A, U1,
        /// U2, D]; i=3 swaps 3 and 1, giving [A, D, U2, U1]. Ordered components keep their relative
        /// order, while unordered ones may be permuted. This method also counts _orderedKeyCount.
        /// </summary>
        private IList<KeyComponent> OrderKeyComponents(IEnumerable<KeyComponent> keyComponents)
        {
            var result = new List<KeyComponent>(keyComponents);
            if (result.Count == 0)
                throw new ArgumentException(
                    EMOptimization.Grouping_KeyCollectionIsEmpty, "keyComponents");

            var parameters = KeyBuilder.Parameters.ToArray();

            int firstUnordered = -1;
            for (int i = 0; i < result.Count; i++)
            {
                var item = result[i];
                if (item == null)
                    throw new ArgumentException(
                        EMOptimization.Grouping_KeyCollectionContainsNull, "keyComponents");

                if (item.Order == C1.LiveLinq.Order.Unordered)
                {
                    if (firstUnordered == -1)
                        firstUnordered = i;
                    continue;
                }

                _orderedKeyCount++;

                if (firstUnordered == -1)
                    continue;

                result.Swap(i, firstUnordered);
                parameters.Swap(i, firstUnordered);
                firstUnordered++;
            }

            // Rebuilding the lambda with the same body and reordered parameters keeps its meaning,
            // because the body refers to parameter objects and not to positions.
            if (_orderedKeyCount > 0)
                KeyBuilder = Expression.Lambda(KeyBuilder.Body, parameters);

            return result;
        }

        /// <summary>
        /// The result order covers only the leading ordered components. It is null when there are
        /// none, and null is what Order then returns.
        /// </summary>
        private void InitOrder()
        {
            if (_orderedKeyCount == 0)
            {
                _order = null;
                return;
            }

            var orderKeys = new OrderKey<IGrouping<TKey, TElement>>[_orderedKeyCount];
            for (int i = 0; i < _orderedKeyCount; i++)
            {
                orderKeys[i] = KeyComponents[i].ToGroupOrderKey();
            }
            _order = new ResultOrder<IGrouping<TKey, TElement>>(orderKeys);
        }

        #endregion

        #region Keys parsing

        /// <summary>
        /// Recurses into constructor calls that carry Members, such as anonymous types, and
        /// flattens nested ones into a single parameter list. Any other expression becomes a leaf.
        /// Each leaf adds an unordered component and a parameter named k1, k2 and so on, by count,
        /// and the parameter takes the leaf's place in the rebuilt body.
        /// </summary>
        static Expression ParseKeyComponent(ParameterExpression keySelectorParam,
            Expression key, ICollection<KeyComponent> keyComponents, ICollection<ParameterExpression> parameters)
        {
            if (key is NewExpression && ((NewExpression)key).Members != null)
            {
                var newMembersKey = (NewExpression)key;
                var newMemberArgs = new Expression[newMembersKey.Members.Count];
                for (int i = 0; i < newMembersKey.Arguments.Count; i++)
                    newMemberArgs[i] = ParseKeyComponent(
                        keySelectorParam, newMembersKey.Arguments[i],
                        keyComponents, parameters);
                // The rebuilt constructor call uses the type's first public constructor, with the
                // parsed arguments and the original members.
                var ctors = key.Type.GetConstructors();
                return Expression.New(ctors[0], newMemberArgs, newMembersKey.Members);
            }
            else
            {
                var lambda = Lambda.Function(key, new[] { keySelectorParam });
                keyComponents.Add(KeyComponent.Create(key.Type, lambda, C1.LiveLinq.Order.Unordered));

                const int maxTupleArity = 20;
                if (parameters.Count > maxTupleArity)
                    throw new NotSupportedException(
                          "Grouping has more than {0} keys".InvariantFormat(maxTupleArity));

                var name = "k{0}".InvariantFormat(parameters.Count + 1);
                var param = Expression.Parameter(key.Type, name);

                parameters.Add(param);
                return param;
            }
        }

        #endregion

        #region enumeration (straightforward and query-related)

        /// <summary>
        /// Returns enumerator over source data using straightforward implementation.
        /// </summary>
        /// <returns>Enumerator over source data.</returns>
        public override IEnumerator<IGrouping<TKey, TElement>> GetEnumerator()
        {
            EnsureCompiled();
            return _compiled.GetEnumerator();
        }

        /// <summary>
        /// Recompiles when nothing is cached yet, when the current culture is a different
        /// CultureInfo instance from the last one, or, unless indexing is suppressed, when the
        /// source's index version changed. The first strategy that does not return null wins.
        /// </summary>
        private void EnsureCompiled()
        {
            bool unoptimized = _compiled == null
                || !ReferenceEquals(_lastLocale, CultureInfo.CurrentCulture)
                || (!_indexingSuppressedCompletely && Source.Indexes.Version != _indexesVersion);

            if (!unoptimized)
                return;

            // String-key comparers are refreshed before the strategies run, so the ordered
            // fallback sorts under the current culture.
            if (_haveStringKeys && !ReferenceEquals(_lastLocale, CultureInfo.CurrentCulture))
                UpdateKeyComparer();

            _compiled = UsingSourceQuery() ?? UsingIndex() ?? WithoutOptimization();
            _indexesVersion = Source.Indexes.Version;
            _lastLocale = CultureInfo.CurrentCulture;
        }

        /// <summary>
        /// Reuses the chain of index queries the source already is. The stack holds the root query
        /// on top and the source query at the bottom. Levels are popped from the root while each
        /// level groups by an unmatched-so-far component that its algorithm supports. Every
        /// component must be matched, or null is returned. Unpopped deeper levels are later
        /// reapplied inside each group.
        /// </summary>
        private IEnumerable<IGrouping<TKey, TElement>> UsingSourceQuery()
        {
            if (_indexingSuppressedCompletely)
                return null;
            var query = Source.GetQuery();
            if (query == null)
                return null;

            var queries = BuildQueryStack(query);
            if (queries == null)
                return null;

            // Maps structurally equal selectors, with parameters compared by position, to their
            // component and position. A source index built from an equal lambda instance still
            // matches.
            var keyToSourceMap = new Dictionary<LambdaExpression, IndexedGroupKey>(
                new ExpressionEqualityComparer(ExpressionComparisonOptions.ParametersByIndex));
            for (var keyIndex = 0; keyIndex < KeyComponents.Count; keyIndex++)
                keyToSourceMap[KeyComponents[keyIndex].KeySelector] = new IndexedGroupKey { Key = KeyComponents[keyIndex], Index = keyIndex };

            var usedKeys = new List<KeyComponent>();
            IndexQuery<TSource> queryWithGrouping = null;

            var keyQueriesMapping = new int[KeyComponents.Count];
            {
                int queryIndex = 0;
                while (queries.Count > 0)
                {
                    query = queries.Peek();

                    IndexedGroupKey groupKey;
                    if (!query.Definition.Algorithm.SupportsGroupBy
                        || !keyToSourceMap.TryGetValue(query.Definition.KeySelector, out groupKey)
                        || groupKey.Key.Order != C1.LiveLinq.Order.Unordered && !query.Definition.Algorithm.SupportsOrdering)
                    {
                        break;
                    }

                    // An ordered position must be matched by its own component. The query's order
                    // must also have a key at that position with the same direction, or matching
                    // stops.
                    bool isQueryOrdered = KeyComponents[queryIndex].Order != C1.LiveLinq.Order.Unordered;
                    if (isQueryOrdered && (queryIndex != groupKey.Index ||
                                           query.Order == null ||
                                           queryIndex >= query.Order.Keys.Count ||
                                           query.Order.Keys[queryIndex].Ascending != KeyComponents[queryIndex].Ascending))
                    {
                        break;
                    }

                    queries.Pop();
                    // Records which chain level produced component groupKey.Index.
                    // GenerateKeyBuilder turns this into the ancestor level when reading the key.
                    keyQueriesMapping[groupKey.Index] = queryIndex;
                    queryWithGrouping = query;
                    queryIndex++;

                    usedKeys.Add(groupKey.Key);
                }

                if (usedKeys.Count != KeyComponents.Count)
                    return null;

                // Groups through the deepest matched query. The levels still on the stack become
                // cloners for the group contents.
                var groupingQuery = queryWithGrouping.GroupByUntypedKey();
                return AdaptGroups(groupingQuery, queries, keyQueriesMapping);
            }
        }

        /// <summary>
        /// Walks ParentQuery upward, pushing each level, so the outermost ancestor ends on top for
        /// popping first.
        /// </summary>
        private static Stack<IndexQuery<TSource>> BuildQueryStack(IndexQuery<TSource> query)
        {
            var result = new Stack<IndexQuery<TSource>>();
            result.Push(query);
            while (query.ParentQuery != null)
            {
                query = query.ParentQuery;
                if (query == null)
                    return null;
                result.Push(query);
            }
            return result;
        }

        /// <summary>
        /// Non-public generic method of IndexedGroup. GenerateKeyBuilder closes it over each subkey
        /// type and calls it with the ancestor level to read that level's key.
        /// </summary>
        private static readonly MethodInfo _methodGetAncestorKey = typeof(IndexedGroup<TSource>).GetMethod(
                "GetAncestorKey", BindingFlags.NonPublic | BindingFlags.Instance);

        /// <summary>
        /// Compiles a new key builder for this mapping on each compilation of the grouping. A null
        /// cloners value means no per-group reapplication.
        /// </summary>
        private IEnumerable<IGrouping<TKey, TElement>> AdaptGroups(IEnumerable<IndexedGroup<TSource>> groups,
            IEnumerable<IndexQuery<TSource>> cloners, int[] keyToQueryMap)
        {
            Expression<Func<IndexedGroup<TSource>, TKey>> lambda = GenerateKeyBuilder(keyToQueryMap);
            return ProjectGroups(groups, cloners == null ? null : cloners.ToArray(), lambda.Compile());
        }

        /// <summary>
        /// Lazy iterator. For each index group it builds the key and reapplies every cloner, by
        /// taking a subindex of the current content and cloning the query onto it. It then projects
        /// the elements unless the selector is identity. When cloners were applied, groups left
        /// empty are skipped.
        /// </summary>
        private IEnumerable<IGrouping<TKey, TElement>> ProjectGroups(IEnumerable<IndexedGroup<TSource>> groups,
            IndexQuery<TSource>[] cloners, Func<IndexedGroup<TSource>, TKey> keyBuilder)
        {
            bool skipElementSelection = ElementSelector.IsIdentityFunction();
            foreach (var group in groups)
            {
                var key = keyBuilder(group);

                IndexQuery<TSource> content = group;
                if (cloners != null)
                {
                    for (int i = 0; i < cloners.Length; i++)
                    {
                        var subindex = cloners[i].Definition as Subindex<TSource>;

                        var scanner = content.Subindex(subindex);
                        content = cloners[i].Clone(scanner);
                    }
                }

                IEnumerable<TElement> typedContent;
                if (skipElementSelection)
                    typedContent = content as IndexQuery<TElement>; // cast of iterator doesn't throw an exceptions, only IndexOutOfRange is possible
                else typedContent = content.Select(ElementSelector.AsDelegate()); // projected to a new type, so never throws
                            
                if (cloners == null || content.Any())
                    yield return new GroupWithCaching(key,  typedContent);
            }
        }

        /// <summary>
        /// For an identity builder, the group is cast to IndexedGroup&lt;subkey, TSource&gt; and
        /// its Key is read. Otherwise each component reads GetAncestorKey at the level
        /// mappingLength - 1 - mapping[i]. With three components, one mapped to query 0 reads level
        /// 2, and one mapped to query 2 reads level 0.
        /// </summary>
        private Expression<Func<IndexedGroup<TSource>, TKey>> GenerateKeyBuilder(int[] keyQueriesMapping)
        {
            var param = Expression.Parameter(typeof (IndexedGroup<TSource>), "g");
            Expression body;
            if (_keyBuilderIsIdentityFunction)
            {
                Expression replaced = param;
                if (replaced.Type.IsOfGenericType(typeof (IndexedGroup<>)))
                {
                    var concreteType = typeof (IndexedGroup<,>)
                        .MakeGenericType(KeyComponents[0].KeyType, typeof(TSource));
                    replaced = Expression.Convert(replaced, concreteType);
                }
                // The groups read here are of source items, whatever the element selector makes.
                body = Expression.Property(replaced, typeof(IGrouping<,>)
                    .MakeGenericType(KeyComponents[0].KeyType, typeof(TSource)).GetProperty("Key"));
            }
            else
            {
                var parameters = new Expression[KeyComponents.Count];
                for (int i = 0; i < parameters.Length; i++)
                {
                    var t = KeyComponents[i].KeySelector.Body.Type;
                    var queryLevel = keyQueriesMapping.Length - 1 - keyQueriesMapping[i];
                    parameters[i] = Expression.Call(param, _methodGetAncestorKey.MakeGenericMethod(t),
                        Expression.Constant(queryLevel));
                }

                body = GenerateKeyBuilderBody(parameters);
            }

            return Lambda.Function<IndexedGroup<TSource>, TKey>(body, param);
        }

        /// <summary>
        /// Substitutes each key builder parameter with the matching expression in parameters, found
        /// by its position in KeyBuilder.Parameters. Other parameter nodes stay as they are.
        /// </summary>
        private Expression GenerateKeyBuilderBody(Expression[] parameters)
        {
            if (_keyBuilderIsIdentityFunction)
                return parameters[0];

            return KeyBuilder.Body.Replace(exp => exp.NodeType == ExpressionType.Parameter,
                p => 
                {
                    var parameterIndex = KeyBuilder.Parameters.IndexOf(p as ParameterExpression);
                    if (parameterIndex == -1)
                        return p;
                    return parameters[parameterIndex]; 
                });
        }

        /// <summary>
        /// Group handed to callers: a fixed key plus elements read through the sequence that
        /// WithCaching returns for the supplied content.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay(@"\{ Key = {Key} \}")]
        private class GroupWithCaching : IGrouping<TKey, TElement>
        {
            public GroupWithCaching(TKey key, IEnumerable<TElement> seq)
            {
                _seq = seq.WithCaching();
                _key = key;
            }

            internal readonly IEnumerable<TElement> _seq;
            private readonly TKey _key;

            public TKey Key
            { get { return _key; } }

            IEnumerator IEnumerable.GetEnumerator()
            { return GetEnumerator(); }

            public IEnumerator<TElement> GetEnumerator()
            { return _seq.GetEnumerator(); }
        }

        /// <summary>
        /// Pairs a component with its position in KeyComponents, so UsingSourceQuery can check
        /// ordered positions and fill the mapping.
        /// </summary>
        private struct IndexedGroupKey
        {
            public KeyComponent Key;
            public int Index;
        }

        /// <summary>
        /// Key property of IGrouping&lt;TKey, TElement&gt;. ToGroupOrderKey uses it to build g.Key.
        /// </summary>
        private static readonly PropertyInfo iGroupingKeyProperty = typeof(IGrouping<TKey, TElement>).GetProperty("Key",
            BindingFlags.Instance | BindingFlags.Public | BindingFlags.ExactBinding);

        /// <summary>
        /// Builds an index chain from the source's indexes. Each ordered component needs an index
        /// at its own position, and any miss returns null, because queryWithGrouping is reset at
        /// the start of every step. Unordered components are then taken in whatever order an index
        /// exists on the current narrowed source. Each found index narrows the source for the next
        /// search, and a round that finds none returns null.
        /// </summary>
        private IEnumerable<IGrouping<TKey, TElement>> UsingIndex()
        {
            if (_indexingSuppressedCompletely)
                return null;

            IIndexedSource<TSource> source = Source;
            IndexQuery<TSource> queryWithGrouping = null;

            var keyQueriesMapping = new int[KeyComponents.Count];
            if (_orderedKeyCount > 0)
            {
                // apply Per-key index ordering (ascending -> descending -> mixed)
                for (int i = 0; i < _orderedKeyCount; i++)
                {
                    queryWithGrouping = null;

                    var keyComponent = KeyComponents[i];
                    if (keyComponent.Hint == IndexingHint.NotIndexed)
                        break;

                    var index = keyComponent.FindIndex(source);
                    if (index == null)
                        break;
                    // The index query over all entries in the component's order becomes the source
                    // for the next key's index search.
                    source = queryWithGrouping = index.All(keyComponent.Order);
                    keyQueriesMapping[i] = i;
                }
                if (queryWithGrouping == null)
                    return null;
            }

            if (_orderedKeyCount < KeyComponents.Count)
            {
                // cycle-search
                var unorderedKeys = new Dictionary<KeyComponent, int>();
                for (int i = _orderedKeyCount; i < KeyComponents.Count; i++)
                    unorderedKeys.Add(KeyComponents[i], i);

                int queryIndex = _orderedKeyCount;
                while (unorderedKeys.Count > 0)
                {
                    queryWithGrouping = null;

                    foreach (var sourceKeyIndex in unorderedKeys)
                    {
                        if (sourceKeyIndex.Key.Hint == IndexingHint.NotIndexed)
                            continue;

                        var index = sourceKeyIndex.Key.FindIndex(source);
                        if (index == null)
                            continue;
                        source = queryWithGrouping = index.All(sourceKeyIndex.Key.Order);

                        // Removing an entry changes the dictionary, so the loop must break right
                        // away. Continuing the foreach after the change would throw
                        // InvalidOperationException.
                        unorderedKeys.Remove(sourceKeyIndex.Key);
                        // Unordered components get chain levels in the order they were found,
                        // after the ordered ones, and not by their position.
                        keyQueriesMapping[sourceKeyIndex.Value] = queryIndex++;
                        break;
                    }
                    if (queryWithGrouping == null)
                        return null;
                }
            }

            var groups = queryWithGrouping.GroupByUntypedKey();
            return AdaptGroups(groups, null, keyQueriesMapping);
        }

        /// <summary>
        /// Returns enumerator over data using general type-independent implementations.
        /// </summary>
        /// <returns>Enumerator over source data.</returns>
        private IEnumerable<IGrouping<TKey, TElement>> WithoutOptimization()
        {
            if (_firstKeyWithIndexingForcer != -1)
                throw Hints.ForcedIndexingFailed(KeyComponents[_firstKeyWithIndexingForcer].KeySelector);

            if (!OrderSpecified)
                return StraightforwardImpl();

            // Ordered fallback. It always passes Ascending, because the descending components are
            // already reversed inside _keyComparer.
            return Algorithms.RBGroupBy(Source,
                                        KeySelector.AsDelegate(), ElementSelector.AsDelegate(),
                                        C1.LiveLinq.Order.Ascending, _keyComparer,
                                        (TKey k, IEnumerable<TElement> elems) => new GroupWithCaching(k, elems));
        }

        #endregion

        #region optimized enumeration logic

        /// <summary>
        /// Position of the first component whose hint forces indexing, or -1 when none does.
        /// WithoutOptimization uses it to throw.
        /// </summary>
        private readonly int _firstKeyWithIndexingForcer;

        #endregion

        #region non-optimized enumeration logic

        /// <summary>
        /// Enumerable.GroupBy yields groups in order of first key appearance and uses the default
        /// equality for TKey.
        /// </summary>
        private IEnumerable<IGrouping<TKey, TElement>> StraightforwardImpl()
        {
            return Source.GroupBy(KeySelector.AsDelegate(), ElementSelector.AsDelegate());
        }

        #endregion

        /// <summary>
        /// True when any component's subkey is a string. Only then does a culture change refresh
        /// the comparers in EnsureCompiled.
        /// </summary>
        private readonly bool _haveStringKeys;

        /// <summary>
        /// The copy constructor keeps this grouping's components intact by cloning them for the new
        /// source.
        /// </summary>
        protected override LogicalOperator<IGrouping<TKey, TElement>> Clone(LogicalOperator<TSource> newSource)
        {
            Argument.NotNull(newSource, "newSource");
            return new Grouping<TSource, TKey, TElement>(newSource, this);
        }

        /// <summary>
        /// True when every component is NotIndexed. Both index strategies and the index version
        /// check are then skipped.
        /// </summary>
        private readonly bool _indexingSuppressedCompletely;
        private bool _keyBuilderIsIdentityFunction;
        private ResultOrder<IGrouping<TKey, TElement>> _order;
        private IComparer<TKey> _keyComparer;
        private int _orderedKeyCount;
        /// <summary>
        /// Sequence cached by EnsureCompiled and reused until the culture or the index version
        /// changes.
        /// </summary>
        private IEnumerable<IGrouping<TKey, TElement>> _compiled;
        /// <summary>
        /// Source index version seen at the last compilation. A difference makes EnsureCompiled
        /// rebuild.
        /// </summary>
        private int _indexesVersion;
        /// <summary>
        /// Culture used for the last comparers and compilation. It is compared by reference, so any
        /// other CultureInfo instance counts as a change.
        /// </summary>
        private CultureInfo _lastLocale;
    }
}
