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
