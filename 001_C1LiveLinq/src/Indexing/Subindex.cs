/*
 * Represents an index definition nested under a parent definition, with a typed variant that holds
 * the key selector as a Function. Requests to add or remove a further subindex are handed to
 * Parent, so they travel up the chain. A subindex counts as dead once Parent is null. GetScanner
 * asks the query for the scanner of this subindex.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq.Expressions;
using C1.LiveLinq.Expressions;
using C1.LiveLinq.Indexing.Search;
using SmartAssembly.Attributes;

namespace C1.LiveLinq.Indexing
{
	public abstract class Subindex<T> : IndexDefinition<T>
	{
		#region Grouping

		public IndexDefinition<T> Parent { get; protected internal set; }

		internal bool IsDead
		{
			get { return Parent == null; }
		}

		internal int Ordinal { get; set; }

		internal Subindex(LambdaExpression keySelector,
			IndexDefinition<T> parent, bool keyIsUnique, CultureInfo locale)
			: base(keySelector, keyIsUnique, locale)
		{
			Argument.NotNull(parent, "parent");
			Parent = parent;
		}

		#endregion
		internal abstract IIndexScanner<T> GetScanner(IndexQuery<T> query);

		internal override Subindex<T, TKey2> AddSubindex<TKey2>(IndexDefinition<T> parent,
			Function<T, TKey2> keySelector, bool onlyOnce, IndexingAlgorithm algorithm,
			bool keyIsUnique, CultureInfo locale, out bool wasCreated)
		{
			// Passes the caller's parent argument on unchanged, not this subindex.
			return Parent.AddSubindex(parent, keySelector, onlyOnce, algorithm,
				keyIsUnique, locale, out wasCreated);
		}

		internal override bool RemoveSubindex(Subindex<T> definition)
		{
			Argument.NotNull(definition, "definition");

			return Parent.RemoveSubindex(definition);
		}
	}

	public abstract class Subindex<T, TKey> : Subindex<T>
	{
		#region Index settings

		internal readonly Function<T, TKey> _keySelectorFunc;

		public Expression<Func<T, TKey>> KeySelector
		{
			get { return _keySelectorFunc.Expression; }
		}

		internal override object KeySelectorFunc
		{
			get { return _keySelectorFunc; }
		}

		#endregion

		#region Base class refinement -- specific methods

		internal Subindex(Function<T, TKey> keySelector, IndexDefinition<T> parent, bool keyIsUnique, CultureInfo locale)
			: base(keySelector.AsLambdaSafe("keySelector"), parent, keyIsUnique, locale)
		{
			_keySelectorFunc = keySelector;
		}

		internal override IIndexScanner<T> GetScanner(IndexQuery<T> query)
		{
			return query.Subindex(this);
		}
		#endregion
	}
}
