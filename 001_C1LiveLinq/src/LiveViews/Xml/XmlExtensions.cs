using System.Reflection;
using System.Xml.Linq;

namespace C1.LiveLinq.LiveViews.Xml
{
	/// <summary>
	/// Indexing hints for LINQ to XML: e.IndexedElement(name) and e.IndexedAttribute(name), cast
	/// to the value's type ((string)e.IndexedElement("City")), stand in a query for the element or
	/// attribute and ask for an index on it. XmlHintConverter reads them into e.Element(name) and
	/// e.Attribute(name); like the other hint methods they are only read, never run.
	/// </summary>
	public static class XmlExtensions
	{
		public static XHint IndexedElement(this XContainer source, XName name)
		{
			throw Hints.CalledException(MethodBase.GetCurrentMethod());
		}

		public static XHint IndexedElement(this XContainer source, XName name, IndexingHintAction action)
		{
			throw Hints.CalledException(MethodBase.GetCurrentMethod());
		}

		public static XHint IndexedAttribute(this XElement source, XName name)
		{
			throw Hints.CalledException(MethodBase.GetCurrentMethod());
		}

		public static XHint IndexedAttribute(this XElement source, XName name, IndexingHintAction action)
		{
			throw Hints.CalledException(MethodBase.GetCurrentMethod());
		}
	}
}
