using System;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using C1.LiveLinq.Metadata;

namespace C1.LiveLinq.Xml
{
	/// <summary>
	/// A child element or an attribute of an element read as a property (what PropertyPath makes of
	/// (string)e.Element("City") or (int)e.Attribute("Age")): its value is the node converted to
	/// the property type as the node's explicit conversion does (the node itself where the type has
	/// none, as for e.Element("City") unconverted); a missing node reads as null. Setting the value sets the node's value (SetElementValue, SetAttributeValue),
	/// and null removes the node.
	/// </summary>
	internal abstract class XNodeProperty : PropertyDescriptorBase
	{
		private readonly Type _type;
		private readonly MethodInfo _conversion;

		protected XNodeProperty(XName name, Type type, Type nodeType)
			: base(name.ToString(), new Attribute[0])
		{
			Argument.NotNull(type, "type");
			XName = name;
			_type = type;
			_conversion = nodeType.GetMethods(BindingFlags.Public | BindingFlags.Static)
				.FirstOrDefault(m => m.Name == "op_Explicit" && m.ReturnType == type);
		}

		public XName XName { get; private set; }

		public override Type PropertyType
		{
			get { return _type; }
		}

		/// <summary>
		/// The node itself as the value cannot be set; a converted value can.
		/// </summary>
		public override bool IsReadOnly
		{
			get { return _conversion == null; }
		}

		protected abstract XObject GetNode(object component);

		protected override object GetValueCore(object component)
		{
			var node = component == null ? null : GetNode(component);
			if (node == null || _conversion == null)
				return node;
			return _conversion.Invoke(null, new object[] { node });
		}

		public override bool Equals(object obj)
		{
			var other = obj as XNodeProperty;
			return other != null && other.GetType() == GetType() && other.XName == XName && other._type == _type;
		}

		public override int GetHashCode()
		{
			return XName.GetHashCode() ^ _type.GetHashCode();
		}
	}

	internal sealed class XElementProperty : XNodeProperty
	{
		public XElementProperty(XName name, Type type)
			: base(name, type, typeof(XElement))
		{
		}

		public override Type ComponentType
		{
			get { return typeof(XContainer); }
		}

		protected override XObject GetNode(object component)
		{
			return ((XContainer)component).Element(XName);
		}

		protected override void SetValueCore(object component, object value)
		{
			((XElement)component).SetElementValue(XName, value);
		}
	}

	internal sealed class XAttributeProperty : XNodeProperty
	{
		public XAttributeProperty(XName name, Type type)
			: base(name, type, typeof(XAttribute))
		{
		}

		public override Type ComponentType
		{
			get { return typeof(XElement); }
		}

		protected override XObject GetNode(object component)
		{
			return ((XElement)component).Attribute(XName);
		}

		protected override void SetValueCore(object component, object value)
		{
			((XElement)component).SetAttributeValue(XName, value);
		}
	}
}
