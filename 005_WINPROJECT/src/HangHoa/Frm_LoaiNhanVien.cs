using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using WIN_PROJECT.Common.Language;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Document;
using WIN_PROJECT.Common.List;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Services;

namespace WIN_PROJECT.HangHoa
{
    public partial class Frm_LoaiNhanVien : WIN_PROJECT.Untils.BaseForm
    {
        /// <summary>
        /// Tạo đối tượng truy vấn thông tin trên DB server
        /// </summary>
        private LookupService _LookupService;
        private ClientService _ClientService;
        /// <summary>
        /// Tạo đối tượng chưa thông tin về đối tượng
        /// </summary>
        private LoaiNhanVien LoaiNhanVienModel;
        /// <summary>
        /// Kích hoạt, xử lý sự kiện điều khiển trưởng dữ liệu, textbox...
        /// </summary>
        private bool _EnableControl;
        /// <summary>
        /// This function code is used when the caller has not set cFrm_MaChucNang.
        /// </summary>
        private readonly string cFrm_BaseMaChucNang = "LOAI_NHAN_VIEN";
        /// <summary>
        /// Toàn bộ danh sách *=> Đổ vào control tìm kiếm
        /// </summary>
        private BindingList<ViewLoaiNhanVien> dataSource = new SortableBindingList<ViewLoaiNhanVien>();

        public Frm_LoaiNhanVien()
        {
            InitializeComponent();
            // The form's KeyDown sees keys before the focused control does, so shortcuts work from
            // any field.
            KeyPreview = true;
            this._LookupService = new LookupService();
            this._ClientService = new ClientService();
        }

        /// <summary>
        /// Load danh sách loại nhân viên
        /// </summary>
        private void Frm_LoaiNhanVien_Load(object sender, EventArgs e)
        {
            //Gan quyen cho form
            cFrm_MaChucNang = (!string.IsNullOrEmpty(cFrm_MaChucNang) ? cFrm_MaChucNang : cFrm_BaseMaChucNang);
            // Permissions must be loaded before EnableControl is set, because its setter reads
            // isThem, isSua, isXoa and isXuatExcel.
            GetQuyenNguoiDung();

            if (!isXem)
            {
                ShowWarning(GetLanguage(LangConfigType.FramePermissionAlert));
                // Without view permission the form is disposed before it is shown. The return
                // stops the grid from loading.
                this.Dispose();
                return;
            }

            this.EnableControl = true;
            WList.AllowEditing = false;
            this.ClearControls(panelDetails);
            this.GetListLoaiNhanVien();
        }

        #region __Control State__
        /// <summary>
        /// Mỗi lần get/set giá trị EnableControl -> Xử lý các sự kiện trên control. Vd: Thêm/Sửa ... bị
        /// ẩn hiện cùng 1 lúc - nếu có quyền
        /// </summary>
        private bool EnableControl
        {
            get { return _EnableControl; }
            set
            {
                // true means browse mode and false means edit mode. Save and cancel are only
                // available in edit mode. Add, edit, delete and export also need the matching
                // permission.
                _EnableControl = value;

                //Các nút
                cmdAdd.Enabled = value && isThem;
                cmdEdit.Enabled = value && isSua;
                cmdDel.Enabled = value && isXoa;
                cmdRefresh.Enabled = value;
                cmdPrint.Enabled = value;
                cmdExportExcel.Enabled = value && isXuatExcel;
                cmdQuit.Enabled = value;
                cmdSave.Enabled = !value;
                cmdUnSave.Enabled = !value;

                //Lưới
                WList.Enabled = value;

                //Các control nhập liệu
                txtTen.ReadOnly = value;
                // The name box is made read-only, while the numeric boxes are disabled.
                txtDonGiaTangCa.Enabled = !value;
                txtDonGiaTangCa2.Enabled = !value;
                txtDonGiaTangCa3.Enabled = !value;
                txtDonGiaDiTre.Enabled = !value;
                txtDonGiaTangCaChuNhat.Enabled = !value;
                txtHoTroTienAn.Enabled = !value;
                txtTienChuyenCan.Enabled = !value;
            }
        }
        #endregion

        /// <summary>
        /// Thoát
        /// </summary>
        private void cmdQuit_Click(object sender, EventArgs e)
        {
            this.Dispose();
        }

        /// <summary>
        /// Làm mới
        /// </summary>
        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            GetListLoaiNhanVien();
        }

        /// <summary>
        /// In
        /// </summary>
        private void cmdPrint_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Xuất ra file excel
        /// </summary>
        private void cmdExportExcel_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Thêm mới một danh mục loại nhân viên
        /// </summary>
        private void cmdAdd_Click(object sender, EventArgs e)
        {
            // Keep the record that was on screen so cancel can show it again. The old value is
            // only overwritten when a record is actually selected.
            if (cFrm_Id != 0) cFrm_OldId = cFrm_Id;
            // Id 0 is what makes cmdSave_Click insert instead of update.
            cFrm_Id = 0;

            LoaiNhanVienModel = null;
            ClearControls(panelDetails);

            EnableControl = false;
            txtTen.Focus();
        }

        /// <summary>
        /// Cập nhật thông tin danh mục loại nhân viên
        /// </summary>
        private void cmdEdit_Click(object sender, EventArgs e)
        {
            // Edit needs a selected record. With none, the form stays in browse mode.
            if (cFrm_Id == 0) return;
            cFrm_OldId = cFrm_Id;
            EnableControl = false;
        }

        /// <summary>
        /// Lưu thay đổi
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            // Id 0 means a new record.
            if (cFrm_Id == 0)
                CreateNewData();
            else
                UpdateData();
        }

        /// <summary>
        /// Đặt lại thông tin
        /// </summary>
        private void cmdUnSave_Click(object sender, EventArgs e)
        {
            ClearControls(panelDetails);

            // Cancel shows the remembered record again from the server. If there is none, the
            // fields stay blank.
            if (cFrm_OldId != 0) ShowData(cFrm_OldId);
            EnableControl = true;
        }

        /// <summary>
        /// Xóa một loại nhân viên
        /// </summary>
        private void cmdDel_Click(object sender, EventArgs e)
        {
            if (cFrm_Id == 0) return;
            cFrm_OldId = cFrm_Id;

            if (!ShowConfirm(GetLanguage(LangConfigType.DeleteConfirm))) return;

            // This relies on LoaiNhanVienModel having been loaded by ShowData for the current
            // cFrm_Id.
            ServiceResponse msresult = _LookupService.DeleteLoaiNhanVien(LoaiNhanVienModel);
            if (!CheckResultIsSuccess(msresult))
            {
                ShowWarning(msresult.Description);
                return;
            }

            //Xóa dòng dữ liệu trên lưới
            var item = dataSource.SingleOrDefault(p => p.Id == LoaiNhanVienModel.Id);
            dataSource.Remove(item);
            WList.Refresh();

            //Cập nhật lại các biến, Control
            cFrm_Id = 0;
            LoaiNhanVienModel = null;
            ClearControls(panelDetails);
            // Show whichever row the grid now sits on after the removal, if there is one.
            WList_RowColChange(sender, e);
        }

        /// <summary>
        /// Event: Form đóng -> Mở Form xác nhận (nếu cần)
        /// </summary>
        private void Frm_LoaiNhanVien_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Confirmation is only asked in edit mode, so that unsaved input is not lost silently.
            if (!EnableControl && !ShowConfirm(GetLanguage(LangConfigType.FormClosingConfirm)))
                e.Cancel = true;
        }

        /// <summary>
        /// Bắt một số sự kiện phím
        /// </summary>
        private void Frm_LoaiNhanVien_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.Control)//Nếu tổ hợp phím có Ctrl
            {
                switch (e.KeyCode)
                {
                    case Keys.N:
                        // Shortcuts check Enabled, so the current mode and permissions apply to
                        // keys the same way as to buttons.
                        if (cmdAdd.Enabled) cmdAdd_Click(sender, e);
                        break;
                    case Keys.S:
                        if (cmdSave.Enabled) cmdSave_Click(sender, e);
                        break;
                }
            }
            else if(e.Shift)//Nếu tổ hợp phím có Shift
            {
                switch (e.KeyCode)
                {
                    case Keys.Delete:
                        if (cmdDel.Enabled) cmdDel_Click(sender, e);
                        break;
                }
            }
            else
            {
                switch (e.KeyCode)
                {
                    case Keys.F2:
                        if (cmdEdit.Enabled) cmdEdit_Click(sender, e);
                        break;
                    case Keys.F5:
                        if (cmdRefresh.Enabled) cmdRefresh_Click(sender, e);
                        break;
                    case Keys.F12:
                        if (cmdPrint.Enabled) cmdPrint_Click(sender, e);
                        break;
                    case Keys.Escape:
                        // In edit mode Escape discards changes after a confirmation. In browse
                        // mode it closes the form.
                        if (cmdUnSave.Enabled)
                        {
                            if (ShowConfirm(GetLanguage(LangConfigType.ExitWithoutSaveAlert)))
                                cmdUnSave_Click(sender, e);
                        }
                        else if (cmdQuit.Enabled)
                            cmdQuit_Click(sender, e);
                        break;
                }
            }
        }

        /// <summary>
        /// Thay đổi dòng dữ liệu trên lưới => hiển thị loại nhân viên đang xem
        /// </summary>
        private void WList_RowColChange(object sender, EventArgs e)
        {
            // isLoaded is false while the list is being rebound, so row changes raised by setting
            // DataSource do not trigger a server fetch per row. Row 0 is the header row, so Row <=
            // 0 means no data row is selected.
            if (!isLoaded || WList.Row <= 0) return;
            // The Id column is hidden, but it is still bound, so it can be read from the row.
            ShowData(int.Parse(WList.Rows[WList.Row]["Id"].ToString()));
        }
        #region ___DATABASE___
        /// <summary>
        /// Lấy danh sách loại nhân viên từ DB server
        /// </summary>
        private void GetListLoaiNhanVien()
        {
            isLoaded = false;
            try
            {
                ServiceObjectRepsonse<List<LoaiNhanVien>> msresult = _LookupService.GetListLoaiNhanVien();
                if (!CheckResultIsSuccess(msresult))
                {
                    ShowWarning(msresult.Description);
                    isLoaded = true;
                    return;
                }

                // A fresh list is bound on each load instead of reusing the old one.
                dataSource = new SortableBindingList<ViewLoaiNhanVien>();

                foreach (LoaiNhanVien LoaiHangModel in msresult.ObjectValue)
                {
                    dataSource.Add(new ViewLoaiNhanVien
                    {
                        Id = LoaiHangModel.Id,
                        Ten = LoaiHangModel.Ten,
                        HoTroTienAn = LoaiHangModel.HoTroTienAn ?? 0,
                        DonGiaDiTre = LoaiHangModel.DonGiaDiTre ?? 0,
                        DonGiaTangCa = LoaiHangModel.DonGiaTangCa ?? 0,
                        DonGiaTangCa2 = LoaiHangModel.DonGiaTangCa2 ?? 0,
                        DonGiaTangCa3 = LoaiHangModel.DonGiaTangCa3 ?? 0,
                        DonGiaTangCaChuNhat = LoaiHangModel.DonGiaTangCaChuNhat ?? 0,
                        TienChuyenCan = LoaiHangModel.TienChuyenCan ?? 0
                    });
                }

                WList.DataSource = dataSource;
                WList.Cols["Id"].Visible = false;
                // This column is hidden to match the hidden Sunday rate control.
                WList.Cols["DonGiaTangCaChuNhat"].Visible = false;
                WList.Cols["Ten"].Width = 200;
                // Example: 1500000 is shown as "1,500,000" and 0 is shown as "0".
                WList.Cols["HoTroTienAn"].Format =
                    WList.Cols["DonGiaDiTre"].Format =
                    WList.Cols["DonGiaTangCa"].Format =
                    WList.Cols["DonGiaTangCa2"].Format =
                    WList.Cols["DonGiaTangCa3"].Format =
                    WList.Cols["TienChuyenCan"].Format = "###,###,##0";
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
            }
            isLoaded = true;
        }

        /// <summary>
        /// Lấy ra 1 bản ghi từ DB server
        /// </summary>
        /// <param name="LoaiNhanVienId">ID loại nhân viên</param>
        private void ShowData(int LoaiNhanVienId)
        {
            ServiceObjectRepsonse<LoaiNhanVien> msresult = _LookupService.GetLoaiNhanVienById(LoaiNhanVienId);
            if (!CheckResultIsSuccess(msresult))
            {
                ShowWarning(msresult.Description);
                return;
            }

            this.LoaiNhanVienModel = msresult.ObjectValue;
            //Gán Id mới lấy được cho Control
            cFrm_Id = LoaiNhanVienModel.Id;
            //Hiển thị ra control nhập liệu
            txtTen.Text = LoaiNhanVienModel.Ten;
            // Null stored values are shown as 0. Saving then writes 0 back instead of null.
            txtHoTroTienAn.Value = LoaiNhanVienModel.HoTroTienAn ?? 0;
            txtDonGiaDiTre.Value = LoaiNhanVienModel.DonGiaDiTre ?? 0;
            txtDonGiaTangCa.Value = LoaiNhanVienModel.DonGiaTangCa ?? 0;
            txtDonGiaTangCa2.Value = LoaiNhanVienModel.DonGiaTangCa2 ?? 0;
            txtDonGiaTangCa3.Value = LoaiNhanVienModel.DonGiaTangCa3 ?? 0;
            txtDonGiaTangCaChuNhat.Value = LoaiNhanVienModel.DonGiaTangCaChuNhat ?? 0;
            txtTienChuyenCan.Value = LoaiNhanVienModel.TienChuyenCan ?? 0;
        }

        /// <summary>
        /// Thêm mới một danh mục loại nhân viên
        /// </summary>
        private void CreateNewData()
        {
            try
            {
                LoaiNhanVien sp = new LoaiNhanVien()
                {
                    Ten = txtTen.Text.Trim(),
                    NgayTao = DateTime.Now,
                    NgaySua = DateTime.Now,
                    NguoiTao_Id = this.currentNguoiDungId,
                    NguoiSua_Id = this.currentNguoiDungId
                };
                // The Sunday rate control is hidden but is still saved, so an update keeps the
                // value that ShowData loaded.
                sp.DonGiaTangCaChuNhat = txtDonGiaTangCaChuNhat.Value;
                sp.DonGiaTangCa = txtDonGiaTangCa.Value;
                sp.DonGiaTangCa2 = txtDonGiaTangCa2.Value;
                sp.DonGiaTangCa3 = txtDonGiaTangCa3.Value;
                sp.DonGiaDiTre = txtDonGiaDiTre.Value;
                sp.HoTroTienAn = txtHoTroTienAn.Value;
                sp.TienChuyenCan = txtTienChuyenCan.Value;
                
                ServiceObjectRepsonse<LoaiNhanVien> msresult = _LookupService.InsertLoaiNhanVien(sp);
                if (!CheckResultIsSuccess(msresult))
                {
                    ShowWarning(msresult.Description);
                    return;
                }

                // The new Id comes from the server's response, not from the form.
                cFrm_Id = msresult.ObjectValue.Id;
                EnableControl = true;

                //Thêm mới -> refresh lại danh sách
                GetListLoaiNhanVien();
                // Reload the new record so LoaiNhanVienModel is set for a later edit or delete.
                ShowData(cFrm_Id);
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
            }
        }

        /// <summary>
        /// Cập nhật thông tin danh mục loại nhân viên
        /// </summary>
        private void UpdateData()
        {
            try
            {
                // The loaded model is edited in place. If the update fails it still holds the
                // typed values, until cancel reloads it through ShowData.
                LoaiNhanVienModel.Ten = txtTen.Text.Trim();
                LoaiNhanVienModel.NgaySua = DateTime.Now;
                LoaiNhanVienModel.NguoiSua_Id = this.currentNguoiDungId;
                LoaiNhanVienModel.DonGiaTangCaChuNhat = txtDonGiaTangCaChuNhat.Value;
                LoaiNhanVienModel.DonGiaTangCa = txtDonGiaTangCa.Value;
                LoaiNhanVienModel.DonGiaTangCa2 = txtDonGiaTangCa2.Value;
                LoaiNhanVienModel.DonGiaTangCa3 = txtDonGiaTangCa3.Value;
                LoaiNhanVienModel.DonGiaDiTre = txtDonGiaDiTre.Value;
                LoaiNhanVienModel.HoTroTienAn = txtHoTroTienAn.Value;
                LoaiNhanVienModel.TienChuyenCan = txtTienChuyenCan.Value;

                ServiceObjectRepsonse<LoaiNhanVien> msresult = _LookupService.UpdateLoaiNhanVien(this.LoaiNhanVienModel);
                if (!CheckResultIsSuccess(msresult))
                {
                    ShowWarning(msresult.Description);
                    return;
                }

                //Cập nhật thành công -> refresh lại danh sách
                EnableControl = true;
                GetListLoaiNhanVien();
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
            }
        }
        #endregion
    }
}
