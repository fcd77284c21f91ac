using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using C1.LiveLinq.Collections.Adapters;
using C1.LiveLinq.LiveViews;
using C1.LiveLinq.Optimization;

namespace C1.LiveLinq
{
    internal static partial class LiveLinqExtensions
    {
        /// <summary>
        /// Any exception from the selector is rethrown as InvalidOperationException, with the item
        /// in the message and the original as the inner exception.
        /// </summary>
        internal static TKey CallSafe<T, TKey>(this Func<T, TKey> keySelector, T item)
        {
            try
            {
                return keySelector.Invoke(item);
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException(EMCommon.ExceptionInKeySelector.InvariantFormat(item), ex);
            }
        }

        internal static bool HasSameSourceAs(object left, object right)
        {
            // Static Equals treats two nulls as the same. Only the left side is asked as a
            // provider, so the result can depend on argument order.
            if (Equals(left, right)) return true;

            ISourceProvider provider = left as ISourceProvider;
            return provider != null && provider.HasSameSourceAs(right);
        }

        internal static void Add<T1, T2>(this IList<Tuple<T1, T2>> list, T1 item1, T2 item2)
        {
            list.Add(new Tuple<T1, T2>(item1, item2));
        }
    }
}
