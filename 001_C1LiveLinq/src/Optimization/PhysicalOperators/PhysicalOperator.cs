/*
 * Implements physical query operators that yield elements of T, either by enumerating themselves
 * or by scanning an index. PhysicalOperator supplies each operator's predicate, index lookup with
 * a locale check for string keys, and default do-nothing merge and cleanup. IndexScanOp binds an
 * operator to an IndexSource and takes its rows and order from an IndexQuery. Unions between typed
 * scans use double dispatch: Union calls ApplyUnion, and each sealed scan implements that as
 * other.Union(this), so the overload that runs matches both concrete kinds. Point, points and
 * contains scans cache their last query and rebuild it when the evaluated keys change, and
 * TryMerge folds point scans into one points scan or an intersected condition into the key
 * predicate.
 */
using C1.LiveLinq.Expressions;
using C1.LiveLinq.Optimization.LogicalOperators;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Globalization;
using System.Linq;
using IList = System.Collections.IList;

namespace C1.LiveLinq.Optimization.PhysicalOperators
{
	/// <summary>
	/// Root of the operators here: subclasses supply Predicate, enumeration and FindIndexCore,
	/// while Order, FreeCreatedIndexes and TryMerge default to null, nothing and no merge.
	/// </summary>
	abstract class PhysicalOperator<T> : IOrderedSequence<T>
	{
		public abstract Function<T, bool> Predicate { get; }
		public abstract IEnumerator<T> GetEnumerator();
		
		/// <summary>
		/// The non-generic enumerator goes through the generic one so both interfaces yield the
		/// same rows.
		/// </summary>
		IEnumerator IEnumerable.GetEnumerator()
		{
			return ((IEnumerable<T>)this).GetEnumerator();
		}

		/// <summary>
		/// Rejects a non-empty match on a string key whose index definition carries a locale other
		/// than the current culture, because string order and equality in that index would differ
		/// from the query's; an empty result passes without the check.
		/// </summary>
		public IndexSource<T> FindIndex(LambdaExpression keySelector, bool shouldBe)
		{
			var scan = FindIndexCore(keySelector, shouldBe);
			if (!scan.IsEmpty
				&& keySelector.Body.Type == typeof(string)
				&& !object.Equals(scan.Definition.Locale, CultureInfo.CurrentCulture))
			{
				throw new QueryOptimizationException(EMOptimization.FindIndex_InvalidLocale.InvariantFormat(scan.Definition));
			}
			return scan;
		}

		/// <summary>
		/// A key selector that is not yet a lambda is rewritten with a rule that matches every
		/// parameter node, mapping it to one new parameter x of type T, and is wrapped as x =&gt;
		/// body before the lambda overload runs.
		/// </summary>
		public IndexSource<T> FindIndex(Expression keySelector, bool shouldBe)
		{
			var keySelectorLambda = keySelector as LambdaExpression;
			if (keySelectorLambda == null)
			{
				var x = Expression.Parameter(typeof(T), "x");
				var body = keySelector.Replace(expr => expr.NodeType == ExpressionType.Parameter, x);
				keySelectorLambda = Expression.Lambda(body, x);
			}

			return FindIndex(keySelectorLambda, shouldBe);
		}

		/// <summary>
		/// shouldBe is handed on to the index search; IndexScanOp looks for it among its own
		/// index's subindexes.
		/// </summary>
		protected abstract IndexSource<T> FindIndexCore(LambdaExpression keySelector, bool shouldBe);

		internal CultureInfo CurrentLocale { get { return CultureInfo.CurrentCulture; } }



		/// <summary>
		/// Null means the operator promises no result order; index scans report their query's order
		/// instead.
		/// </summary>
		public virtual ResultOrder<T> Order { get { return null; } }



		public virtual void FreeCreatedIndexes()
		{
		}

		/// <summary>
		/// Concatenates without removing duplicates; every call here comes after a check that the
		/// two scans' keys do not overlap.
		/// </summary>
		protected IEnumerator<T> ConcatWith(PhysicalOperator<T> other)
		{
			return Sequence.Concat<T>(GetEnumerator(), other.GetEnumerator());
		}
		/// <summary>
		/// Null tells the caller that no merge took place, so both operators stay separate.
		/// </summary>
		public virtual IndexScanOp<T> TryMerge(PhysicalOperator<T> another, MergeType type)
		{
			return null; 
		}
	}

	/// <summary>
	/// An operator backed by one index: IndexSource names the index and how to scan it, KeyOrder
	/// the key order requested, and GetQuery the lookup whose rows and order the scan reports.
	/// </summary>
	abstract class IndexScanOp<T> : PhysicalOperator<T>
	{
		public readonly IndexSource<T> IndexSource;
		public readonly Order KeyOrder;
		public abstract Type KeyType { get; }

		/// <summary>
		/// Predicates built from this body must use the key selector's own parameter, which
		/// CreateKeyPredicate supplies.
		/// </summary>
		public Expression KeyBody { get { return IndexSource.Definition.KeySelector.Body; } }


		public override ResultOrder<T> Order
		{
			get
			{
				return GetQuery().Order;
			}
		}

		protected Order GetCommonOrder(IndexScanOp<T> other)
		{
			return GetCommonOrder(other.KeyOrder);
		}

		/// <summary>
		/// A result order survives only when both scans request the same key order; differing
		/// orders give Unordered.
		/// </summary>
		protected Order GetCommonOrder(Order order)
		{
			return KeyOrder == order ? order : global::C1.LiveLinq.Order.Unordered;
		}

		protected IndexScanOp(IndexSource<T> indexSource, Order order)
		{
			IndexSource = indexSource;
			KeyOrder = order;
		}

		public abstract global::C1.LiveLinq.Indexing.Search.IndexQuery<T> GetQuery();
		public abstract IEnumerator<T> Union(IndexScanOp<T> another);
		public override IEnumerator<T> GetEnumerator()
		{
			return GetQuery().GetEnumerator();
		}

		/// <summary>
		/// shouldBe is copied so Find can update the hit flag by reference without touching the
		/// caller's argument. The returned source is lazy: its delegate calls GetQuery when the
		/// scan runs, so the subindex comes from the query held at that time.
		/// </summary>
		protected sealed override IndexSource<T> FindIndexCore(LambdaExpression keySelector, bool shouldBe)
		{
			var shouldBeHit = shouldBe;
			var subDef = IndexSource.Definition.Subindexes.Find(keySelector, ref shouldBeHit);
			// No matching subindex yields the empty source, which FindIndex lets through without
			// the locale check.
			if (subDef == null)
				return IndexSource<T>.Empty;

			Func<global::C1.LiveLinq.Indexing.Search.IIndexScanner<T>> scanSource = () =>
			{
				return GetQuery().Subindex(subDef);
			};
			return new IndexSource<T>(scanSource, subDef, this, shouldBeHit, IndexSource.Definition.Subindexes);
		}

		public override void FreeCreatedIndexes()
		{
			var source = IndexSource;
			source.FreeIfCreated();
		}

		/// <summary>
		/// Binds a key condition to the key selector's parameter, so any body built from KeyBody is
		/// a valid predicate over T.
		/// </summary>
		protected Function<T, bool> CreateKeyPredicate(Expression body)
		{
			return new Function<T, bool>(body, IndexSource.Definition.KeySelector.Parameters[0]);
		}
	}

	/// <summary>
	/// Adds the key type, so scans can compare keys and reach a union overload for each concrete
	/// scan kind.
	/// </summary>
	abstract class IndexScanOp<T,TKey> : IndexScanOp<T>
	{
		/// <summary>
		/// Extra key condition gathered by intersection merges; null means none. PointIndexScan
		/// tests it on its key before looking the key up.
		/// </summary>
		public Function<TKey, bool> _keyPredicate;

		protected IndexScanOp(IndexSource<T> indexSource, Order order)
			: base(indexSource, order)
		{ 
		}

		/// <summary>
		/// The default comparer orders by IComparable&lt;TKey&gt; or IComparable.
		/// </summary>
		protected static int Compare(TKey x, TKey y)
		{
			return Comparer<TKey>.Default.Compare(x, y);
		}

        /// <summary>
        /// Inside these classes, Equals with two keys binds here and uses TKey's default equality.
        /// </summary>
        protected static bool Equals(TKey x, TKey y)
        {
            return EqualityComparer<TKey>.Default.Equals(x, y);
        }

		/// <summary>
		/// Set union of this scan with another sequence.
		/// </summary>
		/// <param name="other">Another source sequence.</param>
		/// <returns>Result of the Union.</returns>
		private IEnumerator<T> SimpleUnionWith(IEnumerable<T> other)
		{
			// Enumerable.Union drops duplicate rows by T's default equality and reads both inputs
			// in full; it is the fallback when no key-based shortcut applies.
			return Enumerable.Union<T>(this, other).GetEnumerator();
		}
		/// <summary>
		/// A scan over another key type cannot be compared by key, so it gets the set union; a
		/// same-typed scan goes to ApplyUnion, whose override calls other.Union(this) and so picks
		/// the overload for this scan's concrete type.
		/// </summary>
		public sealed override IEnumerator<T> Union(IndexScanOp<T> another)
		{
			var typed = another as IndexScanOp<T,TKey>;
			if (typed == null)
				return SimpleUnionWith(another);
			return Union(typed);
		}
		protected abstract IEnumerator<T> ApplyUnion(IndexScanOp<T,TKey> other);
		public IEnumerator<T> Union(IndexScanOp<T,TKey> other)
		{
			return ApplyUnion(other);
		}
		/// <summary>
		/// These defaults fall back to the set union; the sealed scans override the pairs they can
		/// combine by key.
		/// </summary>
		public virtual IEnumerator<T> Union(PointIndexScan<T,TKey> other)
		{
			return SimpleUnionWith(other);
		}
		public virtual IEnumerator<T> Union(PointsIndexScan<T,TKey> other)
		{
			return SimpleUnionWith(other);
		}
		public virtual IEnumerator<T> Union(RayIndexScan<T,TKey> other)
		{
			return SimpleUnionWith(other);
		}
		public virtual IEnumerator<T> Union(SegmentIndexScan<T,TKey> other)
		{
			return SimpleUnionWith(other);
		}
		public virtual IEnumerator<T> Union(ContainsIndexScan<T,TKey> other)
		{
			return SimpleUnionWith(other);
		}

		/// <summary>
		/// The as cast yields null when the scanner is not typed for TKey.
		/// </summary>
		protected Indexing.Search.IIndexScanner<T,TKey> GetScanner()
		{
			return IndexSource.ScanSource() as Indexing.Search.IIndexScanner<T,TKey>;
		}

		public static Constant<TKey> ToConst(Expression expr)
		{
			return expr.ToConst<TKey>();
		}

		public sealed override Type KeyType
		{
			get { return typeof(TKey); }
		}

		public override IndexScanOp<T> TryMerge(PhysicalOperator<T> another, MergeType type)
		{
			// A scan of a list of keys reads its keys without a key condition, so it takes none.
			if (type != MergeType.Intersection || this is ContainsIndexScan<T, TKey> || this is PointsIndexScan<T, TKey>)
				return base.TryMerge(another, type);
			// InvertSubstitution tries to turn the other operator's predicate over T into one over
			// this index's key; with no such form there is no merge.
			Expression<Func<T, bool>> predicateExpr = another.Predicate.Expression;
			var invExpr = Lambda.InvertSubstitution(predicateExpr, IndexSource.Definition.KeySelector);
			if (invExpr == null)
				return base.TryMerge(another, type);
			// The merged key condition stays on this scan, which is returned to stand for both
			// operators.
			_keyPredicate = _keyPredicate.AndAlso(invExpr as Expression<Func<TKey, bool>>);
			return this;
		}
	}

	/// <summary>
	/// Looks up every key in a list that is evaluated at query time; Method is the membership call
	/// the predicate stands for.
	/// </summary>
	sealed class ContainsIndexScan<T, TKey> : IndexScanOp<T, TKey>
	{
		public readonly System.Reflection.MethodInfo Method;
		public readonly Constant<IEnumerable<TKey>> Values;

		private Function<T, bool> _predicate;
		private Indexing.Search.IndexQuery<T> _lastQuery;
		private IEnumerable<TKey> _lastValues;

		public ContainsIndexScan(
			IndexSource<T> indexSource,
			Constant<IEnumerable<TKey>> listSource,
			System.Reflection.MethodInfo method,
			Order order)
			: base(indexSource, order)
		{
			Values = listSource;
			Method = method;
		}

		public ContainsIndexScan(
			IndexSource<T> indexSource,
			Expression values,
			System.Reflection.MethodInfo method,
			Order order)
			: this(indexSource, new Constant<IEnumerable<TKey>>(values), method, order)
		{ }


		public override Function<T, bool> Predicate
		{
			get
			{
				// Built once: a static Method takes the list then the key as its arguments, an
				// instance Method is called on the list with the key.
				if (_predicate == null)
					_predicate = CreateKeyPredicate(Method.IsStatic
						? Expression.Call(Method, Values.Expression, KeyBody)
						: Expression.Call(Values.Expression, Method, KeyBody));
				return _predicate;
			}
		}

		public override Indexing.Search.IndexQuery<T> GetQuery()
		{
			var keys = Values.Eval();
			// Values is re-evaluated on each call and compared by reference, so the same list
			// object reuses the cached query while a different object rebuilds it.
			if (_lastQuery == null || keys != _lastValues)
			{
				_lastQuery = GetScanner().FindKeys(keys, KeyOrder);
				_lastValues = keys;
			}
			return _lastQuery;
		}

		/// <summary>
		/// Calling other.Union(this) selects other's overload for ContainsIndexScan.
		/// </summary>
		protected override IEnumerator<T> ApplyUnion(IndexScanOp<T,TKey> other)
		{
			return other.Union(this);
		}

		/// <summary>
		/// count is this list's distinct keys, i is other's item count, and matches counts other's
		/// items already seen, in this list or earlier in other. For example {1,2,3} with {2,3,4}
		/// gives count 3, i 3, matches 2, so neither shortcut applies and keys {1,2,3,4} are looked
		/// up once; {1,2} with {1,2} gives i 2 ≤ matches 2, so this scan alone is returned.
		/// </summary>
		public override IEnumerator<T> Union(ContainsIndexScan<T, TKey> other)
		{
			var uniqueValues = new HashSet<TKey>();
			foreach (var v in Values.Eval()) uniqueValues.Add(v);
            int count = uniqueValues.Count;
			int matches = 0;
			int i = 0;
			foreach (var v in other.Values.Eval())
			{
				i++;
				if (!uniqueValues.Add(v))
					matches++;
			}
			if (matches == 0)
				return ConcatWith(other);
			// On small number of common values it works faster to concatenate and filter already scanned database then request it second time
			if (count < matches)
			{
				if (i >= matches)
					return other.GetEnumerator();
			}
			else if (i <= matches)
			{
				return GetEnumerator();
			}
			// The merged lookup keeps an order only when both scans requested the same one.
			return GetScanner().FindKeys(uniqueValues, GetCommonOrder(other)).GetEnumerator();
        }

		/// <summary>
		/// Point and points scans hold the logic for these pairs, so the call is handed back to
		/// them.
		/// </summary>
		public override IEnumerator<T> Union(PointIndexScan<T, TKey> other)
		{
			return other.Union(this);
		}

		public override IEnumerator<T> Union(PointsIndexScan<T, TKey> other)
		{
			return other.Union(this);
		}

		/// <summary>
		/// Keeps only list keys outside the ray, since keys inside it are already yielded by the
		/// ray scan. For example a ray with _direction true, limit 10 and _limitIncluding false
		/// covers keys above 10, so the list {5,10,12} leaves {5,10} to look up and concatenate
		/// with the ray's rows.
		/// </summary>
		public override IEnumerator<T> Union(RayIndexScan<T, TKey> other)
		{
			var value = other._limit.Eval();
			var uniqueValues = new List<TKey>();
			foreach (var val in Values.Eval())
			{
				int comparison = Compare(val, value);
				bool isSame;
				if (other._direction)
					isSame = other._limitIncluding ? comparison >= 0 : comparison > 0;
				else
					isSame = other._limitIncluding ? comparison <= 0 : comparison < 0;
				if (!isSame)
					uniqueValues.Add(val);
			}
			if (uniqueValues.Count == 0)
				return other.GetEnumerator();
			return Sequence.Concat<T>(GetScanner().FindKeys(uniqueValues, GetCommonOrder(other)), other.GetEnumerator());
		}

		/// <summary>
		/// The thresholds encode the inclusive flags: an inclusive bound accepts a comparison of 0,
		/// an exclusive one needs at least 1 or at most -1. With min 1 exclusive and max 5
		/// inclusive, key 1 compares 0 against min, below 1, so it is looked up separately, while
		/// key 5 compares 0 against max, within 0, and is dropped as covered.
		/// </summary>
		public override IEnumerator<T> Union(SegmentIndexScan<T, TKey> other)
		{
			TKey minValue = other._min.Eval();
			TKey maxValue = other._max.Eval();
			var uniqueValues = new List<TKey>();
			int comparison_low = other._minIncluding ? 0 : 1;
			int comparison_high = other._maxIncluding ? 0 : -1;
			foreach (var val in Values.Eval())
			{
				bool isSame = Compare(val, minValue) >= comparison_low && Compare(val, maxValue) <= comparison_high;
				if (!isSame)
					uniqueValues.Add(val);
			}
			if (uniqueValues.Count == 0)
				return other.GetEnumerator();
			return Sequence.Concat<T>(GetScanner().FindKeys(uniqueValues, GetCommonOrder(other)), other.GetEnumerator());
		}
	}

	/// <summary>
	/// Looks up one key evaluated at query time; its order is always Unordered, since every row it
	/// yields has that one key.
	/// </summary>
	sealed class PointIndexScan<T, TKey> : IndexScanOp<T, TKey>
	{
		public readonly Constant<TKey> Value;

		private Function<T, bool> _predicate;
		private Indexing.Search.IndexQuery<T> _lastQuery;
		private TKey _lastKey;

		public PointIndexScan(IndexSource<T> indexSource, Constant<TKey> keySource)
			: base(indexSource, global::C1.LiveLinq.Order.Unordered)
		{
			Value = keySource;
		}

		public PointIndexScan(IndexSource<T> indexSource, Expression keySource)
			: this(indexSource, new Constant<TKey>(keySource))
		{ }

		public override Function<T, bool> Predicate
		{
			get
			{
				// Built once as KeyBody == Value and cached.
				if (_predicate == null)
                    _predicate = CreateKeyPredicate(Expression.Equal(KeyBody, Value.Expression));
				return _predicate;
			}
		}

		public override Indexing.Search.IndexQuery<T> GetQuery()
		{
            var value = Value.Eval();
            return GetQuery(value);
		}

        private Indexing.Search.IndexQuery<T> GetQuery(TKey value)
        {
			// The query is rebuilt only when the evaluated key differs by TKey equality from the
			// last one.
			if (_lastQuery == null || !Equals(value, _lastKey))
			{
				_lastQuery = GetScanner().Find(value);
				_lastKey = value;
			}
			return _lastQuery;
        }
        
        public override IEnumerator<T> GetEnumerator()
        {
            var key = Value.Eval();
            // A key failing the merged key condition yields no rows without an index lookup.
            if (_keyPredicate != null && !_keyPredicate.Invoke(key))
                return EmptyEnumerator<T>.Instance;
            return GetQuery(key).GetEnumerator();
        }

		protected override IEnumerator<T> ApplyUnion(IndexScanOp<T,TKey> op)
		{
			return op.Union(this);
		}

		public override IEnumerator<T> Union(PointIndexScan<T, TKey> other)
		{
			// Equal keys yield the same rows, so one scan is enough; different keys share no rows
			// and are concatenated.
			return Equals(Value.Eval(), other.Value.Eval())
				? GetEnumerator()
				: ConcatWith(other);
		}

		public override IEnumerator<T> Union(PointsIndexScan<T, TKey> other)
		{
			// A key already among other's keys is covered by other's rows.
			var key = Value.Eval();
			foreach (var v in other.Values)
				if (Equals(key, v.Eval()))
					return other.GetEnumerator();
			return ConcatWith(other);
		}

		public override IEnumerator<T> Union(ContainsIndexScan<T, TKey> other)
		{
			var key = Value.Eval();
			foreach (var v in other.Values.Eval())
				if (Equals(key, v))
					return other.GetEnumerator();
			return ConcatWith(other);
		}

		public override IEnumerator<T> Union(RayIndexScan<T, TKey> other)
		{
			// Same ray test as ContainsIndexScan's: with _direction false, limit 10 inclusive and
			// key 10, the comparison 0 ≤ 0 means the ray already covers the key, so only the ray
			// is returned.
			int comparison = Compare(Value.Eval(), other._limit.Eval());
			bool isSame;
			if (other._direction)
				isSame = other._limitIncluding ? comparison >= 0 : comparison > 0;
			else
				isSame = other._limitIncluding ? comparison <= 0 : comparison < 0;
			return isSame
				? other.GetEnumerator()
				: ConcatWith(other);
		}

        public override IEnumerator<T> Union(SegmentIndexScan<T, TKey> other)
		{
			// The key is covered only when it passes both bounds; the upper bound is checked only
			// after the lower one passes.
			int comparison_low = Compare(Value.Eval(), other._min.Eval());
			if (other._minIncluding ? comparison_low >= 0 : comparison_low > 0)
			{
				int comparison_high = Compare(Value.Eval(), other._max.Eval());
				if (other._maxIncluding ? comparison_high <= 0 : comparison_high < 0)
					return other.GetEnumerator();
			}
			return ConcatWith(other);
		}

		public override IndexScanOp<T> TryMerge(PhysicalOperator<T> another, MergeType type)
		{
			// Intersections go to the base, which may fold the other condition into _keyPredicate.
			if (type != MergeType.Union)
				return base.TryMerge(another, type);
			var otherIndexScan = another as IndexScanOp<T,TKey>;
			// Point scans merge only when both use the same index definition, since the merged
			// scan looks up all keys in one index, and neither has a key condition, which the
			// merged scan would not apply.
			if (otherIndexScan == null || otherIndexScan.IndexSource.Definition != IndexSource.Definition || _keyPredicate != null || otherIndexScan._keyPredicate != null)
				return base.TryMerge(another, type);

			// Point+Point
			var pointScan = another as PointIndexScan<T,TKey>;
			// Two point scans become a new points scan; a point joining a points scan is added to
			// that scan in place.
			if (pointScan != null)
				return UnionMerge(pointScan);

			// Point+Points
			var pointsScan = another as PointsIndexScan<T,TKey>;
			if (pointsScan != null)
				return UnionMerge(pointsScan);

			return base.TryMerge(another, type);
		}

		/// <summary>
		/// Changes points in place; AddValue clears its caches so the next query includes this key.
		/// </summary>
		public PointsIndexScan<T, TKey> UnionMerge(PointsIndexScan<T, TKey> points)
		{
			points.AddValue(Value);
			return points;
		}

		public PointsIndexScan<T, TKey> UnionMerge(PointIndexScan<T, TKey> another)
		{
			// A new Unordered points scan holding this key then the other's; equal keys are both
			// kept and neither point scan changes.
			var points = new PointsIndexScan<T, TKey>(IndexSource, Value, global::C1.LiveLinq.Order.Unordered);
			points.AddValue(another.Value);
			return points;
		}
	}

	/// <summary>
	/// Looks up a list of separately evaluated keys, built by union merges of point scans; _values
	/// keeps insertion order and duplicates.
	/// </summary>
	sealed class PointsIndexScan<T,TKey> : IndexScanOp<T,TKey>
	{
        private Function<T, bool> _predicate;
        public readonly LinkedList<Constant<TKey>> _values;

        public IEnumerable<Constant<TKey>> Values { get { return _values; } }


        /// <summary>
        /// Each added key clears the caches, because lastKeys needs exactly one slot per value and
        /// the predicate lists every value.
        /// </summary>
        public void AddValue(Constant<TKey> value)
        {
            _values.AddLast(value);
            query = null;
            lastKeys = null;
            _predicate = null;
        }

		public override Function<T, bool> Predicate
		{
			get
			{
				// Builds KeyBody == v1 | KeyBody == v2 and so on in _values order. _values is
				// never empty, since each constructor adds one value and nothing removes any, so
				// the predicate is never null.
				if (_predicate == null)
				{
					Expression body = KeyBody;
					Expression predicate = null;
					for (var node = _values.First; node != null; node = node.Next)
					{
						var eq = Expression.Equal(body, node.Value.Expression);
						if (predicate == null)
							predicate = eq;
						else
							predicate = Expression.Or(predicate, eq);
					}
					_predicate = CreateKeyPredicate(predicate);
				}
				return _predicate;
			}
		}

		public PointsIndexScan(IndexSource<T> indexSource, Constant<TKey> value, Order order)
			: base(indexSource, order)
		{
            _values = new LinkedList<Constant<TKey>>();
            _values.AddLast(value);
		}

		public PointsIndexScan(IndexSource<T> indexSource, Expression value, Order order)
			: this(indexSource, new Constant<TKey>(value), order)
		{ }

		
        /// <summary>
        /// Cached evaluated keys and their lookup; AddValue resets both.
        /// </summary>
        private TKey[] lastKeys;
        private Indexing.Search.IndexQuery<T> query;
		/// <summary>
		/// After construction or AddValue, a slot per value is allocated and every key is evaluated
		/// and looked up. Later calls re-evaluate every key into the same slots and rebuild the
		/// lookup if any changed: cached {3,7} with the second key now 8 gives {3,8} and a new
		/// FindKeys.
		/// </summary>
		public override Indexing.Search.IndexQuery<T> GetQuery()
		{
			if (lastKeys == null)
			{
				lastKeys = new TKey[_values.Count];
			}
            if (query == null)
            {
                int i = 0;
                foreach (var v in Values)
                {
                    lastKeys[i++] = v.Eval();
                }
                return query = GetScanner().FindKeys(lastKeys, KeyOrder);
            }
            int j = 0;
            foreach (var v in Values)
            {
                var oldKey = lastKeys[j];
                var newKey = v.Eval();
                if (!Equals(oldKey, newKey)) query = null;
                lastKeys[j++] = newKey;
            }
			if (query == null)
			{
				query = GetScanner().FindKeys(lastKeys, KeyOrder);
			}

			return query;
		}

		protected override IEnumerator<T> ApplyUnion(IndexScanOp<T,TKey> op)
		{
			return op.Union(this);
		}

		public override IEnumerator<T> Union(PointIndexScan<T, TKey> other)
		{
			return other.Union(this);
		}

		/// <summary>
		/// Same arithmetic as ContainsIndexScan's, with each _values count, duplicates included.
		/// For example {1,2} with {2,3} gives matches 1; 2 &lt; 1 fails and 2 ≤ 1 fails, so keys
		/// {1,2,3} are looked up once.
		/// </summary>
		public override IEnumerator<T> Union(PointsIndexScan<T, TKey> other)
		{
			var uniqueValues = new HashSet<TKey>();
			foreach (var v in Values)
				uniqueValues.Add(v.Eval());
			int matches = 0;

			foreach (var v in other.Values)
			{
				if (!uniqueValues.Add(v.Eval()))
					matches++;
			}
			if (matches == 0)
				return ConcatWith(other);
			// On small number of common values it works faster to concatenate and filter already scanned database than request it second time
			if (_values.Count < matches)
			{
				if (other._values.Count >= matches)
					return other.GetEnumerator();
			}
			else if (other._values.Count <= matches)
			{
				return GetEnumerator();
			}
			return GetScanner().FindKeys(uniqueValues, GetCommonOrder(other)).GetEnumerator();
		}

		/// <summary>
		/// i counts the list's items: points {4} with list {4} gives matches 1, count 1 is not
		/// below 1, and i 1 ≤ 1, so this scan alone is returned.
		/// </summary>
		public override IEnumerator<T> Union(ContainsIndexScan<T, TKey> other)
		{
			var uniqueValues = new HashSet<TKey>();
			foreach (var v in Values) uniqueValues.Add(v.Eval());
			int matches = 0;
			int i = 0;
			foreach (var v in other.Values.Eval())
			{
				i++;
				if (!uniqueValues.Add(v))
					matches++;
			}
			if (matches == 0)
				return ConcatWith(other);
			// On small number of common values it works faster to concatenate and filter already scanned database then request it second time
			if (_values.Count < matches)
			{
				if (i >= matches)
					return other.GetEnumerator();
			}
			else if (i <= matches)
			{
				return GetEnumerator();
			}
			return GetScanner().FindKeys(uniqueValues, GetCommonOrder(other)).GetEnumerator();
		}

		/// <summary>
		/// Same ray filtering as ContainsIndexScan's, evaluating each stored key once.
		/// </summary>
		public override IEnumerator<T> Union(RayIndexScan<T, TKey> other)
		{
			var value = other._limit.Eval();
			var uniqueValues = new List<TKey>(_values.Count);
			foreach (var val in Values)
			{
                var v = val.Eval();
				int comparison = Compare(v, value);
				bool isSame;
				if (other._direction)
					isSame = other._limitIncluding ? comparison >= 0 : comparison > 0;
				else
					isSame = other._limitIncluding ? comparison <= 0 : comparison < 0;
                if (!isSame)
					uniqueValues.Add(v);
			}
			if (uniqueValues.Count == 0)
				return other.GetEnumerator();
			return Sequence.Concat<T>(GetScanner().FindKeys(uniqueValues, GetCommonOrder(other)), other.GetEnumerator());
		}

		/// <summary>
		/// Same segment thresholds as ContainsIndexScan's, evaluating each stored key once.
		/// </summary>
		public override IEnumerator<T> Union(SegmentIndexScan<T, TKey> other)
		{
			TKey minValue = other._min.Eval();
			TKey maxValue = other._max.Eval();
			var uniqueValues = new List<TKey>(_values.Count);
			int comparison_low = other._minIncluding ? 0 : 1;
			int comparison_high = other._maxIncluding ? 0 : -1;
			foreach (var val in Values)
			{
                var v = val.Eval();
				bool isSame = Compare(v, minValue) >= comparison_low && Compare(v, maxValue) <= comparison_high;
				if (!isSame)
					uniqueValues.Add(v);
			}
			if (uniqueValues.Count == 0)
				return other.GetEnumerator();
			return Sequence.Concat<T>(GetScanner().FindKeys(uniqueValues, GetCommonOrder(other)), other.GetEnumerator());
		}

		public override IndexScanOp<T> TryMerge(PhysicalOperator<T> another, MergeType type)
		{
			// A point partner goes to PointIndexScan.TryMerge, which checks index definitions and
			// key conditions and then adds the point to this scan.
			if (type != MergeType.Union)
				return base.TryMerge(another, type);
			var pointScan = another as PointIndexScan<T,TKey>;
			if (pointScan != null)
				return pointScan.TryMerge(this, type); // exact implementation in PointIndexScan
			var pointsScan = another as PointsIndexScan<T,TKey>;
			if (pointsScan != null && pointsScan.IndexSource.Definition == IndexSource.Definition)
			{
				// Another points scan on the same index has its keys appended here and is left
				// unchanged.
				UnionMerge(pointsScan);
				return this;
			}
			return base.TryMerge(another, type);
		}

		/// <summary>
		/// Each key goes through AddValue, so the caches are cleared.
		/// </summary>
		void UnionMerge(PointsIndexScan<T, TKey> points)
		{
			foreach (var v in points._values)
				AddValue(v);
		}
	}
}
