using System;
using System.Linq.Expressions;

namespace C1.LiveLinq.Expressions
{
	/// <summary>
	/// A value that a query gives as an expression with no lambda parameter in it (a constant or
	/// a variable the query closes over): it is read again each time Eval is called, so a query
	/// run twice sees the variable's new value.
	/// </summary>
	internal sealed class Constant<T>
	{
		private Func<T> _read;

		public Constant(Expression expression)
		{
			Argument.NotNull(expression, "expression");
			Expression = expression;
		}

		public Expression Expression { get; private set; }

		public T Eval()
		{
			if (_read == null)
			{
				var constant = Expression as ConstantExpression;
				if (constant != null && typeof(T).IsAssignableFrom(constant.Type))
				{
					var value = (T)constant.Value;
					_read = () => value;
				}
				else
					_read = System.Linq.Expressions.Expression.Lambda<Func<T>>(Expression.EnsureType(typeof(T))).Compile();
			}
			return _read();
		}

		public override string ToString()
		{
			return Expression.ToString();
		}
	}
}
