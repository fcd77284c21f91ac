/*
 * Loads one stock issue and its lines when the form opens, provided the user may view it. The grid
 * is bound to dataSource, and ShowData refills that list together with XuatKhoModel, which every
 * later handler reads. Editing a cell runs WList_AfterEdit, which recomputes that line and the
 * total. Saving copies the header fields back into XuatKhoModel, rebuilds the lines as
 * XuatKhoChiTiet, sends them to UpdateXuatKho and reloads. Edit and delete both need a loaded
 * issue and the same branch and closed-period checks.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using WIN_PROJECT.Common.List;
using WIN_PROJECT.Document;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Models.Enum;
using WIN_PROJECT.Services;
using WIN_PROJECT.Untils;

namespace WIN_PROJECT.KhoHang
{
    /// <summary>
    /// A stock issue (phiếu xuất kho; a return to the supplier when LoaiXuat is 0) opened by
    /// cFrm_Guid, in edit mode when cFrm_Task is EDIT: its header and lines. The date, the
    /// description, and the lines' quantities issued, prices and notes can be changed and saved, or
    /// the issue deleted, through XuatKhoService.
    /// </summary>
    public partial class Frm_XuatKho : BaseForm
    {
        private readonly string cFrm_BaseMaChucNang = "XUAT_KHO";
        private readonly XuatKhoService _XuatKhoService;
        /// <summary>
        /// Set only by a successful ShowData; edit and delete return early while it is null.
        /// </summary>
        private XuatKho XuatKhoModel;
        /// <summary>
        /// ShowData clears and refills this same instance rather than replacing it, so the grid
        /// binding made in Load keeps pointing at the live list.
        /// </summary>
        private SortableBindingList<ViewXuatKhoChiTiet> dataSource = new SortableBindingList<ViewXuatKhoChiTiet>();
        private bool _EnableControl;

        public Frm_XuatKho()
        {
            InitializeComponent();
            _XuatKhoService = new XuatKhoService();
        }

        private void Frm_XuatKho_Load(object sender, EventArgs e)
        {
            // A caller-supplied function code wins; an empty one falls back to XUAT_KHO, and
            // GetQuyenNguoiDung reads the rights for that code.
            cFrm_MaChucNang = !string.IsNullOrEmpty(cFrm_MaChucNang) ? cFrm_MaChucNang : cFrm_BaseMaChucNang;
            GetQuyenNguoiDung();
            if (!isXem)
            {
                ShowWarning(GetLanguage(Common.Language.LangConfigType.KhongCoQuyenTruyCap));
                // Without view rights the form is disposed before the grid is bound or any data is
                // loaded.
                Dispose();
                return;
            }
            // Binding comes first because the columns looked up by name below only exist once the
            // bound item type has produced them.
            WList.DataSource = dataSource;
            foreach (string col in new[] { "Id", "NhapKho_Id", "NhapKhoChiTiet_Id", "KhoHang_Id", "HangHoa_Id", "DonViTinh_Id" }) WList.Cols[col].Visible = false;
            // Only these three columns can take input; the grid-wide AllowEditing switch in
            // EnableControl still decides whether any of them is editable.
            foreach (Column col in WList.Cols) col.AllowEditing = col.Name == "SoLuongXuat" || col.Name == "DonGia" || col.Name == "GhiChu";
            WList.Cols["TenHangHoa"].Width = 250;
            WList.Cols["TinhDonGiaTheoM2"].DataType = typeof(bool);
            WList.Cols["TinhDonGiaTheoM2"].Caption = "Đgiá/m2";
            // Sizes and quantities show up to three decimals, while money columns show whole
            // units.
            foreach (string col in new[] { "KhoIn", "ChieuDai", "SoM2", "SoLuongNhap", "SoLuongXuat" }) WList.Cols[col].Format = "###,###,##0.###";
            foreach (string col in new[] { "DonGia", "TienHang", "ThanhTien", "GiaVon", "TienVon" }) WList.Cols[col].Format = "###,###,##0";
            EnableControl = true;
            // A missing issue stops here, so an EDIT task never enters edit mode on an empty form.
            if (!ShowData()) return;
            // Going through the button handler applies the same branch and closed-period checks as
            // a manual click.
            if (cFrm_Task == FormTask.EDIT) cmdEdit_Click(sender, e);
        }

        /// <summary>
        /// True is view mode; false is edit mode, where only the date, the description and the
        /// editable line columns take input.
        /// </summary>
        private bool EnableControl
        {
            get { return _EnableControl; }
            set
            {
                _EnableControl = value;
                cmdEdit.Enabled = value && isSua;
                cmdDel.Enabled = value && isXoa;
                cmdRefresh.Enabled = cmdQuit.Enabled = value;
                cmdSave.Enabled = cmdUnSave.Enabled = !value;
                txtNgayChungTu.Enabled = !value;
                txtDienGiai.ReadOnly = value;
                WList.AllowEditing = !value;
            }
        }

        /// <summary>
        /// Loads the issue cFrm_Guid, its supplier and its lines; an issue that is not found
        /// leaves the form empty and returns false.
        /// </summary>
        private bool ShowData()
        {
            var result = _XuatKhoService.GetXuatKhoById(cFrm_Guid);
            var lines = _XuatKhoService.GetListXuatKhoChiTiet(cFrm_Guid);
            // Both the header and the line fetch must succeed; one failed call blocks the whole
            // load.
            if (!CheckResultIsSuccess(result) || !CheckResultIsSuccess(lines))
            {
                // Both services' messages are joined; when both are empty, the fixed not-found
                // text is shown instead.
                ShowWarning(string.IsNullOrEmpty(result.Description + lines.Description) ? "Chứng từ này không tồn tại!" : result.Description + lines.Description);
                return false;
            }
            XuatKhoModel = result.ObjectValue;
            // A missing supplier leaves the code and name boxes empty through the null-conditional
            // reads.
            var nhaCungCap = new DoiTuongService().GetNhaCungCapById(XuatKhoModel.DoiTuong_Id).ObjectValue;
            txtSoChungTu.Text = XuatKhoModel.SoChungTu;
            // An issue with no date shows the current time.
            txtNgayChungTu.Value = XuatKhoModel.NgayChungTu ?? DateTime.Now;
            txtMaDoiTuong.Text = nhaCungCap?.MaDoiTuong;
            txtTenDoiTuong.Text = nhaCungCap?.Ten;
            txtDienGiai.Text = XuatKhoModel.DienGiai;
            dataSource.Clear();
            foreach (var item in lines.ObjectValue) dataSource.Add(item);
            txtTongThanhTien.Value = dataSource.Sum(p => p.ThanhTien);
            return true;
        }

        /// <summary>
        /// The edited line is found by subtracting the grid's fixed header rows from e.Row, because
        /// dataSource has no header entries.
        /// </summary>
        private void WList_AfterEdit(object sender, RowColEventArgs e)
        {
            // A line's square metres are width x length x quantity; its amount is quantity x
            // price, or the price per m2 x the square metres rounded to whole units, as on a
            // delivery note; its cost is the cost price x the quantity out.
            var item = dataSource[e.Row - WList.Rows.Fixed];
            // With width 1.2, length 50 and quantity 3, SoM2 is 180; at 12,500 per m2 the amount
            // is 2,250,000.
            item.SoM2 = item.KhoIn * item.ChieuDai * item.SoLuongXuat;
            // Rounding is applied only on the per-m2 path, since quantity times price is not
            // rounded.
            item.TienHang = item.TinhDonGiaTheoM2 ? Math.Round(item.DonGia * item.SoM2, 0) : item.SoLuongXuat * item.DonGia;
            item.ThanhTien = item.TienHang;
            item.TienVon = item.GiaVon * item.SoLuongXuat;
            // Repaints the grid so the recomputed cells of the line become visible.
            WList.Refresh();
            txtTongThanhTien.Value = dataSource.Sum(p => p.ThanhTien);
        }

        private void cmdEdit_Click(object sender, EventArgs e)
        {
            // A null branch is checked as 0 and a null date as now; any failed check leaves the
            // form in view mode with no message from this method.
            if (XuatKhoModel == null || !CheckAllowChiNhanh(XuatKhoModel.ChiNhanh_Id ?? 0) || IsKhoaSo(XuatKhoModel.ChiNhanh_Id ?? 0, XuatKhoModel.NgayChungTu ?? DateTime.Now)) return;
            EnableControl = false;
            cFrm_Task = FormTask.EDIT;
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            XuatKhoModel.NgayChungTu = txtNgayChungTu.Value;
            XuatKhoModel.DienGiai = txtDienGiai.Text.Trim();
            // Header totals are always rebuilt as sums of the current lines, not taken from the
            // controls.
            XuatKhoModel.TienHang = dataSource.Sum(p => p.TienHang);
            XuatKhoModel.ThanhTien = dataSource.Sum(p => p.ThanhTien);
            XuatKhoModel.TienVon = dataSource.Sum(p => p.TienVon);
            XuatKhoModel.NgaySua = DateTime.Now;
            XuatKhoModel.NguoiSua_Id = currentNguoiDungId;
            // RowIndex follows the list order starting at 1, every line takes the header date, and
            // an existing Id is carried over so the service can match the line.
            var chiTiets = dataSource.Select((p, i) => new XuatKhoChiTiet
            {
                Id = p.Id, RowIndex = i + 1, NgayThang = txtNgayChungTu.Value, XuatKho_Id = XuatKhoModel.Id, ChiNhanh_Id = XuatKhoModel.ChiNhanh_Id,
                NhapKho_Id = p.NhapKho_Id, NhapKhoChiTiet_Id = p.NhapKhoChiTiet_Id,
                KhoHang_Id = p.KhoHang_Id, HangHoa_Id = p.HangHoa_Id, DonViTinh_Id = p.DonViTinh_Id, TinhDonGiaTheoM2 = p.TinhDonGiaTheoM2, HeSo = p.HeSo,
                KhoIn = p.KhoIn, ChieuDai = p.ChieuDai, SoLuongNhap = p.SoLuongNhap, SoLuongXuat = p.SoLuongXuat, DonGia = p.DonGia,
                TienHang = p.TienHang, ThanhTien = p.ThanhTien, GiaVon = p.GiaVon, TienVon = p.TienVon, GhiChu = p.GhiChu
            }).ToList();
            var result = _XuatKhoService.UpdateXuatKho(XuatKhoModel, chiTiets);
            // On failure the form stays in edit mode with the user's changes kept, so they can be
            // corrected and saved again.
            if (!CheckResultIsSuccess(result))
            {
                ShowWarning(result.Description);
                return;
            }
            EnableControl = true;
            cFrm_Task = FormTask.None;
            // Reloading from the service shows the stored values rather than the in-memory ones.
            ShowData();
        }

        private void cmdUnSave_Click(object sender, EventArgs e)
        {
            EnableControl = true;
            cFrm_Task = FormTask.None;
            // The reload throws away unsaved grid and header edits; XuatKhoModel is changed only
            // on save, so nothing leaks into it.
            ShowData();
        }

        private void cmdDel_Click(object sender, EventArgs e)
        {
            if (XuatKhoModel == null || !CheckAllowChiNhanh(XuatKhoModel.ChiNhanh_Id ?? 0) || IsKhoaSo(XuatKhoModel.ChiNhanh_Id ?? 0, XuatKhoModel.NgayChungTu ?? DateTime.Now)) return;
            // Runs the same guards as editing before asking the user to confirm.
            if (!ShowConfirm(GetLanguage(Common.Language.LangConfigType.ConfirmDelete))) return;
            var result = _XuatKhoService.DeleteXuatKho(XuatKhoModel);
            if (!CheckResultIsSuccess(result))
            {
                ShowWarning(result.Description);
                return;
            }
            // The form closes only after a successful delete.
            Dispose();
        }

        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            // Enabled only in view mode, so no edits can be lost here.
            ShowData();
        }

        private void cmdQuit_Click(object sender, EventArgs e)
        {
            Dispose();
        }
    }
}
