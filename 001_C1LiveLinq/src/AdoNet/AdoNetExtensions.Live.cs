using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using C1.LiveLinq.Expressions;
using C1.LiveLinq.Indexing;
using C1.LiveLinq.LiveViews;
using SmartAssembly.Attributes;

namespace C1.LiveLinq.AdoNet
{
    public static partial class AdoNetExtensions
    {
        /// <summary>
        /// Returns a live, indexed representation of this <see cref="DataTable"/> instance.
        /// </summary>
        /// <remarks>
        /// This methods returns an object of type <see cref="View{TRow}"/>.
        /// </remarks>
        /// <param name="table">The <see cref="DataTable"/> instance to convert.</param>
        /// <returns>An object that can be queried and bound to data sources.</returns>
        public static View<DataRow> AsLive(this DataTable table)
        {
            return table.AsLive<DataRow>();
        }

        /// <summary>
        /// Returns a live representation of this <see cref="DataTable"/> instance.
        /// </summary>
        /// <remarks>
        /// This methods returns an object of type <see cref="View{TRow}"/>.
        /// </remarks>
        /// <typeparam name="TRow">Type of the rows in the table.</typeparam>
        /// <param name="table">The <see cref="DataTable"/> instance to convert.</param>
        /// <returns>An object that can be queried and bound to data sources.</returns>
        public static View<TRow> AsLive<TRow>(this DataTable table) where TRow : DataRow
        {
            // The live view is built over the cached indexed wrapper, so several live views of one
            // table share its indexes.
            return table.AsIndexed<TRow>().AsLive();
        }

        /// <summary>
        /// Returns a live indexed representation of this <see cref="TypedTableBase{TRow}"/> instance.
        /// </summary>
        /// <remarks>
        /// This methods returns an object of type <see cref="View{TRow}"/>.
        /// </remarks>
        /// <typeparam name="TRow">The type of rows in the table.</typeparam>
        /// <param name="table">The <see cref="TypedTableBase{TRow}"/> instance to convert.</param>
        /// <returns>An object that can be queried and bound to data sources.</returns>
        public static View<TRow> AsLive<TRow>(this TypedTableBase<TRow> table) where TRow : DataRow
        {
            return ((DataTable) table).AsLive<TRow>();
        }
    }
}
