using System.Collections.Generic;
using System.Linq.Expressions;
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

	/// <summary>
	/// What a query asks of an index on an expression it marks with Hints.Indexed (or another
	/// hint method).
	/// </summary>
	public enum IndexingHintAction
	{
		/// <summary>Use an index on the expression, creating one if there is none; a query that
		/// can use no index fails.</summary>
		Mandatory,
		/// <summary>Use an index on the expression, creating one if there is none and the source
		/// takes new indexes; otherwise do without.</summary>
		Optional,
		/// <summary>Use an index that exists on the expression; a query that finds none
		/// fails.</summary>
		UseExistingIndex,
	}

	/// <summary>
	/// Takes off the conversions that only change the static type around an expression
	/// (boxing, nullable lifting, casts between reference types) and puts them back around
	/// what becomes of the expression, so a hint is found under them and the result keeps the
	/// type the query expects.
	/// </summary>
	internal struct TypeConversionEncapsulation
	{
		private readonly List<UnaryExpression> _conversions;
		private readonly Expression _original;
		private readonly Expression _stripped;

		public TypeConversionEncapsulation(ref Expression expression)
		{
			_conversions = null;
			_original = expression;
			while (expression != null
				&& (expression.NodeType == ExpressionType.Convert || expression.NodeType == ExpressionType.ConvertChecked)
				&& ((UnaryExpression)expression).Method == null)
			{
				if (_conversions == null)
					_conversions = new List<UnaryExpression>();
				_conversions.Add((UnaryExpression)expression);
				expression = ((UnaryExpression)expression).Operand;
			}
			_stripped = expression;
		}

		public void Restore(ref Expression expression)
		{
			expression = Restore(expression);
		}

		public Expression Restore(Expression expression)
		{
			if (_conversions == null || expression == null)
				return expression;
			// An expression that did not change gets back the conversions it had, as they were.
			if (expression == _stripped)
				return _original;
			for (int i = _conversions.Count - 1; i >= 0; i--)
			{
				var conversion = _conversions[i];
				if (expression.Type != conversion.Type)
					expression = Expression.MakeUnary(conversion.NodeType, expression, conversion.Type);
			}
			return expression;
		}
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
