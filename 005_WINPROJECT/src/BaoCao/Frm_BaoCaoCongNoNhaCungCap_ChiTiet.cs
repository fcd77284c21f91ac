/*
 * Shows a detailed payables report for one supplier over a date range and branch choice, loaded
 * from CongNoService into the WList grid. Load checks the view right, sets default dates and the
 * branch list, and reports at once if a caller preset cFrm_NhaCungCap_Id. The chosen supplier's id
 * lives in txtMaKH.Tag, which LoadCongNoChiTiet reads; choosing or clearing a supplier triggers a
 * reload. FormatGrid reapplies column settings and row colouring after every load, sort and
 * filter. Double-clicking opens the source document, and the context menu builds a payment voucher
 * or debit note from the selected receipt rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WIN_PROJECT.Untils;
using WIN_PROJECT.Services;
using C1.Win.C1FlexGrid;
using WIN_PROJECT.Models.Enum;
using WIN_PROJECT.Common.Sercuritys;
using WIN_PROJECT.Document;
using WIN_PROJECT.Models.Base;

namespace WIN_PROJECT.BaoCao
{
    public partial class Frm_BaoCaoCongNoNhaCungCap_ChiTiet : BaseForm
    {
        private readonly CongNoService _CongNoService;
        private readonly DoiTuongService _DoiTuongService;
        /// <summary>
        /// Default function code for the permission lookup, used only when the caller has not set
        /// cFrm_MaChucNang before the form loads.
        /// </summary>
        private readonly string cFrm_BaseMaChucNang = "CONG_NO_NHA_CUNG_CAP_CHI_TIET";
        public Frm_BaoCaoCongNoNhaCungCap_ChiTiet()
        {
            InitializeComponent();
            _CongNoService = new CongNoService();
            _DoiTuongService = new DoiTuongService();
        }
        /// <summary>
        /// Supplier id a caller may set before showing the form; 0 means none, so Load leaves the
        /// grid empty until a supplier is picked.
        /// </summary>
        public int cFrm_NhaCungCap_Id = 0;
        /// <summary>
        /// Bound to WList; each successful load replaces this list with a new one instead of
        /// refilling it.
        /// </summary>
        BindingList<ViewBaoCaoCongNoChiTiet> dataSource = new Common.List.SortableBindingList<ViewBaoCaoCongNoChiTiet>();
        private void Frm_BaoCaoCongNoChiTiet_Load(object sender, EventArgs e)
        {
            // A function code assigned by the caller takes priority over the default.
            cFrm_MaChucNang = !string.IsNullOrEmpty(cFrm_MaChucNang) ? cFrm_MaChucNang : cFrm_BaseMaChucNang;
            GetQuyenNguoiDung();
            if (!isXem)
            {
                ShowWarning(GetLanguage(Common.Language.LangConfigType.notpermissionview));
                // Without the view right the form is disposed and the rest of the setup is
                // skipped.
                this.Dispose();
            }
            else
            {
                WList.AllowEditing = false;
                txtDenNgay.Value = DateTime.Now;
                // The start date defaults to the first of the current month.
                txtTuNgay.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                // Binding the empty typed list gives the grid its columns from
                // ViewBaoCaoCongNoChiTiet, which FormatGrid then looks up by name.
                dataSource = new Common.List.SortableBindingList<ViewBaoCaoCongNoChiTiet>();
                WList.DataSource = dataSource;
                FormatGrid();
                BuildComboChiNhanhWithAll(cboChiNhanh);
                if (cFrm_NhaCungCap_Id != 0)
                {
                    var kh = _DoiTuongService.GetNhaCungCapById(cFrm_NhaCungCap_Id);
                    if (CheckResultIsSuccess(kh))
                    {
                        txtMaKH.Text = kh.ObjectValue.MaDoiTuong.Trim();
                        // The Tag holds the supplier Id; LoadCongNoChiTiet parses it with
                        // int.Parse, so it must be an integer or null.
                        txtMaKH.Tag = kh.ObjectValue.Id;
                        txtTenKH.Text = kh.ObjectValue.Ten.Trim();
                        //Load công nợ khách hàng
                        LoadCongNoChiTiet();
                    }
                }
                // Export follows the user's export right, set only after a successful permission
                // check.
                cmdExportExcel.Enabled = isXuatExcel;
            }
        }
        /// <summary>
        /// Định dạng dữ liệu grid
        /// </summary>
        private void FormatGrid()
        {
            //0-ID 1-ChungTu_Id 2-NguoiDung_Id 3-MaChiNhanh 4-ChiNhanh_Id 5-MaKhachHang 6-KhachHang_Id 7-TenKhachHang 
            //8-SoChungTu 9-DienGiai 10-TonDauKy 11-MuaHang 12-TraHang 13-ThanhToan 14-TonCuoiKy 15-NgayChungTu 
            //16-LoaiChungTu 17-IsParent 18-PGH_ConNo 19-PNK_ConNo 20-PT_KhongThamChieu 21- PC_KhongThamChieu 22-HoaHong 23-HoaHongDaChi
            WList.Cols["ChungTu_Id"].Visible = false;
            // Columns are addressed by name, so renaming a property in ViewBaoCaoCongNoChiTiet
            // breaks these lookups at run time.
            WList.Cols["ChiNhanh_Id"].Visible = false;
            WList.Cols["PGH_ConNo"].Visible = false;
            WList.Cols["PT_KhongThamChieu"].Visible = false;
            WList.Cols["HoaHong"].Visible = false;
            WList.Cols["HoaHongDaChi"].Visible = false;
            WList.Cols["MaChiNhanh"].Width = 50;
            WList.Cols["SoChungTu"].Width = 100;
            WList.Cols["NgayChungTu"].Width = 100;
            WList.Cols["NgayChungTu"].Format = "dd/MM/yyyy";
            WList.Cols["DienGiai"].Width = 300;
            WList.Cols["TonDauKy"].Width = 90;
            WList.Cols["MuaHang"].Width = 90;
            WList.Cols["TraHang"].Width = 90;
            WList.Cols["ThanhToan"].Width = 90;
            WList.Cols["TonCuoiKy"].Width = 90;
            WList.Cols["TonDauKy"].DataType = typeof(Decimal);
            // This format prints whole amounts with group separators; under an en-US culture
            // 1234567.8 shows as 1,234,568 and 0 shows as 0 because of the trailing 0 placeholder.
            WList.Cols["TonDauKy"].Format = "###,###,##0";
            WList.Cols["MuaHang"].DataType = typeof(Decimal);
            WList.Cols["MuaHang"].Format = "###,###,##0";
            WList.Cols["TraHang"].DataType = typeof(Decimal);
            WList.Cols["TraHang"].Format = "###,###,##0";
            WList.Cols["ThanhToan"].DataType = typeof(Decimal);
            WList.Cols["ThanhToan"].Format = "###,###,##0";
            WList.Cols["TonCuoiKy"].DataType = typeof(Decimal);
            WList.Cols["TonCuoiKy"].Format = "###,###,##0";
            WList.Cols["PNK_ConNo"].Width = 90;
            WList.Cols["PNK_ConNo"].DataType = typeof(Decimal);
            WList.Cols["PNK_ConNo"].Format = "###,###,##0";
            WList.Cols["PC_KhongThamChieu"].Width = 90;
            WList.Cols["PC_KhongThamChieu"].DataType = typeof(Decimal);
            WList.Cols["PC_KhongThamChieu"].Format = "###,###,##0";
            //Set màu cho các dòng
            for (int iRow = 1; iRow < WList.Rows.Count; iRow++)
            {
                // Row 0 is the fixed header, so colouring starts at row 1; each data row gets its
                // own named style so rows can differ in colour and weight.
                CellStyle style = WList.Rows[iRow].Style;
                style = WList.Styles.Add("CellStyle_R" + iRow);
                style.BackColor = Color.White;
                //Set màu trắng và chữ mặc định
                style.Font = new Font(style.Font.FontFamily, style.Font.Size, FontStyle.Regular);
                // The cast assumes PNK_ConNo holds a decimal; a row with any outstanding receipt
                // amount above zero turns light red, while 0 or a negative value stays white.
                if ((decimal)WList.Rows[iRow]["PNK_ConNo"] > 0)
                    style.BackColor = Color.FromArgb(255, 192, 192); //Màu đỏ nếu có nợ
                string sChungTu = WList.Rows[iRow]["LoaiChungTu"].ToString().Trim();
                // Rows whose LoaiChungTu is blank are shown in bold; all other rows keep the
                // regular font set above.
                if (sChungTu == "")
                    style.Font = new Font(style.Font.FontFamily, style.Font.Size, FontStyle.Bold);
                WList.Rows[iRow].Style = style;
            }
        }
        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            LoadCongNoChiTiet();
        }
        private void LoadCongNoChiTiet()
        {
            // isLoaded is cleared while the grid is rebuilt and set again after the try block,
            // including after a caught exception.
            isLoaded = false;
            try
            {
                // Old rows are cleared first, so a missing supplier or failed query leaves an
                // empty grid rather than the previous supplier's data.
                dataSource.Clear();
                if (txtMaKH.Tag == null || txtMaKH.Tag.ToString().Trim() == "")
                {
                    ShowWarning("Chưa chọn khách hàng để xem. Vui lòng kiểm tra lại.");
                    cmdChonKH.Focus();
                    return;
                }
                // int.Parse throws on a non-numeric Tag; the catch below turns that into a
                // warning.
                var maKhachHang_Id = int.Parse(txtMaKH.Tag.ToString().Trim());
                // Branch ids come from the combo built by BuildComboChiNhanhWithAll, which
                // includes an all-branches choice.
                var lstId_ChiNhanh = GetValueComboChiNhanh(cboChiNhanh);
                //TH Cha
                var ketqua = _CongNoService.GetBaoCaoCongNoNhaCungCapChiTiet(lstId_ChiNhanh, txtTuNgay.Value, txtDenNgay.Value, maKhachHang_Id);
                if (!CheckResultIsSuccess(ketqua))
                {
                    ShowWarning(ketqua.Description); return;
                }
                // A new sortable list wraps the result so column sorting works; FormatGrid must
                // run again because rebinding rebuilds the columns and rows.
                dataSource = new Common.List.SortableBindingList<ViewBaoCaoCongNoChiTiet>(ketqua.ObjectValue);
                WList.DataSource = dataSource;
                FormatGrid();
            }
            catch (Exception ex)
            {
                // Any exception during loading is shown as a warning instead of propagating out of
                // the click handler.
                ShowWarning(ex.Message);
            }
            isLoaded = true;
        }

        private void cmdExportExcel_Click(object sender, EventArgs e)
        {
            try
            {
                System.Windows.Forms.SaveFileDialog f = new System.Windows.Forms.SaveFileDialog();
                f.Filter = "Excel Files|*.xls";
                f.Title = "Save an Excel file";
                // The dialog result is not checked; a cancelled dialog leaves FileName empty,
                // which the next test catches.
                f.ShowDialog();
                if (f.FileName != "")
                {
                    // IncludeFixedCells writes the header row as well, so the file carries the
                    // column captions.
                    WList.SaveExcel(f.FileName, "", FileFlags.IncludeFixedCells);
                    //Mở file
                    Microsoft.Office.Interop.Excel.Application excelFile = new Microsoft.Office.Interop.Excel.Application();
                    // The saved file is opened through Excel Interop, so Excel must be installed;
                    // Type.Missing fills every optional parameter of Workbooks.Open.
                    Microsoft.Office.Interop.Excel.Workbook wb = excelFile.Workbooks.Open(f.FileName,
                            System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing,
                            System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing,
                            System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing,
                            System.Type.Missing, System.Type.Missing);
                    excelFile.Visible = true;
                }
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
            }
        }

        private void cmdChonKH_Click(object sender, EventArgs e)
        {
            // The picker is limited to suppliers; on OK its pReturnValue is read as a
            // ViewNhaCungCap.
            DoiTuongs.Frm_ChonDoiTuong f = new DoiTuongs.Frm_ChonDoiTuong();
            f.pLoaiDoiTuong = LoaiDoiTuong.NhaCungCap;
            DialogResult d = f.ShowDialog();
            if (d == System.Windows.Forms.DialogResult.OK)
            {
                ViewNhaCungCap doiTuong = f.pReturnValue as ViewNhaCungCap;
                txtMaKH.Text = doiTuong.MaNhaCungCap.Trim();
                txtMaKH.Tag = doiTuong.Id;
                txtTenKH.Text = doiTuong.TenNhaCungCap.Trim();
                //Hiển thị lên bảng
                LoadCongNoChiTiet();
            }
        }

        private void cmdXoaKH_Click(object sender, EventArgs e)
        {
            txtMaKH.Text = "";
            txtMaKH.Tag = null;
            txtTenKH.Text = "";
            // With the Tag cleared, the reload only empties the grid and warns that no supplier is
            // chosen.
            LoadCongNoChiTiet();
        }

        private void cmdQuit_Click(object sender, EventArgs e)
        {
            // Disposing closes the form.
            Dispose();
        }

        /// <summary>
        /// Opens the document behind the double-clicked row; an already open form showing the same
        /// document is restored instead of opening a second copy.
        /// </summary>
        private void WList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            //Nhấn đúp vào chứng tử mới mở ra
            if (WList.Rows.Count == 1 || WList.Row == 0) return;
            // Row 0 is the header and a single row means no data, hence the guard above;
            // ChungTu_Id must parse as a Guid or Guid.Parse throws.
            string Ma = WList.Rows[WList.Row]["LoaiChungTu"].ToString();
            Guid ChungTu_Id = Guid.Parse(WList.Rows[WList.Row]["ChungTu_Id"].ToString());
            // Only PNK, CTQ and PXK rows open a form; any other type, including a blank one, does
            // nothing.
            if (Ma == "PNK")
            {
                foreach (Form frm in System.Windows.Forms.Application.OpenForms)
                {
                    if (frm.GetType() != typeof(KhoHang.Frm_NhapKho)) continue;
                    KhoHang.Frm_NhapKho f = (KhoHang.Frm_NhapKho)frm;
                    if (f.cFrm_Guid == ChungTu_Id)
                    {
                        Utilities.Restore(f);
                        return;
                    }
                }
                KhoHang.Frm_NhapKho frmNew = new KhoHang.Frm_NhapKho();
                frmNew.cFrm_Guid = ChungTu_Id;
                // The new form opens in edit mode on the chosen document's Guid.
                frmNew.cFrm_Task = FormTask.EDIT;
                frmNew.Show();
                frmNew.BringToFront();
            }
            if(Ma == "CTQ")
            {
                foreach (Form frm in System.Windows.Forms.Application.OpenForms)
                {
                    if (frm.GetType() != typeof(ThuChi.Frm_ChungTuQuy)) continue;
                    ThuChi.Frm_ChungTuQuy f = (ThuChi.Frm_ChungTuQuy)frm;
                    if (f.cFrm_Guid == ChungTu_Id)
                    {
                        Utilities.Restore(f);
                        return;
                    }
                }
                ThuChi.Frm_ChungTuQuy frmNew = new ThuChi.Frm_ChungTuQuy();
                frmNew.cFrm_Guid = ChungTu_Id;
                frmNew.cFrm_Task = FormTask.EDIT;
                frmNew.Show();
                frmNew.BringToFront();
            }
            if (Ma == "PXK")
            {
                foreach (Form frm in System.Windows.Forms.Application.OpenForms)
                {
                    if (frm.GetType() != typeof(KhoHang.Frm_XuatKho)) continue;
                    KhoHang.Frm_XuatKho f = (KhoHang.Frm_XuatKho)frm;
                    if (f.cFrm_Guid == ChungTu_Id)
                    {
                        Utilities.Restore(f);
                        return;
                    }
                }
                KhoHang.Frm_XuatKho frmNew = new KhoHang.Frm_XuatKho();
                frmNew.cFrm_Guid = ChungTu_Id;
                frmNew.cFrm_Task = FormTask.EDIT;
                frmNew.Show();
                frmNew.BringToFront();
            }
        }

        /// <summary>
        /// Builds a payment voucher from the selected rows. All selected rows must share one branch
        /// code, and that code must match the session's current branch. For example, rows from CN1,
        /// CN1, CN2 stop at the third row with a warning. With nothing selected the code stays
        /// empty and is compared with the session branch.
        /// </summary>
        private void mnuLapPhieuChi_Click(object sender, EventArgs e)
        {
            bool isChoose = true;
            string strMaChiNhanh = "";
            foreach (C1.Win.C1FlexGrid.Row row in WList.Rows.Selected)
            {
                if (strMaChiNhanh != "" && row["MaChiNhanh"].ToString() != strMaChiNhanh)
                {
                    ShowWarning("Các phiếu nhập kho đã chọn không cùng Chi nhánh, nên không thể thanh toán các Phiếu nhập kho này cùng lúc, kiểm tra lại!");
                    isChoose = false;
                    break;
                }
                strMaChiNhanh = row["MaChiNhanh"].ToString();
            }
            if (!isChoose)
                return;
            if (strMaChiNhanh != Session.currentChiNhanh.Ma.Trim())
            {
                ShowWarning("Lỗi: Không được xử lý chứng từ của chi nhánh khác.");
                return;
            }
            isChoose = true;
            List<Guid> lstID = new List<Guid>();
            // Only PNK rows are collected; other selected rows pass the branch check but add no
            // voucher line.
            foreach (C1.Win.C1FlexGrid.Row row in WList.Rows.Selected)
            {
                string LoaiChungTu = row["LoaiChungTu"].ToString();
                if (LoaiChungTu != "PNK") continue;
                lstID.Add(Guid.Parse(row["ChungTu_Id"].ToString().Trim()));
            }
            if (!isChoose)
                return;
            //Mở frm chứng từ Chi và thêm phiếu
            ThuChi.Frm_ChungTuQuy f = new ThuChi.Frm_ChungTuQuy();
            f.Show();
            // The voucher form must be shown and switched to a new payment voucher before rows are
            // added to its grid.
            f.cmdAdd_PhieuChi_Click(null, null);
            //Add dòng các Phiếu nhập kho đã chọn
            var _nhapKhoService = new NhapKhoService();
            foreach (var item in lstID)
            {
                var nhapKho = _nhapKhoService.GetNhapKhoById(item);
                // Remaining debt is ThanhTien minus DaThanhToan; a receipt of 10,000,000 with
                // 4,000,000 paid yields a line of 6,000,000, while a fully paid receipt is
                // skipped.
                if (nhapKho.ObjectValue.ThanhTien - nhapKho.ObjectValue.DaThanhToan <= 0) continue;
                var nhaCungCap = _DoiTuongService.GetNhaCungCapById(nhapKho.ObjectValue.NhaCungCap_Id);
                f.cmdAddRow_Click(null, null);
                // Each new line is the last grid row, filled as a debt payment linked back to the
                // receipt through ThamChieu_Id.
                f.WList.Rows[f.WList.Rows.Count - 1]["LoaiThuChi_Id"] = "CHI_CONGNO";
                f.WList.Rows[f.WList.Rows.Count - 1]["TenLoaiThuChi"] = "Chi tiền công nợ";
                f.WList.Rows[f.WList.Rows.Count - 1]["DoiTuong_Id"] = nhapKho.ObjectValue.NhaCungCap_Id;
                f.WList.Rows[f.WList.Rows.Count - 1]["MaDoiTuong"] = nhaCungCap.ObjectValue.MaDoiTuong;
                f.WList.Rows[f.WList.Rows.Count - 1]["TenDoiTuong"] = nhaCungCap.ObjectValue.Ten;
                f.WList.Rows[f.WList.Rows.Count - 1]["LoaiGhiChuThuChi_Id"] = 0;
                f.WList.Rows[f.WList.Rows.Count - 1]["ThamChieu_Id"] = nhapKho.ObjectValue.Id;
                f.WList.Rows[f.WList.Rows.Count - 1]["SoChungTuThamChieu"] = nhapKho.ObjectValue.SoChungTu.Trim();
                f.WList.Rows[f.WList.Rows.Count - 1]["NgayThamChieu"] = nhapKho.ObjectValue.NgayChungTu;
                f.WList.Rows[f.WList.Rows.Count - 1]["ThamChieuConNo"] = (nhapKho.ObjectValue.ThanhTien - nhapKho.ObjectValue.DaThanhToan);
                f.WList.Rows[f.WList.Rows.Count - 1]["SoTien"] = (nhapKho.ObjectValue.ThanhTien - nhapKho.ObjectValue.DaThanhToan);
                f.WList.Rows[f.WList.Rows.Count - 1]["DienGiai"] = "Chi tiền phiếu nhập kho " + nhapKho.ObjectValue.SoChungTu.Trim();
                // The header takes the supplier and text of the last receipt added; the block
                // below replaces them with generic text when more than one receipt was selected.
                f.txtNguoiDaiDien.Text = nhaCungCap.ObjectValue.Ten;
                f.txtDienGiai.Text = "Chi tiền phiếu nhập kho " + nhapKho.ObjectValue.SoChungTu.Trim();
            }
            // The count includes receipts skipped as fully paid, so two selected receipts with one
            // unpaid still get the generic header.
            if (lstID.Count > 1)
            {
                f.txtNguoiDaiDien.Text = "";
                f.txtDienGiai.Text = "Chi tiền phiếu nhập kho ...";
            }
            // TinhTong recomputes the voucher totals after all lines are added.
            f.TinhTong();
        }

        /// <summary>
        /// Same steps as mnuLapPhieuChi_Click, except that the voucher form starts a new debit note
        /// before the receipt lines are added.
        /// </summary>
        private void mnuLapBaoNo_Click(object sender, EventArgs e)
        {
            bool isChoose = true;
            string strMaChiNhanh = "";
            foreach (C1.Win.C1FlexGrid.Row row in WList.Rows.Selected)
            {
                if (strMaChiNhanh != "" && row["MaChiNhanh"].ToString() != strMaChiNhanh)
                {
                    ShowWarning("Các phiếu nhập kho đã chọn không cùng Chi nhánh, nên không thể thanh toán các Phiếu nhập kho này cùng lúc, kiểm tra lại!");
                    isChoose = false;
                    break;
                }
                strMaChiNhanh = row["MaChiNhanh"].ToString();
            }
            if (!isChoose)
                return;
            if (strMaChiNhanh != Session.currentChiNhanh.Ma.Trim())
            {
                ShowWarning("Lỗi: Không được xử lý chứng từ của chi nhánh khác.");
                return;
            }
            isChoose = true;
            List<Guid> lstID = new List<Guid>();
            foreach (C1.Win.C1FlexGrid.Row row in WList.Rows.Selected)
            {
                string LoaiChungTu = row["LoaiChungTu"].ToString();
                if (LoaiChungTu != "PNK") continue;
                lstID.Add(Guid.Parse(row["ChungTu_Id"].ToString().Trim()));
            }
            if (!isChoose)
                return;
            //Mở frm chứng từ Chi và thêm phiếu
            ThuChi.Frm_ChungTuQuy f = new ThuChi.Frm_ChungTuQuy();
            f.Show();
            // Switching the form to a new debit note must happen before cmdAddRow_Click adds
            // lines.
            f.cmdAdd_BaoNo_Click(null, null);
            //Add dòng các Phiếu nhập kho đã chọn
            var _nhapKhoService = new NhapKhoService();
            foreach (var item in lstID)
            {
                var nhapKho = _nhapKhoService.GetNhapKhoById(item);
                if (nhapKho.ObjectValue.ThanhTien - nhapKho.ObjectValue.DaThanhToan <= 0) continue;
                var nhaCungCap = _DoiTuongService.GetNhaCungCapById(nhapKho.ObjectValue.NhaCungCap_Id);
                f.cmdAddRow_Click(null, null);
                f.WList.Rows[f.WList.Rows.Count - 1]["LoaiThuChi_Id"] = "CHI_CONGNO";
                f.WList.Rows[f.WList.Rows.Count - 1]["TenLoaiThuChi"] = "Chi tiền công nợ";
                f.WList.Rows[f.WList.Rows.Count - 1]["DoiTuong_Id"] = nhapKho.ObjectValue.NhaCungCap_Id;
                f.WList.Rows[f.WList.Rows.Count - 1]["MaDoiTuong"] = nhaCungCap.ObjectValue.MaDoiTuong;
                f.WList.Rows[f.WList.Rows.Count - 1]["TenDoiTuong"] = nhaCungCap.ObjectValue.Ten;
                f.WList.Rows[f.WList.Rows.Count - 1]["LoaiGhiChuThuChi_Id"] = 0;
                f.WList.Rows[f.WList.Rows.Count - 1]["ThamChieu_Id"] = nhapKho.ObjectValue.Id;
                f.WList.Rows[f.WList.Rows.Count - 1]["SoChungTuThamChieu"] = nhapKho.ObjectValue.SoChungTu.Trim();
                f.WList.Rows[f.WList.Rows.Count - 1]["NgayThamChieu"] = nhapKho.ObjectValue.NgayChungTu;
                f.WList.Rows[f.WList.Rows.Count - 1]["ThamChieuConNo"] = (nhapKho.ObjectValue.ThanhTien - nhapKho.ObjectValue.DaThanhToan);
                f.WList.Rows[f.WList.Rows.Count - 1]["SoTien"] = (nhapKho.ObjectValue.ThanhTien - nhapKho.ObjectValue.DaThanhToan);
                f.WList.Rows[f.WList.Rows.Count - 1]["DienGiai"] = "Chi tiền phiếu nhập kho " + nhapKho.ObjectValue.SoChungTu.Trim();
                f.txtNguoiDaiDien.Text = nhaCungCap.ObjectValue.Ten;
                f.txtDienGiai.Text = "Chi tiền phiếu nhập kho " + nhapKho.ObjectValue.SoChungTu.Trim();
            }
            if (lstID.Count > 1)
            {
                f.txtNguoiDaiDien.Text = "";
                f.txtDienGiai.Text = "Chi tiền phiếu nhập kho ...";
            }
            f.TinhTong();
        }

        private void WList_AfterFilter(object sender, EventArgs e)
        {
            // Filtering changes which rows are visible, so row colouring is recomputed from the
            // rows' current data.
            FormatGrid();
        }

        private void WList_AfterSort(object sender, SortColEventArgs e)
        {
            // Sorting moves rows, so the colouring is reapplied to keep each row's colour matched
            // to its own values.
            FormatGrid();
        }
    }
}
