/*
 * An operator tree is turned into nested XElements by recursion. A switch on the operator's kind
 * picks the element name and the expression attributes, and every element then gets ItemType. A
 * unary operator's source is nested directly. A binary operator's two sources are wrapped in Outer
 * and Inner elements. Any operator that matches none of the cases is written as Source.
 */
using System.Xml.Linq;
using C1.LiveLinq.Expressions;
using C1.LiveLinq.Optimization.LogicalOperators;

namespace C1.LiveLinq.Optimization
{
	/// <summary>
	/// Writes an operator tree as XML, for reading a query's plan: one element per operator,
	/// named by its kind, with its expressions as attributes and its sources inside.
	/// </summary>
	internal sealed class OperatorToXml
	{
		public XElement ToXml(IOperator op)
		{
			Argument.NotNull(op, "op");
			XElement element;
			// The cases are tested in order, so an operator that implements more than one of these
			// interfaces is written by the first case it matches.
			switch (op)
			{
				case ISelection selection:
					element = new XElement("Selection", new XAttribute("Predicate", selection.Predicate.ToXmlFriendlyString()));
					var preferred = selection.Order as PreferredOrder;
					// The Order attribute is written only for the original order or a non-empty
					// preferred order; otherwise it is left out.
					if (selection.Order == OperatorOrder.Original)
						element.Add(new XAttribute("Order", "Original"));
					else if (preferred != null && preferred.Keys.Count > 0)
						element.Add(new XAttribute("Order", LiveLinqExtensions.KeysToString(preferred.Keys, true)));
					break;
				case IOrdering ordering:
					element = new XElement("Ordering", new XAttribute("Keys", LiveLinqExtensions.KeysToString(ordering.Keys, true)));
					break;
				case IGrouping grouping:
					element = new XElement("Grouping", new XAttribute("Keys", LiveLinqExtensions.KeysToString(grouping.Keys, true)),
						new XAttribute("KeyBuilder", grouping.KeyBuilder.ToXmlFriendlyString()),
						new XAttribute("ElementSelector", grouping.ElementSelector.ToXmlFriendlyString()));
					break;
				case IJoin join:
					element = new XElement("Join", new XAttribute("OuterKey", join.OuterKeySelector.ToXmlFriendlyString()),
						new XAttribute("InnerKey", join.InnerKeySelector.ToXmlFriendlyString()),
						new XAttribute("Result", join.ResultSelector.ToXmlFriendlyString()));
					break;
				default:
					element = new XElement("Source");
					break;
			}
			element.Add(new XAttribute("ItemType", op.ItemType.Name));

			// The tree is walked recursively, so nesting depth follows the tree's depth. An
			// operator that is both unary and binary gets both kinds of children.
			var unary = op as IUnaryOperator;
			if (unary != null)
				element.Add(ToXml(unary.Source));
			var binary = op as IBinaryOperator;
			if (binary != null)
				element.Add(new XElement("Outer", ToXml(binary.Outer)), new XElement("Inner", ToXml(binary.Inner)));
			return element;
		}
	}
}
