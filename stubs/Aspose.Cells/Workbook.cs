// Stand-in for Aspose.Cells (a paid spreadsheet library, not to be used here): a workbook hands on
// to NPOI, .xls through HSSF and .xlsx through XSSF.
using System;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace Aspose.Cells
{
    public enum FileFormatType
    {
        Excel97To2003
    }

    public class Workbook
    {
        private IWorkbook book;

        // A new workbook has one empty sheet.
        public Workbook()
        {
            book = new HSSFWorkbook();
            book.CreateSheet("Sheet1");
        }

        public WorksheetCollection Worksheets => new WorksheetCollection(book);

        public void Open(string fileName)
        {
            using (var stream = File.OpenRead(fileName))
                book = string.Equals(Path.GetExtension(fileName), ".xlsx", StringComparison.OrdinalIgnoreCase)
                    ? (IWorkbook)new XSSFWorkbook(stream)
                    : new HSSFWorkbook(stream);
        }

        // Excel97To2003 is the only format named: the workbook is written as the .xls it was opened
        // as or created as.
        public void Save(string fileName, FileFormatType saveFormat)
        {
            using (var stream = File.Create(fileName))
                book.Write(stream);
        }
    }

    public class WorksheetCollection
    {
        private readonly IWorkbook book;

        internal WorksheetCollection(IWorkbook book)
        {
            this.book = book;
        }

        public Worksheet this[int index] => new Worksheet(book.GetSheetAt(index));
    }

    public class Worksheet
    {
        private readonly ISheet sheet;

        internal Worksheet(ISheet sheet)
        {
            this.sheet = sheet;
        }

        public Cells Cells => new Cells(sheet);
        public PageSetup PageSetup => new PageSetup(sheet);
    }

    // Margins are in centimetres; NPOI keeps them in inches.
    public class PageSetup
    {
        private readonly ISheet sheet;

        internal PageSetup(ISheet sheet)
        {
            this.sheet = sheet;
        }

        public double TopMargin { get => Get(MarginType.TopMargin); set => Set(MarginType.TopMargin, value); }
        public double BottomMargin { get => Get(MarginType.BottomMargin); set => Set(MarginType.BottomMargin, value); }
        public double LeftMargin { get => Get(MarginType.LeftMargin); set => Set(MarginType.LeftMargin, value); }
        public double RightMargin { get => Get(MarginType.RightMargin); set => Set(MarginType.RightMargin, value); }
        public double HeaderMargin { get => Get(MarginType.HeaderMargin); set => Set(MarginType.HeaderMargin, value); }
        public double FooterMargin { get => Get(MarginType.FooterMargin); set => Set(MarginType.FooterMargin, value); }

        private double Get(MarginType margin) => sheet.GetMargin(margin) * 2.54;
        private void Set(MarginType margin, double centimetres) => sheet.SetMargin(margin, centimetres / 2.54);
    }
}
