using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using C1.LiveLinq.Collections.Adapters;
using C1.LiveLinq.LiveViews;
using C1.LiveLinq.Optimization;
using C1.LiveLinq.Optimization.LogicalOperators;

namespace C1.LiveLinq
{
    internal static partial class LiveLinqExtensions
    {
        /// <summary>
        /// Without enforcement, an IList&lt;T&gt; source is returned as is and a non-generic IList
        /// is wrapped without copying. Otherwise a new identity-keyed list is built in the
        /// requested order.
        /// </summary>
        internal static IList<T> GetMaterializedList<T>(this IObservableSource<T> source, ViewOrder order, bool enforceMaterialization)
        {
            if (!enforceMaterialization)
            {
                IList<T> list = source as IList<T>;
                if (list != null) return list;

                if (source is IList) return new ObservableListAdapter<T>(source);
            }

            return new MaterializedList<T, T>(source, IdentityFunction<T>.Delegate, IdentityFunction<T>.Delegate, OperatorOrder.For(order));
        }
    }
}
