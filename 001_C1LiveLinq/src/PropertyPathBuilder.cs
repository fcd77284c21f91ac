/*
 * A linked list for gathering descriptors step by step before copying them into a PropertyPath.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using C1.LiveLinq.Expressions;

namespace C1.LiveLinq
{
	class PropertyPathBuilder : LinkedList<PropertyDescriptor>
	{
		public PropertyPath ToPath()
		{
			return new PropertyPath(this);
		}
	}
}
