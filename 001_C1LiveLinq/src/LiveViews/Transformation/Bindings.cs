using System;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using C1.LiveLinq.Expressions;

namespace C1.LiveLinq.LiveViews.Transformation
{
	/// <summary>
	/// Whether the results of a view hold references to its arguments' items, as a whole or at a
	/// property path (so that a change in an argument item is a change of the result).
	/// </summary>
	internal interface IArgRefPreservation
	{
		bool DoesResultPreserveArgRef(PropertyPath property);

		bool IsResultPreservesArgRef { get; }
	}

	/// <summary>
	/// What a view knows of its result items: which source expression gives a result property, the
	/// properties of the objects at a path, and which of them refer to argument items.
	/// </summary>
	internal interface IViewResultInfo : IArgRefPreservation
	{
		ExpressionBinding GetBindingOf(PropertyPath targetProperty);

		PropertyDescriptorCollection CreateItemPropertiesOf(PropertyPath path);
	}

	/// <summary>
	/// Gives the properties of a transformation's parameter.
	/// </summary>
	internal interface IPropertyProvider
	{
	}

	/// <summary>
	/// A part of a transformation's result and the function of the arguments that gives it; the
	/// user ordinal is the part's place in the projection as written.
	/// </summary>
	internal abstract class ExpressionBinding
	{
		protected ExpressionBinding(LambdaExpression sourceFunction)
		{
			Argument.NotNull(sourceFunction, "sourceFunction");
			SourceFunction = sourceFunction;
		}

		public LambdaExpression SourceFunction { get; private set; }

		public int UserPropertyOrdinal { get; set; }
	}

	/// <summary>
	/// The binding of the whole result: the transformation's function.
	/// </summary>
	internal sealed class ResultBinding : ExpressionBinding
	{
		public ResultBinding(LambdaExpression function)
			: base(function)
		{
		}
	}

	/// <summary>
	/// The binding of a result property (the target, a path in the result) to the function of the
	/// arguments that gives its value, and to the argument's property path that the function reads
	/// when it is no more than that (the source property, null otherwise). The function depends on
	/// one parameter (its ordinal) or none (-1).
	/// </summary>
	internal sealed class PropertyBinding : ExpressionBinding
	{
		private Delegate _compiled;

		public PropertyBinding(PropertyPath targetProperty, LambdaExpression sourceFunction, PropertyPath sourceProperty)
			: base(sourceFunction)
		{
			Argument.NotNull(targetProperty, "targetProperty");
			TargetProperty = targetProperty;
			SourceProperty = sourceProperty;
			var used = sourceFunction.Parameters.Where(p => sourceFunction.Body.Contains(p)).ToList();
			DependParamOrdinal = used.Count == 1 ? sourceFunction.Parameters.IndexOf(used[0]) : -1;
		}

		public PropertyPath TargetProperty { get; private set; }

		public PropertyPath SourceProperty { get; private set; }

		public int DependParamOrdinal { get; private set; }

		/// <summary>
		/// Whether the target property holds an argument item itself (x =&gt; new { Customer = x }).
		/// </summary>
		public bool DoesTargetPropertyReturnSourceItem()
		{
			return SourceFunction.Body.StripConversion() is ParameterExpression;
		}

		/// <summary>
		/// The value of the target property for the row: the function applied to the items the row
		/// was made from.
		/// </summary>
		public object InvokeSourceFunction(ViewRow row)
		{
			if (_compiled == null)
				_compiled = SourceFunction.Compile();
			return _compiled.DynamicInvoke(row.SourceItems.Take(SourceFunction.Parameters.Count).ToArray());
		}
	}

	/// <summary>
	/// A property of an argument that a result property comes from: its path, the argument's
	/// ordinal, the updater that writes it, and whether that argument takes updates.
	/// </summary>
	internal sealed class SourcePropertyInfo
	{
		public SourcePropertyInfo(PropertyPath path, int parameterOrdinal)
		{
			Argument.NotNull(path, "path");
			Path = path;
			ParameterOrdinal = parameterOrdinal;
			Property = new UpdaterProperty(path);
		}

		public PropertyPath Path { get; private set; }

		public int ParameterOrdinal { get; private set; }

		public UpdaterProperty Property { get; private set; }

		public bool IsUpdateTarget { get; set; }
	}
}

namespace C1.LiveLinq
{
	/// <summary>
	/// The functions of two parameters that give one of them: the first (Lambda1) or the second
	/// (Lambda2).
	/// </summary>
	internal static class IdentityFunction<T1, T2>
	{
		public static readonly LambdaExpression Lambda1 = (Expression<Func<T1, T2, T1>>)((x, y) => x);

		public static readonly LambdaExpression Lambda2 = (Expression<Func<T1, T2, T2>>)((x, y) => y);
	}
}
