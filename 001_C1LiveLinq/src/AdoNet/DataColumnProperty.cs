/*
 * Provides property descriptors that read and write one column of a DataRow for data binding. They
 * differ only in how the column is found: a fixed DataColumn, a column name looked up in each
 * row's own table, or a column ordinal. The base class implements get, set and reset on top of the
 * abstract GetColumn. Each subclass also returns an expression tree r => r[key] built on the same
 * key.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq.Expressions;
using C1.LiveLinq.Metadata;

namespace C1.LiveLinq.AdoNet
{
    abstract class DataColumnPropertyBase : PropertyDescriptorBase, IExpressionProvider
    {
        private readonly Type _dataType;

        public override Type PropertyType { get { return _dataType; } }
        
        public override Type ComponentType { get { return typeof(DataRow); } }

        /// <summary>
        /// The column name becomes the descriptor's Name, and the descriptor carries no attributes.
        /// </summary>
        protected DataColumnPropertyBase(string columnName, Type dataType) : base(columnName, EmptyArray<Attribute>.Instance)
        {
            _dataType = dataType;
        }

        protected abstract DataColumn GetColumn(DataRow row);

        #region ExpressionProvider

        public abstract LambdaExpression AsExpression();

        #endregion

        #region PropertyDescriptor methods

        protected override object GetValueCore(object component)
        {
            DataRow row = component as DataRow;
            // A component that is not a DataRow reads as null rather than throwing.
            if (row == null)
                return null;

            return row[GetColumn(row)];
        }

        protected override void SetValueCore(object component, object value)
        {
            DataRow row = component as DataRow;
            // Writes to any other kind of component are ignored.
            if (row != null)
                row[GetColumn(row)] = value;
        }

        public override bool CanResetValue(object component)
        {
            return component is DataRow;
        }

        public override void ResetValue(object component)
        {
            var row = (DataRow)component;
            if (row == null)
                return;

            var column = this.GetColumn(row);

            // Nullable columns reset to DBNull. The others reset to the default of the column's
            // CLR type, for example 0 for an Int32 column.
            if (column.AllowDBNull)
                row[column] = DBNull.Value;
            else
                row[column] = ReflectionExtensions.GetDefaultValue(column.DataType);
        }

        #endregion
    }

    sealed class DataColumnProperty : DataColumnPropertyBase
    {
        private readonly DataColumn _column;

        public DataColumnProperty(DataColumn column): base(column.ColumnName, column.DataType)
        {
            _column = column;
        }
        
        protected override DataColumn GetColumn(DataRow row)
        {
            return _column;
        }

        public override LambdaExpression AsExpression()
        {
            Expression<Func<DataRow, object>> expression = r => r[_column];
            return expression;
        }

        #region Equals/GetHashCode

        /// <summary>
        /// Two descriptors are equal when they wrap columns that compare equal. GetHashCode uses
        /// the column's hash code so that it stays consistent with this.
        /// </summary>
        public bool Equals(DataColumnProperty obj)
        {
            if (ReferenceEquals(null, obj))
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            return Equals(obj._column, this._column);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            return Equals(obj as DataColumnProperty);
        }

        public override int GetHashCode()
        {
            return _column.GetHashCode();
        }

        #endregion
    }

    sealed class DataColumnPropertyByName : DataColumnPropertyBase
    {
        private readonly string _columnName;

        public DataColumnPropertyByName(string columnName, Type dataType): base(columnName, dataType)
        {
            _columnName = columnName;
        }

        protected override DataColumn GetColumn(DataRow row)
        {
            // The column is resolved on every call, so one descriptor works with any table that
            // has a column of this name. The indexer returns null when the column is missing,
            // which is turned into an ArgumentException naming the column and the table.
            var column = row.Table.Columns[_columnName];
            if (column == null)
                throw new ArgumentException(ExceptionMessages.ColumnNotFound.InvariantFormat(_columnName, row.Table.TableName));
            return column;
        }

        public override LambdaExpression AsExpression()
        {
            Expression<Func<DataRow, object>> expression = r => r[_columnName];
            return expression;
        }
    }

    sealed class DataColumnPropertyByOrdinal : DataColumnPropertyBase
    {
        private readonly int _columnOrdinal;

        /// <summary>
        /// The descriptor name is derived from the ordinal, for example ordinal 3 gives "Column3".
        /// </summary>
        public DataColumnPropertyByOrdinal(int columnOrdinal, Type dataType) : base("Column" + columnOrdinal, dataType)
        {
            _columnOrdinal = columnOrdinal;
        }

        protected override DataColumn GetColumn(DataRow row)
        {
            // An ordinal outside the row's column range makes the DataColumnCollection indexer
            // throw.
            return row.Table.Columns[_columnOrdinal];
        }

        public override LambdaExpression AsExpression()
        {
            Expression<Func<DataRow, object>> expression = r => r[_columnOrdinal];
            return expression;
        }
    }
}
