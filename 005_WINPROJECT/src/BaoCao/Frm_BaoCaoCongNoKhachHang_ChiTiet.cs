/*
 * Shows one customer's detailed debt report in a C1FlexGrid and lets the user act on its rows.
 * Load checks the view right, sets default dates and the branch combo, and, if cFrm_KhachHang_Id
 * was set before the form is shown, fills the customer fields and calls LoadCongNoChiTiet. Picking
 * or clearing a customer, toggling the start-date checkbox and Refresh all call LoadCongNoChiTiet
 * again. It reads the customer id from txtMaKH.Tag, fetches rows from CongNoService, replaces
 * dataSource and re-runs FormatGrid; sort and filter re-run FormatGrid too. Double-click opens a
 * row's source document, and the context menu turns selected PGH rows into a receipt or a
 * bank-credit voucher.
 */
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;
using WIN_PROJECT.Common;
using WIN_PROJECT.Common.Language;
using WIN_PROJECT.Common.List;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Common.Sercuritys;
using WIN_PROJECT.Document;
using WIN_PROJECT.Models.Enum;
using WIN_PROJECT.Services;
using WIN_PROJECT.Untils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace WIN_PROJECT.BaoCao
{
    public class Frm_BaoCaoCongNoKhachHang_ChiTiet : BaseForm
    {
        /// <summary>
        /// Supplies the report rows in LoadCongNoChiTiet.
        /// </summary>
        private readonly CongNoService _CongNoService;
        /// <summary>
        /// Looks up customers by id, both for the preset customer on Load and for each delivery
        /// note in the two voucher builders.
        /// </summary>
        private readonly DoiTuongService _DoiTuongService;
        #region Khai báo

        /// <summary>
        /// Customer to preload, set by the caller before the form loads; zero means none, so the
        /// grid stays empty until the user picks one.
        /// </summary>
        public int cFrm_KhachHang_Id = 0;
        /// <summary>
        /// Fallback function code for permissions, used on Load only when the caller left
        /// cFrm_MaChucNang null or empty.
        /// </summary>
        private readonly string cFrm_BaseMaChucNang = "CONG_NO_KHACH_HANG_CHI_TIET";

        /// <summary>
        /// Rows bound to WList; LoadCongNoChiTiet replaces this instance with a new list and
        /// rebinds the grid rather than filling the old one.
        /// </summary>
        private BindingList<ViewBaoCaoCongNoChiTiet> dataSource = new SortableBindingList<ViewBaoCaoCongNoChiTiet>();
        #endregion

        #region Load & Init Data
        public Frm_BaoCaoCongNoKhachHang_ChiTiet()
        {
            InitializeComponent();
            _CongNoService = new CongNoService();
            _DoiTuongService = new DoiTuongService();
        }
        private void Frm_BaoCaoCongNoChiTiet_Load(object sender, EventArgs e)
        {
            // A code given by the caller takes precedence, and the base code is used only for a
            // null or empty value.
            cFrm_MaChucNang = !string.IsNullOrEmpty(cFrm_MaChucNang) ? cFrm_MaChucNang : cFrm_BaseMaChucNang;
            GetQuyenNguoiDung();

            // isXem comes from the rights fetched just above; without it the form warns and
            // disposes itself before any control is set up.
            if (!isXem)
            {
                ShowWarning(GetLanguage(LangConfigType.NotPermission));
                Dispose();
                return;
            }

            // The start-date picker is usable only while the checkbox is on; when it is off,
            // LoadCongNoChiTiet sends DateTime.MinValue as the start date.
            txtTuNgay.Enabled = chkTuNgay.Checked;
            WList.AllowEditing = false;

            // The end date defaults to now, time of day included.
            txtDenNgay.Value = DateTime.Now;
            // The start date defaults to the first of the current month.
            txtTuNgay.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);

            // Binding the empty typed list first gives the grid its columns, so FormatGrid can
            // address them by name before any data is loaded.
            dataSource = new SortableBindingList<ViewBaoCaoCongNoChiTiet>();
            WList.DataSource = dataSource;
            FormatGrid();

            // Fills the branch combo; its selection is read back by GetValueComboChiNhanh on every
            // load.
            BuildComboChiNhanhWithAll(cboChiNhanh);

            // Preset customer: code and name are trimmed for display and the id goes into
            // txtMaKH.Tag, which is the value LoadCongNoChiTiet actually reads; if the lookup
            // fails, nothing is loaded.
            if (cFrm_KhachHang_Id != 0)
            {
                var res = _DoiTuongService.GetKhachHangById(cFrm_KhachHang_Id);
                if (CheckResultIsSuccess(res))
                {
                    txtMaKH.Text = res.ObjectValue.MaDoiTuong.Trim();
                    txtMaKH.Tag = res.ObjectValue.Id;
                    txtTenKH.Text = res.ObjectValue.Ten.Trim();
                    LoadCongNoChiTiet();
                }
            }

            // Excel export is available only to users holding that right.
            cmdExportExcel.Enabled = isXuatExcel;
            
        }
        /// <summary>
        /// Reloads with the current branch, dates and customer.
        /// </summary>
        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            LoadCongNoChiTiet();
        }

        /// <summary>
        /// Hides helper columns, sets widths and number formats, then styles each data row. It runs
        /// after every rebind, sort and filter because the row styles are assigned by row index,
        /// not attached to the data.
        /// </summary>
        private void FormatGrid()
        {
            // These columns stay in the bound data for code that reads them from rows, such as
            // ChungTu_Id on double-click, but are not shown.
            WList.Cols["ChungTu_Id"].Visible = false;
            WList.Cols["ChiNhanh_Id"].Visible = false;
            WList.Cols["PNK_ConNo"].Visible = false;
            WList.Cols["PC_KhongThamChieu"].Visible = false;

            // chiều rộng
            WList.Cols["MaChiNhanh"].Width = 50;
            WList.Cols["SoChungTu"].Width = 100;
            WList.Cols["NgayChungTu"].Width = 100;
            WList.Cols["NgayChungTu"].Format = "dd/MM/yyyy";
            WList.Cols["DienGiai"].Width = 300;
            WList.Cols["TonDauKy"].Width = 90;
            WList.Cols["MuaHang"].Width = 90;
            WList.Cols["TraHang"].Width = 90;
            WList.Cols["ThanhToan"].Width = 90;
            WList.Cols["HoaHong"].Width = 90;
            WList.Cols["HoaHongDaChi"].Width = 90;
            WList.Cols["TonCuoiKy"].Width = 90;
            // Dinh dang
            WList.Cols["TonDauKy"].DataType = Type.GetType("System.Decimal");
            WList.Cols["TonDauKy"].Format = "###,###,##0";
            WList.Cols["MuaHang"].DataType = Type.GetType("System.Decimal");
            WList.Cols["MuaHang"].Format = "###,###,##0";
            WList.Cols["TraHang"].DataType = Type.GetType("System.Decimal");
            WList.Cols["TraHang"].Format = "###,###,##0";
            WList.Cols["ThanhToan"].DataType = Type.GetType("System.Decimal");
            WList.Cols["ThanhToan"].Format = "###,###,##0";
            WList.Cols["HoaHong"].DataType = Type.GetType("System.Decimal");
            WList.Cols["HoaHong"].Format = "###,###,##0";
            WList.Cols["HoaHongDaChi"].DataType = Type.GetType("System.Decimal");
            WList.Cols["HoaHongDaChi"].Format = "###,###,##0";
            WList.Cols["TonCuoiKy"].DataType = Type.GetType("System.Decimal");
            WList.Cols["TonCuoiKy"].Format = "###,###,##0";

            // PGH_ConNo stays visible and is the value the row loop below tests for highlighting.
            WList.Cols["PGH_ConNo"].Width = 90;
            WList.Cols["PGH_ConNo"].DataType = Type.GetType("System.Decimal");
            WList.Cols["PGH_ConNo"].Format = "###,###,##0";

            WList.Cols["PT_KhongThamChieu"].Width = 90;
            WList.Cols["PT_KhongThamChieu"].DataType = Type.GetType("System.Decimal");
            WList.Cols["PT_KhongThamChieu"].Format = "###,###,##0";

            // Row 0 is the fixed header, so data rows start at 1; each row gets a style named
            // CellStyle_R plus its index, reset to a white background and regular font before the
            // rules below.
            for (int r = 1; r < WList.Rows.Count; r++)
            {
                var cs = WList.Rows[r].Style;
                cs = WList.Styles.Add("CellStyle_R" + r);
                cs.BackColor = Color.White;
                cs.Font = new Font(cs.Font.FontFamily, cs.Font.Size, FontStyle.Regular);

                // The unboxing cast needs a non-null decimal in PGH_ConNo on every row; a positive
                // value paints the row light red (255, 192, 192).
                if ((decimal)WList.Rows[r]["PGH_ConNo"] > 0)
                {
                    cs.BackColor = Color.FromArgb(255, 192, 192);
                }

                // Rows whose LoaiChungTu is empty after trimming are shown in bold.
                string maphieu = WList.Rows[r]["LoaiChungTu"].ToString().Trim();
                if (maphieu == "")
                    cs.Font = new Font(cs.Font.FontFamily, cs.Font.Size, FontStyle.Bold);

                // Assigning the style back is what applies it to the row.
                WList.Rows[r].Style = cs;
            }
        }

        /// <summary>
        /// Load dữ liệu công nợ chi tiết vào grid
        /// </summary>
        private void LoadCongNoChiTiet()
        {
            // The load work is handed to frmLoading as a delegate, and ShowDialog below displays
            // the wait dialog; the second delegate takes an object array and does nothing.
            var _frmLoading = new frmLoading();
            _frmLoading.InitBackgroundWorker(delegate
            {
                // The grid is hidden and isLoaded cleared for the load; the finally block shows
                // the grid and sets isLoaded again on every exit, the early returns included.
                WList.Hide();
                _frmLoading.SetText("Vui lòng chờ ...");
                isLoaded = false;
                try
                {
                    // Old rows are cleared first, so a missing customer or a failed request leaves
                    // an empty grid.
                    dataSource.Clear();
                    // Tag holds the customer id set by Load or cmdChonKH_Click and cleared by
                    // cmdXoaKH_Click, so clearing the customer ends here with this warning.
                    if (txtMaKH.Tag == null || txtMaKH.Tag.ToString().Trim() == "")
                    {
                        ShowWarning("Chưa chọn khách hàng để xem. Vui lòng kiểm tra lại.");
                        cmdChonKH.Focus();
                        return;
                    }
                    // Tag holds an int from the lookups, so its text parses back; text that is not
                    // a number would throw and be reported by the catch.
                    int KhachHangId = int.Parse(txtMaKH.Tag.ToString().Trim());
                    List<int> lstChiNhanh = GetValueComboChiNhanh(cboChiNhanh);
                    // DateTime.MinValue is passed as the start date whenever the checkbox is off.
                    var res = _CongNoService.GetBaoCaoCongNoKhachHangChiTiet(lstChiNhanh, chkTuNgay.Checked? txtTuNgay.Value : DateTime.MinValue, txtDenNgay.Value, KhachHangId);
                    if (!CheckResultIsSuccess(res))
                    {
                        ShowWarning(res.Description);
                        return;
                    }
                    // A new list built from the result is rebound, then FormatGrid reapplies
                    // column settings and row styles to the new rows.
                    dataSource = new SortableBindingList<ViewBaoCaoCongNoChiTiet>(res.ObjectValue);
                    WList.DataSource = dataSource;
                    FormatGrid();
                }
                catch (Exception ex)
                {
                    ShowWarning(ex.Message);
                }
                finally
                {
                    WList.Show();
                    WList.Refresh();
                    isLoaded = true;
                }
            }, delegate(object[] _void)
            {
            });
            // ShowDialog blocks this method until the loading dialog closes.
            _frmLoading.ShowDialog();
            _frmLoading.BringToFront();
        }
        /// <summary>
        /// Saves the grid as .xls with the fixed header cells included, then opens that file in
        /// Excel through COM automation.
        /// </summary>
        private void cmdExportExcel_Click(object sender, EventArgs e)
        {
            try
            {
                var dlgSave = new SaveFileDialog();
                dlgSave.Filter = "Excel Files|*.xls";
                dlgSave.Title = "Save an Excel file";
                dlgSave.ShowDialog();
                // An empty FileName covers a cancelled dialog, so nothing is written or opened
                // then.
                if (dlgSave.FileName != "")
                {
                    WList.SaveExcel(dlgSave.FileName, "", FileFlags.IncludeFixedCells);
                    // Excel is started only to display the saved file; the workbook is opened, the
                    // application made visible and left running for the user.
                    var excelApplication = new Microsoft.Office.Interop.Excel.Application();
                    var excelWorkbook = excelApplication.Workbooks.Open(dlgSave.FileName, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                    excelApplication.Visible = true;
                }
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// Opens the customer picker; on OK the picked ViewKhachHang supplies the code, name and
        /// the id in Tag, then the report reloads.
        /// </summary>
        private void cmdChonKH_Click(object sender, EventArgs e)
        {
            var frm = new DoiTuongs.Frm_ChonDoiTuong();
            frm.pLoaiDoiTuong = LoaiDoiTuong.KhachHang;
            DialogResult dgl = frm.ShowDialog();
            if (dgl == DialogResult.OK)
            {
                var res = frm.pReturnValue as ViewKhachHang;
                txtMaKH.Text = res.MaKhachHang.Trim();
                txtMaKH.Tag = res.Id;
                txtTenKH.Text = res.TenKhachHang.Trim();
                LoadCongNoChiTiet();
            }
        }

        /// <summary>
        /// Clears the customer and reloads, which leaves the grid empty and shows the no-customer
        /// warning.
        /// </summary>
        private void cmdXoaKH_Click(object sender, EventArgs e)
        {
            txtMaKH.Text = "";
            txtMaKH.Tag = null;
            txtTenKH.Text = "";
            LoadCongNoChiTiet();
        }

        private void cmdQuit_Click(object sender, EventArgs e)
        {
            Dispose();
        }

        /// <summary>
        /// Opens the current row's document in view mode, choosing the form by LoaiChungTu: PGH
        /// opens Frm_GiaoHang, CTQ opens Frm_ChungTuQuy and KTH opens Frm_KhachTraHang; KTT and any
        /// other type open nothing.
        /// </summary>
        private void WList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Ignores the click when the grid has only its header row or the cursor is on the
            // header.
            if (WList.Rows.Count == 1 || WList.Row == 0) return;
            var LoaiChungTu = WList.Rows[WList.Row]["LoaiChungTu"].ToString();
            // ChungTu_Id is parsed as a Guid before the type is checked, so any row that reaches
            // this point needs a parseable id.
            var ChungTu_Id = Guid.Parse(WList.Rows[WList.Row]["ChungTu_Id"].ToString());

            if (LoaiChungTu == "PGH")
            {
                // If an open form of this type already shows the same document, it is restored
                // instead of opening a second copy; a new form is created only when none matches.
                foreach (Form frm in Application.OpenForms)
                {
                    if (frm.GetType() == typeof(KhoHang.Frm_GiaoHang))
                    {
                        var frmEdit = (KhoHang.Frm_GiaoHang)frm;
                        if (frmEdit.cFrm_Guid == ChungTu_Id)
                        {
                            Utilities.Restore(frmEdit);
                            return;
                        }
                    }
                }

                var frmAdd = new KhoHang.Frm_GiaoHang();
                frmAdd.cFrm_Guid = ChungTu_Id;
                frmAdd.cFrm_Task = FormTask.VIEW;
                frmAdd.Show();
                frmAdd.BringToFront();
            }
            else if (LoaiChungTu == "CTQ")
            {
                // Same reuse-or-open rule as for PGH, applied to Frm_ChungTuQuy.
                foreach (Form frm in Application.OpenForms)
                {
                    if (frm.GetType() == typeof(ThuChi.Frm_ChungTuQuy))
                    {
                        var frmEdit = (ThuChi.Frm_ChungTuQuy)frm;
                        if (frmEdit.cFrm_Guid == ChungTu_Id)
                        {
                            Utilities.Restore(frmEdit);
                            return;
                        }
                    }
                }

                var frmAdd = new ThuChi.Frm_ChungTuQuy();
                frmAdd.cFrm_Guid = ChungTu_Id;
                frmAdd.cFrm_Task = FormTask.VIEW;
                frmAdd.Show();
                frmAdd.BringToFront();
            }
            else if (LoaiChungTu == "KTH")
            {
                // Same reuse-or-open rule, applied to Frm_KhachTraHang.
                foreach (Form frm in Application.OpenForms)
                {
                    if (frm.GetType() == typeof(KhoHang.Frm_KhachTraHang))
                    {
                        var frmEdit = (KhoHang.Frm_KhachTraHang)frm;
                        if (frmEdit.cFrm_Guid == ChungTu_Id)
                        {
                            Utilities.Restore(frmEdit);
                            return;
                        }
                    }
                }

                var frmAdd = new KhoHang.Frm_KhachTraHang();
                frmAdd.cFrm_Guid = ChungTu_Id;
                frmAdd.cFrm_Task = FormTask.VIEW;
                frmAdd.Show();
                frmAdd.BringToFront();
            }
            else if (LoaiChungTu == "KTT")
            {

            }
        }

        /// <summary>
        /// Toggling the start date both enables the picker and reloads at once; the designer sets
        /// Checked before wiring this handler, so it does not fire during InitializeComponent.
        /// </summary>
        private void chkTuNgay_CheckedChanged(object sender, EventArgs e)
        {
            txtTuNgay.Enabled = chkTuNgay.Checked;
            LoadCongNoChiTiet();
        }

        /// <summary>
        /// Replaces any open summary report with a new one and copies the branch, dates and
        /// customer into it; the loop breaks after closing the first match, so OpenForms is not
        /// iterated after it changes.
        /// </summary>
        private void cmdPrintBaoCaoTongHop_Click(object sender, EventArgs e)
        {
            foreach (Form frm in Application.OpenForms)
            {
                if (frm.GetType() == typeof(Frm_BaoCaoTongHopCongNoKhachHang))
                {
                    frm.Close();
                    frm.Dispose();
                    break;
                }
            }

            var frm1 = new Frm_BaoCaoTongHopCongNoKhachHang();
            frm1.Show();

            // The filters are copied after Show, so the new form's Load has already run and these
            // values override whatever it set there.
            frm1.cboChiNhanh.SelectedValue = cboChiNhanh.SelectedValue;
            frm1.chkTuNgay.Checked = chkTuNgay.Checked;
            frm1.txtTuNgay.Text = txtTuNgay.Text;
            frm1.txtDenNgay.Text = txtDenNgay.Text;
            frm1.txtMaKH.Text = txtMaKH.Text;
            frm1.txtTenKH.Text = txtTenKH.Text;
            // The Tag carries the customer id across, not just the visible code and name.
            frm1.txtMaKH.Tag = txtMaKH.Tag;

            frm1.BringToFront();

            
        }

        /// <summary>
        /// Filtering changes which data sits at each row index, so the per-row styles are rebuilt.
        /// </summary>
        private void WList_AfterFilter(object sender, EventArgs e)
        {
            FormatGrid();
        }

        private void WList_AfterEdit(object sender, RowColEventArgs e)
        {
           
        }

        /// <summary>
        /// Sorting moves data between row indexes, so the per-row styles are rebuilt.
        /// </summary>
        private void WList_AfterSort(object sender, SortColEventArgs e)
        {
            FormatGrid();
        }

        /// <summary>
        /// Both voucher items start hidden each time the menu opens and are shown only when at
        /// least one selected row is a delivery note (PGH).
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            mnuLapBaoCo.Visible = false;
            mnuLapPhieuThu.Visible = false;

            // With no data rows or the cursor on the header, the menu opens with both items
            // hidden.
            if (WList.Rows.Count <= 1 || WList.Row <= 0) return;

            if (WList.Rows.Selected.Count == 0) return;

            var lstIds = new List<Guid>();
            for (int i = 0; i < WList.Rows.Selected.Count; i++)
            {

                var row = WList.Rows.Selected[i];
                var type = row["LoaiChungTu"].ToString();

                if (type != "PGH") //PHIEU GIAO HANG
                    continue;

                // Ids are collected here only to test whether any PGH row is selected.
                lstIds.Add(Guid.Parse(row["ChungTu_Id"].ToString().Trim()));
            }

            if (lstIds.Any())
            {
                mnuLapBaoCo.Visible = true;
                mnuLapPhieuThu.Visible = true;
            }
        }

        /// <summary>
        /// Builds a new receipt in Frm_ChungTuQuy from the selected delivery notes. Before anything
        /// opens, all selected rows must share one branch and that branch must be the session's
        /// current one.
        /// </summary>
        private void mnuLapPhieuThu_Click(object sender, EventArgs e)
        {
            string maChiNhanh = "";
            for (int i = 0; i < WList.Rows.Selected.Count; i++)
            {
                var row = WList.Rows.Selected[i];
                // maChiNhanh is empty until the first row sets it, and each later row is compared
                // with it; for selections from branches A, A, B the check stops at the third row.
                // Every selected row is checked, not only PGH rows.
                if (maChiNhanh != "" && row["MaChiNhanh"].ToString() != maChiNhanh)
                {
                    ShowWarning("Các phiếu giao hàng đã chọn không cùng Chi nhánh, nên không thể thanh toán các Phiếu giao hàng này cùng lúc, kiểm tra lại!");
                    return;
                }
                maChiNhanh = row["MaChiNhanh"].ToString();
            }

            // Vouchers may be made only for the logged-in branch.
            if (maChiNhanh != Session.currentChiNhanh.Ma.Trim())
            {
                ShowWarning("Lỗi: Không được xử lý chứng từ của chi nhánh khác.");
                return;
            }

            var lstIds = new List<Guid>();
            for (int i = 0; i < WList.Rows.Selected.Count; i++)
            {
                var row = WList.Rows.Selected[i];
                var type = row["LoaiChungTu"].ToString();

                if (type != "PGH") //PHIEU GIAO HANG
                    continue;

                lstIds.Add(Guid.Parse(row["ChungTu_Id"].ToString().Trim()));
            }

            // The form is shown first, then cmdAdd_PhieuThu_Click is called directly with null
            // arguments to start a new receipt.
            var frmPhieuThu = new ThuChi.Frm_ChungTuQuy();
            frmPhieuThu.Show();
            frmPhieuThu.cmdAdd_PhieuThu_Click(null, null);

            var giaoHangService = new GiaoHangService();
            foreach (var giaoHangId in lstIds)
            {
                // Each note is re-read from GiaoHangService instead of using grid values; the
                // outstanding amount is ThanhTien minus DaThanhToan with nulls as 0, so 5,000,000
                // billed and 2,000,000 paid gives 3,000,000, and a fully paid note gives 0 and is
                // skipped.
                var resGiaoHang = giaoHangService.GetGiaoHangById(giaoHangId);
                var giaoHang = resGiaoHang.ObjectValue;
                decimal conNo = (giaoHang.ThanhTien ?? 0) - (giaoHang.DaThanhToan ?? 0);
                if (conNo <= 0)
                    continue;

                var resKhachHang = _DoiTuongService.GetKhachHangById(giaoHang.KhachHang_Id ?? 0);
                // cmdAddRow_Click appends a line, which is then taken as the last row of the
                // receipt grid and filled with the note's customer, reference and amount.
                frmPhieuThu.cmdAddRow_Click(null, null);

                var newRow = frmPhieuThu.WList.Rows[frmPhieuThu.WList.Rows.Count - 1];
                newRow["LoaiThuChi_Id"] = "THU_CONGNO";
                newRow["TenLoaiThuChi"] = "Thu tiền công nợ";
                newRow["DoiTuong_Id"] = giaoHang.KhachHang_Id;
                newRow["MaDoiTuong"] = resKhachHang.ObjectValue.MaDoiTuong;
                newRow["TenDoiTuong"] = resKhachHang.ObjectValue.Ten;
                newRow["LoaiGhiChuThuChi_Id"] = 0;
                newRow["ThamChieu_Id"] = giaoHang.Id;
                newRow["SoChungTuThamChieu"] = giaoHang.SoChungTu.Trim();
                newRow["NgayThamChieu"] = giaoHang.NgayChungTu;
                // The reference balance and the amount received are both set to the full
                // outstanding amount.
                newRow["ThamChieuConNo"] = conNo;
                newRow["SoTien"] = conNo;
                newRow["DienGiai"] = "Thu tiền phiếu giao hàng " + giaoHang.SoChungTu.Trim();

                // The header representative and description follow the note just added, so with a
                // single note they describe that note.
                frmPhieuThu.txtNguoiDaiDien.Text = resKhachHang.ObjectValue.Ten;
                frmPhieuThu.txtDienGiai.Text = "Thu tiền phiếu giao hàng " + giaoHang.SoChungTu.Trim();
            }

            // The count includes notes skipped as fully paid, so two selected notes with one
            // already paid still get the blank representative and generic description.
            if (lstIds.Count > 1)
            {
                frmPhieuThu.txtNguoiDaiDien.Text = "";
                frmPhieuThu.txtDienGiai.Text = "Thu tiền phiếu giao hàng ...";
            }
            // Totals are computed once, after all lines are added.
            frmPhieuThu.TinhTong();
        }

        /// <summary>
        /// Same steps as the receipt builder, except the new Frm_ChungTuQuy document is started
        /// with cmdAdd_BaoCo_Click; the branch checks, line values, amounts and multi-note header
        /// rule are identical.
        /// </summary>
        private void mnuLapBaoCo_Click(object sender, EventArgs e)
        {
            string maChiNhanh = "";
            for (int i = 0; i < WList.Rows.Selected.Count; i++)
            {
                var row = WList.Rows.Selected[i];
                if (maChiNhanh != "" && row["MaChiNhanh"].ToString() != maChiNhanh)
                {
                    ShowWarning("Các phiếu giao hàng đã chọn không cùng Chi nhánh, nên không thể thanh toán các Phiếu giao hàng này cùng lúc, kiểm tra lại!");
                    return;
                }
                maChiNhanh = row["MaChiNhanh"].ToString();
            }

            if (maChiNhanh != Session.currentChiNhanh.Ma.Trim())
            {
                ShowWarning("Lỗi: Không được xử lý chứng từ của chi nhánh khác.");
                return;
            }

            var lstIds = new List<Guid>();
            for (int i = 0; i < WList.Rows.Selected.Count; i++)
            {
                var row = WList.Rows.Selected[i];
                var type = row["LoaiChungTu"].ToString();

                if (type != "PGH") //PHIEU GIAO HANG
                    continue;

                lstIds.Add(Guid.Parse(row["ChungTu_Id"].ToString().Trim()));
            }

            var frmBaoCo = new ThuChi.Frm_ChungTuQuy();
            frmBaoCo.Show();
            frmBaoCo.cmdAdd_BaoCo_Click(null, null);

            var giaoHangService = new GiaoHangService();
            foreach (var giaoHangId in lstIds)
            {
                var resGiaoHang = giaoHangService.GetGiaoHangById(giaoHangId);
                var giaoHang = resGiaoHang.ObjectValue;
                // Outstanding amount is ThanhTien minus DaThanhToan with nulls as 0; notes at or
                // below zero get no line.
                decimal conNo = (giaoHang.ThanhTien ?? 0) - (giaoHang.DaThanhToan ?? 0);
                if (conNo <= 0)
                    continue;

                var resKhachHang = _DoiTuongService.GetKhachHangById(giaoHang.KhachHang_Id ?? 0);
                frmBaoCo.cmdAddRow_Click(null, null);

                var newRow = frmBaoCo.WList.Rows[frmBaoCo.WList.Rows.Count - 1];
                newRow["LoaiThuChi_Id"] = "THU_CONGNO";
                newRow["TenLoaiThuChi"] = "Thu tiền công nợ";
                newRow["DoiTuong_Id"] = giaoHang.KhachHang_Id;
                newRow["MaDoiTuong"] = resKhachHang.ObjectValue.MaDoiTuong;
                newRow["TenDoiTuong"] = resKhachHang.ObjectValue.Ten;
                newRow["LoaiGhiChuThuChi_Id"] = 0;
                newRow["ThamChieu_Id"] = giaoHang.Id;
                newRow["SoChungTuThamChieu"] = giaoHang.SoChungTu.Trim();
                newRow["NgayThamChieu"] = giaoHang.NgayChungTu;
                newRow["ThamChieuConNo"] = conNo;
                newRow["SoTien"] = conNo;
                newRow["DienGiai"] = "Thu tiền phiếu giao hàng " + giaoHang.SoChungTu.Trim();

                frmBaoCo.txtNguoiDaiDien.Text = resKhachHang.ObjectValue.Ten;
                frmBaoCo.txtDienGiai.Text = "Thu tiền phiếu giao hàng " + giaoHang.SoChungTu.Trim();
            }

            if (lstIds.Count > 1)
            {
                frmBaoCo.txtNguoiDaiDien.Text = "";
                frmBaoCo.txtDienGiai.Text = "Thu tiền phiếu giao hàng ...";
            }
            // Totals are computed once, after all lines are added.
            frmBaoCo.TinhTong();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Holds components registered with the container, such as contextMenuStrip1, so Dispose
        /// releases them with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ToolStrip toolStripMenu;
        private System.Windows.Forms.ToolStripButton cmdRefresh;
        private System.Windows.Forms.ToolStripSeparator sepRefresh;
        private System.Windows.Forms.ToolStripButton cmdPrint;
        private System.Windows.Forms.ToolStripButton cmdQuit;
        private System.Windows.Forms.ToolStripSeparator sepPrint;
        private System.Windows.Forms.ToolStripButton cmdExportExcel;
        private System.Windows.Forms.ToolStripSeparator sepExportExcel;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.DateTimePicker txtDenNgay;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker txtTuNgay;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Button cmdXoaKH;
        private System.Windows.Forms.Button cmdChonKH;
        private System.Windows.Forms.TextBox txtTenKH;
        private System.Windows.Forms.TextBox txtMaKH;
        private System.Windows.Forms.Label label3;
        private C1.Win.C1FlexGrid.C1FlexGrid WList;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cboChiNhanh;
        private System.Windows.Forms.CheckBox chkTuNgay;
        private System.Windows.Forms.ToolStripButton cmdPrintBaoCaoTongHop;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnuLapPhieuThu;
        private System.Windows.Forms.ToolStripMenuItem mnuLapBaoCo;

        /// <summary>
        /// Releases the container's components only when disposing, then lets the base form
        /// dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the toolbar, filter panel, grid and context menu and wires their handlers; the
        /// grid uses ListBox selection, which the menu handlers read through Rows.Selected, and
        /// contextMenuStrip1 is attached to it as its right-click menu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_BaoCaoCongNoKhachHang_ChiTiet));
            this.toolStripMenu = new System.Windows.Forms.ToolStrip();
            this.cmdRefresh = new System.Windows.Forms.ToolStripButton();
            this.sepRefresh = new System.Windows.Forms.ToolStripSeparator();
            this.cmdPrint = new System.Windows.Forms.ToolStripButton();
            this.cmdQuit = new System.Windows.Forms.ToolStripButton();
            this.sepPrint = new System.Windows.Forms.ToolStripSeparator();
            this.cmdExportExcel = new System.Windows.Forms.ToolStripButton();
            this.sepExportExcel = new System.Windows.Forms.ToolStripSeparator();
            this.cmdPrintBaoCaoTongHop = new System.Windows.Forms.ToolStripButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.chkTuNgay = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cboChiNhanh = new System.Windows.Forms.ComboBox();
            this.cmdXoaKH = new System.Windows.Forms.Button();
            this.cmdChonKH = new System.Windows.Forms.Button();
            this.txtTenKH = new System.Windows.Forms.TextBox();
            this.txtMaKH = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtDenNgay = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.txtTuNgay = new System.Windows.Forms.DateTimePicker();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.WList = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuLapPhieuThu = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLapBaoCo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenu.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WList)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripMenu
            // 
            this.toolStripMenu.BackColor = System.Drawing.Color.Gainsboro;
            this.toolStripMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdRefresh,
            this.sepRefresh,
            this.cmdPrint,
            this.cmdQuit,
            this.sepPrint,
            this.cmdExportExcel,
            this.sepExportExcel,
            this.cmdPrintBaoCaoTongHop});
            this.toolStripMenu.Location = new System.Drawing.Point(0, 0);
            this.toolStripMenu.Name = "toolStripMenu";
            this.toolStripMenu.Size = new System.Drawing.Size(884, 25);
            this.toolStripMenu.TabIndex = 19;
            this.toolStripMenu.Text = "toolStrip1";
            // 
            // cmdRefresh
            // 
            this.cmdRefresh.Image = ((System.Drawing.Image)(resources.GetObject("cmdRefresh.Image")));
            this.cmdRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdRefresh.Name = "cmdRefresh";
            this.cmdRefresh.Size = new System.Drawing.Size(74, 22);
            this.cmdRefresh.Text = "Làm mới";
            this.cmdRefresh.ToolTipText = "[F5] - Làm mới";
            this.cmdRefresh.Click += new System.EventHandler(this.cmdRefresh_Click);
            // 
            // sepRefresh
            // 
            this.sepRefresh.Name = "sepRefresh";
            this.sepRefresh.Size = new System.Drawing.Size(6, 25);
            this.sepRefresh.Visible = false;
            // 
            // cmdPrint
            // 
            this.cmdPrint.Image = ((System.Drawing.Image)(resources.GetObject("cmdPrint.Image")));
            this.cmdPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdPrint.Name = "cmdPrint";
            this.cmdPrint.Size = new System.Drawing.Size(37, 22);
            this.cmdPrint.Text = "In";
            this.cmdPrint.ToolTipText = "[F12] - In";
            this.cmdPrint.Visible = false;
            // 
            // cmdQuit
            // 
            this.cmdQuit.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.cmdQuit.Image = ((System.Drawing.Image)(resources.GetObject("cmdQuit.Image")));
            this.cmdQuit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdQuit.Name = "cmdQuit";
            this.cmdQuit.Size = new System.Drawing.Size(57, 22);
            this.cmdQuit.Text = "Thoát";
            this.cmdQuit.Click += new System.EventHandler(this.cmdQuit_Click);
            // 
            // sepPrint
            // 
            this.sepPrint.Name = "sepPrint";
            this.sepPrint.Size = new System.Drawing.Size(6, 25);
            // 
            // cmdExportExcel
            // 
            this.cmdExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("cmdExportExcel.Image")));
            this.cmdExportExcel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdExportExcel.Name = "cmdExportExcel";
            this.cmdExportExcel.Size = new System.Drawing.Size(81, 22);
            this.cmdExportExcel.Text = "Xuất Excel";
            this.cmdExportExcel.Click += new System.EventHandler(this.cmdExportExcel_Click);
            // 
            // sepExportExcel
            // 
            this.sepExportExcel.Name = "sepExportExcel";
            this.sepExportExcel.Size = new System.Drawing.Size(6, 25);
            this.sepExportExcel.Visible = false;
            // 
            // cmdPrintBaoCaoTongHop
            // 
            this.cmdPrintBaoCaoTongHop.Image = ((System.Drawing.Image)(resources.GetObject("cmdPrintBaoCaoTongHop.Image")));
            this.cmdPrintBaoCaoTongHop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdPrintBaoCaoTongHop.Name = "cmdPrintBaoCaoTongHop";
            this.cmdPrintBaoCaoTongHop.Size = new System.Drawing.Size(134, 22);
            this.cmdPrintBaoCaoTongHop.Text = "In báo cáo tổng hợp";
            this.cmdPrintBaoCaoTongHop.Click += new System.EventHandler(this.cmdPrintBaoCaoTongHop_Click);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(239, 243, 247);
            this.panel3.Controls.Add(this.chkTuNgay);
            this.panel3.Controls.Add(this.label5);
            this.panel3.Controls.Add(this.cboChiNhanh);
            this.panel3.Controls.Add(this.cmdXoaKH);
            this.panel3.Controls.Add(this.cmdChonKH);
            this.panel3.Controls.Add(this.txtTenKH);
            this.panel3.Controls.Add(this.txtMaKH);
            this.panel3.Controls.Add(this.label3);
            this.panel3.Controls.Add(this.txtDenNgay);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Controls.Add(this.txtTuNgay);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 25);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(884, 46);
            this.panel3.TabIndex = 21;
            // 
            // chkTuNgay
            // 
            this.chkTuNgay.AutoSize = true;
            this.chkTuNgay.Checked = true;
            this.chkTuNgay.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTuNgay.Location = new System.Drawing.Point(142, 5);
            this.chkTuNgay.Name = "chkTuNgay";
            this.chkTuNgay.Size = new System.Drawing.Size(65, 17);
            this.chkTuNgay.TabIndex = 35;
            this.chkTuNgay.Text = "Từ ngày";
            this.chkTuNgay.UseVisualStyleBackColor = true;
            this.chkTuNgay.CheckedChanged += new System.EventHandler(this.chkTuNgay_CheckedChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(9, 6);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(90, 13);
            this.label5.TabIndex = 34;
            this.label5.Text = "Dữ liệu chi nhánh";
            // 
            // cboChiNhanh
            // 
            this.cboChiNhanh.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboChiNhanh.FormattingEnabled = true;
            this.cboChiNhanh.Location = new System.Drawing.Point(12, 21);
            this.cboChiNhanh.Name = "cboChiNhanh";
            this.cboChiNhanh.Size = new System.Drawing.Size(121, 21);
            this.cboChiNhanh.TabIndex = 33;
            // 
            // cmdXoaKH
            // 
            this.cmdXoaKH.BackColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.cmdXoaKH.Location = new System.Drawing.Point(678, 21);
            this.cmdXoaKH.Name = "cmdXoaKH";
            this.cmdXoaKH.Size = new System.Drawing.Size(32, 22);
            this.cmdXoaKH.TabIndex = 19;
            this.cmdXoaKH.Text = "-";
            this.cmdXoaKH.UseVisualStyleBackColor = false;
            this.cmdXoaKH.Click += new System.EventHandler(this.cmdXoaKH_Click);
            // 
            // cmdChonKH
            // 
            this.cmdChonKH.BackColor = System.Drawing.SystemColors.Highlight;
            this.cmdChonKH.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdChonKH.Location = new System.Drawing.Point(646, 21);
            this.cmdChonKH.Name = "cmdChonKH";
            this.cmdChonKH.Size = new System.Drawing.Size(32, 22);
            this.cmdChonKH.TabIndex = 18;
            this.cmdChonKH.Text = "+";
            this.cmdChonKH.UseVisualStyleBackColor = false;
            this.cmdChonKH.Click += new System.EventHandler(this.cmdChonKH_Click);
            // 
            // txtTenKH
            // 
            this.txtTenKH.Location = new System.Drawing.Point(434, 22);
            this.txtTenKH.Name = "txtTenKH";
            this.txtTenKH.ReadOnly = true;
            this.txtTenKH.Size = new System.Drawing.Size(211, 20);
            this.txtTenKH.TabIndex = 16;
            // 
            // txtMaKH
            // 
            this.txtMaKH.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.txtMaKH.Location = new System.Drawing.Point(335, 22);
            this.txtMaKH.Name = "txtMaKH";
            this.txtMaKH.ReadOnly = true;
            this.txtMaKH.Size = new System.Drawing.Size(98, 20);
            this.txtMaKH.TabIndex = 17;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(332, 6);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(68, 13);
            this.label3.TabIndex = 15;
            this.label3.Text = "Khách hàng:";
            // 
            // txtDenNgay
            // 
            this.txtDenNgay.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtDenNgay.Location = new System.Drawing.Point(237, 22);
            this.txtDenNgay.Name = "txtDenNgay";
            this.txtDenNgay.Size = new System.Drawing.Size(89, 20);
            this.txtDenNgay.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(234, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Đến ngày:";
            // 
            // txtTuNgay
            // 
            this.txtTuNgay.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtTuNgay.Location = new System.Drawing.Point(142, 22);
            this.txtTuNgay.Name = "txtTuNgay";
            this.txtTuNgay.Size = new System.Drawing.Size(89, 20);
            this.txtTuNgay.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 366);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(884, 27);
            this.panel2.TabIndex = 22;
            // 
            // panel4
            // 
            this.panel4.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel4.Location = new System.Drawing.Point(612, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(272, 27);
            this.panel4.TabIndex = 6;
            // 
            // WList
            // 
            this.WList.AllowFiltering = true;
            this.WList.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
            this.WList.ColumnInfo = "2,0,0,35,0,95,Columns:";
            this.WList.ContextMenuStrip = this.contextMenuStrip1;
            this.WList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WList.ExtendLastCol = true;
            this.WList.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Solid;
            this.WList.Location = new System.Drawing.Point(0, 71);
            this.WList.Name = "WList";
            this.WList.Rows.DefaultSize = 19;
            this.WList.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
            this.WList.Size = new System.Drawing.Size(884, 295);
            this.WList.StyleInfo = resources.GetString("WList.StyleInfo");
            this.WList.TabIndex = 26;
            this.WList.AfterSort += new C1.Win.C1FlexGrid.SortColEventHandler(this.WList_AfterSort);
            this.WList.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.WList_AfterEdit);
            this.WList.AfterFilter += new System.EventHandler(this.WList_AfterFilter);
            this.WList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.WList_MouseDoubleClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuLapPhieuThu,
            this.mnuLapBaoCo});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(148, 48);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // mnuLapPhieuThu
            // 
            this.mnuLapPhieuThu.Name = "mnuLapPhieuThu";
            this.mnuLapPhieuThu.Size = new System.Drawing.Size(147, 22);
            this.mnuLapPhieuThu.Text = "Lập phiếu thu";
            this.mnuLapPhieuThu.Click += new System.EventHandler(this.mnuLapPhieuThu_Click);
            // 
            // mnuLapBaoCo
            // 
            this.mnuLapBaoCo.Name = "mnuLapBaoCo";
            this.mnuLapBaoCo.Size = new System.Drawing.Size(147, 22);
            this.mnuLapBaoCo.Text = "Lập báo có";
            this.mnuLapBaoCo.Click += new System.EventHandler(this.mnuLapBaoCo_Click);
            // 
            // Frm_BaoCaoCongNoKhachHang_ChiTiet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(239, 243, 247);
            this.ClientSize = new System.Drawing.Size(884, 393);
            this.Controls.Add(this.WList);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.toolStripMenu);
            this.Name = "Frm_BaoCaoCongNoKhachHang_ChiTiet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "BÁO CÁO CÔNG NỢ KHÁCH HÀNG CHI TIẾT";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Frm_BaoCaoCongNoChiTiet_Load);
            this.toolStripMenu.ResumeLayout(false);
            this.toolStripMenu.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.WList)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
