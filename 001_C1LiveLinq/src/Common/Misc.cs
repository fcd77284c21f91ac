using System;
using System.IO;
using System.Text;

namespace C1.LiveLinq
{
	/// <summary>
	/// What Trace.WriteLine puts in front of a message.
	/// </summary>
	[Flags]
	internal enum TraceMessageParameters
	{
		None = 0,
		/// <summary>The name of the calling method.</summary>
		Default = 1,
		/// <summary>The time of day.</summary>
		ShowTime = 2,
	}

	/// <summary>
	/// The type with a single value, for events that carry no data.
	/// </summary>
	internal struct Unit
	{
	}

	/// <summary>
	/// A fault of the library itself, not of its caller.
	/// </summary>
	internal class InternalException : Exception
	{
		public InternalException(string message) : base(message)
		{
		}
	}

	internal enum TransactionState
	{
		Active,
		Committed,
		RolledBack,
	}

	/// <summary>
	/// A unit of changes: the changes made inside a Scope belong to it.
	/// </summary>
	internal interface ITransaction
	{
		IDisposable Scope();

		TransactionState State { get; }
	}

	/// <summary>
	/// Text writer that indents every line it writes by Indent steps of four spaces (used to dump
	/// trees).
	/// </summary>
	internal class IndentedTextWriter : TextWriter
	{
		private readonly TextWriter _writer;
		private bool _atLineStart = true;

		public IndentedTextWriter(TextWriter writer)
		{
			_writer = writer;
		}

		public int Indent { get; set; }

		public override Encoding Encoding
		{
			get { return _writer.Encoding; }
		}

		public override void Write(char value)
		{
			if (_atLineStart && value != '\r' && value != '\n')
			{
				_writer.Write(new string(' ', 4 * Indent));
				_atLineStart = false;
			}
			_writer.Write(value);
			if (value == '\n')
				_atLineStart = true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				_writer.Flush();
			base.Dispose(disposing);
		}
	}
}

namespace C1.LiveLinq
{
	/// <summary>
	/// How strongly a query asks for an index on an expression: Mandatory creates one and fails
	/// without it, Optional creates one when it helps, UseExistingIndex requires one that exists,
	/// NotIndexed forbids one; None means the expression carries no hint.
	/// </summary>
	internal enum IndexingHint
	{
		None,
		Optional,
		Mandatory,
		UseExistingIndex,
		NotIndexed,
	}
}

namespace C1.LiveLinq.AdoNet
{
	/// <summary>
	/// An indexed table whose change notifications can be held back during a batch of changes.
	/// </summary>
	internal interface IIndexedDataTable
	{
		void BeginUpdate();

		void EndUpdate();
	}
}
