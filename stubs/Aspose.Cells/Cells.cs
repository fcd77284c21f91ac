// Stand-in for Aspose.Cells (a paid spreadsheet library, not to be used here): the cells of a sheet,
// read, written and moved row by row through NPOI.
using System;
using System.Collections.Generic;
using System.Globalization;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace Aspose.Cells
{
    public class Cells
    {
        private readonly ISheet sheet;

        internal Cells(ISheet sheet)
        {
            this.sheet = sheet;
        }

        public Cell this[int row, int column] => new Cell(sheet, row, column);

        // By name, e.g. "A1".
        public Cell this[string cellName]
        {
            get
            {
                var reference = new CellReference(cellName);
                return new Cell(sheet, reference.Row, reference.Col);
            }
        }

        public RowCollection Rows => new RowCollection(sheet);

        // Moves the rows from rowIndex down by one, leaving rowIndex empty.
        public void InsertRow(int rowIndex)
        {
            if (rowIndex <= sheet.LastRowNum)
                ShiftRows(rowIndex, 1);
        }

        // Copies values, formulas, styles, height and one-row merged areas over the destination row.
        public void CopyRow(Cells sourceCells, int sourceRowIndex, int destinationRowIndex)
        {
            var source = sourceCells.sheet.GetRow(sourceRowIndex);
            var destination = sheet.GetRow(destinationRowIndex);
            if (destination != null) sheet.RemoveRow(destination);
            if (source == null) return;
            destination = sheet.CreateRow(destinationRowIndex);
            destination.Height = source.Height;
            foreach (var from in source.Cells)
            {
                var to = destination.CreateCell(from.ColumnIndex);
                to.CellStyle = from.CellStyle;
                switch (from.CellType)
                {
                    case CellType.Numeric: to.SetCellValue(from.NumericCellValue); break;
                    case CellType.String: to.SetCellValue(from.StringCellValue); break;
                    case CellType.Boolean: to.SetCellValue(from.BooleanCellValue); break;
                    case CellType.Formula: to.SetCellFormula(from.CellFormula); break;
                    case CellType.Error: to.SetCellErrorValue(from.ErrorCellValue); break;
                }
            }
            for (int i = 0; i < sourceCells.sheet.NumMergedRegions; i++)
            {
                var area = sourceCells.sheet.GetMergedRegion(i);
                if (area.FirstRow == sourceRowIndex && area.LastRow == sourceRowIndex)
                    sheet.AddMergedRegion(new CellRangeAddress(destinationRowIndex, destinationRowIndex, area.FirstColumn, area.LastColumn));
            }
        }

        // Removes the row and moves the rows below it up by one.
        public void DeleteRow(int rowIndex)
        {
            var row = sheet.GetRow(rowIndex);
            if (row != null) sheet.RemoveRow(row);
            for (int i = sheet.NumMergedRegions - 1; i >= 0; i--)
            {
                var area = sheet.GetMergedRegion(i);
                if (area.FirstRow == rowIndex && area.LastRow == rowIndex) sheet.RemoveMergedRegion(i);
            }
            int last = sheet.LastRowNum;
            if (rowIndex < last)
            {
                ShiftRows(rowIndex + 1, -1);
                // NPOI leaves an empty row behind at the old last index.
                var left = sheet.GetRow(last);
                if (left != null) sheet.RemoveRow(left);
            }
        }

        // Moves the rows from first to the end by n, with the merged areas that lie there (NPOI,
        // moving them itself, loses them all once one of their cells holds a value).
        private void ShiftRows(int first, int n)
        {
            var moved = new List<CellRangeAddress>();
            for (int i = sheet.NumMergedRegions - 1; i >= 0; i--)
            {
                var area = sheet.GetMergedRegion(i);
                if (area.FirstRow < first) continue;
                moved.Add(area);
                sheet.RemoveMergedRegion(i);
            }
            sheet.ShiftRows(first, sheet.LastRowNum, n, true, false);
            foreach (var area in moved)
                sheet.AddMergedRegion(new CellRangeAddress(area.FirstRow + n, area.LastRow + n, area.FirstColumn, area.LastColumn));
        }
    }

    // The rows in use: up to the last row that holds anything.
    public class RowCollection
    {
        private readonly ISheet sheet;

        internal RowCollection(ISheet sheet)
        {
            this.sheet = sheet;
        }

        public int Count => sheet.PhysicalNumberOfRows == 0 ? 0 : sheet.LastRowNum + 1;
    }

    public class Cell
    {
        private readonly ISheet sheet;
        private readonly int row;
        private readonly int column;

        internal Cell(ISheet sheet, int row, int column)
        {
            this.sheet = sheet;
            this.row = row;
            this.column = column;
        }

        // A number as double (a date-formatted one as DateTime), text as string, a logical value as
        // bool, a formula as its last result; an empty or missing cell as null.
        public object Value
        {
            get
            {
                var cell = sheet.GetRow(row)?.GetCell(column);
                if (cell == null) return null;
                switch (cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType)
                {
                    case CellType.Numeric:
                        return DateUtil.IsCellDateFormatted(cell) ? (object)cell.DateCellValue : cell.NumericCellValue;
                    case CellType.String: return cell.StringCellValue;
                    case CellType.Boolean: return cell.BooleanCellValue;
                    default: return null;
                }
            }
        }

        // Keeps the cell's style; numbers of any type are stored as doubles.
        public void PutValue(object value)
        {
            var r = sheet.GetRow(row) ?? sheet.CreateRow(row);
            var cell = r.GetCell(column) ?? r.CreateCell(column);
            switch (value)
            {
                case null: cell.SetBlank(); break;
                case string s: cell.SetCellValue(s); break;
                case bool b: cell.SetCellValue(b); break;
                case DateTime d: cell.SetCellValue(d); break;
                default: cell.SetCellValue(Convert.ToDouble(value, CultureInfo.InvariantCulture)); break;
            }
        }
    }
}
