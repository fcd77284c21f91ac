/*
 * Fetches the delivery notes matching the branch, date range and optional customer filter, binds
 * them to the grid, then formats the columns and fills the two totals. Load checks the user's
 * rights, sets the default filter and does the first fetch. Picking or clearing a customer,
 * refreshing, and closing the add dialog all reload through GetListGiaoHang. The dataSource list
 * is replaced on every load and is what grid rows map back to.
 */
using System;
using System.Windows.Forms;
using WIN_PROJECT.Common.Language;
using WIN_PROJECT.Common.List;
using WIN_PROJECT.Document;
using WIN_PROJECT.DoiTuongs;
using WIN_PROJECT.Models.Enum;
using WIN_PROJECT.Services;
using WIN_PROJECT.Untils;

namespace WIN_PROJECT.KhoHang
{
    /// <summary>
    /// The delivery notes (phiếu giao hàng) of a period, by branch and customer. In VIEW a
    /// double-click opens the note; as a picker (cFrm_FormTask ADD, for the caller's customer
    /// cFrm_KhachHangId in the current branch) it hands the row back in cFrm_ValueReturn.
    /// </summary>
    public partial class Frm_GiaoHangList : BaseForm
    {
        private readonly GiaoHangService _GiaoHangService;
        private readonly DoiTuongService _DoiTuongService;
        /// <summary>
        /// Grid row r corresponds to dataSource[r - 1], because row 0 of the grid is its header.
        /// </summary>
        private SortableBindingList<ViewGiaoHang> dataSource = new SortableBindingList<ViewGiaoHang>();

        /// <summary>
        /// Used as the function code when the caller has not set cFrm_MaChucNang.
        /// </summary>
        private readonly string cFrm_BaseMaChucNang = "GIAO_HANG";

        /// <summary>A customer the list starts filtered on; 0 is none.</summary>
        public int cFrm_KhachHangId = 0;

        /// <summary>VIEW opens notes; ADD picks one into cFrm_ValueReturn.</summary>
        public FormTask cFrm_FormTask = FormTask.VIEW;

        /// <summary>The picked note; null unless one was double-clicked as a picker.</summary>
        public ViewGiaoHang cFrm_ValueReturn = null;

        public Frm_GiaoHangList()
        {
            InitializeComponent();
            _GiaoHangService = new GiaoHangService();
            _DoiTuongService = new DoiTuongService();
        }

        private void Frm_GiaoHangList_Load(object sender, EventArgs e)
        {
            // The function code is settled before GetQuyenNguoiDung is called.
            cFrm_MaChucNang = !string.IsNullOrEmpty(cFrm_MaChucNang) ? cFrm_MaChucNang : cFrm_BaseMaChucNang;
            GetQuyenNguoiDung();
            // Without the view right the form is disposed before any data is fetched.
            if (!isXem)
            {
                ShowWarning(GetLanguage(LangConfigType.Warning_CanNotUseFunction));
                Dispose();
                return;
            }
            // As a picker, the form cannot add or open notes; a double-click returns the row
            // instead.
            bool isPick = cFrm_FormTask == FormTask.ADD;
            cmdAdd.Enabled = isThem && !isPick;
            cmdEdit.Enabled = !isPick;

            txtDenNgay.Value = DateTime.Now;
            // The default range runs from the first of the current month to now, e.g. from the 1st
            // to the 17th when opened on the 17th.
            txtTuNgay.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            if (cFrm_KhachHangId != 0)
            {
                var kh = _DoiTuongService.GetKhachHangById(cFrm_KhachHangId);
                if (CheckResultIsSuccess(kh))
                {
                    txtMaKH.Text = kh.ObjectValue.MaDoiTuong.Trim();
                    // GetListGiaoHang filters on this Tag (the Id), not on the displayed code.
                    txtMaKH.Tag = kh.ObjectValue.Id;
                    txtTenKH.Text = kh.ObjectValue.Ten.Trim();
                }
            }
            BuildComboChiNhanhWithAll(cboChiNhanh);
            // A picker lists the current branch's notes of the caller's customer only.
            if (isPick)
            {
                Text = "CHỌN PHIẾU GIAO HÀNG";
                cboChiNhanh.SelectedValue = currentChiNhanhId;
                cboChiNhanh.Enabled = false;
                // The customer buttons stay usable only when the caller gave no customer to lock
                // the picker to.
                cmdChonKH.Enabled = cmdXoaKH.Enabled = cFrm_KhachHangId == 0;
            }
            GetListGiaoHang();
        }

        private void GetListGiaoHang()
        {
            isLoaded = false;
            try
            {
                // A null Tag means no customer is chosen and is passed on as 0.
                int khachHang = txtMaKH.Tag != null ? (int)txtMaKH.Tag : 0;
                var re = _GiaoHangService.GetListGiaoHang(GetValueComboChiNhanh(cboChiNhanh), txtTuNgay.Value, txtDenNgay.Value, khachHang);
                if (!CheckResultIsSuccess(re))
                {
                    ShowWarning(re.Description);
                    return;
                }
                // A fresh list is built from the result. FormatGrid runs after binding because the
                // grid's columns only exist once the data source is set.
                dataSource = new SortableBindingList<ViewGiaoHang>(re.ObjectValue);
                WList.DataSource = dataSource;
                FormatGrid();
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
            }
            isLoaded = true;
        }

        private void FormatGrid()
        {
            // Key and phone columns are hidden but stay in the bound rows.
            foreach (string col in new[] { "Id", "KhachHangId", "ChiNhanhId", "DienThoai", "DienThoai2" })
                WList.Cols[col].Visible = false;
            WList.Cols["MaChiNhanh"].Width = 50;
            WList.Cols["IsSendSMS"].Width = 50;
            WList.Cols["SoChungTu"].Width = 120;
            WList.Cols["NgayChungTu"].Width = 100;
            WList.Cols["NgayChungTu"].Format = "dd/MM/yyyy";
            WList.Cols["TenKhachHang"].Width = 220;
            WList.Cols["TenNhanVien"].Width = 150;
            foreach (string col in new[] { "TienHang", "TienThue", "ThanhTien", "DaTraHang", "DaThanhToan", "ConNo", "TienHoaHong", "TienHoaHongDaChi" })
            {
                WList.Cols[col].Width = 90;
                WList.Cols[col].Format = "###,###,##0";
            }
            foreach (string col in new[] { "ThoiGianXacNhanXuatHoaDon", "ThoiGianXacNhanGiaoHang" })
                WList.Cols[col].Format = "dd/MM/yyyy HH:mm";
            WList.Cols["HanThanhToan"].Format = "dd/MM/yyyy";
            WList.Cols["DienGiai"].Width = 250;
            // The first three columns stay in view while scrolling sideways.
            WList.Cols.Frozen = 3;
            // The totals are summed over the grid's ThanhTien and ConNo columns after each load.
            txtTongThanhTien.Value = SumColGrid(WList, "ThanhTien");
            txtTongConNo.Value = SumColGrid(WList, "ConNo");
        }

        /// <summary>
        /// The new note is entered in a modal dialog, and the list is reloaded once it closes.
        /// </summary>
        private void cmdAdd_Click(object sender, EventArgs e)
        {
            var frm = new Frm_GiaoHang();
            frm.cFrm_Task = FormTask.ADD;
            frm.ShowDialog();
            GetListGiaoHang();
        }

        private void cmdEdit_Click(object sender, EventArgs e)
        {
            // A count of 1 means only the header row is present; Row < 1 means no data row is
            // selected.
            if (WList.Rows.Count == 1 || WList.Row < 1) return;
            Guid id = dataSource[WList.Row - 1].Id;
            // A note that is already open is brought forward rather than opened twice.
            foreach (Form frm in Application.OpenForms)
            {
                // Open windows are matched on the note's Guid.
                if (frm is Frm_GiaoHang f && f.cFrm_Guid == id) { Utilities.Restore(f); return; }
            }
            var frmChildren = new Frm_GiaoHang();
            frmChildren.cFrm_Guid = id;
            frmChildren.cFrm_Task = FormTask.VIEW;
            // The note opens non-modally, so several notes can be open beside this list.
            frmChildren.Show();
            frmChildren.BringToFront();
        }

        private void WList_DoubleClick(object sender, EventArgs e)
        {
            if (WList.Rows.Count == 1 || WList.Row < 1) return;
            if (cFrm_FormTask == FormTask.ADD)
            {
                // The picked row is left in cFrm_ValueReturn for the caller to read after the form
                // closes.
                cFrm_ValueReturn = dataSource[WList.Row - 1];
                Close();
            }
            else cmdEdit_Click(sender, e);
        }

        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            GetListGiaoHang();
        }

        private void cmdQuit_Click(object sender, EventArgs e)
        {
            // Quitting a picker leaves cFrm_ValueReturn null.
            Dispose();
        }

        private void cmdChonKH_Click(object sender, EventArgs e)
        {
            var frm = new Frm_ChonDoiTuong();
            frm.pLoaiDoiTuong = LoaiDoiTuong.KhachHang;
            if (frm.ShowDialog() != DialogResult.OK) return;
            // The chosen customer's Id goes into txtMaKH.Tag, which becomes the filter on the
            // reload below.
            var kh = frm.pReturnValue as ViewKhachHang;
            txtMaKH.Text = kh.MaKhachHang.Trim();
            txtMaKH.Tag = kh.Id;
            txtTenKH.Text = kh.TenKhachHang.Trim();
            GetListGiaoHang();
        }

        private void cmdXoaKH_Click(object sender, EventArgs e)
        {
            txtMaKH.Text = "";
            // Clearing the Tag removes the customer filter for the reload.
            txtMaKH.Tag = null;
            txtTenKH.Text = "";
            GetListGiaoHang();
        }
    }
}
