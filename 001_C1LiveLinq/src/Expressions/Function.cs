using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq.Expressions;
using C1.LiveLinq.Comparers;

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

		/// <summary>
		/// The lambda of the body over the parameter.
		/// </summary>
		public Function(Expression body, ParameterExpression parameter)
			: this(System.Linq.Expressions.Expression.Lambda<Func<T, TResult>>(body, parameter))
		{
		}

		public Expression Body
		{
			get { return Expression.Body; }
		}

		public ParameterExpression Parameter
		{
			get { return Expression.Parameters[0]; }
		}

		/// <summary>
		/// True for x =&gt; x.
		/// </summary>
		public bool IsIdentityFunction()
		{
			return Body == Parameter;
		}

		/// <summary>
		/// Compares items by the values this function gives them (strings in the culture's
		/// order), smallest first or, when not ascending, largest first.
		/// </summary>
		public IComparer<T> CreateItemComparer(bool ascending, CultureInfo culture)
		{
			return Expression.CreateKeyComparer(ascending, culture).Project(AsDelegate());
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

		/// <summary>
		/// The function that gives back the first argument from the result, or null when the
		/// result does not keep it ((o, g) =&gt; new { o, g } gives r =&gt; r.o).
		/// </summary>
		public Function<TResult, T1> InvertParameter1()
		{
			var inverse = Lambda.Invert(Expression, 0);
			return inverse == null ? null : new Function<TResult, T1>(inverse);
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
