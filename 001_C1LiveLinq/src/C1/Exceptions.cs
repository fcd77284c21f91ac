using System;

namespace C1
{
	/// <summary>
	/// A check of Ensure or Assert failed: the library's own state is not what it should be.
	/// </summary>
	internal class AssertionException : Exception
	{
		public AssertionException() : base("Assertion failed.")
		{
		}

		public AssertionException(string message) : base(message)
		{
		}
	}

	/// <summary>
	/// A switch over an enum met a value it does not handle.
	/// </summary>
	internal class UnexpectedEnumValueException<T> : ArgumentOutOfRangeException where T : struct, IComparable
	{
		public UnexpectedEnumValueException(T value)
			: base("value", value, "Unexpected value " + value + " of " + typeof(T).Name + ".")
		{
			Value = value;
		}

		public T Value { get; private set; }
	}
}
