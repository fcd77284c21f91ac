/*
 * Lists delivery-note detail lines in a grid, filtered by branch, date range, customer, staff and
 * material, and totals area and line amounts in the footer. Load checks permissions, sets default
 * dates and the optional preset customer, fills the branch combo, then calls GetListDonHang. The
 * picker buttons only store an Id in the Tag of a code box, which the next GetListDonHang (Load or
 * Refresh) reads. GetListDonHang binds the rows and calls FormatGrid, which sizes and hides
 * columns, colours rows and then calls TinhTong; sorting and filtering re-run FormatGrid.
 * Double-click either opens the delivery form or, in CHOOSE mode, hands the row back through
 * cFrm_ValueReturn.
 */
using C1.Win.C1FlexGrid;
using C1.Win.C1Input;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WIN_PROJECT.Common.List;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Document;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Models.Enum;
using WIN_PROJECT.Services;
using WIN_PROJECT.Untils;

namespace WIN_PROJECT.BaoCao
{
    public partial class Frm_DanhSachGiaoHangChiTiet : BaseForm
    {
        #region Khai báo + Khởi tạo
        private readonly KhoHangService _KhoHangService;
        private readonly GiaoHangService _GiaoHangService;
        private readonly DoiTuongService _DoiTuongService;
        private readonly ChatLieuService _ChatLieuService;
        /// <summary>
        /// Replaced on every load; in CHOOSE mode it is indexed with WList.Row - 1 because grid row
        /// 0 is the header.
        /// </summary>
        private BindingList<ViewGiaoHangChiTietAll> dataSource = new SortableBindingList<ViewGiaoHangChiTietAll>();
        /// <summary>
        /// Permission code used when the caller has not set cFrm_MaChucNang before showing the
        /// form.
        /// </summary>
        private readonly string cFrm_BaseMaChucNang = "DANH_SACH_GIAO_HANG_CHI_TIET";
        /// <summary>
        /// When non-zero, Load prefills the customer boxes from it, and in CHOOSE mode it replaces
        /// the customer box as the search filter.
        /// </summary>
        public int cFrm_KhachHangId = 0;
        public FormTask cFrm_FormTask = FormTask.VIEW;
        /// <summary>
        /// Set only by a double-click in CHOOSE mode; stays null if the form is closed any other
        /// way.
        /// </summary>
        public ViewGiaoHangChiTietAll cFrm_ValueReturn = null;
        #endregion

        #region khởi tạo
        public Frm_DanhSachGiaoHangChiTiet()
        {
            InitializeComponent();
            KeyPreview = true;

            _KhoHangService = new KhoHangService();
            _DoiTuongService = new DoiTuongService();
            _GiaoHangService = new GiaoHangService();
            _ChatLieuService = new ChatLieuService();
        }
        #endregion

        #region Xử lý sự kiện cho các control các trên formbase
        private void Frm_HoaDonBanHangList_Load(object sender, EventArgs e)
        {
            // Keeps a code the caller assigned and falls back to this form's own code otherwise.
            cFrm_MaChucNang = (!string.IsNullOrEmpty(cFrm_MaChucNang)) ? cFrm_MaChucNang : cFrm_BaseMaChucNang;

            // isXem, isThem, isSua and isXuatExcel are read right after this call, so it has to
            // run first.
            GetQuyenNguoiDung();
            if (!isXem)
            {
                ShowWarning(GetLanguage(Common.Language.LangConfigType.L8));
                // Without view rights the form is disposed before any data is loaded.
                Dispose();
            }
            else
            {
                cmdAdd.Enabled = isThem;
                cmdEdit.Enabled = isSua;
                cmdExportExcel.Enabled = isXuatExcel;

                // Chained assignment: one boolean drives both the "Tổng thành tiền" label and its
                // total box, and only a value equal to true shows them.
                label8.Visible =//tổng tiền hàng
                txtTongTienHang.Visible = Common.Sercuritys.Session.currentNguoiDung.XemTongTienPGH == true ? true : false;

                WList.AllowEditing = false;

                // The start date defaults to the first of the current month, so the first load
                // covers month-to-date.
                txtDenNgay.Value = DateTime.Now;
                // The start date defaults to the first of the current month.
                txtTuNgay.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);

                // The Id goes into Tag because GetListDonHang parses the Tag, not the displayed
                // code; the boxes stay empty if the lookup does not succeed.
                if (cFrm_KhachHangId != 0)
                {
                    ServiceObjectRepsonse<DoiTuong> kh = _DoiTuongService.GetKhachHangById(cFrm_KhachHangId);
                    if (CheckResultIsSuccess(kh))
                    {
                        txtMaKH.Text = kh.ObjectValue.MaDoiTuong.Trim();
                        txtMaKH.Tag = kh.ObjectValue.Id;
                        txtTenKH.Text = kh.ObjectValue.Ten.Trim();
                    }
                }

                // The combo must be filled before GetListDonHang reads the selected branches from
                // it.
                BuildComboChiNhanhWithAll(cboChiNhanh);

                GetListDonHang();
            }
        }
        #endregion

        #region lấy danh sách hóa đơn bán hàng
        private void GetListDonHang()
        {
            // Cleared while rows are rebuilt; the early return on a failed result skips the reset
            // at the end, leaving it false in that case.
            isLoaded = false;
            try
            {
                //Biến tìm kiếm
                int pKhachHang_Id = 0;
                // 0 is what is sent for any filter the user has not picked.
                int pNhanVien_Id = 0;
                int pChatLieu_Id = 0;

                // In CHOOSE mode the customer comes only from cFrm_KhachHangId and the customer
                // box is ignored.
                if (cFrm_FormTask == FormTask.CHOOSE)
                {
                    pKhachHang_Id = cFrm_KhachHangId;
                }
                else
                {
                    // A cleared picker leaves Tag null, so the Id stays 0; a non-numeric Tag
                    // throws and ends up in the catch below.
                    if (txtMaKH.Tag != null && txtMaKH.Tag.ToString().Trim() != "") pKhachHang_Id = int.Parse(txtMaKH.Tag.ToString().Trim());
                }
                if (txtMaNV.Tag != null && txtMaNV.Tag.ToString().Trim() != "") pNhanVien_Id = int.Parse(txtMaNV.Tag.ToString().Trim());
                if (txtMaChatLieu.Tag != null && txtMaChatLieu.Tag.ToString().Trim() != "") pChatLieu_Id = int.Parse(txtMaChatLieu.Tag.ToString().Trim());




                ServiceObjectRepsonse<List<ViewGiaoHangChiTietAll>> records = new ServiceObjectRepsonse<List<ViewGiaoHangChiTietAll>>();
                List<int> _chiNhanh = GetValueComboChiNhanh(cboChiNhanh);
                // The picker values carry a time of day; the end date defaults to DateTime.Now.
                records = _GiaoHangService.GetListGiaoHangChiTietAll(_chiNhanh, txtTuNgay.Value, txtDenNgay.Value, pKhachHang_Id, pNhanVien_Id, pChatLieu_Id);
                if (!CheckResultIsSuccess(records))
                {
                    ShowWarning(records.Description);
                    return;
                }

                // Wrapping the list in SortableBindingList lets the grid sort the bound rows.
                dataSource = new SortableBindingList<ViewGiaoHangChiTietAll>(records.ObjectValue);
                WList.DataSource = dataSource;

                // Columns only exist after binding, so formatting must follow the DataSource
                // assignment.
                FormatGrid();
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
            }
            isLoaded = true;
        }

        /// <summary>
        /// Every column name here has to match a property of ViewGiaoHangChiTietAll, because the
        /// columns are generated from the bound type.
        /// </summary>
        private void FormatGrid()
        {
            WList.Cols["Id"].Visible = false;
            WList.Cols["MaChiNhanh"].Width = 50;
            WList.Cols["LineNo"].Visible = false;
            WList.Cols["IdDetails"].Visible = false;
            WList.Cols["DeNghi_Id"].Visible = false;
            WList.Cols["ChatLieu_Id"].Visible = false;
            WList.Cols["MaChatLieu"].Visible = false;
            WList.Cols["TinhDonGiaTheoM2"].Visible = false;


            WList.Cols["SoChungTu"].Width = 120;
            WList.Cols["NgayChungTu"].Width = 100;
            WList.Cols["NgayChungTu"].Format = "dd/MM/yyyy";
            WList.Cols["LoaiKhachHang"].Width = 100;
            WList.Cols["MaKhachHang"].Width = 150;
            WList.Cols["TenKhachHang"].Width = 250;
            WList.Cols["TenNhanVien"].Width = 100;
            WList.Cols["DienGiai"].Width = 250;
            WList.Cols["ThoiGianGiaoHang"].Width = 120;
            WList.Cols["NguoiDatHang"].Width = 120;
            WList.Cols["SoDeNghi"].Width = 150;
            WList.Cols["NoiDungIn"].Width = 200;
            WList.Cols["GiaCong"].Width = 200;
            WList.Cols["TenChatLieu"].Width = 250;
            WList.Cols["GhiChu"].Width = 250;

            // Setting DataType to Decimal makes the format apply numerically: "###,###,##0" shows
            // 1234567.8 as 1,234,568.
            WList.Cols["ThanhTien"].DataType = typeof(Decimal);
            WList.Cols["ThanhTien"].Format = "###,###,##0";

            WList.Cols["KhoIn"].DataType = typeof(Decimal);
            // Three optional decimals: 2.5 shows as 2.5 and 0.1234 as 0.123.
            WList.Cols["KhoIn"].Format = "###,###,##0.###";

            WList.Cols["ChieuDai"].DataType = typeof(Decimal);
            WList.Cols["ChieuDai"].Format = "###,###,##0.###";

            WList.Cols["SoLuong"].DataType = typeof(Decimal);
            WList.Cols["SoLuong"].Format = "###,###,##0";

            WList.Cols["SoM2"].DataType = typeof(Decimal);
            WList.Cols["SoM2"].Format = "###,###,##0.###";

            WList.Cols["DonGia"].DataType = typeof(Decimal);
            WList.Cols["DonGia"].Format = "###,###,##0";

            WList.Cols["ThanhTienDetails"].DataType = typeof(Decimal);
            WList.Cols["ThanhTienDetails"].Format = "###,###,##0";

            WList.Cols["TenNguoiXacNhanDaGiaoHang"].Width = 120;

            WList.Cols["ThoiGianXacNhanGiaoHang"].Width = 120;

            //Tô các trạng thái
            for (int i = 1; i <= WList.Rows.Count - 1; i++)
            {
                // The row's current style is overwritten on the next line; each row gets its own
                // style named by its index, white by default.
                CellStyle cs = WList.Rows[i].Style;
                cs = WList.Styles.Add("CellStyle_R" + i);
                cs.BackColor = Color.White;

                //Tô nền dòng đã giao
                if ((bool) WList.Rows[i]["IsDaGiaoHang"] == true) cs.BackColor = Color.FromArgb(255, 128, 128);

                WList.Rows[i].Style = cs;
            }
            // Totals run last so they match the rows left after a sort or filter.
            TinhTong();
        }

        //Tính tổng tại các column
        private void TinhTong()
        {
            // Area goes to the always-visible box and ThanhTienDetails to the box shown only to
            // users allowed to see totals.
            txtTongDienTich.Value = SumColGrid(WList, "SoM2");
            txtTongTienHang.Value = SumColGrid(WList, "ThanhTienDetails");
        }

        #endregion

        #region xử lý sự kiện event Click
        /// <summary>
        /// Opened modally; the list keeps its current rows until Refresh is pressed.
        /// </summary>
        private void cmdAdd_Click(object sender, EventArgs e)
        {
            KhoHang.Frm_GiaoHang frm = new KhoHang.Frm_GiaoHang();
            frm.cFrm_Task = FormTask.ADD;
            frm.ShowDialog();
        }

        private void cmdEdit_Click(object sender, EventArgs e)
        {
            // Count 1 means only the header row exists; Row 0 means the header is selected.
            if (WList.Rows.Count == 1 || WList.Row == 0)
                return;

            KhoHang.Frm_GiaoHang frm = new KhoHang.Frm_GiaoHang();
            // The Id column holds the delivery note's Guid as text.
            frm.cFrm_Guid = Guid.Parse(WList.Rows[WList.Row]["Id"].ToString().Trim());
            frm.cFrm_Task = FormTask.EDIT;
            frm.ShowDialog();
        }

        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            GetListDonHang();
        }

        private void cmdQuit_Click(object sender, EventArgs e)
        {
            // Disposing closes the form without raising a dialog result.
            this.Dispose();
        }
        #endregion

        private void WList_DoubleClick(object sender, EventArgs e)
        {
            if (WList.Rows.Count == 1 || WList.Row == 0)
                return;
            if (cFrm_FormTask == FormTask.VIEW)
            {
                Guid guid = Guid.Parse(WList.Rows[WList.Row]["Id"].ToString().Trim());
                // If a delivery form for the same Guid is already open, it is restored instead of
                // opening a second copy.
                foreach (Form itsChild in Application.OpenForms)
                {
                    if (!(itsChild.GetType() == typeof(KhoHang.Frm_GiaoHang)))
                    {
                        continue;
                    }
                    KhoHang.Frm_GiaoHang frm = (KhoHang.Frm_GiaoHang)itsChild;
                    if (frm.cFrm_Guid == guid)
                    {
                        Utilities.Restore(frm);
                        return;
                    }
                }
                KhoHang.Frm_GiaoHang frmNew = new KhoHang.Frm_GiaoHang();
                frmNew.cFrm_Guid = Guid.Parse(WList.Rows[WList.Row]["Id"].ToString().Trim());
                frmNew.cFrm_Task = FormTask.VIEW;
                frmNew.Show();
                frmNew.BringToFront();
            }
            else if (cFrm_FormTask == FormTask.CHOOSE)
            {
                // Grid rows start at 1 after the header, so row 1 maps to list index 0.
                cFrm_ValueReturn = dataSource[WList.Row - 1];
                Close();
            }
        }

        /// <summary>
        /// The chosen customer's Id is stored in Tag for the next load; cancelling leaves the
        /// current filter as it is.
        /// </summary>
        private void cmdChonKH_Click(object sender, EventArgs e)
        {
            DoiTuongs.Frm_ChonDoiTuong frm = new DoiTuongs.Frm_ChonDoiTuong();
            frm.pLoaiDoiTuong = LoaiDoiTuong.KHACHHANG;
            DialogResult dlr = frm.ShowDialog();
            if (dlr == DialogResult.OK)
            {
                Document.ViewKhachHang pReturnValue = frm.pReturnValue as Document.ViewKhachHang;
                txtMaKH.Text = pReturnValue.MaKhachHang.Trim();
                txtMaKH.Tag = pReturnValue.Id;
                txtTenKH.Text = pReturnValue.TenKhachHang.Trim();
            }
        }

        /// <summary>
        /// Clearing the Tag is what removes the filter, since GetListDonHang reads the Tag rather
        /// than the text.
        /// </summary>
        private void cmdXoaKH_Click(object sender, EventArgs e)
        {
            txtMaKH.Text = "";
            txtMaKH.Tag = null;
            txtTenKH.Text = "";
        }

        /// <summary>
        /// Same pattern as the customer picker, storing the staff Id in txtMaNV.Tag.
        /// </summary>
        private void cmdChonNV_Click(object sender, EventArgs e)
        {
            DoiTuongs.Frm_ChonDoiTuong frm = new DoiTuongs.Frm_ChonDoiTuong();
            frm.pLoaiDoiTuong = LoaiDoiTuong.NHANVIEN;
            frm.IsAllowSelectChiNhanh = true;
            DialogResult dlr = frm.ShowDialog();
            if (dlr == DialogResult.OK)
            {
                Document.ViewNhanVien pReturnValue = frm.pReturnValue as Document.ViewNhanVien;
                txtMaNV.Text = pReturnValue.MaNhanVien.Trim();
                txtMaNV.Tag = pReturnValue.Id;
                txtTenNV.Text = pReturnValue.TenNhanVien.Trim();
            }
        }

        private void cmdXoaNV_Click(object sender, EventArgs e)
        {
            txtMaNV.Text = "";
            txtMaNV.Tag = null;
            txtTenNV.Text = "";
        }

        /// <summary>
        /// Filtering changes which rows are visible, so colours and totals are rebuilt.
        /// </summary>
        private void WList_AfterFilter(object sender, EventArgs e)
        {
            FormatGrid();
        }

        private void cmdExportExcel_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog savedialog = new SaveFileDialog();
                savedialog.Filter = "Excel Files|*.xls";
                savedialog.Title = "Save an Excel file";
                savedialog.ShowDialog();
                // Cancelling the dialog leaves FileName empty, so nothing is written.
                if (savedialog.FileName != "")
                {
                    // IncludeFixedCells writes the header row along with the data.
                    WList.SaveExcel(savedialog.FileName, "", FileFlags.IncludeFixedCells);

                    // The saved file is then opened in a visible Excel instance via Office
                    // Interop.
                    Microsoft.Office.Interop.Excel.Application excelApp = new Microsoft.Office.Interop.Excel.Application();

                    Microsoft.Office.Interop.Excel.Workbook workBook;
                    workBook = excelApp.Workbooks.Open(savedialog.FileName);

                    excelApp.Visible = true;
                }
            }
            catch (System.Exception ex)
            {
                ShowWarning(ex.Message);
            }



        }

        /// <summary>
        /// Sorting moves rows, and row styles are applied by index, so they must be reassigned.
        /// </summary>
        private void WList_AfterSort(object sender, SortColEventArgs e)
        {
            FormatGrid();
        }

        /// <summary>
        /// The picker returns a barcode string that is resolved to a material record; if the lookup
        /// fails, the previous material filter stays in place.
        /// </summary>
        private void cmdChonChatLieu_Click(object sender, EventArgs e)
        {
            HangHoa.Frm_ChonChatLieu frm = new HangHoa.Frm_ChonChatLieu();
            DialogResult dlr = frm.ShowDialog();
            if (dlr == DialogResult.OK)
            {
                string pReturnValue = frm.pReturnValue;
                ServiceObjectRepsonse<ViewGiaoHangChiTiet> chatLieu = _ChatLieuService.GetChatLieuByBarcodeViewGiaoHang(pReturnValue);
                if (!CheckResultIsSuccess(chatLieu))
                {
                    return;
                }
                ViewGiaoHangChiTiet chatLieuBy = chatLieu.ObjectValue;
                txtMaChatLieu.Text = chatLieuBy.MaChatLieu.Trim();
                txtMaChatLieu.Tag = chatLieuBy.ChatLieu_Id;
                txtTenChatLieu.Text = chatLieuBy.TenChatLieu.Trim();
            }
        }

        /// <summary>
        /// A null Tag means no material filter on the next load.
        /// </summary>
        private void cmdXoaChatLieu_Click(object sender, EventArgs e)
        {
            txtMaChatLieu.Text = "";
            txtMaChatLieu.Tag = null;
            txtTenChatLieu.Text = "";
        }
    }
}
