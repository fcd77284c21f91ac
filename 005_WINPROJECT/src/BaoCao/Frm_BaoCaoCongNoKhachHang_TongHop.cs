/*
 * Shows a summary report of customer debts for a branch selection, a date range and chosen
 * customer types. On load it checks view rights, sets the filter defaults and fills the grid
 * through GetBaoCaoCongNoTongHop, which runs the service call behind a loading dialog, binds the
 * result, formats the columns and then calls TinhTong to fill the total boxes. The isLoaded flag
 * is shared between that loader and the sort combo's handler, so a change of sort order reloads
 * only once a load has finished. Context menu actions read the hidden DoiTuong_Id of the selected
 * row to open detail reports or prefilled cash and bank vouchers.
 */
using C1.Win.C1FlexGrid;
using C1.Win.C1Input;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using WIN_PROJECT.Common.List;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Document;
using WIN_PROJECT.Models;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Models.Enum;
using WIN_PROJECT.Services;
using WIN_PROJECT.Untils;

namespace WIN_PROJECT.BaoCao
{
    public partial class Frm_BaoCaoCongNoKhachHang_TongHop : BaseForm
    {
        /// <summary>
        /// One service instance, created in the constructor, serves every report load of this form.
        /// </summary>
        private readonly CongNoService _CongNoService;
        /// <summary>
        /// Fallback function code, used for permission lookup when the caller has not set
        /// cFrm_MaChucNang before the form loads.
        /// </summary>
        private readonly string cFrm_BaseMaChucNang = "CONG_NO_KHACH_HANG_TONG_HOP";
        /// <summary>
        /// Replaced by a new list on each successful load; the grid is rebound to that new
        /// instance.
        /// </summary>
        private SortableBindingList<ViewBaoCaoCongNoTongHop> dataSource = new SortableBindingList<ViewBaoCaoCongNoTongHop>();
        public Frm_BaoCaoCongNoKhachHang_TongHop()
        {
            // Must run before anything touches the controls, because InitializeComponent creates
            // them.
            InitializeComponent();
            _CongNoService = new CongNoService();
        }

        private void Frm_BaoCaoCongNoTongHop_Load(object sender, EventArgs e)
        {
            // The function code is resolved first so it is set when GetQuyenNguoiDung runs; isXem
            // and isXuatExcel are read only after that call.
            this.cFrm_MaChucNang = !string.IsNullOrEmpty(this.cFrm_MaChucNang) ? this.cFrm_MaChucNang : cFrm_BaseMaChucNang;
            GetQuyenNguoiDung();

            // Without view rights the form warns, disposes itself and returns before any filter is
            // set up or data is requested.
            if (!this.isXem)
            {
                ShowWarning(GetLanguage(Common.Language.LangConfigType.SYSTEM_HAVENOTPERMISSION));
                this.Dispose();
                return;
            }

            // Export to Excel follows the user's export right, while the other toolbar buttons
            // stay enabled.
            this.cmdExportExcel.Enabled = this.isXuatExcel;

            // Kept false while the defaults are set, so that setting cboSapXep.SelectedIndex below
            // does not make cboSapXep_SelectedIndexChanged start a load of its own. The explicit
            // call to GetBaoCaoCongNoTongHop then does the first load.
            this.isLoaded = false;
            WList.AllowEditing = false;
            // The end date takes DateTime.Now, so it carries the current time of day as well as
            // the date.
            this.txtDenNgay.Value = DateTime.Now;
            // The start date defaults to the first of the current month.
            this.txtTuNgay.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            // GetValueComboChiNhanh later turns whatever is picked here into the list of branch
            // ids that the service receives.
            BuildComboChiNhanhWithAll(this.cboChiNhanh);
            this.cboSapXep.SelectedIndex = 0;
            GetBaoCaoCongNoTongHop();
        }
        /// <summary>
        /// The whole load runs inside the delegate handed to frmLoading; the second delegate is
        /// empty. Every path that leaves the delegate, whether failure, exception or success, shows
        /// the grid again and sets isLoaded back to true.
        /// </summary>
        private void GetBaoCaoCongNoTongHop()
        {
            var frmLoading = new frmLoading();
            frmLoading.InitBackgroundWorker(delegate (object[] _void)
            {
                // The grid stays hidden while it is rebound and its columns are reconfigured.
                this.WList.Hide();
                frmLoading.SetText("Vui lòng chờ ...");

                this.isLoaded = false;
                try
                {
                    // With the defaults (Khách lẻ and Khách công nợ checked) the type list is
                    // [KhachLe, KhachCongNo]; if no box is checked, an empty list is passed
                    // unchanged to the service.
                    List<int> iChiNhanh_Ids = GetValueComboChiNhanh(this.cboChiNhanh);
                    List<int> eLoaiDoiTuongs = new List<int>();
                    if (this.chkIsKhachLe.Checked) eLoaiDoiTuongs.Add(LoaiKhachHang.KhachLe);
                    if (this.chkIsKhachCongNo.Checked) eLoaiDoiTuongs.Add(LoaiKhachHang.KhachCongNo);
                    if (this.chkIsKhachNoXau.Checked) eLoaiDoiTuongs.Add(LoaiKhachHang.KhachNoXau);
                    // Index 0 ("Tồn cuối: Thấp đến cao") maps to ascending and index 1 to
                    // descending, matching the item order of cboSapXep; any other index keeps the
                    // ascending default.
                    Models.Enum.SapXep eSapXep = Models.Enum.SapXep.ConNoCuoiKy_Asc;
                    if (this.cboSapXep.SelectedIndex == 0)
                        eSapXep = Models.Enum.SapXep.ConNoCuoiKy_Asc;
                    else if (this.cboSapXep.SelectedIndex == 1)
                        eSapXep = Models.Enum.SapXep.ConNoCuoiKy_Desc;
                    ServiceObjectRepsonse<List<ViewBaoCaoCongNoTongHop>> rResult = _CongNoService.GetBaoCaoCongNoKhachHangTongHop_NEW(iChiNhanh_Ids, this.txtTuNgay.Value, this.txtDenNgay.Value, eLoaiDoiTuongs, eSapXep);
                    // On failure the service's description is shown, the previous grid contents
                    // stay in place and the totals are not recalculated.
                    if (!this.CheckResultIsSuccess(rResult))
                    {
                        this.ShowWarning(rResult.Description);
                        this.WList.Show();
                        this.isLoaded = true;
                        return;
                    }

                    // The returned list is wrapped in a new SortableBindingList and bound. The
                    // grid columns then take the property names of ViewBaoCaoCongNoTongHop, which
                    // every Cols["..."] lookup below depends on.
                    this.dataSource = new SortableBindingList<ViewBaoCaoCongNoTongHop>(rResult.ObjectValue);
                    this.WList.DataSource = dataSource;
                    // Id, customer type and both phone columns stay bound but hidden. The context
                    // menu handlers still read DoiTuong_Id from its hidden column.
                    this.WList.Cols["DoiTuong_Id"].Visible = false;
                    this.WList.Cols["LoaiKhachHang"].Visible = false;
                    this.WList.Cols["DienThoai"].Visible = false;
                    this.WList.Cols["DienThoai2"].Visible = false;

                    this.WList.Cols["LoaiKhachHang"].Width = 100;
                    this.WList.Cols["SoDienThoai"].Width = 100;
                    this.WList.Cols["MaChiNhanh"].Width = 50;
                    this.WList.Cols["MaDoiTuong"].Width = 100;
                    this.WList.Cols["LoaiKhachHang"].Width = 100;
                    this.WList.Cols["TenDoiTuong"].Width = 200;
                    this.WList.Cols["CongNoDauKy"].Width = 90;
                    this.WList.Cols["MuaHang"].Width = 90;
                    this.WList.Cols["TraHang"].Width = 90;
                    this.WList.Cols["ThanhToan"].Width = 90;
                    this.WList.Cols["HoaHong"].Width = 100;
                    this.WList.Cols["HoaHongDaChi"].Width = 100;
                    this.WList.Cols["CongNoCuoiKy"].Width = 90;

                    // Money columns are typed as decimal and shown with thousands grouping and no
                    // decimals. For example, 1234567.6 shows as 1,234,568 under a culture that
                    // groups with commas.
                    this.WList.Cols["CongNoDauKy"].DataType = Type.GetType("System.Decimal");
                    this.WList.Cols["CongNoDauKy"].Format = "###,###,##0";
                    this.WList.Cols["MuaHang"].DataType = Type.GetType("System.Decimal");
                    this.WList.Cols["MuaHang"].Format = "###,###,##0";
                    this.WList.Cols["TraHang"].DataType = Type.GetType("System.Decimal");
                    this.WList.Cols["TraHang"].Format = "###,###,##0";
                    this.WList.Cols["ThanhToan"].DataType = Type.GetType("System.Decimal");
                    this.WList.Cols["ThanhToan"].Format = "###,###,##0";
                    this.WList.Cols["HoaHong"].DataType = Type.GetType("System.Decimal");
                    this.WList.Cols["HoaHong"].Format = "###,###,##0";
                    this.WList.Cols["HoaHongDaChi"].DataType = Type.GetType("System.Decimal");
                    this.WList.Cols["HoaHongDaChi"].Format = "###,###,##0";
                    this.WList.Cols["CongNoCuoiKy"].DataType = Type.GetType("System.Decimal");
                    this.WList.Cols["CongNoCuoiKy"].Format = "###,###,##0";

                    // Totals are computed only after the grid is bound, because TinhTong reads the
                    // columns straight from the grid.
                    this.TinhTong();
                }
                catch (Exception ex)
                {
                    this.ShowWarning(ex.Message);
                }

                this.WList.Show();
                this.WList.Refresh();
                this.isLoaded = true;
            }, delegate (object[] _void)
            {

            });
            // The loading dialog is shown modally.
            frmLoading.ShowDialog();
            frmLoading.BringToFront();
        }

        /// <summary>
        /// Fills each read-only total box with SumColGrid over the matching grid column, so the
        /// totals reflect what the grid holds at the time of the call.
        /// </summary>
        private void TinhTong()
        {
            this.txtTongCongNoDauKy.Value = SumColGrid(this.WList, "CongNoDauKy");
            this.txtTongMuaHang.Value = SumColGrid(this.WList, "MuaHang");
            this.txtTongTraHang.Value = SumColGrid(this.WList, "TraHang");
            this.txtTongThanhToan.Value = SumColGrid(this.WList, "ThanhToan");
            this.txtTongHoaHong.Value = SumColGrid(this.WList, "HoaHong");
            this.txtTongHoaHongDaChi.Value = SumColGrid(this.WList, "HoaHongDaChi");
            this.txtTongCongNoCuoiKy.Value = SumColGrid(this.WList, "CongNoCuoiKy");
        }

        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            GetBaoCaoCongNoTongHop();
        }

        private void cmdExportExcel_Click(object sender, EventArgs e)
        {
            try
            {
                // A cancelled dialog leaves FileName empty, so nothing is written.
                SaveFileDialog dialog = new SaveFileDialog();
                dialog.Filter = "Excel Files|*.xls";
                dialog.Title = "Save an Excel file";
                dialog.ShowDialog();
                if (dialog.FileName != "")
                {
                    // FileFlags.IncludeFixedCells also writes the fixed header row, so the sheet
                    // carries the column names.
                    this.WList.SaveExcel(dialog.FileName, "", FileFlags.IncludeFixedCells);

                    // The saved file is then opened in a visible Excel instance through Office
                    // interop.
                    Microsoft.Office.Interop.Excel.Application excelAPP = new Microsoft.Office.Interop.Excel.Application();
                    Microsoft.Office.Interop.Excel.Workbook excelBook = excelAPP.Workbooks.Open(dialog.FileName);
                    excelAPP.Visible = true;
                }
            }
            catch (Exception ex)
            {
                this.ShowWarning(ex.Message);
            }
        }

        /// <summary>
        /// Recomputes the totals after the grid's filter changes.
        /// </summary>
        private void WList_AfterFilter(object sender, EventArgs e)
        {
            this.TinhTong();
        }

        private void cmdXemCongNoChiTiet_Click(object sender, EventArgs e)
        {
            // A count of 1 means the grid holds only its header row, and row 0 is that header, so
            // either case has no customer to act on.
            if (WList.Rows.Count == 1 || WList.Row == 0) return;
            // The id comes from the hidden DoiTuong_Id column of the current row; an id of 0 opens
            // nothing.
            int doituong_id = int.Parse(WList.Rows[WList.Row]["DoiTuong_Id"].ToString());
            if (doituong_id != 0)
            {
                // If a detail form for the same customer is already open, that form is restored
                // instead of opening a second one.
                foreach (var f in Application.OpenForms)
                {
                    if (f.GetType() != typeof(Frm_BaoCaoCongNoKhachHang_ChiTiet)) continue;
                    Frm_BaoCaoCongNoKhachHang_ChiTiet frm = (Frm_BaoCaoCongNoKhachHang_ChiTiet)f;
                    if (frm.cFrm_KhachHang_Id == doituong_id)
                    {
                        Utilities.Restore(frm);
                        return;
                    }
                }

                // Otherwise a new detail form is opened without a modal block, with the customer
                // id set before Show.
                Frm_BaoCaoCongNoKhachHang_ChiTiet frmChiTiet = new Frm_BaoCaoCongNoKhachHang_ChiTiet();
                frmChiTiet.cFrm_KhachHang_Id = doituong_id;
                frmChiTiet.Show();
                frmChiTiet.BringToFront();
            }
        }

        private void cmdQuit_Click(object sender, EventArgs e)
        {
            // Closing is done by disposing the form.
            this.Dispose();
        }

        private void mnuXemHoaDonChuaThanhToan_Click(object sender, EventArgs e)
        {
            if (WList.Rows.Count == 1 || WList.Row == 0) return;
            int doituong_id = int.Parse(WList.Rows[WList.Row]["DoiTuong_Id"].ToString());
            if (doituong_id != 0)
            {
                // Same reuse rule as the detail report: one unpaid invoice form per customer id.
                foreach (var f in Application.OpenForms)
                {
                    if (f.GetType() != typeof(Frm_BaoCaoChiTietHoaDonChuaThanhToan)) continue;
                    Frm_BaoCaoChiTietHoaDonChuaThanhToan frm = (Frm_BaoCaoChiTietHoaDonChuaThanhToan)f;
                    if (frm.cFrm_KhachHang_Id == doituong_id)
                    {
                        Utilities.Restore(frm);
                        return;
                    }
                }

                Frm_BaoCaoChiTietHoaDonChuaThanhToan frmHoaDon = new Frm_BaoCaoChiTietHoaDonChuaThanhToan();
                frmHoaDon.cFrm_KhachHang_Id = doituong_id;
                frmHoaDon.Show();
                frmHoaDon.BringToFront();
            }
        }

        private void mnuXemKhachHang_Click(object sender, EventArgs e)
        {
            // Opens the customer list modally; this action does not depend on the selected row.
            DoiTuongs.Frm_KhachHang frm = new DoiTuongs.Frm_KhachHang();
            frm.ShowDialog();
        }

        private void mnuLapPT_Click(object sender, EventArgs e)
        {
            if (WList.Rows.Count == 1 || WList.Row == 0) return;
            int doituong_id = int.Parse(this.WList.Rows[this.WList.Row]["DoiTuong_Id"].ToString());
            DoiTuongService _DoiTuongService = new DoiTuongService();
            // The customer record is fetched again by id, so the voucher gets the current code and
            // name, not the values shown in the grid.
            ServiceObjectRepsonse<DoiTuong> rResultDoiTuong = _DoiTuongService.GetKhachHangById(doituong_id);
            if (!CheckResultIsSuccess(rResultDoiTuong))
            {
                this.ShowWarning(rResultDoiTuong.Description);
                return;
            }

            DoiTuong entityKhachHang = rResultDoiTuong.ObjectValue;

            ThuChi.Frm_ChungTuQuy frm = new ThuChi.Frm_ChungTuQuy();
            // The voucher form is shown first and then driven through its own handlers.
            // cmdAdd_PhieuThu_Click starts a receipt and cmdAddRow_Click appends a row, and that
            // row, found as Rows.Count - 1, is the one filled below.
            frm.Show();
            frm.cmdAdd_PhieuThu_Click(null, null);
            frm.cmdAddRow_Click(null, null);
            // The row is prefilled as a debt collection for this customer with empty reference
            // fields and an amount of 0, left for the user to complete.
            frm.WList.Rows[frm.WList.Rows.Count - 1]["LoaiThuChi_Id"] = LoaiChungTu.THU_CONGNO.ToString();
            frm.WList.Rows[frm.WList.Rows.Count - 1]["TenLoaiThuChi"] = "Thu tiền công nợ";
            frm.WList.Rows[frm.WList.Rows.Count - 1]["DoiTuong_Id"] = entityKhachHang.Id;
            frm.WList.Rows[frm.WList.Rows.Count - 1]["MaDoiTuong"] = entityKhachHang.MaDoiTuong;
            frm.WList.Rows[frm.WList.Rows.Count - 1]["TenDoiTuong"] = entityKhachHang.Ten;
            frm.WList.Rows[frm.WList.Rows.Count - 1]["LoaiGhiChuThuChi_Id"] = 0;
            frm.WList.Rows[frm.WList.Rows.Count - 1]["ThamChieu_Id"] = "";
            frm.WList.Rows[frm.WList.Rows.Count - 1]["SoChungTuThamChieu"] = "";
            frm.WList.Rows[frm.WList.Rows.Count - 1]["NgayThamChieu"] = null;
            frm.WList.Rows[frm.WList.Rows.Count - 1]["ThamChieuConNo"] = 0;
            frm.WList.Rows[frm.WList.Rows.Count - 1]["SoTien"] = 0;
            frm.WList.Rows[frm.WList.Rows.Count - 1]["DienGiai"] = "";
            frm.BringToFront();
        }

        /// <summary>
        /// Same flow as the receipt action, but it starts a payment slip (cmdAdd_PhieuChi_Click)
        /// and fills the row with CHI_CONGNO.
        /// </summary>
        private void mnuLapPC_Click(object sender, EventArgs e)
        {
            if (WList.Rows.Count == 1 || WList.Row == 0) return;
            int doituong_id = int.Parse(this.WList.Rows[this.WList.Row]["DoiTuong_Id"].ToString());
            DoiTuongService _DoiTuongService = new DoiTuongService();
            ServiceObjectRepsonse<DoiTuong> rResultDoiTuong = _DoiTuongService.GetKhachHangById(doituong_id);
            if (!CheckResultIsSuccess(rResultDoiTuong))
            {
                this.ShowWarning(rResultDoiTuong.Description);
                return;
            }

            DoiTuong entityKhachHang = rResultDoiTuong.ObjectValue;

            ThuChi.Frm_ChungTuQuy frm = new ThuChi.Frm_ChungTuQuy();
            frm.Show();
            frm.cmdAdd_PhieuChi_Click(null, null);
            frm.cmdAddRow_Click(null, null);
            frm.WList.Rows[frm.WList.Rows.Count - 1]["LoaiThuChi_Id"] = LoaiChungTu.CHI_CONGNO.ToString();
            frm.WList.Rows[frm.WList.Rows.Count - 1]["TenLoaiThuChi"] = "Chi tiền công nợ";
            frm.WList.Rows[frm.WList.Rows.Count - 1]["DoiTuong_Id"] = entityKhachHang.Id;
            frm.WList.Rows[frm.WList.Rows.Count - 1]["MaDoiTuong"] = entityKhachHang.MaDoiTuong;
            frm.WList.Rows[frm.WList.Rows.Count - 1]["TenDoiTuong"] = entityKhachHang.Ten;
            frm.WList.Rows[frm.WList.Rows.Count - 1]["LoaiGhiChuThuChi_Id"] = 0;
            frm.WList.Rows[frm.WList.Rows.Count - 1]["ThamChieu_Id"] = "";
            frm.WList.Rows[frm.WList.Rows.Count - 1]["SoChungTuThamChieu"] = "";
            frm.WList.Rows[frm.WList.Rows.Count - 1]["NgayThamChieu"] = null;
            frm.WList.Rows[frm.WList.Rows.Count - 1]["ThamChieuConNo"] = 0;
            frm.WList.Rows[frm.WList.Rows.Count - 1]["SoTien"] = 0;
            frm.WList.Rows[frm.WList.Rows.Count - 1]["DienGiai"] = "";
            frm.BringToFront();
        }

        /// <summary>
        /// Same flow, starting a bank credit note (cmdAdd_BaoCo_Click) with the row typed as
        /// THU_CONGNO.
        /// </summary>
        private void mnuLapBC_Click(object sender, EventArgs e)
        {
            if (WList.Rows.Count == 1 || WList.Row == 0) return;
            int doituong_id = int.Parse(this.WList.Rows[this.WList.Row]["DoiTuong_Id"].ToString());
            DoiTuongService _DoiTuongService = new DoiTuongService();
            ServiceObjectRepsonse<DoiTuong> rResultDoiTuong = _DoiTuongService.GetKhachHangById(doituong_id);
            if (!CheckResultIsSuccess(rResultDoiTuong))
            {
                this.ShowWarning(rResultDoiTuong.Description);
                return;
            }

            DoiTuong entityKhachHang = rResultDoiTuong.ObjectValue;

            ThuChi.Frm_ChungTuQuy frm = new ThuChi.Frm_ChungTuQuy();
            frm.Show();
            frm.cmdAdd_BaoCo_Click(null, null);
            frm.cmdAddRow_Click(null, null);
            frm.WList.Rows[frm.WList.Rows.Count - 1]["LoaiThuChi_Id"] = LoaiChungTu.THU_CONGNO.ToString();
            frm.WList.Rows[frm.WList.Rows.Count - 1]["TenLoaiThuChi"] = "Thu tiền công nợ";
            frm.WList.Rows[frm.WList.Rows.Count - 1]["DoiTuong_Id"] = entityKhachHang.Id;
            frm.WList.Rows[frm.WList.Rows.Count - 1]["MaDoiTuong"] = entityKhachHang.MaDoiTuong;
            frm.WList.Rows[frm.WList.Rows.Count - 1]["TenDoiTuong"] = entityKhachHang.Ten;
            frm.WList.Rows[frm.WList.Rows.Count - 1]["LoaiGhiChuThuChi_Id"] = 0;
            frm.WList.Rows[frm.WList.Rows.Count - 1]["ThamChieu_Id"] = "";
            frm.WList.Rows[frm.WList.Rows.Count - 1]["SoChungTuThamChieu"] = "";
            frm.WList.Rows[frm.WList.Rows.Count - 1]["NgayThamChieu"] = null;
            frm.WList.Rows[frm.WList.Rows.Count - 1]["ThamChieuConNo"] = 0;
            frm.WList.Rows[frm.WList.Rows.Count - 1]["SoTien"] = 0;
            frm.WList.Rows[frm.WList.Rows.Count - 1]["DienGiai"] = "";
            frm.BringToFront();
        }

        /// <summary>
        /// Same flow, starting a bank debit note (cmdAdd_BaoNo_Click) with the row typed as
        /// CHI_CONGNO.
        /// </summary>
        private void mnuLapBN_Click(object sender, EventArgs e)
        {
            if (WList.Rows.Count == 1 || WList.Row == 0) return;
            int doituong_id = int.Parse(this.WList.Rows[this.WList.Row]["DoiTuong_Id"].ToString());
            DoiTuongService _DoiTuongService = new DoiTuongService();
            ServiceObjectRepsonse<DoiTuong> rResultDoiTuong = _DoiTuongService.GetKhachHangById(doituong_id);
            if (!CheckResultIsSuccess(rResultDoiTuong))
            {
                this.ShowWarning(rResultDoiTuong.Description);
                return;
            }

            DoiTuong entityKhachHang = rResultDoiTuong.ObjectValue;

            ThuChi.Frm_ChungTuQuy frm = new ThuChi.Frm_ChungTuQuy();
            frm.Show();
            frm.cmdAdd_BaoNo_Click(null, null);
            frm.cmdAddRow_Click(null, null);
            frm.WList.Rows[frm.WList.Rows.Count - 1]["LoaiThuChi_Id"] = LoaiChungTu.CHI_CONGNO.ToString();
            frm.WList.Rows[frm.WList.Rows.Count - 1]["TenLoaiThuChi"] = "Chi tiền công nợ";
            frm.WList.Rows[frm.WList.Rows.Count - 1]["DoiTuong_Id"] = entityKhachHang.Id;
            frm.WList.Rows[frm.WList.Rows.Count - 1]["MaDoiTuong"] = entityKhachHang.MaDoiTuong;
            frm.WList.Rows[frm.WList.Rows.Count - 1]["TenDoiTuong"] = entityKhachHang.Ten;
            frm.WList.Rows[frm.WList.Rows.Count - 1]["LoaiGhiChuThuChi_Id"] = 0;
            frm.WList.Rows[frm.WList.Rows.Count - 1]["ThamChieu_Id"] = "";
            frm.WList.Rows[frm.WList.Rows.Count - 1]["SoChungTuThamChieu"] = "";
            frm.WList.Rows[frm.WList.Rows.Count - 1]["NgayThamChieu"] = null;
            frm.WList.Rows[frm.WList.Rows.Count - 1]["ThamChieuConNo"] = 0;
            frm.WList.Rows[frm.WList.Rows.Count - 1]["SoTien"] = 0;
            frm.WList.Rows[frm.WList.Rows.Count - 1]["DienGiai"] = "";
            frm.BringToFront();
        }

        private void cmdPrintBaoCaoTongHop_Click(object sender, EventArgs e)
        {
            // An already open summary print form is closed and disposed so that only one exists.
            foreach (var f in Application.OpenForms)
            {
                if (f.GetType() == typeof(Frm_BaoCaoTongHopCongNoKhachHang))
                {
                    ((Form)f).Close();
                    ((Form)f).Dispose();
                    // The loop stops right away because closing the form changes
                    // Application.OpenForms while it is being enumerated.
                    break;
                }
            }

            Frm_BaoCaoTongHopCongNoKhachHang frm = new Frm_BaoCaoTongHopCongNoKhachHang();
            // The new form is shown before its filters are copied, so its Load handler has already
            // run when the branch and dates are set. The dates are copied as text in the pickers'
            // short format.
            frm.Show();
            frm.cboChiNhanh.SelectedValue = this.cboChiNhanh.SelectedValue;
            frm.txtTuNgay.Text = this.txtTuNgay.Text;
            frm.txtDenNgay.Text = this.txtDenNgay.Text;
            frm.BringToFront();
        }

        private void cboSapXep_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignored until a load has finished, so setting the default index during form load, or
            // a change while data loads, does not start a reload.
            if (!this.isLoaded) return;
            this.GetBaoCaoCongNoTongHop();
        }
    }
}
