using System.Collections.Generic;
using System.Xml.Linq;

namespace C1.LiveLinq.LiveViews.Xml
{
	/// <summary>
	/// What happened to an XML node: the four changes LINQ to XML reports, and Reset (too many
	/// changes to tell one by one, see Annotation.EndUpdate).
	/// </summary>
	internal enum NodeChangeType
	{
		Add,
		Remove,
		Name,
		Value,
		Reset,
	}

	internal static class XObjectExtensions
	{
		/// <summary>
		/// The name of an element or an attribute (the target of a processing instruction); null
		/// for the nodes that have none.
		/// </summary>
		public static XName GetName(this XObject node)
		{
			var element = node as XElement;
			if (element != null)
				return element.Name;
			var attribute = node as XAttribute;
			if (attribute != null)
				return attribute.Name;
			var instruction = node as XProcessingInstruction;
			return instruction != null ? instruction.Target : null;
		}

		/// <summary>
		/// The container the node lies in: its parent element, or its document for a node at the
		/// top of one; null for a document or a node that lies nowhere.
		/// </summary>
		public static XContainer GetParent(this XObject node)
		{
			if (node.Parent != null)
				return node.Parent;
			return node is XDocument ? null : node.Document;
		}

		public static string ToDebugString(this XObject node)
		{
			if (node == null)
				return "null";
			var element = node as XElement;
			if (element != null)
				return "<" + element.Name + ">";
			var attribute = node as XAttribute;
			if (attribute != null)
				return "@" + attribute.Name + "=\"" + attribute.Value + "\"";
			var text = node as XText;
			if (text != null)
				return "\"" + text.Value + "\"";
			return node.NodeType + " " + node;
		}

		public static NodeChangeType ToNodeChangeType(this XObjectChange change)
		{
			switch (change)
			{
				case XObjectChange.Add:
					return NodeChangeType.Add;
				case XObjectChange.Remove:
					return NodeChangeType.Remove;
				case XObjectChange.Name:
					return NodeChangeType.Name;
				case XObjectChange.Value:
					return NodeChangeType.Value;
				default:
					throw Error.UnexpectedEnumValue(change);
			}
		}
	}

	/// <summary>
	/// Values kept under a key until they are taken back. The changes of LINQ to XML nest (a
	/// change may cause others on the same node before it ends), so the value taken is the last
	/// one put under the key.
	/// </summary>
	internal sealed class Associations<TKey, TValue>
	{
		private readonly Dictionary<TKey, Stack<TValue>> _values = new Dictionary<TKey, Stack<TValue>>();

		public void Push(TKey key, TValue value)
		{
			Stack<TValue> values;
			if (!_values.TryGetValue(key, out values))
				_values.Add(key, values = new Stack<TValue>());
			values.Push(value);
		}

		/// <summary>
		/// Takes the last value put under the key; default when there is none.
		/// </summary>
		public TValue Pull(TKey key)
		{
			Stack<TValue> values;
			if (!_values.TryGetValue(key, out values))
				return default(TValue);
			var value = values.Pop();
			if (values.Count == 0)
				_values.Remove(key);
			return value;
		}
	}
}
