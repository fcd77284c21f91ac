/*
 * Shows a per-supplier debt summary for a chosen date range and branch selection. The rows come
 * from CongNoService and are bound to the WList grid through a sortable list. Load checks the view
 * permission first, then seeds the dates and branch combo and runs the query. After each load,
 * sort or filter, FormatGrid sets column layout, colours rows with a positive closing balance,
 * fills the three clickable count labels and calls TinhTong for the five total boxes. Clicking a
 * count label shows or hides rows by closing balance inside a frmLoading worker, and the context
 * menu opens the detail form for the selected supplier.
 */
using C1.Win.C1FlexGrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WIN_PROJECT.Common;
using WIN_PROJECT.Common.List;
using WIN_PROJECT.Document;
using WIN_PROJECT.Services;
using WIN_PROJECT.Untils;


namespace WIN_PROJECT.BaoCao
{
    public partial class Frm_BaoCaoCongNoNhaCungCap_TongHop : BaseForm
    {
        #region DECLARE

        private readonly CongNoService _CongNoService;
        /// <summary>
        /// Used as the function code only when cFrm_MaChucNang is still empty at Load time;
        /// permissions are then read for that code.
        /// </summary>
        private readonly string cFrm_BaseMaChucNang = "CONG_NO_NHA_CUNG_CAP_TONG_HOP";

        /// <summary>
        /// Starts empty and is replaced by a new list on each successful query rather than refilled
        /// in place.
        /// </summary>
        BindingList<ViewBaoCaoCongNoTongHop> dataSource = new SortableBindingList<ViewBaoCaoCongNoTongHop>();

        #endregion DECLARE

        #region FORM

        public Frm_BaoCaoCongNoNhaCungCap_TongHop()
        {
            InitializeComponent();

            _CongNoService = new CongNoService();
        }

        private void Frm_BaoCaoCongNoTongHop_Load(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(cFrm_MaChucNang)) cFrm_MaChucNang = cFrm_BaseMaChucNang;
            GetQuyenNguoiDung();

            // Without view permission the form warns, disposes itself and returns, so no query is
            // run and no control is set up.
            if (!isXem)
            {
                ShowWarning(GetLanguage(Common.Language.LangConfigType.BanKhongCoQuyenXemFormNay));
                Dispose();
                return;
            }

            // Export follows the user's export permission; the grid is read-only for everyone.
            cmdExportExcel.Enabled = isXuatExcel;
            WList.AllowEditing = false;

            txtDenNgay.Value = DateTime.Now;
            // The start date defaults to the first of the current month.
            txtTuNgay.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            // The branch combo must be filled before the first query, because
            // GetBaoCaoCongNoTongHop reads the selected branch ids from it.
            BuildComboChiNhanhWithAll(cboChiNhanh);
            GetBaoCaoCongNoTongHop();
        }

        #endregion FORM

        #region METHOD

        private void GetBaoCaoCongNoTongHop()
        {
            isLoaded = false;
            try
            {
                // The branch list, start date and end date are taken from the filter bar on every
                // call, so Refresh picks up any change the user made.
                List<int> ChiNhanh_Ids = GetValueComboChiNhanh(cboChiNhanh);

                var oResult = _CongNoService.GetBaoCaoCongNoNhaCungCapTongHop(ChiNhanh_Ids, txtTuNgay.Value, txtDenNgay.Value);
                if (!CheckResultIsSuccess(oResult))
                {
                    ShowWarning(oResult.Description);
                    return;
                }

                // Rebinding creates the grid columns named after the view's properties; FormatGrid
                // must run after this because it looks columns up by those names.
                dataSource = new SortableBindingList<ViewBaoCaoCongNoTongHop>(oResult.ObjectValue);
                WList.DataSource = dataSource;
                FormatGrid();
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
            }
            isLoaded = true;
        }

        /// <summary>
        /// Row 0 is the fixed header row, so data rows run from 1 and their count is Rows.Count -
        /// 1.
        /// </summary>
        private void FormatGrid()
        {
            WList.Cols["DoiTuong_Id"].Visible = false;
            WList.Cols["MaDoiTuong"].Width = 100;
            WList.Cols["TenDoiTuong"].Width = 200;
            WList.Cols["CongNoDauKy"].Width = 90;
            WList.Cols["MuaHang"].Width = 90;
            WList.Cols["TraHang"].Width = 90;
            WList.Cols["ThanhToan"].Width = 90;
            WList.Cols["CongNoCuoiKy"].Width = 90;

            WList.Cols["CongNoDauKy"].DataType = typeof(Decimal);
            WList.Cols["CongNoDauKy"].Format = "###,###,##0";
            WList.Cols["MuaHang"].DataType = typeof(Decimal);
            WList.Cols["MuaHang"].Format = "###,###,##0";
            WList.Cols["TraHang"].DataType = typeof(Decimal);
            WList.Cols["TraHang"].Format = "###,###,##0";
            WList.Cols["ThanhToan"].DataType = typeof(Decimal);
            WList.Cols["ThanhToan"].Format = "###,###,##0";
            WList.Cols["CongNoCuoiKy"].DataType = typeof(Decimal);
            WList.Cols["CongNoCuoiKy"].Format = "###,###,##0";

            Int32 TongSoNoLon = 0;
            Int32 TongSoTTDu = 0;
            if (WList.Rows.Count > 1)
            {
                // Visible is not checked in this loop, so the counts and colours cover every data
                // row, including rows hidden by a filter or by the count-label clicks.
                for (int i = 1; i < WList.Rows.Count; i++)
                {
                    CellStyle s_Display = WList.Rows[i].Style;
                    // Each row index gets its own named style. Because the style object is held by
                    // reference, changing BackColor after it is assigned at 714 still recolours
                    // that row.
                    s_Display = WList.Styles.Add("CellStyle_R" + i);
                    s_Display.BackColor = Color.White;
                    WList.Rows[i].Style = s_Display;
                    // A closing balance above zero counts as still owing; zero or negative counts
                    // as paid in full. For closing balances 500, 0 and -200, the labels show 1, 2
                    // and 3.
                    if (decimal.Parse(WList.Rows[i]["CongNoCuoiKy"].ToString()) > 0)
                    {
                        TongSoNoLon += 1;
                        s_Display.BackColor = Color.FromArgb(255, 224, 192);
                    }
                    else
                    {
                        TongSoTTDu += 1;
                    }
                }
            }
            txtSumConNo.Text = TongSoNoLon.ToString();
            txtSumDaTTDu.Text = TongSoTTDu.ToString();
            txtSumTatCa.Text = (WList.Rows.Count - 1).ToString();
            TinhTong();
        }

        /// <summary>
        /// Fills the five read-only total boxes from the grid columns through SumColGrid. The
        /// count-label handlers call it again after changing row visibility.
        /// </summary>
        private void TinhTong()
        {
            txtTongCongNoDauKy.Value = SumColGrid(WList, "CongNoDauKy");
            txtTongMuaHang.Value = SumColGrid(WList, "MuaHang");
            txtTongTraHang.Value = SumColGrid(WList, "TraHang");
            txtTongThanhToan.Value = SumColGrid(WList, "ThanhToan");
            txtTongCongNoCuoiKy.Value = SumColGrid(WList, "CongNoCuoiKy");
        }

        #endregion METHOD

        #region event

        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            GetBaoCaoCongNoTongHop();
        }

        private void cmdExportExcel_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();

                saveFileDialog1.Filter = "Excel Files|*.xls";
                saveFileDialog1.Title = "Save an Excel file";
                saveFileDialog1.ShowDialog();

                // An empty FileName means the dialog was closed without a name, so nothing is
                // written.
                if (saveFileDialog1.FileName != "")
                {
                    // IncludeFixedCells writes the header row as well. The saved file is then
                    // opened in a visible Excel instance through Interop.
                    WList.SaveExcel(saveFileDialog1.FileName, "", FileFlags.IncludeFixedCells);
                    Microsoft.Office.Interop.Excel.Application ExcelApp = new Microsoft.Office.Interop.Excel.Application();
                    Microsoft.Office.Interop.Excel.Workbook Excels;
                    Excels = ExcelApp.Workbooks.Open(saveFileDialog1.FileName);
                    ExcelApp.Visible = true;
                }
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
            }
        }

        private void cmdXemCongNoChiTiet_Click(object sender, EventArgs e)
        {
            // Nothing happens when the grid holds only the header row or the header row is the
            // current row.
            if (WList.Rows.Count == 1 || WList.Row == 0) return;
            int NhaCungCap_Id = int.Parse(WList.Rows[WList.Row]["DoiTuong_Id"].ToString());
            // A supplier id of 0 does not open the detail form.
            if (NhaCungCap_Id != 0)
            {
                Frm_BaoCaoCongNoNhaCungCap_ChiTiet frm = new Frm_BaoCaoCongNoNhaCungCap_ChiTiet();
                frm.cFrm_NhaCungCap_Id = NhaCungCap_Id;
                frm.ShowDialog();
            }
        }

        private void cmdQuit_Click(object sender, EventArgs e)
        {
            this.Dispose();
        }

        #endregion event

        /// <summary>
        /// Filtering changes which rows are shown, so row styles, counts and totals are rebuilt.
        /// </summary>
        private void WList_AfterFilter_1(object sender, EventArgs e)
        {
            FormatGrid();
        }

        /// <summary>
        /// Sorting moves rows to new indexes, so the per-index styles are reassigned and the
        /// colours follow the new order.
        /// </summary>
        private void WList_AfterSort(object sender, SortColEventArgs e)
        {
            FormatGrid();
        }

        /// <summary>
        /// Shows only rows with a closing balance above zero, the same rule FormatGrid uses for the
        /// "Còn nợ" count. The loop runs in the first callback given to frmLoading, and the second
        /// callback is empty. The grid is shown and refreshed again even when an exception is
        /// caught.
        /// </summary>
        private void txtSumConNo_Click(object sender, EventArgs e)
        {
            frmLoading _frmLoading = new frmLoading();
            _frmLoading.InitBackgroundWorker((object[] _void) =>
            {
                WList.Hide();
                _frmLoading.SetText("Vui lòng chờ ...");
                try
                {
                    for (int i = 1; i < WList.Rows.Count; i++)
                    {
                        if (decimal.Parse(WList.Rows[i]["CongNoCuoiKy"].ToString()) > 0)
                            WList.Rows[i].Visible = true;
                        else
                            WList.Rows[i].Visible = false;
                    }
                    TinhTong();
                    _frmLoading.SetText("Tải xong!");
                }
                catch (Exception ex)
                {
                    ShowWarning(ex.Message);
                }
                WList.Show();
                WList.Refresh();
            }, (object[] _void) =>
            {
            });
            _frmLoading.ShowDialog();
            _frmLoading.BringToFront();
        }

        /// <summary>
        /// Mirror of txtSumConNo_Click: only rows with a closing balance of zero or less stay
        /// visible before the totals are recomputed.
        /// </summary>
        private void txtSumDaTTDu_Click(object sender, EventArgs e)
        {
            frmLoading _frmLoading = new frmLoading();
            _frmLoading.InitBackgroundWorker((object[] _void) =>
            {
                WList.Hide();
                _frmLoading.SetText("Vui lòng chờ ...");
                try
                {
                    for (int i = 1; i < WList.Rows.Count; i++)
                    {
                        if (decimal.Parse(WList.Rows[i]["CongNoCuoiKy"].ToString()) > 0)
                            WList.Rows[i].Visible = false;
                        else
                            WList.Rows[i].Visible = true;
                    }
                    TinhTong();
                    _frmLoading.SetText("Tải xong!");
                }
                catch (Exception ex)
                {
                    ShowWarning(ex.Message);
                }
                WList.Show();
                WList.Refresh();
            }, (object[] _void) =>
            {
            });
            _frmLoading.ShowDialog();
            _frmLoading.BringToFront();
        }

        /// <summary>
        /// Makes every data row visible again, undoing either filter above, then recomputes the
        /// totals.
        /// </summary>
        private void txtSumTatCa_Click(object sender, EventArgs e)
        {
            frmLoading _frmLoading = new frmLoading();
            _frmLoading.InitBackgroundWorker((object[] _void) =>
            {
                WList.Hide();
                _frmLoading.SetText("Vui lòng chờ ...");
                try
                {
                    for (int i = 1; i < WList.Rows.Count; i++)
                    {
                        WList.Rows[i].Visible = true;
                    }
                    TinhTong();
                    _frmLoading.SetText("Tải xong!");
                }
                catch (Exception ex)
                {
                    ShowWarning(ex.Message);
                }
                WList.Show();
                WList.Refresh();
            }, (object[] _void) =>
            {
            });
            _frmLoading.ShowDialog();
            _frmLoading.BringToFront();
        }
    }
}
