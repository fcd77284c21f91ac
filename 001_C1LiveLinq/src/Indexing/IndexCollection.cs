using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using C1.LiveLinq.Expressions;
using C1.LiveLinq.Indexing.RedBlack;
using C1.LiveLinq.Indexing.Search;

namespace C1.LiveLinq.Indexing
{
	/// <summary>
	/// The indexes of an observable source. Each index is built from the source's items when it is
	/// added and then follows the source's change notifications.
	/// </summary>
	public class IndexCollection<T> : ScannerCollection<T>
	{
		private readonly IObservableSource<T> _source;
		private readonly List<Index<T>> _indexes = new List<Index<T>>();

		internal IndexCollection(IObservableSource<T> source)
		{
			Argument.NotNull(source, "source");
			_source = source;
		}

		internal override bool CanAdd
		{
			get { return true; }
		}

		/// <summary>
		/// An index on the same key selector is reused (wasCreated false), unless onlyOnce asks
		/// for a new one, which is then a duplicate.
		/// </summary>
		internal override IIndexScanner<T, TKey> AddCore<TKey>(Function<T, TKey> keySelector, bool keyIsUnique, bool onlyOnce,
			IndexingAlgorithm algorithm, CultureInfo locale, out bool wasCreated)
		{
			wasCreated = false;
			var existing = FindCore(keySelector.Expression);
			if (existing != null)
			{
				if (onlyOnce)
					throw ExceptionBuilder.CreateDuplicateIndexException(keySelector.Expression);
				return (IIndexScanner<T, TKey>)existing;
			}
			if (algorithm != IndexingAlgorithm.RedBlackTree)
				throw new NotSupportedException(algorithm.ToString());

			var index = RBIndex<T>.Create(_source, keySelector, keyIsUnique, locale);
			_indexes.Add(index);
			wasCreated = true;
			Version++;
			OnChanged(index, IndexChangeType.Add);
			return index;
		}

		internal override IIndexScanner<T> FindCore(LambdaExpression keySelector)
		{
			Argument.NotNull(keySelector, "keySelector");
			return _indexes.FirstOrDefault(i => i.KeySelector.DeepEquals(keySelector, ExpressionComparisonOptions.ParametersByIndex));
		}

		internal override bool ContainsCore(IIndexScanner<T> scanner)
		{
			var index = scanner as Index<T>;
			return index != null && _indexes.Contains(index);
		}

		public override bool Remove(LambdaExpression keySelector)
		{
			var index = FindCore(keySelector) as Index<T>;
			return index != null && RemoveDefinition(index);
		}

		/// <summary>
		/// A removed index is dropped; it listens to the source only weakly, so nothing else
		/// keeps it up to date or alive.
		/// </summary>
		internal override bool RemoveDefinition(IndexDefinition<T> definition)
		{
			var index = definition as Index<T>;
			if (index == null || !_indexes.Remove(index))
				return false;
			Version++;
			OnChanged(index, IndexChangeType.Remove);
			return true;
		}

		public override void Clear()
		{
			foreach (var index in _indexes.ToArray())
				RemoveDefinition(index);
		}

		public override int Count
		{
			get { return _indexes.Count; }
		}

		public override IEnumerator<IIndexScanner<T>> GetEnumerator()
		{
			return _indexes.Cast<IIndexScanner<T>>().GetEnumerator();
		}
	}

	/// <summary>
	/// The subindexes of an index definition: within each key of the definition, its items
	/// indexed again by another key.
	/// </summary>
	public sealed class SubindexCollection<T> : IEnumerable<Subindex<T>>, IDefinitionCollection<T>
	{
		internal readonly List<Subindex<T>> _items = new List<Subindex<T>>();
		private readonly IndexDefinition<T> _owner;

		internal SubindexCollection(IndexDefinition<T> owner)
		{
			_owner = owner;
		}

		public int Count
		{
			get { return _items.Count; }
		}

		/// <summary>
		/// Adds a subindex on the key selector, or returns the one that exists. It compares
		/// strings in the culture of its index.
		/// </summary>
		public Subindex<T, TKey> Add<TKey>(Expression<Func<T, TKey>> keySelector)
		{
			return Add(keySelector, false);
		}

		public Subindex<T, TKey> Add<TKey>(Expression<Func<T, TKey>> keySelector, bool keyIsUnique)
		{
			Argument.NotNull(keySelector, "keySelector");
			bool created;
			return _owner.AddSubindex(_owner, keySelector.ToFunc(), false,
				IndexedQueryExtensions.SelectIndexingAlgorithm(keySelector, keyIsUnique), keyIsUnique, null, out created);
		}

		internal Subindex<T, TKey> Find<TKey>(LambdaExpression keySelector)
		{
			return _items.OfType<Subindex<T, TKey>>()
				.FirstOrDefault(s => s.KeySelector.DeepEquals(keySelector, ExpressionComparisonOptions.ParametersByIndex));
		}

		/// <summary>
		/// The subindex on the key selector. When there is none and shouldBe is set, one is
		/// created (if the index takes subindexes); shouldBe then tells whether it was.
		/// </summary>
		internal Subindex<T> Find(LambdaExpression keySelector, ref bool shouldBe)
		{
			Argument.NotNull(keySelector, "keySelector");
			var found = _items.FirstOrDefault(s => s.KeySelector.DeepEquals(keySelector, ExpressionComparisonOptions.ParametersByIndex));
			if (found != null || !shouldBe || !_owner.Algorithm.SupportsSubindexes)
			{
				shouldBe = false;
				return found;
			}
			return (Subindex<T>)typeof(SubindexCollection<T>).GetMethod("Create", BindingFlags.NonPublic | BindingFlags.Instance)
				.MakeGenericMethod(keySelector.Body.Type).Invoke(this, new object[] { keySelector });
		}

		private Subindex<T, TKey> Create<TKey>(LambdaExpression keySelector)
		{
			bool created;
			return _owner.AddSubindex(_owner, new Function<T, TKey>(keySelector), false,
				IndexedQueryExtensions.SelectIndexingAlgorithm(keySelector, false), false, null, out created);
		}

		bool IDefinitionCollection<T>.Remove(IndexDefinition<T> definition)
		{
			var subindex = definition as Subindex<T>;
			return subindex != null && _items.Contains(subindex) && _owner.RemoveSubindex(subindex);
		}

		public IEnumerator<Subindex<T>> GetEnumerator()
		{
			return _items.GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
