/*
 * A list window for request records (ViewDeNghi rows). It filters the rows by branch, date range,
 * customer and three employee fields, shows them in a C1FlexGrid, colors each row by its TinhTrang
 * status, and shows per-status counts and a ThanhTien total in the footer. Load checks
 * permissions, fills the combos and then calls GetListDonHang, which rebinds the grid and hands it
 * to FormatGrid. In VIEW mode a double-click opens the request, while in PICK mode it returns the
 * row to the caller. The shared isLoaded flag keeps the grid and context-menu handlers idle while
 * a load is running.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using C1.Win.C1Input;
using WIN_PROJECT.BaoCao;
using WIN_PROJECT.Common;
using WIN_PROJECT.Common.Language;
using WIN_PROJECT.Common.List;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Common.Sercuritys;
using WIN_PROJECT.Document;
using WIN_PROJECT.DoiTuongs;
using WIN_PROJECT.Models;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Models.Enum;
using WIN_PROJECT.Services;

namespace WIN_PROJECT.KhoHang
{
    /// <summary>
    /// A window driven by cFrm_FormTask: VIEW browses and opens requests, and PICK lets a caller
    /// choose one open request of the current branch.
    /// </summary>
    public class Frm_DeNghiList : Untils.BaseForm
    {
        /// <summary>
        /// These services are created once in the constructor and used by every load.
        /// CongNoService, GiaoHangService and SMSMsgService are instead created fresh at each call
        /// site.
        /// </summary>
        private readonly DeNghiService _DeNghiService;
        private readonly KhoHangService _KhoHangService;
        private readonly ChatLieuService _HangHoaService;
        private readonly DoiTuongService _DoiTuongService;
        private readonly LookupService _LookupService;


        #region Declaration

        /// <summary>
        /// Customer id set by the caller before the form is shown; 0 means none. When it is
        /// nonzero, Load fills the customer fields and the debt panel, and in PICK mode
        /// GetListDonHang filters by this value instead of the on-screen customer.
        /// </summary>
        public int cFrm_KhachHangId = 0;

        /// <summary>
        /// Defaults to VIEW. PICK locks the branch combo, switches the query to GetListDeNghiOpen
        /// and makes a double-click return a row.
        /// </summary>
        public FormTask cFrm_FormTask = FormTask.VIEW;
        /// <summary>
        /// Stays null unless a PICK double-click sets it; the caller reads it after the form
        /// closes.
        /// </summary>
        public ViewDeNghi cFrm_ValueReturn = null;

        /// <summary>
        /// Replaced by each successful load and bound to WList. PICK mode indexes it by grid row
        /// minus one because grid row 0 is the header.
        /// </summary>
        private BindingList<ViewDeNghi> dataSource = new SortableBindingList<ViewDeNghi>();

        #endregion

        public Frm_DeNghiList()
        {
            InitializeComponent();
            // Lets the form receive keystrokes before its focused control does.
            KeyPreview = true;
            _KhoHangService = new KhoHangService();
            _DoiTuongService = new DoiTuongService();
            _HangHoaService = new ChatLieuService();
            _DeNghiService = new DeNghiService();
            _LookupService = new LookupService();
        }

        /// <summary>
        /// The order matters here: resolve the function code, read permissions, set up the filters
        /// and combos, and load the list last.
        /// </summary>
        private void Frm_HoaDonBanHangList_Load(object sender, EventArgs e)
        {
            // Uses cFrm_BaseMaChucNang ("DE_NGHI") when the caller did not set a code.
            cFrm_MaChucNang = !string.IsNullOrEmpty(cFrm_MaChucNang) ? cFrm_MaChucNang : cFrm_BaseMaChucNang;
            GetQuyenNguoiDung();
            // When isXem is false, the form warns and disposes itself before any data service is
            // called.
            if (!isXem)
            {
                ShowWarning(GetLanguage(LangConfigType.Warning_CanNotUseFunction));
                Dispose();
                return;
            }

            // Each toolbar button follows its own permission flag read by GetQuyenNguoiDung.
            cmdAdd.Enabled = isThem;
            cmdEdit.Enabled = isSua;
            cmdExportExcel.Enabled = isXuatExcel;

            NguoiDung user = Session.currentNguoiDung;
            // XemTongTienPDN is a nullable bool. Null counts as false, so the total label and box
            // appear only when the flag is exactly true.
            label9.Visible = (user.XemTongTienPDN == null ? false : user.XemTongTienPDN == true);
            txtTongThanhTien.Visible = (user.XemTongTienPDN == null ? false : user.XemTongTienPDN == true);

            // The end date is the current moment, including the time of day, and it is passed to
            // the service as is.
            txtDenNgay.Value = DateTime.Now;
            // The start date defaults to the first of the current month.
            txtTuNgay.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);

            // The debt panel stays hidden until a customer is known, either from cFrm_KhachHangId
            // or from the picker.
            panelKhachHang.Visible = false;

            if (cFrm_KhachHangId != 0)
            {
                var kh = _DoiTuongService.GetKhachHangById(cFrm_KhachHangId);
                // The fields are filled only when the lookup succeeds. Tag keeps the numeric Id,
                // which GetListDonHang later parses back to an int.
                if (CheckResultIsSuccess(kh))
                {
                    txtMaKH.Text = kh.ObjectValue.MaDoiTuong.Trim();
                    txtMaKH.Tag = kh.ObjectValue.Id;
                    txtTenKH.Text = kh.ObjectValue.Ten.Trim();

                    panelKhachHang.Visible = true;

                    GetCongNoKhachHang(kh.ObjectValue.Id);
                }
            }

            
            // GetListDonHang reads cboChiNhanh, so the combo must be built and the PICK lock
            // applied before the list loads.
            GetListLoaiMayIn();
            BuildComboChiNhanhWithAll(cboChiNhanh);
            if (cFrm_FormTask == FormTask.PICK)
            {
                // PICK mode pins the branch to currentChiNhanhId and disables the combo so the
                // user cannot change it.
                cboChiNhanh.SelectedValue = currentChiNhanhId;
                cboChiNhanh.Enabled = false;
            }
            GetListDonHang();
        }

        /// <summary>
        /// Runs the whole load inside the first delegate given to frmLoading.InitBackgroundWorker
        /// and then shows the loading window with ShowDialog. The second delegate is empty.
        /// </summary>
        private void GetListDonHang()
        {
            frmLoading _frmLoading = new frmLoading();
            _frmLoading.InitBackgroundWorker(delegate(object[] _void)
            {
                // The grid stays hidden while it is rebound. Every path through the delegate shows
                // it again.
                WList.Hide();
                _frmLoading.SetText("Vui lòng chờ ...");
                
                // While isLoaded is false, BeforeEdit, the context menu and the other grid
                // handlers return early instead of acting on half-bound rows.
                isLoaded = false;
                try
                {
                    // Each id stays 0 when the matching text box has no usable Tag.
                    int KhachHang = 0;
                    int NhanVienNguoiLap = 0;
                    int NhanVienNguoiKD = 0;
                    int NhanVienTheoDoi = 0;
                    List<int> ChiNhanhId_List = GetValueComboChiNhanh(cboChiNhanh);
                    // In PICK mode the customer comes only from cFrm_KhachHangId, and txtMaKH is
                    // ignored.
                    if (cFrm_FormTask == FormTask.PICK)
                    {
                        KhachHang = cFrm_KhachHangId;
                    }
                    else
                    {
                        // The pickers set Tag to an int Id and the clear buttons reset it to null.
                        // A null or blank Tag skips the parse, and a non-numeric one throws and
                        // lands in the catch below.
                        if (txtMaKH.Tag != null && txtMaKH.Tag.ToString().Trim() != "")
                            KhachHang = int.Parse(txtMaKH.Tag.ToString().Trim());
                    }
                    if (txtMaNV.Tag != null && txtMaNV.Tag.ToString().Trim() != "")
                        NhanVienNguoiLap = int.Parse(txtMaNV.Tag.ToString().Trim());
                    if (txtMaNVTK.Tag != null && txtMaNVTK.Tag.ToString().Trim() != "")
                        NhanVienTheoDoi = int.Parse(txtMaNVTK.Tag.ToString().Trim());
                    if (txtMaNVKD.Tag != null && txtMaNVKD.Tag.ToString().Trim() != "")
                        NhanVienNguoiKD = int.Parse(txtMaNVKD.Tag.ToString().Trim());

                    // PICK mode asks GetListDeNghiOpen for the current branch only. Other modes
                    // call GetListDeNghi with the branch list taken from the combo.
                    var re = new ServiceObjectRepsonse<List<ViewDeNghi>>();
                    if (cFrm_FormTask != FormTask.PICK)
                        re = _DeNghiService.GetListDeNghi(ChiNhanhId_List, txtTuNgay.Value, txtDenNgay.Value, KhachHang, NhanVienNguoiLap, NhanVienTheoDoi, NhanVienNguoiKD);
                    else
                        re = _DeNghiService.GetListDeNghiOpen(new List<int>() { currentChiNhanhId }, txtTuNgay.Value, txtDenNgay.Value, KhachHang, NhanVienNguoiLap, NhanVienTheoDoi, NhanVienNguoiKD);

                    // On a failed response the method warns, restores the grid and isLoaded, and
                    // returns without touching dataSource, so the previous rows remain.
                    if (!CheckResultIsSuccess(re))
                    {
                        ShowWarning(re.Description);
                        WList.Show();
                        isLoaded = true;
                        return;
                    }

                    // FormatGrid addresses columns by their property names, so it must run after
                    // binding has created those columns.
                    dataSource = new SortableBindingList<ViewDeNghi>(re.ObjectValue);
                    WList.DataSource = dataSource;
                    FormatGrid();

                    _frmLoading.SetText("Tải xong!");
                }
                catch (Exception ex)
                {
                    // Exceptions, including failed Tag parses, become a warning. Execution then
                    // falls through to show the grid and set isLoaded again.
                    ShowWarning(ex.Message);
                }
                WList.Show();
                WList.Refresh();
                isLoaded = true;
              
            }
                                , delegate(object[] _void)
                                {
                                });
            _frmLoading.ShowDialog();
            _frmLoading.BringToFront();            
        }

        /// <summary>
        /// Fills cboLoaiMayIn with printer types for the session's branch only. It toggles isLoaded
        /// the same way the list load does.
        /// </summary>
        private void GetListLoaiMayIn()
        {
            isLoaded = false;
            try
            {
                var results = _LookupService.GetListLoaiMayIn(new List<int>() { Session.currentChiNhanh.Id });
                if (!CheckResultIsSuccess(results))
                {
                    ShowWarning(results.Description);
                    isLoaded = true;
                    return;
                }
                var data = results.ObjectValue;
                // A blank entry with Id 0 is inserted at index 0, so the combo's first choice
                // carries the value 0.
                data.Insert(0, new LoaiMayIn()
                {
                    Id = 0,
                    Ten = ""
                });
                // The data source is assigned before DisplayMember and ValueMember, which then
                // name the Ten and Id properties of LoaiMayIn.
                cboLoaiMayIn.DataSource = data;
                cboLoaiMayIn.DisplayMember = "Ten";
                cboLoaiMayIn.ValueMember = "Id";
                
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
            }
            isLoaded = true;
        }

        /// <summary>
        /// Applies column layout, a status text map and per-row colors, then refreshes the footer
        /// counts and the total. AfterSort and AfterFilter call it again, so colors and counts
        /// follow the current row order.
        /// </summary>
        private void FormatGrid()
        {
            // The keys are the enum values cast to int, so the TinhTrang column shows a label in
            // place of the number.
            var sortedList = new SortedList();
            sortedList.Add((int)EnumTinhTrangDeNghi.Chua_Xuat_Hang, "Chưa xuất hàng");
            sortedList.Add((int)EnumTinhTrangDeNghi.Xuat_1_Phan, "Xuất 1 phần");
            sortedList.Add((int)EnumTinhTrangDeNghi.Da_Xuat_Het, "Đã xuất đủ");

            // Every name used here must exist as a bound ViewDeNghi column.
            WList.Cols["IsSendSMS"].Width = 50;
            WList.Cols["Id"].Visible = false;
            WList.Cols["MaChiNhanh"].Width = 50;
            WList.Cols["KhachHang_Id"].Visible = false;
            WList.Cols["SoChungTu"].Width = 120;
            WList.Cols["NgayChungTu"].Width = 100;
            WList.Cols["NgayChungTu"].Format = "dd/MM/yyyy";
            WList.Cols["LoaiKhachHang"].Width = 100;
            WList.Cols["TenKhachHang"].Width = 250;
            WList.Cols["TenNhanVien"].Width = 150;
            WList.Cols["TienHang"].Width = 90;
            WList.Cols["TienThue"].Width = 90;
            WList.Cols["ThanhTien"].Width = 90;
            WList.Cols["DatCoc"].Width = 90;
            WList.Cols["XuatHoaDon"].Width = 50;
            WList.Cols["DatCocTMCK"].Width = 50;
            WList.Cols["DienGiai"].Width = 250;
            WList.Cols["TinhTrang"].Width = 100;
            WList.Cols["TinhTrang"].DataMap = sortedList;
            WList.Cols["ThoiGianGiaoHang"].Width = 150;
            WList.Cols["NguoiDatHang"].Width = 150;

            WList.Cols["TienHang"].DataType = Type.GetType("System.Decimal");
            // This format shows whole numbers with thousands grouping; for example 1234567.8
            // displays as 1,234,568.
            WList.Cols["TienHang"].Format = "###,###,##0";
            WList.Cols["TienThue"].DataType = Type.GetType("System.Decimal");
            WList.Cols["TienThue"].Format = "###,###,##0";
            WList.Cols["ThanhTien"].DataType = Type.GetType("System.Decimal");
            WList.Cols["ThanhTien"].Format = "###,###,##0";
            WList.Cols["DatCoc"].DataType = Type.GetType("System.Decimal");
            WList.Cols["DatCoc"].Format = "###,###,##0";
            int countChuaXuatHang = 0;
            int countDaXuatHang1Phan = 0;
            int countDaXuatDuHang = 0;
            // The loop starts at 1 to skip the header row and visits every data row, visible or
            // hidden, so the counts cover the whole bound list.
            for (int i = 1; i < WList.Rows.Count; i++)
            {
                var st = WList.Rows[i].Style;
                // Each row gets its own named style. It starts white and is recolored by status.
                st = WList.Styles.Add("CellStyle_R" + i);
                st.BackColor = Color.White;
                // The (int) cast unboxes the cell value, so the column must hold an int.
                // Xuat_1_Phan rows turn gold and Da_Xuat_Het rows light red, matching footer
                // panels 6 and 7. Any other value is counted as not shipped and stays white, like
                // panel5.
                if ((int)WList.Rows[i]["TinhTrang"] == (int)EnumTinhTrangDeNghi.Xuat_1_Phan)
                {
                    st.BackColor = Color.Gold;                    
                    countDaXuatHang1Phan++;
                }
                else if ((int)WList.Rows[i]["TinhTrang"] == (int)EnumTinhTrangDeNghi.Da_Xuat_Het)
                {
                    st.BackColor = Color.FromArgb(255, 128, 128);
                    countDaXuatDuHang++;
                }
                else
                {
                    countChuaXuatHang++;
                }
                WList.Rows[i].Style = st;

                // The IsSendSMS cell gets its own style copied from the row color, turning
                // GreenYellow when the flag is true. The (bool) cast needs a non-null bool.
                var stSMS = WList.Styles.Add("CellStyle_SMS" + i);
                stSMS.BackColor = st.BackColor;
                if ((bool)WList.Rows[i]["IsSendSMS"] == true)
                    stSMS.BackColor = Color.GreenYellow;
                WList.SetCellStyle(i, WList.Cols["IsSendSMS"].Index, stSMS);
            }
            txtSumChuaXuatHang.Text = countChuaXuatHang.ToString();
            txtSumXuat1Phan.Text = countDaXuatHang1Phan.ToString();
            txtSumDaXuatDu.Text = countDaXuatDuHang.ToString();
            // Each row lands in exactly one of the three branches, so the sum equals the number of
            // data rows. For example, 3, 2 and 5 give 10.
            txtSumTatCa.Text = (countChuaXuatHang + countDaXuatHang1Phan + countDaXuatDuHang).ToString();
            TinhTong();
        }

        private void TinhTong()
        {
            // Called after FormatGrid and after LoadListByTinhTrang changes row visibility.
            txtTongThanhTien.Value = SumColGrid(WList, "ThanhTien");
        }

        private void cmdAdd_Click(object sender, EventArgs e)
        {
            // Opens the editor modally in ADD mode. The list is not reloaded afterwards; Làm mới
            // does that.
            var frm = new Frm_DeNghi();
            frm.cFrm_Task = FormTask.ADD;
            frm.ShowDialog();
        }

        private void cmdEdit_Click(object sender, EventArgs e)
        {
            if (WList.Rows.Count == 1 || WList.Row == 0) return; //Không có dòng nào gia tri = 1

            var frm = new Frm_DeNghi();
            // The Id column holds the Guid as text, which is parsed back for the editor.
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
            // Quit disposes the form directly instead of calling Close.
            Dispose();
        }

        private void WList_DoubleClick(object sender, EventArgs e)
        {
            if (WList.Rows.Count == 1 || WList.Row == 0) return; //Khong co dong nao
            string Value = WList.Cols[WList.Col].Name;

            if (cFrm_FormTask == FormTask.VIEW)
            {
                Guid Id = Guid.Parse(WList.Rows[WList.Row]["Id"].ToString().Trim());
                // Reuses an open Frm_DeNghi that shows the same Guid, restoring it and returning,
                // so one request never gets two view windows.
                foreach (Form frm in Application.OpenForms)
                {
                    if (frm.GetType() != typeof(Frm_DeNghi)) continue;
                    var f = (Frm_DeNghi)frm;
                    if (f.cFrm_Guid == Id) { Utilities.Restore(f); return; }
                }

                // With no match, the viewer opens modeless so this list stays usable.
                var frmChildren = new Frm_DeNghi();
                frmChildren.cFrm_Guid = Id;
                frmChildren.cFrm_Task = FormTask.VIEW;
                frmChildren.Show();
                frmChildren.BringToFront();
            }
            else if (cFrm_FormTask == FormTask.PICK)
            {
                cFrm_ValueReturn = dataSource[WList.Row-1]; //dòng đầu tiên là 1
                // Close, not Dispose, so the caller can still read cFrm_ValueReturn.
                Close();
            }
        }

        /// <summary>
        /// Asks CongNoService for the customer's debt figures and writes them into the four
        /// read-only boxes. The clear button calls it with 0, so the boxes then show whatever the
        /// service returns for id 0.
        /// </summary>
        public void GetCongNoKhachHang(int KhachHang_Id)
        {
            var con = new CongNoService().GetCongNoHanMuc(KhachHang_Id);
            txtHanMucNo.Value = con.HanMucNo;
            txtNoCuoiKy.Value = con.NoCuoiKy;
            txtConDuocNo.Value = con.ConDuocNo;
            txtNoVuotQua.Value = con.DaVuotQua;

        }

        /// <summary>
        /// Only an OK result changes the filter. The new customer applies on the next refresh,
        /// while the debt panel updates at once.
        /// </summary>
        private void cmdChonKH_Click(object sender, System.EventArgs e)
        {
            var frm = new Frm_ChonDoiTuong();
            frm.pLoaiDoiTuong = LoaiDoiTuong.KHACH_HANG;
            DialogResult rs = frm.ShowDialog();
            if (rs == System.Windows.Forms.DialogResult.OK)
            {
                var kh = frm.pReturnValue as ViewKhachHang;
                txtMaKH.Text = kh.MaKhachHang.Trim();
                txtMaKH.Tag = kh.Id;
                txtTenKH.Text = kh.TenKhachHang.Trim();

                panelKhachHang.Visible = true;

                GetCongNoKhachHang(kh.Id);
            }
        }

        private void cmdXoaKH_Click(object sender, System.EventArgs e)
        {
            // A null Tag makes GetListDonHang send 0 for the customer.
            txtMaKH.Text = "";
            txtMaKH.Tag = null;
            txtTenKH.Text = "";

            panelKhachHang.Visible = false;

            GetCongNoKhachHang(0);
        }

        /// <summary>
        /// The three employee pickers differ only in their target boxes. txtMaNV feeds
        /// NhanVienNguoiLap, txtMaNVTK feeds NhanVienTheoDoi, and txtMaNVKD feeds NhanVienNguoiKD.
        /// </summary>
        private void cmdChonNV_Click(object sender, System.EventArgs e)
        {
            var frm = new Frm_ChonDoiTuong();
            frm.pLoaiDoiTuong = LoaiDoiTuong.NHAN_VIEN;
            frm.IsAllowSelectChiNhanh = true;
            DialogResult rs = frm.ShowDialog();
            if (rs == System.Windows.Forms.DialogResult.OK)
            {
                var nv = frm.pReturnValue as ViewNhanVien;
                txtMaNV.Text = nv.MaNhanVien.Trim();
                txtMaNV.Tag = nv.Id;
                txtTenNV.Text = nv.TenNhanVien.Trim();
            }
        }

        private void cmdXoaNV_Click(object sender, System.EventArgs e)
        {
            txtMaNV.Text = "";
            txtMaNV.Tag = null;
            txtTenNV.Text = "";
        }

        private void cmdExportExcel_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Filter = "Excel Files|*.xls";
                dlg.Title = "Save an Excel file";
                // A cancelled dialog leaves FileName empty, so nothing is written.
                dlg.ShowDialog();
                if (dlg.FileName != "")
                {
                    // IncludeFixedCells writes the header row too. The file is then opened in a
                    // visible Excel instance through Interop.
                    WList.SaveExcel(dlg.FileName, "", FileFlags.IncludeFixedCells);
                    var xlApp = new Microsoft.Office.Interop.Excel.Application();
                    var xlWorkBook = xlApp.Workbooks.Open(dlg.FileName, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                                          Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                                          Type.Missing, Type.Missing, Type.Missing);
                    xlApp.Visible = true;
                }
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
                return;
            }
        }

        /// <summary>
        /// Once data is loaded and a data row is current, only GioGiaoHang, NguoiGiaoHang and
        /// NguoiNhanHang stay editable. Any other column has its edit cancelled.
        /// </summary>
        private void WList_BeforeEdit(object sender, RowColEventArgs e)
        {
            if (!isLoaded || WList.Rows.Count == 1 || WList.Row == 0) return;

            NguoiDung user = Session.currentNguoiDung;
            switch (WList.Cols[WList.Col].Name)
            {
                case "GioGiaoHang":
                case "NguoiGiaoHang":
                case "NguoiNhanHang":
                    break; 
                default:
                    e.Cancel = true;
                    break;
            }
        }

        private void WList_AfterEdit(object sender, RowColEventArgs e)
        {
            if (!isLoaded || WList.Rows.Count == 1 || WList.Row == 0) return;
        }

        private void WList_CellButtonClick(object sender, RowColEventArgs e)
        {
            if (!isLoaded || WList.Rows.Count == 1 || WList.Row == 0) return;

        }

        #region Nhan Vien Theo doi, Nguoi Kinh Doanh

        private void cmdChonNVTK_Click(object sender, EventArgs e)
        {
            var frm = new Frm_ChonDoiTuong();
            frm.pLoaiDoiTuong = LoaiDoiTuong.NHAN_VIEN;
            frm.IsAllowSelectChiNhanh = true;
            DialogResult rs = frm.ShowDialog();
            if (rs == System.Windows.Forms.DialogResult.OK)
            {
                var nv = frm.pReturnValue as ViewNhanVien;
                txtMaNVTK.Text = nv.MaNhanVien.Trim();
                txtMaNVTK.Tag = nv.Id;
                txtTenNVTK.Text = nv.TenNhanVien.Trim();
            }
        }

        private void cmdXoaNVTK_Click(object sender, EventArgs e)
        {
            txtMaNVTK.Text = "";
            txtMaNVTK.Tag = null;
            txtTenNVTK.Text = "";
        }

        private void cmdChonNVKD_Click(object sender, EventArgs e)
        {
            var frm = new Frm_ChonDoiTuong();
            frm.pLoaiDoiTuong = LoaiDoiTuong.NHAN_VIEN;
            frm.IsAllowSelectChiNhanh = true;
            DialogResult rs = frm.ShowDialog();
            if (rs == System.Windows.Forms.DialogResult.OK)
            {
                var nv = frm.pReturnValue as ViewNhanVien;
                txtMaNVKD.Text = nv.MaNhanVien.Trim();
                txtMaNVKD.Tag = nv.Id;
                txtTenNVKD.Text = nv.TenNhanVien.Trim();
            }
        }

        private void cmdXoaNVKD_Click(object sender, EventArgs e)
        {
            txtMaNVKD.Text = "";
            txtMaNVKD.Tag = null;
            txtTenNVKD.Text = "";
        }
        #endregion

        /// <summary>
        /// Filtering hides rows, so colors and counts are rebuilt.
        /// </summary>
        private void WList_AfterFilter(object sender, EventArgs e)
        {
            FormatGrid();
        }

        private void WList_AfterSort(object sender, SortColEventArgs e)
        {
            FormatGrid();
        }

        /// <summary>
        /// Checks the selected rows in two passes before opening a delivery slip built from them.
        /// The first pass requires one common branch code that equals the session branch. The
        /// second requires one common customer and collects the request Ids.
        /// </summary>
        private void cmdLapPGH_Click(object sender, EventArgs e)
        {
            bool flg = true;
            string MaChiNhanh = "";
            foreach (Row r in WList.Rows.Selected)
            {
                // The comparison starts from the second row. For example, branch codes A, A, B
                // stop at the third row with the warning.
                if(MaChiNhanh != "" && r["MaChiNhanh"].ToString() != MaChiNhanh)
                {
                    ShowWarning("Các phiếu đề nghị đã chọn không cùng Chi nhánh, nên không thể tạo PGH từ các đề nghị này cùng lúc, kiểm tra lại!");
                    flg = false;
                    break;
                }
                MaChiNhanh = r["MaChiNhanh"].ToString();
            }
            if (!flg) return;
            // Only the session code is trimmed, so a row code with padding would not match.
            if (MaChiNhanh != Session.currentChiNhanh.Ma.Trim())
            {
                ShowWarning("Lỗi: Không được xử lý chứng từ của chi nhánh khác.");
                return;
            }
            List<Guid> listPDN = new List<Guid>();
            int currKH_Id = 0;
            flg = true;
            foreach (Row r in WList.Rows.Selected)
            {
                // currKH_Id is 0 only before the first row, so the first customer sets the value
                // that every later row must equal.
                if (currKH_Id != 0 && int.Parse(r["KhachHang_Id"].ToString()) != currKH_Id)
                {
                    ShowWarning("Các phiếu đề nghị đã chọn không cùng Khách hàng, nên không thể tạo PGH từ các đề nghị này cùng lúc, kiểm tra lại!");
                    flg = false;
                    break;
                }
                currKH_Id = int.Parse(r["KhachHang_Id"].ToString());
                listPDN.Add(Guid.Parse(r["Id"].ToString().Trim())); //Chu y phai Id
            }
            if (!flg) return;

            var frm = new Frm_GiaoHang();
            frm.cFrm_GuidDH_List =  listPDN;
            // COPY mode with the Guid list is handed to Frm_GiaoHang. The dialog is disposed as
            // soon as it closes.
            frm.cFrm_Task = FormTask.COPY;
            frm.ShowDialog();
            frm.Dispose();
        }

        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The slip submenu is cleared first so items from the previously right-clicked row
            // never linger.
            mnuPGHDaLap.DropDownItems.Clear();

            if (!isLoaded || WList.Rows.Count == 1 || WList.Row == 0) return;
            Guid dng_id = Guid.Parse(WList.Rows[WList.Row]["Id"].ToString().Trim());

            var giaoHangService = new GiaoHangService();
            // Each delivery slip found for the request becomes an item "SoChungTu - dd/MM/yyyy"
            // with View and Print subitems. Their Tag carries the slip Guid for the click
            // handlers.
            var listPGH = giaoHangService.GetListGiaoHangByDeNghi(dng_id);

            // A failed or null slip list returns here, before the SMS submenu is rebuilt.
            if (listPGH.StatusCode != ServiceResponseStatusCode.Success || listPGH.ObjectValue == null) return;
            foreach (GiaoHang gh in listPGH.ObjectValue)
            {
                var item = new ToolStripMenuItem();
                item.Text = gh.SoChungTu + " - " + gh.NgayChungTu.Value.ToString("dd/MM/yyyy");
                item.Tag = gh.Id;

                ToolStripMenuItem subItemView = new ToolStripMenuItem();
                subItemView.Text = "Xem phiếu";
                subItemView.Tag = gh.Id;
                subItemView.Click += new EventHandler(mnuViewPGHClickHandler);
                ToolStripMenuItem subItemPrint = new ToolStripMenuItem();
                subItemPrint.Text = "In phiếu";
                subItemPrint.Tag = gh.Id;
                subItemPrint.Click += new EventHandler(mnuPrintPGHClickHandler);
                item.DropDownItems.Add(subItemView);
                item.DropDownItems.Add(subItemPrint);

                mnuPGHDaLap.DropDownItems.Add(item);
            }

            #region SMS Msg
            mnuListSMS.DropDownItems.Clear();
            var smsService = new SMSMsgService();
            var listSMS = smsService.GetListSMSMsgByDeNghiId(dng_id);
            if (listSMS.StatusCode == ServiceResponseStatusCode.Success)
            {
                foreach (var smsMsg in listSMS.ObjectValue)
                {
                    // Each item reads "date time | ESMSID | ThongBaoLoi". The lambda captures that
                    // iteration's smsMsg, so each item opens its own message.
                    ToolStripItem it = mnuListSMS.DropDownItems.Add(smsMsg.NgayGui.ToString("dd/MM/yyyy HH:mm") + " | " + smsMsg.ESMSID + " | " + smsMsg.ThongBaoLoi);
                    it.Click += (object s, EventArgs args) =>
                    {
                        _PELTETO.frmPELTETO_Msg f = new _PELTETO.frmPELTETO_Msg();
                        f.cFrm_Guid = smsMsg.Id;
                        f.cFrm_Task = FormTask.VIEW;
                        f.ShowDialog();
                    };
                }
            }
            #endregion
        }

        private void mnuViewPGHClickHandler(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
            // The Guid travels through Tag and is rebuilt from its string form.
            Guid giao_hang_id = Guid.Parse(menuItem.Tag.ToString());

            var frm = new Frm_GiaoHang();
            frm.cFrm_Guid = giao_hang_id;
            frm.Show();
            frm.BringToFront();
        }

        /// <summary>
        /// Fetches the slip for its ChiNhanh_Id and the report data, then prints. It returns
        /// quietly if the data call fails, before the wait cursor is set.
        /// </summary>
        private void mnuPrintPGHClickHandler(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
            Guid giao_hang_id = Guid.Parse(menuItem.Tag.ToString());

            var giaohangService = new GiaoHangService();
            var pgh = giaohangService.GetGiaoHangById(giao_hang_id).ObjectValue;
            var data = giaohangService.GetDataPhieuGiaoHang(giao_hang_id, true);
            if (!CheckResultIsSuccess(data)) return;
            Cursor = Cursors.WaitCursor;
            var print = new PrintReport();
            var rs = print.PrintPhieuGiaoHang<ViewReportPhieuGiaoHang>(pgh.ChiNhanh_Id.Value, data.ObjectValue, true);
            if (!CheckResultIsSuccess(rs))
            {
                ShowWarning(string.IsNullOrEmpty(rs.Description) ? "Có lỗi xảy ra!" : rs.Description);
            }
            Cursor = Cursors.Default;
        }

        private void mnuSendSMS_Click(object sender, EventArgs e)
        {
            if (WList.Rows.Count <= 1 || WList.Row <= 0) return; //Khong co dong nao

            Guid de_nghi_id = Guid.Parse(WList.Rows[WList.Row]["Id"].ToString().Trim());

            var detailsItems = _DeNghiService.GetListDeNghiChiTiet(de_nghi_id);
            // Sending is blocked while any detail line has IsInHoanTat false. A request with no
            // detail lines passes, because Any on an empty list is false.
            if (detailsItems.ObjectValue.Any(x => x.IsInHoanTat == false))
            {
                ShowWarning("Phiếu đề nghị chưa hoàn tất tất cả các hạng mục công việc, không thể gửi SMS!");
                return;
            }

            var frm = new _PELTETO.frmPELTETO_Msg();
            frm.cFrm_Task = FormTask.ADD;
            frm.DeNghiId = de_nghi_id;
            frm.ShowDialog();
        }

        private void mnuPath_Click(object sender, EventArgs e)
        {
            if (WList.Rows.Count <= 1 || WList.Row < 0) return; //Khong co dong nao

            Guid de_nghi_id = Guid.Parse(WList.Rows[WList.Row]["Id"].ToString().Trim());

            var dn = _DeNghiService.GetDeNghiById(de_nghi_id);
            // Opens the storage folder identified by the request's branch, document date and
            // document number.
            OpenThuMucLuuFile(dn.ObjectValue.ChiNhanh_Id.Value, dn.ObjectValue.NgayChungTu.Value, dn.ObjectValue.SoChungTu);
        }

        private void mnuPGHDaLap_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Restores the first open Frm_GiaoHangList if one exists; otherwise it opens a new
        /// modeless one.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            //DANH SACH PHIEU GIAO HANG
            foreach (Form frm in Application.OpenForms)
            {
                if (frm.GetType() != typeof(Frm_GiaoHangList)) continue;
                var f = (Frm_GiaoHangList)frm;
                { Utilities.Restore(f); return; }
            }
            {
                var frmChildren = new Frm_GiaoHangList();
                frmChildren.Show();
                frmChildren.BringToFront();
            }
            
        }

        /// <summary>
        /// Filters the rows already loaded without calling the service, by toggling row visibility
        /// against a status value. -1 shows every row.
        /// </summary>
        private void LoadListByTinhTrang(int TinhTrang)
        {
            frmLoading _frmLoading = new frmLoading();
            _frmLoading.InitBackgroundWorker(delegate(object[] _void)
            {
                WList.Hide();
                _frmLoading.SetText("Vui lòng chờ ...");
                try
                {

                    for (int i = 1; i < WList.Rows.Count; i++)
                    {

                        if (TinhTrang == -1)
                            WList.Rows[i].Visible = true;
                        else WList.Rows[i].Visible = ((int)WList.Rows[i]["TinhTrang"] == TinhTrang);

                    }
                    TinhTong();

                    _frmLoading.SetText("Tải xong!");
                }
                catch (Exception ex)
                {
                    ShowWarning(ex.Message);
                }
                WList.Show();
                WList.Refresh();
            }
                                , delegate(object[] _void)
                                {
                                });
            _frmLoading.ShowDialog();
            _frmLoading.BringToFront();
        }

        /// <summary>
        /// The four footer count labels act as filter buttons. Each passes its status, or -1 for
        /// all.
        /// </summary>
        private void txtSumChuaXuatHang_Click(object sender, EventArgs e)
        {
            LoadListByTinhTrang((int)EnumTinhTrangDeNghi.Chua_Xuat_Hang);
        }

        private void txtSumXuat1Phan_Click(object sender, EventArgs e)
        {
            LoadListByTinhTrang((int)EnumTinhTrangDeNghi.Xuat_1_Phan);
        }

        private void txtSumDaXuatDu_Click(object sender, EventArgs e)
        {
            LoadListByTinhTrang((int)EnumTinhTrangDeNghi.Da_Xuat_Het);
        }

        private void txtSumTatCa_Click(object sender, EventArgs e)
        {
            LoadListByTinhTrang(-1);

        }

        #region Designer
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Function code used when the caller leaves cFrm_MaChucNang empty.
        /// </summary>
        private readonly string cFrm_BaseMaChucNang = "DE_NGHI";
        
        /// <summary>
        /// Creates and lays out the controls and wires the handlers: the grid events, the context
        /// menu's Opening event and Load to Frm_HoaDonBanHangList_Load. The grid is docked Fill and
        /// added first, so it takes the space left by the top and bottom panels.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_DeNghiList));
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmdLapPGH = new System.Windows.Forms.ToolStripMenuItem();
            this.inPhiToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.mnuPGHDaLap = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSendSMS = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuListSMS = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuPath = new System.Windows.Forms.ToolStripMenuItem();
            this.WList = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel8 = new System.Windows.Forms.Panel();
            this.txtSumTatCa = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.txtTongThanhTien = new C1.Win.C1Input.C1NumericEdit();
            this.panel7 = new System.Windows.Forms.Panel();
            this.txtSumDaXuatDu = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.txtSumXuat1Phan = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.txtSumChuaXuatHang = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.cboChiNhanh = new System.Windows.Forms.ComboBox();
            this.cmdXoaNVKD = new System.Windows.Forms.Button();
            this.cmdXoaNV = new System.Windows.Forms.Button();
            this.cmdXoaNVTK = new System.Windows.Forms.Button();
            this.cmdXoaKH = new System.Windows.Forms.Button();
            this.cmdChonNVKD = new System.Windows.Forms.Button();
            this.cmdChonNV = new System.Windows.Forms.Button();
            this.cmdChonNVTK = new System.Windows.Forms.Button();
            this.cmdChonKH = new System.Windows.Forms.Button();
            this.txtTenNVKD = new System.Windows.Forms.TextBox();
            this.txtTenNV = new System.Windows.Forms.TextBox();
            this.txtMaNVKD = new System.Windows.Forms.TextBox();
            this.txtMaNV = new System.Windows.Forms.TextBox();
            this.txtTenNVTK = new System.Windows.Forms.TextBox();
            this.txtTenKH = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtMaNVTK = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtMaKH = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtDenNgay = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.txtTuNgay = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.toolStripMenu = new System.Windows.Forms.ToolStrip();
            this.cmdAdd = new System.Windows.Forms.ToolStripButton();
            this.sepAdd = new System.Windows.Forms.ToolStripSeparator();
            this.cmdEdit = new System.Windows.Forms.ToolStripButton();
            this.sepUnSave = new System.Windows.Forms.ToolStripSeparator();
            this.cmdRefresh = new System.Windows.Forms.ToolStripButton();
            this.sepRefresh = new System.Windows.Forms.ToolStripSeparator();
            this.cmdPrint = new System.Windows.Forms.ToolStripButton();
            this.cmdQuit = new System.Windows.Forms.ToolStripButton();
            this.sepPrint = new System.Windows.Forms.ToolStripSeparator();
            this.cmdExportExcel = new System.Windows.Forms.ToolStripButton();
            this.sepExportExcel = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.cboLoaiMayIn = new System.Windows.Forms.ComboBox();
            this.panelKhachHang = new System.Windows.Forms.Panel();
            this.panel9 = new System.Windows.Forms.Panel();
            this.txtNoCuoiKy = new C1.Win.C1Input.C1NumericEdit();
            this.txtConDuocNo = new C1.Win.C1Input.C1NumericEdit();
            this.txtNoVuotQua = new C1.Win.C1Input.C1NumericEdit();
            this.txtHanMucNo = new C1.Win.C1Input.C1NumericEdit();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WList)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongThanhTien)).BeginInit();
            this.panel7.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel3.SuspendLayout();
            this.toolStripMenu.SuspendLayout();
            this.panelKhachHang.SuspendLayout();
            this.panel9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtNoCuoiKy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConDuocNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNoVuotQua)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHanMucNo)).BeginInit();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdLapPGH,
            this.inPhiToolStripMenuItem,
            this.mnuPGHDaLap,
            this.toolStripMenuItem1,
            this.mnuSendSMS,
            this.mnuListSMS,
            this.toolStripMenuItem2,
            this.mnuPath});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(225, 132);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // cmdLapPGH
            // 
            this.cmdLapPGH.Name = "cmdLapPGH";
            this.cmdLapPGH.Size = new System.Drawing.Size(224, 22);
            this.cmdLapPGH.Text = "Chuyển lập phiếu giao hàng";
            this.cmdLapPGH.Click += new System.EventHandler(this.cmdLapPGH_Click);
            // 
            // inPhiToolStripMenuItem
            // 
            this.inPhiToolStripMenuItem.Name = "inPhiToolStripMenuItem";
            this.inPhiToolStripMenuItem.Size = new System.Drawing.Size(221, 6);
            // 
            // mnuPGHDaLap
            // 
            this.mnuPGHDaLap.Name = "mnuPGHDaLap";
            this.mnuPGHDaLap.Size = new System.Drawing.Size(224, 22);
            this.mnuPGHDaLap.Text = "Phiếu giao hàng đã lập";
            this.mnuPGHDaLap.Click += new System.EventHandler(this.mnuPGHDaLap_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(221, 6);
            // 
            // mnuSendSMS
            // 
            this.mnuSendSMS.Name = "mnuSendSMS";
            this.mnuSendSMS.Size = new System.Drawing.Size(224, 22);
            this.mnuSendSMS.Text = "Gửi SMS thông báo Có hàng";
            this.mnuSendSMS.Click += new System.EventHandler(this.mnuSendSMS_Click);
            // 
            // mnuListSMS
            // 
            this.mnuListSMS.Name = "mnuListSMS";
            this.mnuListSMS.Size = new System.Drawing.Size(224, 22);
            this.mnuListSMS.Text = "SMS đã gửi";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(221, 6);
            // 
            // mnuPath
            // 
            this.mnuPath.Name = "mnuPath";
            this.mnuPath.Size = new System.Drawing.Size(224, 22);
            this.mnuPath.Text = "Mở thư mục lưu file";
            this.mnuPath.Click += new System.EventHandler(this.mnuPath_Click);
            // 
            // WList
            // 
            this.WList.AllowFiltering = true;
            this.WList.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
            this.WList.ColumnInfo = "2,0,0,35,0,95,Columns:";
            this.WList.ContextMenuStrip = this.contextMenuStrip1;
            this.WList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WList.ExtendLastCol = true;
            this.WList.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Solid;
            this.WList.Location = new System.Drawing.Point(0, 125);
            this.WList.Name = "WList";
            this.WList.Rows.DefaultSize = 19;
            this.WList.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
            this.WList.Size = new System.Drawing.Size(1121, 366);
            this.WList.StyleInfo = resources.GetString("WList.StyleInfo");
            this.WList.TabIndex = 25;
            this.WList.AfterSort += new C1.Win.C1FlexGrid.SortColEventHandler(this.WList_AfterSort);
            this.WList.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.WList_BeforeEdit);
            this.WList.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.WList_AfterEdit);
            this.WList.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.WList_CellButtonClick);
            this.WList.AfterFilter += new System.EventHandler(this.WList_AfterFilter);
            this.WList.DoubleClick += new System.EventHandler(this.WList_DoubleClick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 491);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1121, 27);
            this.panel1.TabIndex = 16;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.panel8);
            this.panel4.Controls.Add(this.label10);
            this.panel4.Controls.Add(this.panel2);
            this.panel4.Controls.Add(this.panel7);
            this.panel4.Controls.Add(this.panel6);
            this.panel4.Controls.Add(this.panel5);
            this.panel4.Controls.Add(this.label12);
            this.panel4.Controls.Add(this.label14);
            this.panel4.Controls.Add(this.label13);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(1121, 27);
            this.panel4.TabIndex = 14;
            // 
            // panel8
            // 
            this.panel8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.panel8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel8.Controls.Add(this.txtSumTatCa);
            this.panel8.Location = new System.Drawing.Point(529, 3);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(50, 21);
            this.panel8.TabIndex = 21;
            // 
            // txtSumTatCa
            // 
            this.txtSumTatCa.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtSumTatCa.Cursor = System.Windows.Forms.Cursors.Hand;
            this.txtSumTatCa.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSumTatCa.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtSumTatCa.Location = new System.Drawing.Point(0, 0);
            this.txtSumTatCa.Name = "txtSumTatCa";
            this.txtSumTatCa.Size = new System.Drawing.Size(48, 19);
            this.txtSumTatCa.TabIndex = 1;
            this.txtSumTatCa.Text = "0";
            this.txtSumTatCa.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.txtSumTatCa.Click += new System.EventHandler(this.txtSumTatCa_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(584, 7);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(38, 13);
            this.label10.TabIndex = 20;
            this.label10.Text = "Tất cả";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label9);
            this.panel2.Controls.Add(this.txtTongThanhTien);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(819, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(302, 27);
            this.panel2.TabIndex = 19;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(13, 9);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(85, 13);
            this.label9.TabIndex = 14;
            this.label9.Text = "Tổng thành tiền:";
            // 
            // txtTongThanhTien
            // 
            this.txtTongThanhTien.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtTongThanhTien.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTongThanhTien.CustomFormat = "###,###,##0";
            this.txtTongThanhTien.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtTongThanhTien.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.txtTongThanhTien.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtTongThanhTien.Location = new System.Drawing.Point(121, 5);
            this.txtTongThanhTien.Name = "txtTongThanhTien";
            this.txtTongThanhTien.ReadOnly = true;
            this.txtTongThanhTien.Size = new System.Drawing.Size(162, 18);
            this.txtTongThanhTien.TabIndex = 13;
            this.txtTongThanhTien.Tag = null;
            this.txtTongThanhTien.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTongThanhTien.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // panel7
            // 
            this.panel7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.panel7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel7.Controls.Add(this.txtSumDaXuatDu);
            this.panel7.Location = new System.Drawing.Point(341, 3);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(50, 21);
            this.panel7.TabIndex = 18;
            // 
            // txtSumDaXuatDu
            // 
            this.txtSumDaXuatDu.Cursor = System.Windows.Forms.Cursors.Hand;
            this.txtSumDaXuatDu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSumDaXuatDu.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtSumDaXuatDu.Location = new System.Drawing.Point(0, 0);
            this.txtSumDaXuatDu.Name = "txtSumDaXuatDu";
            this.txtSumDaXuatDu.Size = new System.Drawing.Size(48, 19);
            this.txtSumDaXuatDu.TabIndex = 1;
            this.txtSumDaXuatDu.Text = "0";
            this.txtSumDaXuatDu.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.txtSumDaXuatDu.Click += new System.EventHandler(this.txtSumDaXuatDu_Click);
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.Gold;
            this.panel6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel6.Controls.Add(this.txtSumXuat1Phan);
            this.panel6.Location = new System.Drawing.Point(174, 3);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(50, 21);
            this.panel6.TabIndex = 18;
            // 
            // txtSumXuat1Phan
            // 
            this.txtSumXuat1Phan.Cursor = System.Windows.Forms.Cursors.Hand;
            this.txtSumXuat1Phan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSumXuat1Phan.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtSumXuat1Phan.Location = new System.Drawing.Point(0, 0);
            this.txtSumXuat1Phan.Name = "txtSumXuat1Phan";
            this.txtSumXuat1Phan.Size = new System.Drawing.Size(48, 19);
            this.txtSumXuat1Phan.TabIndex = 1;
            this.txtSumXuat1Phan.Text = "0";
            this.txtSumXuat1Phan.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.txtSumXuat1Phan.Click += new System.EventHandler(this.txtSumXuat1Phan_Click);
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.White;
            this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel5.Controls.Add(this.txtSumChuaXuatHang);
            this.panel5.Location = new System.Drawing.Point(18, 3);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(50, 21);
            this.panel5.TabIndex = 17;
            // 
            // txtSumChuaXuatHang
            // 
            this.txtSumChuaXuatHang.Cursor = System.Windows.Forms.Cursors.Hand;
            this.txtSumChuaXuatHang.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSumChuaXuatHang.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtSumChuaXuatHang.Location = new System.Drawing.Point(0, 0);
            this.txtSumChuaXuatHang.Name = "txtSumChuaXuatHang";
            this.txtSumChuaXuatHang.Size = new System.Drawing.Size(48, 19);
            this.txtSumChuaXuatHang.TabIndex = 0;
            this.txtSumChuaXuatHang.Text = "0";
            this.txtSumChuaXuatHang.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.txtSumChuaXuatHang.Click += new System.EventHandler(this.txtSumChuaXuatHang_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(73, 7);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(82, 13);
            this.label12.TabIndex = 16;
            this.label12.Text = "Chưa xuất hàng";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(396, 7);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(87, 13);
            this.label14.TabIndex = 15;
            this.label14.Text = "Đã xuất đủ hàng";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(229, 7);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(65, 13);
            this.label13.TabIndex = 14;
            this.label13.Text = "Xuất 1 phần";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(243)))), ((int)(((byte)(247)))));
            this.panel3.Controls.Add(this.label7);
            this.panel3.Controls.Add(this.cboChiNhanh);
            this.panel3.Controls.Add(this.cmdXoaNVKD);
            this.panel3.Controls.Add(this.cmdXoaNV);
            this.panel3.Controls.Add(this.cmdXoaNVTK);
            this.panel3.Controls.Add(this.cmdXoaKH);
            this.panel3.Controls.Add(this.cmdChonNVKD);
            this.panel3.Controls.Add(this.cmdChonNV);
            this.panel3.Controls.Add(this.cmdChonNVTK);
            this.panel3.Controls.Add(this.cmdChonKH);
            this.panel3.Controls.Add(this.txtTenNVKD);
            this.panel3.Controls.Add(this.txtTenNV);
            this.panel3.Controls.Add(this.txtMaNVKD);
            this.panel3.Controls.Add(this.txtMaNV);
            this.panel3.Controls.Add(this.txtTenNVTK);
            this.panel3.Controls.Add(this.txtTenKH);
            this.panel3.Controls.Add(this.label6);
            this.panel3.Controls.Add(this.label4);
            this.panel3.Controls.Add(this.txtMaNVTK);
            this.panel3.Controls.Add(this.label5);
            this.panel3.Controls.Add(this.txtMaKH);
            this.panel3.Controls.Add(this.label3);
            this.panel3.Controls.Add(this.txtDenNgay);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Controls.Add(this.txtTuNgay);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 25);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1121, 58);
            this.panel3.TabIndex = 14;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(0, 6);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(90, 13);
            this.label7.TabIndex = 34;
            this.label7.Text = "Dữ liệu chi nhánh";
            // 
            // cboChiNhanh
            // 
            this.cboChiNhanh.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboChiNhanh.FormattingEnabled = true;
            this.cboChiNhanh.Location = new System.Drawing.Point(3, 21);
            this.cboChiNhanh.Name = "cboChiNhanh";
            this.cboChiNhanh.Size = new System.Drawing.Size(112, 21);
            this.cboChiNhanh.TabIndex = 33;
            // 
            // cmdXoaNVKD
            // 
            this.cmdXoaNVKD.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cmdXoaNVKD.Location = new System.Drawing.Point(1077, 28);
            this.cmdXoaNVKD.Name = "cmdXoaNVKD";
            this.cmdXoaNVKD.Size = new System.Drawing.Size(32, 22);
            this.cmdXoaNVKD.TabIndex = 19;
            this.cmdXoaNVKD.Text = "-";
            this.cmdXoaNVKD.UseVisualStyleBackColor = false;
            this.cmdXoaNVKD.Click += new System.EventHandler(this.cmdXoaNVKD_Click);
            // 
            // cmdXoaNV
            // 
            this.cmdXoaNV.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cmdXoaNV.Location = new System.Drawing.Point(671, 27);
            this.cmdXoaNV.Name = "cmdXoaNV";
            this.cmdXoaNV.Size = new System.Drawing.Size(32, 22);
            this.cmdXoaNV.TabIndex = 19;
            this.cmdXoaNV.Text = "-";
            this.cmdXoaNV.UseVisualStyleBackColor = false;
            this.cmdXoaNV.Click += new System.EventHandler(this.cmdXoaNV_Click);
            // 
            // cmdXoaNVTK
            // 
            this.cmdXoaNVTK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cmdXoaNVTK.Location = new System.Drawing.Point(1077, 5);
            this.cmdXoaNVTK.Name = "cmdXoaNVTK";
            this.cmdXoaNVTK.Size = new System.Drawing.Size(32, 22);
            this.cmdXoaNVTK.TabIndex = 19;
            this.cmdXoaNVTK.Text = "-";
            this.cmdXoaNVTK.UseVisualStyleBackColor = false;
            this.cmdXoaNVTK.Click += new System.EventHandler(this.cmdXoaNVTK_Click);
            // 
            // cmdXoaKH
            // 
            this.cmdXoaKH.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cmdXoaKH.Location = new System.Drawing.Point(671, 4);
            this.cmdXoaKH.Name = "cmdXoaKH";
            this.cmdXoaKH.Size = new System.Drawing.Size(32, 22);
            this.cmdXoaKH.TabIndex = 19;
            this.cmdXoaKH.Text = "-";
            this.cmdXoaKH.UseVisualStyleBackColor = false;
            this.cmdXoaKH.Click += new System.EventHandler(this.cmdXoaKH_Click);
            // 
            // cmdChonNVKD
            // 
            this.cmdChonNVKD.BackColor = System.Drawing.SystemColors.Highlight;
            this.cmdChonNVKD.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdChonNVKD.Location = new System.Drawing.Point(1045, 28);
            this.cmdChonNVKD.Name = "cmdChonNVKD";
            this.cmdChonNVKD.Size = new System.Drawing.Size(32, 22);
            this.cmdChonNVKD.TabIndex = 18;
            this.cmdChonNVKD.Text = "+";
            this.cmdChonNVKD.UseVisualStyleBackColor = false;
            this.cmdChonNVKD.Click += new System.EventHandler(this.cmdChonNVKD_Click);
            // 
            // cmdChonNV
            // 
            this.cmdChonNV.BackColor = System.Drawing.SystemColors.Highlight;
            this.cmdChonNV.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdChonNV.Location = new System.Drawing.Point(639, 27);
            this.cmdChonNV.Name = "cmdChonNV";
            this.cmdChonNV.Size = new System.Drawing.Size(32, 22);
            this.cmdChonNV.TabIndex = 18;
            this.cmdChonNV.Text = "+";
            this.cmdChonNV.UseVisualStyleBackColor = false;
            this.cmdChonNV.Click += new System.EventHandler(this.cmdChonNV_Click);
            // 
            // cmdChonNVTK
            // 
            this.cmdChonNVTK.BackColor = System.Drawing.SystemColors.Highlight;
            this.cmdChonNVTK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdChonNVTK.Location = new System.Drawing.Point(1045, 5);
            this.cmdChonNVTK.Name = "cmdChonNVTK";
            this.cmdChonNVTK.Size = new System.Drawing.Size(32, 22);
            this.cmdChonNVTK.TabIndex = 18;
            this.cmdChonNVTK.Text = "+";
            this.cmdChonNVTK.UseVisualStyleBackColor = false;
            this.cmdChonNVTK.Click += new System.EventHandler(this.cmdChonNVTK_Click);
            // 
            // cmdChonKH
            // 
            this.cmdChonKH.BackColor = System.Drawing.SystemColors.Highlight;
            this.cmdChonKH.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdChonKH.Location = new System.Drawing.Point(639, 4);
            this.cmdChonKH.Name = "cmdChonKH";
            this.cmdChonKH.Size = new System.Drawing.Size(32, 22);
            this.cmdChonKH.TabIndex = 18;
            this.cmdChonKH.Text = "+";
            this.cmdChonKH.UseVisualStyleBackColor = false;
            this.cmdChonKH.Click += new System.EventHandler(this.cmdChonKH_Click);
            // 
            // txtTenNVKD
            // 
            this.txtTenNVKD.Location = new System.Drawing.Point(884, 29);
            this.txtTenNVKD.Name = "txtTenNVKD";
            this.txtTenNVKD.ReadOnly = true;
            this.txtTenNVKD.Size = new System.Drawing.Size(160, 20);
            this.txtTenNVKD.TabIndex = 16;
            // 
            // txtTenNV
            // 
            this.txtTenNV.Location = new System.Drawing.Point(475, 28);
            this.txtTenNV.Name = "txtTenNV";
            this.txtTenNV.ReadOnly = true;
            this.txtTenNV.Size = new System.Drawing.Size(164, 20);
            this.txtTenNV.TabIndex = 16;
            // 
            // txtMaNVKD
            // 
            this.txtMaNVKD.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtMaNVKD.Location = new System.Drawing.Point(803, 29);
            this.txtMaNVKD.Name = "txtMaNVKD";
            this.txtMaNVKD.ReadOnly = true;
            this.txtMaNVKD.Size = new System.Drawing.Size(76, 20);
            this.txtMaNVKD.TabIndex = 17;
            // 
            // txtMaNV
            // 
            this.txtMaNV.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtMaNV.Location = new System.Drawing.Point(395, 28);
            this.txtMaNV.Name = "txtMaNV";
            this.txtMaNV.ReadOnly = true;
            this.txtMaNV.Size = new System.Drawing.Size(76, 20);
            this.txtMaNV.TabIndex = 17;
            // 
            // txtTenNVTK
            // 
            this.txtTenNVTK.Location = new System.Drawing.Point(884, 6);
            this.txtTenNVTK.Name = "txtTenNVTK";
            this.txtTenNVTK.ReadOnly = true;
            this.txtTenNVTK.Size = new System.Drawing.Size(160, 20);
            this.txtTenNVTK.TabIndex = 16;
            // 
            // txtTenKH
            // 
            this.txtTenKH.Location = new System.Drawing.Point(475, 5);
            this.txtTenKH.Name = "txtTenKH";
            this.txtTenKH.ReadOnly = true;
            this.txtTenKH.Size = new System.Drawing.Size(164, 20);
            this.txtTenKH.TabIndex = 16;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(715, 32);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(81, 13);
            this.label6.TabIndex = 15;
            this.label6.Text = "NV kinh doanh:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(314, 31);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(76, 13);
            this.label4.TabIndex = 15;
            this.label4.Text = "Nhân viên lập:";
            // 
            // txtMaNVTK
            // 
            this.txtMaNVTK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtMaNVTK.Location = new System.Drawing.Point(803, 6);
            this.txtMaNVTK.Name = "txtMaNVTK";
            this.txtMaNVTK.ReadOnly = true;
            this.txtMaNVTK.Size = new System.Drawing.Size(76, 20);
            this.txtMaNVTK.TabIndex = 17;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(715, 9);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(63, 13);
            this.label5.TabIndex = 15;
            this.label5.Text = "NV thiết kế:";
            // 
            // txtMaKH
            // 
            this.txtMaKH.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtMaKH.Location = new System.Drawing.Point(395, 5);
            this.txtMaKH.Name = "txtMaKH";
            this.txtMaKH.ReadOnly = true;
            this.txtMaKH.Size = new System.Drawing.Size(76, 20);
            this.txtMaKH.TabIndex = 17;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(314, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(68, 13);
            this.label3.TabIndex = 15;
            this.label3.Text = "Khách hàng:";
            // 
            // txtDenNgay
            // 
            this.txtDenNgay.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtDenNgay.Location = new System.Drawing.Point(216, 21);
            this.txtDenNgay.Name = "txtDenNgay";
            this.txtDenNgay.Size = new System.Drawing.Size(89, 20);
            this.txtDenNgay.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(213, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Đến ngày:";
            // 
            // txtTuNgay
            // 
            this.txtTuNgay.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtTuNgay.Location = new System.Drawing.Point(121, 21);
            this.txtTuNgay.Name = "txtTuNgay";
            this.txtTuNgay.Size = new System.Drawing.Size(89, 20);
            this.txtTuNgay.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(118, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Từ ngày:";
            // 
            // toolStripMenu
            // 
            this.toolStripMenu.BackColor = System.Drawing.Color.Gainsboro;
            this.toolStripMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdAdd,
            this.sepAdd,
            this.cmdEdit,
            this.sepUnSave,
            this.cmdRefresh,
            this.sepRefresh,
            this.cmdPrint,
            this.cmdQuit,
            this.sepPrint,
            this.cmdExportExcel,
            this.sepExportExcel,
            this.toolStripButton1});
            this.toolStripMenu.Location = new System.Drawing.Point(0, 0);
            this.toolStripMenu.Name = "toolStripMenu";
            this.toolStripMenu.Size = new System.Drawing.Size(1121, 25);
            this.toolStripMenu.TabIndex = 12;
            this.toolStripMenu.Text = "toolStrip1";
            // 
            // cmdAdd
            // 
            this.cmdAdd.Image = ((System.Drawing.Image)(resources.GetObject("cmdAdd.Image")));
            this.cmdAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdAdd.Name = "cmdAdd";
            this.cmdAdd.Size = new System.Drawing.Size(81, 22);
            this.cmdAdd.Text = "Thêm mới";
            this.cmdAdd.ToolTipText = "[Ctrl+N] - Thêm mới";
            this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
            // 
            // sepAdd
            // 
            this.sepAdd.Name = "sepAdd";
            this.sepAdd.Size = new System.Drawing.Size(6, 25);
            // 
            // cmdEdit
            // 
            this.cmdEdit.Image = ((System.Drawing.Image)(resources.GetObject("cmdEdit.Image")));
            this.cmdEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdEdit.Name = "cmdEdit";
            this.cmdEdit.Size = new System.Drawing.Size(46, 22);
            this.cmdEdit.Text = "Sửa";
            this.cmdEdit.ToolTipText = "[F2] - Sửa";
            this.cmdEdit.Click += new System.EventHandler(this.cmdEdit_Click);
            // 
            // sepUnSave
            // 
            this.sepUnSave.Name = "sepUnSave";
            this.sepUnSave.Size = new System.Drawing.Size(6, 25);
            // 
            // cmdRefresh
            // 
            this.cmdRefresh.Image = ((System.Drawing.Image)(resources.GetObject("cmdRefresh.Image")));
            this.cmdRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdRefresh.Name = "cmdRefresh";
            this.cmdRefresh.Size = new System.Drawing.Size(74, 22);
            this.cmdRefresh.Text = "Làm mới";
            this.cmdRefresh.ToolTipText = "[F5] - Làm mới";
            this.cmdRefresh.Click += new System.EventHandler(this.cmdRefresh_Click);
            // 
            // sepRefresh
            // 
            this.sepRefresh.Name = "sepRefresh";
            this.sepRefresh.Size = new System.Drawing.Size(6, 25);
            // 
            // cmdPrint
            // 
            this.cmdPrint.Image = ((System.Drawing.Image)(resources.GetObject("cmdPrint.Image")));
            this.cmdPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdPrint.Name = "cmdPrint";
            this.cmdPrint.Size = new System.Drawing.Size(37, 22);
            this.cmdPrint.Text = "In";
            this.cmdPrint.ToolTipText = "[F12] - In";
            this.cmdPrint.Visible = false;
            // 
            // cmdQuit
            // 
            this.cmdQuit.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.cmdQuit.Image = ((System.Drawing.Image)(resources.GetObject("cmdQuit.Image")));
            this.cmdQuit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdQuit.Name = "cmdQuit";
            this.cmdQuit.Size = new System.Drawing.Size(57, 22);
            this.cmdQuit.Text = "Thoát";
            this.cmdQuit.Click += new System.EventHandler(this.cmdQuit_Click);
            // 
            // sepPrint
            // 
            this.sepPrint.Name = "sepPrint";
            this.sepPrint.Size = new System.Drawing.Size(6, 25);
            this.sepPrint.Visible = false;
            // 
            // cmdExportExcel
            // 
            this.cmdExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("cmdExportExcel.Image")));
            this.cmdExportExcel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdExportExcel.Name = "cmdExportExcel";
            this.cmdExportExcel.Size = new System.Drawing.Size(81, 22);
            this.cmdExportExcel.Text = "Xuất Excel";
            this.cmdExportExcel.Click += new System.EventHandler(this.cmdExportExcel_Click);
            // 
            // sepExportExcel
            // 
            this.sepExportExcel.Name = "sepExportExcel";
            this.sepExportExcel.Size = new System.Drawing.Size(6, 25);
            this.sepExportExcel.Visible = false;
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButton1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.toolStripButton1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(228, 22);
            this.toolStripButton1.Text = "MỞ DANH SÁCH PHIẾU GIAO HÀNG";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // cboLoaiMayIn
            // 
            this.cboLoaiMayIn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLoaiMayIn.FormattingEnabled = true;
            this.cboLoaiMayIn.Location = new System.Drawing.Point(691, 2);
            this.cboLoaiMayIn.Name = "cboLoaiMayIn";
            this.cboLoaiMayIn.Size = new System.Drawing.Size(121, 21);
            this.cboLoaiMayIn.TabIndex = 26;
            // 
            // panelKhachHang
            // 
            this.panelKhachHang.Controls.Add(this.panel9);
            this.panelKhachHang.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelKhachHang.Location = new System.Drawing.Point(0, 83);
            this.panelKhachHang.Name = "panelKhachHang";
            this.panelKhachHang.Size = new System.Drawing.Size(1121, 42);
            this.panelKhachHang.TabIndex = 27;
            // 
            // panel9
            // 
            this.panel9.BackColor = System.Drawing.Color.LightGray;
            this.panel9.Controls.Add(this.txtNoCuoiKy);
            this.panel9.Controls.Add(this.txtConDuocNo);
            this.panel9.Controls.Add(this.txtNoVuotQua);
            this.panel9.Controls.Add(this.txtHanMucNo);
            this.panel9.Controls.Add(this.label18);
            this.panel9.Controls.Add(this.label19);
            this.panel9.Controls.Add(this.label20);
            this.panel9.Controls.Add(this.label21);
            this.panel9.Location = new System.Drawing.Point(3, 2);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(826, 37);
            this.panel9.TabIndex = 27;
            // 
            // txtNoCuoiKy
            // 
            this.txtNoCuoiKy.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtNoCuoiKy.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtNoCuoiKy.CustomFormat = "###,###,##0";
            this.txtNoCuoiKy.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtNoCuoiKy.ForeColor = System.Drawing.Color.Green;
            this.txtNoCuoiKy.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtNoCuoiKy.Location = new System.Drawing.Point(276, 9);
            this.txtNoCuoiKy.Name = "txtNoCuoiKy";
            this.txtNoCuoiKy.ReadOnly = true;
            this.txtNoCuoiKy.Size = new System.Drawing.Size(131, 18);
            this.txtNoCuoiKy.TabIndex = 22;
            this.txtNoCuoiKy.Tag = null;
            this.txtNoCuoiKy.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtNoCuoiKy.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // txtConDuocNo
            // 
            this.txtConDuocNo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtConDuocNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtConDuocNo.CustomFormat = "###,###,##0";
            this.txtConDuocNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtConDuocNo.ForeColor = System.Drawing.Color.Blue;
            this.txtConDuocNo.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtConDuocNo.Location = new System.Drawing.Point(483, 9);
            this.txtConDuocNo.Name = "txtConDuocNo";
            this.txtConDuocNo.ReadOnly = true;
            this.txtConDuocNo.Size = new System.Drawing.Size(131, 18);
            this.txtConDuocNo.TabIndex = 21;
            this.txtConDuocNo.Tag = null;
            this.txtConDuocNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtConDuocNo.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // txtNoVuotQua
            // 
            this.txtNoVuotQua.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtNoVuotQua.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtNoVuotQua.CustomFormat = "###,###,##0";
            this.txtNoVuotQua.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtNoVuotQua.ForeColor = System.Drawing.Color.Red;
            this.txtNoVuotQua.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtNoVuotQua.Location = new System.Drawing.Point(688, 9);
            this.txtNoVuotQua.Name = "txtNoVuotQua";
            this.txtNoVuotQua.ReadOnly = true;
            this.txtNoVuotQua.Size = new System.Drawing.Size(131, 18);
            this.txtNoVuotQua.TabIndex = 14;
            this.txtNoVuotQua.Tag = null;
            this.txtNoVuotQua.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtNoVuotQua.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // txtHanMucNo
            // 
            this.txtHanMucNo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtHanMucNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtHanMucNo.CustomFormat = "###,###,##0";
            this.txtHanMucNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.txtHanMucNo.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtHanMucNo.Location = new System.Drawing.Point(74, 9);
            this.txtHanMucNo.Name = "txtHanMucNo";
            this.txtHanMucNo.ReadOnly = true;
            this.txtHanMucNo.Size = new System.Drawing.Size(131, 18);
            this.txtHanMucNo.TabIndex = 14;
            this.txtHanMucNo.Tag = null;
            this.txtHanMucNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtHanMucNo.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(5, 12);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(68, 13);
            this.label18.TabIndex = 20;
            this.label18.Text = "Hạn mức nợ:";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(214, 12);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(61, 13);
            this.label19.TabIndex = 20;
            this.label19.Text = "Nợ hiện tại:";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(413, 12);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(72, 13);
            this.label20.TabIndex = 20;
            this.label20.Text = "Còn được nợ:";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(619, 12);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(69, 13);
            this.label21.TabIndex = 20;
            this.label21.Text = "Đã vượt quá:";
            // 
            // Frm_DeNghiList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(243)))), ((int)(((byte)(247)))));
            this.ClientSize = new System.Drawing.Size(1121, 518);
            this.Controls.Add(this.WList);
            this.Controls.Add(this.panelKhachHang);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.toolStripMenu);
            this.Controls.Add(this.cboLoaiMayIn);
            this.KeyPreview = true;
            this.Name = "Frm_DeNghiList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DANH SACH DE NGHI";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Frm_HoaDonBanHangList_Load);
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.WList)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel8.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongThanhTien)).EndInit();
            this.panel7.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.toolStripMenu.ResumeLayout(false);
            this.toolStripMenu.PerformLayout();
            this.panelKhachHang.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtNoCuoiKy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConDuocNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNoVuotQua)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHanMucNo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Top filter bar holding the branch combo, the dates and the customer and employee
        /// pickers.
        /// </summary>
        private Panel panel3;
        private DateTimePicker txtDenNgay;
        private Label label2;
        private DateTimePicker txtTuNgay;
        private Label label1;

        private System.Windows.Forms.Button cmdXoaNV;
        private System.Windows.Forms.Button cmdXoaKH;
        private System.Windows.Forms.Button cmdChonNV;
        private System.Windows.Forms.Button cmdChonKH;
        private System.Windows.Forms.TextBox txtTenNV;
        private System.Windows.Forms.TextBox txtMaNV;
        private System.Windows.Forms.TextBox txtTenKH;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtMaKH;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel1;
        private Panel panel4;
        private Panel panel7;
        private Panel panel6;
        private Panel panel5;
        private Label label12;
        private Label label14;
        private Label label13;
        /// <summary>
        /// These labels both display counts from FormatGrid and filter rows when clicked.
        /// </summary>
        private Label txtSumDaXuatDu;
        private Label txtSumXuat1Phan;
        private Label txtSumChuaXuatHang;
        /// <summary>
        /// The main grid. It uses ListBox selection so cmdLapPGH can read several selected rows,
        /// and its context menu is contextMenuStrip1.
        /// </summary>
        private C1FlexGrid WList;
        private ToolStrip toolStripMenu;
        private ToolStripButton cmdAdd;
        private ToolStripSeparator sepAdd;
        private ToolStripButton cmdEdit;
        private ToolStripSeparator sepUnSave;
        private ToolStripButton cmdRefresh;
        private ToolStripSeparator sepRefresh;
        /// <summary>
        /// Hidden and given no click handler.
        /// </summary>
        private ToolStripButton cmdPrint;
        private ToolStripButton cmdQuit;
        private ToolStripSeparator sepPrint;
        private ToolStripButton cmdExportExcel;
        private ToolStripSeparator sepExportExcel;
        private Label label9;
        /// <summary>
        /// Read-only ThanhTien total, shown only to users whose XemTongTienPDN is true.
        /// </summary>
        private C1NumericEdit txtTongThanhTien;
        private Panel panel2;
        private Button cmdXoaNVKD;
        private Button cmdXoaNVTK;
        private Button cmdChonNVKD;
        private Button cmdChonNVTK;
        private TextBox txtTenNVKD;
        private TextBox txtMaNVKD;
        private TextBox txtTenNVTK;
        private Label label6;
        private TextBox txtMaNVTK;
        private Label label5;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem cmdLapPGH;
        private ToolStripSeparator inPhiToolStripMenuItem;
        private ToolStripMenuItem mnuPGHDaLap;
        /// <summary>
        /// Filled by GetListLoaiMayIn with a blank Id 0 entry at the top.
        /// </summary>
        private ComboBox cboLoaiMayIn;
        /// <summary>
        /// Debt panel, shown only while a customer is selected.
        /// </summary>
        private Panel panelKhachHang;
        private Panel panel9;
        private C1NumericEdit txtNoCuoiKy;
        private C1NumericEdit txtConDuocNo;
        private C1NumericEdit txtNoVuotQua;
        private C1NumericEdit txtHanMucNo;
        private Label label18;
        private Label label19;
        private Label label20;
        private Label label21;
        private Panel panel8;
        private Label txtSumTatCa;
        private Label label10;
        private Label label7;
        /// <summary>
        /// Built by BuildComboChiNhanhWithAll and read through GetValueComboChiNhanh at each load.
        /// </summary>
        private ComboBox cboChiNhanh;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem mnuSendSMS;
        /// <summary>
        /// Has no click handler of its own. Its subitems are rebuilt each time the context menu
        /// opens.
        /// </summary>
        private ToolStripMenuItem mnuListSMS;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem mnuPath;
        /// <summary>
        /// Opens or restores the delivery slip list window.
        /// </summary>
        private ToolStripButton toolStripButton1;
        #endregion
    }
}
