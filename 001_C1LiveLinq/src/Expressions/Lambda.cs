using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace C1.LiveLinq.Expressions
{
	/// <summary>
	/// Making lambdas and Function objects, and turning lambdas around.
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

		public static Function<T1, T2, TR> ToFunc<T1, T2, TR>(this Expression<Func<T1, T2, TR>> expression)
		{
			return new Function<T1, T2, TR>(expression);
		}

		/// <summary>
		/// The lambda as is: lets a lambda written in place get its delegate type from the type
		/// arguments.
		/// </summary>
		public static Expression<Func<T, TR>> From<T, TR>(Expression<Func<T, TR>> expression)
		{
			return expression;
		}

		/// <summary>
		/// A lambda of the body over the parameters, its delegate type taken from their types.
		/// </summary>
		public static LambdaExpression Function(Expression body, params ParameterExpression[] parameters)
		{
			return Expression.Lambda(body, parameters);
		}

		public static Expression<Func<T, TR>> Function<T, TR>(Expression body, ParameterExpression parameter)
		{
			return Expression.Lambda<Func<T, TR>>(body, parameter);
		}

		/// <summary>
		/// The function's expression; a missing function is reported as the argument it was
		/// given as.
		/// </summary>
		public static LambdaExpression AsLambdaSafe<T, TR>(Function<T, TR> function, string paramName)
		{
			if (function == null)
				throw new ArgumentNullException(paramName);
			return function.AsLambdaSafe(paramName);
		}

		/// <summary>
		/// The body of the lambda with its parameters replaced by the arguments, in order.
		/// </summary>
		public static Expression ExtractBody(this LambdaExpression lambda, params Expression[] arguments)
		{
			var body = lambda.Body;
			for (int i = 0; i < lambda.Parameters.Count; i++)
				body = body.Replace(lambda.Parameters[i], arguments[i]);
			return body;
		}

		/// <summary>
		/// The function and also the condition: true where both are. A missing function (null) is
		/// taken as no condition yet.
		/// </summary>
		public static Function<T, bool> AndAlso<T>(this Function<T, bool> function, Expression<Func<T, bool>> condition)
		{
			if (condition == null)
				return function;
			if (function == null)
				return condition.ToFunc();
			var first = function.Expression;
			return new Function<T, bool>(Expression.AndAlso(first.Body, condition.ExtractBody(first.Parameters[0])), first.Parameters[0]);
		}

		/// <summary>
		/// For a key builder (k1, ..., kn) =&gt; key, the lambda key =&gt; ki that reads the
		/// parameter back out of the key it built, or null when the key does not keep it (for
		/// (a, b) =&gt; new { a, b } and position 1: key =&gt; key.b).
		/// </summary>
		public static LambdaExpression Invert(LambdaExpression keyBuilder, int parameterIndex)
		{
			Argument.NotNull(keyBuilder, "keyBuilder");
			return InvertSubstitution(Expression.Lambda(keyBuilder.Parameters[parameterIndex], keyBuilder.Parameters), keyBuilder);
		}

		/// <summary>
		/// For a function f and a key selector g over the same parameters, the lambda h over g's
		/// result with f(x) == h(g(x)): f is written in terms of the key. Every part of f that is
		/// g's result, or a part of it that the key keeps in a member (g builds new { x.A, x.B }:
		/// x.A is key.A), is read from the key. Null when f needs more of its parameters than the
		/// key holds (x =&gt; x.A &lt; 10 over the key x =&gt; x.A is k =&gt; k &lt; 10; over the key
		/// x =&gt; x.B there is none).
		/// </summary>
		public static LambdaExpression InvertSubstitution(LambdaExpression function, LambdaExpression keySelector)
		{
			Argument.NotNull(function, "function");
			Argument.NotNull(keySelector, "keySelector");
			if (function.Parameters.Count != keySelector.Parameters.Count)
				return null;
			var body = function.Body;
			for (int i = 0; i < function.Parameters.Count; i++)
			{
				if (function.Parameters[i].Type != keySelector.Parameters[i].Type)
					return null;
				body = body.Replace(function.Parameters[i], keySelector.Parameters[i]);
			}

			var key = Expression.Parameter(keySelector.Body.Type, "k");
			var parts = new List<KeyValuePair<Expression, Expression>>();
			CollectParts(keySelector.Body, key, parts);
			body = body.Replace(e => parts.Any(p => p.Key.DeepEquals(e, ExpressionComparisonOptions.None)),
				e => parts.First(p => p.Key.DeepEquals(e, ExpressionComparisonOptions.None)).Value);
			if (keySelector.Parameters.Any(p => body.Contains(p)))
				return null;
			return Expression.Lambda(body, key);
		}

		/// <summary>
		/// The parts of a key's expression that can be read back from the key, each with the
		/// expression that reads it.
		/// </summary>
		private static void CollectParts(Expression keyPart, Expression read, List<KeyValuePair<Expression, Expression>> parts)
		{
			parts.Add(new KeyValuePair<Expression, Expression>(keyPart, read));
			switch (keyPart)
			{
				case NewExpression newExpression when newExpression.Members != null:
					for (int i = 0; i < newExpression.Arguments.Count; i++)
						CollectParts(newExpression.Arguments[i], MemberAccess(read, newExpression.Members[i]), parts);
					break;
				case MemberInitExpression init:
					foreach (var assignment in init.Bindings.OfType<MemberAssignment>())
						CollectParts(assignment.Expression, MemberAccess(read, assignment.Member), parts);
					break;
				case UnaryExpression conversion when conversion.NodeType == ExpressionType.Convert && conversion.Method == null:
					// A boxed or widened key gives its value back by the opposite conversion.
					CollectParts(conversion.Operand, Expression.Convert(read, conversion.Operand.Type), parts);
					break;
			}
		}

		/// <summary>
		/// The members of an anonymous type's constructor may be given as the getters of its
		/// properties.
		/// </summary>
		private static Expression MemberAccess(Expression instance, MemberInfo member)
		{
			var getter = member as MethodInfo;
			return getter != null ? Expression.Property(instance, getter) : Expression.MakeMemberAccess(instance, member);
		}
	}
}
