/*
 * Lists slips filtered by branch, date range, an optional employee and the cboLoaiPhuCap type,
 * loading them through QuanLyLuongService into a sortable binding list bound to the WList grid. On
 * load the form checks the user's rights, fills both combos and then the list, in that order,
 * because the list query reads their selected values. The shared isLoaded flag stops
 * cboLoaiPhuCap's change handler from reloading while the combo is being bound. Editing and bulk
 * delete both first ask IsPhuCapTangLuongDaThamChieu whether a slip is in use. In the grid only
 * the Chon column can be edited, and it drives select all, unselect and bulk delete.
 */
using C1.Win.C1FlexGrid;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using WIN_PROJECT.Common.List;
using WIN_PROJECT.Document;
using WIN_PROJECT.Models;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Models.Enum;
using WIN_PROJECT.Services;
using WIN_PROJECT.Untils;
using Excel = Microsoft.Office.Interop.Excel;


namespace WIN_PROJECT.QuanLyLuong
{
    public partial class Frm_PhuCapTangCaList : BaseForm
    {
        private readonly DoiTuongService _DoiTuongService;
        private readonly QuanLyLuongService _QuanLyLuongService;
        /// <summary>
        /// Fallback function code, used when the caller has not set cFrm_MaChucNang before the form
        /// loads.
        /// </summary>
        readonly string cFrm_BaseMaChucNang = "PHU_CAP_TANG_CA";
        /// <summary>
        /// Replaced with a new list on every successful load, so the grid is rebound each time
        /// rather than updated in place.
        /// </summary>
        BindingList<ViewPhuCapTangLuong> dataSource = new SortableBindingList<ViewPhuCapTangLuong>();
        public Frm_PhuCapTangCaList()
        {
            InitializeComponent();
            // Lets the form see key presses before the focused control does.
            KeyPreview = true;
            _DoiTuongService = new DoiTuongService();
            _QuanLyLuongService = new QuanLyLuongService();
        }
        #region Events
        private void Frm_PhuCapTangCaList_Load(object sender, EventArgs e)
        {
            // This must run before GetQuyenNguoiDung, which fills the
            // isXem/isThem/isSua/isXoa/isXuatExcel flags for this function code.
            cFrm_MaChucNang = !string.IsNullOrEmpty(cFrm_MaChucNang) ? cFrm_MaChucNang : cFrm_BaseMaChucNang;
            GetQuyenNguoiDung();
            // Without view rights the form is disposed right away and no data is requested.
            if (isXem == false)
            {
                ShowWarning(GetLanguage(Common.Language.LangConfigType.NotPermission));
                Dispose();
                return;
            }
            cmdAdd.Enabled = isThem;
            cmdAddMulti.Enabled = isThem;
            cmdEdit.Enabled = isSua;
            cmdExportExcel.Enabled = isXuatExcel;
            // button1 is the bulk delete of checked rows, so it is gated by the delete right.
            button1.Enabled = isXoa;
            txtDenNgay.Value = DateTime.Now;
            // The start date defaults to the first of the current month.
            txtTuNgay.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            // The combos must be filled before GetListPhuCap, which reads both of them.
            BuildComboChiNhanhWithAll(cboChiNhanh);
            GetListLoaiPhuCap();
            GetListPhuCap();

        }
        /// <summary>
        /// Binds cboLoaiPhuCap to the service's list, showing Ten and using Id as the value.
        /// Setting DataSource can raise SelectedIndexChanged, so isLoaded is held false until
        /// binding ends. It is set back to true on each path: after a failed result and after an
        /// exception as well.
        /// </summary>
        void GetListLoaiPhuCap()
        {
            isLoaded = false;
            try
            {
                var vReSult = _QuanLyLuongService.GetListLoaiPhuCap();
                if (!CheckResultIsSuccess(vReSult))
                {
                    ShowWarning(vReSult.Description);
                    isLoaded = true;
                    return;
                }
                var vList = vReSult.ObjectValue;
                cboLoaiPhuCap.DataSource = vList;
                cboLoaiPhuCap.DisplayMember = "Ten";
                cboLoaiPhuCap.ValueMember = "Id";
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
            }
            isLoaded = true;

        }

        /// <summary>
        /// Queries the slips for the current filters, rebinds the grid and reformats it. When the
        /// query fails or throws, a warning is shown and the grid keeps its previous rows.
        /// </summary>
        void GetListPhuCap()
        {
            isLoaded = false;
            try
            {
                // 0 means no employee filter. After cmdChonNV, the Tag holds the chosen employee's
                // Id. After cmdXoaNV, the Tag is null, so 0 is sent.
                int pNhanVienId = 0;
                if (txtMaNV.Tag != null && txtMaNV.Tag.ToString().Trim() != "")
                    pNhanVienId = int.Parse(txtMaNV.Tag.ToString().Trim());
                var pChiNhanhIds = GetValueComboChiNhanh(cboChiNhanh);
                // If cboLoaiPhuCap has no selected value, this parse throws, and the catch below
                // shows the message instead of loading.
                var vResult = _QuanLyLuongService.GetListPhuCapTangLuong(pChiNhanhIds, txtTuNgay.Value, txtDenNgay.Value,
                    pNhanVienId,int.Parse(cboLoaiPhuCap.SelectedValue.ToString()));
                if (!CheckResultIsSuccess(vResult))
                {
                    ShowWarning(vResult.Description);
                    isLoaded = true;
                    return;
                }
                dataSource = new SortableBindingList<ViewPhuCapTangLuong>(vResult.ObjectValue);
                WList.DataSource = dataSource;
                // Rebinding regenerates the grid's columns, so widths, visibility and formats must
                // be applied again after every load.
                FormatGrid();
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
            }
            isLoaded = true;

        }
        /// <summary>
        /// Addresses columns by the property names of ViewPhuCapTangLuong, so renaming a property
        /// there means changing it here too. Only Chon is editable; the ids and the type id are
        /// hidden. It finishes by recomputing the total for the new rows.
        /// </summary>
        void FormatGrid()
        {
            WList.Cols["Chon"].Width = 40;
            WList.Cols["Chon"].AllowEditing = true;
            WList.Cols["Id"].Visible = false;
            WList.Cols["NhanVien_Id"].Visible = false;
            WList.Cols["LoaiPhuCap"].Visible = false;
            WList.Cols["HoTroTienAn"].Visible = false;
            WList.Cols["SoChungTu"].Width = 120;
            WList.Cols["MaChiNhanh"].Width = 50;
            WList.Cols["NgayChungTu"].Width = 120;
            WList.Cols["NgayChungTu"].Format = "dd/MM/yyyy";
            WList.Cols["MaNhanVien"].Width = 80;
            WList.Cols["TenNhanVien"].Width = 200;
            WList.Cols["TenLoaiPhuCap"].Width = 100;
            WList.Cols["SoTien"].Width = 120;
            WList.Cols["SoTien"].DataType = typeof(decimal);
            WList.Cols["SoTien"].Format = "###,###,##0";
            WList.Cols["Thu"].Width = 60;
            WList.Cols["GioVao"].Width = 60;
            WList.Cols["GioRa"].Width = 60;
           
            WList.Cols["CongHanhChinh"].Width = 60;
            WList.Cols["CongHanhChinh"].DataType = typeof(decimal);
            // "###,###,##0.#" shows at most one decimal, so 1234.5 shows as "1,234.5" and 8 as
            // "8". Money and minute columns below use no decimals, and hour columns use two.
            WList.Cols["CongHanhChinh"].Format = "###,###,##0.#";
            WList.Cols["CongHanhChinhChuNhat"].Width = 60;
            WList.Cols["CongHanhChinhChuNhat"].DataType = typeof(decimal);
            WList.Cols["CongHanhChinhChuNhat"].Format = "###,###,##0.#";
            WList.Cols["HeSoTangCa"].Width = 60;
            WList.Cols["HeSoTangCa"].DataType = typeof(decimal);
            WList.Cols["HeSoTangCa"].Format = "###,###,##0.#";
            WList.Cols["SoPhutTre"].Width = 80;
            WList.Cols["SoPhutTre"].DataType = typeof(decimal);
            WList.Cols["SoPhutTre"].Format = "###,###,##0";
            WList.Cols["SoPhutVeSom"].Width = 80;
            WList.Cols["SoPhutVeSom"].DataType = typeof(decimal);
            WList.Cols["SoPhutVeSom"].Format = "###,###,##0";
            WList.Cols["DonGiaTre"].Width = 120;
            WList.Cols["DonGiaTre"].DataType = typeof(decimal);
            WList.Cols["DonGiaTre"].Format = "###,###,##0";
            WList.Cols["TienTre"].Width = 120;
            WList.Cols["TienTre"].DataType = typeof(decimal);
            WList.Cols["TienTre"].Format = "###,###,##0";
            WList.Cols["SoGioTangCa"].Width = 120;
            WList.Cols["SoGioTangCa"].DataType = typeof(decimal);
            WList.Cols["SoGioTangCa"].Format = "###,###,##0.##";
            WList.Cols["SoGioTangCa"].Width = 120;
            WList.Cols["SoGioTangCa"].DataType = typeof(decimal);
            WList.Cols["SoGioTangCa"].Format = "###,###,##0.##";
            WList.Cols["SoGioTangCa2"].Width = 120;
            WList.Cols["SoGioTangCa2"].DataType = typeof(decimal);
            WList.Cols["SoGioTangCa2"].Format = "###,###,##0.##";
            WList.Cols["SoGioTangCa3"].Width = 120;
            WList.Cols["SoGioTangCa3"].DataType = typeof(decimal);
            WList.Cols["SoGioTangCa3"].Format = "###,###,##0.##";
            WList.Cols["TienAn"].Width = 120;
            WList.Cols["TienAn"].DataType = typeof(decimal);
            WList.Cols["TienAn"].Format = "###,###,##0";
            WList.Cols["DonGiaTangCa"].Width = 120;
            WList.Cols["DonGiaTangCa"].DataType = typeof(decimal);
            WList.Cols["DonGiaTangCa"].Format = "###,###,##0";
            WList.Cols["DonGiaTangCa2"].Width = 120;
            WList.Cols["DonGiaTangCa2"].DataType = typeof(decimal);
            WList.Cols["DonGiaTangCa2"].Format = "###,###,##0";
            WList.Cols["DonGiaTangCa3"].Width = 120;
            WList.Cols["DonGiaTangCa3"].DataType = typeof(decimal);
            WList.Cols["DonGiaTangCa3"].Format = "###,###,##0";
            WList.Cols["TienTangCa"].Width = 120;
            WList.Cols["TienTangCa"].DataType = typeof(decimal);
            WList.Cols["TienTangCa"].Format = "###,###,##0";
            WList.Cols["TienTangCa2"].Width = 120;
            WList.Cols["TienTangCa2"].DataType = typeof(decimal);
            WList.Cols["TienTangCa2"].Format = "###,###,##0";
            WList.Cols["TienTangCa3"].Width = 120;
            WList.Cols["TienTangCa3"].DataType = typeof(decimal);
            WList.Cols["TienTangCa3"].Format = "###,###,##0";
            
            
            WList.Cols["DienGiai"].Width = 300;
            TinhTong();
        }
        /// <summary>
        /// Puts the SoTien sum from the grid into the footer box, rounded to a whole number. For
        /// example, 150000.4 + 200000.3 = 350000.7 is shown as 350,001.
        /// </summary>
        void TinhTong()
        {
            txtTongTien.Value = Math.Round(SumColGrid(WList, "SoTien"), 0);
        }
        /// <summary>
        /// The dialog is modal and the list is not reloaded afterwards; new slips appear after
        /// Refresh.
        /// </summary>
        private void cmdAdd_Click(object sender, EventArgs e)
        {
            var frm = new Frm_PhuCapTangCa();
            frm.cFrm_Task = FormTask.ADD;
            frm.ShowDialog();
        }
        private void cmdEdit_Click(object sender, EventArgs e)
        {
            // Row 0 is the header, so a count of 1 means no data rows, and Row 0 means no data row
            // is selected.
            if (WList.Rows.Count == 1 || WList.Row == 0)
                return;
            // A slip linked to a payroll returns Success from this check and cannot be edited. The
            // button-triggered delete applies the same check.
            var pReSult = _QuanLyLuongService.IsPhuCapTangLuongDaThamChieu(Guid.Parse(WList.Rows[WList.Row]["Id"].ToString().Trim()));
            if (pReSult.StatusCode == WIN_PROJECT.Common.Response.ServiceResponseStatusCode.Success)
            {
                ShowWarning("Phiếu phụ cấp này không thể sửa vì đã được tham chiếu với bảng lương rồi, vui lòng kiểm tra lại.");
                return;
            }
            var frm = new Frm_PhuCapTangCa();
            // The selected row's Id tells the edit form which slip to load.
            frm.cFrm_Guid = Guid.Parse(WList.Rows[WList.Row]["Id"].ToString().Trim());
            frm.cFrm_Task = FormTask.EDIT;
            frm.ShowDialog();
        }
        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            GetListPhuCap();
        }
        private void cmdQuit_Click(object sender, EventArgs e)
        {
            Dispose();
        }
        /// <summary>
        /// Opens the slip read-only (FormTask.NONE) and modeless. If a Frm_PhuCapTangCa for the
        /// same Id is already open, it is restored instead of opening a second copy.
        /// </summary>
        private void WList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (WList.Rows.Count == 1 || WList.Row == 0)
                return;
            var id = Guid.Parse(WList.Rows[WList.Row]["Id"].ToString().Trim());
            foreach (Form frm in Application.OpenForms)
            {
                if (frm.GetType() != typeof(Frm_PhuCapTangCa))
                    continue;
                var frmd = (Frm_PhuCapTangCa)frm;
                if (frmd.cFrm_Guid == id)
                {
                    Utilities.Restore(frmd);
                    return;
                }
            }
            var f = new Frm_PhuCapTangCa();
            f.cFrm_Guid = id;
            f.cFrm_Task = FormTask.NONE;
            f.Show();
            f.BringToFront();
        }
        private void cmdExportExcel_Click(object sender, EventArgs e)
        {
            try
            {
                // If the dialog is cancelled, FileName stays empty and nothing is written.
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "Excel Files|*.xls";
                saveFileDialog.Title = "Save an Excel file";
                saveFileDialog.ShowDialog();
                if (saveFileDialog.FileName != "")
                {
                    // Writes the grid including its header row, then starts Excel through Interop
                    // to show the saved file.
                    WList.SaveExcel(saveFileDialog.FileName, "", FileFlags.IncludeFixedCells);
                    Excel.Application exc = new Excel.Application();
                    Excel.Workbook work = exc.Workbooks.Open(saveFileDialog.FileName);
                    exc.Visible = true;
                }
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// Clearing the Tag removes the employee filter; the grid changes only at the next load.
        /// </summary>
        private void cmdXoaNV_Click(object sender, EventArgs e)
        {
            txtMaNV.Text = "";
            txtMaNV.Tag = null;
            txtTenNV.Text = "";
        }

        private void cmdChonNV_Click(object sender, EventArgs e)
        {
            // The picker is limited to employees. The chosen employee's Id goes into txtMaNV.Tag,
            // where GetListPhuCap reads it.
            var frmChonDoiTruong = new DoiTuongs.Frm_ChonDoiTuong();
            frmChonDoiTruong.pLoaiDoiTuong = LoaiDoiTuong.NHANVIEN;
            frmChonDoiTruong.IsAllowSelectChiNhanh = true;
            var vRs = frmChonDoiTruong.ShowDialog();
            if (vRs == DialogResult.OK)
            {
                var vDoiTuong = frmChonDoiTruong.pReturnValue as ViewNhanVien;
                txtMaNV.Text = vDoiTuong.MaNhanVien.Trim();
                txtMaNV.Tag = vDoiTuong.Id;
                txtTenNV.Text = vDoiTuong.TenNhanVien.Trim();
            }
        }

        /// <summary>
        /// Collects options in a modal dialog, then opens the multi-add form with them as defaults.
        /// Default_ListNhanVien becomes "None", "All" or "SinhNhat" according to the checked radio
        /// button. It is left unset if none is checked.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            var frmAddMulti = new Frm_PhuCapTangCa_AddMultiOption();
            var vR = frmAddMulti.ShowDialog();
            if (vR == DialogResult.OK)
            {
                var f = new Frm_PhuCapTangCa_AddMulti();
                f.Default_LoaiPhuCapId = int.Parse(frmAddMulti.cboLoaiPhuCap.SelectedValue.ToString());
                if (frmAddMulti.radNone.Checked)
                    f.Default_ListNhanVien = "None";
                else if (frmAddMulti.radAll.Checked)
                {
                    f.Default_ListNhanVien = "All";
                    f.Default_GioiTinh = frmAddMulti.cboNamNu.SelectedIndex;
                }
                else if (frmAddMulti.radSinhNhat.Checked)
                {
                    f.Default_ListNhanVien = "SinhNhat";
                    f.Default_GioiTinh = frmAddMulti.cboNamNu.SelectedIndex;
                    // The combo index is zero-based, so the first entry gives month 1 and the
                    // twelfth gives 12.
                    f.Default_ThangSinhNhat = frmAddMulti.cboThang.SelectedIndex + 1;
                }
                f.Default_SoTien = frmAddMulti.txtSoTien.Value;
                f.Default_DienGiai = frmAddMulti.txtDienGiai.Text.Trim();
                f.ShowDialog();
            }
        }

        /// <summary>
        /// Changing the type reloads at once, while date, branch and employee changes wait for
        /// Refresh. The guard skips the events raised while GetListLoaiPhuCap binds the combo.
        /// </summary>
        private void cboLoaiPhuCap_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!isLoaded) return;
            GetListPhuCap();
        }

        private void cmdSelectAll_Click(object sender, EventArgs e)
        {
            // Starts at 1 to skip the header row. Only the Chon cell changes; the data itself is
            // not touched.
            for (int i = 1; i < WList.Rows.Count; i++)
            {
                WList[i, "Chon"] = true;
            }
        }

        private void cmdUnSelect_Click(object sender, EventArgs e)
        {
            for (int i = 1; i < WList.Rows.Count; i++)
            {
                WList[i, "Chon"] = false;
            }
        }

        /// <summary>
        /// Deletes each checked row one at a time, asking the service per Id. The list is reloaded
        /// once at the end, so deleted rows disappear and the total is recomputed.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (!ShowConfirm("Bạn có chắc muốn xóa các đã chọn ?"))
                return;
            for (int i = 1; i < WList.Rows.Count; i++)
            {
                if ((Boolean)WList[i, "Chon"] == true)
                {
                    try
                    {
                        var vId = 
                            Guid.Parse(WList[i, "Id"].ToString());
                        // Slips already referenced by a payroll come back as Success and are skipped
                        // without any message. The delete result is not checked, and an exception
                        // only skips its own row, so the remaining rows are still processed.
                        var vReSult = _QuanLyLuongService.IsPhuCapTangLuongDaThamChieu(vId);
                        if (vReSult.StatusCode == WIN_PROJECT.Common.Response.ServiceResponseStatusCode.Success)
                        {
                            continue;
                        }
                        var vReSult1 = _QuanLyLuongService.DeletePhuCapTangLuongById(vId);
                    }
                    catch
                    { }
                }
            }
            GetListPhuCap();
        }

        /// <summary>
        /// Cancels editing in every column except Chon, which keeps the grid read-only apart from
        /// the selection checkboxes.
        /// </summary>
        private void WList_BeforeEdit(object sender, RowColEventArgs e)
        {
            string colName = WList.Cols[e.Col].Name;
            if (colName != "Chon")
                e.Cancel = true;
        }

    }
}
