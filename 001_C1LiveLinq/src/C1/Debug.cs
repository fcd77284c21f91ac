using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

namespace C1
{
	/// <summary>
	/// The factories return the exception instead of throwing it, so callers write throw
	/// Error.X(...) and the compiler sees the path end.
	/// </summary>
	internal static class Error
	{
		/// <summary>
		/// The struct, IComparable constraint admits any enum type.
		/// </summary>
		public static UnexpectedEnumValueException<T> UnexpectedEnumValue<T>(T value) where T : struct, IComparable
		{
			return new UnexpectedEnumValueException<T>(value);
		}

		public static Exception NoImplementation(bool supported)
		{
			if (supported)
				return new NotImplementedException();

			return new NotSupportedException();
		}
	}

	/// <summary>
	/// Calls to members marked Conditional("DEBUG") are removed from callers compiled without
	/// DEBUG, argument expressions included, so an argument with side effects runs only in debug
	/// builds. DebuggerStepThrough makes the debugger step over these bodies.
	/// </summary>
	[SmartAssembly.Attributes.DoNotObfuscateType, SmartAssembly.Attributes.DoNotPruneType]
	internal class Assert
	{
#region Debug.Assert/IsNull

		[Conditional("DEBUG"), DebuggerStepThrough]
		public static void IsDefault<T>(T value)
		{
		}

		[Conditional("DEBUG"), DebuggerStepThrough]
		public static void NotNull<T>(T value)
		{
		}

		[Conditional("DEBUG"), DebuggerStepThrough]
		public static void NotNull<T>(T value, string message)
		{
		}

		[Conditional("DEBUG"), DebuggerStepThrough]
		public static void IsNull<T>(T value)
		{
		}

		[Conditional("DEBUG"), DebuggerStepThrough]
		public static void IsNull(params object[] values)
		{
			// A bare null argument binds to the params array itself rather than to one element, so
			// values can be null here.
			if (values != null)
				foreach (object value in values)
				{
				}
		}

		[Conditional("DEBUG"), DebuggerStepThrough]
		public static void NotNullOrEmpty(string value)
		{
			// All debug code will be removed on compilation
		}

		[Conditional("DEBUG"), DebuggerStepThrough]
		public static void NotNullOrEmpty<T>(T[] array)
		{
			// All debug code will be removed on compilation
		}

		[Conditional("DEBUG"), DebuggerStepThrough]
		public static void NotNullOrEmpty<T>(IEnumerable<T> list)
		{
			// All debug code will be removed on compilation
		}

		[Conditional("DEBUG")]
		[DebuggerStepThrough]
		public static void NotNull(params object[] values)
		{
			foreach (object value in values)
			{ 
			}
		}

		[Conditional("DEBUG"), DebuggerStepThrough]
		public static void NotNull(object value, string message)
		{
			// All debug code will be removed on compilation
		}

		/// <summary>
		/// No Conditional attribute: calls to this method, and evaluation of their arguments, stay
		/// in release builds.
		/// </summary>
		public static void IsNullOrIs<TRequired>(object value)
		{ 
		}

#endregion

		/// <summary>
		/// Asserts that specified value is valid (defined) value of given enumerated type
		/// </summary>
		/// <typeparam name="T">Enumerated type</typeparam>
		/// <param name="value">Value to test</param>
		[Conditional("DEBUG"), DebuggerStepThrough]
		public static void UnexpectedEnumValue<T>(T value) 
		{
		}

		private static void nop()
		{
		}

		/// <summary>
		/// Provides general method to assert that unexpected situation happened that shouldn't happen
		/// </summary>
		[Conditional("DEBUG"), DebuggerStepThrough]
		public static void Fail()
		{
			// All debug code will be removed on compilation
		}

		/// <summary>
		/// Provides general method to assert that unexpected situation happened that shouldn't happen
		/// </summary>
		/// <param name="message">Description of what happened</param>
		[Conditional("DEBUG"), DebuggerStepThrough]
		public static void Fail(string message)
		{
			// The trace buffer is flushed before either outcome below, so the flush still happens
			// when the exception unwinds past the caller.
			LiveLinq.Trace.FlushBuffer();

			// With a debugger attached this only breaks; on resume the method returns and the
			// caller runs on past the failed assertion. Only without a debugger is an exception
			// thrown.
			if (Debugger.IsAttached)
				Debugger.Break();
			else
			{
				// Null and empty messages both use the parameterless constructor rather than
				// carrying an empty message.
				if (string.IsNullOrEmpty(message))
					throw new AssertionException();

				throw new AssertionException(message);
			}
		}

		/// <summary>
		/// Provides general method to assert that unexpected situation happened that shouldn't happen
		/// </summary>
		/// <param name="messageFormat">Formatting string for description of what happened</param>
		[Conditional("DEBUG"), DebuggerStepThrough]
		public static void Fail(string messageFormat, object arg1)
		{
			// All debug code will be removed on compilation
		}

		[Conditional("DEBUG"), DebuggerStepThrough]
		public static void Fail(string messageFormat, object arg1, object arg2)
		{
			// All debug code will be removed on compilation
		}

		[Conditional("DEBUG"), DebuggerStepThrough]
		public static void Fail(string messageFormat, object arg1, object arg2, object arg3)
		{
			// All debug code will be removed on compilation
		}

		/// <summary>
		/// Provides general method to assert that unexpected situation happened that shouldn't happen
		/// </summary>
		/// <param name="messageFormat">Formatting string for description of what happened</param>
		[Conditional("DEBUG"), DebuggerStepThrough]
		public static void Fail(string messageFormat, params object[] args)
		{
			// All debug code will be removed on compilation
		}

		[Conditional("DEBUG"), DebuggerStepThrough]
		public static void Not(bool condition)
		{
			// All debug code will be removed on compilation
		}

		[Conditional("DEBUG"), DebuggerStepThrough]
		public static void Not(bool condition, string message)
		{
			// All debug code will be removed on compilation
		}

		[Conditional("DEBUG"), DebuggerStepThrough]
		public static void Not(bool condition, string messageFormat, object arg1)
		{
			// All debug code will be removed on compilation
		}

		[Conditional("DEBUG"), DebuggerStepThrough]
		public static void Not(bool condition, string messageFormat, object arg1, object arg2)
		{
			// All debug code will be removed on compilation
		}

		/// <summary>
		/// args is a plain array, not params, so callers must build the array themselves; loose
		/// extra arguments bind to other overloads or fail to compile.
		/// </summary>
		[Conditional("DEBUG"), DebuggerStepThrough]
		public static void Not(bool condition, string messageFormat, object[] args)
		{
			// All debug code will be removed on compilation
		}

		#region Temporary testing code
		[Conditional("DEBUG"), DebuggerStepThrough]
		public static void IsOneOf<T>(T item, params T[] variants)
		{
		}

		[Conditional("DEBUG"), DebuggerStepThrough]
		public static void IsNoneOf<T>(T item, params T[] variants)
		{
		}

		[Conditional("DEBUG"), DebuggerStepThrough]
		public static void NoneOf<T>(T[] values, Func<T, bool> predicate)
		{
		}
		#endregion

		[Conditional("DEBUG"), DebuggerStepThrough]
		public static void That(bool condition)
		{
			// All debug code will be removed on compilation
		}

		[Conditional("DEBUG"), DebuggerStepThrough]
		public static void That(bool condition, string message)
		{
			// All debug code will be removed on compilation
		}

		[Conditional("DEBUG"), DebuggerStepThrough]
		public static void That(bool condition, string messageFormat, object arg1)
		{
			// All debug code will be removed on compilation
		}

		[Conditional("DEBUG"), DebuggerStepThrough]
		public static void That(bool condition, string messageFormat, object arg1, object arg2)
		{
			// All debug code will be removed on compilation
		}

		/// <summary>
		/// As with Not, args is not params and must be passed as an array.
		/// </summary>
		[Conditional("DEBUG"), DebuggerStepThrough]
		public static void That(bool condition, string messageFormat, object[] args)
		{
			// All debug code will be removed on compilation
		}

		#region Equality test

		[Conditional("DEBUG"), DebuggerStepThrough]
		public static void AreEqual<T>(T expected, T actual)
		{
			// All debug code will be removed on compilation
		}

		[Conditional("DEBUG"), DebuggerStepThrough]
		public static void AreEqual<T>(T expected, params T[] actualValues)
		{
			foreach (T value in actualValues)
			{
				// All debug code will be removed on compilation
			}
		}

		[Conditional("DEBUG"), DebuggerStepThrough]
		public static void ContentsAreEqual<T>(IEnumerable<T> expected, IEnumerable<T> actual)
		{
			// All debug code will be removed on compilation
		}

		[Conditional("DEBUG"), DebuggerStepThrough]
		public static void AreNotEqual<T>(T expected, T actual)
		{
			// All debug code will be removed on compilation
		}

		#endregion

		#region Comparisons

		/// <summary>
		/// T must implement IComparable&lt;T&gt;, so enums and types with only the non-generic
		/// IComparable do not compile with these comparisons.
		/// </summary>
		[Conditional("DEBUG"), DebuggerStepThrough]
		public static void IsGreater<T>(T value, T than, string message) where T : IComparable<T>
		{
			// All debug code will be removed on compilation
		}

		[Conditional("DEBUG"), DebuggerStepThrough]
		public static void IsGreater<T>(T value, T than) where T : IComparable<T>
		{
			// All debug code will be removed on compilation
		}

		[Conditional("DEBUG"), DebuggerStepThrough]
		public static void IsGreaterOrEqual<T>(T value, T than, string message) where T : IComparable<T>
		{
			// All debug code will be removed on compilation
		}

		[Conditional("DEBUG"), DebuggerStepThrough]
		public static void IsGreaterOrEqual<T>(T value, T than) where T : IComparable<T>
		{
			// All debug code will be removed on compilation
		}

		[Conditional("DEBUG"), DebuggerStepThrough]
		public static void IsLess<T>(T value, T than, string message) where T : IComparable<T>
		{
			// All debug code will be removed on compilation
		}

		[Conditional("DEBUG"), DebuggerStepThrough]
		public static void IsLess<T>(T value, T than) where T : IComparable<T>
		{
			// All debug code will be removed on compilation
		}

		[Conditional("DEBUG"), DebuggerStepThrough]
		public static void IsLessOrEqual<T>(T value, T than, string message) where T : IComparable<T>
		{
			// All debug code will be removed on compilation
		}

		[Conditional("DEBUG"), DebuggerStepThrough]
		public static void IsLessOrEqual<T>(T value, T than) where T : IComparable<T>
		{
			// All debug code will be removed on compilation
		}

		[Conditional("DEBUG"), DebuggerStepThrough]
		public static void Between<T>(T value, T min, T max) where T : IComparable<T>
		{
			// All debug code will be removed on compilation
		}

		[Conditional("DEBUG"), DebuggerStepThrough]
		public static void IsValidIndex<T>(int index, T[] array)
		{
			// All debug code will be removed on compilation
		}

		[Conditional("DEBUG"), DebuggerStepThrough]
		public static void IsValidIndex(int index, IList list)
		{
			// All debug code will be removed on compilation
		}

		[Conditional("DEBUG"), DebuggerStepThrough]
		public static void IsValidIndex<T>(int index, IList<T> list)
		{
			if (list != null)
			{
				// All debug code will be removed on compilation
			}
		}

		/// <summary>
		/// Provides quick way to test whether expected item located at one of given possible ordinals.
		/// </summary>
		[Conditional("DEBUG"), DebuggerStepThrough]
		public static void IsValidIndex<T>(int ordinal, IList<T> list, T expectedItem)
		{
			// All debug code will be removed on compilation
		}

		#endregion // Comparisons

		#region Misc

        [Conditional("DEBUG"), DebuggerStepThrough]
		public static void Implies(bool condition, bool consequence)
		{
			// All debug code will be removed on compilation
		}

		[Conditional("DEBUG"), DebuggerStepThrough]
		public static void AreSame(object expected, object actual)
		{
			// All debug code will be removed on compilation
		}

		/// <summary>
		/// The class constraint rejects value types at compile time, since each boxing would
		/// produce a distinct reference.
		/// </summary>
		[Conditional("DEBUG"), DebuggerStepThrough]
		public static void AreNotSame<T>(T value, T actual) where T : class
		{
			// All debug code will be removed on compilation
		}

		[Conditional("DEBUG"), DebuggerStepThrough]
		public static void DoesNotContainNulls<T>(IEnumerable<T> seq)
		{
			// All debug code will be removed on compilation
		}

		/// <summary>
		/// Like IsNullOrIs, this has no Conditional attribute, so its calls remain in every build.
		/// </summary>
		public static void IsValidEnum<T>(T enumValue) where T : struct
		{
		}

		#endregion
	}
}
