// Stand-in for the enums, event arguments and delegates of the C1.Win.C1FlexGrid grid (not served
// here): only the values and members that the program uses.
using System;

namespace C1.Win.C1FlexGrid
{
    public enum AllowDraggingEnum { None, Columns, Rows, Both }
    public enum AllowResizingEnum { None, Columns, Rows, Both }
    public enum AllowSortingEnum { None, SingleColumn }
    public enum FocusRectEnum { None, Light, Heavy, Solid, Accent }
    public enum KeyActionEnum { None, MoveDown, MoveAcross }
    public enum SelectionModeEnum { Default, Cell, CellRange, Row, RowRange, ListBox }
    public enum ShowButtonsEnum { WithFocus, Always }
    public enum TextAlignEnum { LeftCenter, CenterCenter, RightCenter }

    [Flags]
    public enum FileFlags { None = 0, IncludeFixedCells = 1 }

    public class RowColEventArgs : EventArgs
    {
        public RowColEventArgs(int row, int col) { Row = row; Col = col; }
        public int Row { get; }
        public int Col { get; }
        public bool Cancel { get; set; }
    }

    public delegate void RowColEventHandler(object sender, RowColEventArgs e);

    /// <summary>
    /// These arguments have no Handled property and give Order as a ListSortDirection in this stub,
    /// unlike C1FlexGrid, whose Order is a SortFlags value.
    /// </summary>
    public class SortColEventArgs : EventArgs
    {
        public SortColEventArgs(int col, System.ComponentModel.ListSortDirection order) { Col = col; Order = order; }
        public int Col { get; }
        public System.ComponentModel.ListSortDirection Order { get; }
    }

    public delegate void SortColEventHandler(object sender, SortColEventArgs e);
}

namespace C1.Win.C1FlexGrid.Util.BaseControls
{
    public enum BorderStyleEnum { None, FixedSingle, Fixed3D, Flat }
}
