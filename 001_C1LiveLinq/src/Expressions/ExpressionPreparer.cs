using System.Linq.Expressions;

namespace C1.LiveLinq.Expressions
{
	/// <summary>
	/// Readies a query's expression for the optimizer when the query is made: each indexing hint
	/// in it gets its action as a constant, so a hint written without an action takes the
	/// Hints.DefaultAction of that moment, and an action given as a variable is read once, now.
	/// Hints.NotIndexed takes no action and is left as it is.
	/// </summary>
	internal sealed class ExpressionPreparer : System.Linq.Expressions.ExpressionVisitor
	{
		public Expression Rewrite(Expression expression)
		{
			return Visit(expression);
		}

		protected override Expression VisitMethodCall(MethodCallExpression node)
		{
			return FixHint(base.VisitMethodCall(node));
		}

		protected override Expression VisitUnary(UnaryExpression node)
		{
			return FixHint(base.VisitUnary(node));
		}

		private static Expression FixHint(Expression node)
		{
			var call = node as MethodCallExpression;
			if (call != null && call.Method.DeclaringType == typeof(Hints) && call.Method.Name == "NotIndexed")
				return node;
			// A conversion around a hint is handled with the hint itself, by its converter.
			var unary = node as UnaryExpression;
			if (unary != null && unary.Method == null)
				return node;
			var converter = Hints.GetConverter(node);
			return converter == null ? node : converter.FixVariableSetting(node);
		}
	}
}
