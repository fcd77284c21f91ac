using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading;
using C1.LiveLinq.Expressions;
using C1.LiveLinq.Indexing.Search;
using SmartAssembly.Attributes;

namespace C1.LiveLinq.Indexing
{
	/// <summary>
	/// Describes set of projected keys to index on.
	/// </summary>
	public abstract class ScannerCollection<T> : ICollection<IIndexScanner<T>>, IDefinitionCollection<T>
	{
		private static readonly RuntimeMethodHandle methodAdd
			= typeof(ScannerCollection<T>).GetMethod("AddLateBound", BindingFlags.NonPublic | BindingFlags.Instance).MethodHandle;

		/// <summary>
		/// Shared instance with nothing in it. Lookups and removals fail, and Count is 0. Adding
		/// throws NotSupportedException because AddCore is not overridden.
		/// </summary>
		internal static readonly ScannerCollection<T> Empty = new EmptyCollection();

		private class EmptyCollection : ScannerCollection<T>
		{
			internal override IIndexScanner<T> FindCore(LambdaExpression keySelector)
			{
				return null;
			}

			public override IEnumerator<IIndexScanner<T>> GetEnumerator()
			{
				return EmptyEnumerator<IIndexScanner<T>>.Instance;
			}

			internal override bool ContainsCore(IIndexScanner<T> scanner)
			{
				return false;
			}

			public override int Count
			{
				get { return 0; }
			}

			public override void Clear() { }

			public override bool Remove(LambdaExpression keySelector)
			{
				return false;
			}

			internal override bool RemoveDefinition(IndexDefinition<T> definition)
			{
				return false;
			}
		}

		internal int Version { get; set; }

		internal ScannerCollection() { }

		#region ICollection<IndexScanner<T>>

		/// <summary>
		/// In .NET 4, type inference is not done for late-bound method calls.
		/// In such calls, even generic arguments have to be passed explicitly.
		/// </summary>
	[DoNotObfuscate, DoNotPrune]
		private IIndexScanner<T, TKey> AddLateBound<TKey>(Expression<Func<T, TKey>> keySelector,
			bool keyIsUnique, bool onlyOnce, IndexingAlgorithm algorithm, CultureInfo locale, out bool created)
		{
			// This goes straight to AddCore and skips the null checks in Add<TKey>, so callers
			// must validate first, as the LambdaExpression overload of Add does.
			return AddCore(keySelector.ToFunc(), keyIsUnique, onlyOnce, algorithm, locale, out created);
		}

		void ICollection<IIndexScanner<T>>.Add(IIndexScanner<T> item)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Collections that accept new indexes override both this and AddCore. Otherwise AddCore
		/// throws.
		/// </summary>
		internal virtual bool CanAdd { get { return false; } }

		internal virtual IIndexScanner<T, TKey> AddCore<TKey>(Function<T, TKey> keySelector,
			bool keyIsUnique, bool onlyOnce, IndexingAlgorithm algorithm, CultureInfo locale, out bool wasCreated)
		{
			// Overrides return the existing index when one matches the key selector, and report
			// that through wasCreated.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Adds an index definition on specific key selector if it doesn't exist.
		/// </summary>
		/// <param name="keySelector">Key selector to look for.</param>
		/// <param name="keyIsUnique">Specifies that the value, projected from the specified
		/// key selector (usually member access), uniquely identifies an item.</param>
		/// <param name="onlyOnce">If true, the value, projected from the specified key selector,
		/// may be read only once and its value cannot change. This allows certain optimizations
		/// within index operation processing.</param>
		/// <param name="algorithm">Indexing algorithm to use.</param>
		/// <param name="locale">Cultural settings for string value comparison.</param>
		/// <param name="wasCreated">Returns whether a new index has
		/// been created by this call or an existing index being returned.</param>
		/// <returns>
		/// A newly created index definition or an existing one,
		/// associated with a given projected key.</returns>
		internal IIndexScanner<T, TKey> Add<TKey>(Function<T, TKey> keySelector,
			bool keyIsUnique, bool onlyOnce, IndexingAlgorithm algorithm, CultureInfo locale, out bool wasCreated)
		{
			Argument.NotNull(keySelector, "keySelector");
			Argument.NotNull(locale, "locale");

			return AddCore(keySelector, keyIsUnique, onlyOnce,
				algorithm, locale, out wasCreated);
		}

		#region LateBound

		/// <summary>
		/// Adds an index definition on specific key selector if it doesn't exist.
		/// </summary>
		/// <param name="keySelector">Key selector to look for.</param>
		/// <param name="keyIsUnique">Specifies that the value, projected from the specified
		/// key selector (usually member access), uniquely identifies an item.</param>
		/// <param name="onlyOnce">If true, the value, projected from the specified key selector,
		/// may be read only once and its value cannot change. This allows certain optimizations
		/// within index operation processing.</param>
		/// <param name="algorithm">Indexing algorithm to use.</param>
		/// <param name="locale">Cultural settings for string value comparison.</param>
		/// <returns>
		/// A newly created index definition or an existing one,
		/// associated with a given projected key.</returns>
		public IIndexScanner<T> Add(LambdaExpression keySelector,
			bool keyIsUnique, bool onlyOnce, IndexingAlgorithm algorithm, CultureInfo locale)
		{
			// The created flag is dropped. Callers that need it use the internal overload.
			bool created;
			return Add(keySelector, keyIsUnique, onlyOnce, algorithm, locale, out created);
		}

		internal IIndexScanner<T> Add(LambdaExpression keySelector,
			bool keyIsUnique, bool onlyOnce, IndexingAlgorithm algorithm, CultureInfo locale,
			out bool created)
		{
			// this should be the only method directly accepting arbitrary instances of LambdaExpression to protect Add<TKey> from it.
			Argument.NotNull(keySelector, "keySelector");
			Argument.NotNull(algorithm, "algorithm");
			Argument.NotNull(locale, "locale");

			// Supplying the type handle is required here because the declaring type is generic.
			// Without it, GetMethodFromHandle throws ArgumentException.
			var addMethod = MethodBase.GetMethodFromHandle(methodAdd, typeof(ScannerCollection<T>).TypeHandle) as MethodInfo;

			// The trailing false is only a slot for the out parameter. Invoke writes the out value
			// back into this array, and it is read after the call.
			var methodParams = new object[]
				{
					keySelector, keyIsUnique, onlyOnce, algorithm, locale, false
				};

			// TKey is taken from the lambda's return type, so x => x.Name closes the method as
			// AddLateBound<string>. A lambda that is not a Func<T, TKey> over T fails the argument
			// conversion inside Invoke. Exceptions thrown by the invoked method arrive wrapped in
			// TargetInvocationException.
			var scanner = addMethod
				.MakeGenericMethod(keySelector.Body.Type)
				.Invoke(this, methodParams) as IIndexScanner<T>;
			created = (bool)methodParams[5];
			return scanner;
		}

		#endregion

		#region Derived methods

		/// <summary>
		/// Adds an index definition on specific key selector, if it doesn't exist.
		/// </summary>
		/// <param name="keySelector">Key selector to look for.</param>
		/// <param name="keyIsUnique">Specifies that the value, projected from the specified
		/// key selector (usually member access), uniquely identifies an item.</param>
		/// <param name="onlyOnce">If true, the value, projected from the specified key selector,
		/// may be read only once and its value cannot change. This allows certain optimizations
		/// within index operation processing.</param>
		/// <param name="algorithm">Indexing algorithm to use.</param>
		/// <param name="locale">Cultural settings for string value comparison.</param>
		/// <returns>A newly created index definition or an existing one,
		/// associated with a given projected key.</returns>
		public IIndexScanner<T, TKey> Add<TKey>(Expression<Func<T, TKey>> keySelector,
			bool keyIsUnique, bool onlyOnce, IndexingAlgorithm algorithm, CultureInfo locale)
		{
			bool created;
			return Add(keySelector.ToFunc(), keyIsUnique, onlyOnce, algorithm, locale, out created);
		}

		/// <summary>
		/// Adds an index definition on specific key selector with default parameters, if it doesn't exist.
		/// </summary>
		/// <param name="keySelector">Key selector to look for.</param>
		/// <param name="keyIsUnique">Specifies that the value, projected from the specified
		/// key selector (usually member access), uniquely identifies an item.</param>
		/// <param name="onlyOnce">If true, the value, projected from the specified key selector,
		/// may be read only once and its value cannot change. This allows certain optimizations
		/// within index operation processing.</param>
		/// <param name="locale">Cultural settings for string value comparison.</param>
		/// <returns>A newly created index definition or an existing one,
		/// associated with a given projected key.</returns>
		public IIndexScanner<T, TKey> Add<TKey>(Expression<Func<T, TKey>> keySelector,
			bool keyIsUnique, bool onlyOnce, CultureInfo locale)
		{
			// The algorithm is chosen from the key expression and its uniqueness.
			return Add(keySelector, keyIsUnique, onlyOnce,
				IndexedQueryExtensions.SelectIndexingAlgorithm(keySelector, keyIsUnique), locale);
		}

		/// <summary>
		/// Adds an index definition on specific key selector with default parameters, if it doesn't exist.
		/// </summary>
		/// <param name="keySelector">Key selector to look for.</param>
		/// <param name="keyIsUnique">Specifies that the value, projected from the specified
		/// key selector (usually member access), uniquely identifies an item.</param>
		/// <param name="onlyOnce">If true, the value, projected from the specified key selector,
		/// may be read only once and its value cannot change. This allows certain optimizations
		/// within index operation processing.</param>
		/// <returns>A newly created index definition or an existing one,
		/// associated with a given projected key.</returns>
		public IIndexScanner<T, TKey> Add<TKey>(Expression<Func<T, TKey>> keySelector, bool keyIsUnique, bool onlyOnce)
		{
			// The culture is read on every call, so indexes added from threads with different
			// cultures can compare strings differently.
			return Add(keySelector, keyIsUnique, onlyOnce, CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Adds an index definition on specific key selector with default parameters, if it doesn't exist.
		/// </summary>
		/// <param name="keySelector">Key selector to look for.</param>
		/// <param name="keyIsUnique">Specifies that the value, projected from the specified
		/// key selector (usually member access), uniquely identifies an item.</param>
		/// <returns>A newly created index definition or an existing one,
		/// associated with a given projected key.</returns>
		public IIndexScanner<T, TKey> Add<TKey>(Expression<Func<T, TKey>> keySelector, bool keyIsUnique)
		{
			return Add(keySelector, keyIsUnique, false);
		}

		/// <summary>
		/// Adds an index definition on specific key selector with default parameters, if it doesn't exist.
		/// </summary>
		/// <param name="keySelector">Key selector to look for.</param>
		/// <returns>A newly created index definition or an existing one,
		/// associated with a given projected key.</returns>
		public IIndexScanner<T, TKey> Add<TKey>(Expression<Func<T, TKey>> keySelector)
		{
			return Add(keySelector, false);
		}

		internal IIndexScanner<T, TKey> Add<TKey>(Function<T, TKey> keySelector)
		{
			bool created;
			// Same defaults as the public single-argument Add: not unique, not read-once, default
			// algorithm and current culture.
			return Add(keySelector, false, false, IndexedQueryExtensions.SelectIndexingAlgorithm(keySelector.Expression, false),
				CultureInfo.CurrentCulture, out created);
		}

		/// <summary>
		/// Lookup is by key expression. When create is true, a missing index is added with the
		/// defaults of Add(Function).
		/// </summary>
		internal IIndexScanner<T, TKey> Find<TKey>(Function<T, TKey> keySelector, bool create)
		{
			var scanner = Find(keySelector.Expression);
			if (scanner == null & create)
				scanner = Add(keySelector);
			return scanner;
		}

		internal IIndexScanner<T> Add(LambdaExpression keySelector)
		{
			bool created;
			return Add(keySelector, false, false, IndexedQueryExtensions.SelectIndexingAlgorithm(keySelector, false),
				CultureInfo.CurrentCulture, out created);
		}

		#endregion

		#endregion

		#region Search

		/// <summary>
		/// Returns an existing index definition, or null if there is none.
		/// </summary>
		/// <param name="keySelector">Key to look for.</param>
		/// <returns>An index definition with the given indexed key.</returns>
		public IIndexScanner<T> Find(LambdaExpression keySelector)
		{
			return FindCore(keySelector);
		}

		internal abstract IIndexScanner<T> FindCore(LambdaExpression keySelector);

		#region Derived methods

		/// <summary>
		/// Returns an existing index definition, or null if there is none.
		/// </summary>
		/// <param name="keySelector">Key to look for.</param>
		/// <typeparam name="TKey">A type of the projected index key.</typeparam>
		/// <returns>An index definition with the given indexed key.</returns>
		public IIndexScanner<T, TKey> Find<TKey>(Expression<Func<T, TKey>> keySelector)
		{
			// A null result casts to null. A found scanner whose key type differs from TKey throws
			// InvalidCastException.
			return (IIndexScanner<T, TKey>)FindCore(keySelector);
		}
		#endregion

		#endregion

		#region ICollection<T> implementation (partial)

		bool ICollection<IIndexScanner<T>>.Contains(IIndexScanner<T> item)
		{
			return ContainsCore(item);
		}

		#region Derived methods (late-bound)

		/// <summary>
		/// Determines whether the collection contains an index with a given key.
		/// </summary>
		/// <param name="keySelector">Key to look for.</param>
		/// <returns>True if an index with a given key exists in the collection; otherwise, false.</returns>
		public bool Contains(LambdaExpression keySelector)
		{
			return Find(keySelector) != null;
		}
		#endregion

		#region Derived methods

		/// <summary>
		/// Determines whether the collection contains an index with a given key.
		/// </summary>
		/// <param name="keySelector">Key to look for.</param>
		/// <typeparam name="TKey">A type of the projected index key.</typeparam>
		/// <returns>True if an index with a given key exists in the collection; otherwise, false.</returns>
		public bool Contains<TKey>(Expression<Func<T, TKey>> keySelector)
		{
			return Find(keySelector) != null;
		}
		#endregion

		internal abstract bool ContainsCore(IIndexScanner<T> scanner);

		void ICollection<IIndexScanner<T>>.CopyTo(IIndexScanner<T>[] array, int arrayIndex)
		{
			// Arguments are validated before the early return, so a bad array or index throws even
			// when the collection is empty.
			array.CheckCopyToArgs(arrayIndex, Count);
			if (Count == 0)
				return;
			foreach (var s in this)
				array[arrayIndex++] = s;
		}

		/// <summary>
		/// Reported as read-only because the interface's Add and Remove always throw. Indexes are
		/// added and removed by key selector instead.
		/// </summary>
		bool ICollection<IIndexScanner<T>>.IsReadOnly
		{
			get { return true; }
		}
		#endregion

		#region Removal

		bool ICollection<IIndexScanner<T>>.Remove(IIndexScanner<T> item)
		{
			throw new NotSupportedException();
		}

		#region LateBound

		/// <summary>
		/// Removes an index definition, specified by its key selector.
		/// </summary>
		/// <param name="keySelector">Key selector of the definition to remove.</param>
		/// <returns>True, if an index is successfully found and removed; otherwise, false.</returns>
		public abstract bool Remove(LambdaExpression keySelector);
		#endregion

		#region Derived methods

		/// <summary>
		/// Removes an index definition, specified by its key selector.
		/// </summary>
		/// <param name="keySelector">Key selector of the definition to remove.</param>
		/// <typeparam name="TKey">A type of the projected index key.</typeparam>
		/// <returns>True, if an index is successfully found and removed; otherwise, false.</returns>
		public bool Remove<TKey>(Expression<Func<T, TKey>> keySelector)
		{
			// The cast selects the abstract LambdaExpression overload. Without it, this call would
			// bind back to itself and recurse.
			return Remove((LambdaExpression)keySelector);
		}
		#endregion


		bool IDefinitionCollection<T>.Remove(IndexDefinition<T> definition)
		{
			return RemoveDefinition(definition);
		}

		internal abstract bool RemoveDefinition(IndexDefinition<T> definition);

		#endregion

		#region IEnumerable

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		#endregion

		#region Change notifications

		/// <summary>
		/// Raised synchronously on the calling thread, before this call returns.
		/// </summary>
		internal void OnChanged(IndexDefinition<T> definition, IndexChangeType changeType)
		{
			OnChanged(new IndexChangedEventArgs<T>(changeType, definition));
		}

		EventHandler<IndexChangedEventArgs<T>> changed;

		/// <summary>
		/// Lock-free subscribe and unsubscribe. Delegates are immutable, so each attempt builds a
		/// new list and publishes it only if the field still holds the list it started from. A
		/// concurrent change forces a retry, so no handler is lost.
		/// </summary>
		internal event EventHandler<IndexChangedEventArgs<T>> Changed
		{
			add
			{
				EventHandler<IndexChangedEventArgs<T>> prior;
				var latest = changed;
				do
				{
					prior = latest;
					var intendedValue = (EventHandler<IndexChangedEventArgs<T>>)Delegate.Combine(prior, value);
					latest = Interlocked.CompareExchange(ref changed, intendedValue, prior);
				}
				while (latest != prior);
			}
			remove
			{
				EventHandler<IndexChangedEventArgs<T>> prior;
				var latest = changed;
				do
				{
					prior = latest;
					// Removing a handler that is not subscribed leaves the list unchanged.
					var intendedValue = (EventHandler<IndexChangedEventArgs<T>>)Delegate.Remove(prior, value);
					latest = Interlocked.CompareExchange(ref changed, intendedValue, prior);
				}
				while (latest != prior);
			}
		}

		internal virtual void OnChanged(IndexChangedEventArgs<T> e)
		{
			// Read the field once. A concurrent unsubscribe of the last handler then cannot turn
			// it null between the check and the call.
			var changedInvocationList = changed;
			if (changedInvocationList != null)
				changedInvocationList(this, e);
		}


		#endregion

		#region ICollection<IndexScanner<T>>

		/// <summary>
		/// Removes all index definitions from the collection.
		/// </summary>
		public abstract void Clear();

		/// <summary>
		/// Gets the number of index definitions in the collection.
		/// </summary>
		public abstract int Count { get; }

		#region IEnumerable

		#region Items cache

		public abstract IEnumerator<IIndexScanner<T>> GetEnumerator();
		#endregion
		#endregion
		#endregion
	}
}
