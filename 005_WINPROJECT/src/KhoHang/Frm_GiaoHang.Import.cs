/*
 * Event handlers for the delivery form cover three jobs: filling a new document from an open
 * request, importing goods lines from an Excel sheet, and opening related forms for a saved
 * document. The request copy and the Excel import both refuse to run until a customer is in
 * txtMaKH.Tag. Excel import runs in order: cmdBrowser_Click picks a file, OpenSchema lists its
 * sheets in cboSheet, and cmdImport_Click reads the chosen sheet through
 * ReadIntoDatasetFromExcelAll and ReadSerialBatchInGrid into AddHangHoa. The shared OLE DB fields
 * carry the connection, command and adapter between these steps. The invoice, voucher, print and
 * SMS actions only act once cFrm_Guid holds a saved document id, and some also need GiaoHangModel
 * and branch permission.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Data.OleDb;

using WIN_PROJECT.Document;
using WIN_PROJECT.Untils;
using System.Collections.Generic;
using C1.Win.C1Input;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Common.Sercuritys;
using WIN_PROJECT.Models.Enum;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Common;
using C1.Win.C1FlexGrid;
using WIN_PROJECT.Services;
using WIN_PROJECT.DoiTuongs;
using WIN_PROJECT.KhoHang;

// Aspose
using Aspose.Cells;
using WIN_PROJECT.XuatHD;
using WIN_PROJECT.BaoCao;

using C1.Win.C1Command;
using WIN_PROJECT.ThuChi;

namespace WIN_PROJECT.KhoHang
{
    public partial class Frm_GiaoHang : BaseForm
    {
        /// <summary>
        /// Replaces the header and the whole grid with the data of a request the user picks for the
        /// chosen customer. Staff, address and department fields are filled as well. Totals other
        /// than ThanhTien are reset to zero because the new delivery has no payments or returns
        /// yet.
        /// </summary>
        private void cmdCopyFr_Click(object sender, EventArgs e)
        {
            // A customer must be chosen first because its id narrows the request list. The cast
            // below expects the Tag to hold an int.
            if (txtMaKH.Tag == null || txtMaKH.Tag.ToString().Trim() == "")
            {
                ShowWarning("Chưa chọn khách hàng để lập hóa đơn. Vui lòng kiểm tra lại.");
                cmdChonKH.Focus();
            }
            else
            {
                Frm_DeNghiList frmList = new Frm_DeNghiList();
                frmList.cFrm_FormTask = FormTask.INPUT_GIAONHANG;
                // Only requests of this customer are offered, so the request's customer loaded
                // below normally matches the one already on screen.
                frmList.cFrm_KhachHangId = (int)txtMaKH.Tag;
                frmList.ShowDialog();

                // The list form leaves its value null when nothing was picked, which is treated
                // as a cancel.
                ViewDeNghi deNghi = frmList.cFrm_ValueReturn;
                try
                {
                    if (deNghi == null || deNghi.Id == Guid.Empty)
                        return;

                    // The list row only supplies the id; the full request is reloaded so every
                    // header field comes from stored data.
                    ServiceObjectRepsonse<DeNghi> response = _DeNghiService.GetDeNghiById(deNghi.Id);
                    if (!CheckResultIsSuccess(response))
                    {
                        ShowWarning("Không tìm thấy chứng từ này!");
                        return;
                    }
                    DeNghiModel = response.ObjectValue;

                    // This response is not read further; the preparer fields below are set from
                    // the logged-in user instead.
                    ServiceObjectRepsonse<DoiTuong> rNhanVienDeNghi = _DoiTuongService.GetNhanVienById((int)DeNghiModel.NhanVien_Id);
                    ServiceObjectRepsonse<DoiTuong> rKhachHang = _DoiTuongService.GetKhachHangById((int)DeNghiModel.KhachHang_Id);
                    // Only the still-open detail lines are fetched, so lines already fully
                    // delivered are not copied again.
                    ServiceObjectRepsonse<List<ViewDeNghiChiTiet>> rCT = _DeNghiService.GetListDeNghiChiTietOpen(deNghi.Id);

                    txtDienGiai.Text = DeNghiModel.DienGiai;
                    txtNguoiDat.Text = DeNghiModel.NguoiDatHang;
                    txtThoiGianGH.Text = DeNghiModel.ThoiGianGiaoHang;
                    chkXuatHoaDon.Checked = DeNghiModel.XuatHoaDon ?? false;

                    txtThongTinXHD.Text = DeNghiModel.ThongTinXuatHoaDon ?? "";

                    txtMaNhanVien.Text = Session.currentNhanVien.MaDoiTuong.Trim();
                    txtMaNhanVien.Tag = Session.currentNhanVien.Id;
                    txtTenNhanVien.Text = Session.currentNhanVien.Ten.Trim();

                    txtMaKH.Text = rKhachHang.ObjectValue.MaDoiTuong;
                    txtMaKH.Tag = rKhachHang.ObjectValue.Id;
                    txtTenKH.Text = rKhachHang.ObjectValue.Ten;

                    // Addresses are loaded before their text is set so the combo can match an
                    // entry. Departments depend on the address text, so they must be loaded after
                    // it.
                    LoadDiaChiKhachHang(rKhachHang.ObjectValue.Id);
                    cboDiaChiGiaoHang.Text = DeNghiModel.DiaChiGiaoHang;

                    LoadBoPhanKhachHang(cboDiaChiGiaoHang.Text);
                    cboBoPhanGiaoHang.Text = DeNghiModel.BoPhanGiaoHang;

                    // Designer staff is optional on the request; when it is absent or not found,
                    // the current fields are left untouched.
                    if (DeNghiModel.NhanVienThietKe_Id.HasValue)
                    {
                        ServiceObjectRepsonse<DoiTuong> rNhanVienThietKe_Id = _DoiTuongService.GetNhanVienById((int)DeNghiModel.NhanVienThietKe_Id);
                        if (rNhanVienThietKe_Id != null && rNhanVienThietKe_Id.ObjectValue != null)
                        {
                            txtMaNVTK.Text = rNhanVienThietKe_Id.ObjectValue.MaDoiTuong;
                            txtMaNVTK.Tag = rNhanVienThietKe_Id.ObjectValue.Id;
                            txtTenNVTK.Text = rNhanVienThietKe_Id.ObjectValue.Ten;
                        }
                    }

                    if (DeNghiModel.NhanVienKinhDoanh_Id.HasValue)
                    {
                        ServiceObjectRepsonse<DoiTuong> rNhanVienKinhDoanh_Id = _DoiTuongService.GetNhanVienById((int)DeNghiModel.NhanVienKinhDoanh_Id);
                        if (rNhanVienKinhDoanh_Id != null && rNhanVienKinhDoanh_Id.ObjectValue != null)
                        {
                            txtMaNVKD.Text = rNhanVienKinhDoanh_Id.ObjectValue.MaDoiTuong;
                            txtMaNVKD.Tag = rNhanVienKinhDoanh_Id.ObjectValue.Id;
                            txtTenNVKD.Text = rNhanVienKinhDoanh_Id.ObjectValue.Ten;
                        }
                    }
                    else
                    {
                        if (Session.currentNhanVien.IsNVKD ?? false)
                        {
			                txtMaNVKD.Text = Session.currentNhanVien.MaDoiTuong.Trim();
                            txtMaNVKD.Tag = Session.currentNhanVien.Id;
                            txtTenNVKD.Text = Session.currentNhanVien.Ten.Trim();
                        }
                    }

                    txtTongThanhTien.Value = DeNghiModel.ThanhTien ?? 0;
                    txtTongDaThanhToan.Value = 0;
                    txtTongDaTraHang.Value = 0;
                    txtTongConNo.Value = 0;
                    txtTongTienHoaHong.Value = 0;

                    // The grid is emptied before the copy, so any lines typed earlier are
                    // discarded even if the detail call fails.
                    dataSource.Clear();
                    if (CheckResultIsSuccess(rCT))
                    {
                        foreach (var item in rCT.ObjectValue)
                        {
                            // Each grid line gets a fresh id. Quantity is the remaining quantity
                            // of the request line, not its original order. DeNghi_Id and
                            // DeNghiChiTiet_Id keep the link back to the source line.
                            var vItem = new ViewGiaoHangChiTiet
                            {
                                Id = System.Guid.NewGuid(),
                                ChatLieu_Id = item.ChatLieu_Id,
                                MaChatLieu = item.MaChatLieu,
                                TenChatLieu = item.TenChatLieu,
                                KhoIn = item.KhoIn,
                                ChieuDai = item.ChieuDai,
                                TinhDonGiaTheoM2 = item.TinhDonGiaTheoM2,
                                SoM2 = item.SoM2,
                                SoLuong = item.SoLuongConLai,
                                SoLuongDaTraLai = 0,
                                NoiDungIn = item.NoiDungIn,
                                GiaCong = item.GiaCong,
                                GhiChu = item.GhiChu,
                                DonGia = item.DonGia,
                                TienHang = item.TienHang,
                                ThanhTien = item.ThanhTien,
                                SoDeNghi = DeNghiModel.SoChungTu,
                                DeNghi_Id = deNghi.Id,
                                DeNghiChiTiet_Id = item.Id
                            };
                            dataSource.Add(vItem);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure, including a missing customer or employee response, is only
                    // shown as a warning. Fields set before the failure stay filled.
                    ShowWarning(ex.Message);
                }
            }

        }

        /// <summary>
        /// Fills the combo with the sheet names of an Excel file and selects the first. Column 2 of
        /// the OLE DB Tables schema rowset is TABLE_NAME.
        /// </summary>
        private void OpenSchema(string strFileName, ComboBox pCombobox)
        {
            try
            {
                pCombobox.Items.Clear();

                // The ACE OLE DB provider with Excel 12.0 properties opens both .xls and .xlsx.
                // The file path is placed directly into the connection string.
                _conOledb = new System.Data.OleDb.OleDbConnection("provider=Microsoft.ACE.OLEDB.12.0; data source=" + strFileName + "; Extended Properties=Excel 12.0;");
                if (_conOledb.State != ConnectionState.Open)
                    _conOledb.Open();
                DataTable dtbCol;

                dtbCol = _conOledb.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
                // A workbook with no sheets leaves the combo empty and nothing selected.
                if (dtbCol == null || dtbCol.Rows.Count == 0)
                    return;

                for (int i = 0; i <= dtbCol.Rows.Count - 1; i++)
                {
                    pCombobox.Items.Add(dtbCol.Rows[i][2]);
                }
                pCombobox.SelectedIndex = 0;
                _conOledb = null;
            }
            catch (Exception)
            {
                _conOledb = null;
            }
        }

        /// <summary>
        /// The path box is updated even when the dialog is cancelled. A cancel gives an empty
        /// FileName, which skips the sheet listing.
        /// </summary>
        private void cmdBrowser_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "Excel files (*.xls;*.xlsx)|*.xls;*.xlsx| All files (*.*)|*.*";
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.CheckFileExists = true;
            openFileDialog1.Multiselect = false;

            openFileDialog1.ShowDialog();
            txtFileImport.Text = openFileDialog1.FileName;

            if (txtFileImport.Text != "")
            {
                OpenSchema(txtFileImport.Text, cboSheet);
            }
        }

        /// <summary>
        /// Opens FileImport.xls from the application folder with whatever program the shell
        /// associates with the file type. It serves as the layout reference for the import columns.
        /// </summary>
        private void cmdTemplate_Click(object sender, EventArgs e)
        {
            try
            {
                Workbook workbook = new Workbook();
                string FileTemp = "FileImport.xls";

                System.Diagnostics.Process.Start(Application.StartupPath + "\\" + FileTemp);
            }
            catch (Exception)
            {
                throw;
            }
        }

        #region Import Excel
        /// <summary>
        /// A blank cell arrives from OLE DB as DBNull, whose text is empty, so it becomes 0. Any
        /// other value must already be a boxed double, which is how the provider returns numeric
        /// Excel cells; for example, a cell holding 2.5 gives 2.5.
        /// </summary>
        private double Cast2Double(object obj)
        {
            return string.IsNullOrWhiteSpace(obj.ToString()) ? 0 : (double)obj;
        }

        /// <summary>
        /// Maps each sheet row by column position, not by header name. Columns 0 to 3 are code,
        /// name, id and print width; 4 to 9 are numeric; 10 is the print text.
        /// </summary>
        private void ReadSerialBatchInGrid(DataTable pDataTable)
        {
            try
            {
                if (pDataTable == null || pDataTable.Rows.Count == 0)
                    return;

                string sMaChatLieu = "", sTenChatLieu = "", sChatLieu_Id = "", sKhoIn = "", sNoiDungIn = "";
                double sChieuDai = 0, sTinhDonGiaTheoM2 = 0, sSoM2 = 0, sSoLuongDat = 0, sDonGia = 0, sChietKhau = 0;

                for (int i = 0; i < pDataTable.Rows.Count; i++)
                {
                    sMaChatLieu = pDataTable.Rows[i][0].ToString().Trim();
                    sTenChatLieu = pDataTable.Rows[i][1].ToString().Trim();
                    sChatLieu_Id = pDataTable.Rows[i][2].ToString().Trim();
                    sKhoIn = pDataTable.Rows[i][3].ToString().Trim();
                    sChieuDai = this.Cast2Double(pDataTable.Rows[i][4]);
                    sTinhDonGiaTheoM2 = this.Cast2Double(pDataTable.Rows[i][5]);
                    sSoM2 = this.Cast2Double(pDataTable.Rows[i][6]);
                    sSoLuongDat = this.Cast2Double(pDataTable.Rows[i][7]);
                    sDonGia = this.Cast2Double(pDataTable.Rows[i][8]);
                    sChietKhau = this.Cast2Double(pDataTable.Rows[i][9]);
                    sNoiDungIn = pDataTable.Rows[i][10].ToString().Trim();

                    #region Check && Bind
                    // A row without an id ends the whole import at that point. Rows after the
                    // first blank id are not added, while rows before it stay in the grid.
                    if (sChatLieu_Id == "")
                        return;

                    // Add
                    AddHangHoa(sChatLieu_Id, sMaChatLieu, sTenChatLieu,
                               sChieuDai, sTinhDonGiaTheoM2, sSoM2, sSoLuongDat,
                               sDonGia, sChietKhau, sNoiDungIn, -1);

                    #endregion
                }

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads every row of the sheet selected in cboSheet into a table and hands it to
        /// ReadSerialBatchInGrid. A sheet must be selected, or building the query fails.
        /// </summary>
        private void ReadIntoDatasetFromExcelAll(string strFileName)
        {
            try
            {
                DataTable dtbImport = new DataTable();

                _conOledb = new OleDbConnection("provider=Microsoft.ACE.OLEDB.12.0; data source=" + strFileName + ";" +
                                                "Extended Properties=Excel 12.0;");
                if (_conOledb.State != ConnectionState.Open)
                    _conOledb.Open();

                _cmdOledb = new OleDbCommand();
                _cmdOledb.Connection = _conOledb;
                // Schema sheet names already carry the $ suffix that OLE DB needs, so wrapping
                // them in brackets gives a valid table reference.
                _cmdOledb.CommandText = "Select *  From [" + cboSheet.SelectedItem.ToString().Trim() + "]";
                _cmdOledb.CommandType = CommandType.Text;

                _daOledb = new OleDbDataAdapter(_cmdOledb);
                _daOledb.Fill(dtbImport);
                if (dtbImport == null || dtbImport.Rows.Count == 0)
                    return;

                // Marks all filled rows as unchanged; the table is only read afterwards.
                dtbImport.AcceptChanges();
                ReadSerialBatchInGrid(dtbImport);
                _conOledb.Close();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Entry point of the Excel import. The wait cursor is reset on both branches: before the
        /// warning when no customer is chosen, and after the try block otherwise.
        /// </summary>
        private void cmdImport_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            if (txtMaKH.Tag == null || txtMaKH.Tag.ToString().Trim() == "")
            {
                this.Cursor = Cursors.Default;
                ShowWarning("Chưa chọn khách hàng để lập hóa đơn. Vui lòng kiểm tra lại.");
                cmdChonKH.Focus();
            }
            else
            {
                try
                {
                    if (txtFileImport.Text != "")
                    {
                        // The extension test is case-sensitive and looks at the last 3 or 4
                        // characters: "a.xls" matches on the first test and "a.xlsx" on the
                        // second. A path shorter than 4 characters that does not end in xls throws
                        // here and is shown by the catch below.
                        if (txtFileImport.Text.Substring(txtFileImport.TextLength - 3, 3) == "xls" || txtFileImport.Text.Substring(txtFileImport.TextLength - 4, 4) == "xlsx")
                        {
                            ReadIntoDatasetFromExcelAll(txtFileImport.Text.Trim());
                        }
                        else
                        {
                            MessageBox.Show("File sai định dạng.");
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors from reading or adding rows surface here as a plain message box.
                    // Lines added before the error remain in the grid.
                    MessageBox.Show(ex.Message);
                }

                this.Cursor = Cursors.Default;
            }
        }
        #endregion

        private void cmdUpdateDaThanhToan_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The invoice form works from the stored delivery id, so it only opens for a saved
        /// document in a branch the user may access.
        /// </summary>
        private void cmdXHD_Click(object sender, EventArgs e)
        {
            if (this.cFrm_Guid == Guid.Empty || GiaoHangModel == null)
                return;
            if (!CheckAllowChiNhanh((int)this.GiaoHangModel.ChiNhanh_Id))
                return;

            Frm_XuatHoaDon frmDialog = new Frm_XuatHoaDon();
            frmDialog.cFrm_Task = FormTask.EDIT;
            frmDialog.GiaoHangId = this.cFrm_Guid;
            frmDialog.ShowDialog();
        }

        private void cmdChonNVTK_Click(object sender, EventArgs e)
        {
            Frm_ChonDoiTuong frm = new Frm_ChonDoiTuong();
            frm.pLoaiDoiTuong = LoaiDoiTuong.NHANVIEN;
            DialogResult result = frm.ShowDialog();
            if (result == DialogResult.OK)
            {
                // The picker returns an object; with OK it is expected to be a ViewNhanVien. Tag
                // keeps the id while the text boxes show the code and name.
                ViewNhanVien nhanvien = frm.pReturnValue as ViewNhanVien;
                txtMaNVTK.Text = nhanvien.MaNhanVien.Trim();
                txtMaNVTK.Tag = nhanvien.Id;
                txtTenNVTK.Text = nhanvien.TenNhanVien.Trim();
            }
        }

        /// <summary>
        /// Clearing the Tag as well as the text lets code that checks the Tag see that no designer
        /// staff is set.
        /// </summary>
        private void cmdXoaNVTK_Click(object sender, EventArgs e)
        {
            txtMaNVTK.Text = "";
            txtMaNVTK.Tag = null;
            txtTenNVTK.Text = "";
        }

        /// <summary>
        /// Same picker flow as the designer staff, stored in the NVKD fields.
        /// </summary>
        private void cmdChonNVKD_Click(object sender, EventArgs e)
        {
            Frm_ChonDoiTuong frm = new Frm_ChonDoiTuong();
            frm.pLoaiDoiTuong = LoaiDoiTuong.NHANVIEN;
            DialogResult result = frm.ShowDialog();
            if (result == DialogResult.OK)
            {
                ViewNhanVien nhanvien = frm.pReturnValue as ViewNhanVien;
                txtMaNVKD.Text = nhanvien.MaNhanVien.Trim();
                txtMaNVKD.Tag = nhanvien.Id;
                txtTenNVKD.Text = nhanvien.TenNhanVien.Trim();
            }
        }

        private void cmdXoaNVKD_Click(object sender, EventArgs e)
        {
            txtMaNVKD.Text = "";
            txtMaNVKD.Tag = null;
            txtTenNVKD.Text = "";
        }

        /// <summary>
        /// The request number column is blocked from editing because it is copied from the source
        /// request together with its link ids.
        /// </summary>
        private void WList_BeforeEdit(object sender, RowColEventArgs e)
        {
            string sField = WList.Cols[e.Col].Name.Trim();
            switch (sField)
            {
                case "SoDeNghi":

                    e.Cancel = true;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Replaces the document number with a freshly generated one from TaoSoChungTu.
        /// </summary>
        private void cmdRefreshSoCT_Click(object sender, EventArgs e)
        {
            txtSoChungTu.Text = TaoSoChungTu();
        }

        /// <summary>
        /// Picks a customer record for the THHH fields; the Tag keeps its id in the same way as the
        /// other pickers.
        /// </summary>
        private void cmdChonTHHH_Click(object sender, EventArgs e)
        {
            Frm_ChonDoiTuong frm = new Frm_ChonDoiTuong();
            frm.pLoaiDoiTuong = LoaiDoiTuong.KHACHHANG;
            DialogResult result = frm.ShowDialog();
            if (result == DialogResult.OK)
            {
                ViewKhachHang khachhang = frm.pReturnValue as ViewKhachHang;
                txtMaTHHH.Text = khachhang.MaKhachHang.Trim();
                txtMaTHHH.Tag = khachhang.Id;
                txtTenTHHH.Text = khachhang.TenKhachHang.Trim();
            }
        }

        private void cmdXoaTHHH_Click(object sender, EventArgs e)
        {
            txtMaTHHH.Text = "";
            txtMaTHHH.Tag = null;
            txtTenTHHH.Text = "";
        }

        /// <summary>
        /// Opens the voucher form non-modally, starts a new entry through its own handlers, then
        /// pre-fills the last grid row to collect this delivery's debt. The delivery is reloaded
        /// from the service, so the amounts come from the stored record rather than the screen.
        /// </summary>
        private void mnuLapPhieuThu_Click(object sender, EventArgs e)
        {
            if (this.cFrm_Guid == Guid.Empty || GiaoHangModel == null)
                return;
            if (!CheckAllowChiNhanh((int)this.GiaoHangModel.ChiNhanh_Id))
                return;

            Frm_ChungTuQuy frm = new Frm_ChungTuQuy();
            frm.Show();

            // The form is shown first; then the entry and a new row are created before any cell is
            // written, because the writes below target the last row.
            frm.cmdAdd_PhieuThu_Click(null, null);
            frm.cmdAddRow_Click(null, null);

            ServiceObjectRepsonse<GiaoHang> rGiaoHang = _GiaoHangService.GetGiaoHangById(this.cFrm_Guid);

            frm.WList.Rows[frm.WList.Rows.Count - 1]["LoaiThuChi_Id"] = "THU_CONGNO";
            frm.WList.Rows[frm.WList.Rows.Count - 1]["TenLoaiThuChi"] = "Thu tiền công nợ";

            frm.WList.Rows[frm.WList.Rows.Count - 1]["DoiTuong_Id"] = rGiaoHang.ObjectValue.KhachHang_Id;
            frm.WList.Rows[frm.WList.Rows.Count - 1]["MaDoiTuong"] = this.txtMaKH.Text.Trim();
            frm.WList.Rows[frm.WList.Rows.Count - 1]["TenDoiTuong"] = txtTenKH.Text.Trim();
            frm.WList.Rows[frm.WList.Rows.Count - 1]["LoaiGhiChuThuChi_Id"] = 0;
            frm.WList.Rows[frm.WList.Rows.Count - 1]["ThamChieu_Id"] = rGiaoHang.ObjectValue.Id;
            frm.WList.Rows[frm.WList.Rows.Count - 1]["SoChungTuThamChieu"] = rGiaoHang.ObjectValue.SoChungTu.Trim();
            frm.WList.Rows[frm.WList.Rows.Count - 1]["NgayThamChieu"] = rGiaoHang.ObjectValue.NgayChungTu;
            // Outstanding amount is total minus paid, with missing values taken as 0. For example,
            // 5,000,000 total and 2,000,000 paid gives 3,000,000 for both ThamChieuConNo and
            // SoTien.
            frm.WList.Rows[frm.WList.Rows.Count - 1]["ThamChieuConNo"] = (rGiaoHang.ObjectValue.ThanhTien ?? 0) - (rGiaoHang.ObjectValue.DaThanhToan ?? 0);
            frm.WList.Rows[frm.WList.Rows.Count - 1]["SoTien"] = (rGiaoHang.ObjectValue.ThanhTien ?? 0) - (rGiaoHang.ObjectValue.DaThanhToan ?? 0);
            frm.WList.Rows[frm.WList.Rows.Count - 1]["DienGiai"] = "Thu tiền phiếu giao hàng " + this.txtSoChungTu.Text.Trim();

            frm.txtNguoiDaiDien.Text = this.txtTenKH.Text.Trim();
            frm.txtDienGiai.Text = "Thu tiền phiếu giao hàng " + rGiaoHang.ObjectValue.SoChungTu.Trim();
        }

        /// <summary>
        /// Same pre-fill as mnuLapPhieuThu_Click, except that the new entry is started with
        /// cmdAdd_BaoCo_Click. The row values and the amount formula are identical.
        /// </summary>
        private void mnuLapPhieuBaoCo_Click(object sender, EventArgs e)
        {
            if (this.cFrm_Guid == Guid.Empty || GiaoHangModel == null)
                return;
            if (!CheckAllowChiNhanh((int)this.GiaoHangModel.ChiNhanh_Id))
                return;

            Frm_ChungTuQuy frm = new Frm_ChungTuQuy();
            frm.Show();

            frm.cmdAdd_BaoCo_Click(null, null);
            frm.cmdAddRow_Click(null, null);

            ServiceObjectRepsonse<GiaoHang> rGiaoHang = _GiaoHangService.GetGiaoHangById(this.cFrm_Guid);

            frm.WList.Rows[frm.WList.Rows.Count - 1]["LoaiThuChi_Id"] = "THU_CONGNO";
            frm.WList.Rows[frm.WList.Rows.Count - 1]["TenLoaiThuChi"] = "Thu tiền công nợ";

            frm.WList.Rows[frm.WList.Rows.Count - 1]["DoiTuong_Id"] = rGiaoHang.ObjectValue.KhachHang_Id;
            frm.WList.Rows[frm.WList.Rows.Count - 1]["MaDoiTuong"] = this.txtMaKH.Text.Trim();
            frm.WList.Rows[frm.WList.Rows.Count - 1]["TenDoiTuong"] = txtTenKH.Text.Trim();
            frm.WList.Rows[frm.WList.Rows.Count - 1]["LoaiGhiChuThuChi_Id"] = 0;
            frm.WList.Rows[frm.WList.Rows.Count - 1]["ThamChieu_Id"] = rGiaoHang.ObjectValue.Id;
            frm.WList.Rows[frm.WList.Rows.Count - 1]["SoChungTuThamChieu"] = rGiaoHang.ObjectValue.SoChungTu.Trim();
            frm.WList.Rows[frm.WList.Rows.Count - 1]["NgayThamChieu"] = rGiaoHang.ObjectValue.NgayChungTu;
            // Remaining debt is ThanhTien minus DaThanhToan, each null treated as 0.
            frm.WList.Rows[frm.WList.Rows.Count - 1]["ThamChieuConNo"] = (rGiaoHang.ObjectValue.ThanhTien ?? 0) - (rGiaoHang.ObjectValue.DaThanhToan ?? 0);
            frm.WList.Rows[frm.WList.Rows.Count - 1]["SoTien"] = (rGiaoHang.ObjectValue.ThanhTien ?? 0) - (rGiaoHang.ObjectValue.DaThanhToan ?? 0);
            frm.WList.Rows[frm.WList.Rows.Count - 1]["DienGiai"] = "Thu tiền phiếu giao hàng " + this.txtSoChungTu.Text.Trim();

            frm.txtNguoiDaiDien.Text = this.txtTenKH.Text.Trim();
            frm.txtDienGiai.Text = "Thu tiền phiếu giao hàng " + rGiaoHang.ObjectValue.SoChungTu.Trim();
        }

        /// <summary>
        /// Each address has its own department list, so changing the address reloads the
        /// departments.
        /// </summary>
        private void cboDiaChiGiaoHang_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadBoPhanKhachHang(cboDiaChiGiaoHang.Text);
        }

        /// <summary>
        /// Fetches report rows for the saved delivery with the flag set to true, then prints them
        /// for the document's branch. A failed print shows the returned description, or a generic
        /// message when it is empty.
        /// </summary>
        private void cmdInPhieuAnGia_Click(object sender, EventArgs e)
        {
            if (this.cFrm_Guid == Guid.Empty)
                return;

            ServiceObjectRepsonse<List<ViewReportPhieuGiaoHang>> r = _GiaoHangService.GetDataPhieuGiaoHang(this.cFrm_Guid, true);
            if (CheckResultIsSuccess(r))
            {
                // The wait cursor is only set when data was found, and it is reset after the print
                // result is checked.
                this.Cursor = Cursors.WaitCursor;
                PrintReport printReport = new PrintReport();
                var pFile = printReport.PrintPhieuGiaoHang<ViewReportPhieuGiaoHang>((int)GiaoHangModel.ChiNhanh_Id, r.ObjectValue, false);
                if (!CheckResultIsSuccess(pFile))
                {
                    ShowWarning(string.IsNullOrEmpty(pFile.Description) ? "Có lỗi xảy ra!" : pFile.Description);
                }
                this.Cursor = Cursors.Default;
            }

        }

        /// <summary>
        /// Opens the message form modally in edit mode for the saved delivery; unsaved documents
        /// are ignored.
        /// </summary>
        private void mnuSMSCoHang_Click(object sender, EventArgs e)
        {
            if (this.cFrm_Guid == Guid.Empty)
                return;

            _PELTETO.frmPELTETO_Msg frm = new _PELTETO.frmPELTETO_Msg();
            frm.cFrm_Task = FormTask.EDIT;
            frm.GiaoHangId = this.cFrm_Guid;
            frm.ShowDialog();

        }

        /// <summary>
        /// The submenu is rebuilt on every opening. Clearing it first keeps entries from piling up,
        /// and for an unsaved document it stays empty.
        /// </summary>
        private void toolStripDropDownButton1_DropDownOpening(object sender, EventArgs e)
        {
            this.mnuSMSDaGui.DropDownItems.Clear();
            if (this.cFrm_Guid == Guid.Empty)
                return;

            SMSMsgService SMSMsgService = new SMSMsgService();
            ServiceObjectRepsonse<List<ViewSMSMsg>> rSMSMsg = SMSMsgService.GetListSMSMsgByGiaoHangId(this.cFrm_Guid);
            if (rSMSMsg.StatusCode == ServiceResponseStatusCode.Success)
            {
                foreach (var item in rSMSMsg.ObjectValue)
                {
                    // The item text joins the send time as dd/MM/yyyy HH:mm, the ESMSID and the
                    // error text, separated by "|".
                    ToolStripItem newItem = mnuSMSDaGui.DropDownItems.Add(item.NgayGui.ToString("dd/MM/yyyy HH:mm") + "|" + item.ESMSID + "|" + item.ThongBaoLoi);
                    // Each handler captures its own item, because the foreach variable is fresh on
                    // every iteration. A click therefore opens that message in view mode by its
                    // id.
                    newItem.Click += (s, args) =>
                    {
                        _PELTETO.frmPELTETO_Msg frm = new _PELTETO.frmPELTETO_Msg();
                        frm.cFrm_Guid = item.Id;
                        frm.cFrm_Task = FormTask.VIEW;
                        frm.ShowDialog();
                    };
                }
            }

        }

    }
}
