/*
 * Builds a delivery document (header plus line details) from the form's controls and the WList
 * grid, sends it to the delivery service to insert or update, and clears the form again. It also
 * handles picking and clearing a customer, which loads that customer's debt limits, delivery
 * addresses and departments. Grid edits recompute each line's money columns and the form totals.
 * The shared state is GiaoHangModel, cFrm_Guid and the grid rows. CreateNewData or a loaded record
 * must set GiaoHangModel before UpdateData or printing use it. Line recalculation runs goods
 * amount, then tax, then line total, then commission, then TinhTong.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Document;
using WIN_PROJECT.DoiTuongs;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Models.Enum;
using WIN_PROJECT.Untils;
using WIN_PROJECT.Services;

namespace WIN_PROJECT.KhoHang
{
    public partial class Frm_GiaoHang : BaseForm
    {
        /// <summary>
        /// Returns true only when the service reports success; the returned Id is then stored in
        /// cFrm_Guid. Any exception while reading controls or grid cells is caught and shown as a
        /// warning, and false is returned without calling the service.
        /// </summary>
        private bool CreateNewData()
        {
            try
            {
                #region Tạo mới dữ liệu

                // One Guid is generated up front so the header Id and every detail's GiaoHang_Id
                // match before anything is inserted.
                Guid value = Guid.NewGuid();
                GiaoHangModel = new GiaoHang()
                {
                    Id = value,
                    ChiNhanh_Id = currentChiNhanhId,
                    SoChungTu = txtSoChungTu.Text.Trim(),
                    NgayChungTu = txtNgayChungTu.Value,
                    SoNgayCongNo = (int)txtNgayCongNo.Value,
                    HanThanhToan = txtHanThanhToan.Value,
                    NhanVien_Id = int.Parse(txtMaNhanVien.Tag.ToString()),
                    KhachHang_Id = int.Parse(txtMaKH.Tag.ToString()),
                    NhanVienKinhDoanh_Id = txtMaNVKD.Tag == null ? 0 : int.Parse(txtMaNVKD.Tag.ToString()),
                    NhanVienThietKe_Id = txtMaNVTK.Tag == null ? 0 : int.Parse(txtMaNVTK.Tag.ToString()),
                    ThuHuongHoaHong_Id = txtMaTHHH.Tag == null ? 0 : int.Parse(txtMaTHHH.Tag.ToString()),
                    DienGiai = txtDienGiai.Text.Trim(),
                    NguoiDatHang = txtNguoiDat.Text.Trim(),
                    XuatHoaDon = chkXuatHoaDon.Checked,
                    ThongTinXuatHoaDon = txtThongTinXHD.Text.Trim(),
                    DiaChiGiaoHang = cboDiaChiGiaoHang.Text.Trim(),
                    BoPhanGiaoHang = cboBoPhanGiaoHang.Text.Trim(),
                    ThoiGianGiaoHang = txtThoiGianGH.Text.Trim(),
                    DaThanhToan = 0,
                    DaTraHang = 0,
                    TienHang = txtTongTienHang.Value!=null?Convert.ToDecimal(txtTongTienHang.Value):0,
                    TyLeThue = string.IsNullOrEmpty(cboTyLeThue.Text) ? 0 : int.Parse(cboTyLeThue.Text),
                    TienThue = txtTongTienThue.Value!=null?Convert.ToDecimal(txtTongTienThue.Value):0,
                    ThanhTien = txtTongThanhTien.Value!=null?Convert.ToDecimal(txtTongThanhTien.Value):0,
                    TienHoaHong = txtTongTienHoaHong.Value!=null?Convert.ToDecimal(txtTongTienHoaHong.Value):0,
                    IsDaGiaoHang = false,
                    NguoiXacNhanDaGiaoHang = 0,
                    ThoiGianXacNhanGiaoHang = null,
                    NgayTao = DateTime.Now,
                    NgaySua = DateTime.Now,
                    NguoiTao_Id = currentNguoiDungId,
                    NguoiSua_Id = currentNguoiDungId
                };
                #endregion

                #region Tạo mới chi tiết

                List<GiaoHangChiTiet> ctDataSource = new List<GiaoHangChiTiet>();

                // Reads rows 1 through Rows.Count - 1 and skips row 0; with Rows.Count = 4 it
                // reads rows 1, 2 and 3. A grid with only row 0 yields an empty detail list.
                for (int i = 1; i <= WList.Rows.Count - 1; i++)
                {
                    Row row = WList.Rows[i];
                    // Every cell read here must be non-null and parseable. A null cell fails on
                    // ToString, and a non-Guid Id, DeNghi_Id or DeNghiChiTiet_Id fails Guid.Parse.
                    // Either failure aborts the whole save. decimal.Parse uses the current
                    // culture's number format.
                    GiaoHangChiTiet NewData = new GiaoHangChiTiet()
                    {
                        Id = Guid.Parse(row["Id"].ToString()),
                        ChiNhanh_Id = GiaoHangModel.ChiNhanh_Id,
                        NgayThang = txtNgayChungTu.Value,
                        GiaoHang_Id = value,
                        ChatLieu_Id = int.Parse(row["ChatLieu_Id"].ToString()),
                        KhoIn = decimal.Parse(row["KhoIn"].ToString()),
                        ChieuDai = decimal.Parse(row["ChieuDai"].ToString()),
                        TinhDonGiaTheoM2 = Convert.ToBoolean(row["TinhDonGiaTheoM2"]),
                        SoM2 = decimal.Parse(row["SoM2"].ToString()),
                        SoLuong = decimal.Parse(row["SoLuong"].ToString()),
                        SoLuongDaTraLai = decimal.Parse(row["SoLuongDaTraLai"].ToString()),
                        DonGia = decimal.Parse(row["DonGia"].ToString()),
                        TienHang = decimal.Parse(row["TienHang"].ToString()),
                        TyLeThue = decimal.Parse(row["TyLeThue"].ToString()),
                        TienThue = decimal.Parse(row["TienThue"].ToString()),
                        ThanhTien = decimal.Parse(row["ThanhTien"].ToString()),                       
                        TyLeHoaHong = decimal.Parse(row["TyLeHoaHong"].ToString()),
                        TienHoaHong = decimal.Parse(row["TienHoaHong"].ToString()),
                        DeNghi_Id = Guid.Parse(row["DeNghi_Id"].ToString()),
                        DeNghiChiTiet_Id = Guid.Parse(row["DeNghiChiTiet_Id"].ToString()),
                        GhiChu = row["Ghichu"].ToString(),
                        NoiDungIn = row["NoiDungIn"].ToString(),
                        GiaCong = row["GiaCong"].ToString(),
                    };
                    ctDataSource.Add(NewData);
                }
                #endregion

                // Header and details go to the service in one call.
                ServiceObjectRepsonse<GiaoHang> response = _GiaoHangService.InsertGiaoHang(GiaoHangModel, ctDataSource);
                if (!CheckResultIsSuccess(response))
                {
                    ShowWarning(response.Description);
                    return false;
                }

                // cFrm_Guid is what InPhieuGiaoHang checks, so printing is possible only after
                // this assignment.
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

        /// <summary>
        /// Updates the already-loaded GiaoHangModel in place, so GiaoHangModel must not be null.
        /// Id, ChiNhanh_Id, creation stamps, DaThanhToan, DaTraHang and the delivery-confirmation
        /// fields are left as they were. The full detail list is rebuilt from the grid and sent
        /// with the header, and the result is handled the same way as in CreateNewData.
        /// </summary>
        private bool UpdateData()
        {
            try
            {
                #region Cập nhật

                // Fields are written straight into GiaoHangModel one by one. If a later parse
                // throws, the earlier fields stay changed in memory, but nothing is sent to the
                // service.
                GiaoHangModel.SoChungTu = txtSoChungTu.Text.Trim();
                GiaoHangModel.NgayChungTu = txtNgayChungTu.Value;
                GiaoHangModel.SoNgayCongNo = (int)txtNgayCongNo.Value;
                GiaoHangModel.HanThanhToan = txtHanThanhToan.Value;
                GiaoHangModel.NhanVien_Id = int.Parse(txtMaNhanVien.Tag.ToString());
                GiaoHangModel.KhachHang_Id = int.Parse(txtMaKH.Tag.ToString());
                GiaoHangModel.NhanVienKinhDoanh_Id = txtMaNVKD.Tag == null ? 0 : int.Parse(txtMaNVKD.Tag.ToString());
                GiaoHangModel.NhanVienThietKe_Id = txtMaNVTK.Tag == null ? 0 : int.Parse(txtMaNVTK.Tag.ToString());
                GiaoHangModel.ThuHuongHoaHong_Id = txtMaTHHH.Tag == null ? 0 : int.Parse(txtMaTHHH.Tag.ToString());
                GiaoHangModel.DienGiai = txtDienGiai.Text.Trim();
                GiaoHangModel.NguoiDatHang = txtNguoiDat.Text.Trim();
                GiaoHangModel.XuatHoaDon = chkXuatHoaDon.Checked;
                GiaoHangModel.ThongTinXuatHoaDon = txtThongTinXHD.Text.Trim();
                GiaoHangModel.DiaChiGiaoHang = cboDiaChiGiaoHang.Text.Trim();
                GiaoHangModel.BoPhanGiaoHang = cboBoPhanGiaoHang.Text.Trim();
                GiaoHangModel.ThoiGianGiaoHang = txtThoiGianGH.Text.Trim();
                GiaoHangModel.TienHang = txtTongTienHang.Value != null ? Convert.ToDecimal(txtTongTienHang.Value) : 0;
                GiaoHangModel.TyLeThue = string.IsNullOrEmpty(cboTyLeThue.Text) ? 0 : int.Parse(cboTyLeThue.Text);
                GiaoHangModel.TienThue = txtTongTienThue.Value != null ? Convert.ToDecimal(txtTongTienThue.Value) : 0;
                GiaoHangModel.ThanhTien = txtTongThanhTien.Value != null ? Convert.ToDecimal(txtTongThanhTien.Value) : 0;
                GiaoHangModel.TienHoaHong = txtTongTienHoaHong.Value != null ? Convert.ToDecimal(txtTongTienHoaHong.Value) : 0;

                // Only the modification stamp and user change; NgayTao and NguoiTao_Id keep their
                // original values.
                GiaoHangModel.NgaySua = DateTime.Now;
                GiaoHangModel.NguoiSua_Id = currentNguoiDungId;

                #endregion

                #region Tạo mới chi tiết

                List<GiaoHangChiTiet> ctDataSource = new List<GiaoHangChiTiet>();

                // Uses the same row range and cell rules as CreateNewData; details are linked
                // through the existing GiaoHangModel.Id.
                for (int i = 1; i <= WList.Rows.Count - 1; i++)
                {
                    Row row = WList.Rows[i];
                    GiaoHangChiTiet NewData = new GiaoHangChiTiet()
                    {
                        Id = Guid.Parse(row["Id"].ToString()),
                        ChiNhanh_Id = GiaoHangModel.ChiNhanh_Id,
                        NgayThang = txtNgayChungTu.Value,
                        GiaoHang_Id = GiaoHangModel.Id,
                        ChatLieu_Id = int.Parse(row["ChatLieu_Id"].ToString()),
                        KhoIn = decimal.Parse(row["KhoIn"].ToString()),
                        ChieuDai = decimal.Parse(row["ChieuDai"].ToString()),
                        TinhDonGiaTheoM2 = Convert.ToBoolean(row["TinhDonGiaTheoM2"]),
                        SoM2 = decimal.Parse(row["SoM2"].ToString()),
                        SoLuong = decimal.Parse(row["SoLuong"].ToString()),
                        SoLuongDaTraLai = decimal.Parse(row["SoLuongDaTraLai"].ToString()),
                        DonGia = decimal.Parse(row["DonGia"].ToString()),
                        TienHang = decimal.Parse(row["TienHang"].ToString()),
                        TyLeThue = decimal.Parse(row["TyLeThue"].ToString()),
                        TienThue = decimal.Parse(row["TienThue"].ToString()),
                        ThanhTien = decimal.Parse(row["ThanhTien"].ToString()),
                        TyLeHoaHong = decimal.Parse(row["TyLeHoaHong"].ToString()),
                        TienHoaHong = decimal.Parse(row["TienHoaHong"].ToString()),
                        DeNghi_Id = Guid.Parse(row["DeNghi_Id"].ToString()),
                        DeNghiChiTiet_Id = Guid.Parse(row["DeNghiChiTiet_Id"].ToString()),
                        GhiChu = row["Ghichu"].ToString(),
                        NoiDungIn = row["NoiDungIn"].ToString(),
                        GiaCong = row["GiaCong"].ToString()
                    };

                    ctDataSource.Add(NewData);
                }

                #endregion

                // The service receives the whole current detail list, not only the changed rows.
                ServiceObjectRepsonse<GiaoHang> response = _GiaoHangService.UpdateGiaoHang(GiaoHangModel, ctDataSource);
                if (!CheckResultIsSuccess(response))
                {
                    ShowWarning(response.Description);
                    return false;
                }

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

        /// <summary>
        /// Resets the header controls, customer fields, grid data and totals to a blank document
        /// and clears both document Guids. Only the listed controls are reset; txtMaNhanVien's
        /// neighbours txtMaNVKD, txtMaNVTK, txtMaTHHH, cboBoPhanGiaoHang and txtThoiGianGH are not
        /// touched here.
        /// </summary>
        private void Empty()
        {
            cFrm_Guid = Guid.Empty;
            cFrm_OldGuid = Guid.Empty;
            cFrm_Task = FormTask.View; //Chặn không cho sửa khi vừa xóa xong

            txtSoChungTu.Text = "";
            txtNgayChungTu.Value = DateTime.Now;
            cboDiaChiGiaoHang.SelectedIndex = -1;
            txtDienGiai.Text = "";
            txtNguoiDat.Text = "";
            chkXuatHoaDon.Checked = false;
            txtThongTinXHD.Text = "";

            lblTinhTrangGiaoHang.Text = "..........";
            lblTinhTrangXHD.Text = "..........";

            txtMaNhanVien.Text = "";
            txtMaNhanVien.Tag = null;
            txtTenNhanVien.Text = "";

            txtMaKH.Text = "";
            txtMaKH.Tag = null;
            txtTenKH.Text = "";

            txtEmailKH.Text = "";
            txtSDTKH.Text = "";

            lblMaChiNhanh.Text = "";

            // Clearing dataSource empties the lines; the totals are zeroed explicitly below rather
            // than through TinhTong.
            dataSource.Clear();

            // Setting the tax combo to "0" means a later save parses a rate of 0 instead of
            // hitting an empty string.
            cboTyLeThue.Text = "0";
            txtTongDaThanhToan.Value = 0;
            txtTongDaTraHang.Value = 0;
            txtTongConNo.Value = 0;
            txtTongTienHang.Value = 0;
            txtTongTienThue.Value = 0;
            txtTongThanhTien.Value = 0;
            txtTongTienHoaHong.Value = 0;
            // Customer Id 0 is passed to reload the four debt boxes with whatever the service
            // returns for no customer.
            GetCongNoKhachHang(0);
        }

        /// <summary>
        /// Fills the credit-limit, closing-debt, remaining-allowance and exceeded-amount boxes from
        /// CongNoService. No null check is made on the result, and nothing here catches a failure.
        /// </summary>
        public void GetCongNoKhachHang(int KhachHang_Id)
        {
            ViewCongNoHanMuc Data = new CongNoService().GetCongNoHanMuc(KhachHang_Id);

            txtHanMucNo.Value = Data.HanMucNo;
            txtNoCuoiKy.Value = Data.NoCuoiKy;
            txtConDuocNo.Value = Data.ConDuocNo;
            txtNoVuotQua.Value = Data.DaVuotQua;
        }

        /// <summary>
        /// Opens the picker limited to customers and acts only when it returns OK.
        /// </summary>
        private void cmdChonKH_Click(object sender, EventArgs e)
        {
            Frm_ChonDoiTuong frm = new Frm_ChonDoiTuong();
            frm.pLoaiDoiTuong = LoaiDoiTuong.KhachHang;
            DialogResult dlr = frm.ShowDialog();
            if (dlr == DialogResult.OK)
            {
                // The 'as' cast gives null if pReturnValue is not a ViewKhachHang, and the next
                // line would then throw.
                ViewKhachHang KhachHang = frm.pReturnValue as ViewKhachHang;

                txtMaKH.Text = KhachHang.MaKhachHang.Trim();
                txtMaKH.Tag = KhachHang.Id;
                txtTenKH.Text = KhachHang.TenKhachHang.Trim();
                // The order matters: LoadDiaChiKhachHang selects the first address, and
                // LoadBoPhanKhachHang then reads cboDiaChiGiaoHang.Text to find departments for
                // that address.
                LoadDiaChiKhachHang(KhachHang.Id);
                LoadBoPhanKhachHang(cboDiaChiGiaoHang.Text);
                GetCongNoKhachHang(KhachHang.Id);

                DoiTuongService DtService = new DoiTuongService();
                var khachhang = DtService.GetKhachHangById(KhachHang.Id);
                txtNgayCongNo.Value = khachhang.ObjectValue.SoNgayCongNo ?? 0; //Tính hạn thanh toán
                // The value-changed handler is called directly with null sender and arguments, so
                // it must not rely on them.
                txtNgayCongNo_ValueChanged(null, null);

                txtEmailKH.Text = KhachHang.Email;
                // The two phone numbers are joined as "A - B". When the second is empty the text
                // ends with " - ".
                txtSDTKH.Text = string.Format("{0} - {1}", KhachHang.DienThoai, KhachHang.DienThoai2);
            }
        }

        /// <summary>
        /// Clearing the customer asks the services for customer 0 and an empty address, so the
        /// combos end up either bound to whatever those calls return or blanked.
        /// </summary>
        private void cmdXoaKH_Click(object sender, EventArgs e)
        {
            txtMaKH.Text = "";
            txtMaKH.Tag = null;
            txtTenKH.Text = "";
            LoadDiaChiKhachHang(0);
            LoadBoPhanKhachHang("");
            GetCongNoKhachHang(0);
            txtEmailKH.Text = "";
            txtSDTKH.Text = "";
        }

        /// <summary>
        /// On success the list is bound with Id as value and DiaChi as display, and the first
        /// address is selected. Setting SelectedIndex to 0 on an empty bound list throws
        /// ArgumentOutOfRangeException from ComboBox.
        /// </summary>
        void LoadDiaChiKhachHang(int KhachHangId)
        {
            ServiceObjectRepsonse<List<ViewDiaChiKhachHang>> response = _DoiTuongService.GetListDiaChiKhachHangToGiaoHang(KhachHangId);

            if (CheckResultIsSuccess(response))
            {
                cboDiaChiGiaoHang.DataSource = response.ObjectValue;
                cboDiaChiGiaoHang.ValueMember = "Id";
                cboDiaChiGiaoHang.DisplayMember = "DiaChi";
                cboDiaChiGiaoHang.SelectedIndex = 0;
            }
            else
            {
                // On failure the combo is unbound and its text blanked, so a save stores an empty
                // delivery address.
                cboDiaChiGiaoHang.DataSource = null;
                cboDiaChiGiaoHang.Text = "";
            }
        }

        /// <summary>
        /// Departments are looked up by the address text, not by an address Id. The binding and
        /// failure handling mirror LoadDiaChiKhachHang, including the first-item selection.
        /// </summary>
        private void LoadBoPhanKhachHang(string DiaChi)
        {
            ServiceObjectRepsonse<List<ViewBoPhanKhachHang>> response = _DoiTuongService.GetListBoPhanKhachHangGiaoHang(DiaChi);
            if (CheckResultIsSuccess(response))
            {
                cboBoPhanGiaoHang.DataSource = response.ObjectValue;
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
        /// Chooses how much of the line to recompute from the edited column's name. TinhTong runs
        /// after every edit, even for columns that need no line recalculation.
        /// </summary>
        private void WList_AfterEdit(object sender, RowColEventArgs e)
        {
            string ColName = WList.Cols[e.Col].Name;
            // Editing quantity, price, the per-m2 flag, width, length, discount rate or tax rate
            // reruns the full chain from TinhTienHang.
            if (ColName == "SoLuong" || ColName == "DonGia" ||
                ColName == "TinhDonGiaTheoM2" || ColName == "KhoIn" || ColName == "ChieuDai"||
                ColName == "TyLeChietKhau" || ColName == "TyLeThue")
            {
                Row row = WList.Rows[e.Row];
                TinhTienHang(row);
            }
            else if (ColName == "TyLeHoaHong")
            {
                Row row = WList.Rows[e.Row];
                TinhTienHoaHong(row);
            }
            else if (ColName == "TyLeThue" || ColName == "TienHang")
            {
                Row row = WList.Rows[e.Row];
                TinhTienThue(row);
                TinhTienHoaHong(row);
            }
            else if (ColName == "TienThue")
            {
                Row row = WList.Rows[e.Row];
                TinhThanhTien(row);
                TinhTienHoaHong(row);
            }
            TinhTong();
        }

        /// <summary>
        /// Area is width times length times quantity, e.g. 1.2 × 3 × 2 = 7.2. The goods amount is
        /// quantity times price and is not rounded. When TinhDonGiaTheoM2 is true it becomes price
        /// times area rounded to whole units, e.g. 50000 × 7.2 = 360000. The result then flows
        /// through the tax and commission steps.
        /// </summary>
        private void TinhTienHang(Row row)
        {
            decimal SoM2 = decimal.Parse(row["KhoIn"].ToString()) * decimal.Parse(row["ChieuDai"].ToString()) * decimal.Parse(row["SoLuong"].ToString());
            decimal TienHang = decimal.Parse(row["SoLuong"].ToString()) * decimal.Parse(row["DonGia"].ToString());

            if (Convert.ToBoolean(row["TinhDonGiaTheoM2"]))
            {
                // Math.Round with no mode rounds halves to even, so 2.5 becomes 2 and 3.5 becomes
                // 4.
                TienHang = Math.Round(decimal.Parse(row["DonGia"].ToString()) * SoM2, 0);
            }

            decimal ThanhTienHieuChuan = TienHang;
            row["SoM2"] = SoM2;
            row["TienHang"] = ThanhTienHieuChuan;
            TinhTienThue(row);
            TinhTienHoaHong(row);
        }

        /// <summary>
        /// Tax is TienHang × TyLeThue / 100, rounded to whole units: 360000 at 10 gives 36000. The
        /// line total is then recomputed from it.
        /// </summary>
        private void TinhTienThue(Row row)
        {
            decimal TienHang = decimal.Parse(row["TienHang"].ToString());
            decimal TyLeThue = decimal.Parse(row["TyLeThue"].ToString());
            decimal TienThue = Math.Round((TienHang * TyLeThue / 100), 0);
            row["TienThue"] = TienThue;
            TinhThanhTien(row);
        }

        /// <summary>
        /// Line total is goods plus tax with no further rounding: 360000 + 36000 = 396000.
        /// </summary>
        private void TinhThanhTien(Row row)
        {
            decimal TienHang = decimal.Parse(row["TienHang"].ToString());
            decimal TienThue = decimal.Parse(row["TienThue"].ToString());
            row["ThanhTien"] = TienHang + TienThue;
        }

        /// <summary>
        /// Commission is taken on the tax-inclusive line total, so it must run after TinhThanhTien:
        /// 396000 at 5 gives 19800.
        /// </summary>
        private void TinhTienHoaHong(Row row)
        {
            decimal TyLe = decimal.Parse(row["TyLeHoaHong"].ToString());
            decimal ThanhTien = decimal.Parse(row["ThanhTien"].ToString());
            decimal TienHoaHong = Math.Round((ThanhTien * TyLe / 100), 0);
            row["TienHoaHong"] = TienHoaHong;
        }

        /// <summary>
        /// Each total is the rounded column sum over the grid.
        /// </summary>
        void TinhTong()
        {
            txtTongTienHang.Value = Math.Round(SumColGrid(WList, "TienHang"), 0);
            txtTongTienThue.Value = Math.Round(SumColGrid(WList, "TienThue"), 0);
            txtTongThanhTien.Value = Math.Round(SumColGrid(WList, "ThanhTien"), 0);
            txtTongTienHoaHong.Value = Math.Round(SumColGrid(WList, "TienHoaHong"), 0);
            // Outstanding debt is total minus paid minus returned: 396000 - 100000 - 0 = 296000.
            txtTongConNo.Value = (decimal)txtTongThanhTien.Value - (decimal)txtTongDaThanhToan.Value - (decimal)txtTongDaTraHang.Value;
        }

        private void cmdInPhieuGiaoHang_Click(object sender, EventArgs e)
        {
            InPhieuGiaoHang(false);
        }
        private void cmdInPhieuXuatKhoTH_Click(object sender, EventArgs e)
        {
            InPhieuGiaoHang(true);
        }

        /// <summary>
        /// Does nothing until the document has been saved and cFrm_Guid is set. isTongHop is false
        /// for the delivery slip and true for the summary warehouse slip. If fetching the data
        /// fails, this method shows no warning.
        /// </summary>
        void InPhieuGiaoHang(bool isTongHop)
        {
            if (cFrm_Guid == Guid.Empty) return;
            var datarp = _GiaoHangService.GetDataPhieuGiaoHang(cFrm_Guid, isTongHop);
            if (CheckResultIsSuccess(datarp))
            {
                this.Cursor = Cursors.WaitCursor;
                BaoCao.PrintReport pRp = new BaoCao.PrintReport();

                // The branch comes from GiaoHangModel.ChiNhanh_Id, and .Value throws if that
                // nullable branch Id is null.
                var response = pRp.PrintPhieuGiaoHang(GiaoHangModel.ChiNhanh_Id.Value, datarp.ObjectValue, true);
                if (!CheckResultIsSuccess(response))
                {
                    // Shows a generic error text when the service gives no description.
                    ShowWarning(string.IsNullOrEmpty(response.Description) ? "Có lỗi xảy ra!" : response.Description);
                }
                this.Cursor = Cursors.Default;
            }
        }
    }
}
