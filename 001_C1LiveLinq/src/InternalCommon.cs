/*
 * Internal helpers for LiveLinq. Trace formats each message with the caller's name, an optional
 * time and indentation, then writes it either straight to System.Diagnostics.Trace or into an
 * in-memory buffer. Ensure.Fail flushes that buffer before throwing, so buffered output reaches
 * the trace listeners when an assertion fails. The rest are a shared empty array per element type,
 * exception factories, a one-time reflection permission check and a debugger view that snapshots a
 * sequence.
 */
namespace C1.LiveLinq {
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Diagnostics;
  using System.IO;
  using System.Linq.Expressions;
  using System.Reflection;
  using System.Security;
  using System.Security.Permissions;
  using System.Text;
  using System.Linq;

  [SmartAssembly.Attributes.DoNotObfuscateType]
  internal static class Trace {
    private const int methodNameLength = 70;
    private const int IndentSize = 4;

    /// <summary>
    /// Walks the stack from the innermost frame outward and returns the first method that is not in
    /// a type named Trace, not in the assemblies holding int or StringBuilder, and not named
    /// DynamicCall. Returns null if no frame qualifies or no frames are available.
    /// </summary>
    private static MethodBase FindCallingMethod() {
      var stack = new StackTrace();
      var frames = stack.GetFrames();
      if (frames == null)
        return null;
      foreach (var frame in frames) {
        var method = frame.GetMethod();
        if (method.DeclaringType.Name != "Trace"
            && method.DeclaringType.Assembly != typeof(int).Assembly
            && method.DeclaringType.Assembly != typeof(StringBuilder).Assembly && method.Name != "DynamicCall")
          return method;
      }
      return null;
    }

    /// <summary>
    /// The Conditional attribute removes calls to this method at compile time unless TRACE is
    /// defined where the call is made.
    /// </summary>
    [Conditional("TRACE")]
    public static void WriteLine(string message, TraceMessageParameters parameters) {
      StringBuilder formatted = new StringBuilder(message.Length + 30);
      if ((parameters & TraceMessageParameters.ShowTime) == TraceMessageParameters.ShowTime) {
        formatted.Append(DateTime.Now.ToLongTimeString()).Append('\t');
      }
      // The caller name is padded to 70 columns so that messages line up; for example, Pool.Get is
      // 8 characters long, so 62 spaces follow it.
      if ((parameters & TraceMessageParameters.Default) == TraceMessageParameters.Default) {
        int start = formatted.Length;
        MethodBase caller = FindCallingMethod();
        formatted.Append(caller.DeclaringType.Name).Append('.').Append(caller.Name);
        int len = formatted.Length - start;
        if (len < methodNameLength)
          formatted.Append(' ', methodNameLength - len);
      }
      // Each indent level adds 4 spaces. Every continuation line of a multi-line message is
      // prefixed with spaces equal to the whole prefix length, so wrapped lines start under the
      // first message character.
      AppendIndent(formatted, Trace.Indent);
      int indent = formatted.Length;
      int st = 0, nl;
      while ((nl = message.IndexOf(Environment.NewLine, st)) != -1) {
        formatted.Append(message, st, nl - st).AppendLine();
        formatted.Append(' ', indent);
        st = nl + Environment.NewLine.Length;
      }
      formatted.Append(message, st, message.Length - st);
      var msg = formatted.ToString();
      WriteToOutput(msg);
    }

    private static void AppendIndent(StringBuilder msg, int indent) {
      msg.Append(' ', indent * IndentSize);
    }

    private static TextWriter _bufferWriter;
    private static StringBuilder _buffer;

    private static void WriteToOutputOmittingBuffering(string msg) {
      System.Diagnostics.Trace.WriteLine(msg);
    }

    /// <summary>
    /// When buffering is on, the buffer and its writer are created on first use and each message is
    /// appended as a line. Turning buffering off later leaves the collected text in place.
    /// </summary>
    private static void WriteToOutput(string msg) {
      if (!UseBuffer) {
        WriteToOutputOmittingBuffering(msg);
        return;
      }
      else {
        if (_bufferWriter == null) {
          _buffer = new StringBuilder();
          _bufferWriter = new StringWriter(_buffer);
        }
        _bufferWriter.WriteLine(msg);
      }
    }

    public static bool UseBuffer { get; set; }

    [SmartAssembly.Attributes.DoNotObfuscate]
    public static void FlushBuffer() {
      // Writes the whole buffer as a single trace message without clearing it, so a second call
      // repeats the output; ClearBuffer empties it.
      if (_buffer != null)
        WriteToOutputOmittingBuffering(_buffer.ToString());
    }

    public static void ClearBuffer() {
      if (_buffer != null)
        _buffer.Remove(0, _buffer.Length);
    }

    public static void CopyBufferTo(TextWriter destination) {
      if (_buffer != null)
        destination.Write(_buffer.ToString());
    }

    public static string BufferAsString() {
      if (_buffer == null)
        return string.Empty;
      return _buffer.ToString();
    }


    [Conditional("TRACE")]
    public static void WriteLineIf(bool condition, string message) {
      if (condition)
        WriteLine(message);
    }

    [Conditional("TRACE")]
    public static void WriteLineIf(bool condition, string format, params object[] args) {
      if (condition)
        WriteLine(StringExtensions.InvariantFormat(format, args));
    }

    [Conditional("TRACE")]
    public static void WriteLine(string format, params object[] args) {
      WriteLine(StringExtensions.InvariantFormat(format, args));
    }

    [Conditional("TRACE")]
    public static void WriteLine(string message) {
      WriteLine(message, TraceMessageParameters.Default);
    }

    [Conditional("TRACE")]
    public static void WriteLine(object obj, TraceMessageParameters parameters) {
      WriteLine(Convert.ToString(obj), parameters);
    }

    [Conditional("TRACE")]
    public static void WriteAllIf(bool condition, string header, IEnumerable items) {
      if (condition)
        WriteAll(header, items);
    }

    [Conditional("TRACE")]
    public static void WriteAll(string header, IEnumerable items) {
      WriteAll(header, items, TraceMessageParameters.Default);
    }

    [Conditional("TRACE")]
    public static void WriteAll(string header, IEnumerable items, TraceMessageParameters parameters) {
      // The header is written and the indent raised only for a non-empty header. Items then print
      // with no caller prefix, as index, value and runtime type name, e.g. "0. 5: Int32" or "0.
      // null".
      if (!String.IsNullOrEmpty(header)) {
        WriteLine(header, parameters);
        IncrementIndent();
      }
      var enumerator = items.GetEnumerator();
      try {
        var index = 0;
        while (enumerator.MoveNext()) {
          var line = enumerator.Current == null
            ? index.ToString() + ". null"
            : index + ". " + enumerator.Current + ": " + enumerator.Current.GetType().Name;
          Trace.WriteLine(line, TraceMessageParameters.None);
          index++;
        }
      }
      finally {
        // The enumerator is disposed only if it implements IDisposable, and the finally block does
        // so even when MoveNext or formatting throws.
        var disposable = enumerator as IDisposable;
        if (disposable != null)
          disposable.Dispose();
      }
      // The separator is written before the indent is lowered, so it sits at the items'
      // indentation.
      Trace.WriteLine("---------");
      if (!String.IsNullOrEmpty(header))
        DecrementIndent();
    }

    private static int _indent;

    private static int Indent {
      get { return _indent;  }
      set {
        _indent = value;
      }
    }

    [Conditional("TRACE")]
    public static void IncrementIndent() {
      Indent++;
    }

    [Conditional("TRACE")]
    public static void DecrementIndent() {
      Indent--;
    }

    public static void WriteCallStack() {
      var processes = ReflectionExtensions.GetCallStack();
      Trace.WriteLine(processes.ConcatString(m => m.DeclaringType.Name + "." + m.Name, " <-- "));
    }

    /// <summary>
    /// Looks for a BooleanSwitch named after the type without its generic arity suffix, so Pool`1
    /// becomes Pool. Otherwise it recurses into the base type and then the declaring type, and any
    /// enabled switch in that chain returns true.
    /// </summary>
    public static bool IsEnabledFor(Type type) {
      if (type.IsGenericType)
        type = type.GetGenericTypeDefinition();
      var typeName = type.Name;
      if (type.IsGenericTypeDefinition) {
        var pos = typeName.LastIndexOf('`');
        if (pos != -1)
          typeName = typeName.Substring(0, pos);
      }
      var mySwitch = new BooleanSwitch(typeName, "Tracing in the " + typeName + " type");
      if (mySwitch.Enabled)
        return true;
      return type.BaseType != null && IsEnabledFor(type.BaseType)
        || type.DeclaringType != null && IsEnabledFor(type.DeclaringType);
    }
  }

  [SmartAssembly.Attributes.DoNotObfuscateType]
  internal static class EmptyArray<T> {
    /// <summary>
    /// One zero-length array shared by every caller needing an empty array of T, so no new
    /// allocation is made.
    /// </summary>
    public static readonly T[] Instance = new T[0];
  }


  internal static class ExceptionBuilder {
    internal static Exception ItemIsNotAdded(object item) {
      return new InvalidOperationException(EMCommon.ObservableSource_ItemWasNotAdded.InvariantFormat(item));
    }

    internal static ArgumentException CreateDuplicateIndexException(LambdaExpression keySelector) {
      return new ArgumentException(C1.LiveLinq.Indexing.EMIndexing.IndexCollection_DuplicateKeySelector.InvariantFormat(keySelector));
    }
  }


  internal static class SecurityExtensions {
    public static readonly bool LiveLinqHasNonPublicMembersAccess;

    /// <summary>
    /// The permission demand runs once, when the type is first used; a SecurityException leaves the
    /// flag false instead of propagating.
    /// </summary>
    static SecurityExtensions() {
      var rp = new ReflectionPermission(ReflectionPermissionFlag.RestrictedMemberAccess);
      try {
        rp.Demand();
        LiveLinqHasNonPublicMembersAccess = true;
      }
      catch (SecurityException ) {
        LiveLinqHasNonPublicMembersAccess = false;
      }
    }

    internal static void WithMemberAccessCheck(Action action) {
      action();
    }
  }


  internal class SequenceDebugView {
    [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
    public object[] Items;

    /// <summary>
    /// Items is a copy taken when the view is built; RootHidden makes the debugger list its
    /// elements directly.
    /// </summary>
    public SequenceDebugView(IEnumerable source) {
      Items = source.Cast<object>().ToArray();
    }
  }
}
