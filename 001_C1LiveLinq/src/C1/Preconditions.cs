/*
 * Guard helpers that throw ArgumentException or InvalidOperationException when a null check,
 * empty-string check or caller-supplied condition fails, and return normally otherwise; formatted
 * messages go through StringExtensions.InvariantFormat so they do not depend on the current
 * culture.
 */
using System;
using System.Diagnostics;

namespace C1
{
	internal static class Throw
	{

		/// <summary>
		/// Always throws, yet is declared void, so a caller still needs its own return or throw
		/// after the call to satisfy flow analysis.
		/// </summary>
		public static void Argument(string argName, string messageformat, params object[] messageFormatArgs)
		{
			string msg = StringExtensions.InvariantFormat(messageformat, messageFormatArgs);
			throw new ArgumentException(msg, argName);
		}

		public static void InvalidOperation(string messageFormat, params object[] formatArgs)
		{
			string message = StringExtensions.InvariantFormat(messageFormat, formatArgs);
			throw new InvalidOperationException(message);
		}
	}

	internal static class InvalidOperation
	{
		[DebuggerStepThrough]
		public static void NotNull<T>(T arg, string objectName)
		{
			// The cast to object lets the null test compile for unconstrained T; a non-nullable
			// struct never throws here, while an empty Nullable<T> does.
			if ((object)arg == null)
				throw new InvalidOperationException(StringExtensions.InvariantFormat(EMCommon.Errors_ObjIsNull, objectName));
		}

		[DebuggerStepThrough]
		public static void NotNullOrEmpty(string arg, string stringName)
		{
			// Null and "" both throw, with the same message.
			if (string.IsNullOrEmpty(arg))
				throw new InvalidOperationException(StringExtensions.InvariantFormat(EMCommon.Errors_StringIsNull, stringName));
		}

		[DebuggerStepThrough]
		public static void ThrowIf(bool condition, string message)
		{
			if (condition)
				throw new InvalidOperationException(message);
		}
	}

	internal class TypeArgument
	{
		[DebuggerStepThrough]
		public static void ThrowIf(bool condition, string argName)
		{
			if (condition)
				throw new ArgumentException(argName);
		}

		[DebuggerStepThrough]
		public static void ThrowIf(bool condition, string argName, string message)
		{
			if (condition)
				throw new ArgumentException(message, argName);
		}

		public static void IsDelegate<T>(string argName)
		{
			if (!ReflectionExtensions.IsDelegate(typeof(T)))
				throw new ArgumentException(EMCommon.TypeArgument_NotDelegate, argName);
		}
	}
}
