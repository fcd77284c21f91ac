using System;
using System.Linq.Expressions;
using C1.LiveLinq.Expressions;

namespace C1.LiveLinq
{
	/// <summary>
	/// Shared identity function for T, built once per type as both an expression and a delegate.
	/// </summary>
	internal class IdentityFunction<T>
	{
		public static readonly Function<T, T> Function;

		public static Func<T, T> Delegate
		{
			get { return Function.AsDelegate(); }
		}

		public static Expression<Func<T, T>> Lambda
		{
			get { return Function.Expression; }
		}

		static IdentityFunction()
		{
			var x = Expression.Parameter(typeof(T), "x");
			Function = new Function<T, T>(Expression.Lambda<Func<T, T>>(x, x));
		}
	}
}
