/*
 * Abstract, member-less base type whose protected constructor lets only derived classes build it.
 */
using System.Diagnostics.CodeAnalysis;


namespace C1.LiveLinq.Indexing.RedBlack
{
	abstract class ChangeProcessor
	{
		protected ChangeProcessor()
		{ }
	}
}
