/*
 * Marks a class, and through inheritance its subclasses, with whether a deleted state is available
 * for it; read by DeletedStateOf<T>.
 */
using System;

namespace C1.LiveLinq
{
	[AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
	public sealed class DeletedStateIsAvailableAttribute : Attribute
	{
		public bool IsAvailable { get; private set; }

		public DeletedStateIsAvailableAttribute(bool isAvailable)
		{
			this.IsAvailable = isAvailable;
		}
	}
}
