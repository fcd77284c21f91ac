/*
 * Chains several property descriptors into one descriptor that reads and writes a value through a
 * path of steps, such as Customer.Address.City. The constructor flattens any nested composites
 * into one array of steps. The first step supplies the component type and the last step supplies
 * the property type. Reading walks the steps in order, while writing recurses down the path and
 * copies value-type intermediates back on the way up. GetPath turns the descriptor back into a
 * PropertyPath whose AsProperty cache already points at this instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;
using C1.LiveLinq.Metadata;
using System.ComponentModel;

namespace C1.LiveLinq
{
	internal sealed class CompositePropertyDescriptor : PropertyDescriptorBase, IPropertyPathProvider
	{
		/// <summary>
		/// Steps in order from the root component to the final value; because the constructor
		/// flattens, no element is itself a CompositePropertyDescriptor.
		/// </summary>
		readonly PropertyDescriptor[] _propertyDescriptors;

		private static IEnumerable<PropertyDescriptor> ExpandMany(IEnumerable<PropertyDescriptor> props)
		{
			return props.SelectMany(x => Expand(x));
		}

		/// <summary>
		/// Recursively replaces a composite with its own steps, so [A, composite(B, C)] becomes [A,
		/// B, C].
		/// </summary>
		private static IEnumerable<PropertyDescriptor> Expand(PropertyDescriptor p)
		{
			var composite = p as CompositePropertyDescriptor;
			if (composite == null)
			{
				return new[] { p };
			}

			return ExpandMany(composite._propertyDescriptors);
		}

		/// <summary>
		/// The attributes come from the property type of the last given descriptor, taken before
		/// flattening; an empty sequence makes Last() throw.
		/// </summary>
		public CompositePropertyDescriptor(IEnumerable<PropertyDescriptor> propertyDescriptors)
			: base("CompositePropertyDescriptor", Attribute.GetCustomAttributes(propertyDescriptors.Last().PropertyType))
		{
			_propertyDescriptors = ExpandMany(propertyDescriptors).ToArray();
		}

		private PropertyDescriptor Last
		{
			get { return _propertyDescriptors[_propertyDescriptors.Length - 1]; }
		}

		private PropertyDescriptor First
		{
			get { return _propertyDescriptors[0]; }
		}

		public override Type ComponentType
		{
			get { return First.ComponentType; }
		}

		public override Type PropertyType
		{
			get { return Last.PropertyType; }
		}

		public override string Name
		{
			get
			{
				// Joins the step names with dots, so the steps Customer, Address and City give
				// "Customer.Address.City".
				var sb = new StringBuilder();
				for (var i = 0; i < _propertyDescriptors.Length; i++)
				{
					if (i > 0) sb.Append('.');
					sb.Append(_propertyDescriptors[i].Name);
				}
				return sb.ToString();
			}
		}

		public override bool IsBrowsable
		{
			get { return _propertyDescriptors.All(p => p.IsBrowsable); }
		}

		public override bool ShouldSerializeValue(object component)
		{
			// The last step is asked about the object that actually owns it, which is reached by
			// walking all earlier steps.
			return Last.ShouldSerializeValue(GetLastComponent(component));
		}

		public override bool IsPublic
		{
			get { return _propertyDescriptors.All(p => p.IsPublic()); }
		}

		/// <summary>
		/// Read-only only if the last step is, or any struct step is read-only, since a struct
		/// copy must be written back; a write through a reference changes the object in place.
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				if (Last.IsReadOnly) return true;
				// The last step was checked above; only earlier value-type steps matter, because
				// SetValue writes back only those.
				for (var i = 0; i < _propertyDescriptors.Length - 1; i++)
				{
					if (!_propertyDescriptors[i].PropertyType.IsValueType)
					{
						// if it's not value type it's not written back, so it may be readonly
						continue;
					}
					if (_propertyDescriptors[i].IsReadOnly) return true;
				}
				return false;
			}
		}

		protected override object GetValueCore(object component)
		{
			object value = component;
			for (int i = 0; i < _propertyDescriptors.Length; i++)
			{
				value = _propertyDescriptors[i].GetValue(value);
			}
			return value;
		}

		protected override void SetValueCore(object component, object value)
		{
			SetValue(component, 0, value);
		}

		/// <summary>
		/// Recurses down to the last step and then, on the way back, writes each value-type
		/// intermediate into its parent. For [Location (a struct), X] it reads a copy of Location,
		/// sets X on that copy, and then sets Location to the copy. Reference-type steps are
		/// changed in place and are not written back.
		/// </summary>
		private void SetValue(object component, int propertyOrdinal, object value)
		{
			PropertyDescriptor pd = _propertyDescriptors[propertyOrdinal];
			if (propertyOrdinal < _propertyDescriptors.Length - 1)
			{
				object val = pd.GetValue(component);
				SetValue(val, propertyOrdinal + 1, value);
				if (pd.PropertyType.IsValueType)
				{
					// just update if it's struct (value-type)
					pd.SetValue(component, val);
				}
			}
			else
			{
				pd.SetValue(component, value);
			}
		}
		
		/// <summary>
		/// Walks every step except the last and returns the object that owns the final property.
		/// </summary>
		private object GetLastComponent(object component)
		{
			for (int i = 0; i < _propertyDescriptors.Length - 1; i++)
			{
				component = _propertyDescriptors[i].GetValue(component);
			}
			return component;
		}
		
		PropertyPath IPropertyPathProvider.GetPath()
		{
			// A single step that can supply its own path is unwrapped. Otherwise the new path
			// caches this descriptor, so converting the path back yields this same object.
			if (_propertyDescriptors.Length == 1 && _propertyDescriptors[0] is IPropertyPathProvider)
			{
				return ((IPropertyPathProvider)_propertyDescriptors[0]).GetPath();
			}
			return new PropertyPath(_propertyDescriptors) { _asSingleProp = this };
		}
		
		public bool Equals(CompositePropertyDescriptor propertyDescriptor)
		{
			if (ReferenceEquals(propertyDescriptor, null)) return false;
			if (ReferenceEquals(propertyDescriptor, this)) return true;
			// Two composites are equal when their flattened steps match in the same order.
			return _propertyDescriptors.SequenceEqual(propertyDescriptor._propertyDescriptors);
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(null, obj)) return false;
			if (ReferenceEquals(this, obj)) return true;
			return base.Equals(obj as CompositePropertyDescriptor);
		}

		public override int GetHashCode()
		{
			// XOR of the step hashes: equal step sequences give equal hashes, and the order of the
			// steps does not change the result.
			int hashCode = 0;
			for (int i = 0; i < _propertyDescriptors.Length; i++)
			{
				hashCode ^= _propertyDescriptors[i].GetHashCode();
			}
			return hashCode;
		}
	}
}
