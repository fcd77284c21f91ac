// Stand-in for C1.Win.C1FlexGrid.C1FlexGrid, the C1 data grid (not served here), written from the
// way the program's forms use it. A WinForms DataGridView in virtual mode shows the grid; the rows,
// columns, current cell and selection are kept here in the grid's own counting: row 0 is the fixed
// header row (Rows.Fixed rows in all), column 0 the fixed row-header column. DataSource binds a list
// (BindingList<T>, a list deriving from it, List<T>, DataTable): one column per item property, named
// after it; cells read and write the items' properties and ListChanged keeps the rows in step.
// Sorting goes through IBindingList.ApplySort; filtering keeps the rows whose text matches a value
// picked from a column header's menu; SaveExcel writes a real workbook through NPOI.
// ColumnInfo and StyleInfo strings are kept but not read.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BorderStyleEnum = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace C1.Win.C1FlexGrid
{
    public class C1FlexGrid : Control, ISupportInitialize
    {
        internal readonly DataGridView View = new DataGridView();
        internal readonly List<Row> FixedRows = new List<Row>();
        internal readonly List<Row> DataRows = new List<Row>();
        private readonly Button _button = new Button { Text = "...", Visible = false, TabStop = false };
        private readonly ContextMenuStrip _filterMenu = new ContextMenuStrip();
        private readonly Dictionary<Column, string> _filters = new Dictionary<Column, string>();
        private object _dataSource;
        private IList _list;
        private int _row = -1, _col = -1;
        private bool _sync, _pushed, _allowEditing = true, _extendLastCol, _allowFiltering;
        private Control _editor;
        private int _edRow, _edCol;
        private SelectionModeEnum _selectionMode;
        private AllowResizingEnum _allowResizing = AllowResizingEnum.Columns;
        private BorderStyleEnum _borderStyle = BorderStyleEnum.FixedSingle;
        private KeyActionEnum _keyActionTab;

        public C1FlexGrid()
        {
            Cols = new ColumnCollection(this);
            Styles = new CellStyleCollection(this);
            Rows = new RowCollection(this);
            Rows.Fixed = 1;
            View.Dock = DockStyle.Fill;
            View.VirtualMode = true;
            View.AllowUserToAddRows = false;
            View.AllowUserToDeleteRows = false;
            View.AllowUserToResizeRows = false;
            View.RowHeadersWidth = 22;
            View.BackgroundColor = SystemColors.Window;
            View.EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
            View.CellValueNeeded += (s, e) => { if (e.RowIndex < DataRows.Count) e.Value = GetValue(e.RowIndex, ColOf(e.ColumnIndex)); };
            View.CellValuePushed += (s, e) => { SetValue(e.RowIndex, ColOf(e.ColumnIndex), e.Value); _pushed = true; };
            View.DataError += (s, e) => { e.ThrowException = false; e.Cancel = true; };
            View.CellFormatting += OnCellFormatting;
            View.CellBeginEdit += OnCellBeginEdit;
            View.CellEndEdit += (s, e) =>
            {
                if (_pushed) { _pushed = false; AfterEdit?.Invoke(this, new RowColEventArgs(e.RowIndex + FixedRows.Count, e.ColumnIndex + 1)); }
                PlaceButton();
            };
            // A check box commits at once, as a click on it is the whole edit.
            View.CurrentCellDirtyStateChanged += (s, e) => { if (View.IsCurrentCellDirty) CommitCheckBox(); };
            View.CellContentClick += (s, e) => CommitCheckBox();
            // Enter ends the edit (Mono's DataGridView leaves the cell editing).
            View.EditingControlShowing += (s, e) => { e.Control.KeyDown -= OnEditorKeyDown; e.Control.KeyDown += OnEditorKeyDown; };
            View.CurrentCellChanged += (s, e) =>
            {
                if (!_sync && View.CurrentCell != null) MoveTo(View.CurrentCell.RowIndex + FixedRows.Count, View.CurrentCell.ColumnIndex + 1, false);
            };
            View.SelectionChanged += (s, e) => { if (!_sync && MultiRow) SelectionFromView(); };
            View.ColumnHeaderMouseClick += OnHeaderClick;
            View.Scroll += (s, e) => PlaceButton();
            View.ColumnWidthChanged += (s, e) => PlaceButton();
            View.SizeChanged += (s, e) => PlaceButton();
            View.DoubleClick += (s, e) => OnDoubleClick(e);
            View.MouseDoubleClick += (s, e) => OnMouseDoubleClick(e);
            // A click focuses the view (Mono's does not take the focus inside this control, so keys went elsewhere);
            // a right-click inside the selected rows leaves them and the current cell as they were (_sync until released).
            View.MouseDown += (s, e) =>
            {
                if (!View.ContainsFocus) View.Focus();
                int r = View.HitTest(e.X, e.Y).RowIndex;
                _sync = e.Button == MouseButtons.Right && MultiRow && r >= 0 && r < DataRows.Count && DataRows[r].IsSelected;
            };
            View.MouseUp += (s, e) => { if (_sync) PushView(); };
            // The button ends the cell's edit first, so that the typed text does not overwrite what the picker sets.
            _button.Click += (s, e) => { View.EndEdit(); CellButtonClick?.Invoke(this, new RowColEventArgs(_row, _col)); };
            View.CellMouseClick += (s, e) => { if (e.Button == MouseButtons.Right && e.RowIndex >= 0) ContextMenuStrip?.Show(Cursor.Position); };
            // Mono's button draws no text in a box lower than 22 px, as a row's is: its "..." is drawn here.
            _button.Paint += (s, e) => TextRenderer.DrawText(e.Graphics, _button.Text, _button.Font, _button.ClientRectangle, _button.ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            View.Controls.Add(_button);
            Controls.Add(View);
            SelectionMode = SelectionModeEnum.Default;
        }

        public event RowColEventHandler BeforeEdit;
        public event RowColEventHandler AfterEdit;
        public event RowColEventHandler CellButtonClick;
        public event EventHandler RowColChange;
        public event SortColEventHandler AfterSort;
        public event EventHandler AfterFilter;

        public RowCollection Rows { get; }
        public ColumnCollection Cols { get; }
        public CellStyleCollection Styles { get; }
        public string ColumnInfo { get; set; }
        public string StyleInfo { get; set; }
        /// <summary>
        /// FocusRect, AllowDragging and ShowButtons are only stored in this stub, and nothing here
        /// reads them. In C1FlexGrid they set how the focused cell is outlined, whether rows or
        /// columns can be dragged, and when cell buttons are shown. Here the ellipsis button
        /// depends on ComboList alone.
        /// </summary>
        public FocusRectEnum FocusRect { get; set; }
        public AllowDraggingEnum AllowDragging { get; set; }
        public ShowButtonsEnum ShowButtons { get; set; }
        public AllowSortingEnum AllowSorting { get; set; } = AllowSortingEnum.SingleColumn;
        /// <summary>Right-clicking a column header offers its values to filter the rows by.</summary>
        public bool AllowFiltering { get => _allowFiltering; set { _allowFiltering = value; ApplyLayout(); } }
        public bool AllowEditing { get => _allowEditing; set { _allowEditing = value; if (!value) View.EndEdit(); ApplyLayout(); } }
        public bool ExtendLastCol { get => _extendLastCol; set { _extendLastCol = value; ApplyLayout(); } }
        public AllowResizingEnum AllowResizing
        {
            get => _allowResizing;
            set { _allowResizing = value; View.AllowUserToResizeColumns = value == AllowResizingEnum.Columns || value == AllowResizingEnum.Both; }
        }
        public BorderStyleEnum BorderStyle
        {
            get => _borderStyle;
            set
            {
                _borderStyle = value;
                View.BorderStyle = value == BorderStyleEnum.None ? System.Windows.Forms.BorderStyle.None
                    : value == BorderStyleEnum.Fixed3D ? System.Windows.Forms.BorderStyle.Fixed3D : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }
        public KeyActionEnum KeyActionTab { get => _keyActionTab; set { _keyActionTab = value; View.StandardTab = value == KeyActionEnum.None; } }
        public SelectionModeEnum SelectionMode
        {
            get => _selectionMode;
            set
            {
                _selectionMode = value;
                bool rows = value == SelectionModeEnum.Row || MultiRow;
                View.SelectionMode = rows ? DataGridViewSelectionMode.FullRowSelect : DataGridViewSelectionMode.CellSelect;
                View.MultiSelect = value != SelectionModeEnum.Cell && value != SelectionModeEnum.Row;
            }
        }
        private bool MultiRow => _selectionMode == SelectionModeEnum.ListBox || _selectionMode == SelectionModeEnum.RowRange;

        /// <summary>The current row (a grid row index; -1 when there is none).</summary>
        public int Row { get => _row; set => MoveTo(value, _col, true); }
        /// <summary>The current column (a grid column index).</summary>
        public int Col { get => _col; set => MoveTo(_row, value, true); }
        /// <summary>Moves the current cell to (row, col) and selects that row.</summary>
        public void Select(int row, int col) => MoveTo(row, col, true);

        public object this[int row, string colName] { get => Rows[row][colName]; set => Rows[row][colName] = value; }

        public object DataSource
        {
            get => _dataSource;
            set
            {
                if (_list is IBindingList old) old.ListChanged -= OnListChanged;
                View.CancelEdit();
                _dataSource = value;
                _list = value is IListSource ls ? ls.GetList() : value as IList;
                _filters.Clear();
                _sync = true;
                try { View.Rows.Clear(); View.Columns.Clear(); } finally { _sync = false; }
                Cols.List.RemoveRange(1, Cols.List.Count - 1);
                if (_list != null)
                {
                    foreach (PropertyDescriptor p in ItemProperties(_list))
                    {
                        if (!p.IsBrowsable) continue;
                        var t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                        var v = t == typeof(bool) ? new DataGridViewCheckBoxColumn() : (DataGridViewColumn)new DataGridViewTextBoxColumn { CellTemplate = new TextCell() };
                        v.Name = p.Name;
                        v.HeaderText = p.DisplayName;
                        v.ValueType = t;
                        v.MinimumWidth = 2;
                        v.SortMode = DataGridViewColumnSortMode.Programmatic;
                        if (IsNumber(t)) v.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        View.Columns.Add(v);
                        Cols.List.Add(new Column(this, p, v));
                    }
                    if (_list is IBindingList bl) bl.ListChanged += OnListChanged;
                }
                ResetRows();
                Render();
                ApplyLayout();
                MoveTo(DataRows.Count > 0 ? FixedRows.Count : -1, Cols.Count > 1 ? 1 : -1, true, true);
            }
        }

        /// <summary>Removes data row <paramref name="row"/> (a grid row index) from the bound list.</summary>
        public void RemoveItem(int row)
        {
            if (row < FixedRows.Count || row >= Rows.Count) throw new ArgumentOutOfRangeException(nameof(row), row, "Not a data row.");
            View.CancelEdit();
            _list.RemoveAt(row - FixedRows.Count);
            if (!(_list is IBindingList)) OnListChanged(this, new ListChangedEventArgs(ListChangedType.ItemDeleted, row - FixedRows.Count));
        }

        /// <summary>
        /// This stub ignores a fixed row, so the caption row keeps its look. C1FlexGrid's
        /// SetCellStyle applies to fixed cells as well.
        /// </summary>
        public void SetCellStyle(int row, int col, CellStyle style)
        {
            if (row < FixedRows.Count) return;
            Rows[row].CellStyles[col] = style;
            View.Invalidate();
        }

        /// <summary>Repaints; a plain list (no ListChanged) that changed its count is re-read first.</summary>
        public override void Refresh()
        {
            if (_list != null && !(_list is IBindingList) && _list.Count != DataRows.Count)
                OnListChanged(this, new ListChangedEventArgs(ListChangedType.Reset, -1));
            base.Refresh();
        }

        /// <summary>Ends the open cell edit, keeping the typed value (AfterEdit follows as for any edit).</summary>
        public bool FinishEditing() => View.EndEdit();

        /// <summary>
        /// BeginInit and EndInit have empty bodies in this stub. In C1FlexGrid they hold back
        /// layout and redrawing while the designer code sets the grid's properties.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>
        /// Writes the visible rows and columns to an Excel workbook (.xlsx by that extension, else .xls),
        /// with the column captions as the first row when <see cref="FileFlags.IncludeFixedCells"/> is given.
        /// </summary>
        public void SaveExcel(string fileName, string sheetName, FileFlags flags)
        {
            IWorkbook wb = fileName.EndsWith(".xlsx", StringComparison.OrdinalIgnoreCase) ? (IWorkbook)new XSSFWorkbook() : new HSSFWorkbook();
            var sheet = wb.CreateSheet(string.IsNullOrEmpty(sheetName) ? "Sheet1" : sheetName);
            var cols = Cols.List.FindAll(c => c.View != null && c.View.Visible);
            var formats = new Dictionary<string, ICellStyle>();
            ICellStyle Fmt(string f)
            {
                if (!formats.TryGetValue(f, out var st)) { st = wb.CreateCellStyle(); st.DataFormat = wb.CreateDataFormat().GetFormat(f); formats[f] = st; }
                return st;
            }
            int r = 0;
            if ((flags & FileFlags.IncludeFixedCells) != 0)
            {
                var head = sheet.CreateRow(r++);
                for (int j = 0; j < cols.Count; j++) head.CreateCell(j).SetCellValue(cols[j].Caption);
            }
            for (int i = 0; i < DataRows.Count; i++)
            {
                if (!DataRows[i].Visible) continue;
                var xr = sheet.CreateRow(r++);
                for (int j = 0; j < cols.Count; j++)
                {
                    var c = cols[j];
                    var v = GetValue(i, c);
                    var cell = xr.CreateCell(j);
                    if (v == null || v is DBNull) continue;
                    if (c.DataMap != null) cell.SetCellValue(CellText(i, c));
                    else if (v is bool b) cell.SetCellValue(b);
                    else if (v is DateTime d) { cell.SetCellValue(d); cell.CellStyle = Fmt(string.IsNullOrEmpty(c.Format) ? "dd/MM/yyyy" : c.Format); }
                    else if (IsNumber(v.GetType())) { cell.SetCellValue(Convert.ToDouble(v)); if (!string.IsNullOrEmpty(c.Format)) cell.CellStyle = Fmt(c.Format); }
                    else cell.SetCellValue(CellText(i, c));
                }
            }
            for (int j = 0; j < cols.Count; j++) sheet.SetColumnWidth(j, Math.Min(255, cols[j].Width / 7 + 2) * 256);
            using (var fs = new FileStream(fileName, FileMode.Create, FileAccess.Write)) wb.Write(fs);
        }

        /// <summary>The ContextMenuStrip is shown on a right-click (on a header, the filter menu instead), not by Windows.</summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg != 0x007B) base.WndProc(ref m);   // WM_CONTEXTMENU
        }
        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); View.Focus(); }

        /// <summary>
        /// The form's autoscaling (a font other than the designer's, as under Mono) scales the widths and heights
        /// that the code gives in pixels too, so that they stay in step with the controls the designer put beside them.
        /// </summary>
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            base.ScaleControl(factor, specified);
            PixelScale = new SizeF(PixelScale.Width * factor.Width, PixelScale.Height * factor.Height);
            View.RowTemplate.Height = (int)Math.Round(View.RowTemplate.Height * factor.Height);
            LayoutFixedRows();
        }
        internal SizeF PixelScale = new SizeF(1f, 1f);

        /// <summary>Fixed rows after the caption row are an empty band under the captions, DefaultSize high each.</summary>
        internal void LayoutFixedRows()
        {
            // The fixed rows after the caption row here only add height to the header band and
            // hold no cells. In C1FlexGrid, fixed rows are rows of cells that code can write text
            // into, like the first one.
            if (FixedRows.Count < 2) return;
            int h = View.RowTemplate.Height;
            View.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            View.ColumnHeadersHeight = h * FixedRows.Count;
        }

        // ---- cells ----

        private Column ColOf(int viewColumn) => Cols[viewColumn + 1];

        internal object GetValue(int dataRow, Column c) => c.Prop?.GetValue(_list[dataRow]);

        internal void SetValue(int dataRow, Column c, object value)
        {
            if (c.Prop == null) return;
            c.Prop.SetValue(_list[dataRow], ConvertTo(value, c.Prop.PropertyType, c.Format));
            if (dataRow < View.RowCount) View.InvalidateRow(dataRow);
        }

        /// <summary>The cell as shown: through the column's DataMap, else formatted with its Format.</summary>
        internal string CellText(int dataRow, Column c)
        {
            var v = GetValue(dataRow, c);
            if (c.DataMap != null)
                foreach (DictionaryEntry d in c.DataMap)
                    if (Convert.ToString(d.Key) == Convert.ToString(v)) return Convert.ToString(d.Value);
            return v is IFormattable f && !string.IsNullOrEmpty(c.Format) ? f.ToString(c.Format, CultureInfo.CurrentCulture) : Convert.ToString(v);
        }

        private static bool IsNumber(Type t) => !t.IsEnum && Type.GetTypeCode(t) >= TypeCode.SByte && Type.GetTypeCode(t) <= TypeCode.Decimal;

        /// <summary>Converts a value written to a cell (typed text, an int for a decimal...) to the property's type.</summary>
        internal static object ConvertTo(object value, Type type, string format)
        {
            var u = Nullable.GetUnderlyingType(type) ?? type;
            if (value is string s && u != typeof(string))
            {
                s = s.Trim();
                if (s.Length == 0) value = null;
                else if (u == typeof(DateTime) && !string.IsNullOrEmpty(format)
                         && DateTime.TryParseExact(s, format, CultureInfo.CurrentCulture, DateTimeStyles.None, out var d)) return d;
                else if (IsNumber(u)) value = decimal.Parse(s, NumberStyles.Any, CultureInfo.CurrentCulture);
                else return TypeDescriptor.GetConverter(u).ConvertFromString(null, CultureInfo.CurrentCulture, s);
            }
            if (value == null || value is DBNull) return u == type && type.IsValueType ? Activator.CreateInstance(type) : null;
            if (u.IsInstanceOfType(value)) return value;
            if (u.IsEnum) return Enum.ToObject(u, value);
            if (u == typeof(Guid)) return new Guid(value.ToString());
            if (u == typeof(string)) return Convert.ToString(value, CultureInfo.CurrentCulture);
            return Convert.ChangeType(value, u, CultureInfo.CurrentCulture);
        }

        private static PropertyDescriptorCollection ItemProperties(IList list)
        {
            if (list is ITypedList tl) return tl.GetItemProperties(null);
            var t = list.GetType().GetProperty("Item", new[] { typeof(int) })?.PropertyType;
            if (t == null || t == typeof(object)) t = list.Count > 0 ? list[0].GetType() : typeof(object);
            return TypeDescriptor.GetProperties(t);
        }

        /// <summary>A text cell that parses typed text with the grid's conversion (column DataType and Format).</summary>
        private class TextCell : DataGridViewTextBoxCell
        {
            public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
            {
                var c = ((C1FlexGrid)DataGridView.Parent).ColOf(ColumnIndex);
                return ConvertTo(ConvertTo(formattedValue, c.DataType, c.Format), c.Prop.PropertyType, c.Format);
            }
        }

        private void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= DataRows.Count || e.ColumnIndex < 0) return;
            var c = ColOf(e.ColumnIndex);
            var row = DataRows[e.RowIndex];
            if (c.DataMap != null && !(c.View is DataGridViewCheckBoxColumn)) { e.Value = CellText(e.RowIndex, c); e.FormattingApplied = true; }
            row.CellStyles.TryGetValue(c.Index, out var st);
            st = st ?? row.Style ?? c.Style;
            if (st == null) return;
            if (!st.BackColor.IsEmpty) e.CellStyle.BackColor = st.BackColor;
            if (st.Font != null) e.CellStyle.Font = st.Font;
        }

        // ---- editing ----

        private bool CanEdit(Row row, Column c) => _allowEditing && c.AllowEditing && row.AllowEditing;

        private void OnCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            var c = ColOf(e.ColumnIndex);
            var a = new RowColEventArgs(e.RowIndex + FixedRows.Count, c.Index);
            if (!CanEdit(DataRows[e.RowIndex], c)) { e.Cancel = true; return; }
            BeforeEdit?.Invoke(this, a);
            _pushed = false;
            if (a.Cancel) e.Cancel = true;
            else if (c.Editor != null) { e.Cancel = true; OpenEditor(a.Row, c); }
        }

        private void OnEditorKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && View.IsCurrentCellInEditMode) { View.EndEdit(); e.Handled = true; }
        }

        private void CommitCheckBox()
        {
            if (View.CurrentCell is DataGridViewCheckBoxCell && View.IsCurrentCellInEditMode) { View.CommitEdit(DataGridViewDataErrorContexts.Commit); View.EndEdit(); }
        }

        /// <summary>Shows the column's own editor control over the cell; it commits its Text when it closes.</summary>
        private void OpenEditor(int row, Column c)
        {
            var ed = c.Editor;
            if (ed.Parent != View)
            {
                View.Controls.Add(ed);
                ed.Leave += (s, e) => CloseEditor();
                ed.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) CloseEditor(); };
                if (ed is ComboBox cb) cb.SelectionChangeCommitted += (s, e) => CloseEditor();
            }
            _editor = ed; _edRow = row; _edCol = c.Index;
            ed.Bounds = View.GetCellDisplayRectangle(c.View.Index, row - FixedRows.Count, false);
            ed.Text = Convert.ToString(GetValue(row - FixedRows.Count, c));
            ed.Visible = true;
            ed.BringToFront();
            ed.Focus();
        }

        private void CloseEditor()
        {
            var ed = _editor;
            if (ed == null) return;
            _editor = null;
            ed.Visible = false;
            if (_edRow - FixedRows.Count < DataRows.Count) SetValue(_edRow - FixedRows.Count, Cols[_edCol], ed.Text);
            AfterEdit?.Invoke(this, new RowColEventArgs(_edRow, _edCol));
            View.Focus();
        }

        /// <summary>Puts the ellipsis button on the current cell when its column's ComboList is "...".</summary>
        private void PlaceButton()
        {
            var cell = View.CurrentCell;
            var c = cell == null ? null : ColOf(cell.ColumnIndex);
            bool show = c != null && c.ComboList != null && c.ComboList.EndsWith("...") && cell.RowIndex < DataRows.Count && CanEdit(DataRows[cell.RowIndex], c);
            if (show)
            {
                var rc = View.GetCellDisplayRectangle(cell.ColumnIndex, cell.RowIndex, false);
                show = rc.Width > 0;
                _button.Bounds = new Rectangle(rc.Right - 20, rc.Top, 20, rc.Height);
            }
            _button.Visible = show;
            if (show) _button.BringToFront();
        }

        // ---- rows, current cell, selection ----

        private void ResetRows()
        {
            DataRows.Clear();
            for (int i = 0; _list != null && i < _list.Count; i++) DataRows.Add(new Row(this));
            if (_filters.Count > 0) ApplyFilter();
        }

        private void Render()
        {
            _sync = true;
            try
            {
                View.Rows.Clear();
                if (View.Columns.Count > 0 && DataRows.Count > 0) View.RowCount = DataRows.Count;
                for (int i = 0; i < DataRows.Count; i++)
                    if (!DataRows[i].Shown) View.Rows[i].Visible = false;
            }
            finally { _sync = false; }
        }

        internal void ShowRow(int dataRow, bool visible)
        {
            if (dataRow >= View.RowCount) return;
            _sync = true;
            try
            {
                if (!visible && View.CurrentCell?.RowIndex == dataRow) View.CurrentCell = null;
                View.Rows[dataRow].Visible = visible;
            }
            catch (InvalidOperationException) { }
            finally { _sync = false; }
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            _sync = true;
            try
            {
                switch (e.ListChangedType)
                {
                    case ListChangedType.ItemChanged:
                        if (e.NewIndex >= 0 && e.NewIndex < View.RowCount) View.InvalidateRow(e.NewIndex);
                        return;
                    case ListChangedType.ItemAdded:
                        DataRows.Insert(e.NewIndex, new Row(this));
                        if (View.Columns.Count > 0) View.Rows.Insert(e.NewIndex, 1);
                        break;
                    case ListChangedType.ItemDeleted:
                        DataRows.RemoveAt(e.NewIndex);
                        if (e.NewIndex < View.RowCount) View.Rows.RemoveAt(e.NewIndex);
                        break;
                    case ListChangedType.PropertyDescriptorAdded:
                    case ListChangedType.PropertyDescriptorDeleted:
                    case ListChangedType.PropertyDescriptorChanged:
                        return;
                    default:   // Reset, ItemMoved
                        ResetRows();
                        Render();
                        break;
                }
            }
            finally { _sync = false; }
            int f = FixedRows.Count, n = DataRows.Count;
            MoveTo(n == 0 ? -1 : _row < f ? f : Math.Min(_row, f + n - 1), _col, true);
        }

        private void MoveTo(int row, int col, bool push, bool force = false)
        {
            if (row >= Rows.Count) throw new ArgumentOutOfRangeException(nameof(row), row, "No row " + row + " in the grid (" + Rows.Count + " rows).");
            if (col >= Cols.Count) throw new ArgumentOutOfRangeException(nameof(col), col, "No column " + col + " in the grid (" + Cols.Count + " columns).");
            bool changed = force || row != _row || col != _col;
            _row = row; _col = col;
            if (!push && MultiRow) SelectionFromView();
            else for (int i = 0; i < DataRows.Count; i++) DataRows[i].IsSelected = i == row - FixedRows.Count;
            if (push) PushView(); else PlaceButton();
            if (changed) RowColChange?.Invoke(this, EventArgs.Empty);
        }

        private void SelectionFromView()
        {
            for (int i = 0; i < DataRows.Count; i++)
                DataRows[i].IsSelected = i < View.RowCount && (View.Rows.GetRowState(i) & DataGridViewElementStates.Selected) != 0;
        }

        /// <summary>Shows the current cell and the selected rows in the view.</summary>
        internal void PushView()
        {
            _sync = true;
            try
            {
                int i = _row - FixedRows.Count;
                DataGridViewCell cell = null;
                if (i >= 0 && i < View.RowCount && DataRows[i].Visible)
                {
                    // Not Columns.GetFirstColumn(Visible): Mono's always gives null.
                    var c = _col >= 1 && Cols[_col].View.Visible ? Cols[_col].View : View.Columns.Cast<DataGridViewColumn>().Where(v => v.Visible).OrderBy(v => v.DisplayIndex).FirstOrDefault();
                    if (c != null) { cell = View[c.Index, i]; _col = c.Index + 1; }
                }
                if (View.CurrentCell != cell) View.CurrentCell = cell;
                if (MultiRow)
                {
                    View.ClearSelection();
                    for (int k = 0; k < DataRows.Count && k < View.RowCount; k++)
                        if (DataRows[k].IsSelected && DataRows[k].Visible) View.Rows[k].Selected = true;
                }
            }
            catch (InvalidOperationException) { }
            finally { _sync = false; }
            PlaceButton();
        }

        internal void ApplyLayout()
        {
            DataGridViewColumn last = null;
            foreach (var c in Cols.List)
            {
                if (c.View == null) continue;
                c.View.ReadOnly = !(_allowEditing && c.AllowEditing);
                c.View.AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;
                c.View.Frozen = false;
                if (c.View.Visible) last = c.View;
            }
            if (Cols.Frozen > 0 && Cols.Frozen < Cols.Count) Cols[Cols.Frozen].View.Frozen = true;
            if (_extendLastCol && last != null && !last.Frozen) last.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            PlaceButton();
        }

        // ---- sorting and filtering ----

        private void OnHeaderClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            var c = ColOf(e.ColumnIndex);
            if (e.Button == MouseButtons.Right)
            {
                if (_allowFiltering) ShowFilterMenu(c); else ContextMenuStrip?.Show(Cursor.Position);
                return;
            }
            if (e.Button != MouseButtons.Left || AllowSorting == AllowSortingEnum.None || !(_list is IBindingList bl) || !bl.SupportsSorting) return;
            var dir = bl.IsSorted && bl.SortProperty == c.Prop && bl.SortDirection == ListSortDirection.Ascending
                ? ListSortDirection.Descending : ListSortDirection.Ascending;
            View.EndEdit();
            bl.ApplySort(c.Prop, dir);
            OnListChanged(this, new ListChangedEventArgs(ListChangedType.Reset, -1));
            foreach (DataGridViewColumn v in View.Columns) v.HeaderCell.SortGlyphDirection = SortOrder.None;
            c.View.HeaderCell.SortGlyphDirection = dir == ListSortDirection.Ascending ? SortOrder.Ascending : SortOrder.Descending;
            AfterSort?.Invoke(this, new SortColEventArgs(c.Index, dir));
        }

        /// <summary>Offers "all" and the distinct texts of the column, to filter the rows by.</summary>
        private void ShowFilterMenu(Column c)
        {
            _filterMenu.Items.Clear();
            _filters.TryGetValue(c, out var current);
            _filterMenu.Items.Add("(Tất cả)", null, (s, a) => SetFilter(c, null));
            var texts = new SortedSet<string>(Enumerable.Range(0, DataRows.Count).Select(i => CellText(i, c)));
            foreach (var t in texts.Take(200))
                ((ToolStripMenuItem)_filterMenu.Items.Add(t, null, (s, a) => SetFilter(c, t))).Checked = t == current;
            _filterMenu.Show(Cursor.Position);
        }

        /// <summary>Filters the rows to those whose column <paramref name="c"/> shows <paramref name="text"/> (null clears that column's filter).</summary>
        internal void SetFilter(Column c, string text)
        {
            if (text == null) _filters.Remove(c); else _filters[c] = text;
            ApplyFilter();
            Render();
            PushView();
            AfterFilter?.Invoke(this, EventArgs.Empty);
        }

        private void ApplyFilter()
        {
            for (int i = 0; i < DataRows.Count; i++)
            {
                int k = i;
                DataRows[i].Shown = _filters.All(f => CellText(k, f.Key) == f.Value);
            }
        }
    }
}
