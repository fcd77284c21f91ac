using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using C1.LiveLinq.Expressions;

namespace C1.LiveLinq
{
	/// <summary>
	/// Helpers over sequences that the indexes use.
	/// </summary>
	internal static class Sequence
	{
		/// <summary>
		/// A sequence enumerated more than once is materialized first, unless it is a collection
		/// already (enumerating it again costs nothing then).
		/// </summary>
		public static IEnumerable<T> CacheIfQuery<T>(IEnumerable<T> source)
		{
			if (source is ICollection<T> || source is ICollection)
				return source;
			return source.ToList();
		}

		/// <summary>
		/// Whether the two sequences hold the same items, however often each.
		/// </summary>
		public static bool SetEquals<T>(IEnumerable<T> first, IEnumerable<T> second, IEqualityComparer<T> comparer)
		{
			return new HashSet<T>(first, comparer).SetEquals(second);
		}

		/// <summary>
		/// The first item that enumerating the sequence gives, or default when it gives none.
		/// </summary>
		public static T ActualFirstOrDefault<T>(IEnumerable<T> source)
		{
			using (var enumerator = source.GetEnumerator())
				return enumerator.MoveNext() ? enumerator.Current : default(T);
		}

		/// <summary>
		/// A sequence whose enumerator comes from the factory, called each time the sequence is
		/// enumerated.
		/// </summary>
		public static IEnumerable<T> MakeEnumerable<T>(Func<IEnumerator<T>> enumeratorFactory)
		{
			return new FuncEnumerable<T>(enumeratorFactory);
		}

		private sealed class FuncEnumerable<T> : IEnumerable<T>
		{
			private readonly Func<IEnumerator<T>> _factory;

			public FuncEnumerable(Func<IEnumerator<T>> factory)
			{
				_factory = factory;
			}

			public IEnumerator<T> GetEnumerator()
			{
				return _factory();
			}

			IEnumerator IEnumerable.GetEnumerator()
			{
				return GetEnumerator();
			}
		}

		/// <summary>
		/// The items of the first enumerator, then those of the second.
		/// </summary>
		public static IEnumerator<T> Concat<T>(IEnumerator<T> first, IEnumerator<T> second)
		{
			using (first)
				while (first.MoveNext())
					yield return first.Current;
			using (second)
				while (second.MoveNext())
					yield return second.Current;
		}

		public static IEnumerator<T> Concat<T>(IEnumerable<T> first, IEnumerator<T> second)
		{
			return Concat(first.GetEnumerator(), second);
		}

		/// <summary>
		/// The sequence read once, when it is first enumerated, and kept: later enumerations
		/// return the same items.
		/// </summary>
		public static IEnumerable<T> WithCaching<T>(this IEnumerable<T> source)
		{
			Argument.NotNull(source, "source");
			var cache = new Lazy<List<T>>(() => source.ToList());
			return MakeEnumerable(() => cache.Value.GetEnumerator());
		}

		/// <summary>
		/// Stable sort by the comparer: items that compare equal keep their order.
		/// </summary>
		public static IEnumerable<T> OrderBy<T>(this IEnumerable<T> source, IComparer<T> comparer)
		{
			return Enumerable.OrderBy(source, x => x, comparer);
		}

		/// <summary>
		/// True when the source declares (through IOrderedSequence) that its first order key is
		/// the given key selector in the given direction, so sorting it again can be skipped.
		/// </summary>
		public static bool IsOrderedSequence<T, TKey>(IEnumerable<T> source, Expression<Func<T, TKey>> keySelector, bool ascending)
		{
			var ordered = source as IOrderedSequence<T>;
			if (ordered == null || ordered.Order == null || ordered.Order.Keys.Count == 0)
				return false;
			var first = ordered.Order.Keys[0];
			return first.Ascending == ascending && first.KeySelector.DeepEquals(keySelector, ExpressionComparisonOptions.ParametersByIndex);
		}
	}

	internal static class SequenceExtensions
	{
		/// <summary>
		/// The position of the first item that matches, or -1.
		/// </summary>
		public static int IndexOf<T>(this IEnumerable<T> source, Func<T, bool> match)
		{
			var index = 0;
			foreach (var item in source)
			{
				if (match(item))
					return index;
				index++;
			}
			return -1;
		}

		/// <summary>
		/// Joins the texts of the items with the separator.
		/// </summary>
		public static string ConcatString<T>(this IEnumerable<T> source, Func<T, string> toString, string separator)
		{
			var builder = new StringBuilder();
			foreach (var item in source)
			{
				if (builder.Length > 0)
					builder.Append(separator);
				builder.Append(toString(item));
			}
			return builder.ToString();
		}
	}

	/// <summary>
	/// Enumerator over the items of an array.
	/// </summary>
	internal sealed class ArrayEnumerator<T> : IEnumerator<T>
	{
		private readonly T[] _items;
		private int _index = -1;

		public ArrayEnumerator(T[] items)
		{
			_items = items;
		}

		public T Current
		{
			get { return _items[_index]; }
		}

		object IEnumerator.Current
		{
			get { return Current; }
		}

		public bool MoveNext()
		{
			return _index < _items.Length && ++_index < _items.Length;
		}

		public void Reset()
		{
			_index = -1;
		}

		public void Dispose()
		{
		}
	}

	/// <summary>
	/// Enumerator over a single item.
	/// </summary>
	internal sealed class OnceEnumerator<T> : IEnumerator<T>
	{
		private readonly T _item;
		private int _state;

		public OnceEnumerator(T item)
		{
			_item = item;
		}

		public T Current
		{
			get { return _item; }
		}

		object IEnumerator.Current
		{
			get { return _item; }
		}

		public bool MoveNext()
		{
			return ++_state == 1;
		}

		public void Reset()
		{
			_state = 0;
		}

		public void Dispose()
		{
		}
	}

	/// <summary>
	/// Casts of untyped keys (given through the object-keyed scanner interface) to an index's key
	/// type.
	/// </summary>
	internal static class KeyCastExtensions
	{
		/// <summary>
		/// Null stays null (or the default of a value type key); a key of another type throws
		/// InvalidCastException.
		/// </summary>
		public static TKey CastKey<TKey>(this object key)
		{
			if (key == null)
				return default(TKey);
			return (TKey)key;
		}

		public static IEnumerable<TKey> CastKeys<TKey>(this IEnumerable keys)
		{
			foreach (var key in keys)
				yield return key.CastKey<TKey>();
		}
	}
}
