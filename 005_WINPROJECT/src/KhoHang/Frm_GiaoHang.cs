/*
 * A Windows Forms screen for one delivery note: a header, a grid of material lines bound to
 * dataSource, and totals. Load checks the user's rights and then shows the note in cFrm_Guid,
 * starts a blank note, or starts one filled from the open lines of the requests in
 * cFrm_GuidDH_List. EnableControl switches the whole screen between view mode and edit mode.
 * cmdAdd and cmdEdit enter edit mode; cmdSave and cmdUnSave leave it. cFrm_Guid, cFrm_OldGuid,
 * cFrm_Task and GiaoHangModel are shared state that these handlers read and change, so the order
 * in which they set them matters.
 */
using PELTETO.Helper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WIN_PROJECT.Common;
using WIN_PROJECT.Common.List;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.HangHoa;
using WIN_PROJECT.Untils;
using C1.Win.C1FlexGrid;
using WIN_PROJECT.Common.Language;
using Aspose.Cells;
using System.Data;
using System.Data.OleDb;
using WIN_PROJECT.Services;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Models.Enum;
using WIN_PROJECT.Document;
using WIN_PROJECT.Common.Sercuritys;
using Microsoft.Win32;
using CrystalDecisions.Shared;

namespace WIN_PROJECT.KhoHang
{
    public partial class Frm_GiaoHang : BaseForm
    {
        /// <summary>
        /// Load falls back to this function code when the caller set none.
        /// </summary>
        private readonly string cFrm_BaseMaChucNang = "GIAO_HANG";

        /// <summary>
        /// Holds the note last read by ShowData and is null while a new note is being added. Edit
        /// and delete return early while it is null.
        /// </summary>
        private GiaoHang GiaoHangModel;
        /// <summary>
        /// Holds the last request read by ShowCopyTo. When several requests are copied, the header
        /// fields come from the last id in the list.
        /// </summary>
        private DeNghi DeNghiModel;
        /// <summary>
        /// Load replaces this list and rebinds it to WList. Other handlers clear, append to or
        /// replace its items, and the grid follows.
        /// </summary>
        private SortableBindingList<ViewGiaoHangChiTiet> dataSource = new SortableBindingList<ViewGiaoHangChiTiet>();
        /// <summary>
        /// Backing field for EnableControl.
        /// </summary>
        private bool _EnableControl;
        // The picker's filters, handed back to it the next time it opens.
        private string strFilterCode = "", strFilterName = "";
        private OleDbConnection _conOledb;
        private OleDbCommand _cmdOledb;
        private OleDbDataAdapter _daOledb;

        private readonly GiaoHangService _GiaoHangService = new GiaoHangService();
        private readonly DeNghiService _DeNghiService = new DeNghiService();
        private readonly DoiTuongService _DoiTuongService = new DoiTuongService();
        private readonly ChatLieuService _HangHoaService = new ChatLieuService();
        private readonly ChungTuQuyService _ChungTuQuyService = new ChungTuQuyService();
        private readonly KhachThanhToanService _KhachThanhToanService = new KhachThanhToanService();

        public Frm_GiaoHang()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens on the note in cFrm_Guid (for editing when asked), on a new note copied from the
        /// requests in cFrm_GuidDH_List (ADD or COPY), or on a new empty note (ADD).
        /// </summary>
        private void Frm_GiaoHang_Load(object sender, EventArgs e)
        {
            // A function code already set by the caller is kept.
            cFrm_MaChucNang = !string.IsNullOrEmpty(cFrm_MaChucNang) ? cFrm_MaChucNang : cFrm_BaseMaChucNang;
            GetQuyenNguoiDung();
            // Without the view right, the form shows a warning and disposes itself; the return
            // stops the rest of the load from running on a disposed form.
            if (!isXem)
            {
                ShowWarning(GetLanguage(LangConfigType.NOT_HAVE_ACCESS));
                Dispose();
                return;
            }
            isLoaded = false;
            // A fresh list is bound on every load, so Refresh drops lines that were not saved.
            dataSource = new SortableBindingList<ViewGiaoHangChiTiet>();
            WList.DataSource = dataSource;
            // FormatGrid finds columns by name, so it must run after the binding has created them
            // from ViewGiaoHangChiTiet.
            FormatGrid();
            EnableControl = true;
            isLoaded = true;

            if (cFrm_Guid != Guid.Empty)
            {
                // Edit mode is entered only when the note actually loaded; otherwise the form
                // stays in view mode.
                if (ShowData(cFrm_Guid) && cFrm_Task == FormTask.EDIT) cmdEdit_Click(sender, e);
            }
            else if (cFrm_Task == FormTask.ADD || cFrm_Task == FormTask.COPY)
            {
                // cmdAdd runs first so the note is numbered and in APPEND before ShowCopyTo fills
                // its header and lines.
                cmdAdd_Click(sender, e);
                if (cFrm_GuidDH_List.Count > 0) ShowCopyTo(cFrm_GuidDH_List);
            }
        }

        /// <summary>
        /// Hides the id columns, locks the looked-up and computed columns, and sets widths and
        /// number formats by column name.
        /// </summary>
        private void FormatGrid()
        {
            foreach (string col in new[] { "LineNo", "Id", "ChatLieu_Id", "DeNghi_Id", "DeNghiChiTiet_Id" })
                WList.Cols[col].Visible = false;
            foreach (string col in new[] { "SoDeNghi", "TenChatLieu", "SoM2", "SoLuongDaTraLai", "TienHang", "ThanhTien", "TienHoaHong" })
                WList.Cols[col].AllowEditing = false;
            WList.Cols["SoDeNghi"].Width = 110;
            WList.Cols["NoiDungIn"].Width = 150;
            WList.Cols["GiaCong"].Width = 100;
            WList.Cols["MaChatLieu"].Width = 80;
            // The ellipsis picks the material of a line that was not copied from a request.
            WList.Cols["MaChatLieu"].ComboList = "...";
            WList.Cols["TenChatLieu"].Width = 220;
            WList.Cols["TinhDonGiaTheoM2"].Width = 50;
            foreach (string col in new[] { "KhoIn", "ChieuDai", "SoLuong", "SoM2", "SoLuongDaTraLai" })
            {
                WList.Cols[col].Width = 70;
                // Uses thousands grouping and up to three decimals, so 1234.5 shows as 1,234.5.
                WList.Cols[col].Format = "###,###,##0.###";
            }
            foreach (string col in new[] { "DonGia", "TienHang", "TienThue", "ThanhTien", "TienHoaHong" })
            {
                WList.Cols[col].Width = 90;
                // Amounts show as whole numbers with grouping, so 1234567.4 shows as 1,234,567.
                WList.Cols[col].Format = "###,###,##0";
            }
            WList.Cols["TyLeThue"].Width = 50;
            WList.Cols["TyLeHoaHong"].Width = 50;
            WList.Cols["GhiChu"].Width = 200;
        }

        /// <summary>
        /// True is view mode and false is edit mode. Add, edit, delete and Excel export also need
        /// their rights; the actions on a saved note (payments, confirmations, invoice details)
        /// are offered in view mode only, the inputs in edit mode only.
        /// </summary>
        private bool EnableControl
        {
            get
            {
                return _EnableControl;
            }
            set
            {
                _EnableControl = value;
                cmdAdd.Enabled = value && isThem;
                cmdEdit.Enabled = value && isSua;
                cmdDel.Enabled = value && isXoa;
                cmdRefresh.Enabled = value;
                cmdPrint.Enabled = value;
                cmdExportExcel.Enabled = value && isXuatExcel;
                cmdQuit.Enabled = value;
                cmdSave.Enabled = !value;
                cmdUnSave.Enabled = !value;
                cmdUpdateDaThanhToan.Enabled = value;
                cmdXHD.Enabled = value;
                cmdXNDaGiaoHang.Enabled = value;
                cmdXNChuaGiaoHang.Enabled = value;
                cmdXNDaXuatHoaDon.Enabled = value;
                cmdXNChuaXuatHoaDon.Enabled = value;
                toolStripButton1.Enabled = value;
                toolStripDropDownButton1.Enabled = value;
                cmdCopyFr.Enabled = !value;
                cmdChonKH.Enabled = !value;
                cmdXoaKH.Enabled = !value;
                cmdChonNVKD.Enabled = !value;
                cmdXoaNVKD.Enabled = !value;
                cmdChonNVTK.Enabled = !value;
                cmdXoaNVTK.Enabled = !value;
                cmdChonTHHH.Enabled = !value;
                cmdXoaTHHH.Enabled = !value;
                cmdAddHangHoa.Enabled = !value;
                cmdDelHangHoa.Enabled = !value;
                cmdBrowser.Enabled = !value;
                cmdImport.Enabled = !value;
                cmdTemplate.Enabled = !value;
                cboSheet.Enabled = !value;
                WList.AllowEditing = !value;
                txtSoChungTu.ReadOnly = value;
                txtNgayChungTu.Enabled = !value;
                txtNgayCongNo.Enabled = !value;
                txtHanThanhToan.Enabled = !value;
                txtDienGiai.ReadOnly = value;
                txtNguoiDat.ReadOnly = value;
                txtThoiGianGH.ReadOnly = value;
                chkXuatHoaDon.Enabled = !value;
                txtThongTinXHD.ReadOnly = value;
                cboTyLeThue.Enabled = !value;
                cboDiaChiGiaoHang.Enabled = !value;
                cboBoPhanGiaoHang.Enabled = !value;
                // The renumber button is available only in edit mode and only for a note that has
                // never been saved.
                cmdRefreshSoCT.Enabled = !value && cFrm_Guid == Guid.Empty;
                // Shown in view mode only.
                lblEditInfoXHD.Visible = value;
            }
        }

        #region ----- NGUOI DUNG -----

        /// <summary>
        /// Starts a new note, numbered for today, made by the user's staff record (also its sales
        /// staff when the user sells); the note on screen is remembered for Không lưu.
        /// </summary>
        private void cmdAdd_Click(object sender, EventArgs e)
        {
            // Remembers the note on screen so that cmdUnSave can return to it. An empty id is not
            // stored, so an earlier remembered note is kept.
            if (cFrm_Guid != Guid.Empty) cFrm_OldGuid = cFrm_Guid;
            cFrm_Guid = Guid.Empty;
            GiaoHangModel = null;
            DeNghiModel = null;
            ClearControls(panelInfo);
            ClearControls(panelTong);
            txtNgayCongNo.Value = 0;
            dataSource.Clear();
            // Resets the address list, the department list and the debt for no customer (0 or
            // empty), just as ShowData fills them for a real customer.
            LoadDiaChiKhachHang(0);
            LoadBoPhanKhachHang("");
            GetCongNoKhachHang(0);
            cboTyLeThue.Text = "0";
            lblTinhTrangGiaoHang.Text = "..........";
            lblTinhTrangXHD.Text = "..........";

            // Edit mode is set before the date. Because cFrm_Task is not yet APPEND, the date
            // change below only recomputes the due date and does not renumber.
            EnableControl = false;
            txtNgayChungTu.Value = DateTime.Now;
            string ID = TaoSoChungTu();
            // The number is empty when the service call fails. The form then stays in edit mode
            // without a number or a staff record.
            if (ID.Trim() == "")
            {
                ShowWarning("Có lỗi khi tạo mới số chứng từ, vui lòng kiểm tra lại hoặc liên hệ người quản trị");
                return;
            }
            txtSoChungTu.Text = ID;
            txtMaNhanVien.Text = Session.currentNhanVien.MaDoiTuong.Trim();
            txtMaNhanVien.Tag = Session.currentNhanVien.Id;
            txtTenNhanVien.Text = Session.currentNhanVien.Ten.Trim();
            // A null IsNVKD counts as false.
            if (Session.currentNhanVien.IsNVKD ?? false)
            {
                txtMaNVKD.Text = Session.currentNhanVien.MaDoiTuong.Trim();
                txtMaNVKD.Tag = Session.currentNhanVien.Id;
                txtTenNVKD.Text = Session.currentNhanVien.Ten.Trim();
            }
            lblMaChiNhanh.Text = Session.currentChiNhanh.Ma;
            cmdRefreshSoCT.Enabled = true;
            txtSoChungTu.Focus();
            // Set last: the date set above renumbers only once the note is in APPEND.
            cFrm_Task = FormTask.APPEND;
        }

        private void cmdEdit_Click(object sender, EventArgs e)
        {
            // Edit needs a loaded note whose branch the user may work on and whose period is not
            // locked. ChiNhanh_Id and NgayChungTu must have values, because .Value throws on null.
            if (cFrm_Guid == Guid.Empty || GiaoHangModel == null) return;
            if (!CheckAllowChiNhanh(GiaoHangModel.ChiNhanh_Id.Value)) return;
            if (IsKhoaSo(GiaoHangModel.ChiNhanh_Id.Value, GiaoHangModel.NgayChungTu.Value)) return;
            // Remembered so that cmdUnSave can reload the note as it was stored.
            cFrm_OldGuid = cFrm_Guid;
            EnableControl = false;
            cFrm_Task = FormTask.EDIT;
        }

        /// <summary>
        /// Runs the checks in order and stops at the first failure, which shows a warning and
        /// usually moves focus to the control at fault.
        /// </summary>
        private bool CheckValid()
        {
            // The lock is checked against the current branch and the typed date, not against the
            // stored note's branch.
            if (IsKhoaSo(Session.currentChiNhanh.Id, txtNgayChungTu.Value)) return false;
            if (txtSoChungTu.Text.Trim() == "")
            {
                ShowWarning("Chưa nhập số chứng từ. Vui lòng kiểm tra lại.");
                txtSoChungTu.Focus();
                return false;
            }
            if (txtMaNhanVien.Tag == null || txtMaNhanVien.Tag.ToString().Trim() == "")
            {
                ShowWarning("Chưa chọn nhân viên lập phiếu. Vui lòng kiểm tra lại.");
                txtMaNhanVien.Focus();
                return false;
            }
            if (txtMaKH.Tag == null || txtMaKH.Tag.ToString().Trim() == "")
            {
                ShowWarning("Chưa chọn khách hàng để lập phiếu giao hàng. Vui lòng kiểm tra lại.");
                cmdChonKH.Focus();
                return false;
            }
            // Row 0 is the grid's header row, so a count of 1 means there are no lines.
            if (WList.Rows.Count == 1)
            {
                ShowWarning("Chưa chọn chất liệu nào để giao. Vui lòng kiểm tra lại.");
                cmdAddHangHoa.Focus();
                return false;
            }
            // Rows 1 to Count-1 are the lines. A quantity of 0 or below rejects the save, and the
            // warning names that line's material.
            for (int i = 1; i <= WList.Rows.Count - 1; i++)
            {
                if (double.Parse(WList.Rows[i]["SoLuong"].ToString()) <= 0)
                {
                    ShowWarning("Chất liệu [" + WList.Rows[i]["TenChatLieu"].ToString() + "] phải có số lượng > 0.");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// An empty cFrm_Guid means a note never saved, which is created; otherwise it is updated.
        /// The saved note is shown again as the service stored it.
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            if (!CheckValid()) return;
            // Create or update is chosen by cFrm_Guid. On failure the form stays in edit mode with
            // the input intact.
            if (cFrm_Guid == Guid.Empty ? !CreateNewData() : !UpdateData())
            {
                ShowWarning("Có lỗi! Không lưu được chứng từ. Vui lòng thử lại hoặc liên hệ người quản trị.");
                return;
            }
            cFrm_Task = FormTask.NONE;
            // Reloads the note by cFrm_Guid so the screen shows the stored values instead of the
            // typed ones.
            ShowData(cFrm_Guid);
            EnableControl = true;
        }

        /// <summary>
        /// Discards edits. Only panelInfo and the lines are cleared. With no remembered note the
        /// form stays empty and returns to view mode.
        /// </summary>
        private void cmdUnSave_Click(object sender, EventArgs e)
        {
            ClearControls(panelInfo);
            dataSource.Clear();
            if (cFrm_OldGuid != Guid.Empty)
            {
                cFrm_Guid = cFrm_OldGuid;
                ShowData(cFrm_Guid);
            }
            cFrm_Task = FormTask.NONE;
            EnableControl = true;
        }

        private void cmdDel_Click(object sender, EventArgs e)
        {
            if (cFrm_Guid == Guid.Empty || GiaoHangModel == null) return;
            if (!CheckAllowChiNhanh(GiaoHangModel.ChiNhanh_Id.Value)) return;
            if (IsKhoaSo(GiaoHangModel.ChiNhanh_Id.Value, GiaoHangModel.NgayChungTu.Value)) return;
            // Any payment blocks the delete. A null DaThanhToan counts as no payment.
            if ((GiaoHangModel.DaThanhToan ?? 0) != 0)
            {
                ShowWarning("Phiếu giao hàng này đã có thanh toán, không thể xóa");
                return;
            }
            // The id is remembered before the confirmation, so it stays set even when the user
            // declines.
            cFrm_OldGuid = cFrm_Guid;
            if (!ShowConfirm(GetLanguage(LangConfigType.XOA_THONG_BAO_DU_LIEU))) return;
            var responseValue = _GiaoHangService.DeleteGiaoHang(GiaoHangModel);
            if (!CheckResultIsSuccess(responseValue))
            {
                ShowWarning(responseValue.Description);
                return;
            }
            cFrm_Task = FormTask.NONE;
            Empty();
        }
        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            // Reruns the whole load: rights, a fresh grid binding, and a reload of cFrm_Guid. With
            // no note open, the form is left empty.
            Frm_GiaoHang_Load(sender, e);
        }
        private void cmdPrint_Click(object sender, EventArgs e)
        {

        }
        private void cmdExportExcel_Click(object sender, EventArgs e)
        {

        }
        private void cmdQuit_Click(object sender, EventArgs e)
        {
            // Disposing the form closes it.
            this.Dispose();
        }

        #endregion ----- NGUOI DUNG -----


        #region ----- PHUONG THUC -----

        /// <summary>
        /// Builds "GH-" + the date as yyMMdd + "-" + the highest number for that date plus one,
        /// padded to five digits; a maximum of 41 gives 00042. Only the last five digits are kept,
        /// so 100000 becomes 00000. Returns "" when the service call fails.
        /// </summary>
        private string TaoSoChungTu()
        {
            string result = "";
            result = "GH-";
            result += txtNgayChungTu.Value.ToString("yyMMdd") + "-";
            var responseValue = _GiaoHangService.SelectSoChungTuGiaoHangMax(txtNgayChungTu.Value);
            if (!CheckResultIsSuccess(responseValue)) return "";
            int strTmp = responseValue.ObjectValue + 1;
            string strSo = "00000" + strTmp.ToString();
            strSo = strSo.Substring(strSo.Length - 5);
            result += strSo;
            return result;
        }

        private void txtNgayChungTu_ValueChanged(object sender, EventArgs e)
        {
            // Only a note that has never been saved and is in APPEND gets a new number when its
            // date changes.
            if (cFrm_Guid == Guid.Empty && cFrm_Task == FormTask.APPEND)
            {
                var strCode = TaoSoChungTu();
                if (strCode.Trim() == "")
                {
                    ShowWarning("Có lỗi khi tạo mới số chứng từ, vui lòng kiểm tra lại hoặc liên hệ người quản trị");
                    return;
                }
                txtSoChungTu.Text = strCode;
            }
            // The due date is always the note date plus txtNgayCongNo days, for example 30 days
            // later. The cast drops any fraction.
            txtHanThanhToan.Value = txtNgayChungTu.Value.AddDays((Int32)txtNgayCongNo.Value);
        }

        private void cmdAddHangHoa_Click(object sender, EventArgs e)
        {
            // A customer is required because AddHangHoa uses txtMaKH.Tag to look up that
            // customer's latest price.
            if (txtMaKH.Tag == null || txtMaKH.Tag.ToString().Trim() == "")
            {
                ShowWarning("Chưa chọn khách hàng để lập hóa đơn. Vui lòng kiểm tra lại.");
                cmdChonKH.Focus();
                return;
            }
            WIN_PROJECT.HangHoa.Frm_ChonChatLieu frm = new HangHoa.Frm_ChonChatLieu(strFilterCode,strFilterName);
            // The picker receives AddHangHoa as its add callback.
            frm.objAddItemCode = AddHangHoa;
            DialogResult dr = frm.ShowDialog();
            if (dr == DialogResult.OK)
            {
                string strBarcode = frm.pReturnValue;
                strFilterCode = frm.pFilterCode;
                strFilterName = frm.pFilterName;
                // After OK, the returned barcode goes through the same append path as the
                // callback.
                AddHangHoa(strBarcode);
            }
            // The filters are kept whatever the result, so a cancelled picker still reopens with
            // the same filters.
            strFilterCode = frm.pFilterCode;
            strFilterName = frm.pFilterName;
        }

        private void cmdDelHangHoa_Click(object sender, EventArgs e)
        {
            // Returns when there are no lines or when the header row or no row is selected.
            if (WList.Rows.Count == 1) return;
            if(WList.Row<=0) return;
            // A line with any returned quantity cannot be removed.
            if (double.Parse(WList.Rows[WList.Row]["SoLuongDaTraLai"].ToString()) > 0)
            {
                ShowWarning("Không thể xóa chất liệu này, chất liệu này đã được lập phiếu trả hàng");
                return;
            }
            if (!ShowConfirm("Bạn có chắc muốn xóa chất liệu [" + WList.Rows[WList.Row]["TenChatLieu"].ToString().Trim() + "] ra khỏi danh sách ?")) return;
            // The grid is bound, so removing the row removes the item from dataSource. The totals
            // are then recalculated.
            WList.RemoveItem(WList.Row);
            TinhTong();
        }

        /// <summary>
        /// Reads a material line by barcode; a failed lookup returns without any message. When this
        /// customer has a latest price for the material, DonGia, TienHang and ThanhTien are all set
        /// to that price, which is one unit's worth. Index -1 appends; any other index replaces
        /// list item index, which is grid row index+1 because row 0 is the header.
        /// </summary>
        private void AddHangHoa(string strBarcode, int index = -1)
        {
            var responseValue = _HangHoaService.GetChatLieuByBarcodeViewGiaoHang(strBarcode);
            if (!CheckResultIsSuccess(responseValue)) return;
            var data = responseValue.ObjectValue;
            // Throws if txtMaKH.Tag does not parse as an int, so callers must have a customer
            // chosen.
            var resGetGia = _GiaoHangService.GetGiaGanNhat(int.Parse(txtMaKH.Tag.ToString()), data.ChatLieu_Id);
            if (resGetGia.StatusCode == ServiceResponseStatusCode.SUCCESS && resGetGia.ObjectValue != null)
            {
                data.DonGia = resGetGia.ObjectValue.DonGia;
                data.TienHang = data.DonGia;
                data.ThanhTien = data.DonGia;
            }


            if(index == -1)
            {
                dataSource.Add(data);
                WList.Select(WList.Rows.Count - 1, 4);
            }
            else
            {
                dataSource[index] = data;
                // Item 2 of the list is grid row 3. Column 4 is selected so entry can continue on
                // that line.
                WList.Select(index + 1, 4);
            }
            TinhTong();
        }

        /// <summary>
        /// Builds a line from the given values instead of the latest-price lookup. TienHang is not
        /// set from the arguments. Each double-to-decimal cast throws OverflowException for NaN or
        /// for values outside the decimal range.
        /// </summary>
        private void AddHangHoa(string strBarcode, string strNoiDungIn, string strGiaCong, double decKhoIn, double decChieuDai, double decSoLuong,
            double decSoM2, double decDonGia, double decThanhTien, string strGhiChu, int index = -1)
        {
            var responseValue = _HangHoaService.GetChatLieuByBarcodeViewGiaoHang(strBarcode);
            if (!CheckResultIsSuccess(responseValue)) return;
            var data = responseValue.ObjectValue;
            data.NoiDungIn = strNoiDungIn;
            data.GiaCong = strGiaCong;
            data.KhoIn = (decimal)decKhoIn;
            data.ChieuDai = (decimal)decChieuDai;
            data.SoLuong = (decimal)decSoLuong;
            data.SoM2 = (decimal)decSoM2;
            data.DonGia = (decimal)decDonGia;
            data.ThanhTien = (decimal)decThanhTien;
            data.GhiChu = strGhiChu;


            if (index == -1)
            {
                dataSource.Add(data);
                WList.Select(WList.Rows.Count - 1, 4);
            }
            else
            {
                dataSource[index] = data;
                WList.Select(index + 1, 4);
            }
            TinhTong();
        }

        /// <summary>
        /// Only the MaChatLieu button is handled. Lines copied from a request keep their material
        /// and the button is cancelled. For any other line, the picked material replaces the whole
        /// item, so that line's typed quantity and other values are lost. Totals are recalculated
        /// even when the picker is cancelled.
        /// </summary>
        private void WList_CellButtonClick(object sender, RowColEventArgs e)
        {
            switch (WList.Cols[e.Col].Name.Trim())
            {
                case "MaChatLieu":
                    if (WList.Rows[e.Row]["DeNghi_Id"] != null && WList.Rows[e.Row]["DeNghi_Id"].ToString().Trim() != "")
                    {
                        e.Cancel = true;
                        return;
                    }
                    Frm_ChonChatLieu frm = new Frm_ChonChatLieu();
                    DialogResult dr = frm.ShowDialog();
                    if (dr == DialogResult.OK)
                    {
                        string strBarcode = frm.pReturnValue;
                        AddHangHoa(strBarcode, e.Row - 1);
                    }
                    TinhTong();
                    break;
            }
        }

        #endregion ----- PHUONG THUC -----


        #region ----- ham database ----
                
        /// <summary>
        /// Fills the header, staff, customer, commission fields, totals and lines from the stored
        /// note. Returns false for an empty id, a failed lookup or any exception, whose message is
        /// shown to the user.
        /// </summary>
        private bool ShowData(Guid Id)
        {
            try
            {
                if (Id == Guid.Empty) return false;
                var responseValue = _GiaoHangService.GetGiaoHangById(Id);
                if (!CheckResultIsSuccess(responseValue))
                {
                    ShowWarning("Không tìm thấy chứng từ này!");
                    return false;
                }

                GiaoHangModel = responseValue.ObjectValue;
                var resNhanVien = _DoiTuongService.GetNhanVienById(GiaoHangModel.NhanVien_Id.Value);
                var resKhachHang = _DoiTuongService.GetKhachHangById(GiaoHangModel.KhachHang_Id.Value);
                var resGiaoHangChiTiet = _GiaoHangService.GetListGiaoHangChiTiet(Id);

                ClientService clineService = new ClientService();
                var resChiNhanh = clineService.GetChiNhanhById(GiaoHangModel.ChiNhanh_Id.Value);
                // The branch, staff and customer results are used without checks. A failed lookup
                // throws here and ends in the catch.
                lblMaChiNhanh.Text = resChiNhanh.ObjectValue.Ma;
                txtSoChungTu.Text = GiaoHangModel.SoChungTu;
                // Setting the date fires ValueChanged, which recomputes the due date with the
                // previous day count. The lines below then set the correct due date, so this order
                // must be kept.
                txtNgayChungTu.Value = GiaoHangModel.NgayChungTu.Value;
                txtNgayCongNo.Value = GiaoHangModel.SoNgayCongNo ?? 0;
                // A stored due date wins. Otherwise it is derived: a note date plus a SoNgayCongNo
                // of 30 gives a due date 30 days later.
                if (GiaoHangModel.HanThanhToan == null)
                {
                    txtHanThanhToan.Value = GiaoHangModel.NgayChungTu.Value.AddDays(GiaoHangModel.SoNgayCongNo ?? 0);
                }
                else
                {
                    txtHanThanhToan.Value = GiaoHangModel.HanThanhToan.Value;
                }
                txtDienGiai.Text = GiaoHangModel.DienGiai;
                txtNguoiDat.Text = GiaoHangModel.NguoiDatHang;
                txtThoiGianGH.Text = GiaoHangModel.ThoiGianGiaoHang;
                chkXuatHoaDon.Checked = GiaoHangModel.XuatHoaDon ?? false;
                txtThongTinXHD.Text = GiaoHangModel.ThongTinXuatHoaDon ?? "";

                txtMaNhanVien.Text = resNhanVien.ObjectValue.MaDoiTuong;
                txtMaNhanVien.Tag = resNhanVien.ObjectValue.Id;
                txtTenNhanVien.Text = resNhanVien.ObjectValue.Ten;
                txtMaKH.Text = resKhachHang.ObjectValue.MaDoiTuong;
                txtMaKH.Tag = resKhachHang.ObjectValue.Id;
                txtTenKH.Text = resKhachHang.ObjectValue.Ten;
                txtEmailKH.Text = resKhachHang.ObjectValue.Email;
                txtSDTKH.Text = string.Format("{0} - {1}", resKhachHang.ObjectValue.DienThoai, resKhachHang.ObjectValue.DienThoai2);

                // The address list must be loaded for this customer before the stored address is
                // put into the combo.
                LoadDiaChiKhachHang(resKhachHang.ObjectValue.Id);
                cboDiaChiGiaoHang.Text = GiaoHangModel.DiaChiGiaoHang;

                // The department list depends on the chosen address, so it is loaded after the
                // address is set.
                LoadBoPhanKhachHang(GiaoHangModel.DiaChiGiaoHang);
                cboBoPhanGiaoHang.Text = GiaoHangModel.BoPhanGiaoHang;
                lblTinhTrangGiaoHang.Text = (GiaoHangModel.IsDaGiaoHang ?? false) ? "Đã giao hàng" : "..........";
                lblTinhTrangXHD.Text = (GiaoHangModel.IsDaXuatHoaDon ?? false) ? "Đã xuất hóa đơn" : "..........";
                
                //Thông tin Hoa Hồng

                if (GiaoHangModel.ThuHuongHoaHong_Id != null)
                {
                    var resKH = _DoiTuongService.GetKhachHangById(GiaoHangModel.ThuHuongHoaHong_Id.Value);
                    if (resKH != null && resKH.ObjectValue != null)
                    {
                        txtMaTHHH.Text = resKH.ObjectValue.MaDoiTuong;
                        txtMaTHHH.Tag = resKH.ObjectValue.Id;
                        txtTenTHHH.Text = resKH.ObjectValue.Ten;
                    }
                }
                if (GiaoHangModel.NhanVienThietKe_Id != null)
                {
                    var NV = _DoiTuongService.GetNhanVienById(GiaoHangModel.NhanVienThietKe_Id.Value);
                    if (NV != null && NV.ObjectValue != null)
                    {
                        txtMaNVTK.Text = NV.ObjectValue.MaDoiTuong;
                        txtMaNVTK.Tag = NV.ObjectValue.Id;
                        txtTenNVTK.Text = NV.ObjectValue.Ten;
                    }
                }
                if (GiaoHangModel.NhanVienKinhDoanh_Id != null)
                {
                    var NV = _DoiTuongService.GetNhanVienById(GiaoHangModel.NhanVienKinhDoanh_Id.Value);
                    if (NV != null && NV.ObjectValue != null)
                    {
                        txtMaNVKD.Text = NV.ObjectValue.MaDoiTuong;
                        txtMaNVKD.Tag = NV.ObjectValue.Id;
                        txtTenNVKD.Text = NV.ObjectValue.Ten;
                    }
                }

                txtTongTienHang.Value = GiaoHangModel.TienHang ?? 0;
                // The rate is cut to an integer for the combo text, so 10.0 shows as "10".
                cboTyLeThue.Text = ((int)(GiaoHangModel.TyLeThue ?? 0)).ToString();
                txtTongTienThue.Value = GiaoHangModel.TienThue ?? 0;
                txtTongThanhTien.Value = GiaoHangModel.ThanhTien ?? 0;
                txtTongTienHoaHong.Value = GiaoHangModel.TienHoaHong ?? 0;
                txtTongDaThanhToan.Value = GiaoHangModel.DaThanhToan ?? 0;
                txtTongDaTraHang.Value = GiaoHangModel.DaTraHang ?? 0;
                // The balance is total minus returns minus payments: 1,000,000 − 200,000 − 300,000
                // = 500,000.
                txtTongConNo.Value = (GiaoHangModel.ThanhTien ?? 0) - (GiaoHangModel.DaTraHang ?? 0) - (GiaoHangModel.DaThanhToan ?? 0);

                dataSource.Clear();
                // Lines are refilled only when the line lookup succeeds; otherwise the grid stays
                // empty.
                if (CheckResultIsSuccess(resGiaoHangChiTiet))
                {
                    foreach (var item in resGiaoHangChiTiet.ObjectValue)
                    {
                        dataSource.Add(item);
                    }
                }
                
                GetCongNoKhachHang(GiaoHangModel.KhachHang_Id??0);
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Appends the open lines of each request id. The header comes from the request at the last
        /// position in the list. Empty ids and requests that fail to load are skipped, so if the
        /// last one fails no header is filled. If the last id also appears earlier, IndexOf returns
        /// the earlier position and no header is filled, and that request's lines are added twice.
        /// </summary>
        private bool ShowCopyTo(List<Guid> Id_List)
        {
            try
            {
                dataSource.Clear();
                foreach (var id in Id_List)
                {
                    if (id == Guid.Empty)
                    {
                        continue;
                    }
                    var resDeNghi = _DeNghiService.GetDeNghiById(id);
                    if (!CheckResultIsSuccess(resDeNghi))
                    {
                        continue;
                    }
                    DeNghiModel = resDeNghi.ObjectValue;
                    if (Id_List.IndexOf(id) == Id_List.Count - 1)
                    {
                        var resNhanVien = _DoiTuongService.GetNhanVienById(DeNghiModel.NhanVien_Id.Value);
                        var resKhachHang = _DoiTuongService.GetKhachHangById(DeNghiModel.KhachHang_Id.Value);

                        // The note is in APPEND here, so the date change renumbers it. The next
                        // line renumbers again for the same date.
                        txtNgayChungTu.Value = DeNghiModel.NgayChungTu.Value;
                        txtSoChungTu.Text = TaoSoChungTu();
                        txtDienGiai.Text = DeNghiModel.DienGiai;
                        txtNguoiDat.Text = DeNghiModel.NguoiDatHang;
                        txtThoiGianGH.Text = DeNghiModel.ThoiGianGiaoHang;
                        chkXuatHoaDon.Checked = DeNghiModel.XuatHoaDon ?? false;
                        txtThongTinXHD.Text = DeNghiModel.ThongTinXuatHoaDon ?? "";
                        // The creator is the current user, not the request's staff.
                        txtMaNhanVien.Text = Session.currentNhanVien.MaDoiTuong.Trim();
                        txtMaNhanVien.Tag = Session.currentNhanVien.Id;
                        txtTenNhanVien.Text = Session.currentNhanVien.Ten.Trim();
                        txtMaKH.Text = resKhachHang.ObjectValue.MaDoiTuong;
                        txtMaKH.Tag = resKhachHang.ObjectValue.Id;
                        txtTenKH.Text = resKhachHang.ObjectValue.Ten;

                        LoadDiaChiKhachHang(resKhachHang.ObjectValue.Id);
                        cboDiaChiGiaoHang.Text = DeNghiModel.DiaChiGiaoHang;

                        LoadBoPhanKhachHang(cboDiaChiGiaoHang.Text);
                        cboBoPhanGiaoHang.Text = DeNghiModel.BoPhanGiaoHang;
                        
                        txtNgayCongNo.Value = resKhachHang.ObjectValue.SoNgayCongNo ?? 0;
                        txtNgayCongNo_ValueChanged(null, null);

                        cboTyLeThue.Text = ((int)(DeNghiModel.TyLeThue ?? 0)).ToString();
                        //Tong Tien Hang Tong Tien Thue Tong Thanh Tien Se Tu Dong Chay ben Detail
                        txtTongDaThanhToan.Value = 0;
                        txtTongDaTraHang.Value = 0;
                        txtTongConNo.Value = 0;

                        //Thông tin Hoa Hồng
                        if (DeNghiModel.NhanVienThietKe_Id != null)
                        {
                            var NV = _DoiTuongService.GetNhanVienById(DeNghiModel.NhanVienThietKe_Id.Value);
                            if (NV != null && NV.ObjectValue != null)
                            {
                                txtMaNVTK.Text = NV.ObjectValue.MaDoiTuong;
                                txtMaNVTK.Tag = NV.ObjectValue.Id;
                                txtTenNVTK.Text = NV.ObjectValue.Ten;
                            }
                        }
                        if (DeNghiModel.NhanVienKinhDoanh_Id != null)
                        {
                            var NV = _DoiTuongService.GetNhanVienById(DeNghiModel.NhanVienKinhDoanh_Id.Value);
                            if (NV != null && NV.ObjectValue != null)
                            {
                                txtMaNVKD.Text = NV.ObjectValue.MaDoiTuong;
                                txtMaNVKD.Tag = NV.ObjectValue.Id;
                                txtTenNVKD.Text = NV.ObjectValue.Ten;
                            }
                        }
                        else
                        {
                            // With no sales staff on the request, the current user is used, but
                            // only when the user sells.
                            if (Session.currentNhanVien.IsNVKD ?? false)
                            {
                                txtMaNVKD.Text = Session.currentNhanVien.MaDoiTuong.Trim();
                                txtMaNVKD.Tag = Session.currentNhanVien.Id;
                                txtTenNVKD.Text = Session.currentNhanVien.Ten.Trim();
                            }
                        }


                    }

                    // Each line gets a new id, and its quantity is SoLuongConLai rather than the
                    // request's full quantity. Commission starts at 0. DeNghi_Id links the line to
                    // its request, which also locks its material in WList_CellButtonClick.
                    var resChiTiet = _DeNghiService.GetListDeNghiChiTietOpen(id);
                    if (CheckResultIsSuccess(resChiTiet))
                    {
                        foreach (var item in resChiTiet.ObjectValue)
                        {

                            ViewGiaoHangChiTiet dt = new ViewGiaoHangChiTiet()
                            {
                                Id = Guid.NewGuid(),
                                ChatLieu_Id = item.ChatLieu_Id,
                                MaChatLieu = item.MaChatLieu,
                                TenChatLieu = item.TenChatLieu,
                                KhoIn = item.KhoIn,
                                ChieuDai = item.ChieuDai,
                                TinhDonGiaTheoM2 = item.TinhDonGiaTheoM2,
                                SoM2 = item.SoM2,
                                SoLuong = item.SoLuongConLai,
                                SoLuongDaTraLai = 0,
                                SoDeNghi = DeNghiModel.SoChungTu,
                                DeNghi_Id = id,
                                DeNghiChiTiet_Id = item.Id,

                                DonGia = item.DonGia,
                                TienHang = item.TienHang,
                                TyLeThue = item.TyLeThue,
                                TienThue = item.TienThue,
                                ThanhTien = item.ThanhTien,

                                TyLeHoaHong = 0,
                                TienHoaHong = 0,

                                GhiChu = item.GhiChu,
                                
                                NoiDungIn = item.NoiDungIn,
                                GiaCong = item.GiaCong

                            };
                            dataSource.Add(dt);
                        }
                        // The debt is reloaded for each request that has lines, so the last one
                        // read wins.
                        GetCongNoKhachHang(DeNghiModel.KhachHang_Id ?? 0);
                    }
                }
                // Totals are computed once after all the lines have been added.
                TinhTong();
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
                return false;
            }
            // The number is locked only after success. An exception returns false before this line
            // runs.
            txtSoChungTu.ReadOnly = true;
            return true;
        }
        #endregion



    }
}
