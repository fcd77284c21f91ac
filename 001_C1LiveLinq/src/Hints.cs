/*
 * Reads and checks indexing hints in query expressions. Indexed and NotIndexed are marker calls
 * wrapped around key expressions. ReadHint peels them off, finding each call's converter in
 * _hintConverters by the declaring type of its member, and returns the hint while handing back the
 * unwrapped key. Conflicting nested hints, or a forcing hint under NotIndexed, raise
 * QueryOptimizationException. Converter handles Hints.Indexed itself, and the extension methods
 * map IndexingHintAction to IndexingHint and test hints.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

using C1.LiveLinq.Collections.Adapters;
using C1.LiveLinq.Expressions;
using C1.LiveLinq.Indexing;
using C1.LiveLinq.Optimization;

using SmartAssembly.Attributes;
using ExpressionExtensions = C1.LiveLinq.Expressions.ExpressionExtensions;

namespace C1.LiveLinq
{
	[Hint(typeof(Hints.Converter))]
	public static class Hints
	{
		#region internal class Converter - hint converter for Hints.Indexed

		[DoNotObfuscate]
		internal class Converter : HintConverterBase
		{
			/// <summary>
			/// The two-parameter Indexed overload; Single throws during type initialization if
			/// there is not exactly one.
			/// </summary>
			private static MethodInfo _indexedMethod2 =
				typeof(Hints).GetMember("Indexed").Cast<MethodInfo>()
								 .Where(m => m.GetParameters().Length == 2).Single().MethodHandle.ToMethodInfo();

			/// <summary>
			/// The key is replaced by the call's first argument, and the second argument is
			/// evaluated to its action and mapped to a hint.
			/// </summary>
			public override IndexingHint Convert(ref Expression expression)
			{
				var mc = expression as MethodCallExpression;

				expression = mc.Arguments[0];
				return mc.Arguments[1].Eval<IndexingHintAction>().ToIndexingHint();
			}

			protected override Expression FixVariableSettingCore(Expression expression)
			{
				var encapsulation = new TypeConversionEncapsulation(ref expression);
				var mc = expression as MethodCallExpression;
				expression = HintConverterBase.FixVariableSettingHelper(mc, _indexedMethod2);
				return encapsulation.Restore(expression);
			}
		}

		#endregion

		/// <summary>
		/// Used by the one-parameter Indexed; starts as Optional.
		/// </summary>
		public static IndexingHintAction DefaultAction { get; set; }

		static Hints()
		{
			DefaultAction = IndexingHintAction.Optional;
		}

		/// <summary>
		/// Keyed by the type that declares the hint method; each key gets its own converter
		/// instance.
		/// </summary>
		private static readonly Dictionary<Type, IHintConverter> _hintConverters =
			new Dictionary<Type, IHintConverter>
			{
				{typeof(Hints), new Converter()},

				{typeof(C1.LiveLinq.AdoNet.AdoNetExtensions), new C1.LiveLinq.AdoNet.AdoNetExtensions.AdoNetHintConverter()},
				{typeof(C1.LiveLinq.LiveViews.Xml.XHint), new C1.LiveLinq.LiveViews.Xml.XmlHintConverter()},
				{typeof(C1.LiveLinq.LiveViews.Xml.XmlExtensions), new C1.LiveLinq.LiveViews.Xml.XmlHintConverter()}
			};

		/// <summary>
		/// Returns null when no member can be found or when its declaring type has no registered
		/// converter.
		/// </summary>
		internal static IHintConverter GetConverter(Expression expr)
		{
			var member = MemberInfoExtracter.Extract(expr);
			if (member == null)
				return null;

			IHintConverter result;
			_hintConverters.TryGetValue(member.DeclaringType, out result);
			return result;
		}

		/// <summary>
		/// A new lambda is built only when hint calls were stripped from the body, and it keeps the
		/// original parameter.
		/// </summary>
		internal static IndexingHint ReadHint<T, TKey>(ref Expression<Func<T, TKey>> keySelector)
		{
			var body = keySelector.Body;
			var hint = ReadHint(ref body);
			if (body != keySelector.Body)
				keySelector = Lambda.Function<T, TKey>(body, keySelector.Parameters[0]);
			return hint;
		}

		/// <summary>
		/// Strips hints recursively. For x.A.Indexed(Mandatory).Indexed(Optional), the outer call
		/// yields Optional and the inner read yields Mandatory; because they differ and one forces
		/// indexing, it throws. Two equal hints, or differing ones where neither forces, return the
		/// outer one.
		/// </summary>
		internal static IndexingHint ReadHint(ref Expression key)
		{
			var originalKey = key;

			var encapsulation = new TypeConversionEncapsulation(ref key);
			var methodCall = key as MethodCallExpression;
			try
			{
				// NotIndexed ends the recursion, and no forcing hint may appear anywhere inside
				// its argument.
				if (IsNotIndexed(methodCall))
				{
					key = methodCall.Arguments[0];
					if (key.ContainsIndexingForcer())
						throw new QueryOptimizationException(EMOptimization.Linq_NotIndexedContainsIndexingHint);
					return IndexingHint.NotIndexed;
				}

				var converter = GetConverter(key);
				if (converter == null)
					return IndexingHint.None;

				var newHint = converter.Convert(ref key);
				var inner = ReadHint(ref key);

				if (inner != IndexingHint.None && inner != newHint)
					if (newHint.IsIndexingForcer() || inner.IsIndexingForcer())
						throw new QueryOptimizationException(EMOptimization.Linq_InvalidIndexingHintsChain.InvariantFormat(newHint, inner, originalKey));

				return newHint;
			}
			finally
			{
				encapsulation.Restore(ref key);
			}
		}

		/// <summary>
		/// Finds the member a node refers to, looking through Convert and ConvertChecked; node
		/// types without a visit override give null.
		/// </summary>
		private class MemberInfoExtracter : ExpressionVisitor<MemberInfo>
		{
			public static MemberInfo Extract(Expression e)
			{
				return _instance.Visit(e);
			}
			private static readonly MemberInfoExtracter _instance = new MemberInfoExtracter();

			protected override MemberInfo DefaultVisit(Expression exp)
			{
				return null;
			}

			protected override MemberInfo VisitBinary(BinaryExpression exp)
			{
				return exp.Method;
			}

			protected override MemberInfo VisitMemberAccess(MemberExpression exp)
			{
				return exp.Member;
			}

			protected override MemberInfo VisitMethodCall(MethodCallExpression exp)
			{
				return exp.Method;
			}

			protected override MemberInfo VisitNew(NewExpression nex)
			{
				return nex.Constructor;
			}

			protected override MemberInfo VisitUnary(UnaryExpression exp)
			{
				if (exp.NodeType == ExpressionType.Convert ||
					exp.NodeType == ExpressionType.ConvertChecked)
					return Visit(exp.Operand);

				return exp.Method;
			}
		}

		internal static bool IsIndexingForcer(this IndexingHint hint)
		{
			return hint == IndexingHint.Mandatory || hint == IndexingHint.UseExistingIndex;
		}

		internal static bool IndexShouldBeCreated(this IndexingHint hint)
		{
			return hint == IndexingHint.Mandatory || hint == IndexingHint.Optional;
		}

		/// <summary>
		/// True if any part of the expanded expression carries Mandatory or UseExistingIndex.
		/// </summary>
		internal static bool ContainsIndexingForcer(this Expression predicate)
		{
			return predicate.Expand().Any(IsIndexingForcer);
		}

		internal static IndexingHint ToIndexingHint(this IndexingHintAction action)
		{
			switch (action)
			{
				case IndexingHintAction.Mandatory: return IndexingHint.Mandatory;
				case IndexingHintAction.UseExistingIndex: return IndexingHint.UseExistingIndex;
				case IndexingHintAction.Optional: return IndexingHint.Optional;
				default: throw new ArgumentOutOfRangeException("action");
			}
		}


		private static bool IsNotIndexed(Expression expr)
		{
			if (expr == null || expr.NodeType != ExpressionType.Call)
				return false;

			var mc = expr as MethodCallExpression;
			return mc.Method.DeclaringType == typeof(Hints) && mc.Method.Name == "NotIndexed";
		}

		private static bool IsIndexingForcer(Expression expr)
		{
			var hint = ReadHint(ref expr);
			return hint == IndexingHint.Mandatory || hint == IndexingHint.UseExistingIndex;
		}

		/// <summary>
		/// The long message naming both expressions is used only when the second one exists and its
		/// text differs from the first.
		/// </summary>
		internal static QueryOptimizationException ForcedIndexingFailed(Expression expr1, Expression expr2 = null)
		{
			var sExpr1 = expr1.ToString();
			if (expr2 != null && expr1 != expr2)
			{
				var sExpr2 = expr2.ToString();
				if (sExpr1 != sExpr2)
					return new QueryOptimizationException(EMOptimization.Linq_ForcedIndexingFailed_Long.InvariantFormat(sExpr1, sExpr2));
			}

			return new QueryOptimizationException(EMOptimization.Linq_ForcedIndexingFailed_Short.InvariantFormat(sExpr1));
		}

		internal static QueryOptimizationException CalledException(string expression)
		{
			return new QueryOptimizationException(EMOptimization.Linq_ForcedIndexingFailed_Short.InvariantFormat(expression));
		}

		internal static QueryOptimizationException CalledException(MethodBase method)
		{
			return new QueryOptimizationException(EMOptimization.Linq_ForcedIndexingFailed_Short.InvariantFormat(method.Name));
		}

		/// <summary>
		/// Executed directly, Mandatory or UseExistingIndex throws the forced-indexing error naming
		/// this method, while Optional returns the value unchanged.
		/// </summary>
		public static T Indexed<T>(this T value, IndexingHintAction action)
		{
			if (action.ToIndexingHint().IsIndexingForcer())
				throw CalledException(MethodInfo.GetCurrentMethod());

			return value;
		}

		public static T Indexed<T>(this T value)
		{
			return value.Indexed(DefaultAction);
		}


		// for internal use
		internal static T NotIndexed<T>(this T value)
		{
			return value;
		}
	}

	/// <summary>
	/// Builds the lambda x =&gt; x once per T and exposes it both as a delegate and as an
	/// expression.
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
