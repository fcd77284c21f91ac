/*
 * A read-only descriptor whose value is the component itself, with the component type as both its
 * property type and its owner type. It raises no change events and is never serialized. Two
 * instances are equal when they share component type and name, and the hash combines those same
 * two values.
 */
using System;

namespace C1.LiveLinq.Metadata
{
    internal class ThisPropertyDescriptor : PropertyDescriptorBase
	{
		private readonly Type _componentType;

		public override Type PropertyType
		{
			get { return _componentType; }
		}

		public override Type ComponentType
		{
			get { return _componentType; }
		}

		public ThisPropertyDescriptor(Type componentType, String name)
			: base(name, EmptyArray<Attribute>.Instance)
		{
			_componentType = componentType;
		}

		protected override void SetValueCore(Object component, Object value)
		{
            // Writing is rejected, which matches IsReadOnly returning true.
            throw new NotSupportedException();
		}

		protected override Object GetValueCore(Object component)
		{
			// The value is the object passed in, unchanged.
			return component;
		}

		public override bool ShouldSerializeValue(Object component)
		{
			return false;
		}

		public override Boolean SupportsChangeEvents
		{
			get { return false; }
		}

		public override Boolean IsReadOnly
		{
			get { return true; }
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as ThisPropertyDescriptor);
		}

		public bool Equals(ThisPropertyDescriptor that)
		{
			if (that == null)
				return false;

			return that.ComponentType == this.ComponentType && that.Name == this.Name;
		}

		public override int GetHashCode()
		{
			// The hash uses the same two fields that Equals compares, so equal descriptors hash
			// alike.
			return this.ComponentType.GetHashCode() ^ this.Name.GetHashCode();
		}
    }
}
