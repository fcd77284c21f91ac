using System;
using System.Collections.Generic;
using System.Linq;

namespace C1.LiveLinq
{
	/// <summary>
	/// Checks of method arguments; each throws the standard argument exception naming the
	/// parameter.
	/// </summary>
	internal static class Argument
	{
		public static void NotNull(object value, string paramName)
		{
			if (value == null)
				throw new ArgumentNullException(paramName);
		}

		/// <summary>
		/// Checks the value and hands it back, for use inside expressions (constructor chains).
		/// </summary>
		public static T ArgNotNull<T>(T value, string paramName)
		{
			if (value == null)
				throw new ArgumentNullException(paramName);
			return value;
		}

		public static void NotNullOrEmpty<T>(IEnumerable<T> value, string paramName)
		{
			NotNull(value, paramName);
			if (!value.Any())
				throw new ArgumentException(paramName + " is empty.", paramName);
		}

		public static void NotLess<T>(T value, T limit, string paramName) where T : IComparable<T>
		{
			if (value.CompareTo(limit) < 0)
				throw new ArgumentOutOfRangeException(paramName, value, null);
		}

		public static void NotGreater<T>(T value, T limit, string paramName) where T : IComparable<T>
		{
			if (value.CompareTo(limit) > 0)
				throw new ArgumentOutOfRangeException(paramName, value, null);
		}

		public static void ThrowIf(bool condition, string paramName)
		{
			if (condition)
				throw new ArgumentException(paramName + " is not valid.", paramName);
		}
	}
}
