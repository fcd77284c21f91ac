using System.Collections.Generic;
using System.Linq.Expressions;

namespace C1.LiveLinq.Expressions
{
	/// <summary>
	/// A stack of expressions for walking an expression tree without recursion: pop one, look at
	/// it, and push its content (the expressions it is made of) to look at them next.
	/// </summary>
	internal sealed class ExpressionStack
	{
		private readonly Stack<Expression> _items = new Stack<Expression>();

		public int Count
		{
			get { return _items.Count; }
		}

		public void Push(Expression expression)
		{
			_items.Push(expression);
		}

		public Expression Pop()
		{
			return _items.Pop();
		}

		/// <summary>
		/// Pushes the expressions the expression is made of: its operands, the object and
		/// arguments of a call, the body and parameters of a lambda, and so on.
		/// </summary>
		public void PushContent(Expression expression)
		{
			new ContentPusher(this, expression).Push();
		}

		private sealed class ContentPusher : System.Linq.Expressions.ExpressionVisitor
		{
			private readonly ExpressionStack _stack;
			private readonly Expression _expression;

			public ContentPusher(ExpressionStack stack, Expression expression)
			{
				_stack = stack;
				_expression = expression;
			}

			public void Push()
			{
				if (_expression != null)
					base.Visit(_expression);
			}

			public override Expression Visit(Expression node)
			{
				if (node != null)
					_stack.Push(node);
				return node;
			}
		}
	}
}
