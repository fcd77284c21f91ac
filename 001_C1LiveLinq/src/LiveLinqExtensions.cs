/*
 * Internal helpers for live queries: wrapping key-selector failures, getting a list view of an
 * observable source, comparing sources, formatting sort keys as text, turning operator trees into
 * XML, and adding pairs to tuple lists.
 */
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
    internal static class LiveLinqExtensions
    {
        internal static TKey CallSafe<T, TKey>(this Func<T, TKey> keySelector, T item)
        {
            try
            {
                return keySelector.Invoke(item);
            }
            catch (Exception ex)
            {
                // Any exception from the selector becomes an InvalidOperationException whose
                // message includes the item, with the original exception kept as inner exception.
                throw new InvalidOperationException(EMCommon.ExceptionInKeySelector.InvariantFormat(item), ex);
            }
        }

        internal static IList<T> GetMaterializedList<T>(this IObservableSource<T> source, ViewOrder order, bool enforceMaterialization)
        {
            // Unless materialization is forced, an IList<T> source is returned as is and a
            // non-generic IList is wrapped in an adapter; every other case copies the source into
            // a MaterializedList in the given order.
            if (!enforceMaterialization)
            {
                IList<T> list = source as IList<T>;
                if (list != null) return list;

                if (source is IList) return new ObservableListAdapter<T>(source);
            }

            return new MaterializedList<T, T>(source, IdentityFunction<T>.Delegate, IdentityFunction<T>.Delegate, OperatorOrder.For(order));
        }

        internal static bool HasSameSourceAs(object left, object right)
        {
            // Equal objects count as the same source; otherwise only an ISourceProvider on the
            // left can decide, so any other left value gives false.
            if (Equals(left, right)) return true;

            ISourceProvider provider = left as ISourceProvider;
            return provider != null && provider.HasSameSourceAs(right);
        }

        internal static string KeysToString(IList<IKeyComponent> keys, bool forXml)
        {
            var builder = new StringBuilder();
            if (forXml) builder.Append("|");
            // Needs at least one key and uses the first key's parameter name. Example: x.A
            // ascending and x.B descending give "x => x.A asc, x.B desc", or "|x| x.A asc, x.B
            // desc" for XML.
            builder.Append(keys[0].KeySelector.Parameters[0].Name).Append(forXml ? "| " : " => ");
            for (int i = 0; i < keys.Count; i++)
            {
                if (i > 0) builder.Append(", ");
                builder.Append(keys[i].KeySelector.Body);
                // Any other Order value appends nothing.
                switch (keys[i].Order)
                {
                    case Order.Ascending:
                        builder.Append(" asc");
                        break;
                    case Order.Descending:
                        builder.Append(" desc");
                        break;
                }
            }

            return builder.ToString();
        }

        internal static XElement ToXml(this IOperator op)
        {
            return new OperatorToXml().ToXml(op);
        }

        internal static void Add<T1, T2>(this IList<Tuple<T1, T2>> list, T1 item1, T2 item2)
        {
            list.Add(new Tuple<T1, T2>(item1, item2));
        }
    }
}
