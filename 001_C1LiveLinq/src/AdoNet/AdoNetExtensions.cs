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
    /// <summary>
    /// Provides extension methods to use LiveLinq with the ADO.NET API.
    /// </summary>
    [Hint(typeof(AdoNetHintConverter))]
    public static class AdoNetExtensions
    {
        /// <summary>
        /// Returns an indexed DataTable that wraps this one for querying and data binding.
        /// </summary>
        /// <remarks>
        /// This methods returns an object of type <see cref="IndexedDataTable{TRow}"/>.
        /// </remarks>
        /// <param name="table">The <see cref="DataTable"/> instance to convert.</param>
        /// <returns>An object that can be queried or used for data binding.</returns>
        public static IndexedDataTable<DataRow> AsIndexed(this DataTable table)
        {
            // Delegates to the generic overload so an untyped table shares the same cached
            // wrapper.
            return table.AsIndexed<DataRow>();
        }

        /// <summary>
        /// Returns an indexed DataTable that wraps this one for querying and data binding.
        /// </summary>
        /// <remarks>
        /// This methods returns an object of type <see cref="IndexedDataTable{TRow}"/>.
        /// </remarks>
        /// <typeparam name="TRow">The type of rows in the data set.</typeparam>
        /// <param name="table">The <see cref="DataTable"/> instance to convert.</param>
        /// <returns>An object that can be queried or used for data binding.</returns>
        public static IndexedDataTable<TRow> AsIndexed<TRow>(this DataTable table) where TRow : DataRow
        {
            Argument.NotNull(table, "table");

            IndexedDataTable<TRow> result;

            // A table is wrapped at most once: the wrapper is cached in the table's extended
            // properties, so every later call returns the same instance and its indexes and
            // listeners are shared.
            if (table.ExtendedProperties.ContainsKey(DataTableIndexedKey))
            {
                // The cast fails when the table was first wrapped with a different row type,
                // because the cached wrapper is generic over that first type.
                result = (IndexedDataTable<TRow>) table.ExtendedProperties[DataTableIndexedKey];
            }
            else
            {
                result = new IndexedDataTable<TRow>(table);
                // Add rather than the indexer, since the key was just found to be absent; the key
                // is a private object so no user property can collide with it.
                table.ExtendedProperties.Add(DataTableIndexedKey, result);
            }

            return result;
        }

        /// <summary>
        /// Returns an indexed DataTable that wraps this one for querying and data binding.
        /// </summary>
        /// <remarks>
        /// This methods returns an object of type <see cref="IndexedDataTable{TRow}"/>.
        /// </remarks>
        /// <typeparam name="TRow">The type of the rows in the table.</typeparam>
        /// <param name="table">The <see cref="DataTable" /> instance to convert.</param>
        /// <returns>An object that can be queried or used for data binding.</returns>
        public static IndexedDataTable<TRow> AsIndexed<TRow>(this TypedTableBase<TRow> table)
            where TRow : DataRow
        {
            // Casting to DataTable selects the DataTable overload, so typed and untyped calls
            // reach one cache.
            return ((DataTable) table).AsIndexed<TRow>();
        }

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

        /// <summary>
        /// Gets a value from a <see cref="DataRow" />, based on the column index.
        /// </summary>
        /// <remarks>
        /// This method is the equivalent of <see cref="DataRowExtensions.Field{T}(DataRow,int)"/>,
        /// except that it's possible to specify additional hints for LiveLinq.
        /// </remarks>
        /// <typeparam name="T">The type of the value to retrieve.</typeparam>
        /// <param name="row">The row to get the value from.</param>
        /// <param name="columnIndex">Ordinal of the column</param>
        /// <returns>The value of the column.</returns>
        /// <exception cref="InvalidCastException">Type of <paramref name="T"/> is different from the underlying column type, and no valid conversion exists.</exception>
        public static T IndexedField<T>(this DataRow row, int columnIndex)
        {
            // These IndexedField overloads exist only to be read inside query expressions, where
            // the hint converter rewrites them to DataRowExtensions.Field; calling one directly
            // always throws.
            throw Hints.CalledException(MethodBase.GetCurrentMethod());
        }

        /// <summary>
        /// Gets a value from a <see cref="DataRow" />, based on the column.
        /// </summary>
        /// <remarks>
        /// This method is the equivalent of <see cref="DataRowExtensions.Field{T}(DataRow,DataColumn)"/>,
        /// except that it's possible to specify additional hints for LiveLinq.
        /// </remarks>
        /// <typeparam name="T">The type of the value to retrieve.</typeparam>
        /// <param name="row">The row to get the value from.</param>
        /// <param name="column">The column to get the value from.</param>
        /// <returns>The value of the column.</returns>
        /// <exception cref="InvalidCastException">Type of <paramref name="T"/> is different from the underlying column type, and no valid conversion exists.</exception>
        public static T IndexedField<T>(this DataRow row, DataColumn column)
        {
            throw Hints.CalledException(MethodBase.GetCurrentMethod());
        }

        /// <summary>
        /// Gets a value from a <see cref="DataRow" />, based on the column name.
        /// </summary>
        /// <remarks>
        /// This method is the equivalent of <see cref="DataRowExtensions.Field{T}(DataRow,string)"/>,
        /// except that it's possible to specify additional hints for LiveLinq.
        /// </remarks>
        /// <typeparam name="T">The type of the value to retrieve.</typeparam>
        /// <param name="row">The row to get the value from.</param>
        /// <param name="columnName">Name of the column to get the value from.</param>
        /// <returns>The value of the column.</returns>
        /// <exception cref="InvalidCastException">Type of <paramref name="T"/> is different from the underlying column type, and no valid conversion exists.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="columnName"/> is <b>null</b>.</exception>
        /// <exception cref="ArgumentException">Column <paramref name="columnName"/> does not exist.</exception>
        public static T IndexedField<T>(this DataRow row, string columnName)
        {
            throw Hints.CalledException(MethodBase.GetCurrentMethod());
        }

        /// <summary>
        /// Gets a value from a <see cref="DataRow" />, based on the column index.
        /// </summary>
        /// <remarks>
        /// This method is the equivalent of <see cref="DataRowExtensions.Field{T}(DataRow,int)"/>,
        /// except that it's possible to specify additional hints for LiveLinq.
        /// </remarks>
        /// <typeparam name="T">The type of the value to retrieve.</typeparam>
        /// <param name="row">The row to get the value from.</param>
        /// <param name="columnIndex">Ordinal of the column.</param>
        /// <param name="action">Hints for LiveLinq.</param>
        /// <returns>The value of the column.</returns>
        /// <exception cref="InvalidCastException">Type of <paramref name="T"/> is different from the underlying column type, and no valid conversion exists.</exception>
        public static T IndexedField<T>(this DataRow row, int columnIndex, IndexingHintAction action)
        {
            throw Hints.CalledException(MethodBase.GetCurrentMethod());
        }

        /// <summary>
        /// Gets a value from a <see cref="DataRow" />, based on the column.
        /// </summary>
        /// <remarks>
        /// This method is the equivalent of <see cref="DataRowExtensions.Field{T}(DataRow,DataColumn)"/>,
        /// except that it's possible to specify additional hints for LiveLinq.
        /// </remarks>
        /// <typeparam name="T">The type of the value to retrieve.</typeparam>
        /// <param name="row">The row to get the value from.</param>
        /// <param name="column">The column to get the value from.</param>
        /// <param name="action">Hints for LiveLinq.</param>
        /// <returns>The value of the column.</returns>
        /// <exception cref="InvalidCastException">Type of <paramref name="T"/> is different from the underlying column type, and no valid conversion exists.</exception>
        public static T IndexedField<T>(this DataRow row, DataColumn column, IndexingHintAction action)
        {
            throw Hints.CalledException(MethodBase.GetCurrentMethod());
        }

        /// <summary>
        /// Gets a value from a <see cref="DataRow" />, based on the column.
        /// </summary>
        /// <remarks>
        /// This method is the equivalent of <see cref="DataRowExtensions.Field{T}(DataRow,string)"/>,
        /// except that it's possible to specify additional hints for LiveLinq.
        /// </remarks>
        /// <typeparam name="T">The type of the value to retrieve.</typeparam>
        /// <param name="row">The row to get the value from.</param>
        /// <param name="columnName">Name of the column to get the value from.</param>
        /// <param name="action">Hints for LiveLinq.</param>
        /// <returns>The value of the column.</returns>
        /// <exception cref="InvalidCastException">Type of <paramref name="T"/> is different from the underlying column type, and no valid conversion exists.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="columnName"/> is <b>null</b>.</exception>
        /// <exception cref="ArgumentException">Column <paramref name="columnName"/> does not exist.</exception>
        public static T IndexedField<T>(this DataRow row, string columnName, IndexingHintAction action)
        {
            throw Hints.CalledException(MethodBase.GetCurrentMethod());
        }

        /// <summary>
        /// Private object keys make the extended property entries reachable only through this
        /// class.
        /// </summary>
        internal static readonly object DataSetLoadingKey = new object();
        internal static readonly object DataTableIndexedKey = new object();

        #region Dataset load

        /// <summary>
        /// Only tables that were already wrapped by AsIndexed carry the key; other tables in the
        /// set are skipped.
        /// </summary>
        private static void ManageUpdate(DataSet set, bool begin)
        {
            foreach (DataTable table in set.Tables)
            {
                if (table.ExtendedProperties.Contains(DataTableIndexedKey))
                {
                    // The cached wrapper is reached through the non-generic interface because its
                    // row type is not known here.
                    var indexedTable = table.ExtendedProperties[DataTableIndexedKey] as IIndexedDataTable;

                    if (begin)
                    {
                        indexedTable.BeginUpdate();
                    }
                    else
                    {
                        indexedTable.EndUpdate();
                    }
                }
            }
        }

        /// <summary>
        /// Signals the start of a series of changes to the <see cref="DataSet" />.
        /// </summary>
        /// <remarks>
        /// This method improves performance since the LiveLinq objects that reference
        /// this <see cref="DataSet"/> cannot receive notifications during the batch operations.
        /// </remarks>
        /// <param name="dataSet">The <see cref="DataSet" /> being updated.</param>
        public static void BeginUpdate(this DataSet dataSet)
        {
            Argument.NotNull(dataSet, "dataSet");

            // The stored value is a nesting depth, so BeginUpdate/EndUpdate pairs may nest.
            int counter = 0;

            if (dataSet.ExtendedProperties.ContainsKey(DataSetLoadingKey))
            {
                counter = (int) dataSet.ExtendedProperties[DataSetLoadingKey];
            }

            // Only the outermost BeginUpdate suspends the tables; inner calls just raise the
            // depth.
            if (counter == 0)
            {
                // Tables wrapped after this point are not suspended by this batch.
                ManageUpdate(dataSet, true);
            }

            dataSet.ExtendedProperties[DataSetLoadingKey] = ++counter;
        }

        /// <summary>
        /// Signals the end of a series of changes to the <see cref="DataSet" />.
        /// </summary>
        /// <remarks>
        /// This method is paired with <see cref="BeginUpdate"/> and must be called
        /// after the batch of changes is complete.
        /// </remarks>
        /// <param name="dataSet">The <see cref="DataSet" /> being changed.</param>
        public static void EndUpdate(this DataSet dataSet)
        {
            Argument.NotNull(dataSet, "dataSet");

            int counter = 0;

            if (dataSet.ExtendedProperties.ContainsKey(DataSetLoadingKey))
            {
                counter = (int)dataSet.ExtendedProperties[DataSetLoadingKey];
            }

            // An EndUpdate with no matching BeginUpdate is ignored, so the depth never goes below
            // zero.
            if (counter == 0)
            {
                return;
            }

            dataSet.ExtendedProperties[DataSetLoadingKey] = --counter;

            // Tables resume only when the outermost pair closes, for example after depth goes 2,
            // 1, 0.
            if (counter == 0)
            {
                ManageUpdate(dataSet, false);
            }
        }
        #endregion

        [DoNotObfuscate]
        internal sealed class AdoNetHintConverter : HintConverterBase
        {
            /// <summary>
            /// Maps the column argument type (int, DataColumn or string) to the two-argument Field
            /// overload of the same kind.
            /// </summary>
            static readonly Dictionary<Type, MethodInfo> _fieldMethods = typeof (DataRowExtensions).GetMember("Field").OfType<MethodInfo>().
                Where(m => m.GetParameters().Length == 2).ToDictionary(m => m.GetParameters()[1].ParameterType);

            /// <summary>
            /// Maps the same column argument types to the three-argument IndexedField overload that
            /// takes a hint action.
            /// </summary>
            static readonly Dictionary<Type, MethodInfo> _fullIndexedMethods = typeof(AdoNetExtensions).GetMember("IndexedField").OfType<MethodInfo>().
                Where(m => m.GetParameters().Length == 3).ToDictionary(m => m.GetParameters()[1].ParameterType);

            public override IndexingHint Convert(ref Expression expression)
            {
                var callExpr = expression as MethodCallExpression;

                // The call's generic argument T is reused so the rewritten Field call returns the
                // same type.
                var method = _fieldMethods[callExpr.Arguments[1].Type].MakeGenericMethod(callExpr.Method.GetGenericArguments());

                // The hint argument is dropped and the expression is replaced with a plain Field
                // call, so the compiled query never reaches the throwing IndexedField method.
                expression = Expression.Call(null, method, callExpr.Arguments[0], callExpr.Arguments[1]);

                // The hint action is evaluated once, now, so it must not depend on the row
                // parameter.
                return callExpr.Arguments[2].Eval<IndexingHintAction>().ToIndexingHint();
            }

            protected override Expression FixVariableSettingCore(Expression expression)
            {
                var callExpr = expression as MethodCallExpression;

                var method = _fullIndexedMethods[callExpr.Arguments[1].Type];

                return FixVariableSettingHelper(callExpr, method);
            }
        }
    }
}
