using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;

namespace C1.LiveLinq.Expressions
{
	/// <summary>
	/// How two expressions are compared by DeepEquals.
	/// </summary>
	[Flags]
	internal enum ExpressionComparisonOptions
	{
		None = 0,
		/// <summary>
		/// The parameters of two lambdas match by their position, not by identity: x =&gt; x.Name
		/// equals y =&gt; y.Name.
		/// </summary>
		ParametersByIndex = 1,
	}

	/// <summary>
	/// Compares expressions by their structure (DeepEquals), for dictionaries keyed by key
	/// selectors.
	/// </summary>
	internal sealed class ExpressionEqualityComparer : IEqualityComparer<Expression>
	{
		private readonly ExpressionComparisonOptions _options;

		public ExpressionEqualityComparer(ExpressionComparisonOptions options)
		{
			_options = options;
		}

		public bool Equals(Expression x, Expression y)
		{
			return x.DeepEquals(y, _options);
		}

		public int GetHashCode(Expression obj)
		{
			return obj.DeepGetHashCode(_options);
		}
	}

	internal static class ExpressionExtensions
	{
		/// <summary>
		/// The expression with every occurrence of one subexpression (the same object) replaced
		/// by another.
		/// </summary>
		public static Expression Replace(this Expression expression, Expression oldExpression, Expression newExpression)
		{
			return expression.Replace(e => e == oldExpression, e => newExpression);
		}

		/// <summary>
		/// The expression with every subexpression that matches replaced by the given one.
		/// </summary>
		public static Expression Replace(this Expression expression, Func<Expression, bool> match, Expression newExpression)
		{
			return expression.Replace(match, e => newExpression);
		}

		/// <summary>
		/// The expression with every subexpression that matches replaced by what the replacement
		/// makes of it; the replacement is not searched again. Searched from the top, so an outer
		/// match hides the inner ones.
		/// </summary>
		public static Expression Replace(this Expression expression, Func<Expression, bool> match, Func<Expression, Expression> replacement)
		{
			return new Replacer(match, replacement).Visit(expression);
		}

		private sealed class Replacer : System.Linq.Expressions.ExpressionVisitor
		{
			private readonly Func<Expression, bool> _match;
			private readonly Func<Expression, Expression> _replacement;

			public Replacer(Func<Expression, bool> match, Func<Expression, Expression> replacement)
			{
				_match = match;
				_replacement = replacement;
			}

			public override Expression Visit(Expression node)
			{
				return node != null && _match(node) ? _replacement(node) : base.Visit(node);
			}
		}

		/// <summary>
		/// True when the subexpression (the same object) occurs in the expression.
		/// </summary>
		public static bool Contains(this Expression expression, Expression subexpression)
		{
			return expression.Expand().Contains(subexpression);
		}

		/// <summary>
		/// True when a subexpression of the node type occurs in the expression.
		/// </summary>
		public static bool Contains(this Expression expression, ExpressionType nodeType)
		{
			return expression.Expand().Any(e => e.NodeType == nodeType);
		}

		/// <summary>
		/// The expression and all its subexpressions, each parent before its children.
		/// </summary>
		public static IEnumerable<Expression> Expand(this Expression expression)
		{
			return expression.Expand(e => true);
		}

		/// <summary>
		/// The expression and its subexpressions that the filter lets through, without looking into
		/// those it stops (x =&gt; x.NodeType != ExpressionType.Lambda leaves nested lambdas out).
		/// </summary>
		public static IEnumerable<Expression> Expand(this Expression expression, Func<Expression, bool> filter)
		{
			var collector = new Collector(filter);
			collector.Visit(expression);
			return collector.Nodes;
		}

		private sealed class Collector : System.Linq.Expressions.ExpressionVisitor
		{
			private readonly Func<Expression, bool> _filter;
			public readonly List<Expression> Nodes = new List<Expression>();

			public Collector(Func<Expression, bool> filter)
			{
				_filter = filter;
			}

			public override Expression Visit(Expression node)
			{
				if (node == null || !_filter(node))
					return node;
				Nodes.Add(node);
				return base.Visit(node);
			}
		}

		/// <summary>
		/// The expression without the conversions around it that only change its type (boxing, a
		/// cast): (object)x.Age gives x.Age. A conversion through an operator method stays.
		/// </summary>
		public static Expression StripConversion(this Expression expression)
		{
			while ((expression.NodeType == ExpressionType.Convert || expression.NodeType == ExpressionType.ConvertChecked)
				&& ((UnaryExpression)expression).Method == null)
				expression = ((UnaryExpression)expression).Operand;
			return expression;
		}

		/// <summary>
		/// The function without the conversion of its result (x =&gt; (object)x.Age gives x =&gt;
		/// x.Age).
		/// </summary>
		public static LambdaExpression RemoveResultConversion(this LambdaExpression function)
		{
			var body = function.Body.StripConversion();
			return body == function.Body ? function : Expression.Lambda(body, function.Parameters);
		}

		/// <summary>
		/// The function with its result converted to the type, unless it has it already.
		/// </summary>
		public static LambdaExpression MakeReturnType(this LambdaExpression function, Type type)
		{
			return function.Body.Type == type ? function : Expression.Lambda(function.Body.EnsureType(type), function.Parameters);
		}

		/// <summary>
		/// The expression converted to the type, unless it already has it.
		/// </summary>
		public static Expression EnsureType(this Expression expression, Type type)
		{
			return expression.Type == type ? expression : Expression.Convert(expression, type);
		}

		/// <summary>
		/// The value of an expression that does not depend on any lambda parameter.
		/// </summary>
		public static T Eval<T>(this Expression expression)
		{
			return expression.ToConst<T>().Eval();
		}

		public static Constant<T> ToConst<T>(this Expression expression)
		{
			return new Constant<T>(expression);
		}

		/// <summary>
		/// The text of the expression without the characters that XML escapes: a lambda is
		/// written |x| body instead of x =&gt; body.
		/// </summary>
		public static string ToXmlFriendlyString(this Expression expression)
		{
			var lambda = expression as LambdaExpression;
			if (lambda == null)
				return expression.ToString();
			return "|" + string.Join(", ", lambda.Parameters.Select(p => p.Name)) + "| " + lambda.Body;
		}

		/// <summary>
		/// True when the two expressions have the same structure: the same kinds of nodes with
		/// the same types, members, methods and constant values.
		/// </summary>
		public static bool DeepEquals(this Expression x, Expression y, ExpressionComparisonOptions options)
		{
			return new StructuralComparison(options).AreEqual(x, y);
		}

		/// <summary>
		/// A hash code that is the same for expressions that DeepEquals finds equal.
		/// </summary>
		public static int DeepGetHashCode(this Expression expression, ExpressionComparisonOptions options)
		{
			return new StructuralComparison(options).HashOf(expression);
		}

		private sealed class StructuralComparison
		{
			private readonly bool _parametersByIndex;
			// The parameters of the lambdas being compared, innermost last.
			private readonly List<ParameterExpression> _xParameters = new List<ParameterExpression>();
			private readonly List<ParameterExpression> _yParameters = new List<ParameterExpression>();

			public StructuralComparison(ExpressionComparisonOptions options)
			{
				_parametersByIndex = (options & ExpressionComparisonOptions.ParametersByIndex) != 0;
			}

			public bool AreEqual(Expression x, Expression y)
			{
				if (x == y)
					return true;
				if (x == null || y == null || x.NodeType != y.NodeType || x.Type != y.Type)
					return false;

				switch (x)
				{
					case BinaryExpression bx:
						var by = (BinaryExpression)y;
						return bx.Method == by.Method && bx.IsLiftedToNull == by.IsLiftedToNull
							&& AreEqual(bx.Left, by.Left) && AreEqual(bx.Right, by.Right) && AreEqual(bx.Conversion, by.Conversion);
					case UnaryExpression ux:
						var uy = (UnaryExpression)y;
						return ux.Method == uy.Method && AreEqual(ux.Operand, uy.Operand);
					case ConstantExpression cx:
						return Equals(cx.Value, ((ConstantExpression)y).Value);
					case ParameterExpression px:
						return ParametersEqual(px, (ParameterExpression)y);
					case MemberExpression mx:
						var my = (MemberExpression)y;
						return mx.Member == my.Member && AreEqual(mx.Expression, my.Expression);
					case MethodCallExpression cx:
						var cy = (MethodCallExpression)y;
						return cx.Method == cy.Method && AreEqual(cx.Object, cy.Object) && AllEqual(cx.Arguments, cy.Arguments);
					case LambdaExpression lx:
						return LambdasEqual(lx, (LambdaExpression)y);
					case NewExpression nx:
						var ny = (NewExpression)y;
						return nx.Constructor == ny.Constructor && AllEqual(nx.Arguments, ny.Arguments)
							&& (nx.Members == null ? ny.Members == null : ny.Members != null && nx.Members.SequenceEqual(ny.Members));
					case NewArrayExpression ax:
						return AllEqual(ax.Expressions, ((NewArrayExpression)y).Expressions);
					case InvocationExpression ix:
						var iy = (InvocationExpression)y;
						return AreEqual(ix.Expression, iy.Expression) && AllEqual(ix.Arguments, iy.Arguments);
					case ConditionalExpression qx:
						var qy = (ConditionalExpression)y;
						return AreEqual(qx.Test, qy.Test) && AreEqual(qx.IfTrue, qy.IfTrue) && AreEqual(qx.IfFalse, qy.IfFalse);
					case TypeBinaryExpression tx:
						var ty = (TypeBinaryExpression)y;
						return tx.TypeOperand == ty.TypeOperand && AreEqual(tx.Expression, ty.Expression);
					case MemberInitExpression ex:
						var ey = (MemberInitExpression)y;
						return AreEqual(ex.NewExpression, ey.NewExpression) && BindingsEqual(ex.Bindings, ey.Bindings);
					case ListInitExpression lix:
						var liy = (ListInitExpression)y;
						return AreEqual(lix.NewExpression, liy.NewExpression) && InitializersEqual(lix.Initializers, liy.Initializers);
					case DefaultExpression _:
						return true;
					default:
						// Kinds that key selectors and predicates do not use compare by identity.
						return false;
				}
			}

			private bool ParametersEqual(ParameterExpression x, ParameterExpression y)
			{
				int ix = _xParameters.LastIndexOf(x);
				int iy = _yParameters.LastIndexOf(y);
				if (ix >= 0 || iy >= 0)
					return ix == iy && (_parametersByIndex || x == y);
				return x == y;
			}

			private bool LambdasEqual(LambdaExpression x, LambdaExpression y)
			{
				if (x.Parameters.Count != y.Parameters.Count)
					return false;
				for (int i = 0; i < x.Parameters.Count; i++)
					if (x.Parameters[i].Type != y.Parameters[i].Type)
						return false;
				_xParameters.AddRange(x.Parameters);
				_yParameters.AddRange(y.Parameters);
				try
				{
					return AreEqual(x.Body, y.Body);
				}
				finally
				{
					_xParameters.RemoveRange(_xParameters.Count - x.Parameters.Count, x.Parameters.Count);
					_yParameters.RemoveRange(_yParameters.Count - y.Parameters.Count, y.Parameters.Count);
				}
			}

			private bool AllEqual(ReadOnlyCollection<Expression> x, ReadOnlyCollection<Expression> y)
			{
				if (x.Count != y.Count)
					return false;
				for (int i = 0; i < x.Count; i++)
					if (!AreEqual(x[i], y[i]))
						return false;
				return true;
			}

			private bool BindingsEqual(ReadOnlyCollection<MemberBinding> x, ReadOnlyCollection<MemberBinding> y)
			{
				if (x.Count != y.Count)
					return false;
				for (int i = 0; i < x.Count; i++)
				{
					if (x[i].BindingType != y[i].BindingType || x[i].Member != y[i].Member)
						return false;
					switch (x[i])
					{
						case MemberAssignment ax:
							if (!AreEqual(ax.Expression, ((MemberAssignment)y[i]).Expression))
								return false;
							break;
						case MemberMemberBinding mx:
							if (!BindingsEqual(mx.Bindings, ((MemberMemberBinding)y[i]).Bindings))
								return false;
							break;
						case MemberListBinding lx:
							if (!InitializersEqual(lx.Initializers, ((MemberListBinding)y[i]).Initializers))
								return false;
							break;
					}
				}
				return true;
			}

			private bool InitializersEqual(ReadOnlyCollection<ElementInit> x, ReadOnlyCollection<ElementInit> y)
			{
				if (x.Count != y.Count)
					return false;
				for (int i = 0; i < x.Count; i++)
					if (x[i].AddMethod != y[i].AddMethod || !AllEqual(x[i].Arguments, y[i].Arguments))
						return false;
				return true;
			}

			/// <summary>
			/// Combines the kind and type of each node with its member, method or constant; a
			/// parameter hashes by its type only, so that equal lambdas with other parameters get
			/// the same hash.
			/// </summary>
			public int HashOf(Expression e)
			{
				if (e == null)
					return 0;
				unchecked
				{
					int hash = ((int)e.NodeType * 397) ^ e.Type.GetHashCode();
					switch (e)
					{
						case BinaryExpression b:
							return Mix(Mix(hash, HashOf(b.Left)), HashOf(b.Right));
						case UnaryExpression u:
							return Mix(hash, HashOf(u.Operand));
						case ConstantExpression c:
							return Mix(hash, c.Value == null ? 0 : c.Value.GetHashCode());
						case MemberExpression m:
							return Mix(Mix(hash, m.Member.GetHashCode()), HashOf(m.Expression));
						case MethodCallExpression call:
							hash = Mix(Mix(hash, call.Method.GetHashCode()), HashOf(call.Object));
							foreach (var argument in call.Arguments)
								hash = Mix(hash, HashOf(argument));
							return hash;
						case LambdaExpression l:
							return Mix(hash, HashOf(l.Body));
						case NewExpression n:
							foreach (var argument in n.Arguments)
								hash = Mix(hash, HashOf(argument));
							return hash;
						case ConditionalExpression q:
							return Mix(Mix(Mix(hash, HashOf(q.Test)), HashOf(q.IfTrue)), HashOf(q.IfFalse));
						default:
							return hash;
					}
				}
			}

			private static int Mix(int hash, int value)
			{
				return unchecked(hash * 31 + value);
			}
		}
	}
}
