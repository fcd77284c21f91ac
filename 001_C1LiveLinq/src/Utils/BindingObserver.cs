using System;
using System.ComponentModel;

namespace C1.LiveLinq.Utils
{
	/// <summary>
	/// Follows one property of an object: the action runs after each change of its value.
	/// </summary>
	internal static class BindingObserver
	{
		/// <summary>
		/// Watches the property through its property descriptor, which tells of changes made
		/// through it, through a NameChanged event, INotifyPropertyChanged or, for a dependency
		/// property, the property system. Disposing the result stops watching.
		/// </summary>
		public static IDisposable Subscribe(object source, string propertyName, Action onChanged)
		{
			Argument.NotNull(source, "source");
			Argument.NotNull(onChanged, "onChanged");
			var property = TypeDescriptor.GetProperties(source)[propertyName];
			if (property == null)
				throw new ArgumentException(source.GetType().Name + " has no property " + propertyName + ".", "propertyName");
			EventHandler handler = (s, e) => onChanged();
			property.AddValueChanged(source, handler);
			return Disposable.Create(() => property.RemoveValueChanged(source, handler));
		}
	}
}
