/*
 * Lets a user create, copy from quotations, view, edit and delete a request whose lines are
 * materials held in dataSource and shown in the WList grid. Load reads the user's rights and, by
 * cFrm_Task, starts a blank request, copies quotations or shows a saved one. The EnableControl
 * property switches between browse and editing mode. Saving validates with CheckValid, then
 * creates or updates depending on whether cFrm_Guid is empty. Add and Edit keep the shown id in
 * cFrm_OldGuid so Cancel can reload it. Adding and removing lines renumbers SoThuTu and calls
 * TinhTong to refresh the totals.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using WIN_PROJECT.Document;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Models.Enum;
using WIN_PROJECT.Common.Language;
using WIN_PROJECT.Services;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Common.List;
using C1.Win.C1FlexGrid;
using WIN_PROJECT.Untils;
using WIN_PROJECT.Common.Sercuritys;
using WIN_PROJECT.HangHoa;
using C1.Win.C1Input;
using Microsoft.WindowsAPICodePack.Dialogs;
using PELTETO.Helper;

namespace WIN_PROJECT.KhoHang
{
    public partial class Frm_DeNghi : BaseForm
    {
        #region Form
        /// <summary>
        /// Default function code, used when the caller has not set cFrm_MaChucNang; the user's
        /// rights are read under whichever code wins.
        /// </summary>
        private readonly string cFrm_BaseMaChucNang = "DE_NGHI";
        /// <summary>
        /// The saved request on screen; null while a new one is being entered, and Edit, Delete and
        /// the invoicing link return early when it is null.
        /// </summary>
        private DeNghi DeNghiModel;
        /// <summary>
        /// Lines bound to WList. Grid row 0 is the header, so list index i is grid row i + 1;
        /// CheckValid and AddHangHoa rely on this.
        /// </summary>
        private BindingList<ViewDeNghiChiTiet> dataSource = new SortableBindingList<ViewDeNghiChiTiet>();
        /// <summary>
        /// Backing field for EnableControl: true is browse mode, false is editing mode.
        /// </summary>
        private bool _EnableControl;
        private CancellationTokenSource _cts;
        /// <summary>
        /// Last filters typed in the material picker, passed back to the next picker so it reopens
        /// with them.
        /// </summary>
        private string strFilterCode = "", strFilterName = "";
        /// <summary>
        /// Service objects are created once per form and reused by every handler.
        /// </summary>
        private DeNghiService _DeNghiService = new DeNghiService();
        private DoiTuongService _DoiTuongService = new DoiTuongService();
        private BaoGiaService _BaoGiaService = new BaoGiaService();
        private ChatLieuService _ChatLieuService = new ChatLieuService();

        public Frm_DeNghi()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads the user's rights on the form's code, then opens the request as the caller asked:
        /// a new one (ADD), a new one copied from the quotations in cFrm_GuidDH_List (COPY), or the
        /// saved request cFrm_Guid, ready to edit (EDIT) or to view.
        /// </summary>
        private void Frm_DeNghi_Load(object sender, EventArgs e)
        {
            // A code set by the caller is kept; otherwise the form's own code is used, so
            // GetQuyenNguoiDung reads rights for the right function.
            cFrm_MaChucNang = !string.IsNullOrEmpty(cFrm_MaChucNang) ? cFrm_MaChucNang : cFrm_BaseMaChucNang;
            GetQuyenNguoiDung();
            // Without view rights the form disposes itself and returns before any data is bound.
            if (!isXem)
            {
                ShowWarning(GetLanguage(LangConfigType.NOT_HAVE_ACCESS));
                Dispose();
                return;
            }
            isLoaded = false;
            // Bound before FormatGrid, because the grid's columns come from the bound item type
            // and FormatGrid looks them up by name.
            WList.DataSource = dataSource;
            FormatGrid();
            // Starts in browse mode; cmdAdd_Click or cmdEdit_Click switch to editing mode when the
            // task asks for it.
            EnableControl = true;
            // Kept in a local because cmdAdd_Click sets cFrm_Task to ADD, so only the local still
            // says COPY when the next line checks it.
            var task = cFrm_Task;
            // ADD and COPY need add rights; without them the code falls to the else branch and
            // shows cFrm_Guid. COPY first clears the form through cmdAdd_Click and then fills it
            // from the quotations. Edit mode is entered only if ShowData loaded the request.
            if ((task == FormTask.ADD || task == FormTask.COPY) && isThem)
            {
                cmdAdd_Click(sender, e);
                if (task == FormTask.COPY) ShowCopyTo(cFrm_GuidDH_List);
            }
            else if (ShowData(cFrm_Guid) && cFrm_Task == FormTask.EDIT)
                cmdEdit_Click(sender, e);
            isLoaded = true;
        }

        /// <summary>
        /// The refresh button reloads the form as its Load does.
        /// </summary>
        private void Frm_HoaDonBanHang_Load(object sender, EventArgs e)
        {
            Frm_DeNghi_Load(sender, e);
        }

        /// <summary>
        /// The lines grid shows what is typed on a line; the production-order fields (LSX_*) and the
        /// ids stay bound but hidden. The material and printer-type cells carry the picker button
        /// that WList_CellButtonClick opens.
        /// </summary>
        private void FormatGrid()
        {
            // Hidden by name pattern, so any later property starting with LSX_ or ending in _Id is
            // hidden as well.
            foreach (Column col in WList.Cols)
                if (col.Name.StartsWith("LSX_") || col.Name == "LineNo" || col.Name == "Id" || col.Name.EndsWith("_Id")) col.Visible = false;
            // These columns stay read-only even when WList.AllowEditing is turned on in editing
            // mode.
            foreach (var name in new[] { "SoThuTu", "TenChatLieu", "SoM2", "SoLuongXuatKho", "SoLuongConLai", "IsInHoanTat", "TenNhanVienHoanTat", "ThoiGianHoanTat", "IsDaKiemHang", "TenNhanVienKiemHang", "ThoiGianKiemHang" })
                WList.Cols[name].AllowEditing = false;
            // A ComboList of "..." gives the cell an ellipsis button that raises the grid's
            // cell-button event instead of opening a dropdown.
            WList.Cols["MaChatLieu"].ComboList = "...";
            WList.Cols["TenLoaiMayIn"].ComboList = "...";
            WList.Cols["TenChatLieu"].Width = 250;
            WList.Cols["NoiDungIn"].Width = 200;
        }

        /// <summary>
        /// Fills the summary grid: the lines merged as the summary print merges them (same material,
        /// size and unit price), their quantities, areas and amounts added up.
        /// </summary>
        private void TaoHangMucTongHop()
        {
            // Example: two lines with the same material, width 1.2, length 3 and price 50,000,
            // with quantities 2 and 3, become one row with SoLuong 5. A line that differs only in
            // price stays separate. MaChatLieu and TinhDonGiaTheoM2 are not in the key, so they
            // come from the group's first line. SoThuTu numbers the groups from 1 in order of
            // first appearance.
            var tongHop = dataSource.GroupBy(x => new { x.ChatLieu_Id, x.TenChatLieu, x.KhoIn, x.ChieuDai, x.DonGia })
                .Select((g, i) => new ViewDeNghiChiTiet
                {
                    Id = Guid.NewGuid(),
                    SoThuTu = i + 1,
                    ChatLieu_Id = g.Key.ChatLieu_Id,
                    MaChatLieu = g.First().MaChatLieu,
                    TenChatLieu = g.Key.TenChatLieu,
                    KhoIn = g.Key.KhoIn,
                    ChieuDai = g.Key.ChieuDai,
                    TinhDonGiaTheoM2 = g.First().TinhDonGiaTheoM2,
                    DonGia = g.Key.DonGia,
                    SoLuong = g.Sum(x => x.SoLuong),
                    SoM2 = g.Sum(x => x.SoM2),
                    TienHang = g.Sum(x => x.TienHang),
                    TienThue = g.Sum(x => x.TienThue),
                    ThanhTien = g.Sum(x => x.ThanhTien),
                    GhiChu = "",
                    NoiDungIn = "",
                    GiaCong = ""
                }).ToList();
            // The summary rows are new objects, so edits here do not reach dataSource. The summary
            // grid is formatted after binding because binding rebuilds its columns.
            WListTongHop.DataSource = new SortableBindingList<ViewDeNghiChiTiet>(tongHop);
            FormatGridTongHop();
        }

        /// <summary>
        /// Edits the invoicing flag and details of a saved request in browse mode, as the delivery
        /// note does, and saves them at once.
        /// </summary>
        private void lblEditInfoXHD_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Only a saved request that is loaded can have its invoicing info changed this way.
            if (cFrm_Guid == Guid.Empty || DeNghiModel == null) return;
            // The same branch check that Edit and Delete use.
            if (!CheckAllowChiNhanh(DeNghiModel.ChiNhanh_Id.Value)) return;
            var frm = new frmEditThongTinXuatHoaDon();
            frm.chkXuatHoaDon.Checked = DeNghiModel.XuatHoaDon ?? false;
            frm.txtThongTinXHD.Text = DeNghiModel.ThongTinXuatHoaDon ?? "";
            // Cancel leaves the request and the form unchanged.
            if (frm.ShowDialog() == DialogResult.Cancel) return;
            bool isXHD = frm.chkXuatHoaDon.Checked;
            // Values are read before the dialog is disposed.
            string thongTinXHD = frm.txtThongTinXHD.Text;
            frm.Dispose();
            // The service call goes out straight away, so the change does not wait for the main
            // Save.
            var res = _DeNghiService.UpdateDeNghi_ThongTinXuatHoaDon(DeNghiModel.Id, isXHD, thongTinXHD);
            if (!CheckResultIsSuccess(res))
            {
                ShowWarning(res.Description);
                return;
            }
            // The model and the form's own fields are updated only after the service succeeds, so
            // the screen matches what is stored.
            DeNghiModel.XuatHoaDon = chkXuatHoaDon.Checked = isXHD;
            DeNghiModel.ThongTinXuatHoaDon = txtThongTinXHD.Text = thongTinXHD;
        }

        /// <summary>
        /// Picks the job folder that is saved with the request.
        /// </summary>
        private void cmdChoosePath_Click(object sender, EventArgs e)
        {
            // The dialog opens at the current path, and the text changes only when the user
            // presses OK.
            using (var dialog = new FolderBrowserDialog { SelectedPath = txtDuongDanThuMuc.Text })
                if (dialog.ShowDialog() == DialogResult.OK) txtDuongDanThuMuc.Text = dialog.SelectedPath;
        }
        #endregion

        #region Format Grid
        /// <summary>
        /// The summary grid shows material, size, price and totals and hides staff, check,
        /// production and per-line text columns. Sizes and quantities show up to three decimals,
        /// for example 1234.5678 as "1,234.568". Money columns show whole numbers, for example
        /// 1234567 as "1,234,567".
        /// </summary>
        private void FormatGridTongHop()
        {
            WListTongHop.Cols["LineNo"].Visible = false;
            WListTongHop.Cols["Id"].Visible = false;
            WListTongHop.Cols["ChatLieu_Id"].Visible = false;
            WListTongHop.Cols["MaChatLieu"].Visible = false;
            WListTongHop.Cols["SoLuongXuatKho"].Visible = false;
            WListTongHop.Cols["LoaiMayIn_Id"].Visible = false;
            WListTongHop.Cols["NhanVienHoanTat_Id"].Visible = false;
            WListTongHop.Cols["NhanVienKiemHang_Id"].Visible = false;
            WListTongHop.Cols["IsInHoanTat"].Visible = false;
            WListTongHop.Cols["TenNhanVienHoanTat"].Visible = false;
            WListTongHop.Cols["ThoiGianHoanTat"].Visible = false;
            WListTongHop.Cols["IsDaKiemHang"].Visible = false;
            WListTongHop.Cols["TenNhanVienKiemHang"].Visible = false;
            WListTongHop.Cols["ThoiGianKiemHang"].Visible = false;
            WListTongHop.Cols["NoiDungIn"].Visible = false;
            WListTongHop.Cols["GiaCong"].Visible = false;
            WListTongHop.Cols["TyLeThue"].Visible = false;

            WListTongHop.Cols["DonGia"].Width = 80;
            WListTongHop.Cols["TienHang"].Width = 80;
            WListTongHop.Cols["TyLeThue"].Width = 50;
            WListTongHop.Cols["TienThue"].Width = 80;
            WListTongHop.Cols["ThanhTien"].Width = 80;
            WListTongHop.Cols["TenChatLieu"].Width = 300;
            WListTongHop.Cols["TenLoaiMayIn"].Visible = false;
            WListTongHop.Cols["KhoIn"].Width = 70;
            WListTongHop.Cols["ChieuDai"].Width = 70;
            WListTongHop.Cols["TinhDonGiaTheoM2"].Width = 50;
            // A Boolean column type makes the grid draw the flag as a check box.
            WListTongHop.Cols["TinhDonGiaTheoM2"].DataType = Type.GetType("System.Boolean");
            WListTongHop.Cols["SoM2"].Width = 70;
            // SoM2 here is a sum over merged lines, so it is not edited directly.
            WListTongHop.Cols["SoM2"].AllowEditing = false;
            WListTongHop.Cols["SoLuong"].Width = 70;
            WListTongHop.Cols["SoLuongXuatKho"].Visible = false;
            WListTongHop.Cols["SoLuongConLai"].Visible = false;
            WListTongHop.Cols["GhiChu"].Width = 200;

            WListTongHop.Cols["KhoIn"].DataType = Type.GetType("System.Decimal");
            WListTongHop.Cols["KhoIn"].Format = "###,###,##0.###";
            WListTongHop.Cols["ChieuDai"].DataType = Type.GetType("System.Decimal");
            WListTongHop.Cols["ChieuDai"].Format = "###,###,##0.###";
            WListTongHop.Cols["SoM2"].DataType = Type.GetType("System.Decimal");
            WListTongHop.Cols["SoM2"].Format = "###,###,##0.###";
            WListTongHop.Cols["SoLuong"].DataType = Type.GetType("System.Decimal");
            WListTongHop.Cols["SoLuong"].Format = "###,###,##0.###";
            WListTongHop.Cols["SoLuongXuatKho"].DataType = Type.GetType("System.Decimal");
            WListTongHop.Cols["SoLuongXuatKho"].Format = "###,###,##0.###";
            WListTongHop.Cols["SoLuongConLai"].DataType = Type.GetType("System.Decimal");
            WListTongHop.Cols["SoLuongConLai"].Format = "###,###,##0.###";
            WListTongHop.Cols["DonGia"].DataType = Type.GetType("System.Decimal");
            WListTongHop.Cols["DonGia"].Format = "###,###,##0";
            WListTongHop.Cols["TienHang"].DataType = Type.GetType("System.Decimal");
            WListTongHop.Cols["TienHang"].Format = "###,###,##0";
            WListTongHop.Cols["TyLeThue"].DataType = Type.GetType("System.Decimal");
            WListTongHop.Cols["TyLeThue"].Format = "###,###,##0";
            WListTongHop.Cols["TienThue"].DataType = Type.GetType("System.Decimal");
            WListTongHop.Cols["TienThue"].Format = "###,###,##0";
            WListTongHop.Cols["ThanhTien"].DataType = Type.GetType("System.Decimal");
            WListTongHop.Cols["ThanhTien"].Format = "###,###,##0";
        }
        #endregion

        #region ShowCopyTo
        /// <summary>
        /// Appends the lines of each quotation id, in list order, to an emptied dataSource. Header
        /// fields come only from the last id; if that id is empty or its quotation fails to load,
        /// the header is not filled. Empty ids and quotations that fail to load are skipped. Any
        /// exception shows its message and returns false, and lines added before the failure stay
        /// in the grid.
        /// </summary>
        private bool ShowCopyTo(List<Guid> Id_List)
        {
            try
            {
                // Clears the blank request cmdAdd_Click left, so only copied lines remain.
                dataSource.Clear();
                foreach (Guid id in Id_List)
                {
                    if (id == Guid.Empty) continue;

                    //lấy báo giá
                    ServiceObjectRepsonse<BaoGia> objBG = _BaoGiaService.GetBaoGiaById(id);
                    if (!CheckResultIsSuccess(objBG)) continue;
                    BaoGia cBG = objBG.ObjectValue;
                    if (Id_List.IndexOf(id) == (Id_List.Count - 1))//Nếu là copy cuối cùng
                    {
                        //nhân viên tạo phiếu
                        var objNV = _DoiTuongService.GetNhanVienById(cBG.NhanVien_Id.Value);
                        //khách hàng
                        var objKH = _DoiTuongService.GetKhachHangById(cBG.KhachHang_Id.Value);

                        //Ngày chứng từ
                        txtNgayChungTu.Value = cBG.NgayChungTu.Value;
                        // The number follows the copied quotation's date, not the current date.
                        txtSoChungTu.Text = TaoSoChungTu();
                        txtDienGiai.Text = cBG.DienGiai;
                        chkIsShowLSXChiTiet.Checked = false;
                        // The creator is the logged-in employee, as in cmdAdd_Click, not the
                        // quotation's employee.
                        txtMaNhanVien.Text = Session.currentNhanVien.MaDoiTuong.Trim();
                        txtMaNhanVien.Tag = Session.currentNhanVien.Id;
                        txtTenNhanVien.Text = Session.currentNhanVien.Ten.Trim();
                        //Khách hàng
                        txtMaKH.Text = objKH.ObjectValue.MaDoiTuong;
                        txtMaKH.Tag = objKH.ObjectValue.Id;
                        txtTenKH.Text = objKH.ObjectValue.Ten;
                        txtEmailKH.Text = objKH.ObjectValue.Email;
                        // Both phone numbers are joined as "A - B"; if the second one is empty the
                        // text ends in " - ".
                        txtSDTKH.Text = string.Format("{0} - {1}", objKH.ObjectValue.DienThoai, objKH.ObjectValue.DienThoai2);
                        // Order matters: the customer's address list is loaded before the address
                        // is set, and the department list for that address is loaded before the
                        // department is set.
                        LoadDiaChiKhachHang(objKH.ObjectValue.Id);
                        cboDiaChiGiaoHang.Text = cBG.DiaChi;
                        LoadBoPhanKhachHang(cboDiaChiGiaoHang.Text);
                        cboBoPhanGiaoHang.Text = cBG.BoPhan;
                    }
                    //lấy báo giá chi tiết
                    ServiceObjectRepsonse<List<ViewBaoGiaChiTiet>> objBGCT = _BaoGiaService.GetListBaoGiaChiTiet(id);
                    if (CheckResultIsSuccess(objBGCT))
                    {
                        foreach (var item in objBGCT.ObjectValue)
                        {
                            // Each copied line gets a new Id. TienThue and the printer type are
                            // not carried over, so each line still needs a printer type before
                            // CheckValid lets the request be saved.
                            var objNew = new ViewDeNghiChiTiet()
                            {
                                Id = Guid.NewGuid(),
                                ChatLieu_Id = item.ChatLieu_Id,
                                MaChatLieu = item.MaChatLieu,
                                TenChatLieu = item.TenChatLieu,
                                KhoIn = item.KhoIn,
                                ChieuDai = item.ChieuDai,
                                TinhDonGiaTheoM2 = item.TinhDonGiaTheoM2,
                                SoM2 = item.SoM2,
                                SoLuong = item.SoLuong,
                                DonGia = item.DonGia,
                                TienHang = item.TienHang,
                                ThanhTien = item.ThanhTien,
                                GhiChu = item.GhiChu,
                                NoiDungIn = item.NoiDungIn,
                                GiaCong = item.GiaCong,
                            };
                            dataSource.Add(objNew);
                        }
                    }
                    // Runs once per quotation, so the debt shown is for the customer of the last
                    // quotation loaded; 0 is passed when the quotation has no customer.
                    GetCongNoKhachHang(cBG.KhachHang_Id ?? 0);
                }
                // Totals are refreshed once, after all quotations are added.
                TinhTong(); //cập nhật lại tiền hàng - tiền thuế - thành tiền
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
                return false;
            }
            // The number is locked only when the copy succeeded.
            txtSoChungTu.ReadOnly = true;
            return true;
        }

        #endregion

        #region Button Click
        /// <summary>
        /// Setting true gives browse mode: the toolbar actions are on, the fields are read-only and
        /// the grid is locked. Setting false gives editing mode: Save, Cancel, the pickers and grid
        /// editing are on. Add, Edit, Delete and Export also need the matching right, so setting
        /// true never turns on an action the user may not use. The invoicing link shows only in
        /// browse mode, since while editing those fields are edited directly.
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
                groupLSX.Enabled = !value;
                cmdAdd.Enabled = value && isThem;
                cmdEdit.Enabled = value && isSua;
                cmdDel.Enabled = value && isXoa;
                cmdRefresh.Enabled = value;
                cmdPrint.Enabled = value;
                mnuPGHDaLap.Enabled = value;
                cmdExportExcel.Enabled = value && isXuatExcel;
                cmdQuit.Enabled = value;
                cmdSave.Enabled = !value;
                cmdUnSave.Enabled = !value;
                cmdChoosePath.Enabled = !value;
                cmdChonKH.Enabled = !value;
                cmdXoaKH.Enabled = !value;
                cmdChonNVKD.Enabled = !value;
                cmdXoaNVKD.Enabled = !value;
                cmdChonNVTK.Enabled = !value;
                cmdXoaNVTK.Enabled = !value;
                cmdCopyTo.Enabled = value;
                WList.AllowEditing = !value;
                txtNgayChungTu.Enabled = !value;
                txtDienGiai.ReadOnly = value;
                chkIsShowLSXChiTiet.Enabled = !value;
                txtNguoiDat.ReadOnly = value;
                txtThoiGianGH.ReadOnly = value;
                txtDatCoc.ReadOnly = value;
                chkXuatHoaDon.Enabled = !value;
                cboHTDatCoc.Enabled = !value;
                cboTyLeThue.Enabled = !value;
                txtThongTinXHD.ReadOnly = value;
                mnuCapNhatHangMuc.Enabled = !value;
                mnuXoaNhieuHangMuc.Enabled = !value;
                cboDiaChiGiaoHang.Enabled = !value;
                cboBoPhanGiaoHang.Enabled = !value;
                cmdAddExcel.Enabled = !value;
                cmdAddHangHoa.Enabled = !value;
                cmdDelHangHoa.Enabled = !value;
                lblEditInfoXHD.Visible = value;
            }
        }

        private void cmdAdd_Click(object sender, EventArgs e)
        {
            // Remembers the request on screen so cmdUnSave_Click can go back to it.
            if (cFrm_Guid != Guid.Empty) cFrm_OldGuid = cFrm_Guid;
            cFrm_Guid = Guid.Empty;
            DeNghiModel = null;
            txtDatCoc.Value = 0;
            ClearControls(panelInfo);
            dataSource.Clear();
            TinhTong();
            // Attachments of the previous request are cleared along with their thumbnails.
            lvFiles.Items.Clear();
            imgList.Images.Clear();
            lvFiles.LargeImageList = imgList;

            EnableControl = false;
            // cFrm_Task becomes ADD only at the end, so the date's ValueChanged handler makes a
            // number here only if the task was already ADD; the number is made explicitly below in
            // any case.
            txtNgayChungTu.Value = DateTime.Now;
            string ID = TaoSoChungTu();
            // When no number can be made, the form stays in editing mode with an empty number, and
            // CheckValid refuses to save it.
            if (ID.Trim() == "")
            {
                ShowWarning("Có lỗi khi tạo mới số chứng từ, vui lòng kiểm tra lại hoặc liên hệ người quản trị");
                return;
            }
            txtSoChungTu.Text = ID;
            txtMaNhanVien.Text = Session.currentNhanVien.MaDoiTuong.Trim();
            txtMaNhanVien.Tag = Session.currentNhanVien.Id;
            txtTenNhanVien.Text = Session.currentNhanVien.Ten.Trim();
            // The sales employee is filled in only when the logged-in employee is flagged as
            // sales; a null flag counts as not sales.
            if (Session.currentNhanVien.IsNVKD ?? false)
            {
                txtMaNVKD.Text = Session.currentNhanVien.MaDoiTuong.Trim();
                txtMaNVKD.Tag = Session.currentNhanVien.Id;
                txtTenNVKD.Text = Session.currentNhanVien.Ten.Trim();
            }
            lblMaChiNhanh.Text = Session.currentChiNhanh.Ma;
            cmdRefreshSoCT.Enabled = true;
            txtSoChungTu.Focus();
            cFrm_Task = FormTask.ADD;
        }

        private void cmdEdit_Click(object sender, EventArgs e)
        {
            // Editing needs a loaded request, an allowed branch and a period that IsKhoaSo does
            // not report as locked.
            if (cFrm_Guid == Guid.Empty || DeNghiModel == null) return;
            //Check Chi nhánh
            if (!CheckAllowChiNhanh(DeNghiModel.ChiNhanh_Id.Value))
                return;
            if (IsKhoaSo(DeNghiModel.ChiNhanh_Id.Value, DeNghiModel.NgayChungTu.Value)) return;

            // A Success status here means an issue slip already uses this request, so editing is
            // refused.
            var objCheck = _DeNghiService.CheckGiaoHangByDeNghi(cFrm_Guid);
            if (objCheck.StatusCode == ServiceResponseStatusCode.Success)
            {
                ShowWarning("Phiếu đề nghị này đã có phiếu xuất kho, không thể chỉnh sửa");
            }
            else
            {
                // Kept so Cancel can reload the saved version of this request.
                cFrm_OldGuid = cFrm_Guid;
                EnableControl = false;
                cFrm_Task = FormTask.EDIT;
            }
        }

        /// <summary>
        /// Checks run in order and stop at the first failure, which puts focus on the control at
        /// fault where one is named. The period lock is tested against the current branch and the
        /// typed date.
        /// </summary>
        private bool CheckValid()
        {
            if (IsKhoaSo(Session.currentChiNhanh.Id, txtNgayChungTu.Value)) return false;
            if (txtSoChungTu.Text.Trim() == "")
            {
                ShowWarning("Chưa nhập số chứng từ. Vui lòng kiểm tra lại.");
                txtSoChungTu.Focus();
                return false;
            }
            if (txtMaNhanVien.Tag == null || txtMaNhanVien.Tag.ToString().Trim() == "")
            {
                ShowWarning("Chưa chọn nhân viên tạo đề nghị. Vui lòng kiểm tra lại.");
                txtMaNhanVien.Focus();
                return false;
            }
            if (txtMaKH.Tag == null || txtMaKH.Tag.ToString().Trim() == "")
            {
                ShowWarning("Chưa chọn khách hàng để tạo đề nghị. Vui lòng kiểm tra lại.");
                cmdChonKH.Focus();
                return false;
            }
            // Only the header row is left, so there are no lines.
            if (WList.Rows.Count == 1)
            {
                ShowWarning("Chưa chọn chất liệu nào để xuất. Vui lòng kiểm tra lại.");
                cmdAddHangHoa.Focus();
                return false;
            }
            // Each line needs a quantity above zero and a printer type other than 0.
            for (int i = 1; i <= WList.Rows.Count - 1; i++)
            {
                if (double.Parse(WList.Rows[i]["SoLuong"].ToString()) <= 0)
                {
                    ShowWarning("Chất liệu [" + WList.Rows[i]["TenChatLieu"].ToString() + "] phải có số lượng > 0.");
                    return false;
                }
                if (int.Parse(WList.Rows[i]["LoaiMayIn_Id"].ToString()) == 0)
                {
                    ShowWarning("Chất liệu [" + WList.Rows[i]["TenChatLieu"].ToString() + "] chưa chọn máy in. Vui lòng chọn đầy đủ.");
                    return false;
                }
            }
            return true;
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            txtSoChungTu.Focus();
            txtSoChungTu.SelectAll();
            if (!CheckValid()) return;
            //Nếu là thêm mới (chứng từ mới)
            if (cFrm_Guid == Guid.Empty)
            {
                // An empty cFrm_Guid means the request has not been saved, so it is inserted;
                // otherwise it is updated. On success the form returns to browse mode; on failure
                // it stays in editing mode so the user can try again.
                if (CreateNewData())
                {
                    EnableControl = true;
                    // A saved request keeps its number, so the number refresh button is turned
                    // off.
                    cmdRefreshSoCT.Enabled = false;
                    cFrm_Task = FormTask.NONE;
                }
                else
                {
                    ShowWarning("Có lỗi! Không lưu được chứng từ. Vui lòng thử lại hoặc liên hệ người quản trị.");
                    return;
                }
            }
            else//Nếu là cật nhật
            {
                if (UpdateData())  //Cập nhật
                {
                    EnableControl = true;
                    cFrm_Task = FormTask.NONE;
                }
                else
                {
                    ShowWarning("Có lỗi! Không lưu được chứng từ. Vui lòng thử lại hoặc liên hệ người quản trị.");
                    return;
                }
            }
            // Reached only after a successful save, since both failure branches return earlier.
            LoadThumbnailImg();
        }
        private void UpdateInfoKhachHang()
        {
        }

        /// <summary>
        /// Cancel clears the form and reloads the remembered request, if there is one; otherwise
        /// the form stays empty. Either way it returns to browse mode.
        /// </summary>
        private void cmdUnSave_Click(object sender, EventArgs e)
        {
            txtDatCoc.Value = 0;
            ClearControls(panelInfo);
            dataSource.Clear();
            if (cFrm_OldGuid != Guid.Empty)
            {
                cFrm_Guid = cFrm_OldGuid;
                ShowData(cFrm_Guid);
            }
            EnableControl = true;
            cFrm_Task = FormTask.NONE;
        }

        private void cmdDel_Click(object sender, EventArgs e)
        {
            // Deleting uses the same checks as editing: a loaded request, an allowed branch, an
            // unlocked period and no issue slip.
            if (cFrm_Guid == Guid.Empty || DeNghiModel == null) return;
            //Check Chi nhánh
            if (!CheckAllowChiNhanh(DeNghiModel.ChiNhanh_Id.Value))
                return;
            if (IsKhoaSo(DeNghiModel.ChiNhanh_Id.Value, DeNghiModel.NgayChungTu.Value)) return;

            var objCheck = _DeNghiService.CheckGiaoHangByDeNghi(cFrm_Guid);
            if (objCheck.StatusCode == ServiceResponseStatusCode.Success)
            {
                ShowWarning("Phiếu đề nghị này đã có phiếu xuất kho, không thể xóa");
                return;
            }

            cFrm_OldGuid = cFrm_Guid;
            // Nothing is deleted until the user confirms.
            if (!ShowConfirm(GetLanguage(LangConfigType.LC_BAN_CO_CHAC))) return;
            ServiceResponse objDel = _DeNghiService.DeleteDeNghi(DeNghiModel);
            if (!CheckResultIsSuccess(objDel))
            {
                ShowWarning(objDel.Description);
            }
            else
            {
                cFrm_Task = FormTask.NONE;
                // The form is emptied only after the service reports success; on failure the
                // request stays on screen.
                Empty();
            }
        }

        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            Frm_HoaDonBanHang_Load(sender, e);
        }

        private void cmdPrint_Click(object sender, EventArgs e)
        {

        }

        private void cmdExportExcel_Click(object sender, EventArgs e)
        {
        }

        private void cmdQuit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region Methods
        /// <summary>
        /// The number has the form DN-yyMMdd- followed by the service's count for that date plus
        /// one, padded to five digits. Example: a count of 41 gives suffix "00042", because "00000"
        /// + "42" becomes "0000042" and only its last five characters are kept. A value above 99999
        /// loses its leading digits, so 123456 gives "23456". If the service call fails it returns
        /// "", which callers treat as an error.
        /// </summary>
        private string TaoSoChungTu()
        {
            string ID = "";
            ID = "DN-" + txtNgayChungTu.Value.ToString("yyMMdd") + "-";

            ServiceValueResponse<int> res = _DeNghiService.SelectSoChungTuDeNghiMax(txtNgayChungTu.Value);
            if (!CheckResultIsSuccess(res)) return "";

            int count = res.ObjectValue + 1;
            string strNumber = "00000" + count.ToString();
            strNumber = strNumber.Substring(strNumber.Length - 5);
            ID += strNumber;
            return ID;

        }
        #endregion

        #region Event handlers
        private void txtNgayChungTu_ValueChanged(object sender, EventArgs e)
        {
            // The number follows the date only for a new, unsaved request in ADD mode; a saved
            // request keeps its number when its date is edited.
            if (cFrm_Guid == Guid.Empty && cFrm_Task == FormTask.ADD)
            {
                string ID = TaoSoChungTu();
                if (ID.Trim() == "")
                {
                    ShowWarning("Có lỗi khi tạo mới số chứng từ, vui lòng kiểm tra lại hoặc liên hệ người quản trị");
                    return;
                }
                txtSoChungTu.Text = ID;
            }
        }

        #endregion

        #region Thao tác Chứng từ
        private void cmdAddHangHoa_Click(object sender, EventArgs e)
        {
            // A customer is needed first because AddHangHoa looks up the customer's last price
            // using txtMaKH.Tag.
            if (txtMaKH.Tag == null || txtMaKH.Tag.ToString().Trim() == "")
            {
                ShowWarning("Chưa chọn khách hàng để tạo đề nghị. Vui lòng kiểm tra lại.");
                cmdChonKH.Focus();
                return;
            }
            Frm_ChonChatLieu frm = new Frm_ChonChatLieu(strFilterCode, strFilterName);
            // The picker can add items through this delegate while it is still open; pressing OK
            // also adds the value it returns.
            frm.objAddItemCode = AddHangHoa;
            DialogResult resul = frm.ShowDialog();
            if (resul == DialogResult.OK)
            {
                string strBarcode = frm.pReturnValue;
                strFilterCode = frm.pFilterCode;
                strFilterName = frm.pFilterName;
                AddHangHoa(strBarcode);
            }
            // Filters are kept even when the picker is cancelled.
            strFilterCode = frm.pFilterCode;
            strFilterName = frm.pFilterName;
        }

        private void cmdDelHangHoa_Click(object sender, EventArgs e)
        {
            // Needs at least one line, and a selected row below the header.
            if (WList.Rows.Count == 1) return;
            if (!(WList.Row > 0)) return;
            // A line that already has issued quantity cannot be removed.
            if (double.Parse(WList.Rows[WList.Row]["SoLuongXuatKho"].ToString()) > 0)
            {
                ShowWarning("Không thể xóa chất liệu này, chất liệu này đã được lập phiếu xuất hàng");
                return;
            }
            if (!ShowConfirm("Bạn có chắc muốn xóa chất liệu [" + WList.Rows[WList.Row]["TenChatLieu"].ToString().Trim() + "] ra khỏi danh sách ?")) return;
            //Remove
            WList.RemoveItem(WList.Row);
            TinhTong(); //cập nhật lại tiền hàng - tiền thuế - thành tiền
            int i = 1;
            foreach (var item in dataSource)
            {
                item.SoThuTu = i;
                i++;
            }
        }

        /// <summary>
        /// With index -1 the material is added as a new line; otherwise it replaces list item
        /// index, which is grid row index + 1.
        /// </summary>
        private void AddHangHoa(string strBarcode, int index = -1)
        {
            ServiceObjectRepsonse<ViewDeNghiChiTiet> objRes = _ChatLieuService.GetChatLieuByBarcodeViewDeNghi(strBarcode);
            if (!CheckResultIsSuccess(objRes)) return;
            ViewDeNghiChiTiet cModel = objRes.ObjectValue;
            GiaoHangService _DeNghiSvc = new GiaoHangService();
            ServiceObjectRepsonse<ViewGiaBanGanNhat> objGiaBanGanNhat = _DeNghiSvc.GetGiaGanNhat(int.Parse(txtMaKH.Tag.ToString()), cModel.ChatLieu_Id);
            // When the customer has a last price, it replaces the material's price, and TienHang
            // and ThanhTien are set as for a quantity of one. Otherwise the price from the
            // material lookup stays.
            if (objGiaBanGanNhat.StatusCode == ServiceResponseStatusCode.Success && objGiaBanGanNhat.ObjectValue != null)
            {
                cModel.DonGia = objGiaBanGanNhat.ObjectValue.DonGia;
                cModel.TienHang = cModel.DonGia;
                cModel.ThanhTien = cModel.DonGia;
            }
            if (index == -1)
            {
                dataSource.Add(cModel);
                // Moves the cursor to the newly added last row.
                WList.Select(WList.Rows.Count - 1, 4);//chuyển đến dòng cuối cùng
            }
            else
            {
                dataSource[index] = cModel;
                WList.Select(index + 1, 4);
            }
            // Renumbers every line, so SoThuTu matches list order after an add or a replace.
            int i = 1;
            foreach (var item in dataSource)
            {
                item.SoThuTu = i;
                i++;
            }
            TinhTong(); //cập nhật lại tiền hàng - tiền thuế - thành tiền
        }

        #endregion
    }
}
