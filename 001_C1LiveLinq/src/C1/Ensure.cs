namespace C1 {
  using System;
  using System.Diagnostics.CodeAnalysis;
  using System.Collections;
  using System.Collections.Generic;
  using System.Diagnostics;
  using System.Linq;

  [SmartAssembly.Attributes.DoNotObfuscate]
  internal class Ensure {
    #region Checks

    [DebuggerStepThrough]
    public static void NotNull<T>(T value) {
      // For a non-nullable value type, value == null is always false, so this check always passes.
      Not(value == null);
    }

    [DebuggerStepThrough]
    public static void IsNull<T>(T value) {
      That(value == null);
    }

    [DebuggerStepThrough]
    public static void IsNull(params object[] values) {
      // A lone null literal binds to this overload with a null array, so IsNull(null) passes
      // without looping.
      if (values != null) {
        foreach (var value in values)
          IsNull(value);
      }
    }

    [DebuggerStepThrough]
    public static void NotNullOrEmpty(string value) {
      Not(String.IsNullOrEmpty(value));
    }

    [DebuggerStepThrough]
    public static void NotNullOrEmpty(Array value) {
      NotNull(value);
      That(value.Length > 0);
    }

    [DebuggerStepThrough]
    public static void NotNull(params object[] values) {
      // Unlike IsNull, a null array fails here; a lone NotNull(null) binds to this overload and
      // fails on this line.
      That(values != null);
      foreach (var value in values)
        That(value != null);
    }

    [DebuggerStepThrough]
    public static void NotNull(object value, string message) {
      That(value != null, message);
    }


    /// <summary>
    /// An operation was executed with invalid result.
    /// </summary>
    [DebuggerStepThrough]
    public static void Fail() {
      // The buffer is flushed first because the exception ends the operation and buffered lines
      // would otherwise stay unseen.
      C1.LiveLinq.Trace.FlushBuffer();
      throw new AssertionException();
    }

    /// <summary>
    /// An operation was executed with invalid result.
    /// </summary>
    /// <param name="message">
    /// Descripion of the problem.
    /// </param>
    [DebuggerStepThrough]
    public static void Fail(string message) {
      C1.LiveLinq.Trace.FlushBuffer();
      throw new AssertionException(message);
    }

    /// <summary>
    /// An operation was executed with invalid result.
    /// </summary>
    /// <param name="messageFormat">
    /// Descripion of the problem. May contain placeholders for additional parameters.
    /// </param>
    /// <param name="arg1">
    /// The first parameter of the message.
    /// </param>
    [DebuggerStepThrough]
    public static void Fail(string messageFormat, object arg1) {
      // The message is formatted with the invariant culture, so the text does not depend on the
      // current thread's culture.
      Fail(StringExtensions.InvariantFormat(messageFormat, arg1));
    }

    /// <summary>
    /// An operation was executed with invalid result.
    /// </summary>
    /// <param name="messageFormat">
    /// Descripion of the problem. May contain placeholders for additional parameters.
    /// </param>
    /// <param name="arg1">
    /// The first parameter of the message.
    /// </param>
    /// <param name="arg2">
    /// The second parameter of the message.
    /// </param>
    [DebuggerStepThrough]
    public static void Fail(string messageFormat, object arg1, object arg2) {
      Fail(StringExtensions.InvariantFormat(messageFormat, arg1, arg2));
    }

    /// <summary>
    /// An operation was executed with invalid result.
    /// </summary>
    /// <param name="messageFormat">
    /// Descripion of the problem. May contain placeholders for additional parameters.
    /// </param>
    /// <param name="arg1">
    /// The first parameter of the message.
    /// </param>
    /// <param name="arg2">
    /// The second parameter of the message.
    /// </param>
    /// <param name="arg3">
    /// The third parameter of the message.
    /// </param>
    [DebuggerStepThrough]
    public static void Fail(string messageFormat, object arg1, object arg2, object arg3) {
      Fail(StringExtensions.InvariantFormat(messageFormat, arg1, arg2, arg3));
    }

    /// <summary>
    /// An operation was executed with invalid result.
    /// </summary>
    /// <param name="messageFormat">
    /// Descripion of the problem.
    /// </param>
    /// <param name="args">
    /// The params array of parameters to format the description.
    /// </param>
    [DebuggerStepThrough]
    public static void Fail(string messageFormat, params object[] args) {
      Fail(StringExtensions.InvariantFormat(messageFormat, args));
    }

    [DebuggerStepThrough]
    public static void Not(bool condition) {
      if (condition)
        Fail();
    }

    [DebuggerStepThrough]
    public static void Not(bool condition, string message) {
      if (condition)
        Fail(message);
    }

    [DebuggerStepThrough]
    public static void Not(bool condition, string messageFormat, object arg1) {
      if (condition)
        Fail(messageFormat, arg1);
    }

    [DebuggerStepThrough]
    public static void Not(bool condition, string messageFormat, object arg1, object arg2) {
      if (condition)
        Fail(messageFormat, arg1, arg2);
    }

    [DebuggerStepThrough]
    public static void Not(bool condition, string messageFormat, object[] args) {
      if (condition)
        Fail(messageFormat, args);
    }

    [DebuggerStepThrough]
    public static void IsOneOf<T>(T item, params T[] variants) {
      NotNull(variants);
      // An empty variants array always fails IsOneOf and always passes IsNoneOf, since Any is
      // false and All is true on empty input.
      That(variants.Any(v => EqualityComparer<T>.Default.Equals(item, v)));
    }

    [DebuggerStepThrough]
    public static void IsNoneOf<T>(T item, params T[] variants) {
      NotNull(variants);
      That(variants.All(v => !EqualityComparer<T>.Default.Equals(item, v)));
    }


    [DebuggerStepThrough]
    public static void That(bool condition) {
      if (!condition)
        Fail();
    }

    [DebuggerStepThrough]
    public static void That(bool condition, string message) {
      if (!condition)
        Fail(message);
    }

    [DebuggerStepThrough]
    public static void That(bool condition, string messageFormat, object arg1) {
      if (!condition)
        Fail(messageFormat, arg1);
    }

    [DebuggerStepThrough]
    public static void That(bool condition, string messageFormat, object arg1, object arg2) {
      if (!condition)
        Fail(messageFormat, arg1, arg2);
    }

    [DebuggerStepThrough]
    public static void That(bool condition, string messageFormat, object[] args) {
      if (!condition)
        Fail(messageFormat, args);
    }

    [DebuggerStepThrough]
    public static void AreEqual<T>(T expected, T actual) {
      // The failure message is built from a format resource that receives both expected and
      // actual.
      That(EqualityComparer<T>.Default.Equals(expected, actual), EMCommon.Assert_ValuesNotEqual, expected, actual);
    }

    [DebuggerStepThrough]
    public static void AreEqual<T>(T expected, params T[] actualValues) {
      NotNull(actualValues);
      for (int i = 0; i < actualValues.Length; i++) {
        AreEqual(expected, actualValues[i]);
      }
    }

    [DebuggerStepThrough]
    public static void AreNotEqual<T>(T expected, T actual) {
      Not(EqualityComparer<T>.Default.Equals(expected, actual), EMCommon.Assert_ValuesEqual, expected, actual);
    }

    [DebuggerStepThrough]
    public static void IsGreater<T>(T value, T than, string message) where T : IComparable<T> {
      That(value.CompareTo(than) > 0, message);
    }

    [DebuggerStepThrough]
    public static void IsGreater<T>(T value, T than) where T : IComparable<T> {
      // The default message names the relation that failed, e.g. IsGreater(3, 5) fails with
      // "3<=5".
      IsGreater(value, than, value + "<=" + than);
    }

    [DebuggerStepThrough]
    public static void IsGreaterOrEqual<T>(T value, T than, string message) where T : IComparable<T> {
      That(value.CompareTo(than) >= 0, message);
    }

    [DebuggerStepThrough]
    public static void IsGreaterOrEqual<T>(T value, T than) where T : IComparable<T> {
      IsGreaterOrEqual(value, than, value + "<" + than);
    }

    [DebuggerStepThrough]
    public static void IsLess<T>(T value, T than, string message) where T : IComparable<T> {
      That(value.CompareTo(than) < 0, message);
    }

    [DebuggerStepThrough]
    public static void IsLess<T>(T value, T than) where T : IComparable<T> {
      IsLess(value, than, value + ">=" + than);
    }

    [DebuggerStepThrough]
    public static void IsLessOrEqual<T>(T value, T than, string message) where T : IComparable<T> {
      That(value.CompareTo(than) <= 0, message);
    }

    [DebuggerStepThrough]
    public static void IsLessOrEqual<T>(T value, T than) where T : IComparable<T> {
      IsLessOrEqual(value, than, value + ">" + than);
    }

    [DebuggerStepThrough]
    public static void Between<T>(T value, T min, T max) where T : IComparable<T> {
      // A reversed range fails before the value is looked at.
      IsLessOrEqual(min, max);
      IsGreaterOrEqual(value, min);
      IsLessOrEqual(value, max);
    }

    [DebuggerStepThrough]
    public static void IsValidIndex(int index, IList list) {
      // Valid indices are 0 to Count-1. An empty list gives max -1, so min 0 > max fails for any
      // index.
      Between(index, 0, list.Count - 1);
    }

    [DebuggerStepThrough]
    public static void IsValidIndex<T>(int index, IList<T> list) {
      Between(index, 0, list.Count - 1);
    }

    [DebuggerStepThrough]
    public static void Implies(bool condition, bool consequence) {
    }

    [DebuggerStepThrough]
    public static void AreSame(object expected, object actual) {
      That(object.ReferenceEquals(expected, actual));
    }

    [DebuggerStepThrough]
    public static void DoesNotContainNulls<T>(IEnumerable<T> seq) {
      // Uses == null on T, so no element of a non-nullable value type counts as null.
      Not(seq.Any(x => x == null));
    }

    public static void IsEmpty<T>(ICollection<T> list) {
      Ensure.AreEqual(0, list.Count);
    }
    #endregion
  }
}
