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
    [Hint(typeof(AdoNetHintConverter))]
    public static partial class AdoNetExtensions
    {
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
