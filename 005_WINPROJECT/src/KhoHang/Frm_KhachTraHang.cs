/*
 * Edits a customer return document: a header (number, date, customer, staff, description) and a
 * grid of returned lines bound to dataSource. The form switches between view mode and edit mode
 * through EnableControl. cmdAdd and cmdEdit enter edit mode, and cmdSave and cmdUnSave leave it.
 * Lines come from Frm_ChonChatLieuTraLai and are priced by TinhTien; TinhTong updates the two
 * read-only totals after every change. On save, CheckValid runs first, then FillModel and
 * ChiTietList turn the form into a KhachTraHang and its KhachTraHangChiTiet rows for an insert or
 * update, and ShowData reloads what was stored. cFrm_Guid holds the return on screen, cFrm_OldGuid
 * the one to restore on cancel, and isLoaded stops the date picker from renumbering while code
 * fills the form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using WIN_PROJECT.Common.Language;
using WIN_PROJECT.Common.List;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Common.Sercuritys;
using WIN_PROJECT.Document;
using WIN_PROJECT.DoiTuongs;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Models.Enum;
using WIN_PROJECT.Services;
using WIN_PROJECT.Untils;

namespace WIN_PROJECT.KhoHang
{
    /// <summary>
    /// A customer return (phiếu khách trả hàng): lines of the customer's delivery notes taken back,
    /// chosen through Frm_ChonChatLieuTraLai. Saving lowers the customer's debt and adds the
    /// quantities to the delivered lines (KhachTraHangService). Opened from the menu on a new
    /// return, or on a saved one through cFrm_Guid.
    /// </summary>
    public partial class Frm_KhachTraHang : BaseForm
    {
        private readonly KhachTraHangService _KhachTraHangService;
        private readonly DoiTuongService _DoiTuongService;
        /// <summary>
        /// Null while a new return is being entered; ShowData sets it to the stored record, and
        /// cmdEdit, cmdDel and cmdPrint do nothing while it is null.
        /// </summary>
        private KhachTraHang KhachTraHangModel;
        /// <summary>
        /// Bound to WList. Grid row 0 is the header, so grid row r shows dataSource[r - 1];
        /// cmdDelRow and WList_AfterEdit rely on this offset.
        /// </summary>
        private SortableBindingList<ViewKhachTraHangChiTiet> dataSource = new SortableBindingList<ViewKhachTraHangChiTiet>();
        /// <summary>
        /// Backing value of EnableControl, read by txtNgayChungTu_ValueChanged to tell edit mode
        /// from view mode.
        /// </summary>
        private bool _EnableControl;

        /// <summary>
        /// Function code used for the rights lookup when the caller has not set cFrm_MaChucNang.
        /// </summary>
        private readonly string cFrm_BaseMaChucNang = "KHACH_TRA_HANG";

        public Frm_KhachTraHang()
        {
            InitializeComponent();
            _KhachTraHangService = new KhachTraHangService();
            _DoiTuongService = new DoiTuongService();
        }

        /// <summary>True is view mode, false is edit mode; add, edit and delete need their rights.</summary>
        private bool EnableControl
        {
            get { return _EnableControl; }
            set
            {
                _EnableControl = value;
                cmdAdd.Enabled = value && isThem;
                cmdEdit.Enabled = value && isSua;
                cmdDel.Enabled = value && isXoa;
                cmdRefresh.Enabled = value;
                cmdPrint.Enabled = value;
                cmdQuit.Enabled = value;
                cmdSave.Enabled = !value;
                cmdUnSave.Enabled = !value;
                txtSoChungTu.ReadOnly = value;
                txtNgayChungTu.Enabled = !value;
                txtDienGiai.ReadOnly = value;
                cmdRefreshSoCT.Enabled = !value && cFrm_Guid == Guid.Empty;
                // The customer is fixed once lines of their notes are on the return.
                cmdChonKH.Enabled = !value && dataSource.Count == 0;
                cmdAddRow.Enabled = !value;
                cmdDelRow.Enabled = !value;
                WList.AllowEditing = !value;
            }
        }

        private void Frm_KhachTraHang_Load(object sender, EventArgs e)
        {
            // The function code must be settled before GetQuyenNguoiDung runs, since the isXem,
            // isThem, isSua and isXoa checks below follow from it.
            cFrm_MaChucNang = !string.IsNullOrEmpty(cFrm_MaChucNang) ? cFrm_MaChucNang : cFrm_BaseMaChucNang;
            GetQuyenNguoiDung();
            if (!isXem)
            {
                ShowWarning(GetLanguage(LangConfigType.NOT_HAVE_ACCESS));
                Dispose();
                return;
            }
            // Replaces the list built by the field initializer and binds it. FormatGrid looks
            // columns up by name, and the grid only has them once it is bound, so FormatGrid must
            // come after this.
            dataSource = new SortableBindingList<ViewKhachTraHangChiTiet>();
            WList.DataSource = dataSource;
            FormatGrid();
            lblMaChiNhanh.Text = Session.currentChiNhanh.Ma;
            // The form starts in view mode. Whether the toolbar buttons are enabled also depends
            // on the rights read above.
            EnableControl = true;
            isLoaded = true;

            if (cFrm_Guid != Guid.Empty)
            {
                // If the requested return cannot be loaded, the form stays open in view mode with
                // empty fields, and any requested edit is skipped.
                if (!ShowData(cFrm_Guid)) return;
                if (cFrm_Task == FormTask.Edit) cmdEdit_Click(sender, e);
            }
            else if (cFrm_Task == FormTask.Add) cmdAdd_Click(sender, e);
        }

        private void FormatGrid()
        {
            // Key columns stay in the bound data for saving but are hidden. Of the visible
            // columns, the computed and copied ones are locked, so SoLuong, DonGia and GhiChu are
            // the only editable cells.
            foreach (string col in new[] { "Id", "GiaoHangChiTiet_Id", "GiaoHang_Id", "ChatLieu_Id" })
                WList.Cols[col].Visible = false;
            foreach (string col in new[] { "SoChungTuGiaoHang", "MaChatLieu", "TenChatLieu", "KhoIn", "ChieuDai", "TinhDonGiaTheoM2", "SoM2", "TienHang", "ThanhTien" })
                WList.Cols[col].AllowEditing = false;
            WList.Cols["SoChungTuGiaoHang"].Width = 120;
            WList.Cols["MaChatLieu"].Width = 80;
            WList.Cols["TenChatLieu"].Width = 250;
            foreach (string col in new[] { "KhoIn", "ChieuDai", "SoM2", "SoLuong" })
            {
                WList.Cols[col].Width = 70;
                WList.Cols[col].Format = "###,###,##0.###";
            }
            foreach (string col in new[] { "DonGia", "TienHang", "ThanhTien" })
            {
                WList.Cols[col].Width = 100;
                WList.Cols[col].Format = "###,###,##0";
            }
            WList.Cols["GhiChu"].Width = 200;
        }

        #region Toolbar

        /// <summary>"TH-" + yyMMdd + "-" + a five-digit sequence of that date; empty when the service fails.</summary>
        private string TaoSoChungTu()
        {
            // The service returns the highest sequence already used on this date. For example, 41
            // gives "0000042", whose last five characters make "TH-yyMMdd-00042".
            var srvr = _KhachTraHangService.SelectSoChungTuKhachTraHangMax(txtNgayChungTu.Value);
            if (!CheckResultIsSuccess(srvr)) return "";
            string strStt = "00000" + (srvr.ObjectValue + 1);
            return "TH-" + txtNgayChungTu.Value.ToString("yyMMdd") + "-" + strStt.Substring(strStt.Length - 5);
        }

        private void cmdAdd_Click(object sender, EventArgs e)
        {
            // Keeps the return that was on screen, so cmdUnSave can bring it back.
            if (cFrm_Guid != Guid.Empty) cFrm_OldGuid = cFrm_Guid;
            cFrm_Guid = Guid.Empty;
            KhachTraHangModel = null;
            // Held false while the fields are reset, so the date assignment below does not trigger
            // a second numbering through txtNgayChungTu_ValueChanged.
            isLoaded = false;
            ClearControls(panelInfo);
            dataSource.Clear();
            txtNgayChungTu.Value = DateTime.Now;
            txtSoChungTu.Text = TaoSoChungTu();
            txtMaNhanVien.Text = Session.currentNhanVien.MaDoiTuong.Trim();
            txtMaNhanVien.Tag = Session.currentNhanVien.Id;
            txtTenNhanVien.Text = Session.currentNhanVien.Ten.Trim();
            lblMaChiNhanh.Text = Session.currentChiNhanh.Ma;
            TinhTong();
            cFrm_Task = FormTask.Add;
            EnableControl = false;
            isLoaded = true;
            // The warning comes after the form is already in edit mode, so the user can type a
            // number or press cmdRefreshSoCT.
            if (txtSoChungTu.Text == "")
                ShowWarning("Có lỗi khi tạo mới số chứng từ, vui lòng kiểm tra lại hoặc liên hệ người quản trị");
        }

        private void cmdEdit_Click(object sender, EventArgs e)
        {
            if (cFrm_Guid == Guid.Empty || KhachTraHangModel == null) return;
            // Branch and lock checks use the saved record's own branch and date, not the current
            // session's.
            if (!CheckAllowChiNhanh(KhachTraHangModel.ChiNhanh_Id.Value)) return;
            if (IsKhoaSo(KhachTraHangModel.ChiNhanh_Id.Value, KhachTraHangModel.NgayChungTu.Value)) return;
            cFrm_OldGuid = cFrm_Guid;
            cFrm_Task = FormTask.Edit;
            EnableControl = false;
        }

        private bool CheckValid()
        {
            // Checks the date now in the picker against the current branch, so a changed date is
            // also checked before saving.
            if (IsKhoaSo(currentChiNhanhId, txtNgayChungTu.Value)) return false;
            if (txtSoChungTu.Text.Trim() == "")
            {
                ShowWarning("Chưa nhập số chứng từ. Vui lòng kiểm tra lại.");
                txtSoChungTu.Focus();
                return false;
            }
            if (txtMaKH.Tag == null)
            {
                ShowWarning("Chưa chọn khách hàng trả hàng. Vui lòng kiểm tra lại.");
                cmdChonKH.Focus();
                return false;
            }
            if (dataSource.Count == 0)
            {
                ShowWarning("Chưa chọn hàng trả lại. Vui lòng kiểm tra lại.");
                cmdAddRow.Focus();
                return false;
            }
            // Only the first line with a zero or negative quantity is reported; the user fixes
            // them one at a time.
            var zero = dataSource.FirstOrDefault(x => x.SoLuong <= 0);
            if (zero != null)
            {
                ShowWarning("Chất liệu [" + zero.TenChatLieu + "] phải có số lượng > 0.");
                return false;
            }
            return true;
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            if (!CheckValid()) return;
            // An empty cFrm_Guid means the return has never been stored, so it is inserted;
            // otherwise it is updated. On failure the form stays in edit mode with the user's
            // input kept.
            if (cFrm_Guid == Guid.Empty ? CreateNewData() : UpdateData())
            {
                cFrm_Task = FormTask.View;
                // Reloads from the service, so the screen shows the stored values rather than what
                // was typed.
                ShowData(cFrm_Guid);
                EnableControl = true;
            }
        }

        private void cmdUnSave_Click(object sender, EventArgs e)
        {
            isLoaded = false;
            ClearControls(panelInfo);
            dataSource.Clear();
            KhachTraHangModel = null;
            // After an edit, cFrm_OldGuid is the same return, which is reloaded. After adding from
            // an empty form it is Guid.Empty and the form stays blank.
            cFrm_Guid = cFrm_OldGuid;
            if (cFrm_Guid != Guid.Empty) ShowData(cFrm_Guid);
            TinhTong();
            cFrm_Task = FormTask.View;
            EnableControl = true;
            isLoaded = true;
        }

        private void cmdDel_Click(object sender, EventArgs e)
        {
            if (cFrm_Guid == Guid.Empty || KhachTraHangModel == null) return;
            if (!CheckAllowChiNhanh(KhachTraHangModel.ChiNhanh_Id.Value)) return;
            if (IsKhoaSo(KhachTraHangModel.ChiNhanh_Id.Value, KhachTraHangModel.NgayChungTu.Value)) return;
            if (!ShowConfirm(GetLanguage(LangConfigType.ConfirmDelete))) return;
            var srvr = _KhachTraHangService.DeleteKhachTraHang(KhachTraHangModel);
            if (!CheckResultIsSuccess(srvr))
            {
                ShowWarning(srvr.Description);
                return;
            }
            // Both ids are cleared so neither cmdUnSave nor cmdRefresh tries to load the deleted
            // return.
            cFrm_Guid = cFrm_OldGuid = Guid.Empty;
            KhachTraHangModel = null;
            ClearControls(panelInfo);
            dataSource.Clear();
            TinhTong();
            // Setting the property again re-enables cmdChonKH, because the line list is now empty.
            EnableControl = true;
        }

        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            if (cFrm_Guid != Guid.Empty) ShowData(cFrm_Guid);
        }

        private void cmdPrint_Click(object sender, EventArgs e)
        {
            if (cFrm_Guid == Guid.Empty || KhachTraHangModel == null) return;
            // Print data is fetched by id from the service, not taken from the grid. Printing is
            // only enabled in view mode, when the grid matches what is stored.
            var data = _KhachTraHangService.GetDataPhieuTraHang(cFrm_Guid);
            if (!CheckResultIsSuccess(data))
            {
                ShowWarning(data.Description);
                return;
            }
            Cursor = Cursors.WaitCursor;
            // The report is printed for the return's own branch.
            var response = new BaoCao.PrintReport().PrintPhieuTraHang(KhachTraHangModel.ChiNhanh_Id.Value, data.ObjectValue);
            Cursor = Cursors.Default;
            if (!CheckResultIsSuccess(response))
                ShowWarning(string.IsNullOrEmpty(response.Description) ? "Có lỗi xảy ra!" : response.Description);
        }

        private void cmdQuit_Click(object sender, EventArgs e)
        {
            Dispose();
        }

        private void cmdRefreshSoCT_Click(object sender, EventArgs e)
        {
            txtSoChungTu.Text = TaoSoChungTu();
        }

        private void txtNgayChungTu_ValueChanged(object sender, EventArgs e)
        {
            // A new return is numbered by its date; a saved one keeps its number.
            if (isLoaded && cFrm_Guid == Guid.Empty && !EnableControl)
                txtSoChungTu.Text = TaoSoChungTu();
        }

        private void cmdChonKH_Click(object sender, EventArgs e)
        {
            var frm = new Frm_ChonDoiTuong();
            frm.pLoaiDoiTuong = LoaiDoiTuong.KhachHang;
            if (frm.ShowDialog() != DialogResult.OK) return;
            // The Tag holds the customer Id as an int. CheckValid, cmdAddRow and FillModel cast or
            // test it, and a null Tag means no customer has been chosen.
            var kh = frm.pReturnValue as ViewKhachHang;
            txtMaKH.Text = kh.MaKhachHang.Trim();
            txtMaKH.Tag = kh.Id;
            txtTenKH.Text = kh.TenKhachHang.Trim();
        }

        #endregion

        #region Lines

        /// <summary>
        /// Adds the lines chosen in Frm_ChonChatLieuTraLai, from a delivery note of this customer,
        /// each for what is left of it to return; a delivered line already on the return is not
        /// added twice.
        /// </summary>
        private void cmdAddRow_Click(object sender, EventArgs e)
        {
            if (txtMaKH.Tag == null)
            {
                ShowWarning("Chưa chọn khách hàng trả hàng. Vui lòng kiểm tra lại.");
                cmdChonKH.Focus();
                return;
            }
            var frm = new Frm_ChonChatLieuTraLai();
            // The chooser is limited to notes of the selected customer through cFrm_KhachHangId.
            frm.frmCall = this;
            frm.cFrm_KhachHangId = (int)txtMaKH.Tag;
            frm.ShowDialog();
            if (frm.cFrm_ValueReturn == null) return;
            foreach (var item in frm.cFrm_ValueReturn)
            {
                // Duplicates are matched on the delivered line's Id, so the same delivered line
                // cannot be returned twice on one document.
                if (dataSource.Any(x => x.GiaoHangChiTiet_Id == item.Id)) continue;
                var ct = new ViewKhachTraHangChiTiet
                {
                    Id = Guid.NewGuid(),
                    GiaoHangChiTiet_Id = item.Id,
                    GiaoHang_Id = item.GiaoHang_Id,
                    SoChungTuGiaoHang = item.SoChungTuGiaoHang,
                    ChatLieu_Id = item.ChatLieu_Id,
                    MaChatLieu = item.MaChatLieu,
                    TenChatLieu = item.TenChatLieu,
                    KhoIn = item.KhoIn,
                    ChieuDai = item.ChieuDai,
                    TinhDonGiaTheoM2 = item.TinhDonGiaTheoM2,
                    SoLuong = item.SoLuong,
                    DonGia = item.DonGia,
                    GhiChu = item.GhiChu
                };
                // Priced before being added, so the grid never shows a line with empty SoM2 or
                // TienHang.
                TinhTien(ct);
                dataSource.Add(ct);
            }
            // Repeats the EnableControl rule for the customer button without changing the mode.
            cmdChonKH.Enabled = dataSource.Count == 0;
            TinhTong();
        }

        private void cmdDelRow_Click(object sender, EventArgs e)
        {
            // Rows.Count includes the header, so valid data rows run from 1 to Rows.Count - 1; a
            // header or missing selection does nothing.
            if (WList.Row < 1 || WList.Row >= WList.Rows.Count) return;
            dataSource.RemoveAt(WList.Row - 1);
            cmdChonKH.Enabled = dataSource.Count == 0;
            TinhTong();
        }

        /// <summary>
        /// The area is width × length × quantity; the amount is the unit price × the area for
        /// lines priced by the m2, else × the quantity, rounded to whole units. Returns bear no tax.
        /// </summary>
        private static void TinhTien(ViewKhachTraHangChiTiet ct)
        {
            // For example, KhoIn 1.2, ChieuDai 50 and SoLuong 3 give SoM2 180. At DonGia 10,000
            // that is 1,800,000 when priced by the m2, and 30,000 otherwise.
            ct.SoM2 = ct.KhoIn * ct.ChieuDai * ct.SoLuong;
            // Math.Round without a MidpointRounding argument rounds halves to even, so 12.5
            // becomes 12 and 13.5 becomes 14.
            ct.TienHang = Math.Round(ct.DonGia * (ct.TinhDonGiaTheoM2 ? ct.SoM2 : ct.SoLuong), 0);
            ct.ThanhTien = ct.TienHang;
        }

        private void WList_AfterEdit(object sender, RowColEventArgs e)
        {
            if (e.Row < 1) return;
            string col = WList.Cols[e.Col].Name;
            // Only quantity and price affect the amounts, so edits to GhiChu skip the
            // recalculation.
            if (col != "SoLuong" && col != "DonGia") return;
            var ct = dataSource[e.Row - 1];
            TinhTien(ct);
            // Raises a change for that position so the grid redraws the recalculated SoM2,
            // TienHang and ThanhTien cells.
            dataSource.ResetItem(e.Row - 1);
            TinhTong();
        }

        private void TinhTong()
        {
            // An empty list gives 0 for both totals.
            txtTongTienHang.Value = dataSource.Sum(x => x.TienHang);
            txtTongThanhTien.Value = dataSource.Sum(x => x.ThanhTien);
        }

        #endregion

        #region Data

        private bool ShowData(Guid Id)
        {
            try
            {
                var srvr = _KhachTraHangService.GetKhachTraHangById(Id);
                if (!CheckResultIsSuccess(srvr))
                {
                    ShowWarning("Không tìm thấy chứng từ này!");
                    return false;
                }
                // Held false so that setting the date does not renumber the loaded return.
                isLoaded = false;
                KhachTraHangModel = srvr.ObjectValue;
                cFrm_Guid = KhachTraHangModel.Id;
                txtSoChungTu.Text = KhachTraHangModel.SoChungTu;
                txtNgayChungTu.Value = KhachTraHangModel.NgayChungTu.Value;
                txtDienGiai.Text = KhachTraHangModel.DienGiai;
                // A missing customer or staff id is looked up as 0. When no record is found the
                // fields are blank and the Tag is null, and CheckValid then refuses to save until
                // a customer is chosen.
                var kh = _DoiTuongService.GetKhachHangById(KhachTraHangModel.KhachHang_Id ?? 0).ObjectValue;
                txtMaKH.Text = kh?.MaDoiTuong;
                txtMaKH.Tag = kh?.Id;
                txtTenKH.Text = kh?.Ten;
                var nv = _DoiTuongService.GetNhanVienById(KhachTraHangModel.NhanVien_Id ?? 0).ObjectValue;
                txtMaNhanVien.Text = nv?.MaDoiTuong;
                txtMaNhanVien.Tag = nv?.Id;
                txtTenNhanVien.Text = nv?.Ten;
                lblMaChiNhanh.Text = new ClientService().GetChiNhanhById(KhachTraHangModel.ChiNhanh_Id ?? 0).ObjectValue?.Ma;

                dataSource.Clear();
                var chiTiet = _KhachTraHangService.GetListKhachTraHangChiTiet(Id);
                // If the lines cannot be fetched, the header is still shown with an empty grid,
                // and the method still reports success.
                if (CheckResultIsSuccess(chiTiet))
                    foreach (var item in chiTiet.ObjectValue) dataSource.Add(item);
                TinhTong();
                isLoaded = true;
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Shared by insert and update. The totals are summed again from the lines rather than read
        /// from the total boxes. The cast of txtMaKH.Tag relies on CheckValid having passed.
        /// </summary>
        private void FillModel(KhachTraHang q)
        {
            q.SoChungTu = txtSoChungTu.Text.Trim();
            q.NgayChungTu = txtNgayChungTu.Value;
            q.KhachHang_Id = (int)txtMaKH.Tag;
            q.NhanVien_Id = txtMaNhanVien.Tag != null ? (int?)txtMaNhanVien.Tag : null;
            q.DienGiai = txtDienGiai.Text.Trim();
            q.TienHang = dataSource.Sum(x => x.TienHang);
            q.ThanhTien = dataSource.Sum(x => x.ThanhTien);
            q.NgaySua = DateTime.Now;
            q.NguoiSua_Id = currentNguoiDungId;
        }

        /// <summary>
        /// Each line takes the header's date, Id and branch, so FillModel must run before this.
        /// </summary>
        private List<KhachTraHangChiTiet> ChiTietList(KhachTraHang q)
        {
            return dataSource.Select(x => new KhachTraHangChiTiet
            {
                Id = x.Id,
                NgayThang = q.NgayChungTu,
                KhachTraHang_Id = q.Id,
                ChatLieu_Id = x.ChatLieu_Id,
                SoLuong = x.SoLuong,
                DonGia = x.DonGia,
                TienHang = x.TienHang,
                ThanhTien = x.ThanhTien,
                TinhDonGiaTheoM2 = x.TinhDonGiaTheoM2,
                SoM2 = x.SoM2,
                GiaoHangChiTiet_Id = x.GiaoHangChiTiet_Id,
                GiaoHang_Id = x.GiaoHang_Id,
                GhiChu = x.GhiChu,
                KhoIn = x.KhoIn,
                ChieuDai = x.ChieuDai,
                ChiNhanh_Id = q.ChiNhanh_Id
            }).ToList();
        }

        private bool CreateNewData()
        {
            try
            {
                // Creation fields and the branch are set only here; UpdateData keeps those already
                // on the loaded record.
                var q = new KhachTraHang { Id = Guid.NewGuid(), ChiNhanh_Id = currentChiNhanhId, NgayTao = DateTime.Now, NguoiTao_Id = currentNguoiDungId };
                FillModel(q);
                var srvr = _KhachTraHangService.InsertKhachTraHang(q, ChiTietList(q));
                if (!CheckResultIsSuccess(srvr))
                {
                    ShowWarning(srvr.Description);
                    return false;
                }
                // Takes the Id from the service's result, so the ShowData call in cmdSave loads
                // the stored return.
                cFrm_Guid = srvr.ObjectValue.Id;
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
                return false;
            }
            return true;
        }

        private bool UpdateData()
        {
            try
            {
                // Fills the loaded record in place. If the service refuses, the record keeps the
                // typed values until cmdUnSave or cmdRefresh reloads it.
                FillModel(KhachTraHangModel);
                var srvr = _KhachTraHangService.UpdateKhachTraHang(KhachTraHangModel, ChiTietList(KhachTraHangModel));
                if (!CheckResultIsSuccess(srvr))
                {
                    ShowWarning(srvr.Description);
                    return false;
                }
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
                return false;
            }
            return true;
        }

        #endregion
    }
}
