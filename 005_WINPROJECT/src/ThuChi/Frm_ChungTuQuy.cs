/*
 * Shows, edits, saves, deletes and prints one cash or bank voucher, with its lines held in
 * dataSource and shown in WList. Load checks the view right, fills the bank and note combos, binds
 * the grid, and then either loads a saved voucher with ShowData or starts a new one with ThemMoi.
 * EnableControl switches the whole form between view mode and edit mode. Lines come from typing in
 * the grid or from the party and document pickers. Save recomputes the total, validates, then
 * inserts or updates the header and lines through ChungTuQuyService and reloads from the service.
 * cFrm_Guid is the voucher on screen, cFrm_OldGuid is the one Không lưu returns to, and isLoaded
 * keeps date changes from renumbering while the form fills itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using WIN_PROJECT.Common.List;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Common.Sercuritys;
using WIN_PROJECT.Document;
using WIN_PROJECT.KhoHang;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Models.Enum;
using WIN_PROJECT.QuanLyLuong;
using WIN_PROJECT.Services;
using WIN_PROJECT.Untils;

namespace WIN_PROJECT.ThuChi
{
    /// <summary>
    /// The cash and bank voucher (chứng từ quỹ): Phiếu thu, Phiếu chi, Báo có, Báo nợ, the values
    /// of LoaiCTQ stored in LoaiChungTuQuy. Each line pays or collects an amount for one party,
    /// optionally against a document (ThamChieu_Id): a delivery note, a goods receipt, a payroll
    /// or an advance line, which ChungTuQuyService settles when the voucher is saved. Callers open
    /// a saved voucher through cFrm_Guid and cFrm_Task, or start a new one through the public
    /// cmdAdd_* handlers and write the lines into WList themselves. Printed through PrintReport.
    /// </summary>
    public partial class Frm_ChungTuQuy : BaseForm
    {
        private readonly ChungTuQuyService _ChungTuQuyService;
        private readonly DoiTuongService _DoiTuongService;
        private readonly LookupService _LookupService;
        private readonly QuanLyLuongService _QuanLyLuongService;

        /// <summary>
        /// The voucher as last loaded from the service. It is null while nothing saved is on
        /// screen, and edit, delete and print do nothing then.
        /// </summary>
        private ChungTuQuy ChungTuQuyModel;
        /// <summary>
        /// The kind on screen. It picks the title, the line types offered, the number prefix, the
        /// print layout and whether a bank is required.
        /// </summary>
        private LoaiCTQ _LoaiCTQ = LoaiCTQ.PhieuThu;
        /// <summary>
        /// Bound to WList, so the grid's column names are this view's property names, and grid row
        /// i maps to item i minus the fixed rows.
        /// </summary>
        private SortableBindingList<ViewChungTuQuyChiTiet> dataSource = new SortableBindingList<ViewChungTuQuyChiTiet>();
        /// <summary>
        /// Line types of the current kind only. It is replaced on every SetLoaiCTQ, and AfterEdit
        /// looks names up in it.
        /// </summary>
        private List<LoaiThuChi> listLoaiThuChi = new List<LoaiThuChi>();
        private List<LoaiGhiChuThuChi> listLoaiGhiChuThuChi = new List<LoaiGhiChuThuChi>();
        /// <summary>
        /// Backing field for EnableControl. True means view mode.
        /// </summary>
        private bool _EnableControl;

        private readonly string cFrm_BaseMaChucNang = "CHUNG_TU_QUY";

        /// <summary>When set, the form opens on a new voucher of this kind.</summary>
        public LoaiCTQ? cfrm_LoaiCTQForAdd = null;

        /// <summary>With cfrm_LoaiCTQForAdd: the advance whose unpaid lines become the new voucher's lines.</summary>
        public Guid cfrm_TamUngForAdd_Guid = Guid.Empty;

        public Frm_ChungTuQuy()
        {
            InitializeComponent();
            // Services are created here so that Load and every handler can use them.
            _ChungTuQuyService = new ChungTuQuyService();
            _DoiTuongService = new DoiTuongService();
            _LookupService = new LookupService();
            _QuanLyLuongService = new QuanLyLuongService();
        }

        /// <summary>
        /// True is view mode, false is edit mode. Add, edit and delete also need their rights.
        /// </summary>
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
                // Bank choice is open only while editing a credit or debit note. CheckValid and
                // FillModel both read this Enabled state, so it also decides whether a bank is
                // required and whether one is saved.
                cboNganHang.Enabled = !value && (_LoaiCTQ == LoaiCTQ.BaoCo || _LoaiCTQ == LoaiCTQ.BaoNo);
                txtNguoiDaiDien.ReadOnly = value;
                txtDiaChi.ReadOnly = value;
                txtDienGiai.ReadOnly = value;
                txtChungTuDinhKem.ReadOnly = value;
                // A saved voucher keeps its number, so regenerating it is offered only for a new
                // one.
                cmdRefreshSoCT.Enabled = !value && cFrm_Guid == Guid.Empty;
                cmdAddRow.Enabled = !value;
                cmdDelRow.Enabled = !value;
                // Grid cells are editable only in edit mode. CellButtonClick checks the same flag
                // before it opens a picker.
                WList.AllowEditing = !value;
            }
        }

        private void Frm_ChungTuQuy_Load(object sender, EventArgs e)
        {
            // Falls back to the form's own function code when the caller set none. The rights read
            // next depend on it.
            cFrm_MaChucNang = !string.IsNullOrEmpty(cFrm_MaChucNang) ? cFrm_MaChucNang : cFrm_BaseMaChucNang;
            GetQuyenNguoiDung();
            if (!isXem)
            {
                ShowWarning(GetLanguage(Common.Language.LangConfigType.NOT_HAVE_ACCESS));
                // Without the view right, the form is disposed before anything is loaded.
                Dispose();
                return;
            }

            // isLoaded stays false while the controls are filled, so that a date change here does
            // not call TaoSoChungTu.
            isLoaded = false;
            var nganHang = _DoiTuongService.GetListNganHang();
            cboNganHang.DataSource = CheckResultIsSuccess(nganHang) ? nganHang.ObjectValue : new List<DoiTuong>();
            cboNganHang.DisplayMember = "Ten";
            cboNganHang.ValueMember = "Id";
            // Starts with no bank chosen. ShowData or the user selects one later.
            cboNganHang.SelectedIndex = -1;

            var ghiChu = _LookupService.GetListLoaiGhiChuThuChi();
            listLoaiGhiChuThuChi = CheckResultIsSuccess(ghiChu) ? ghiChu.ObjectValue : new List<LoaiGhiChuThuChi>();
            cboLoaiGhiChuThuChi.DataSource = listLoaiGhiChuThuChi;
            cboLoaiGhiChuThuChi.DisplayMember = "Ten";
            cboLoaiGhiChuThuChi.ValueMember = "Id";

            dataSource = new SortableBindingList<ViewChungTuQuyChiTiet>();
            WList.DataSource = dataSource;
            FormatGrid();
            // Loads the line types for the default kind, so that the grid's type editor has a list
            // before any voucher is shown.
            SetLoaiCTQ(_LoaiCTQ);
            txtTongTien.Value = 0;
            lblMaChiNhanh.Text = Session.currentChiNhanh.Ma;
            EnableControl = true;
            isLoaded = true;

            if (cFrm_Guid != Guid.Empty)
            {
                // If the voucher cannot be loaded, the form stays empty in view mode and never
                // enters edit mode.
                if (!ShowData(cFrm_Guid)) return;
                if (cFrm_Task == FormTask.Edit) cmdEdit_Click(sender, e);
            }
            else if (cfrm_LoaiCTQForAdd.HasValue)
            {
                // ThemMoi must run first: it sets the kind, whose type list ThemDongTamUng
                // searches for CHI_TAMUNG, and it clears dataSource, which would otherwise drop
                // the advance lines.
                ThemMoi(cfrm_LoaiCTQForAdd.Value);
                if (cfrm_TamUngForAdd_Guid != Guid.Empty) ThemDongTamUng(cfrm_TamUngForAdd_Guid);
            }
        }

        private void FormatGrid()
        {
            // The key columns stay in the bound rows for saving but are hidden from the user.
            foreach (string col in new[] { "Id", "ChungTuQuy_Id", "LoaiThuChi_Id", "DoiTuong_Id", "ThamChieu_Id", "LoaiGhiChuThuChi_Id" })
                WList.Cols[col].Visible = false;

            WList.Cols["TenLoaiThuChi"].Width = 150;
            // The hidden combo is the cell's editor; AfterEdit turns the chosen name into its Id.
            WList.Cols["TenLoaiThuChi"].Editor = cboLoaiThuChi;

            WList.Cols["MaDoiTuong"].Width = 90;
            // The ellipsis picks the party, of the kind the line's type pays or collects.
            WList.Cols["MaDoiTuong"].ComboList = "...";
            WList.Cols["TenDoiTuong"].Width = 200;
            WList.Cols["TenDoiTuong"].AllowEditing = false;

            WList.Cols["SoChungTuThamChieu"].Width = 130;
            // The ellipsis picks the documents this line settles, for the types that have them.
            WList.Cols["SoChungTuThamChieu"].ComboList = "...";
            WList.Cols["NgayThamChieu"].Width = 90;
            WList.Cols["NgayThamChieu"].Format = "dd/MM/yyyy";
            WList.Cols["NgayThamChieu"].AllowEditing = false;
            WList.Cols["ThamChieuConNo"].Width = 100;
            WList.Cols["ThamChieuConNo"].Format = "###,###,##0";
            WList.Cols["ThamChieuConNo"].AllowEditing = false;

            WList.Cols["SoTien"].Width = 110;
            WList.Cols["SoTien"].Format = "###,###,##0";

            WList.Cols["TenLoaiGhiChuThuChi"].Width = 120;
            // As with the line type, the note combo writes a name, which AfterEdit turns into
            // LoaiGhiChuThuChi_Id.
            WList.Cols["TenLoaiGhiChuThuChi"].Editor = cboLoaiGhiChuThuChi;
            WList.Cols["DienGiai"].Width = 250;
        }

        /// <summary>
        /// Sets the kind of voucher: its title, whether it names a bank, and the line types it
        /// offers (THU_* for receipts and credit notes, CHI_* for payments and debit notes).
        /// </summary>
        private void SetLoaiCTQ(LoaiCTQ loai)
        {
            _LoaiCTQ = loai;
            switch (loai)
            {
                case LoaiCTQ.PhieuChi: Text = "PHIẾU CHI"; break;
                case LoaiCTQ.BaoCo: Text = "BÁO CÓ NGÂN HÀNG"; break;
                case LoaiCTQ.BaoNo: Text = "BÁO NỢ NGÂN HÀNG"; break;
                default: Text = "PHIẾU THU"; break;
            }
            bool isThu = loai == LoaiCTQ.PhieuThu || loai == LoaiCTQ.BaoCo;
            // Receipts and credit notes both bring money in, so they share the THU list; payments
            // and debit notes share the CHI list.
            var loaiThuChi = _ChungTuQuyService.GetListLoaiThuChi(isThu ? "THU" : "CHI");
            listLoaiThuChi = CheckResultIsSuccess(loaiThuChi) ? loaiThuChi.ObjectValue : new List<LoaiThuChi>();
            // Lines already in the grid keep their LoaiThuChi_Id even when the new list does not
            // hold it.
            cboLoaiThuChi.DataSource = listLoaiThuChi;
            cboLoaiThuChi.DisplayMember = "Ten";
            cboLoaiThuChi.ValueMember = "Id";
        }

        #region Toolbar: cmdAdd_*, cmdEdit, cmdSave, cmdUnSave, cmdDel, cmdRefresh, cmdPrint, cmdQuit

        /// <summary>
        /// "PT-", "PC-", "BC-" or "BN-" + yyMMdd + "-" + a five-digit sequence one past the highest
        /// of that kind on that date. Empty when the service fails.
        /// </summary>
        private string TaoSoChungTu()
        {
            // The kind's numeric value indexes this array, so the order must follow LoaiCTQ's
            // numbering.
            string[] prefix = { "PT-", "PC-", "BC-", "BN-" };
            var srvr = _ChungTuQuyService.SelectSoChungTuQuyMax(txtNgayChungTu.Value, (int)_LoaiCTQ);
            if (!CheckResultIsSuccess(srvr)) return "";
            // Pads by prefixing five zeros and keeping the last five digits. For example, a
            // highest number of 41 gives "0000042", cut to "00042", so the result is "PT-" plus
            // the date plus "-00042". A sequence past 99999 keeps only its last five digits.
            string strStt = "00000" + (srvr.ObjectValue + 1);
            return prefix[(int)_LoaiCTQ] + txtNgayChungTu.Value.ToString("yyMMdd") + "-" + strStt.Substring(strStt.Length - 5);
        }

        public void cmdAdd_PhieuThu_Click(object sender, EventArgs e) { ThemMoi(LoaiCTQ.PhieuThu); }

        public void cmdAdd_PhieuChi_Click(object sender, EventArgs e) { ThemMoi(LoaiCTQ.PhieuChi); }

        public void cmdAdd_BaoCo_Click(object sender, EventArgs e) { ThemMoi(LoaiCTQ.BaoCo); }

        public void cmdAdd_BaoNo_Click(object sender, EventArgs e) { ThemMoi(LoaiCTQ.BaoNo); }

        /// <summary>
        /// Starts a new voucher of the given kind, numbered for today; the voucher on screen is
        /// remembered so that Không lưu shows it again.
        /// </summary>
        private void ThemMoi(LoaiCTQ loai)
        {
            if (!isThem)
            {
                ShowWarning(GetLanguage(Common.Language.LangConfigType.NOT_HAVE_ACCESS));
                return;
            }
            // Only a voucher that was really on screen becomes the one to return to. Starting two
            // new vouchers in a row keeps the first saved one.
            if (cFrm_Guid != Guid.Empty) cFrm_OldGuid = cFrm_Guid;
            cFrm_Guid = Guid.Empty;
            ChungTuQuyModel = null;
            // isLoaded is false while the fields are reset, so setting the date below does not
            // renumber before the kind is set. TaoSoChungTu is then called once, explicitly.
            isLoaded = false;
            ClearControls(panelInfo);
            dataSource.Clear();
            // The kind must be set before numbering, because the prefix and the highest existing
            // number both depend on _LoaiCTQ.
            SetLoaiCTQ(loai);
            cboNganHang.SelectedIndex = -1;
            txtNgayChungTu.Value = DateTime.Now;
            txtSoChungTu.Text = TaoSoChungTu();
            lblMaChiNhanh.Text = Session.currentChiNhanh.Ma;
            txtTongTien.Value = 0;
            cFrm_Task = FormTask.AddNew;
            // Entering edit mode after SetLoaiCTQ lets EnableControl open the bank combo only for
            // bank kinds.
            EnableControl = false;
            isLoaded = true;
            // TaoSoChungTu returns an empty string on a service failure. The voucher stays in edit
            // mode, and CheckValid will refuse to save it without a number.
            if (txtSoChungTu.Text == "")
                ShowWarning("Có lỗi khi tạo mới số chứng từ, vui lòng kiểm tra lại hoặc liên hệ người quản trị");
        }

        private void cmdEdit_Click(object sender, EventArgs e)
        {
            if (cFrm_Guid == Guid.Empty || ChungTuQuyModel == null) return;
            // A voucher of a branch the user may not work in stays read-only.
            if (!CheckAllowChiNhanh(ChungTuQuyModel.ChiNhanh_Id.Value)) return;
            // Remembers this voucher so that Không lưu reloads it unchanged.
            cFrm_OldGuid = cFrm_Guid;
            cFrm_Task = FormTask.EditData;
            EnableControl = false;
        }

        private bool CheckValid()
        {
            if (txtSoChungTu.Text.Trim() == "")
            {
                ShowWarning("Chưa nhập số chứng từ. Vui lòng kiểm tra lại.");
                txtSoChungTu.Focus();
                return false;
            }
            // The combo is enabled only in edit mode for bank kinds, so cash vouchers skip this
            // check.
            if (cboNganHang.Enabled && cboNganHang.SelectedValue == null)
            {
                ShowWarning("Chưa chọn ngân hàng. Vui lòng kiểm tra lại.");
                cboNganHang.Focus();
                return false;
            }
            if (dataSource.Count == 0)
            {
                ShowWarning("Chưa nhập chi tiết chứng từ. Vui lòng kiểm tra lại.");
                cmdAddRow.Focus();
                return false;
            }
            foreach (var item in dataSource)
            {
                // A DoiTuong_Id of 0 means no party was picked for the line.
                if (string.IsNullOrEmpty(item.LoaiThuChi_Id) || item.DoiTuong_Id == 0)
                {
                    ShowWarning("Có dòng chi tiết chưa chọn loại thu chi hoặc đối tượng. Vui lòng kiểm tra lại.");
                    return false;
                }
            }
            // A locked period for the current branch and the chosen date blocks the save.
            if (IsKhoaSo(currentChiNhanhId, txtNgayChungTu.Value)) return false;
            return true;
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            // Totals the lines first, because FillModel saves txtTongTien as the header amount and
            // the last cell edit may not have updated it.
            TinhTong();
            if (!CheckValid()) return;
            // An empty cFrm_Guid means a voucher not yet saved, so it is inserted. Any other value
            // is updated.
            if (cFrm_Guid == Guid.Empty ? CreateNewData() : UpdateData())
            {
                cFrm_Task = FormTask.ViewData;
                // Reloads from the service, so the screen shows what was stored. If saving fails,
                // the form stays in edit mode with the user's input.
                ShowData(cFrm_Guid);
                EnableControl = true;
            }
        }

        private void cmdUnSave_Click(object sender, EventArgs e)
        {
            isLoaded = false;
            ClearControls(panelInfo);
            dataSource.Clear();
            ChungTuQuyModel = null;
            // For a new voucher on a fresh form, cFrm_OldGuid is empty, so the form is left blank
            // in view mode.
            cFrm_Guid = cFrm_OldGuid;
            if (cFrm_Guid != Guid.Empty) ShowData(cFrm_Guid);
            cFrm_Task = FormTask.ViewData;
            EnableControl = true;
            isLoaded = true;
        }

        private void cmdDel_Click(object sender, EventArgs e)
        {
            if (cFrm_Guid == Guid.Empty || ChungTuQuyModel == null) return;
            // Branch right, locked period and confirmation are checked in this order, and the
            // first refusal ends the handler.
            if (!CheckAllowChiNhanh(ChungTuQuyModel.ChiNhanh_Id.Value)) return;
            if (IsKhoaSo(ChungTuQuyModel.ChiNhanh_Id.Value, ChungTuQuyModel.NgayChungTu.Value)) return;
            if (!ShowConfirm(GetLanguage(Common.Language.LangConfigType.ConfirmDelete))) return;

            ServiceResponse srvr = _ChungTuQuyService.DeleteChungTuQuy(ChungTuQuyModel);
            if (!CheckResultIsSuccess(srvr))
            {
                ShowWarning(srvr.Description);
                return;
            }
            // Both ids are cleared, so Không lưu and Làm mới cannot bring back the deleted
            // voucher.
            cFrm_Guid = cFrm_OldGuid = Guid.Empty;
            ChungTuQuyModel = null;
            ClearControls(panelInfo);
            dataSource.Clear();
            txtTongTien.Value = 0;
            EnableControl = true;
        }

        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            if (cFrm_Guid != Guid.Empty) ShowData(cFrm_Guid);
        }

        /// <summary>
        /// Prints a saved receipt or credit note as a Phiếu thu, a payment or debit note as a Phiếu chi;
        /// a bank's name makes it the bank note of that kind. The user prints it as its maker.
        /// </summary>
        private void cmdPrint_Click(object sender, EventArgs e)
        {
            if (cFrm_Guid == Guid.Empty || ChungTuQuyModel == null) return;
            // The combo text is used because ShowData selected the voucher's bank there. Cash
            // vouchers pass an empty name.
            string tenNganHang = ChungTuQuyModel.NganHang_Id > 0 ? cboNganHang.Text : "";
            var print = new BaoCao.PrintReport();
            // The wait cursor is reset after printing whatever the result, before any warning is
            // shown.
            Cursor = Cursors.WaitCursor;
            // _LoaiCTQ was set by ShowData from the saved kind, so a debit note prints with the
            // payment layout and a credit note with the receipt layout.
            var response = _LoaiCTQ == LoaiCTQ.PhieuThu || _LoaiCTQ == LoaiCTQ.BaoCo
                ? print.PrintPhieuThu(Session.currentNhanVien.Ten, ChungTuQuyModel.ChiNhanh_Id.Value, ChungTuQuyModel, tenNganHang)
                : print.PrintPhieuChi(Session.currentNhanVien.Ten, ChungTuQuyModel.ChiNhanh_Id.Value, ChungTuQuyModel, tenNganHang);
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
            // A new voucher is numbered by its date; a saved one keeps its number.
            if (isLoaded && cFrm_Guid == Guid.Empty && !EnableControl)
                txtSoChungTu.Text = TaoSoChungTu();
        }

        #endregion

        #region Lines

        private ViewChungTuQuyChiTiet NewRow()
        {
            // A new line takes the first type of the current kind. It stays null when that list is
            // empty.
            var loai = listLoaiThuChi.FirstOrDefault();
            return new ViewChungTuQuyChiTiet
            {
                Id = Guid.NewGuid(),
                ChungTuQuy_Id = cFrm_Guid,
                LoaiThuChi_Id = loai?.Id,
                TenLoaiThuChi = loai?.Ten,
                DienGiai = txtDienGiai.Text.Trim()
            };
        }

        /// <summary>
        /// Appends an empty line (of the kind's first type) and makes it current; callers then
        /// fill the last row of WList.
        /// </summary>
        public void cmdAddRow_Click(object sender, EventArgs e)
        {
            dataSource.Add(NewRow());
            // The binding list appends, so the new line is the grid's last row. The cursor goes to
            // the party column, whose ellipsis opens the picker.
            WList.Select(WList.Rows.Count - 1, WList.Cols["MaDoiTuong"].Index);
        }

        private void cmdDelRow_Click(object sender, EventArgs e)
        {
            // A fixed row, or no row selected, removes nothing.
            if (WList.Row < WList.Rows.Fixed || WList.Row >= WList.Rows.Count) return;
            // Grid rows count the fixed header rows and dataSource does not. With one fixed row,
            // grid row 3 is dataSource[2].
            dataSource.RemoveAt(WList.Row - WList.Rows.Fixed);
            TinhTong();
        }

        public void TinhTong()
        {
            txtTongTien.Value = SumColGrid(WList, "SoTien");
        }

        private void WList_AfterEdit(object sender, RowColEventArgs e)
        {
            if (e.Row < WList.Rows.Fixed) return;
            Row row = WList.Rows[e.Row];
            switch (WList.Cols[e.Col].Name)
            {
                case "TenLoaiThuChi":
                    // The editor combo leaves the type's name in the cell. It is matched by name,
                    // and the first type with that name wins.
                    var loai = listLoaiThuChi.FirstOrDefault(x => x.Ten == Convert.ToString(row["TenLoaiThuChi"]));
                    // Re-choosing the same type keeps the line's document.
                    if (loai != null && loai.Id != Convert.ToString(row["LoaiThuChi_Id"]))
                    {
                        // Another type settles other documents, of another kind of party.
                        row["LoaiThuChi_Id"] = loai.Id;
                        row["ThamChieu_Id"] = null;
                        row["SoChungTuThamChieu"] = "";
                        row["NgayThamChieu"] = null;
                        row["ThamChieuConNo"] = 0;
                    }
                    break;
                case "TenLoaiGhiChuThuChi":
                    var ghiChu = listLoaiGhiChuThuChi.FirstOrDefault(x => x.Ten == Convert.ToString(row["TenLoaiGhiChuThuChi"]));
                    // A note name that is not found, or is cleared, is saved as note type 0.
                    row["LoaiGhiChuThuChi_Id"] = ghiChu != null ? ghiChu.Id : 0;
                    break;
                case "SoTien":
                    TinhTong();
                    break;
            }
        }

        private void WList_CellButtonClick(object sender, RowColEventArgs e)
        {
            // Pickers open only in edit mode and only on data rows.
            if (EnableControl || e.Row < WList.Rows.Fixed) return;
            string col = WList.Cols[e.Col].Name;
            if (col == "MaDoiTuong") ChonDoiTuong(e.Row);
            if (col == "SoChungTuThamChieu") ChonThamChieu(e.Row);
        }

        /// <summary>The kind of party a line type pays or collects.</summary>
        private static LoaiDoiTuong LoaiDoiTuongCuaLoaiThuChi(string LoaiThuChi_Id)
        {
            if (LoaiThuChi_Id == "CHI_CONGNO") return LoaiDoiTuong.NhaCungCap;
            if (LoaiThuChi_Id == "CHI_LUONG" || LoaiThuChi_Id == "CHI_TAMUNG") return LoaiDoiTuong.NhanVien;
            // Every other type, and a line with no type, falls back to customers.
            return LoaiDoiTuong.KhachHang;
        }

        private void ChonDoiTuong(int r)
        {
            var frm = new DoiTuongs.Frm_ChonDoiTuong();
            frm.pLoaiDoiTuong = LoaiDoiTuongCuaLoaiThuChi(Convert.ToString(WList.Rows[r]["LoaiThuChi_Id"]));
            // Cancelling the picker leaves the line unchanged.
            if (frm.ShowDialog() != DialogResult.OK) return;
            int id; string ma, ten;
            // The picker returns one of three view types. Any other result changes nothing.
            if (frm.pReturnValue is ViewNhaCungCap ncc) { id = ncc.Id; ma = ncc.MaNhaCungCap; ten = ncc.TenNhaCungCap; }
            else if (frm.pReturnValue is ViewNhanVien nv) { id = nv.Id; ma = nv.MaNhanVien; ten = nv.TenNhanVien; }
            else if (frm.pReturnValue is ViewKhachHang kh) { id = kh.Id; ma = kh.MaKhachHang; ten = kh.TenKhachHang; }
            else return;
            Row row = WList.Rows[r];
            row["DoiTuong_Id"] = id;
            row["MaDoiTuong"] = ma;
            row["TenDoiTuong"] = ten;
            // A document of another party cannot stay on the line.
            row["ThamChieu_Id"] = null;
            row["SoChungTuThamChieu"] = "";
            row["NgayThamChieu"] = null;
            row["ThamChieuConNo"] = 0;
            // The first party picked fills an empty representative. A name the user typed is kept.
            if (txtNguoiDaiDien.Text.Trim() == "") txtNguoiDaiDien.Text = ten;
        }

        /// <summary>
        /// Picks the documents a line settles, through the picker of its type: unpaid commission
        /// on delivery notes (CHI_HOAHONG), unpaid goods receipts of the supplier (CHI_CONGNO),
        /// unpaid payroll lines (CHI_LUONG). The first chosen document goes on this line, each
        /// further one on a new line of the same type and party, each for what it still owes.
        /// </summary>
        private void ChonThamChieu(int r)
        {
            Row row = WList.Rows[r];
            string loai = Convert.ToString(row["LoaiThuChi_Id"]);
            // A line with no party reads as 0 here.
            int doiTuongId = Convert.ToInt32(row["DoiTuong_Id"]);
            var chon = new List<ViewChungTuQuyChiTiet>();
            if (loai == "CHI_HOAHONG" || loai == "CHI_CONGNO")
            {
                // Commission and supplier pickers list documents of one party, so that party must
                // be chosen first.
                if (doiTuongId == 0)
                {
                    ShowWarning("Chưa chọn đối tượng. Vui lòng kiểm tra lại.");
                    return;
                }
                if (loai == "CHI_HOAHONG")
                {
                    var frm = new Frm_ChonGiaoHangChiHoaHong { cFrm_KhachHang_Id = doiTuongId };
                    frm.ShowDialog();
                    if (frm.cFrm_ValueReturn != null)
                        chon = frm.cFrm_ValueReturn.Select(x => ThamChieu(x.Id, x.SoChungTu, x.NgayChungTu, x.ConNo, "Chi hoa hồng phiếu giao hàng ")).ToList();
                }
                else
                {
                    var frm = new Frm_ChonNhapKhoThanhToan { cFrm_NhaCungCap_Id = doiTuongId };
                    frm.ShowDialog();
                    if (frm.cFrm_ValueReturn != null)
                        chon = frm.cFrm_ValueReturn.Select(x => ThamChieu(x.Id, x.SoChungTu, x.NgayChungTu, x.ConNo, "Chi tiền phiếu nhập kho ")).ToList();
                }
                // Those documents belong to the line's party, so every chosen line copies it.
                chon.ForEach(x => { x.DoiTuong_Id = doiTuongId; x.MaDoiTuong = Convert.ToString(row["MaDoiTuong"]); x.TenDoiTuong = Convert.ToString(row["TenDoiTuong"]); });
            }
            else if (loai == "CHI_LUONG")
            {
                // Payroll lines carry their own employee, so the party comes from each picked line
                // and may differ from the current row.
                var frm = new Frm_ChonBangLuongChiTietChuaChiLuong { cFrm_NhanVien_Id = doiTuongId };
                frm.ShowDialog();
                if (frm.cFrm_ValueReturn != null)
                    foreach (var x in frm.cFrm_ValueReturn)
                    {
                        var ct = ThamChieu(x.Id, x.SoChungTu, x.NgayChungTu, x.ConNo, "Chi lương bảng lương ");
                        ct.DoiTuong_Id = x.NhanVien_Id;
                        ct.MaDoiTuong = x.MaNhanVien;
                        ct.TenDoiTuong = x.TenNhanVien;
                        chon.Add(ct);
                    }
            }
            else
            {
                ShowWarning("Loại thu chi này không có chứng từ tham chiếu để chọn.");
                return;
            }
            // Nothing chosen, or a cancelled picker, leaves the line as it was.
            if (chon.Count == 0) return;

            // For example, choosing three goods receipts replaces row r with the first one and
            // appends two lines. Each line is for the amount that receipt still owes.
            for (int i = 0; i < chon.Count; i++)
            {
                var ct = chon[i];
                ct.LoaiThuChi_Id = loai;
                ct.TenLoaiThuChi = Convert.ToString(row["TenLoaiThuChi"]);
                ct.ChungTuQuy_Id = cFrm_Guid;
                if (i == 0)
                {
                    // The replaced line keeps its Id and its note type, so a saved line stays the
                    // same line. Its amount and description are replaced.
                    ct.Id = (Guid)row["Id"];
                    // An empty note cell converts to 0.
                    ct.LoaiGhiChuThuChi_Id = Convert.ToInt32(row["LoaiGhiChuThuChi_Id"]);
                    ct.TenLoaiGhiChuThuChi = Convert.ToString(row["TenLoaiGhiChuThuChi"]);
                    // Replacing the bound item updates the grid row in place. The index drops the
                    // fixed rows.
                    dataSource[r - WList.Rows.Fixed] = ct;
                }
                else dataSource.Add(ct);
            }
            TinhTong();
        }

        private static ViewChungTuQuyChiTiet ThamChieu(Guid id, string soChungTu, DateTime? ngay, decimal conNo, string dienGiai)
        {
            return new ViewChungTuQuyChiTiet
            {
                Id = Guid.NewGuid(),
                ThamChieu_Id = id,
                SoChungTuThamChieu = soChungTu,
                NgayThamChieu = ngay,
                ThamChieuConNo = conNo,
                SoTien = conNo,
                DienGiai = dienGiai + soChungTu
            };
        }

        /// <summary>
        /// The lines of a new advance payment: one per advance line not yet fully paid, for what
        /// is left of it.
        /// </summary>
        private void ThemDongTamUng(Guid TamUng_Id)
        {
            var tamUng = _QuanLyLuongService.GetTamUngById(TamUng_Id);
            var chiTiet = _QuanLyLuongService.GetListTamUngChiTiet(TamUng_Id);
            // Both the advance header and its lines are needed. If either fails, no line is added.
            if (!CheckResultIsSuccess(tamUng) || !CheckResultIsSuccess(chiTiet))
            {
                ShowWarning("Không tìm thấy chứng từ tạm ứng này!");
                return;
            }
            // Only the type's display name is taken from here. It is null when the current kind
            // does not offer CHI_TAMUNG.
            var loai = listLoaiThuChi.FirstOrDefault(x => x.Id == "CHI_TAMUNG");
            // For example, an advance line of 5,000,000 with 2,000,000 already paid gives a
            // voucher line of 3,000,000. A fully paid line gives none.
            foreach (var item in chiTiet.ObjectValue.Where(x => x.SoTien - x.DaChi > 0))
            {
                // The header's number and date are the reference shown, while ThamChieu_Id is the
                // advance line's own Id.
                var ct = ThamChieu(item.Id, tamUng.ObjectValue.SoChungTu, tamUng.ObjectValue.NgayChungTu, item.SoTien - item.DaChi, "Chi tạm ứng phiếu ");
                ct.ChungTuQuy_Id = cFrm_Guid;
                ct.LoaiThuChi_Id = "CHI_TAMUNG";
                ct.TenLoaiThuChi = loai?.Ten;
                ct.DoiTuong_Id = item.NhanVien_Id;
                ct.MaDoiTuong = item.MaNhanVien;
                ct.TenDoiTuong = item.TenNhanVien;
                dataSource.Add(ct);
            }
            // Replaces the header description with one naming the advance.
            txtDienGiai.Text = "Chi tạm ứng phiếu " + tamUng.ObjectValue.SoChungTu;
            TinhTong();
        }

        #endregion

        #region Data

        private bool ShowData(Guid Id)
        {
            try
            {
                // Any exception in loading is shown as a warning and reported as false, which Load
                // uses to stay out of edit mode.
                var srvr = _ChungTuQuyService.GetChungTuQuyById(Id);
                if (!CheckResultIsSuccess(srvr))
                {
                    ShowWarning("Không tìm thấy chứng từ này!");
                    return false;
                }
                // Guards the date change below from renumbering the saved voucher.
                isLoaded = false;
                ChungTuQuyModel = srvr.ObjectValue;
                cFrm_Guid = ChungTuQuyModel.Id;
                // The kind must be set before the lines are loaded, so that the type list and
                // title match the saved voucher.
                SetLoaiCTQ((LoaiCTQ)ChungTuQuyModel.LoaiChungTuQuy);
                txtSoChungTu.Text = ChungTuQuyModel.SoChungTu;
                txtNgayChungTu.Value = ChungTuQuyModel.NgayChungTu.Value;
                // A bank id of 0 or none marks a cash voucher, which shows no bank.
                if (ChungTuQuyModel.NganHang_Id > 0) cboNganHang.SelectedValue = ChungTuQuyModel.NganHang_Id.Value;
                else cboNganHang.SelectedIndex = -1;
                txtNguoiDaiDien.Text = ChungTuQuyModel.NguoiDaiDien;
                txtDiaChi.Text = ChungTuQuyModel.DiaChi;
                txtDienGiai.Text = ChungTuQuyModel.DienGiai;
                txtChungTuDinhKem.Text = ChungTuQuyModel.ChungTuDinhKem;
                // A missing branch shows an empty code instead of failing.
                lblMaChiNhanh.Text = new ClientService().GetChiNhanhById(ChungTuQuyModel.ChiNhanh_Id ?? 0).ObjectValue?.Ma;

                dataSource.Clear();
                var chiTiet = _ChungTuQuyService.GetListChungTuQuyChiTiet(Id);
                if (CheckResultIsSuccess(chiTiet))
                    foreach (var item in chiTiet.ObjectValue) dataSource.Add(item);
                // The total shown is recomputed from the lines, not read from the header.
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
        /// The header as typed; the amount is the lines' total. A cash voucher keeps bank 0.
        /// </summary>
        private void FillModel(ChungTuQuy q)
        {
            q.LoaiChungTuQuy = (int)_LoaiCTQ;
            q.NgayChungTu = txtNgayChungTu.Value;
            // A bank id is saved only when the combo is enabled, meaning edit mode on a bank kind.
            // Everything else stores 0.
            q.NganHang_Id = cboNganHang.Enabled && cboNganHang.SelectedValue != null ? (int)cboNganHang.SelectedValue : 0;
            // Callers run TinhTong first, so this is the sum of the line amounts.
            q.SoTien = Convert.ToDecimal(txtTongTien.Value);
            q.NguoiDaiDien = txtNguoiDaiDien.Text.Trim();
            q.DiaChi = txtDiaChi.Text.Trim();
            q.DienGiai = txtDienGiai.Text.Trim();
            q.ChungTuDinhKem = txtChungTuDinhKem.Text.Trim();
        }

        private List<ChungTuQuyChiTiet> ChiTietList(ChungTuQuy q)
        {
            // Each line takes its voucher id, date and branch from the header. FillModel must
            // therefore run first, and both the create and update paths do that.
            return dataSource.Select(x => new ChungTuQuyChiTiet
            {
                Id = x.Id,
                ChungTuQuy_Id = q.Id,
                NgayThang = q.NgayChungTu.Value,
                DoiTuong_Id = x.DoiTuong_Id,
                LoaiThuChi_Id = x.LoaiThuChi_Id,
                LoaiGhiChuThuChi_Id = x.LoaiGhiChuThuChi_Id,
                SoTien = x.SoTien,
                ThamChieu_Id = x.ThamChieu_Id,
                DienGiai = x.DienGiai,
                ChiNhanh_Id = q.ChiNhanh_Id
            }).ToList();
        }

        private bool CreateNewData()
        {
            try
            {
                // A new voucher belongs to the current branch and takes the typed number.
                // FillModel does not set either of these.
                var q = new ChungTuQuy { Id = Guid.NewGuid(), ChiNhanh_Id = currentChiNhanhId, SoChungTu = txtSoChungTu.Text.Trim() };
                FillModel(q);
                var srvr = _ChungTuQuyService.InsertChungTuQuy(q, ChiTietList(q));
                if (!CheckResultIsSuccess(srvr))
                {
                    ShowWarning(srvr.Description);
                    return false;
                }
                // The id is taken from what the service returns, and cmdSave reloads the voucher
                // by it.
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
                // The loaded model is changed in place, so its branch and id are kept. If the
                // update fails, the typed values stay in it until the next ShowData.
                ChungTuQuyModel.SoChungTu = txtSoChungTu.Text.Trim();
                FillModel(ChungTuQuyModel);
                // The full line list is sent again with the header.
                var srvr = _ChungTuQuyService.UpdateChungTuQuy(ChungTuQuyModel, ChiTietList(ChungTuQuyModel));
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
