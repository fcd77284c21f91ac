// Stand-in for the rows, columns, their collections and the cell styles of the C1.Win.C1FlexGrid
// grid (not served here). Index 0 of the rows is the fixed header row (Rows.Fixed rows in all) and
// index 0 of the columns is the fixed row-header column; data row r is item r - Rows.Fixed of the
// bound list and data column c shows one property of the items.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    public abstract class RowCol
    {
        internal readonly C1FlexGrid Grid;
        private CellStyle _style;
        protected RowCol(C1FlexGrid grid) { Grid = grid; }

        public abstract int Index { get; }
        public abstract bool Visible { get; set; }
        public virtual bool AllowEditing { get; set; } = true;
        public virtual Type DataType { get; set; }
        public virtual string Format { get; set; }
        public CellStyle Style { get => _style; set { _style = value; Grid.View.Invalidate(); } }
    }

    public class Row : RowCol
    {
        internal bool Shown = true, IsSelected;
        internal readonly Dictionary<int, CellStyle> CellStyles = new Dictionary<int, CellStyle>();
        internal Row(C1FlexGrid grid) : base(grid) { }

        internal bool IsFixed => Grid.FixedRows.Contains(this);
        internal int DataIndex => Grid.DataRows.IndexOf(this);
        public override int Index => IsFixed ? Grid.FixedRows.IndexOf(this) : Grid.FixedRows.Count + DataIndex;
        public override bool Visible { get => Shown; set { Shown = value; if (!IsFixed) Grid.ShowRow(DataIndex, value); } }

        /// <summary>The cell of column <paramref name="colName"/>: the bound item's property (the caption on row 0).</summary>
        public object this[string colName]
        {
            get
            {
                var c = Grid.Cols[colName];
                if (IsFixed) return Index == 0 ? c.Caption : null;
                return Grid.GetValue(DataIndex, c);
            }
            set
            {
                var c = Grid.Cols[colName];
                if (IsFixed) { if (Index == 0) c.Caption = Convert.ToString(value); return; }
                Grid.SetValue(DataIndex, c, value);
            }
        }
    }

    public class Column : RowCol
    {
        internal readonly PropertyDescriptor Prop;      // null for the fixed column 0
        internal readonly DataGridViewColumn View;       // null for the fixed column 0
        private bool _allowEditing = true;
        private Type _dataType;
        private TextAlignEnum _alignFixed;

        internal Column(C1FlexGrid grid, PropertyDescriptor prop, DataGridViewColumn view) : base(grid) { Prop = prop; View = view; }

        public string Name => Prop?.Name ?? "";
        public override int Index => Grid.Cols.IndexOf(this);
        public string Caption { get => View?.HeaderText ?? ""; set { if (View != null) View.HeaderText = value; } }
        public int Width
        {
            get => (int)Math.Round((View?.Width ?? Grid.View.RowHeadersWidth) / Grid.PixelScale.Width);
            set
            {
                value = (int)Math.Round(value * Grid.PixelScale.Width);
                if (View != null) View.Width = Math.Max(value, View.MinimumWidth); else Grid.View.RowHeadersWidth = Math.Max(value, 4);
            }
        }
        public override bool Visible
        {
            get => View?.Visible ?? Grid.View.RowHeadersVisible;
            set { if (View != null) View.Visible = value; else Grid.View.RowHeadersVisible = value; Grid.ApplyLayout(); }
        }
        public override bool AllowEditing { get => _allowEditing; set { _allowEditing = value; Grid.ApplyLayout(); } }
        public override Type DataType { get => _dataType ?? Prop?.PropertyType; set => _dataType = value; }
        public override string Format
        {
            get => View?.DefaultCellStyle.Format ?? "";
            set { if (View != null) View.DefaultCellStyle.Format = value; }
        }
        /// <summary>"..." gives the cell an ellipsis button that raises CellButtonClick.</summary>
        public string ComboList { get; set; }
        /// <summary>Stored value to displayed text.</summary>
        public IDictionary DataMap { get; set; }
        /// <summary>A control (e.g. a ComboBox) that edits the cells of this column in place of the text box.</summary>
        public Control Editor { get; set; }
        public TextAlignEnum TextAlignFixed
        {
            get => _alignFixed;
            set
            {
                _alignFixed = value;
                if (View != null)
                    View.HeaderCell.Style.Alignment = value == TextAlignEnum.CenterCenter ? DataGridViewContentAlignment.MiddleCenter
                        : value == TextAlignEnum.RightCenter ? DataGridViewContentAlignment.MiddleRight : DataGridViewContentAlignment.MiddleLeft;
            }
        }
    }

    public abstract class RowColCollection
    {
        internal readonly C1FlexGrid Grid;
        protected RowColCollection(C1FlexGrid grid) { Grid = grid; }
        public abstract int Count { get; }
        public abstract int Fixed { get; set; }
        public abstract int Frozen { get; set; }
    }

    public class RowCollection : RowColCollection, IEnumerable
    {
        private readonly List<Row> _subset;   // set for Rows.Selected, null for all the rows
        internal RowCollection(C1FlexGrid grid, List<Row> subset = null) : base(grid) { _subset = subset; }

        public override int Count => _subset?.Count ?? Grid.FixedRows.Count + Grid.DataRows.Count;
        public Row this[int index]
        {
            get
            {
                if (_subset != null) return _subset[index];
                int f = Grid.FixedRows.Count;
                if (index < 0 || index >= Count) throw new ArgumentOutOfRangeException(nameof(index), index, "No row " + index + " in the grid (" + Count + " rows).");
                return index < f ? Grid.FixedRows[index] : Grid.DataRows[index - f];
            }
        }
        public override int Fixed
        {
            get => _subset == null ? Grid.FixedRows.Count : 0;
            set
            {
                while (Grid.FixedRows.Count < value) Grid.FixedRows.Add(new Row(Grid));
                while (Grid.FixedRows.Count > Math.Max(value, 0)) Grid.FixedRows.RemoveAt(Grid.FixedRows.Count - 1);
                Grid.LayoutFixedRows();
            }
        }
        public override int Frozen { get; set; }
        public int DefaultSize
        {
            get => (int)Math.Round(Grid.View.RowTemplate.Height / Grid.PixelScale.Height);
            set { Grid.View.RowTemplate.Height = (int)Math.Round(value * Grid.PixelScale.Height); Grid.LayoutFixedRows(); }
        }
        /// <summary>The selected data rows, in grid order (several where SelectionMode allows it).</summary>
        public RowCollection Selected => new RowCollection(Grid, Grid.DataRows.FindAll(r => r.IsSelected));

        public IEnumerator GetEnumerator()
        {
            for (int i = 0; i < Count; i++) yield return this[i];
        }
    }

    public class ColumnCollection : RowColCollection, IEnumerable
    {
        internal readonly List<Column> List = new List<Column>();
        private int _frozen;
        internal ColumnCollection(C1FlexGrid grid) : base(grid) { List.Add(new Column(grid, null, null)); }

        public override int Count => List.Count;
        public Column this[int index] => List[index];
        public Column this[string name]
        {
            get
            {
                // Names are matched ignoring case, as the grid does ("Ghichu" finds the column GhiChu).
                var c = List.Find(x => x.Prop != null && string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase));
                if (c == null) throw new ArgumentException("No column named '" + name + "' in the grid.", nameof(name));
                return c;
            }
        }
        /// <summary>The fixed row-header column 0.</summary>
        public override int Fixed { get => 1; set { if (value != 1) throw new NotSupportedException("The grid has one fixed column."); } }
        /// <summary>The number of data columns, after the fixed ones, that stay in place when scrolling.</summary>
        public override int Frozen { get => _frozen; set { _frozen = value; Grid.ApplyLayout(); } }
        internal int IndexOf(Column c) => List.IndexOf(c);
        public IEnumerator GetEnumerator() => List.GetEnumerator();
    }

    public class CellStyle
    {
        internal CellStyle(string name) { Name = name; }
        public string Name { get; }
        public Color BackColor { get; set; }
        public Font Font { get; set; }
    }

    public class CellStyleCollection
    {
        private readonly Dictionary<string, CellStyle> _styles = new Dictionary<string, CellStyle>();
        private readonly Control _grid;
        internal CellStyleCollection(Control grid) { _grid = grid; }
        /// <summary>A new style under this name (it replaces one of the same name), in the grid's font.</summary>
        public CellStyle Add(string name) => _styles[name] = new CellStyle(name) { Font = _grid.Font };
    }
}
