using System;
using C1.Silverlight.Data;

namespace C1.LiveLinq.Utils.DataBinding
{
	/// <summary>
	/// A filter given as text (Name Like 'L*' And Price &gt; 10, see ExpressionEngine), applied to
	/// items whose properties the getter reads by name. An empty filter passes every item.
	/// </summary>
	internal class StringFilter
	{
		private readonly ExpressionEngine _engine;
		private Expression _expression;
		private string _filter = string.Empty;

		/// <summary>
		/// Without a getter the item's own properties are read (through its type descriptor).
		/// </summary>
		public StringFilter(Func<object, string, object> getPropertyValue)
		{
			_engine = new ExpressionEngine(getPropertyValue ?? ReadProperty);
		}

		private static object ReadProperty(object item, string propertyName)
		{
			var property = item == null ? null : System.ComponentModel.TypeDescriptor.GetProperties(item)[propertyName];
			return property == null ? null : property.GetValue(item);
		}

		/// <summary>
		/// The filter text; it is parsed when set, so a wrong text throws FormatException then
		/// and the previous filter stays.
		/// </summary>
		public string Filter
		{
			get { return _filter; }
			set
			{
				var text = value ?? string.Empty;
				_expression = text.Trim().Length == 0 ? null : _engine.Parse(text);
				_filter = text;
			}
		}

		/// <summary>
		/// True when the filter's value for the item is true (or a number other than 0).
		/// </summary>
		public bool PassesFilter(object item)
		{
			if (_expression == null)
				return true;
			_engine.Current = item;
			try
			{
				var result = _expression.Evaluate();
				if (result is bool)
					return (bool)result;
				var number = ExpressionEngine.CastNumber(result);
				return number is double && (double)number != 0;
			}
			finally
			{
				_engine.Current = null;
			}
		}
	}
}
