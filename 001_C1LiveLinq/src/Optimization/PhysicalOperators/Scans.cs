using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using C1.LiveLinq.Expressions;
using C1.LiveLinq.Indexing;
using C1.LiveLinq.Optimization.LogicalOperators;

namespace C1.LiveLinq.Optimization.PhysicalOperators
{
	/// <summary>
	/// How two scans of one selection are combined: the items of both (a disjunction) or the
	/// items of each that the other also has (a conjunction).
	/// </summary>
	internal enum MergeType
	{
		Union,
		Intersection,
	}

	/// <summary>
	/// The items of a logical operator as they come, where a selection starts: its indexes are
	/// the ones a selection may scan, and an index that a hint asks for is created among them.
	/// </summary>
	sealed class SourcePhysicalOperator<T> : PhysicalOperator<T>
	{
		private readonly LogicalOperator<T> _source;
		private Function<T, bool> _predicate;

		public SourcePhysicalOperator(LogicalOperator<T> source)
		{
			Argument.NotNull(source, "source");
			_source = source;
		}

		/// <summary>
		/// Every item of the source passes.
		/// </summary>
		public override Function<T, bool> Predicate
		{
			get { return _predicate ?? (_predicate = new Function<T, bool>(Expression.Constant(true), Expression.Parameter(typeof(T), "x"))); }
		}

		public override IEnumerator<T> GetEnumerator()
		{
			return _source.GetEnumerator();
		}

		public override ResultOrder<T> Order
		{
			get { return _source.Order; }
		}

		protected override IndexSource<T> FindIndexCore(LambdaExpression keySelector, bool shouldBe)
		{
			var indexes = _source.Indexes;
			var scanner = indexes.Find(keySelector);
			bool created = false;
			if (scanner == null && shouldBe && indexes.CanAdd)
				scanner = indexes.Add(keySelector, false, false, IndexedQueryExtensions.SelectIndexingAlgorithm(keySelector, false),
					CultureInfo.CurrentCulture, out created);
			if (scanner == null)
				return IndexSource<T>.Empty;
			return new IndexSource<T>(() => scanner, scanner.Definition, _source, created, indexes);
		}
	}

	/// <summary>
	/// Reads its source through and keeps the items that satisfy the predicate. The hints in the
	/// predicate are taken off before it runs: they only mark what an index may serve.
	/// </summary>
	sealed class SequenceScan<T> : PhysicalOperator<T>
	{
		public readonly Function<T, bool> _predicate;
		private Func<T, bool> _test;

		public SequenceScan(IEnumerable<T> source, Function<T, bool> predicate)
		{
			Argument.NotNull(source, "source");
			Argument.NotNull(predicate, "predicate");
			Source = source;
			_predicate = predicate;
		}

		public IEnumerable<T> Source { get; private set; }

		public override Function<T, bool> Predicate
		{
			get { return _predicate; }
		}

		/// <summary>
		/// A filter keeps the order of its source.
		/// </summary>
		public override ResultOrder<T> Order
		{
			get
			{
				var ordered = Source as IOrderedSequence<T>;
				return ordered != null ? ordered.Order : null;
			}
		}

		public override IEnumerator<T> GetEnumerator()
		{
			if (_test == null)
			{
				var body = _predicate.Body.Replace(
					e => (e is MethodCallExpression || e is UnaryExpression) && Hints.GetConverter(e) != null,
					e =>
					{
						Hints.ReadHint(ref e);
						return e;
					});
				_test = new Function<T, bool>(body, _predicate.Parameter).AsDelegate();
			}
			return Source.Where(_test).GetEnumerator();
		}

		/// <summary>
		/// The items it returns are not those of any index.
		/// </summary>
		protected override IndexSource<T> FindIndexCore(LambdaExpression keySelector, bool shouldBe)
		{
			return IndexSource<T>.Empty;
		}
	}

	/// <summary>
	/// The items whose key is beyond a limit: greater than it (direction true) or less, the
	/// limit itself included or not.
	/// </summary>
	sealed class RayIndexScan<T, TKey> : IndexScanOp<T, TKey>
	{
		public readonly Constant<TKey> _limit;
		public readonly bool _limitIncluding;
		public readonly bool _direction;
		private Function<T, bool> _predicate;

		public RayIndexScan(IndexSource<T> indexSource, Expression limit, bool inclusive, bool direction, Order order)
			: base(indexSource, order)
		{
			_limit = ToConst(limit);
			_limitIncluding = inclusive;
			_direction = direction;
		}

		public override Function<T, bool> Predicate
		{
			get
			{
				return _predicate ?? (_predicate = CreateKeyPredicate(CompareKeys(KeyBody, _limit.Expression,
					_direction ? (_limitIncluding ? ExpressionType.GreaterThanOrEqual : ExpressionType.GreaterThan)
						: (_limitIncluding ? ExpressionType.LessThanOrEqual : ExpressionType.LessThan))));
			}
		}

		public override Indexing.Search.IndexQuery<T> GetQuery()
		{
			var limit = _limit.Eval();
			var keyPredicate = WithoutNull(_keyPredicate);
			if (IsNull(limit))
				return GetScanner().FindKeys(new TKey[0], KeyOrder);
			return _direction
				? GetScanner().FindGreater(limit, _limitIncluding, keyPredicate, KeyOrder)
				: GetScanner().FindLess(limit, _limitIncluding, keyPredicate, KeyOrder);
		}

		/// <summary>
		/// A comparison with null is false, as C# lifts it: an index keeps null keys first, so a
		/// range of a nullable key leaves them out, and a range from null is empty.
		/// </summary>
		internal static bool IsNull(TKey key)
		{
			return KeyIsNullable && key == null;
		}

		internal static readonly bool KeyIsNullable = typeof(TKey).IsValueType && default(TKey) == null;

		internal static Func<TKey, bool> WithoutNull(Function<TKey, bool> keyPredicate)
		{
			var test = keyPredicate == null ? null : keyPredicate.AsDelegate();
			if (!KeyIsNullable)
				return test;
			return test == null ? (Func<TKey, bool>)(k => k != null) : k => k != null && test(k);
		}

		protected override IEnumerator<T> ApplyUnion(IndexScanOp<T, TKey> other)
		{
			return other.Union(this);
		}

		/// <summary>
		/// Two rays of one key: the wider one when they point the same way; otherwise their items
		/// one after the other when they do not meet (x &lt; 3 || x &gt; 8), or the whole index when
		/// they do. A ray with a key condition merged into it is united as a set.
		/// </summary>
		public override IEnumerator<T> Union(RayIndexScan<T, TKey> other)
		{
			if (_keyPredicate != null || other._keyPredicate != null)
				return Enumerable.Union(this, other).GetEnumerator();
			int comparison = Compare(_limit.Eval(), other._limit.Eval());
			if (_direction == other._direction)
			{
				bool thisIsWider = comparison == 0 ? _limitIncluding || !other._limitIncluding
					: (comparison < 0) == _direction;
				return thisIsWider ? GetEnumerator() : other.GetEnumerator();
			}
			var greater = _direction ? this : other;
			var less = _direction ? other : this;
			int lessToGreater = Compare(less._limit.Eval(), greater._limit.Eval());
			bool meet = lessToGreater > 0 || lessToGreater == 0 && less._limitIncluding && greater._limitIncluding;
			if (meet)
				return KeyIsNullable ? Enumerable.Union(this, other).GetEnumerator() : GetScanner().All(GetCommonOrder(other)).GetEnumerator();
			return ConcatWith(other);
		}

		/// <summary>
		/// Compares a key with a value by the default comparer of the key type, which is the
		/// order of the index (for strings, the current culture's, which an index used by a query
		/// has).
		/// </summary>
		internal static Expression CompareKeys(Expression key, Expression value, ExpressionType comparison)
		{
			var comparer = Comparer<TKey>.Default;
			value = value.EnsureType(typeof(TKey));
			var compare = Expression.Call(Expression.Constant(comparer, typeof(IComparer<TKey>)),
				typeof(IComparer<TKey>).GetMethod("Compare"), key, value);
			var test = Expression.MakeBinary(comparison, compare, Expression.Constant(0));
			if (!KeyIsNullable)
				return test;
			var none = Expression.Constant(null, typeof(TKey));
			return Expression.AndAlso(Expression.AndAlso(Expression.NotEqual(key, none), Expression.NotEqual(value, none)), test);
		}
	}

	/// <summary>
	/// The items whose key lies between two limits, each included or not.
	/// </summary>
	sealed class SegmentIndexScan<T, TKey> : IndexScanOp<T, TKey>
	{
		public readonly Constant<TKey> _min;
		public readonly bool _minIncluding;
		public readonly Constant<TKey> _max;
		public readonly bool _maxIncluding;
		private Function<T, bool> _predicate;

		public SegmentIndexScan(IndexSource<T> indexSource, Expression min, bool minInclusive, Expression max, bool maxInclusive, Order order)
			: base(indexSource, order)
		{
			_min = ToConst(min);
			_minIncluding = minInclusive;
			_max = ToConst(max);
			_maxIncluding = maxInclusive;
		}

		public override Function<T, bool> Predicate
		{
			get
			{
				return _predicate ?? (_predicate = CreateKeyPredicate(Expression.AndAlso(
					RayIndexScan<T, TKey>.CompareKeys(KeyBody, _min.Expression, _minIncluding ? ExpressionType.GreaterThanOrEqual : ExpressionType.GreaterThan),
					RayIndexScan<T, TKey>.CompareKeys(KeyBody, _max.Expression, _maxIncluding ? ExpressionType.LessThanOrEqual : ExpressionType.LessThan))));
			}
		}

		public override Indexing.Search.IndexQuery<T> GetQuery()
		{
			TKey min = _min.Eval(), max = _max.Eval();
			if (RayIndexScan<T, TKey>.IsNull(min) || RayIndexScan<T, TKey>.IsNull(max))
				return GetScanner().FindKeys(new TKey[0], KeyOrder);
			return GetScanner().FindBetween(min, _minIncluding, max, _maxIncluding, RayIndexScan<T, TKey>.WithoutNull(_keyPredicate), KeyOrder);
		}

		protected override IEnumerator<T> ApplyUnion(IndexScanOp<T, TKey> other)
		{
			return other.Union(this);
		}
	}

	/// <summary>
	/// The items whose string key starts with a prefix, compared in the index's culture.
	/// </summary>
	sealed class StartsWithIndexScan<T> : IndexScanOp<T, string>
	{
		public readonly Constant<string> Prefix;
		private Function<T, bool> _predicate;

		public StartsWithIndexScan(IndexSource<T> indexSource, Constant<string> prefix, Order order)
			: base(indexSource, order)
		{
			Argument.NotNull(prefix, "prefix");
			Prefix = prefix;
		}

		public override Function<T, bool> Predicate
		{
			get
			{
				return _predicate ?? (_predicate = CreateKeyPredicate(Expression.Call(KeyBody,
					typeof(string).GetMethod("StartsWith", new[] { typeof(string), typeof(bool), typeof(CultureInfo) }),
					Prefix.Expression.EnsureType(typeof(string)), Expression.Constant(false), Expression.Constant(IndexSource.Definition.Locale))));
			}
		}

		/// <summary>
		/// An index finds the prefix itself; the scanner of a subindex is read from the prefix on,
		/// keeping the keys that start with it.
		/// </summary>
		public override Indexing.Search.IndexQuery<T> GetQuery()
		{
			var prefix = Prefix.Eval();
			var keyPredicate = _keyPredicate == null ? null : _keyPredicate.AsDelegate();
			var index = IndexSource.ScanSource() as Index<T>;
			if (index != null)
				return index.FindStartingWith(prefix, keyPredicate, KeyOrder);
			Argument.NotNull(prefix, "value");
			var compareInfo = IndexSource.Definition.Locale.CompareInfo;
			return GetScanner().FindGreater(prefix, true,
				k => k != null && compareInfo.IsPrefix(k, prefix) && (keyPredicate == null || keyPredicate(k)), KeyOrder);
		}

		/// <summary>
		/// United as a set: no other scan knows the items a prefix selects.
		/// </summary>
		protected override IEnumerator<T> ApplyUnion(IndexScanOp<T, string> other)
		{
			return Enumerable.Union(this, other).GetEnumerator();
		}
	}

	/// <summary>
	/// The items of two scans of one index, for a disjunction the scans could not merge into one.
	/// </summary>
	sealed class UnionPhysicalOp<T, TKey> : PhysicalOperator<T>
	{
		private readonly IndexScanOp<T, TKey> _left;
		private readonly IndexScanOp<T, TKey> _right;
		private Function<T, bool> _predicate;

		public UnionPhysicalOp(IndexScanOp<T, TKey> left, IndexScanOp<T, TKey> right)
		{
			Argument.NotNull(left, "left");
			Argument.NotNull(right, "right");
			_left = left;
			_right = right;
		}

		/// <summary>
		/// Both scans test the key of the same index, so their predicates share its parameter.
		/// </summary>
		public override Function<T, bool> Predicate
		{
			get
			{
				return _predicate ?? (_predicate = new Function<T, bool>(
					Expression.OrElse(_left.Predicate.Body, _right.Predicate.Body), _left.Predicate.Parameter));
			}
		}

		/// <summary>
		/// A scan with a key condition merged into it is united as a set: the other scans take
		/// its keys for all the items under them.
		/// </summary>
		public override IEnumerator<T> GetEnumerator()
		{
			if (_left._keyPredicate != null || _right._keyPredicate != null)
				return Enumerable.Union(_left, _right).GetEnumerator();
			return _left.Union(_right);
		}

		protected override IndexSource<T> FindIndexCore(LambdaExpression keySelector, bool shouldBe)
		{
			return IndexSource<T>.Empty;
		}

		public override void FreeCreatedIndexes()
		{
			_left.FreeCreatedIndexes();
			_right.FreeCreatedIndexes();
		}
	}
}
