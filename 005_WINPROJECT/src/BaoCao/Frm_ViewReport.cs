/*
 * Shows a Crystal Reports document in a viewer and prints it to the default printer on a custom
 * paper form chosen by document type. The caller sets the public fields _RawKind and _LoaiChungTu
 * and assigns the viewer's ReportSource before the print button is used. The click handler uses
 * _RawKind only as a gate. For the two handled document types, -1 stops printing with a message;
 * any other value starts a search of the default printer's paper sizes for the form named "PDN" or
 * "PXK". The handler then copies that form's numeric kind into the report's print options, prints,
 * and disposes the form. GetPapersizeID does the same kind lookup for a named printer and paper.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Reflection;
using WIN_PROJECT.Models.Enum;
using WIN_PROJECT.Services;
namespace WIN_PROJECT.BaoCao
{
    public partial class Frm_ViewReport : Form
    {

        /// <summary>
        /// Set by the caller. -1 blocks printing with a message; any other value lets the click
        /// handler look up the paper form itself.
        /// </summary>
        public int _RawKind;
        /// <summary>
        /// Selects which paper form name the click handler searches for. Any type other than
        /// PhieuDeNghi or PhieuXuatKho makes a click do nothing.
        /// </summary>
        public LoaiChungTu _LoaiChungTu;
        public Frm_ViewReport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the numeric kind of the first paper size on PrinterName whose name equals
        /// PaperSizeName exactly, or 0 when none matches. For example, asking for "PXK" on a
        /// printer without that form returns 0.
        /// </summary>
        public int GetPapersizeID(string PrinterName, string PaperSizeName)
        {
            PrintDocument pd = new PrintDocument();
            int rawKind = 0;
            string paperName = "";
            string printerName = "";
            pd.PrinterSettings.PrinterName = PrinterName;
            for (int i = 0; i < pd.PrinterSettings.PaperSizes.Count; i++)
            {
                paperName = PaperSizeName;
                if (pd.PrinterSettings.PaperSizes[i].PaperName == paperName)
                {
                    // The kind is read from PaperSize's non-public instance field "kind" by
                    // reflection and converted to int.
                    rawKind = Convert.ToInt32(pd.PrinterSettings.PaperSizes[i].GetType().
                                            GetField("kind",
                                            BindingFlags.Instance | BindingFlags.NonPublic).
                                            GetValue(pd.PrinterSettings.PaperSizes[i]));
                    break;
                }
            }
            return rawKind;
        }

        private void cmdIN_Click(object sender, EventArgs e)
        {
            if (_RawKind == -1)
            {
                if (_LoaiChungTu == LoaiChungTu.PhieuDeNghi)
                    MessageBox.Show("Chưa định nghĩa khổ giấy: PDN(20cm; 14cm)");
                else if (_LoaiChungTu == LoaiChungTu.PhieuXuatKho)
                    MessageBox.Show("Chưa định nghĩa khổ giấy: PXK(20cm; 14cm)");
            }
            else
            {
                try
                {
                    if (_LoaiChungTu == LoaiChungTu.PhieuDeNghi)
                    {
                        var printDocument = new PrintDocument();
                        // ReportSource must hold a ReportDocument. If it is null, this branch ends
                        // without printing or showing a message.
                        CrystalDecisions.CrystalReports.Engine.ReportDocument reportDocument = (CrystalDecisions.CrystalReports.Engine.ReportDocument)ReportViewer.ReportSource;
                        if (reportDocument != null)
                        {
                            // A new PrintDocument reports the system default printer, so the
                            // report goes to that printer.
                            reportDocument.PrintOptions.PrinterName = printDocument.PrinterSettings.PrinterName;
                            // Scanning from the end means the last entry named "PDN" is used if
                            // the printer lists that name more than once.
                            for (int i = printDocument.PrinterSettings.PaperSizes.Count - 1; i >= 0; i--)
                            {
                                if (printDocument.PrinterSettings.PaperSizes[i].PaperName == "PDN")
                                {
                                    // Decouples the report's page size from the printer paper size
                                    // before the custom kind is assigned.
                                    reportDocument.PrintOptions.DissociatePageSizeAndPrinterPaperSize = true;
                                    int raw = Convert.ToInt32(printDocument.PrinterSettings.PaperSizes[i].GetType().
                                                                       GetField("kind",
                                                                         BindingFlags.Instance | BindingFlags.NonPublic).
                                                                       GetValue(printDocument.PrinterSettings.PaperSizes[i]));
                                    reportDocument.PrintOptions.PaperOrientation = CrystalDecisions.Shared.PaperOrientation.Portrait;
                                    // The printer's raw kind number is cast directly to Crystal's
                                    // PaperSize enum rather than matched by name.
                                    reportDocument.PrintOptions.PaperSize = (CrystalDecisions.Shared.PaperSize)raw;
                                    // Prints one collated copy, with start and end page 0
                                    // requesting all pages. The form is then disposed, which
                                    // closes it.
                                    reportDocument.PrintToPrinter(1, true, 0, 0);
                                    reportDocument.Close();
                                    reportDocument.Dispose();
                                    base.Dispose();
                                    return;
                                }

                            }
                            // Reached only when the default printer has no paper size named "PDN".
                            MessageBox.Show("Chưa định nghĩa khổ giấy: PDN(20cm; 14cm)");
                            return;
                        }
                    }
                    else if (_LoaiChungTu == LoaiChungTu.PhieuXuatKho)
                    {
                        var printDocument = new PrintDocument();
                        CrystalDecisions.CrystalReports.Engine.ReportDocument reportDocument = (CrystalDecisions.CrystalReports.Engine.ReportDocument)ReportViewer.ReportSource;
                        if (reportDocument != null)
                        {
                            reportDocument.PrintOptions.PrinterName = printDocument.PrinterSettings.PrinterName;
                            for (int i = printDocument.PrinterSettings.PaperSizes.Count - 1; i >= 0; i--)
                            {
                                if (printDocument.PrinterSettings.PaperSizes[i].PaperName == "PXK")
                                {
                                    reportDocument.PrintOptions.DissociatePageSizeAndPrinterPaperSize = true;
                                    int raw = Convert.ToInt32(
                                                                     printDocument.PrinterSettings.PaperSizes[i].GetType().
                                                                       GetField("kind",
                                                                         BindingFlags.Instance | BindingFlags.NonPublic).
                                                                       GetValue(printDocument.PrinterSettings.PaperSizes[i])

                                                                     );
                                    reportDocument.PrintOptions.PaperOrientation = CrystalDecisions.Shared.PaperOrientation.Portrait;
                                    reportDocument.PrintOptions.PaperSize = (CrystalDecisions.Shared.PaperSize)raw;
                                    // Same print call as the PDN branch: one collated copy of all
                                    // pages, then the form is disposed.
                                    reportDocument.PrintToPrinter(1, true, 0, 0);
                                    base.Dispose();
                                    return;
                                }

                            }
                            MessageBox.Show("Chưa định nghĩa khổ giấy: PXK(20cm; 14cm)");
                            return;
                        }
                    }
                }
                catch (Exception EX)
                {
                    // Any exception from the report engine or the reflection lookup is shown as a
                    // message, and the form stays open.
                    MessageBox.Show(EX.Message);
                }
            }
        }

        /// <summary>
        /// Load handler wired in the designer. It does nothing, so the report source has to be
        /// assigned from outside the form.
        /// </summary>
        private void Frm_ViewReport_Load(object sender, EventArgs e)
        {

        }
    }
}
