using System;
using System.Linq.Expressions;

namespace C1.LiveLinq.Expressions
{
	/// <summary>
	/// A one-argument function known both as an expression (which the indexes and queries look
	/// into) and as a delegate (which they call). Each form is made from the other when first
	/// needed and kept: the delegate is compiled once; a function made from a delegate alone has
	/// the expression x => delegate(x).
	/// </summary>
	internal sealed class Function<T, TResult>
	{
		private Expression<Func<T, TResult>> _expression;
		private Func<T, TResult> _delegate;

		public Function(Expression<Func<T, TResult>> expression)
		{
			Argument.NotNull(expression, "expression");
			_expression = expression;
		}

		/// <summary>
		/// From an untyped lambda, which must be a Func&lt;T, TResult&gt;.
		/// </summary>
		public Function(LambdaExpression expression)
			: this((Expression<Func<T, TResult>>)Argument.ArgNotNull(expression, "expression"))
		{
		}

		public Function(Func<T, TResult> function)
		{
			Argument.NotNull(function, "function");
			_delegate = function;
		}

		public Expression<Func<T, TResult>> Expression
		{
			get
			{
				if (_expression == null)
				{
					var x = System.Linq.Expressions.Expression.Parameter(typeof(T), "x");
					_expression = System.Linq.Expressions.Expression.Lambda<Func<T, TResult>>(
						System.Linq.Expressions.Expression.Invoke(System.Linq.Expressions.Expression.Constant(_delegate), x), x);
				}
				return _expression;
			}
		}

		public Func<T, TResult> AsDelegate()
		{
			if (_delegate == null)
				_delegate = _expression.Compile();
			return _delegate;
		}

		/// <summary>
		/// The expression, for a caller that stores it as an argument it was given: a missing
		/// function is reported as that argument.
		/// </summary>
		public LambdaExpression AsLambdaSafe(string paramName)
		{
			var expression = Expression;
			if (expression == null)
				throw new ArgumentNullException(paramName);
			return expression;
		}

		public TResult Invoke(T arg)
		{
			return AsDelegate()(arg);
		}

		public override string ToString()
		{
			return Expression.ToString();
		}
	}

	/// <summary>
	/// A two-argument function known both as an expression and as a delegate (see
	/// Function&lt;T, TResult&gt;).
	/// </summary>
	internal sealed class Function<T1, T2, TResult>
	{
		private Expression<Func<T1, T2, TResult>> _expression;
		private Func<T1, T2, TResult> _delegate;

		public Function(Expression<Func<T1, T2, TResult>> expression)
		{
			Argument.NotNull(expression, "expression");
			_expression = expression;
		}

		public Function(Func<T1, T2, TResult> function)
		{
			Argument.NotNull(function, "function");
			_delegate = function;
		}

		public Expression<Func<T1, T2, TResult>> Expression
		{
			get
			{
				if (_expression == null)
				{
					var x = System.Linq.Expressions.Expression.Parameter(typeof(T1), "x");
					var y = System.Linq.Expressions.Expression.Parameter(typeof(T2), "y");
					_expression = System.Linq.Expressions.Expression.Lambda<Func<T1, T2, TResult>>(
						System.Linq.Expressions.Expression.Invoke(System.Linq.Expressions.Expression.Constant(_delegate), x, y), x, y);
				}
				return _expression;
			}
		}

		public Func<T1, T2, TResult> AsDelegate()
		{
			if (_delegate == null)
				_delegate = _expression.Compile();
			return _delegate;
		}

		/// <summary>
		/// The same function with its arguments taken in the other order. It calls this
		/// function's delegate, so nothing is compiled again.
		/// </summary>
		public Function<T2, T1, TResult> AsReversed()
		{
			var expression = Expression;
			var function = AsDelegate();
			return new Function<T2, T1, TResult>(
				System.Linq.Expressions.Expression.Lambda<Func<T2, T1, TResult>>(expression.Body, expression.Parameters[1], expression.Parameters[0]),
				(b, a) => function(a, b));
		}

		private Function(Expression<Func<T1, T2, TResult>> expression, Func<T1, T2, TResult> function)
		{
			_expression = expression;
			_delegate = function;
		}

		public override string ToString()
		{
			return Expression.ToString();
		}
	}
}
