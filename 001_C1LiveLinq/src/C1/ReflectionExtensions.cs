using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace C1
{
	internal static class ReflectionExtensions
	{
		/// <summary>
		/// Instance members of any visibility.
		/// </summary>
		public const BindingFlags AllInstanceMembers = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		/// <summary>
		/// A delegate of type TDelegate over the method; an instance method gives an open delegate
		/// whose first parameter is the instance.
		/// </summary>
		public static TDelegate CreateDelegate<TDelegate>(this MethodInfo method) where TDelegate : class
		{
			return (TDelegate)(object)Delegate.CreateDelegate(typeof(TDelegate), method);
		}

		/// <summary>
		/// The method of a handle taken from a method of a non-generic type.
		/// </summary>
		public static MethodInfo ToMethodInfo(this RuntimeMethodHandle handle)
		{
			return (MethodInfo)MethodBase.GetMethodFromHandle(handle);
		}

		/// <summary>
		/// Creates an instance of the type with the constructor (of any visibility) matching the
		/// arguments.
		/// </summary>
		public static T CreateInstance<T>(this Type type, params object[] args)
		{
			return (T)Activator.CreateInstance(type, AllInstanceMembers, null, args, null);
		}

		/// <summary>
		/// The methods on the current call stack, the caller first.
		/// </summary>
		public static MethodBase[] GetCallStack()
		{
			return new StackTrace(1).GetFrames().Select(f => f.GetMethod()).Where(m => m != null).ToArray();
		}

		public static T GetCustomAttribute<T>(this Type type) where T : Attribute
		{
			return (T)Attribute.GetCustomAttribute(type, typeof(T));
		}

		/// <summary>
		/// The value a variable of the type holds before it is assigned: zero for value types,
		/// null otherwise.
		/// </summary>
		public static object GetDefaultValue(Type type)
		{
			return type.IsValueType ? Activator.CreateInstance(type) : null;
		}

		/// <summary>
		/// The item type of a sequence type (an array or an IEnumerable&lt;T&gt;), or null when the
		/// type is no sequence. A string is not taken as a sequence of characters.
		/// </summary>
		public static Type GetSequenceElementType(this Type type)
		{
			if (type == null || type == typeof(string))
				return null;
			if (type.IsArray)
				return type.GetElementType();
			var enumerable = type.IsInterface && type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IEnumerable<>)
				? type
				: type.GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>));
			return enumerable == null ? null : enumerable.GetGenericArguments()[0];
		}

		/// <summary>
		/// True when the type is or implements the interface; a generic interface definition
		/// (IList&lt;&gt;) matches any of its constructed forms.
		/// </summary>
		public static bool ImplementsInterface(this Type type, Type interfaceType)
		{
			if (!interfaceType.IsGenericTypeDefinition)
				return interfaceType.IsAssignableFrom(type);
			return (type.IsInterface ? new[] { type }.Concat(type.GetInterfaces()) : type.GetInterfaces())
				.Any(i => i.IsGenericType && i.GetGenericTypeDefinition() == interfaceType);
		}

		public static bool IsDelegate(this Type type)
		{
			return typeof(Delegate).IsAssignableFrom(type);
		}

		/// <summary>
		/// True when the type or one of its base types is constructed from the generic type
		/// definition.
		/// </summary>
		public static bool IsOfGenericType(this Type type, Type genericTypeDefinition)
		{
			for (var t = type; t != null; t = t.BaseType)
				if (t.IsGenericType && t.GetGenericTypeDefinition() == genericTypeDefinition)
					return true;
			return false;
		}

		/// <summary>
		/// Only public fields and properties with a public getter are shown as item properties.
		/// </summary>
		public static bool IsVisibleToLiveLinq(this MemberInfo member)
		{
			var property = member as PropertyInfo;
			if (property != null)
			{
				var getter = property.GetGetMethod(true);
				return getter != null && getter.IsPublic;
			}
			var field = member as FieldInfo;
			return field != null && field.IsPublic;
		}

		/// <summary>
		/// The member as its declaring type declares it: a member read through a derived type, or
		/// an override of a virtual property, gives the base declaration.
		/// </summary>
		public static MemberInfo Normalize(this MemberInfo member)
		{
			var property = member as PropertyInfo;
			if (property != null)
			{
				var getter = property.GetGetMethod(true);
				if (getter != null)
				{
					var baseGetter = getter.GetBaseDefinition();
					if (baseGetter.DeclaringType != property.DeclaringType)
					{
						var baseProperty = baseGetter.DeclaringType.GetProperty(property.Name, AllInstanceMembers | BindingFlags.DeclaredOnly);
						if (baseProperty != null)
							return baseProperty;
					}
				}
			}
			if (member.ReflectedType != member.DeclaringType)
			{
				var declared = member.DeclaringType.GetMember(member.Name, member.MemberType, AllInstanceMembers | BindingFlags.Static | BindingFlags.DeclaredOnly);
				if (declared.Length == 1)
					return declared[0];
			}
			return member;
		}

		/// <summary>
		/// True for the anonymous types that compilers make (new { x.Name }).
		/// </summary>
		public static bool IsAnonymous(this Type type)
		{
			return type.Name.StartsWith("<>") && type.Name.Contains("Anon")
				&& Attribute.IsDefined(type, typeof(System.Runtime.CompilerServices.CompilerGeneratedAttribute), false);
		}

		/// <summary>
		/// The type of the value a member gives: a property's, a field's, a method's result.
		/// </summary>
		public static Type GetValueType(this MemberInfo member)
		{
			var property = member as PropertyInfo;
			if (property != null)
				return property.PropertyType;
			var field = member as FieldInfo;
			if (field != null)
				return field.FieldType;
			var method = member as MethodInfo;
			return method != null ? method.ReturnType : null;
		}

		/// <summary>
		/// Chooses how values of a type without a natural order are shown and compared: the
		/// property that its DefaultPropertyAttribute names, else (unless a property is required)
		/// its own ToString, reported as true with a null property.
		/// </summary>
		public static bool TryChooseDisplayProperty(this Type type, out PropertyInfo property, bool propertyRequired)
		{
			property = null;
			var defaultProperty = (DefaultPropertyAttribute)Attribute.GetCustomAttribute(type, typeof(DefaultPropertyAttribute));
			if (defaultProperty != null && !string.IsNullOrEmpty(defaultProperty.Name))
			{
				property = type.GetProperty(defaultProperty.Name, BindingFlags.Instance | BindingFlags.Public);
				if (property != null && property.CanRead && property.GetIndexParameters().Length == 0)
					return true;
				property = null;
			}
			if (propertyRequired)
				return false;
			var toString = type.GetMethod("ToString", Type.EmptyTypes);
			return toString != null && toString.DeclaringType != typeof(object) && toString.DeclaringType != typeof(ValueType);
		}
	}
}
