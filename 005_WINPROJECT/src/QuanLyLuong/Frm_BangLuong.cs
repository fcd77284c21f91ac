/*
 * Part of a WinForms form that creates, views, edits, saves and deletes a payroll document
 * (BangLuong) with one grid row per employee. The form's mode lives in cFrm_Guid, cFrm_OldGuid,
 * cFrm_Task and BangLuongModel: an empty cFrm_Guid means an unsaved new document, so saving
 * inserts; otherwise saving updates. cFrm_OldGuid remembers the last shown document so that
 * cancelling can reload it through ShowData. Grid row i is read alongside dataSource[i - 1], and
 * the isLoaded flag keeps the date-change handler from recalculating rows while they are still
 * being filled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using C1.Win.C1FlexGrid;
using WIN_PROJECT.Common.Language;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Services;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Untils;
using WIN_PROJECT.Models.Enum;
using WIN_PROJECT.Document;
using WIN_PROJECT.Common.Sercuritys;

namespace WIN_PROJECT.QuanLyLuong
{
    public partial class Frm_BangLuong : BaseForm
    {
        #region Events
        /// <summary>
        /// Starts a new document. The current Guid is kept in cFrm_OldGuid first, so
        /// cmdUnSave_Click can go back to it. The header is then filled from the session user and
        /// from branch settings, with 26 as the default for the two day counts. One detail row is
        /// added per base-salary entry whose PhuCap + TongLuong is above 0, so an employee with 0
        /// and 0 is skipped. If no document number can be generated, the method stops early with
        /// the form half reset.
        /// </summary>
        private void cmdAdd_Click(System.Object sender, EventArgs e)
        {
            // Only a real Guid is saved, so pressing Add twice does not overwrite the document to
            // return to with Guid.Empty.
            if (cFrm_Guid != Guid.Empty)
                cFrm_OldGuid = cFrm_Guid;
            cFrm_Guid = Guid.Empty;
            BangLuongModel = null;

            ClearControls(panelInfo);
            dataSource.Clear();

            DisableControl = false;
            txtNgayChungTu.Value = DateTime.Now;
            // The number is generated here explicitly because cFrm_Task is only set to Add at the
            // end of this method, so the date change above does not reliably produce it.
            string so = TaoSoChungTu();
            if (so.Trim() == "")
            {
                ShowWarning("Có lỗi khi tạo mới số chứng từ, vui lòng kiểm tra lại hoặc liên hệ người quản trị");
                return;
            }
            // isLoaded stays false while rows are added, so that txtNgayChungTu_ValueChanged does
            // not recalculate half-built rows; it is set back to true at the end.
            isLoaded = false;
            txtSoChungTu.Text = so;

            txtMaNhanVien.Text = Session.currentNhanVien.MaDoiTuong.Trim();
            txtMaNhanVien.Tag = Session.currentNhanVien.Id;
            txtTenNhanVien.Text = Session.currentNhanVien.Ten.Trim();

            ServiceObjectRepsonse<ChiNhanh> res_chinhanh = new ClientService().GetChiNhanhById(currentChiNhanhId);
            ChiNhanh cn= res_chinhanh.ObjectValue;
            txtSoNgayCongTieuChuan.Value = cn.SoNgayCongTieuChuan ?? 26;
            txtSoNgayCongDatChuyenCan.Value = cn.SoNgayCongDatChuyenCan ?? 26;
            txtHeSoCongChuNhat.Value = cn.HeSoCongChuNhat ?? 0;
            // The hours per working day is always set to 7.5 for a new document, not read from the
            // branch.
            txtSoGioNgayCong.Value = 7.5M;
            txtTyLeBaoHiem_NhanVien.Value = cn.TyLeBaoHiem_NhanVien ?? 0;

            lblMaChiNhanh.Text = Session.currentChiNhanh.Ma;

            cmdRefreshSoCT.Enabled = true;

            txtSoChungTu.Focus();

            List<int> lstChiNhanh = new List<int>();
            lstChiNhanh.Add(currentChiNhanhId);
            ServiceObjectRepsonse<List<ViewLuongCoBan>> res = _QuanLyLuongService.GetListLuongCoBan(lstChiNhanh);
            // The base-salary list is requested only for the current branch, so only that branch's
            // employees are added.
            if (res.StatusCode == ServiceResponseStatusCode.Success && res.ObjectValue != null && res.ObjectValue.Any())
            {
                foreach(ViewLuongCoBan row in res.ObjectValue.Where(x=> (x.PhuCap+x.TongLuong)>0))
                {
                    ViewNhanVien nv = new ViewNhanVien();
                    nv.Id = row.Id;
                    nv.MaNhanVien = row.MaNhanVien;
                    nv.TenNhanVien = row.TenNhanVien;
                    ViewBangLuongChiTiet xitem = this.CreateNewDataSourceItem(nv);
                    dataSource.Add(xitem);
                }
                // Moves the grid selection to the last row, at column 6, after the rows are added.
                WList.Select(WList.Rows.Count - 1, 6);
                this.TinhTong();
            }
            isLoaded = true;
            cFrm_Task = FormTask.Add;
        }

        /// <summary>
        /// Switches to edit mode only when a document is loaded and CheckAllowChiNhanh accepts its
        /// branch. The current Guid is copied to cFrm_OldGuid so that cancelling reloads the stored
        /// version.
        /// </summary>
        private void cmdEdit_Click(System.Object sender, EventArgs e)
        {
            if (cFrm_Guid == Guid.Empty || BangLuongModel == null) return;
            if (!CheckAllowChiNhanh(BangLuongModel.ChiNhanh_Id.Value)) return;

            cFrm_OldGuid = cFrm_Guid;
            DisableControl = false;
            cFrm_Task = FormTask.Edit;
        }

        /// <summary>
        /// Checks run in a fixed order: number, creating employee, description, then rows. The
        /// first failure shows a warning, moves focus to that control and returns false, so only
        /// one message appears at a time.
        /// </summary>
        private bool CheckValid()
        {
            if (txtSoChungTu.Text.Trim() == "")
            {
                ShowWarning("Chưa nhập số chứng từ. Vui lòng kiểm tra lại.");
                txtSoChungTu.Focus();
                return false;
            }
            // The employee id is taken from the Tag, not the text, because CreateNewData parses
            // this Tag with int.Parse.
            if (txtMaNhanVien.Tag == null || txtMaNhanVien.Tag.ToString().Trim() == "")
            {
                ShowWarning("Chưa chọn nhân viên tạo đề nghị. Vui lòng kiểm tra lại.");
                txtMaNhanVien.Focus();
                return false;
            }
            if (txtDienGiai.Text.Trim() == "")
            {
                ShowWarning("Chưa nhập diễn giải. Vui lòng kiểm tra lại.");
                txtDienGiai.Focus();
                return false;
            }
            // A row count of 1 means the grid holds only row 0, which the row loops in this form
            // never read as data, so the document has no employees.
            if (WList.Rows.Count == 1)
            {
                ShowWarning("Chưa chọn nhân viên tính lương. Vui lòng kiểm tra lại.");
                cmdAddRow.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// An empty cFrm_Guid means the document was never stored, so it is inserted; otherwise it
        /// is updated. The form returns to read-only View mode only when the save succeeds, so a
        /// failed save leaves the user's edits in place.
        /// </summary>
        private void cmdSave_Click(System.Object sender, EventArgs e)
        {
            if (!CheckValid()) return;

            if (cFrm_Guid == Guid.Empty)
            {
                if (CreateNewData())
                {
                    DisableControl = true;
                    // The refresh-number button is disabled once an insert succeeds, because the
                    // stored document now owns its number.
                    cmdRefreshSoCT.Enabled = false;
                    cFrm_Task = FormTask.View;
                }
                else
                {
                    ShowWarning("Có lỗi! Không lưu được chứng từ. Vui lòng thử lại hoặc liên hệ người quản trị.");
                }
            }
            else
            {
                if (UpdateData())
                {
                    DisableControl = true;
                    cFrm_Task = FormTask.View;
                }
                else
                {
                    ShowWarning("Có lỗi! Không lưu được chứng từ. Vui lòng thử lại hoặc liên hệ người quản trị.");
                }
            }
        }

        /// <summary>
        /// Discards unsaved changes. If a document was shown before Add or Edit, it is reloaded
        /// from the service. Otherwise the form stays empty but still goes back to View mode.
        /// </summary>
        private void cmdUnSave_Click(System.Object sender, EventArgs e)
        {
            ClearControls(panelInfo);
            dataSource.Clear();
            if (cFrm_OldGuid != Guid.Empty)
            {
                cFrm_Guid = cFrm_OldGuid;
                ShowData(cFrm_Guid);
            }
            DisableControl = true;
            cFrm_Task = FormTask.View;
        }

        /// <summary>
        /// Asks for confirmation before calling the delete service. On failure, the service's own
        /// message is shown and the form is left as it was. On success, the form is emptied.
        /// </summary>
        private void cmdDel_Click(System.Object sender, EventArgs e)
        {
            if (cFrm_Guid == Guid.Empty || BangLuongModel == null) return;
            if (!CheckAllowChiNhanh(BangLuongModel.ChiNhanh_Id.Value)) return;

            cFrm_OldGuid = cFrm_Guid;
            if (!ShowConfirm(GetLanguage(LangConfigType.Delete))) return;

            ServiceResponse res = _QuanLyLuongService.DeleteBangLuong(BangLuongModel);
            if (!CheckResultIsSuccess(res))
            {
                ShowWarning(res.Description);
                return;
            }

            cFrm_Task = FormTask.View;
            Empty();
        }

        private void cmdRefresh_Click(System.Object sender, EventArgs e)
        {
            // Refreshing reruns the form's Load handler, not just ShowData.
            Frm_BangLuong_Load(sender, e);
        }

        private void cmdQuit_Click(System.Object sender, EventArgs e)
        {
            Dispose();
        }

        /// <summary>
        /// While a new, unsaved document is in Add mode, each date change regenerates the document
        /// number, since the number is derived through TaoSoChungTu. After loading is finished,
        /// every row is passed again through InitDataSourceItem_Tinh_ThuongDoanhSo and the totals
        /// are recomputed.
        /// </summary>
        private void txtNgayChungTu_ValueChanged(object sender, EventArgs e)
        {
            if(cFrm_Guid==Guid.Empty && cFrm_Task==FormTask.Add)
            {
                string so = TaoSoChungTu();
                if (so.Trim() == "")
                {
                    ShowWarning("Có lỗi khi tạo mới số chứng từ, vui lòng kiểm tra lại hoặc liên hệ người quản trị");
                    return;
                }
                txtSoChungTu.Text = so;
            }

            if (!isLoaded) return;
            // With 3 employee rows, Rows.Count is 4, so i runs from 1 to 3 and reads dataSource[0]
            // to dataSource[2].
            for (int i = 1; i <= WList.Rows.Count - 1; i++)
            {
                var item = dataSource[i - 1];
                InitDataSourceItem_Tinh_ThuongDoanhSo(item);
            }
            TinhTong();
        }


        #endregion

        /// <summary>
        /// Loads a stored document into the form: the header, the creating employee, the branch
        /// code and the detail rows, then the totals. It returns false for an empty Id or when the
        /// header is not found. Any exception, such as a missing nullable Id, is shown as a warning
        /// and also returns false.
        /// </summary>
        private bool ShowData(Guid Id)
        {
            try
            {
                if (Id == Guid.Empty) return false;

                ServiceObjectRepsonse<BangLuong> res = _QuanLyLuongService.GetBangLuongById(Id);
                if (!CheckResultIsSuccess(res))
                {
                    ShowWarning("Không tìm thấy chứng từ này!");
                    return false;
                }

                BangLuongModel = res.ObjectValue;

                var res_nhanvienlap = _DoiTuongService.GetNhanVienById(BangLuongModel.NhanVienLap_Id.Value);
                // The detail rows are fetched before any control changes, but they are added to
                // dataSource only after the header fields are set.
                var res_items = _QuanLyLuongService.GetListBangLuongChiTiet(Id);

                ClientService cs = new ClientService();
                var chinhanh = cs.GetChiNhanhById(BangLuongModel.ChiNhanh_Id.Value);
                lblMaChiNhanh.Text = chinhanh.ObjectValue.Ma;

                txtSoChungTu.Text = BangLuongModel.SoChungTu;
                txtNgayChungTu.Value = BangLuongModel.NgayChungTu.Value;
                txtDienGiai.Text = BangLuongModel.DienGiai;

                // A missing value on a stored document shows as 0 here, not as the branch default
                // of 26 used by cmdAdd_Click. Only the hours per day falls back to 7.5.
                txtSoNgayCongTieuChuan.Value = BangLuongModel.SoNgayCongTieuChuan ?? 0;
                txtSoNgayCongDatChuyenCan.Value = BangLuongModel.SoNgayCongDatChuyenCan ?? 0;
                txtHeSoCongChuNhat.Value = BangLuongModel.HeSoCongChuNhat ?? 0;
                txtSoGioNgayCong.Value = BangLuongModel.SoGioNgayCong ?? 7.5M;
                txtTyLeBaoHiem_NhanVien.Value = BangLuongModel.TyLeBaoHiem_NhanVien ?? 0;

                txtMaNhanVien.Text = res_nhanvienlap.ObjectValue.MaDoiTuong;
                txtMaNhanVien.Tag = res_nhanvienlap.ObjectValue.Id;
                txtTenNhanVien.Text = res_nhanvienlap.ObjectValue.Ten;
                
                dataSource.Clear();
                // If the detail request fails, the grid stays empty without a warning, while the
                // header is still shown.
                if (CheckResultIsSuccess(res_items))
                {
                    foreach (ViewBangLuongChiTiet item in res_items.ObjectValue)
                    {
                        dataSource.Add(item);
                    }
                }
                TinhTong();
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds the header and every child list in memory and sends them in one InsertBangLuong
        /// call. One new Guid serves as the header Id and as BangLuong_Id on every child, and each
        /// sub-item links to its detail row through item.Id. A blank or non-numeric grid cell makes
        /// decimal.Parse throw, which lands in the catch and returns false before anything is sent.
        /// </summary>
        private bool CreateNewData()
        {
            try
            {
                Guid id = Guid.NewGuid();
                BangLuongModel = new BangLuong()
                {
                    Id=id,
                    ChiNhanh_Id = currentChiNhanhId,
                    SoChungTu = TaoSoChungTu(),
                    NgayChungTu = txtNgayChungTu.Value,
                    NhanVienLap_Id = int.Parse(txtMaNhanVien.Tag.ToString()),
                    DienGiai = txtDienGiai.Text.Trim(),
                    SoNgayCongTieuChuan=txtSoNgayCongTieuChuan.Value,
                    SoNgayCongDatChuyenCan=txtSoNgayCongDatChuyenCan.Value,
                    HeSoCongChuNhat = txtHeSoCongChuNhat.Value,
                    SoGioNgayCong=txtSoGioNgayCong.Value,
                    TyLeBaoHiem_NhanVien=txtTyLeBaoHiem_NhanVien.Value,
                    NgayTao = DateTime.Now,
                    NgaySua = DateTime.Now,
                    NguoiTao_Id = currentNguoiDungId,
                    NguoiSua_Id = currentNguoiDungId,
                    TongThuNhap = txtTongThuNhap.Value != null ? Convert.ToDecimal(txtTongThuNhap.Value) : 0,
                    TongTamUng = txtTongTamUng.Value != null ? Convert.ToDecimal(txtTongTamUng.Value) : 0,
                    TongThucLinh = txtTongThucLinh.Value != null ? Convert.ToDecimal(txtTongThucLinh.Value) : 0,
                    TongDaChiLuong = txtTongDaChiLuong.Value != null ? Convert.ToDecimal(txtTongDaChiLuong.Value) : 0,
                };

                var itemsCT = new List<BangLuongChiTiet>();
                var itemsTamUng = new List<BangLuongChiTietTamUng>();
                var itemsPCTL = new List<BangLuongChiTietPhuCapTangLuong>();
                var itemsNKP = new List<BangLuongChiTietNghiKhongPhep>();
                // Grid cells give the detail values, while the sub-item lists are read from the
                // parallel dataSource item, so both must stay in the same order.
                for (int i = 1; i <= WList.Rows.Count - 1; i++)
                {
                    Row row = WList.Rows[i];
                    BangLuongChiTiet item = new BangLuongChiTiet()
                    {
                        Id = Guid.Parse(row["Id"].ToString()),
                        ChiNhanh_Id = BangLuongModel.ChiNhanh_Id,
                        NgayChungTu = txtNgayChungTu.Value,
                        BangLuong_Id = id,
                        NhanVien_Id = int.Parse(row["NhanVien_Id"].ToString()),
                        LuongCoBan = decimal.Parse(row["LuongCoBan"].ToString()),
                        PhuCap = decimal.Parse(row["PhuCap"].ToString()),
                        TongLuong = decimal.Parse(row["TongLuong"].ToString()),
                        DonGiaCong = decimal.Parse(row["DonGiaCong"].ToString()),
                        SoNgayNghi= decimal.Parse(row["SoNgayNghi"].ToString()),
                        SoNgayNghiCoPhep = decimal.Parse(row["SoNgayNghiCoPhep"].ToString()),
                        SoPhutVaoTreRaSom=  decimal.Parse(row["SoPhutVaoTreRaSom"].ToString()),
                        SoCongVaoTreRaSom= decimal.Parse(row["SoCongVaoTreRaSom"].ToString()),
                        NgayCong = decimal.Parse(row["NgayCong"].ToString()),
                        TienLuongThucTe = decimal.Parse(row["TienLuongThucTe"].ToString()),
                        CongChuNhat = decimal.Parse(row["CongChuNhat"].ToString()),
                        TienCongChuNhat = decimal.Parse(row["TienCongChuNhat"].ToString()),
                        TienChuyenCan = decimal.Parse(row["TienChuyenCan"].ToString()),
                        PhuCapTangLuong = decimal.Parse(row["PhuCapTangLuong"].ToString()),
                        GiamTru = decimal.Parse(row["GiamTru"].ToString()),
                        GhiChuGiamTru = row["GhiChuGiamTru"].ToString(),

                        TongThuNhap = decimal.Parse(row["TongThuNhap"].ToString()),
                        TamUng = decimal.Parse(row["TamUng"].ToString()),
                        TongDoanhSo= decimal.Parse(row["TongDoanhSo"].ToString()),
                        TyLeThuong = decimal.Parse(row["TyLeThuong"].ToString()),
                        ThuongDoanhSo = decimal.Parse(row["ThuongDoanhSo"].ToString()),
                        TienBaoHiem = decimal.Parse(row["TienBaoHiem"].ToString()),
                        TienBaoHiem_NhanVien = decimal.Parse(row["TienBaoHiem_NhanVien"].ToString()),
                        ThucLinh = decimal.Parse(row["ThucLinh"].ToString()),
                        DaChiLuong = decimal.Parse(row["DaChiLuong"].ToString()),
                    };
                    itemsCT.Add(item);
                    //Tamung
                    if (dataSource[i - 1].lstChiTietTamUng == null)
                        dataSource[i - 1].lstChiTietTamUng = new List<ViewBangLuongChiTietTamUng>();
                    foreach (var x in dataSource[i - 1].lstChiTietTamUng)
                    {
                        BangLuongChiTietTamUng item_tamung = new BangLuongChiTietTamUng()
                        {
                            Id=x.Id,
                            ChiNhanh_Id= BangLuongModel.ChiNhanh_Id,
                            BangLuong_Id = id,
                            BangLuongChiTiet_Id = item.Id,
                            ChungTuQuy_Id = x.ChungTuQuy_Id,
                            ChungTuQuyChiTiet_Id = x.ChungTuQuyChiTiet_Id,
                            NhanVien_Id = x.NhanVien_Id,
                            SoTien = x.SoTien,
                            DienGiai = x.DienGiai,
                        };
                        itemsTamUng.Add(item_tamung);
                    }
                    //PhuCapTangLuong
                    if (dataSource[i - 1].lstChiTietPhuCapTangLuong == null)
                        dataSource[i - 1].lstChiTietPhuCapTangLuong = new List<ViewBangLuongChiTietPhuCapTangLuong>();
                    foreach (var y in dataSource[i - 1].lstChiTietPhuCapTangLuong)
                    {
                        BangLuongChiTietPhuCapTangLuong item_pctl = new BangLuongChiTietPhuCapTangLuong()
                        {
                            Id=y.Id,
                            ChiNhanh_Id = BangLuongModel.ChiNhanh_Id,
                            BangLuong_Id = id,
                            BangLuongChiTiet_Id = item.Id,
                            PhuCapTangLuong_Id = y.PhuCapTangLuong_Id,
                            NhanVien_Id = y.NhanVien_Id,
                            LoaiPhuCap_Id = y.LoaiPhuCap,
                            SoTien = y.SoTien,
                            DienGiai = y.DienGiai,
                        };
                        itemsPCTL.Add(item_pctl);
                    }
                    //NghiKhongPhep
                    if (dataSource[i - 1].lstChiTietNghiKhongPhep == null)
                        dataSource[i - 1].lstChiTietNghiKhongPhep = new List<ViewBangLuongChiTietNghiKhongPhep>();
                    foreach (var z in dataSource[i - 1].lstChiTietNghiKhongPhep)
                    {
                        BangLuongChiTietNghiKhongPhep item_nkp = new BangLuongChiTietNghiKhongPhep()
                        {
                            Id=z.Id,
                            ChiNhanh_Id = BangLuongModel.ChiNhanh_Id,
                            BangLuong_Id = id,
                            BangLuongChiTiet_Id = item.Id,
                            NghiKhongPhep_Id = z.NghiKhongPhep_Id,
                            NhanVien_Id = z.NhanVien_Id,
                            SoNgayNghi = z.SoNgayNghi,
                            IsCoPhep=z.IsCoPhep,
                            GhiChu = z.GhiChu,
                        };
                        itemsNKP.Add(item_nkp);
                    }
                }

                // The header and all four lists are sent together. On failure, BangLuongModel
                // keeps the unsaved object and cFrm_Guid stays empty, so the next save tries an
                // insert again.
                ServiceObjectRepsonse<BangLuong> res = _QuanLyLuongService.InsertBangLuong(BangLuongModel, itemsCT, itemsTamUng, itemsPCTL, itemsNKP);
                if (!CheckResultIsSuccess(res))
                {
                    ShowWarning(res.Description);
                    return false;
                }
                // cFrm_Guid takes the Id returned by the service, so the next save goes through
                // UpdateData and not another insert.
                cFrm_Guid = res.ObjectValue.Id;
                DisableControl = true;
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
                return false;
            }
            return true;
        }
    }
}
