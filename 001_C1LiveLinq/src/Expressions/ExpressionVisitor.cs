using System.Linq.Expressions;

namespace C1.LiveLinq.Expressions
{
	/// <summary>
	/// Visits one node of an expression and computes a result from it: Visit calls the method
	/// for the node's kind, and every kind that is not overridden goes to DefaultVisit. It does
	/// not descend by itself; an override visits the children it needs.
	/// </summary>
	internal abstract class ExpressionVisitor<TResult>
	{
		public TResult Visit(Expression exp)
		{
			switch (exp)
			{
				case BinaryExpression binary:
					return VisitBinary(binary);
				case UnaryExpression unary:
					return VisitUnary(unary);
				case MemberExpression member:
					return VisitMemberAccess(member);
				case MethodCallExpression call:
					return VisitMethodCall(call);
				case NewExpression nex:
					return VisitNew(nex);
				case MemberInitExpression init:
					return VisitMemberInit(init);
				case ParameterExpression parameter:
					return VisitParameter(parameter);
				default:
					return DefaultVisit(exp);
			}
		}

		protected abstract TResult DefaultVisit(Expression exp);

		protected virtual TResult VisitBinary(BinaryExpression exp)
		{
			return DefaultVisit(exp);
		}

		protected virtual TResult VisitUnary(UnaryExpression exp)
		{
			return DefaultVisit(exp);
		}

		protected virtual TResult VisitMemberAccess(MemberExpression exp)
		{
			return DefaultVisit(exp);
		}

		protected virtual TResult VisitMethodCall(MethodCallExpression exp)
		{
			return DefaultVisit(exp);
		}

		protected virtual TResult VisitNew(NewExpression nex)
		{
			return DefaultVisit(nex);
		}

		protected virtual TResult VisitMemberInit(MemberInitExpression init)
		{
			return DefaultVisit(init);
		}

		protected virtual TResult VisitParameter(ParameterExpression p)
		{
			return DefaultVisit(p);
		}
	}
}
