using System.Collections.Generic;

namespace C1.LiveLinq.Indexing
{
	/// <summary>
	/// The data structure an index keeps its keys in, and the searches that it allows.
	/// </summary>
	public sealed class IndexingAlgorithm
	{
		/// <summary>
		/// A red-black tree: keys kept in order, so every search is possible.
		/// </summary>
		public static readonly IndexingAlgorithm RedBlackTree = new IndexingAlgorithm("RedBlackTree", true, true, true, true, true, true);

		private readonly string _name;

		private IndexingAlgorithm(string name, bool supportsOrdering, bool supportsRangeSearch, bool supportsStartsWith,
			bool supportsGroupBy, bool supportsJoin, bool supportsSubindexes)
		{
			_name = name;
			SupportsOrdering = supportsOrdering;
			SupportsRangeSearch = supportsRangeSearch;
			SupportsStartsWith = supportsStartsWith;
			SupportsGroupBy = supportsGroupBy;
			SupportsJoin = supportsJoin;
			SupportsSubindexes = supportsSubindexes;
		}

		/// <summary>Keys (and items) can be returned in key order.</summary>
		public bool SupportsOrdering { get; private set; }

		/// <summary>Keys greater than, less than or between limits can be found.</summary>
		public bool SupportsRangeSearch { get; private set; }

		/// <summary>String keys can be found by their beginning.</summary>
		public bool SupportsStartsWith { get; private set; }

		/// <summary>The items of a search can be returned grouped by key.</summary>
		public bool SupportsGroupBy { get; private set; }

		/// <summary>The index can join its items with other items by key.</summary>
		public bool SupportsJoin { get; private set; }

		/// <summary>Each key's items can be indexed again by another key.</summary>
		public bool SupportsSubindexes { get; private set; }

		public override string ToString()
		{
			return _name;
		}
	}

	internal enum IndexChangeType
	{
		Add,
		Remove,
	}

	/// <summary>
	/// A collection of index definitions that a definition can be removed from.
	/// </summary>
	internal interface IDefinitionCollection<T>
	{
		bool Remove(IndexDefinition<T> definition);
	}
}
