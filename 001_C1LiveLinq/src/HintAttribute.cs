using System;
using C1.LiveLinq.Optimization;

namespace C1.LiveLinq
{
	/// <summary>
	/// Offer the optimizer additional infomation about a query execution.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class,Inherited=false,AllowMultiple=false)]
	internal sealed class HintAttribute:Attribute
	{
		/// <summary>
		/// The converter type is checked when the attribute is built, so an invalid converter fails
		/// as soon as the attribute is read.
		/// </summary>
		public HintAttribute(Type converterType)
		{
			Argument.NotNull(converterType,"converterType");

			if(!typeof(IHintConverter).IsAssignableFrom(converterType))
			{
				throw new ArgumentException(EMOptimization.Linq_InvalidConvertedType);
			}

			ConverterType = converterType;
		}

		/// <summary>
		/// Gets the <see cref="Type"/> of <see cref="IHintConverter"/> responsible for converting this hint.
		/// </summary>
		public Type ConverterType
		{
			get;
			private set;
		}

	}
	
}
