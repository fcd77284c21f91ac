using System;
using System.Linq.Expressions;

namespace C1.LiveLinq.Expressions
{
	/// <summary>
	/// Making lambdas and Function objects.
	/// </summary>
	internal static class Lambda
	{
		public static Function<T, TR> ToFunc<T, TR>(this Func<T, TR> function)
		{
			return new Function<T, TR>(function);
		}

		public static Function<T1, T2, TR> ToFunc<T1, T2, TR>(this Func<T1, T2, TR> function)
		{
			return new Function<T1, T2, TR>(function);
		}

		public static Function<T, TR> ToFunc<T, TR>(this Expression<Func<T, TR>> expression)
		{
			return new Function<T, TR>(expression);
		}

		/// <summary>
		/// A lambda of the body over the parameters, its delegate type taken from their types.
		/// </summary>
		public static LambdaExpression Function(Expression body, params ParameterExpression[] parameters)
		{
			return Expression.Lambda(body, parameters);
		}
	}
}
