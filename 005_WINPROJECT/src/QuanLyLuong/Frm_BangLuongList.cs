/*
 * Shows a filterable list of payrolls in one grid, either as one row per payroll (summary) or one
 * row per payroll line (detail), and opens the payroll form to add, edit or view. On load the form
 * checks the user's rights for its function code, sets up the filters and calls GetListBangLuong.
 * That method queries the service for the chosen mode, binds the result, and calls the matching
 * grid formatter, which ends in TinhTong to refresh the four totals at the bottom. The isLoaded
 * flag is shared with the display-mode handler so that handler does not reload while a load is in
 * progress.
 */
using C1.Win.C1FlexGrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using WIN_PROJECT.Common;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Document;
using WIN_PROJECT.Models.Enum;
using WIN_PROJECT.Services;
using WIN_PROJECT.Untils;
using WIN_PROJECT.Common.List;

namespace WIN_PROJECT.QuanLyLuong
{
    public partial class Frm_BangLuongList : BaseForm
    {
        /// <summary>
        /// Function code used for the rights check when no code was set on the form beforehand.
        /// </summary>
        private readonly string cFrm_BaseMaChucNang = "BANG_LUONG";
        private readonly DoiTuongService _DoiTuongService;
        private readonly QuanLyLuongService _QuanLyLuongService;
        /// <summary>
        /// One bound list per display mode; each is replaced by a new sorted list on every
        /// successful load.
        /// </summary>
        BindingList<ViewBangLuong> dataSource = new SortableBindingList<ViewBangLuong>();
        BindingList<ViewBangLuongChiTietAll> dataSourceChiTiet = new SortableBindingList<ViewBangLuongChiTietAll>();
        public Frm_BangLuongList()
        {
            InitializeComponent();
            // KeyPreview lets the form receive key events before the focused control does.
            KeyPreview = true;
            _DoiTuongService = new DoiTuongService();
            _QuanLyLuongService = new QuanLyLuongService();
        }
        /// <summary>
        /// The function code is settled before GetQuyenNguoiDung so the rights are read for the
        /// right function. Without the view right the form warns and disposes itself; otherwise the
        /// toolbar buttons follow the add, edit and Excel rights.
        /// </summary>
        private void Frm_BangLuongList_Load(object sender, EventArgs e)
        {
            cFrm_MaChucNang = !string.IsNullOrEmpty(cFrm_MaChucNang) ? cFrm_MaChucNang : cFrm_BaseMaChucNang;
            GetQuyenNguoiDung();
            if (!isXem)
            {
                ShowWarning(GetLanguage(Common.Language.LangConfigType.KHONG_DUOC_PHEP));
                Dispose();
            }
            else
            {
                cmdAdd.Enabled = isThem;
                cmdEdit.Enabled = isSua;
                cmdExportExcel.Enabled = isXuatExcel;
                txtDenNgay.Value = DateTime.Now;
                // The start date defaults to the first of the current month.
                txtTuNgay.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                // The display-mode handler returns at once while isLoaded is false, so this
                // default selection only triggers a reload if isLoaded is already true.
                cboKieuHienThi.SelectedIndex = 0;
                // The branch combo must be filled before the list is loaded, because
                // GetListBangLuong reads its selection for the branch filter.
                BuildComboChiNhanhWithAll(cboChiNhanh);
                GetListBangLuong();
            }
        }
        /// <summary>
        /// Loads the grid for the current filters. Index 0 of the display-mode combo asks for
        /// summary rows, any other index asks for detail rows with an optional employee filter. On
        /// a failed service result it warns and returns, leaving the grid's previous data in place.
        /// Exceptions are shown as warnings, and isLoaded is set back to true on every path.
        /// </summary>
        private void GetListBangLuong()
        {
            // Kept false while loading so cboKieuHienThi_SelectedIndexChanged ignores changes made
            // in the meantime.
            isLoaded = false;
            try
            {
                var chiNhanhIds = this.GetValueComboChiNhanh(cboChiNhanh);
                if (cboKieuHienThi.SelectedIndex == 0)
                {
                    ServiceObjectRepsonse<List<ViewBangLuong>> res = _QuanLyLuongService.GetListBangLuong(chiNhanhIds, txtTuNgay.Value, txtDenNgay.Value);
                    if (!CheckResultIsSuccess(res))
                    {
                        ShowWarning(res.Description);
                        isLoaded = true;
                        return;
                    }
                    dataSource = new SortableBindingList<ViewBangLuong>(res.ObjectValue);
                    WList.DataSource = dataSource;
                    FormatGrid();
                }
                else
                {
                    // An employee id of 0 is sent when no employee is picked. The Tag holds the Id
                    // set by cmdChonNV_Click and is parsed back to int.
                    int nhanVienId = 0;
                    if (txtMaNV.Tag != null && txtMaNV.Tag.ToString().Trim() != "")
                        nhanVienId = int.Parse(txtMaNV.Tag.ToString().Trim());
                    ServiceObjectRepsonse<List<ViewBangLuongChiTietAll>> res = _QuanLyLuongService.GetListBangLuongChiTiet(chiNhanhIds, txtTuNgay.Value, txtDenNgay.Value,nhanVienId);
                    if (!CheckResultIsSuccess(res))
                    {
                        ShowWarning(res.Description);
                        isLoaded = true;
                        return;
                    }
                    dataSourceChiTiet = new SortableBindingList<ViewBangLuongChiTietAll>(res.ObjectValue);
                    WList.DataSource = dataSourceChiTiet;
                    FormatGridChiTiet();
                }
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
            }
            isLoaded = true;
        }
        /// <summary>
        /// Lays out the summary columns. The names must match the properties of ViewBangLuong,
        /// because the columns come from binding. "###,###,##0" shows whole numbers with group
        /// separators, so 1234567.6 is shown as 1,234,568. TinhTong runs last so the totals match
        /// the data just bound.
        /// </summary>
        void FormatGrid()
        {
            WList.Cols["Id"].Visible = false;
            WList.Cols["MaChiNhanh"].Width = 50;
            WList.Cols["SoChungTu"].Width = 120;
            WList.Cols["NgayChungTu"].Width = 100;
            WList.Cols["NgayChungTu"].Format = "dd/MM/yyyy";

            WList.Cols["TenNhanVien"].Width = 150;

            WList.Cols["SoNgayCongTieuChuan"].Width = 120;
            WList.Cols["SoNgayCongTieuChuan"].DataType = Type.GetType("System.Decimal");
            WList.Cols["SoNgayCongTieuChuan"].Format = "###,###,##0";

            WList.Cols["TongThuNhap"].Width = 100;
            WList.Cols["TongThuNhap"].DataType = Type.GetType("System.Decimal");
            WList.Cols["TongThuNhap"].Format = "###,###,##0";

            WList.Cols["TongTamUng"].Width = 100;
            WList.Cols["TongTamUng"].DataType = Type.GetType("System.Decimal");
            WList.Cols["TongTamUng"].Format = "###,###,##0";

            WList.Cols["TongThucLinh"].Width = 100;
            WList.Cols["TongThucLinh"].DataType = Type.GetType("System.Decimal");
            WList.Cols["TongThucLinh"].Format = "###,###,##0";

            WList.Cols["TongDaChiLuong"].Width = 100;
            WList.Cols["TongDaChiLuong"].DataType = Type.GetType("System.Decimal");
            WList.Cols["TongDaChiLuong"].Format = "###,###,##0";

            WList.Cols["ConNo"].Width = 100;
            WList.Cols["ConNo"].DataType = Type.GetType("System.Decimal");
            WList.Cols["ConNo"].Format = "###,###,##0";

            WList.Cols["DienGiai"].Width = 300;

            TinhTong();
        }
        /// <summary>
        /// Lays out the detail columns. The key columns BangLuong_Id, LineNo, Id and NhanVien_Id
        /// are hidden. Columns are marked editable or not one by one, and the names must match the
        /// properties of ViewBangLuongChiTietAll.
        /// </summary>
        void FormatGridChiTiet()
        {
            WList.Cols["BangLuong_Id"].Visible = false;
            WList.Cols["MaChiNhanh"].Width = 50;
            WList.Cols["SoChungTu"].Width = 120;
            WList.Cols["NgayChungTu"].Width = 100;
            WList.Cols["NgayChungTu"].Format = "dd/MM/yyyy";

            WList.Cols["LineNo"].Visible = false;
            WList.Cols["Id"].Visible = false;
            WList.Cols["NhanVien_Id"].Visible = false;

            WList.Cols["MaNhanVien"].Width = 100;
            WList.Cols["MaNhanVien"].AllowEditing = false;

            WList.Cols["TenNhanVien"].Width = 200;
            WList.Cols["TenNhanVien"].AllowEditing = false;

            WList.Cols["GhiChuGiamTru"].Width = 200;
            WList.Cols["GhiChuGiamTru"].AllowEditing = true;

            WList.Cols["LuongCoBan"].Width = 100;
            WList.Cols["LuongCoBan"].AllowEditing = true;
            WList.Cols["LuongCoBan"].DataType = Type.GetType("System.Decimal");
            WList.Cols["LuongCoBan"].Format = "###,###,##0";

            WList.Cols["PhuCap"].Width = 100;
            WList.Cols["PhuCap"].AllowEditing = true;
            WList.Cols["PhuCap"].DataType = Type.GetType("System.Decimal");
            WList.Cols["PhuCap"].Format = "###,###,##0";

            WList.Cols["TongLuong"].Width = 100;
            WList.Cols["TongLuong"].AllowEditing = false;
            WList.Cols["TongLuong"].DataType = Type.GetType("System.Decimal");
            WList.Cols["TongLuong"].Format = "###,###,##0";

            WList.Cols["SoNgayNghi"].Width = 100;
            WList.Cols["SoNgayNghi"].AllowEditing = true;
            // In C1FlexGrid, a ComboList of "..." gives the cell an ellipsis button instead of a
            // drop-down list.
            WList.Cols["SoNgayNghi"].ComboList = "...";
            WList.Cols["SoNgayNghi"].DataType = Type.GetType("System.Decimal");
            // One optional decimal: 2.5 days shows as "2.5" and 3 days shows as "3".
            WList.Cols["SoNgayNghi"].Format = "###,###,##0.#";

            WList.Cols["SoNgayNghiCoPhep"].Width = 100;
            WList.Cols["SoNgayNghiCoPhep"].AllowEditing = true;
            WList.Cols["SoNgayNghiCoPhep"].ComboList = "...";
            WList.Cols["SoNgayNghiCoPhep"].DataType = Type.GetType("System.Decimal");
            WList.Cols["SoNgayNghiCoPhep"].Format = "###,###,##0.#";

            WList.Cols["NgayCong"].Width = 100;
            WList.Cols["NgayCong"].AllowEditing = false;
            WList.Cols["NgayCong"].DataType = Type.GetType("System.Decimal");
            WList.Cols["NgayCong"].Format = "###,###,##0.#";

            WList.Cols["TienLuongThucTe"].Width = 100;
            WList.Cols["TienLuongThucTe"].AllowEditing = true;
            WList.Cols["TienLuongThucTe"].DataType = Type.GetType("System.Decimal");
            WList.Cols["TienLuongThucTe"].Format = "###,###,##0";

            WList.Cols["GiamTru"].Width = 100;
            WList.Cols["GiamTru"].AllowEditing = true;
            WList.Cols["GiamTru"].DataType = Type.GetType("System.Decimal");
            WList.Cols["GiamTru"].Format = "###,###,##0";

            WList.Cols["TongThuNhap"].Width = 100;
            WList.Cols["TongThuNhap"].AllowEditing = false;
            WList.Cols["TongThuNhap"].DataType = Type.GetType("System.Decimal");
            WList.Cols["TongThuNhap"].Format = "###,###,##0";

            WList.Cols["TamUng"].Width = 100;
            WList.Cols["TamUng"].AllowEditing = true;
            WList.Cols["TamUng"].ComboList = "...";
            WList.Cols["TamUng"].DataType = Type.GetType("System.Decimal");
            WList.Cols["TamUng"].Format = "###,###,##0";

            WList.Cols["PhuCapTangLuong"].Width = 100;
            WList.Cols["PhuCapTangLuong"].AllowEditing = true;
            WList.Cols["PhuCapTangLuong"].ComboList = "...";
            WList.Cols["PhuCapTangLuong"].DataType = Type.GetType("System.Decimal");
            WList.Cols["PhuCapTangLuong"].Format = "###,###,##0";

            WList.Cols["TongDoanhSo"].Width = 100;
            WList.Cols["TongDoanhSo"].AllowEditing = false;
            WList.Cols["TongDoanhSo"].DataType = Type.GetType("System.Decimal");
            WList.Cols["TongDoanhSo"].Format = "###,###,##0";

            WList.Cols["TyLeThuong"].Width = 100;
            WList.Cols["TyLeThuong"].AllowEditing = false;
            WList.Cols["TyLeThuong"].DataType = Type.GetType("System.Decimal");
            WList.Cols["TyLeThuong"].Format = "###,###,##0";

            WList.Cols["ThuongDoanhSo"].Width = 100;
            WList.Cols["ThuongDoanhSo"].AllowEditing = false;
            WList.Cols["ThuongDoanhSo"].DataType = Type.GetType("System.Decimal");
            WList.Cols["ThuongDoanhSo"].Format = "###,###,##0";

            WList.Cols["ThucLinh"].Width = 100;
            WList.Cols["ThucLinh"].AllowEditing = false;
            WList.Cols["ThucLinh"].DataType = Type.GetType("System.Decimal");
            WList.Cols["ThucLinh"].Format = "###,###,##0";

            WList.Cols["DaChiLuong"].Width = 100;
            WList.Cols["DaChiLuong"].AllowEditing = false;
            WList.Cols["DaChiLuong"].DataType = Type.GetType("System.Decimal");
            WList.Cols["DaChiLuong"].Format = "###,###,##0";
            TinhTong();
        }
        /// <summary>
        /// Fills the four read-only totals by summing grid columns. The column names depend on the
        /// mode: the summary uses the Tong* columns, while the detail uses TongThuNhap, TamUng,
        /// ThucLinh and DaChiLuong. Math.Round with 0 digits rounds halves to even by default, so
        /// 1234.5 becomes 1234 and 1235.5 becomes 1236.
        /// </summary>
        void TinhTong()
        {
            if (cboKieuHienThi.SelectedIndex == 0)
            {
                txtTongThuNhap.Value = Math.Round(SumColGrid(WList, "TongThuNhap"), 0);
                txtTongTamUng.Value = Math.Round(SumColGrid(WList, "TongTamUng"), 0);
                txtTongThucLinh.Value = Math.Round(SumColGrid(WList, "TongThucLinh"), 0);
                txtTongDaChiLuong.Value = Math.Round(SumColGrid(WList, "TongDaChiLuong"), 0);
            }
            else
            {
                txtTongThuNhap.Value = Math.Round(SumColGrid(WList, "TongThuNhap"), 0);
                txtTongTamUng.Value = Math.Round(SumColGrid(WList, "TamUng"), 0);
                txtTongThucLinh.Value = Math.Round(SumColGrid(WList, "ThucLinh"), 0);
                txtTongDaChiLuong.Value = Math.Round(SumColGrid(WList, "DaChiLuong"), 0);
            }
        }
        #region Toolbar Event
        /// <summary>
        /// Opens the payroll form modally in insert mode.
        /// </summary>
        private void cmdAdd_Click(object sender, EventArgs e)
        {
            Frm_BangLuong frm = new Frm_BangLuong();
            frm.cFrm_Task = FormTask.INSERT;
            frm.ShowDialog();
        }
        private void cmdEdit_Click(object sender, EventArgs e)
        {
            // Returns when the grid holds only its header row or the cursor sits on header row 0.
            if (WList.Rows.Count == 1 || WList.Row == 0) return;
            Frm_BangLuong frm = new Frm_BangLuong();
            // Summary rows carry the payroll key in Id, detail rows carry it in BangLuong_Id, so
            // editing from a detail line opens the whole payroll. Guid.Parse throws if the cell
            // text is not a GUID.
            frm.cFrm_Guid = Guid.Parse(WList.Rows[WList.Row][cboKieuHienThi.SelectedIndex == 0 ? "Id" : "BangLuong_Id"].ToString().Trim());
            frm.cFrm_Task = FormTask.UPDATE;
            frm.ShowDialog();
        }
        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            GetListBangLuong();
        }
        private void cmdQuit_Click(object sender, EventArgs e)
        {
            Dispose();
        }
        /// <summary>
        /// Opens the selected payroll read-only without blocking the list. If a Frm_BangLuong
        /// already shows the same Guid, that window is restored instead of opening a second one.
        /// </summary>
        private void WList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (WList.Rows.Count == 1 || WList.Row == 0) return;
            Guid Guid = Guid.Empty;
            if (cboKieuHienThi.SelectedIndex == 0)
            {
                Guid = Guid.Parse(WList.Rows[WList.Row]["Id"].ToString().Trim());
            }
            else
            {
                Guid = Guid.Parse(WList.Rows[WList.Row]["BangLuong_Id"].ToString().Trim());
            }
                foreach (Form frm in System.Windows.Forms.Application.OpenForms)
                {
                    // The exact type is compared, so forms of a type derived from Frm_BangLuong
                    // are skipped.
                    if (frm.GetType() != typeof(Frm_BangLuong)) continue;
                    Frm_BangLuong frmT = (Frm_BangLuong)frm;
                    if (frmT.cFrm_Guid == Guid)
                    {
                        Utilities.Restore(frmT);
                        return;
                    }
                }
                Frm_BangLuong frmBangLuong = new Frm_BangLuong();
                frmBangLuong.cFrm_Guid = Guid;
                frmBangLuong.cFrm_Task = FormTask.VIEW;
                frmBangLuong.Show();
                frmBangLuong.BringToFront();
        }
        /// <summary>
        /// Saves the grid to an .xls file, including the fixed header cells, and then opens it in
        /// Excel through COM interop. If Excel cannot start or the file cannot be written, the
        /// exception is shown as a warning.
        /// </summary>
        private void cmdExportExcel_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog fdlg = new SaveFileDialog();
                fdlg.Filter = "Excel Files|*.xls";
                fdlg.Title = "Save an Excel file";
                fdlg.ShowDialog();
                // If the dialog is cancelled, FileName stays empty and nothing is exported.
                if (fdlg.FileName != "")
                {
                    WList.SaveExcel(fdlg.FileName, "", FileFlags.IncludeFixedCells);

                    // OPEN XLS FILE
                    Microsoft.Office.Interop.Excel.Application excelApp = new Microsoft.Office.Interop.Excel.Application();
                    Microsoft.Office.Interop.Excel.Workbook wp = excelApp.Workbooks.Open(fdlg.FileName,
                         Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                         Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                         Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                    excelApp.Visible = true;
                }
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
            }
        }
        #endregion
        #region Event
        /// <summary>
        /// Opens the picker limited to employees, with branch selection allowed. On OK, the code
        /// and Id go into txtMaNV (the Id in its Tag, read by GetListBangLuong) and the name into
        /// txtTenNV.
        /// </summary>
        private void cmdChonNV_Click(object sender, EventArgs e)
        {
            DoiTuongs.Frm_ChonDoiTuong frm = new DoiTuongs.Frm_ChonDoiTuong();
            frm.pLoaiDoiTuong = LoaiDoiTuong.NHAN_VIEN;
            frm.IsAllowSelectChiNhanh = true;
            DialogResult r = frm.ShowDialog();
            if (r == DialogResult.OK)
            {
                ViewNhanVien data = frm.pReturnValue as ViewNhanVien;
                txtMaNV.Text = data.MaNhanVien.Trim();
                txtMaNV.Tag = data.Id;
                txtTenNV.Text = data.TenNhanVien.Trim();
            }
        }
        /// <summary>
        /// Clearing the Tag makes the next detail load use employee id 0.
        /// </summary>
        private void cmdXoaNV_Click(object sender, EventArgs e)
        {
            txtMaNV.Text = "";
            txtMaNV.Tag = null;
            txtTenNV.Text = "";
        }

        /// <summary>
        /// Does nothing while a load is running. Switching to summary clears and locks the employee
        /// filter, because the summary query takes no employee. Either way the list is then
        /// reloaded.
        /// </summary>
        private void cboKieuHienThi_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!isLoaded) return;
            if (cboKieuHienThi.SelectedIndex == 0)
            {
                txtMaNV.Text = "";
                txtMaNV.Tag = null;
                txtTenNV.Text = "";
                cmdChonNV.Enabled = false;
                cmdXoaNV.Enabled = false;
            }
            else
            {
                cmdChonNV.Enabled = true;
                cmdXoaNV.Enabled = true;
            }
            GetListBangLuong();
        }
        #endregion
    }
}
