namespace C1.LiveLinq
{
	/// <summary>
	/// Order in which an index query returns its keys (and the items under them).
	/// </summary>
	public enum Order
	{
		/// <summary>No order is promised; the index returns its keys as is fastest.</summary>
		Unordered,
		/// <summary>Keys from the smallest to the largest.</summary>
		Ascending,
		/// <summary>Keys from the largest to the smallest.</summary>
		Descending,
	}
}

namespace C1.LiveLinq
{
	/// <summary>
	/// Whether a live view keeps its items in the order of its source.
	/// </summary>
	public enum ViewOrder
	{
		/// <summary>The view may list its items in any order (an item added to the source comes last).</summary>
		NotPreserved,
		/// <summary>The view lists its items in the order of the source, following their moves.</summary>
		Preserved,
	}
}
