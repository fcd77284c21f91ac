using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace C1.LiveLinq.Comparers
{
	internal static class ComparerExtensions
	{
		public static IComparer<T> CreateComparer<T>(this Comparison<T> comparison)
		{
			return Comparer<T>.Create(comparison);
		}

		/// <summary>
		/// The comparer giving the opposite order.
		/// </summary>
		public static IComparer<T> Negate<T>(this IComparer<T> comparer)
		{
			return Comparer<T>.Create((x, y) => comparer.Compare(y, x));
		}

		/// <summary>
		/// Compares items by their keys.
		/// </summary>
		public static IComparer<T> Project<T, TKey>(this IComparer<TKey> keyComparer, Func<T, TKey> keySelector)
		{
			return Comparer<T>.Create((x, y) => keyComparer.Compare(keySelector(x), keySelector(y)));
		}

		public static IComparer<T> Project<T, TKey>(this IComparer<TKey> keyComparer, Func<T, TKey> keySelector, bool ascending)
		{
			var comparer = keyComparer.Project(keySelector);
			return ascending ? comparer : comparer.Negate();
		}

		public static bool Equal<T>(this IComparer<T> comparer, T x, T y)
		{
			return comparer.Compare(x, y) == 0;
		}

		/// <summary>
		/// Compares keys as CreateKeyComparer(keySelector, culture) does, smallest first or, when
		/// not ascending, largest first.
		/// </summary>
		public static IComparer<TKey> CreateKeyComparer<T, TKey>(this Expression<Func<T, TKey>> keySelector, bool ascending, CultureInfo culture)
		{
			var comparer = keySelector.CreateKeyComparer(culture);
			return ascending ? comparer : comparer.Negate();
		}

		/// <summary>
		/// The comparer an index orders its keys with: strings by the rules of the culture; a key
		/// made of several values (new { x.A, x.B }) value by value, each string among them by
		/// the culture too; other keys by their own order. Null comes first.
		/// </summary>
		public static IComparer<TKey> CreateKeyComparer<T, TKey>(this Expression<Func<T, TKey>> keySelector, CultureInfo culture)
		{
			var composite = keySelector.Body as NewExpression;
			if (composite != null && composite.Members != null && composite.Members.Count > 0 && typeof(TKey) != typeof(string))
			{
				var parts = composite.Members.Select(m => CreateMemberComparer(m, culture)).ToArray();
				return Comparer<TKey>.Create((x, y) =>
				{
					if (ReferenceEquals(x, y))
						return 0;
					if (x == null)
						return -1;
					if (y == null)
						return 1;
					foreach (var part in parts)
					{
						int cmp = part(x, y);
						if (cmp != 0)
							return cmp;
					}
					return 0;
				});
			}
			return (IComparer<TKey>)CreateValueComparer(typeof(TKey), culture);
		}

		private static Func<object, object, int> CreateMemberComparer(MemberInfo member, CultureInfo culture)
		{
			var property = member as PropertyInfo ?? (member as MethodInfo == null ? null : GetPropertyOfGetter((MethodInfo)member));
			var field = member as FieldInfo;
			Func<object, object> read = property != null ? (Func<object, object>)(o => property.GetValue(o, null)) : o => field.GetValue(o);
			var type = property != null ? property.PropertyType : field.FieldType;
			var comparer = type == typeof(string) ? (IComparer)StringComparer.Create(culture, false) : Comparer.Default;
			return (x, y) =>
			{
				var a = read(x);
				var b = read(y);
				if (a == null)
					return b == null ? 0 : -1;
				if (b == null)
					return 1;
				return comparer.Compare(a, b);
			};
		}

		/// <summary>
		/// NewExpression.Members holds the getters (not the properties) of an anonymous type
		/// on some platforms.
		/// </summary>
		private static PropertyInfo GetPropertyOfGetter(MethodInfo getter)
		{
			return getter.DeclaringType.GetProperties().FirstOrDefault(p => p.GetGetMethod() == getter);
		}

		private static object CreateValueComparer(Type type, CultureInfo culture)
		{
			if (type == typeof(string))
				return StringComparer.Create(culture, false);
			return typeof(Comparer<>).MakeGenericType(type).GetProperty("Default").GetValue(null, null);
		}

		/// <summary>
		/// Compares items by the key the selector gives them: string keys by the rules of the
		/// culture, other keys by their own order; null first.
		/// </summary>
		public static IComparer<T> CreateItemComparer<T>(Func<T, object> keySelector, CultureInfo culture)
		{
			var strings = StringComparer.Create(culture, false);
			return Comparer<T>.Create((x, y) =>
			{
				var a = keySelector(x);
				var b = keySelector(y);
				if (a == null)
					return b == null ? 0 : -1;
				if (b == null)
					return 1;
				return a is string && b is string ? strings.Compare(a, b) : Comparer.Default.Compare(a, b);
			});
		}

		/// <summary>
		/// Compares by the first comparer, then by the next for items that the first finds equal,
		/// and so on.
		/// </summary>
		internal sealed class CompositeComparer<T> : IComparer<T>
		{
			internal readonly IComparer<T>[] _subComparers;

			public CompositeComparer(params IComparer<T>[] subComparers)
			{
				Argument.NotNullOrEmpty(subComparers, "subComparers");
				_subComparers = subComparers;
			}

			public int Compare(T x, T y)
			{
				foreach (var comparer in _subComparers)
				{
					int cmp = comparer.Compare(x, y);
					if (cmp != 0)
						return cmp;
				}
				return 0;
			}
		}
	}
}
