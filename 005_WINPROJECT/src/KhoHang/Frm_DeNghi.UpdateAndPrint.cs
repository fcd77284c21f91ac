/*
 * Saves the request form's header and detail grid, keeps the grid's line amounts and the total
 * boxes in step while the user edits, and handles the customer, employee and address pickers,
 * printing, and the menus tied to the saved request. A cell edit enters the chain TinhTienHang →
 * TinhTienThue → TinhThanhTien at the step that depends on the edited column. TinhTong then sums
 * the grid into the total boxes, and UpdateData reads those boxes back when saving. Picking a
 * customer loads its addresses first, then the departments for the selected address text, then its
 * debt figures. Printing, conversion to a delivery note and the delivery-note menu all need
 * cFrm_Guid, which a successful save sets. DeNghiModel, cFrm_Guid, EnableControl and isLoaded are
 * shared across these handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using WIN_PROJECT.Document;
using WIN_PROJECT.Common;
using WIN_PROJECT.Models.Enum;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Services;
using WIN_PROJECT.Common.List;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.DoiTuongs;
using WIN_PROJECT.Untils;
using C1.Win.C1FlexGrid;
using C1.Win.C1Command;
using C1.Win.C1Input;
using Microsoft.WindowsAPICodePack.Dialogs;
using WIN_PROJECT.BaoCao;
using WIN_PROJECT.Common.Sercuritys;
using WIN_PROJECT.Services.HETHONG;


namespace WIN_PROJECT.KhoHang
{
    public partial class Frm_DeNghi : BaseForm
    {
        #region Save Data

        /// <summary>
        /// Copies the header controls onto the DeNghiModel that is already loaded, so its Id and
        /// ChiNhanh_Id stay as they were. It then builds one detail object per grid row and sends
        /// header and details together in one service call. It returns false after showing a
        /// warning if the service reports failure or if any conversion throws. On success it keeps
        /// the returned id and sets EnableControl.
        /// </summary>
        private bool UpdateData()
        {
            try
            {
                DeNghiModel.SoChungTu = txtSoChungTu.Text.Trim();
                DeNghiModel.NgayChungTu = txtNgayChungTu.Value;
                // The employee and customer ids are read from the Tag of the code boxes. If either
                // Tag is null, ToString throws, the catch below shows the message, and nothing is
                // saved. The sales and design employees are optional and become 0 when their Tag
                // is null.
                DeNghiModel.NhanVien_Id = int.Parse(txtMaNhanVien.Tag.ToString());
                DeNghiModel.KhachHang_Id = int.Parse(txtMaKH.Tag.ToString());
                DeNghiModel.NhanVienKinhDoanh_Id = txtMaNVKD.Tag == null ? 0 : int.Parse(txtMaNVKD.Tag.ToString());
                DeNghiModel.NhanVienThietKe_Id = txtMaNVTK.Tag == null ? 0 : int.Parse(txtMaNVTK.Tag.ToString());
                DeNghiModel.DiaChiGiaoHang = cboDiaChiGiaoHang.Text.Trim();
                // SelectedValue is null when the address list could not be loaded. The address id
                // is then stored as 0, while the typed address text is still saved.
                DeNghiModel.DiaChiGiaoHang_Id = cboDiaChiGiaoHang.SelectedValue != null ? int.Parse(cboDiaChiGiaoHang.SelectedValue.ToString()) : 0;
                DeNghiModel.BoPhanGiaoHang = cboBoPhanGiaoHang.Text.Trim();
                DeNghiModel.DienGiai = txtDienGiai.Text.Trim();
                DeNghiModel.IsShowLSXChiTiet = chkIsShowLSXChiTiet.Checked;
                DeNghiModel.NguoiDatHang = txtNguoiDat.Text.Trim();
                DeNghiModel.ThoiGianGiaoHang = txtThoiGianGH.Text.Trim();
                DeNghiModel.DuongDanThuMuc = txtDuongDanThuMuc.Text.Trim();
                DeNghiModel.XuatHoaDon = chkXuatHoaDon.Checked;
                DeNghiModel.DatCocTMCK = cboHTDatCoc.Text.Trim();
                DeNghiModel.ThongTinXuatHoaDon = txtThongTinXHD.Text.Trim();
                // Each update sets the status back to Chua_Xuat_Hang, whatever status the request
                // had before.
                DeNghiModel.TinhTrang = (int)EnumTinhTrangDeNghi.Chua_Xuat_Hang;
                // These totals come from the summary boxes that TinhTong fills, not from the grid
                // itself. They match the rows only if TinhTong ran after the last change.
                DeNghiModel.TienHang =  txtTongTienHang.Value != null ? Convert.ToDecimal(txtTongTienHang.Value) : 0;
                // The tax combo text is parsed as an integer. A value such as "8.5" throws and
                // aborts the save through the catch.
                DeNghiModel.TyLeThue = string.IsNullOrEmpty(cboTyLeThue.Text) ? 0 : int.Parse(cboTyLeThue.Text);
                DeNghiModel.TienThue = txtTongTienThue.Value != null ? Convert.ToDecimal(txtTongTienThue.Value) : 0;
                DeNghiModel.ThanhTien = txtTongThanhTien.Value != null ? Convert.ToDecimal(txtTongThanhTien.Value) : 0;
                DeNghiModel.DatCoc = txtDatCoc.Value != null ? Convert.ToDecimal(txtDatCoc.Value) : 0;            
                DeNghiModel.NgaySua = DateTime.Now;
                DeNghiModel.NguoiSua_Id = currentNguoiDungId;

                List<DeNghiChiTiet> WListDNCT = new List<DeNghiChiTiet>();
                // Row 0 of the C1FlexGrid is its header row, so data starts at row 1. An empty
                // grid sends an empty detail list.
                for (int r = 1; r <= WList.Rows.Count - 1; r++)
                {
                    Row row = WList.Rows[r];

                    // Every cell is parsed strictly, so an empty numeric cell makes decimal.Parse
                    // throw and the whole save is abandoned. The line Id is parsed from the grid,
                    // so existing lines keep their identity. SoLuongXuatKho is reset to 0 on every
                    // save.
                    DeNghiChiTiet DeNghiChiTietModel = new DeNghiChiTiet()
                    {
                        Id = System.Guid.Parse(row["Id"].ToString()),
                        ChiNhanh_Id = DeNghiModel.ChiNhanh_Id,
                        NgayThang = txtNgayChungTu.Value,
                        DeNghi_Id = DeNghiModel.Id,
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
                        Ghichu = row["Ghichu"].ToString(),
                        NoiDungIn = row["NoiDungIn"].ToString(),
                        GiaCong = row["GiaCong"].ToString(),
                        LoaiMayIn_Id = int.Parse(row["LoaiMayIn_Id"].ToString()),
                        IsInHoanTat = Convert.ToBoolean(row["IsInHoanTat"]),
                        ThoiGianHoanTat = row["ThoiGianHoanTat"] != null ? DateTime.Parse(row["ThoiGianHoanTat"].ToString()) : (DateTime?)null,
                        NhanVienHoanTat_Id = int.Parse(row["NhanVienHoanTat_Id"].ToString()),
                        IsDaKiemHang = Convert.ToBoolean(row["IsDaKiemHang"]),
                        NhanVienKiemHang_Id = int.Parse(row["NhanVienKiemHang_Id"].ToString()),
                        ThoiGianKiemHang = row["ThoiGianKiemHang"] != null ? DateTime.Parse(row["ThoiGianKiemHang"].ToString()):(DateTime?)null,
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

                    WListDNCT.Add(DeNghiChiTietModel);
                }

                // Header and details go to the service in one call, so the lines are never saved
                // apart from their header.
                var result = _DeNghiService.UpdateDeNghi(DeNghiModel, WListDNCT);
                if (!CheckResultIsSuccess(result))
                {
                    ShowWarning(result.Description);                   
                    return false;
                }

                // The id returned by the service becomes the form's current id. Printing,
                // conversion and the delivery-note menu use this id.
                cFrm_Guid = result.ObjectValue.Id;

                // While EnableControl is true, cboTyLeThue_SelectedValueChanged returns at once.
                // After a save, changing the header tax rate no longer rewrites the rows.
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

        #region Utils

        /// <summary>
        /// Pushes the header tax rate into every row, then recomputes that row's tax and line
        /// total, then refreshes the totals. Example: with rate 10 and TienHang 1,500,000, TienThue
        /// becomes 150,000 and ThanhTien 1,650,000.
        /// </summary>
        private void cboTyLeThue_SelectedValueChanged(object sender, EventArgs e)
        {
            // Skipped until the form has finished loading, so filling the combo during setup does
            // not overwrite stored row rates.
            if (!isLoaded) return;

            if (EnableControl) return;

            int TyLeThue = string.IsNullOrEmpty(cboTyLeThue.Text) ? 0 : int.Parse(cboTyLeThue.Text);

            for (int r = 1; r <= WList.Rows.Count - 1; r++)
            {
                WList.Rows[r]["TyLeThue"] = TyLeThue;
                TinhTienThue(WList.Rows[r]);
            }

            TinhTong();
        }

        /// <summary>
        /// Returns the form to a blank state with no task and no current id. Without a current id,
        /// printing, conversion and the delivery-note menu do nothing.
        /// </summary>
        private void Empty()
        {
            cFrm_Guid = System.Guid.Empty;
            cFrm_OldGuid = System.Guid.Empty;
            cFrm_Task = FormTask.NONE;

            txtSoChungTu.Text = "";
            txtNgayChungTu.Value = DateTime.Now;
            txtDienGiai.Text = "";
            chkIsShowLSXChiTiet.Checked = false;
            txtNguoiDat.Text = "";
            cboHTDatCoc.Text = "";
            chkXuatHoaDon.Checked = false;
            txtThongTinXHD.Text = "";
            txtMaNhanVien.Text = "";
            // Clearing the Tag as well as the text makes UpdateData fail until a new employee is
            // picked.
            txtMaNhanVien.Tag = null;
            txtTenNhanVien.Text = "";
            txtMaKH.Text = "";
            txtMaKH.Tag = null;
            txtTenKH.Text = "";
            txtEmailKH.Text = "";
            txtSDTKH.Text = "";
            cboTyLeThue.Text = "0";
            lblMaChiNhanh.Text = "";
            dataSource.Clear();
            // The debt boxes are refilled from the service for customer id 0 rather than set to
            // zero directly.
            GetCongNoKhachHang(0);

            //Thư mục file
            this.lvFiles.Items.Clear();
            // The image list is emptied and then assigned again as the list view's large image
            // list, so the file list view starts with no items and no icons.
            this.imgList.Images.Clear();
            this.lvFiles.LargeImageList = imgList;
        }

        /// <summary>
        /// Creates a new debt service on each call and copies four figures into the boxes: credit
        /// limit, closing debt, remaining allowance and the amount over the limit. The result
        /// object is read directly, without the CheckResultIsSuccess test used elsewhere.
        /// </summary>
        public void GetCongNoKhachHang(int KhachHang_Id)
        {
            CongNoService _CongNoService = new CongNoService();
            ViewCongNoHanMuc CongNo = _CongNoService.GetCongNoHanMuc(KhachHang_Id);
            txtHanMucNo.Value = CongNo.HanMucNo;
            txtNoCuoiKy.Value = CongNo.NoCuoiKy;
            txtConDuocNo.Value = CongNo.ConDuocNo;
            txtNoVuotQua.Value = CongNo.DaVuotQua;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Opens the shared picker in customer mode and copies the chosen customer into the form.
        /// The order of the three loads matters: addresses are loaded first, so
        /// cboDiaChiGiaoHang.Text already holds the first address when departments are looked up by
        /// that text.
        /// </summary>
        private void cmdChonKH_Click(object sender, EventArgs e)
        {
            Frm_ChonDoiTuong F = new Frm_ChonDoiTuong();
            F.pLoaiDoiTuong = LoaiDoiTuong.KHACH_HANG;
            var result = F.ShowDialog();

            if (result == DialogResult.OK)
            {
                ViewKhachHang Model = (F.pReturnValue as ViewKhachHang);
                txtMaKH.Text = Model.MaKhachHang.Trim();
                txtMaKH.Tag = Model.Id;
                txtTenKH.Text = Model.TenKhachHang.Trim();
                txtEmailKH.Text = Model.Email;
                // Both phone numbers are shown joined by " - ". If the second is empty, the text
                // ends with "- ", for example "0901 - ".
                txtSDTKH.Text = string.Format("{0} - {1}", Model.DienThoai, Model.DienThoai2);
                LoadDiaChiKhachHang(Model.Id);
                LoadBoPhanKhachHang(cboDiaChiGiaoHang.Text);
                GetCongNoKhachHang(Model.Id);
            }
        }

        /// <summary>
        /// Clears the customer and reloads the address, department and debt data for an empty
        /// customer. With the Tag null, UpdateData cannot save until another customer is picked.
        /// </summary>
        private void cmdXoaKH_Click(object sender, EventArgs e)
        {
            txtMaKH.Text = "";
            txtMaKH.Tag = null;
            txtTenKH.Text = "";
            txtEmailKH.Text = "";
            txtSDTKH.Text = "";
            LoadDiaChiKhachHang(0);
            LoadBoPhanKhachHang("");
            GetCongNoKhachHang(0);
        }

        #endregion

        #region Load Form Data

        /// <summary>
        /// Looks up delivery departments by the address text, not by address id, and selects the
        /// first entry. When the lookup reports failure, the combo's data source and text are
        /// cleared.
        /// </summary>
        private void LoadBoPhanKhachHang(string DiaChi)
        {
            var BoPhan = _DoiTuongService.GetListBoPhanKhachHangGiaoHang(DiaChi);
            if (CheckResultIsSuccess(BoPhan))
            {
                cboBoPhanGiaoHang.DataSource = BoPhan.ObjectValue;
                cboBoPhanGiaoHang.ValueMember = "Id";
                cboBoPhanGiaoHang.DisplayMember = "TenBoPhan";
                cboBoPhanGiaoHang.SelectedIndex = 0;
            }
            else
            {
                cboBoPhanGiaoHang.DataSource = null;
                cboBoPhanGiaoHang.Text = "";
            }
        }

        /// <summary>
        /// Loads the customer's delivery addresses and selects the first one. Changing the
        /// selection may raise cboDiaChiGiaoHang_SelectedIndexChanged, which reloads the
        /// departments. When the lookup reports failure, the combo's data source and text are
        /// cleared.
        /// </summary>
        private void LoadDiaChiKhachHang(int KhachHangId)
        {
            var DiaChi = _DoiTuongService.GetListDiaChiKhachHangToGiaoHang(KhachHangId);
            if (CheckResultIsSuccess(DiaChi))
            {
                cboDiaChiGiaoHang.DataSource = DiaChi.ObjectValue;
                cboDiaChiGiaoHang.ValueMember = "Id";
                cboDiaChiGiaoHang.DisplayMember = "DiaChi";
                cboDiaChiGiaoHang.SelectedIndex = 0;
            }
            else
            {
                cboDiaChiGiaoHang.DataSource = null;
                cboDiaChiGiaoHang.Text = "";
            }
        }

        /// <summary>
        /// The edited column decides where the recalculation chain starts, and each step calls the
        /// next. Editing SoLuong recomputes area, goods amount, tax and line total. Editing
        /// TienThue by hand only recomputes ThanhTien. The totals are refreshed after an edit to
        /// any column.
        /// </summary>
        private void WList_AfterEdit(object sender, RowColEventArgs e)
        {
            string col = WList.Cols[e.Col].Name;
            if (col == "SoLuong" || col == "DonGia" || col == "TinhDonGiaTheoM2" || col == "KhoIn" || col == "ChieuDai")
            {
                Row row = WList.Rows[e.Row];
                TinhTienHang(row);
            }
            else if (col == "TyLeThue" || col == "TienHang")
            {
                Row row = WList.Rows[e.Row];
                TinhTienThue(row);
            }
            else if (col == "TienThue")
            {
                Row row = WList.Rows[e.Row];
                TinhThanhTien(row);
            }

            TinhTong();
        }

        /// <summary>
        /// Area is KhoIn × ChieuDai × SoLuong and is always written back, even for lines not priced
        /// by area. Example: KhoIn 1.2, ChieuDai 3, SoLuong 5 gives SoM2 18. With DonGia 50,000,
        /// area pricing gives 900,000 and unit pricing gives 250,000.
        /// </summary>
        private void TinhTienHang(Row row)
        {
            decimal SoM2 = decimal.Parse(row["KhoIn"].ToString()) * decimal.Parse(row["ChieuDai"].ToString()) * decimal.Parse(row["SoLuong"].ToString());
            decimal TienHang = decimal.Parse(row["SoLuong"].ToString()) * decimal.Parse(row["DonGia"].ToString());
            if (Convert.ToBoolean(row["TinhDonGiaTheoM2"]))
            {
                // Only the area-priced amount is rounded to whole units. Math.Round with no mode
                // rounds a midpoint to the even neighbour, so 2.5 becomes 2.
                TienHang = Math.Round(decimal.Parse(row["DonGia"].ToString()) * SoM2, 0); 
            }

            row["SoM2"] = SoM2;
            row["TienHang"] = TienHang;
            TinhTienThue(row);
        }

        /// <summary>
        /// Tax is the goods amount times the rate divided by 100, rounded to whole units. Example:
        /// 250,000 at 8 gives 20,000, then ThanhTien is recomputed.
        /// </summary>
        private void TinhTienThue(Row row)
        {
            decimal TienHang = decimal.Parse(row["TienHang"].ToString());
            decimal TyLeThue = decimal.Parse(row["TyLeThue"].ToString());
            decimal TienThue = Math.Round(TienHang * TyLeThue / 100, 0);
            row["TienThue"] = TienThue;
            TinhThanhTien(row);
        }

        /// <summary>
        /// The line total is the plain sum of goods and tax, with no further rounding.
        /// </summary>
        private void TinhThanhTien(Row row)
        {
            decimal TienHang = decimal.Parse(row["TienHang"].ToString());
            decimal TienThue = decimal.Parse(row["TienThue"].ToString());
            row["ThanhTien"] = TienHang + TienThue;
        }

        /// <summary>
        /// The money totals are rounded to whole units, while the area total keeps its decimals.
        /// These boxes are what UpdateData saves as the header amounts.
        /// </summary>
        private void TinhTong()
        {
            txtTongM2.Value = SumColGrid(WList, "SoM2");
            txtTongTienHang.Value = Math.Round(SumColGrid(WList, "TienHang"), 0);
            txtTongTienThue.Value = Math.Round(SumColGrid(WList, "TienThue"), 0);
            txtTongThanhTien.Value = Math.Round(SumColGrid(WList, "ThanhTien"), 0);

            TaoHangMucTongHop();
        }

        #endregion

        #region Print report

        /// <summary>
        /// Both print buttons share InPhieuDeNghi. The flag chooses the summary report over the
        /// delivery report.
        /// </summary>
        private void cmdInPhieuGiaoHang_Click(object sender, EventArgs e)
        {
            InPhieuDeNghi(false);
        }
        private void cmdInPhieuDeNghiTongHop_Click(object sender, EventArgs e)
        {
            InPhieuDeNghi(true);
        }
        /// <summary>
        /// Does nothing until the request has been saved. The report data is fetched again from the
        /// service by the saved id, so unsaved edits on screen do not appear in the printout.
        /// </summary>
        private void InPhieuDeNghi(bool isTongHop)
        {
            if (cFrm_Guid == Guid.Empty)
                return;

            var Result = _DeNghiService.GetDataPhieuDeNghi(cFrm_Guid, isTongHop);
            if (CheckResultIsSuccess(Result))
            {
                this.Cursor = Cursors.WaitCursor;

                PrintReport PrReport = new PrintReport();

                var nguoidung = new UserService().GetNguoiDungById(Session.currentNguoiDung.Id);
                // Whether unit prices appear in the print depends on the logged-in user's record,
                // with a null setting treated as false.
                bool InPDNCoDonGia = nguoidung.ObjectValue.InPDNCoDonGia ?? false;
                var Res = PrReport.PrintPhieuDeNghi<ViewReportPhieuDeNghi>(DeNghiModel.ChiNhanh_Id.Value, Result.ObjectValue, InPDNCoDonGia);
                if (!CheckResultIsSuccess(Res))
                {
                    // A failed print shows the service message, or a generic message when the
                    // description is empty. A failed data fetch above shows nothing.
                    ShowWarning(string.IsNullOrEmpty(Res.Description) ? "Có lỗi xảy ra!" : Res.Description);
                }

                this.Cursor = Cursors.Default;
            }
        }

        #endregion

        /// <summary>
        /// Opens the delivery-note form in add mode with this request as the only source. This is
        /// allowed only for a saved request whose branch passes CheckAllowChiNhanh.
        /// </summary>
        private void cmdChuyenHoaDon_Click(object sender, EventArgs e)
        {
            if (cFrm_Guid == Guid.Empty || DeNghiModel == null) return;

            // Kiểm tra chi nhánh đăng nhập hiện tại có = chi nhánh nhận yêu cầu hay ko?
            if (!CheckAllowChiNhanh(DeNghiModel.ChiNhanh_Id.Value))
                return;

            Frm_GiaoHang F = new Frm_GiaoHang();
            F.cFrm_GuidDH_List = new List<Guid> { cFrm_Guid };
            F.cFrm_Task = FormTask.ADD;
            F.ShowDialog();
        }

        private void cmdRefreshSoCT_Click(object sender, EventArgs e)
        {
            // Replaces the document number with a newly generated one from TaoSoChungTu.
            txtSoChungTu.Text = TaoSoChungTu();
        }

        /// <summary>
        /// Picks the design employee. Its id goes into the Tag that UpdateData reads, and a null
        /// Tag is saved as 0.
        /// </summary>
        private void cmdChonNVTK_Click(object sender, EventArgs e)
        {
            Frm_ChonDoiTuong F = new Frm_ChonDoiTuong();
            F.pLoaiDoiTuong = LoaiDoiTuong.NHAN_VIEN;
            var result = F.ShowDialog();

            if (result == DialogResult.OK)
            {
                ViewNhanVien Model = (F.pReturnValue as ViewNhanVien);
                txtMaNVTK.Text = Model.MaNhanVien.Trim();
                txtMaNVTK.Tag = Model.Id;
                txtTenNVTK.Text = Model.TenNhanVien.Trim();
            }
        }

        /// <summary>
        /// Picks the sales employee. This works the same way as the design-employee picker but
        /// fills the NVKD boxes.
        /// </summary>
        private void cmdChonNVKD_Click(object sender, EventArgs e)
        {
            Frm_ChonDoiTuong F = new Frm_ChonDoiTuong();
            F.pLoaiDoiTuong = LoaiDoiTuong.NHAN_VIEN;
            var result = F.ShowDialog();

            if (result == DialogResult.OK)
            {
                ViewNhanVien Model = (F.pReturnValue as ViewNhanVien);
                txtMaNVKD.Text = Model.MaNhanVien.Trim();
                txtMaNVKD.Tag = Model.Id;
                txtTenNVKD.Text = Model.TenNhanVien.Trim();
            }
        }

        /// <summary>
        /// After clearing, UpdateData stores 0 as the design employee id.
        /// </summary>
        private void cmdXoaNVTK_Click(object sender, EventArgs e)
        {
            txtMaNVTK.Text = "";
            txtMaNVTK.Tag = null;
            txtTenNVTK.Text = "";
        }

        /// <summary>
        /// After clearing, UpdateData stores 0 as the sales employee id.
        /// </summary>
        private void cmdXoaNVKD_Click(object sender, EventArgs e)
        {
            txtMaNVKD.Text = "";
            txtMaNVKD.Tag = null;
            txtTenNVKD.Text = "";
        }

        /// <summary>
        /// Each change of address reloads the departments for the new address text.
        /// </summary>
        private void cboDiaChiGiaoHang_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadBoPhanKhachHang(cboDiaChiGiaoHang.Text);
        }

        /// <summary>
        /// Rebuilds the menu each time it opens. Clearing first keeps entries from piling up, and
        /// an unsaved request leaves the menu empty.
        /// </summary>
        private void mnuPGHDaLap_DropDownOpening(object sender, EventArgs e)
        {
            mnuPGHDaLap.DropDownItems.Clear();

            if (cFrm_Guid == Guid.Empty) return;

            GiaoHangService Service = new GiaoHangService();
            var PGH = Service.GetListGiaoHangByDeNghi(cFrm_Guid);
            if (PGH.StatusCode == ServiceResponseStatusCode.Success && PGH.ObjectValue != null)
            {
                foreach (var item in PGH.ObjectValue)
                {
                    ToolStripMenuItem nsMenuItem = new ToolStripMenuItem();
                    // Each delivery note is listed by its number and date in dd/MM/yyyy format.
                    // Its view and print sub-items carry the note id in Tag for their click
                    // handlers.
                    nsMenuItem.Text = item.SoChungTu + " - " + item.NgayChungTu.Value.ToString("dd/MM/yyyy");
                    nsMenuItem.Tag = item.Id;

                    ToolStripMenuItem viewMenuItem = new ToolStripMenuItem();
                    viewMenuItem.Text = "Xem phiếu";
                    viewMenuItem.Tag = item.Id;
                    viewMenuItem.Click += new EventHandler(mnuViewPGHClickHandler);
                    ToolStripMenuItem printMenuItem = new ToolStripMenuItem();
                    printMenuItem.Text = "In phiếu";
                    printMenuItem.Tag = item.Id;
                    printMenuItem.Click += new EventHandler(mnuPrintPGHClickHandler);

                    nsMenuItem.DropDownItems.Add(viewMenuItem);
                    nsMenuItem.DropDownItems.Add(printMenuItem);

                    mnuPGHDaLap.DropDownItems.Add(nsMenuItem);
                }
            }

        }
    }
}
