/*
 * Loads, shows and creates a request document on this form and shows the files in its server
 * folder. ShowData fetches the header by Id through the services, fills every control and the
 * shared DeNghiModel, refills dataSource with the detail rows, recomputes totals, numbers the
 * rows, and then builds the folder path in textBox1 that LoadThumbnailImg reads. LoadThumbnailImg
 * cancels any earlier load through _cts, lists up to 20 files at once, and fills in thumbnails
 * from worker threads through BeginInvoke. Grid button clicks open picker dialogs that write back
 * into the clicked row. Menu handlers open or print a delivery form whose Guid is stored in the
 * menu item's Tag. CreateNewData turns the controls and grid rows into a header and its details
 * and inserts them in one service call.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity.Validation;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using PELTETO.Helper;
using Microsoft.WindowsAPICodePack.Shell;
using WIN_PROJECT.Common.List;
using WIN_PROJECT.Document;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Models.Enum;
using WIN_PROJECT.Services;
using WIN_PROJECT.Untils;

namespace WIN_PROJECT.KhoHang
{
    public partial class Frm_DeNghi : BaseForm
    {
        #region List

        /// <summary>
        /// Dispatches on the trimmed name of the clicked column; clicks in any other column do
        /// nothing.
        /// </summary>
        private void WList_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            switch (WList.Cols[e.Col].Name.Trim())
            {
                case "MaChatLieu":
                    // chọn giấy
                    WIN_PROJECT.HangHoa.Frm_ChonChatLieu frm = new WIN_PROJECT.HangHoa.Frm_ChonChatLieu();
                    // ShowDialog is modal, so the code below runs only after the picker closes.
                    var result = frm.ShowDialog();
                    if (result == System.Windows.Forms.DialogResult.OK)
                    {
                        string value = frm.pReturnValue;
                        // AddHangHoa gets the grid row shifted down by one, so the first data row
                        // (grid row 1) is passed as 0.
                        AddHangHoa(value, e.Row - 1);
                    }
                    // Dispose runs whether the dialog returned OK or was cancelled.
                    frm.Dispose();

                    // Totals are recomputed after every click on this column, even when the picker
                    // was cancelled.
                    TinhTong();

                    break;
                case "TenLoaiMayIn":
                    // chọn loại máy in
                    WIN_PROJECT.HangHoa.Frm_ChonMayIn _Frm_ChonMayIn = new WIN_PROJECT.HangHoa.Frm_ChonMayIn();
                    var result2 = _Frm_ChonMayIn.ShowDialog();
                    if (result2 == System.Windows.Forms.DialogResult.OK)
                    {
                        ViewLoaiMayIn valueReturn = _Frm_ChonMayIn.valueReturn;
                        // Id and name go straight into the clicked grid row; unlike the material
                        // column, no totals are recomputed here.
                        WList[e.Row, "LoaiMayIn_Id"] = valueReturn.Id;
                        WList[e.Row, "TenLoaiMayIn"] = valueReturn.Ten;
                    }
                    _Frm_ChonMayIn.Dispose();
                    break;
            }
        }

        #endregion

        #region Show - Create - Update - Delete

        #region Show Data

        /// <summary>
        /// Returns false for an empty Id, a failed lookup or any exception, whose message is shown.
        /// Returns true only after every control has been filled.
        /// </summary>
        private bool ShowData(Guid Id)
        {
            try
            {
                // An empty Guid means there is no saved document to load.
                if (Id == Guid.Empty) return false;

                WIN_PROJECT.Common.Response.ServiceObjectRepsonse<DeNghi> response = _DeNghiService.GetDeNghiById(Id);
                if (!CheckResultIsSuccess(response))
                {
                    ShowWarning("Không tìm thấy chứng từ này!");
                    return false;
                }

                // DeNghiModel is form-wide state, so later handlers work on this loaded header.
                DeNghiModel = response.ObjectValue;

                // .Value on a null NhanVien_Id or KhachHang_Id throws InvalidOperationException,
                // which the catch below shows as a warning and turns into false.
                var NV = _DoiTuongService.GetNhanVienById(DeNghiModel.NhanVien_Id.Value);
                var KH = _DoiTuongService.GetKhachHangById(DeNghiModel.KhachHang_Id.Value);

                // Details are fetched here but their success is checked only when the grid is
                // refilled further down.
                var responseDetails = _DeNghiService.GetListDeNghiChiTiet(Id);
                ClientService clientService = new ClientService();
                var _ChiNhanh = clientService.GetChiNhanhById(DeNghiModel.ChiNhanh_Id.Value);
                lblMaChiNhanh.Text = _ChiNhanh.ObjectValue.Ma;

                // Thông tin chứng từ

                txtSoChungTu.Text = DeNghiModel.SoChungTu;
                txtNgayChungTu.Value = DeNghiModel.NgayChungTu.Value;
                txtDienGiai.Text = DeNghiModel.DienGiai;
                // A missing IsShowLSXChiTiet shows as checked.
                chkIsShowLSXChiTiet.Checked = DeNghiModel.IsShowLSXChiTiet ?? true;

                // Thông tin nhân viên
                txtMaNhanVien.Text = NV.ObjectValue.MaDoiTuong;
                txtMaNhanVien.Tag = NV.ObjectValue.Id;
                txtTenNhanVien.Text = NV.ObjectValue.Ten;

                // Thông tin khác hàng
                txtMaKH.Text = KH.ObjectValue.MaDoiTuong;
                txtMaKH.Tag = KH.ObjectValue.Id;
                txtTenKH.Text = KH.ObjectValue.Ten;
                txtEmailKH.Text = KH.ObjectValue.Email;
                // Both phone numbers are joined with " - ", e.g. "0901 - " when the second is
                // empty.
                txtSDTKH.Text = string.Format("{0} - {1}", KH.ObjectValue.DienThoai, KH.ObjectValue.DienThoai2);

                // Thư mục lưu
                txtDuongDanThuMuc.Text = DeNghiModel.DuongDanThuMuc;

                // Đia chỉ giao hàng
                LoadDiaChiKhachHang(KH.ObjectValue.Id);
                // Addresses are loaded before the text is set so the combo already holds the
                // customer's choices. The department list is then loaded for that address.
                cboDiaChiGiaoHang.Text = DeNghiModel.DiaChiGiaoHang;

                LoadBoPhanKhachHang(DeNghiModel.DiaChiGiaoHang);
                cboBoPhanGiaoHang.Text = DeNghiModel.BoPhanGiaoHang;

                // The design and sales employees are optional; when the Id is absent or the lookup
                // returns nothing, their text boxes are left as they are.
                if (DeNghiModel.NhanVienThietKe_Id.HasValue)
                {
                    var NVTK = _DoiTuongService.GetNhanVienById(DeNghiModel.NhanVienThietKe_Id.Value);
                    if (NVTK != null && NVTK.ObjectValue != null)
                    {
                        txtMaNVTK.Text = NVTK.ObjectValue.MaDoiTuong;
                        txtMaNVTK.Tag = NVTK.ObjectValue.Id;
                        txtTenNVTK.Text = NVTK.ObjectValue.Ten;
                    }
                }

                if (DeNghiModel.NhanVienKinhDoanh_Id.HasValue)
                {
                    var NVKD = _DoiTuongService.GetNhanVienById(DeNghiModel.NhanVienKinhDoanh_Id.Value);
                    if (NVKD != null && NVKD.ObjectValue != null)
                    {
                        txtMaNVKD.Text = NVKD.ObjectValue.MaDoiTuong;
                        txtMaNVKD.Tag = NVKD.ObjectValue.Id;
                        txtTenNVKD.Text = NVKD.ObjectValue.Ten;
                    }
                }

                // Thông tin giao hàng
                txtNguoiDat.Text = DeNghiModel.NguoiDatHang;
                txtThoiGianGH.Text = DeNghiModel.ThoiGianGiaoHang;

                // Grid chi tiết
                txtTongTienHang.Value = DeNghiModel.TienHang ?? 0;
                // The tax rate is truncated to an int for the combo text, e.g. 10.0 becomes "10"
                // and 8.5 becomes "8".
                cboTyLeThue.Text = ((int)(DeNghiModel.TyLeThue ?? 0)).ToString();
                txtTongTienThue.Value = DeNghiModel.TienThue ?? 0;
                txtTongThanhTien.Value = DeNghiModel.ThanhTien ?? 0;
                txtDatCoc.Value = DeNghiModel.DatCoc ?? 0;
                chkXuatHoaDon.Checked = DeNghiModel.XuatHoaDon ?? false;

                cboHTDatCoc.Text = DeNghiModel.DatCocTMCK ?? "";
                txtThongTinXHD.Text = DeNghiModel.ThongTinXuatHoaDon ?? "";

                // Clearing first keeps a reload from duplicating rows. If the detail lookup fails,
                // the grid stays empty but the method still returns true.
                dataSource.Clear();

                if (CheckResultIsSuccess(responseDetails))
                {
                    foreach (var item in responseDetails.ObjectValue)
                    {
                        dataSource.Add(item);
                    }
                }

                TinhTong();

                // SoThuTu is numbered 1..n in dataSource order, e.g. three rows get 1, 2 and 3.
                int stt = 1;
                foreach (var item in dataSource)
                {
                    item.SoThuTu = stt;
                    stt += 1;
                }

                // A null customer Id is passed as 0.
                GetCongNoKhachHang(DeNghiModel.KhachHang_Id ?? 0);

                // thư mực trên SERVER
                textBox1.Text = CreateThuMucLuuFilePath(DeNghiModel.ChiNhanh_Id.Value, DeNghiModel.NgayChungTu.Value, DeNghiModel.SoChungTu);
                LoadThumbnailImg();
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Each call starts a fresh load. It cancels the previous one, clears the list view and
        /// image list, shows up to 20 file names at once, then swaps in thumbnails as worker
        /// threads produce them.
        /// </summary>
        private void LoadThumbnailImg()
        {
            // Hủy task cũ nếu có
            if (_cts != null)
            {
                // Cancelling makes the earlier run's loops and queued UI callbacks see the request
                // and stop adding images.
                _cts.Cancel();
                _cts.Dispose();
            }

            _cts = new CancellationTokenSource();
            var token = _cts.Token;

            string folderPath = textBox1.Text.Trim();
            // A missing folder returns before the list and images are cleared, so the list view
            // keeps what it showed before.
            if (!Directory.Exists(folderPath)) return;

            // Dọn dẹp UI
            lvFiles.Items.Clear();
            // Clearing the images makes the placeholder added next take index 0, which every new
            // item starts with.
            imgList.Images.Clear();
            lvFiles.LargeImageList = imgList;

            // Thêm placeholder
            imgList.Images.Add("Placeholder", SystemIcons.Application.ToBitmap());

            // Dictionary để tra cứu Item theo đường dẫn file (Thread-safe)
            var itemMap = new ConcurrentDictionary<string, ListViewItem>();

            // BẮT ĐẦU CẬP NHẬT GIAO DIỆN 1 LẦN DUY NHẤT (BatchUpdate)
            lvFiles.BeginUpdate();

            // The file walk and thumbnail work run on a background task so the form stays
            // responsive.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    // 1. LẤY DANH SÁCH FILE (Giới hạn số lượng)
                    var files = Directory.EnumerateFiles(folderPath, "*.*", SearchOption.AllDirectories)
                                         .Take(20) // Chỉ load 20 file để giảm tải giao diện và RAM
                                         .ToList();

                    // 2. HIỂN thị DANH SÁCH ngay lập tức (Chỉ có Icon/Tên file)
                    // Việc này giúp người dùng thấy phản hồi ngay lập tức
                    this.Invoke((MethodInvoker)(() =>
                    {
                        foreach (var filePath in files)
                        {
                            // Breaking here leaves the remaining files without items; their
                            // thumbnails are later dropped because TryGetValue finds nothing.
                            if (token.IsCancellationRequested) break;

                            var item = new ListViewItem(Path.GetFileName(filePath))
                            {
                                ImageIndex = 0,
                                Tag = filePath
                            };
                            lvFiles.Items.Add(item);
                            itemMap.TryAdd(filePath, item);
                        }
                        lvFiles.EndUpdate(); // Cho phép vẽ lại một lần để hiện danh sách
                    }));

                    // 3. XỬ LÝ SONG SONG (PARALLEL)
                    // Số luồng tối đa bằng số nhân CPU
                    var parallelOptions = new ParallelOptions
                    {
                        CancellationToken = token,
                        MaxDegreeOfParallelism = Environment.ProcessorCount
                    };

                    // The token in ParallelOptions makes ForEach throw OperationCanceledException
                    // on cancellation, and the catch below swallows it.
                    Parallel.ForEach(files, parallelOptions, (filePath) =>
                    {
                        if (token.IsCancellationRequested) return;

                        System.Drawing.Bitmap bmp = null;
                        try
                        {
                            // The Windows shell is asked for the large thumbnail of the file
                            // first.
                            using (ShellObject shellItem = ShellObject.FromParsingName(filePath))
                            {
                                shellItem.Thumbnail.FormatOption = ShellThumbnailFormatOption.Default;
                                bmp = shellItem.Thumbnail.LargeBitmap;
                            }
                        }
                        catch
                        {
                            // When the shell fails, the file's associated icon is used; if that
                            // also fails, the system error icon is used, so each file still gets a
                            // bitmap.
                            try
                            {
                                using (Icon icon = Icon.ExtractAssociatedIcon(filePath))
                                {
                                    bmp = icon.ToBitmap();
                                }
                            }
                            catch { bmp = SystemIcons.Error.ToBitmap(); }
                        }

                        if (bmp != null)
                        {
                            // 4. CẬP NHẬT GIAO DIỆN (Dùng BeginInvoke để không bị khóa luồng Parallel)
                            this.BeginInvoke((MethodInvoker)(() =>
                            {
                                // After cancellation or form closing, the bitmap is released and
                                // nothing is added.
                                if (token.IsCancellationRequested || this.IsDisposed)
                                {
                                    bmp.Dispose();
                                    return;
                                }

                                ListViewItem targetItem;
                                if (itemMap.TryGetValue(filePath, out targetItem))
                                {
                                    // Kiểm tra xem item có còn tồn tại không
                                    if (targetItem != null && !this.IsDisposed)
                                    {
                                        imgList.Images.Add(bmp);
                                        // The new image's index is Count - 1. With the placeholder
                                        // at 0, the first thumbnail added gets 1 and the next gets
                                        // 2, in completion order rather than file order.
                                        targetItem.ImageIndex = imgList.Images.Count - 1;
                                    }
                                }
                                bmp.Dispose(); // Giải phóng ngay sau khi add vào imgList
                            }));
                        }
                    });
                }
                catch (OperationCanceledException) { }
                finally
                {
                    // Đảm bảo EndUpdate được gọi nếu có lỗi chen ngang
                    this.BeginInvoke((MethodInvoker)(() => { try { lvFiles.EndUpdate(); } catch { } }));
                }
            }, token);
        }

        /// <summary>
        /// Opens the first selected item's path, stored in Tag by LoadThumbnailImg, with
        /// Process.Start, and shows the error message if it fails.
        /// </summary>
        private void lvFiles_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (lvFiles.SelectedItems.Count > 0)
            {
                string path = lvFiles.SelectedItems[0].Tag.ToString();
                try { Process.Start(path); }
                catch (Exception ex) { MessageBox.Show("Không thể truy cập: " + ex.Message); }
            }
        }

        #endregion

        #region Update

        /// <summary>
        /// The menu item's Tag holds a delivery Guid string; Guid.Parse throws FormatException if
        /// it is not one. An open Frm_GiaoHang with the same cFrm_Guid is restored instead of
        /// opening a second copy.
        /// </summary>
        private void mnuViewPGHClickHandler(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;

            Guid guid = Guid.Parse(menuItem.Tag.ToString());
            foreach (var form in Application.OpenForms)
            {
                // The type must match exactly, so subclasses of Frm_GiaoHang are never reused.
                if (form.GetType() != typeof(Frm_GiaoHang))
                    continue;

                var existingForm = (Frm_GiaoHang)form;
                if (existingForm.cFrm_Guid == guid)
                {
                    Utilities.Restore(existingForm);
                    return;
                }
            }

            // When no open form matches, a new one opens in View mode for this Guid.
            var newForm = new Frm_GiaoHang
            {
                cFrm_Guid = guid,
                cFrm_Task = FormTask.View
            };
            newForm.Show();
            newForm.BringToFront();
        }

        /// <summary>
        /// Loads the delivery header for its branch Id and the print data for the Guid in the menu
        /// item's Tag, then prints while showing the wait cursor.
        /// </summary>
        private void mnuPrintPGHClickHandler(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;

            Guid guid = Guid.Parse(menuItem.Tag.ToString());
            GiaoHangService _GiaoHangService = new GiaoHangService();
            var GiaoHang = _GiaoHangService.GetGiaoHangById(guid).ObjectValue;
            // Phiếu giao hàng
            var dataPGH = _GiaoHangService.GetDataPhieuGiaoHang(guid, true);
            if (CheckResultIsSuccess(dataPGH))
            {
                // set loading
                this.Cursor = Cursors.WaitCursor;
                BaoCao.PrintReport _report = new BaoCao.PrintReport();
                var result = _report.PrintPhieuGiaoHang(GiaoHang.ChiNhanh_Id.Value, dataPGH.ObjectValue, true);
                if (!CheckResultIsSuccess(result))
                {
                    // Falls back to a generic message when the failed result has no description.
                    ShowWarning(string.IsNullOrEmpty(result.Description) ? "Có lỗi xảy ra!" : result.Description);
                }
                // set default cursor
                this.Cursor = Cursors.Default;
            }
        }

        #endregion

        #region Create & Save & Delete

        /// <summary>
        /// Builds a new header with a fresh Guid from the controls, plus one detail per grid data
        /// row, and inserts them together. On success it stores the saved Id in cFrm_Guid and sets
        /// EnableControl. Any parse or service failure shows a warning and returns false.
        /// </summary>
        private bool CreateNewData()
        {
            try
            {
                // The same Guid is the header Id and every detail's DeNghi_Id, so the details
                // point at their header before the insert.
                var DeNghiId = Guid.NewGuid();

                // The employee and customer Tags must be set, because int.Parse on their text
                // throws otherwise. A null sales or design Tag becomes 0, no selected address Id
                // becomes 0, and an empty tax rate becomes 0. A new document always starts with
                // status Chua_Xuat_Hang and an empty status note.
                DeNghiModel = new DeNghi()
                {
                    Id = DeNghiId,
                    ChiNhanh_Id = currentChiNhanhId,
                    SoChungTu = TaoSoChungTu(),
                    NgayChungTu = txtNgayChungTu.Value,
                    NhanVien_Id = int.Parse(txtMaNhanVien.Tag.ToString()),
                    KhachHang_Id = int.Parse(txtMaKH.Tag.ToString()),
                    NhanVienKinhDoanh_Id = txtMaNVKD.Tag == null ? 0 : int.Parse(txtMaNVKD.Tag.ToString()),
                    NhanVienThietKe_Id = txtMaNVTK.Tag == null ? 0 : int.Parse(txtMaNVTK.Tag.ToString()),
                    DienGiai = txtDienGiai.Text.Trim(),
                    IsShowLSXChiTiet = chkIsShowLSXChiTiet.Checked,

                    DiaChiGiaoHang = cboDiaChiGiaoHang.Text.Trim(),
                    DiaChiGiaoHang_Id = cboDiaChiGiaoHang.SelectedValue != null ? int.Parse(cboDiaChiGiaoHang.SelectedValue.ToString()) : 0,
                    BoPhanGiaoHang = cboBoPhanGiaoHang.Text.Trim(),

                    NguoiDatHang = txtNguoiDat.Text.Trim(),
                    ThoiGianGiaoHang = txtThoiGianGH.Text.Trim(),

                    DuongDanThuMuc = txtDuongDanThuMuc.Text.Trim(),

                    XuatHoaDon = chkXuatHoaDon.Checked,
                    DatCocTMCK = cboHTDatCoc.Text.Trim(),
                    ThongTinXuatHoaDon = txtThongTinXHD.Text.Trim(),

                    TienHang = txtTongTienHang.Value != null ? Convert.ToDecimal(txtTongTienHang.Value) : 0,
                    TyLeThue = (string.IsNullOrEmpty(cboTyLeThue.Text) ? 0 : int.Parse(cboTyLeThue.Text)),
                    TienThue = txtTongTienThue.Value != null ? Convert.ToDecimal(txtTongTienThue.Value) : 0,
                    ThanhTien = txtTongThanhTien.Value != null ? Convert.ToDecimal(txtTongThanhTien.Value) : 0,
                    DatCoc = txtDatCoc.Value != null ? Convert.ToDecimal(txtDatCoc.Value) : 0,

                    NgayTao = DateTime.Now,
                    NgaySua = DateTime.Now,
                    NguoiTao_Id = currentNguoiDungId,
                    NguoiSua_Id = currentNguoiDungId,
                    TinhTrang = (int)EnumTinhTrangDeNghi.Chua_Xuat_Hang,
                    GhiChuTinhTrang = ""
                };

                // Chi tiết
                List<DeNghiChiTiet> details = new List<DeNghiChiTiet>();

                // Grid row 0 is skipped. For example, three data rows give Rows.Count 4 and i runs
                // 1 to 3.
                for (var i = 1; i <= WList.Rows.Count - 1; i++)
                {
                    C1.Win.C1FlexGrid.Row row = WList.Rows[i];
                    // Cells are read by column name and parsed from their text, so an empty
                    // numeric cell or a non-Guid Id throws and aborts the whole save. Stock-out
                    // quantity and the completion and check fields start at 0, false or null.
                    DeNghiChiTiet detail = new DeNghiChiTiet
                    {
                        Id = Guid.Parse(row["Id"].ToString()),
                        ChiNhanh_Id = DeNghiModel.ChiNhanh_Id,
                        NgayThang = txtNgayChungTu.Value,

                        DeNghi_Id = DeNghiId,


                        ChatLieu_Id = int.Parse(row["ChatLieu_Id"].ToString()),
                        KhoIn = decimal.Parse(row["KhoIn"].ToString()),
                        ChieuDai = decimal.Parse(row["ChieuDai"].ToString()),

                        TinhDonGiaTheoM2 = Convert.ToBoolean(row["TinhDonGiaTheoM2"]),

                        SoM2 = decimal.Parse(row["SoM2"].ToString()),
                        SoLuong = decimal.Parse(row["SoLuong"].ToString()),
                        SoLuongXuatKho = 0,

                        DonGia = decimal.Parse(row["DonGia"].ToString()),
                        TienHang = decimal.Parse(row["TienHang"].ToString()),
                        TyLeThue = decimal.Parse(row["TyLeThue"].ToString()),
                        TienThue = decimal.Parse(row["TienThue"].ToString()),
                        ThanhTien = decimal.Parse(row["ThanhTien"].ToString()),

                        Ghichu = row["GhiChu"].ToString(),
                        NoiDungIn = row["NoiDungIn"].ToString(),
                        GiaCong = row["GiaCong"].ToString(),

                        LoaiMayIn_Id = int.Parse(row["LoaiMayIn_Id"].ToString()),

                        IsInHoanTat = false,
                        NhanVienHoanTat_Id = 0,
                        ThoiGianHoanTat = null,

                        IsDaKiemHang = false,
                        NhanVienKiemHang_Id = 0,
                        ThoiGianKiemHang = null,

                        LSX_SoLuong = row["LSX_SoLuong"].ToString(),
                        LSX_BuHao = row["LSX_BuHao"].ToString(),
                        LSX_KhoIn = row["LSX_KhoIn"].ToString(),
                        LSX_LoaiGiay = row["LSX_LoaiGiay"].ToString(),
                        LSX_TuTro = Convert.ToBoolean(row["LSX_TuTro"]),
                        LSX_TroNhip = Convert.ToBoolean(row["LSX_TroNhip"]),
                        LSX_InAB = Convert.ToBoolean(row["LSX_InAB"]),
                        LSX_SoMau = row["LSX_SoMau"].ToString(),

                        LSX_CMYK = Convert.ToBoolean(row["LSX_CMYK"]),
                        LSX_MauFa = Convert.ToBoolean(row["LSX_MauFa"]),
                        LSX_TheoMau = Convert.ToBoolean(row["LSX_TheoMau"]),

                        LSX_DuMuc = Convert.ToBoolean(row["LSX_DuMuc"]),
                        LSX_XemBai = Convert.ToBoolean(row["LSX_XemBai"]),
                        LSX_KemGhi = Convert.ToBoolean(row["LSX_KemGhi"]),
                        LSX_KemPhoi = Convert.ToBoolean(row["LSX_KemPhoi"]),

                        LSX_MangBong = Convert.ToBoolean(row["LSX_MangBong"]),
                        LSX_MangMo = Convert.ToBoolean(row["LSX_MangMo"]),
                        LSX_CanKeo = Convert.ToBoolean(row["LSX_CanKeo"]),
                        LSX_BeDoMi = Convert.ToBoolean(row["LSX_BeDoMi"]),

                        LSX_Cat = Convert.ToBoolean(row["LSX_Cat"]),
                        LSX_Be = Convert.ToBoolean(row["LSX_Be"]),
                        LSX_Can = Convert.ToBoolean(row["LSX_Can"]),
                        LSX_Dan = Convert.ToBoolean(row["LSX_Dan"]),

                        LSX_KH_CoSan = Convert.ToBoolean(row["LSX_KH_CoSan"]),
                        LSX_KH_CuaKhach = Convert.ToBoolean(row["LSX_KH_CuaKhach"]),
                        LSX_KH_Moi = Convert.ToBoolean(row["LSX_KH_Moi"]),

                        LSX_GhiChu = row["LSX_GhiChu"].ToString()
                    };

                    details.Add(detail);
                }

                // Header and details go to the service in a single call, and a failed response
                // shows its description.
                var response = _DeNghiService.InsertDeNghi(DeNghiModel, details);
                if (!CheckResultIsSuccess(response))
                {
                    ShowWarning(response.Description);
                    return false;
                }

                // The form keeps the Id returned by the service, not the local DeNghiId.
                cFrm_Guid = response.ObjectValue.Id;
                EnableControl = true;
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
                return false;
            }

            return true;
        }

        #endregion

        #endregion
    }
}
