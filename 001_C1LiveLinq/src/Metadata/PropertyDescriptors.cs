using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using C1.LiveLinq.Expressions;
using C1.LiveLinq.Listeners;

namespace C1.LiveLinq.Metadata
{
	/// <summary>
	/// A property descriptor of this library: it tells whether the property is shown to users
	/// and makes the listener that follows its changes.
	/// </summary>
	internal interface IPropertyDescriptor
	{
		bool IsPublic { get; }

		PropertyChangeListener<object> CreateListener();
	}

	/// <summary>
	/// A property whose values are sequences of a known item type.
	/// </summary>
	internal interface IElementTypeProvider
	{
		Type ElementType { get; }
	}

	/// <summary>
	/// A property that can give itself as an expression (a lambda over the component).
	/// </summary>
	internal interface IExpressionProvider
	{
		LambdaExpression AsExpression();
	}

	/// <summary>
	/// Sets how a field or property is shown as an item property: under another name, or not at
	/// all.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
	internal sealed class PropertyDescriptorAttribute : Attribute
	{
		public string Name { get; set; }

		public bool Ignore { get; set; }
	}

	/// <summary>
	/// Base of the property descriptors of this library: GetValue and SetValue go to
	/// GetValueCore and SetValueCore, and a value set through the descriptor is told to its
	/// ValueChanged handlers.
	/// </summary>
	internal abstract class PropertyDescriptorBase : PropertyDescriptor, IPropertyDescriptor
	{
		protected PropertyDescriptorBase(string name, Attribute[] attributes)
			: base(name, attributes)
		{
		}

		protected abstract object GetValueCore(object component);

		protected abstract void SetValueCore(object component, object value);

		public override object GetValue(object component)
		{
			return GetValueCore(component);
		}

		public override void SetValue(object component, object value)
		{
			SetValueCore(component, value);
			OnValueChanged(component, EventArgs.Empty);
		}

		public override bool CanResetValue(object component)
		{
			return false;
		}

		public override void ResetValue(object component)
		{
			throw new NotSupportedException();
		}

		public override bool ShouldSerializeValue(object component)
		{
			return false;
		}

		public override bool IsReadOnly
		{
			get { return false; }
		}

		public virtual bool IsPublic
		{
			get { return true; }
		}

		public virtual PropertyChangeListener<object> CreateListener()
		{
			return PropertyChangeListener.CreateDefault(ComponentType);
		}

		/// <summary>
		/// How a property shows itself: Component.Name (PropertyType).
		/// </summary>
		public static string BuildName(PropertyDescriptor property)
		{
			return property.ComponentType.Name + "." + property.Name + " (" + property.PropertyType.Name + ")";
		}
	}

	/// <summary>
	/// A property of a CLR type, read and written through delegates compiled once.
	/// </summary>
	internal sealed class ClrProperty : PropertyDescriptorBase, IExpressionProvider
	{
		private readonly PropertyInfo _property;
		private readonly LambdaExpression _getterExpression;
		private Func<object, object> _getter;
		private Action<object, object> _setter;

		public ClrProperty(PropertyInfo property)
			: this(property, null, null)
		{
		}

		/// <summary>
		/// With a getter (and setter) given as lambdas (component =&gt; value, (component, value)
		/// =&gt; ...), as for an indexer read with fixed arguments.
		/// </summary>
		public ClrProperty(PropertyInfo property, LambdaExpression getter, LambdaExpression setter)
			: base(property.Name, property.GetCustomAttributes(true).OfType<Attribute>().ToArray())
		{
			_property = property;
			_getterExpression = getter;
			if (getter != null)
				_getter = CompileGetter(getter);
			if (setter != null)
			{
				var compiled = setter.Compile();
				_setter = (c, v) => compiled.DynamicInvoke(c, v);
			}
		}

		private static Func<object, object> CompileGetter(LambdaExpression getter)
		{
			var component = Expression.Parameter(typeof(object), "component");
			var body = getter.Body.Replace(getter.Parameters[0], Expression.Convert(component, getter.Parameters[0].Type));
			return Expression.Lambda<Func<object, object>>(Expression.Convert(body, typeof(object)), component).Compile();
		}

		public override Type ComponentType
		{
			get { return _property.DeclaringType; }
		}

		public override Type PropertyType
		{
			get { return _property.PropertyType; }
		}

		public override bool IsReadOnly
		{
			get { return _getterExpression != null ? _setter == null : !_property.CanWrite || _property.GetSetMethod(true) == null; }
		}

		public LambdaExpression AsExpression()
		{
			if (_getterExpression != null)
				return _getterExpression;
			var x = Expression.Parameter(_property.DeclaringType, "x");
			return Expression.Lambda(Expression.Property(x, _property), x);
		}

		protected override object GetValueCore(object component)
		{
			if (_getter == null)
				_getter = CompileGetter(AsExpression());
			return _getter(component);
		}

		protected override void SetValueCore(object component, object value)
		{
			if (IsReadOnly)
				throw new NotSupportedException();
			if (_setter == null)
			{
				var c = Expression.Parameter(typeof(object), "c");
				var v = Expression.Parameter(typeof(object), "v");
				_setter = Expression.Lambda<Action<object, object>>(
					Expression.Assign(Expression.Property(Expression.Convert(c, _property.DeclaringType), _property), Expression.Convert(v, _property.PropertyType)),
					c, v).Compile();
			}
			_setter(component, value);
		}
	}

	/// <summary>
	/// A field of a CLR type shown as a property.
	/// </summary>
	internal sealed class ClrField : PropertyDescriptorBase, IExpressionProvider
	{
		private readonly FieldInfo _field;

		public ClrField(FieldInfo field)
			: base(field.Name, field.GetCustomAttributes(true).OfType<Attribute>().ToArray())
		{
			_field = field;
		}

		public override Type ComponentType
		{
			get { return _field.DeclaringType; }
		}

		public override Type PropertyType
		{
			get { return _field.FieldType; }
		}

		public override bool IsReadOnly
		{
			get { return _field.IsInitOnly || _field.IsLiteral; }
		}

		public LambdaExpression AsExpression()
		{
			var x = Expression.Parameter(_field.DeclaringType, "x");
			return Expression.Lambda(Expression.Field(x, _field), x);
		}

		protected override object GetValueCore(object component)
		{
			return _field.GetValue(component);
		}

		protected override void SetValueCore(object component, object value)
		{
			if (IsReadOnly)
				throw new NotSupportedException();
			_field.SetValue(component, value);
		}
	}

	/// <summary>
	/// Hands everything on to another property descriptor, possibly under another name, type,
	/// component type or as read-only; derived decorators change single parts.
	/// </summary>
	internal class PropertyDescriptorDecorator : PropertyDescriptorBase
	{
		private readonly PropertyDescriptor _base;
		private readonly Type _componentType;
		private readonly Type _propertyType;
		private readonly bool _isReadOnly;

		public PropertyDescriptorDecorator(PropertyDescriptor baseProperty)
			: this(baseProperty, baseProperty.ComponentType, baseProperty.IsReadOnly)
		{
		}

		public PropertyDescriptorDecorator(PropertyDescriptor baseProperty, Type componentType, bool isReadOnly)
			: this(baseProperty.Name, baseProperty, componentType, baseProperty.PropertyType, isReadOnly)
		{
		}

		public PropertyDescriptorDecorator(string name, PropertyDescriptor baseProperty, Type componentType, Type propertyType, bool isReadOnly)
			: base(name, baseProperty.Attributes.Cast<Attribute>().ToArray())
		{
			_base = baseProperty;
			_componentType = componentType;
			_propertyType = propertyType;
			_isReadOnly = isReadOnly;
		}

		protected PropertyDescriptor BaseProperty
		{
			get { return _base; }
		}

		public override Type ComponentType
		{
			get { return _componentType; }
		}

		public override Type PropertyType
		{
			get { return _propertyType; }
		}

		public override bool IsReadOnly
		{
			get { return _isReadOnly; }
		}

		public override bool IsPublic
		{
			get { return _base.IsPublic(); }
		}

		protected override object GetValueCore(object component)
		{
			return _base.GetValue(component);
		}

		protected override void SetValueCore(object component, object value)
		{
			if (_isReadOnly)
				throw new NotSupportedException();
			_base.SetValue(component, value);
		}
	}

	/// <summary>
	/// A property read as another type: the value goes through the conversion method (a static
	/// method of one parameter), or Convert.ChangeType when none is given. It cannot be set.
	/// </summary>
	internal sealed class ConvertPropertyDescriptor : PropertyDescriptorDecorator
	{
		private readonly MethodInfo _convertMethod;

		public ConvertPropertyDescriptor(PropertyDescriptor baseProperty, Type destType, MethodInfo convertMethod)
			: base(baseProperty.Name, baseProperty, baseProperty.ComponentType, destType, true)
		{
			_convertMethod = convertMethod;
		}

		protected override object GetValueCore(object component)
		{
			var value = base.GetValueCore(component);
			if (_convertMethod != null)
				return _convertMethod.Invoke(null, new[] { value });
			if (value == null || PropertyType.IsInstanceOfType(value))
				return value;
			return Convert.ChangeType(value, Nullable.GetUnderlyingType(PropertyType) ?? PropertyType, System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}

namespace C1.LiveLinq
{
	/// <summary>
	/// What the library knows of an item type: its properties (cached) and whether its values
	/// have an order.
	/// </summary>
	internal static class TypeInfo
	{
		private static readonly ConcurrentDictionary<Type, PropertyDescriptorCollection> _properties = new ConcurrentDictionary<Type, PropertyDescriptorCollection>();

		public static PropertyDescriptorCollection GetProperties(Type type)
		{
			Argument.NotNull(type, "type");
			return _properties.GetOrAdd(type, t => Metadata.PropertyDescriptorExtensions.CreateProperties(t));
		}

		public static PropertyDescriptorCollection GetProperties<T>()
		{
			return GetProperties(typeof(T));
		}

		/// <summary>
		/// True when values of the type can be ordered: it is comparable (or a nullable of a
		/// comparable type), or it is object or an interface, whose values are compared as
		/// themselves when the index runs.
		/// </summary>
		public static bool IsComparable(Type type)
		{
			Argument.NotNull(type, "type");
			type = Nullable.GetUnderlyingType(type) ?? type;
			return type == typeof(object) || type.IsInterface
				|| typeof(IComparable).IsAssignableFrom(type)
				|| typeof(IComparable<>).MakeGenericType(type).IsAssignableFrom(type);
		}
	}
}

namespace C1.LiveLinq
{
	/// <summary>
	/// A property that stands for a chain of properties (a composite), and gives that chain, so
	/// that a path never holds a composite as one of its steps.
	/// </summary>
	internal interface IPropertyPathProvider
	{
		PropertyPath GetPath();
	}
}
