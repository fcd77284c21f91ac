/*
 * Lets a user view and change, per function, the view, add, edit, delete and Excel-export flags of
 * one user group within one chosen module. On load it checks the caller's own rights, fills the
 * group and module combos, then fetches the permission rows for that pair into a bindable list
 * shown in the grid. Edit mode (EnableControl false) unlocks the grid and the header checkboxes,
 * and Save sends every row back in one update call. The base-form flag isLoaded is cleared while
 * combos are bound, so their change events do not trigger loads halfway through.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WIN_PROJECT.Untils;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Common.List;
using WIN_PROJECT.Document;
using WIN_PROJECT.Services.HETHONG;

namespace WIN_PROJECT.HeThong
{
    public partial class Frm_PhanQuyenNhomNguoiDung : BaseForm
    {
        #region "Define variables"

        /// <summary>
        /// Model
        /// </summary>
        private readonly UserService _UserService;
        /// <summary>
        /// Supplies the module list and the permission rows, and writes the changed permissions
        /// back.
        /// </summary>
        private readonly ChucNangService _ChucNangService;
        /// <summary>
        /// Backing field for EnableControl: true is browse mode, false is edit mode.
        /// </summary>
        private bool _EnableControl;
        /// <summary>
        /// Function code used when the caller has not already set cFrm_MaChucNang.
        /// </summary>
        private readonly string cFrm_BaseMaChucNang = "PHAN_QUYEN_NHOM_NGUOI_DUNG";
        /// <summary>
        /// Rows currently bound to the grid; the grid, the header checkbox handlers and UpdateData
        /// all work on these same objects. It starts empty so the Count checks in those handlers
        /// hold before any load.
        /// </summary>
        private SortableBindingList<ViewQuyenSuDung> dataSource = new SortableBindingList<ViewQuyenSuDung>();
        /// <summary>
        /// Group whose rights are shown. 0 means no group yet, and makes the list load, edit, save
        /// and unsave return early.
        /// </summary>
        private int cFrm_NhomNguoiDung_Id = 0;

        #endregion

        #region "Init"

        public Frm_PhanQuyenNhomNguoiDung()
        {
            InitializeComponent();
            _UserService = new UserService();
            _ChucNangService = new ChucNangService();
            // Lets form-level key handling see keystrokes before the focused control does.
            KeyPreview = true;
        }

        #endregion

        #region "Method"

        private void Frm_PhanQuyenNhomNguoiDung_Load(object sender, EventArgs e)
        {
            cFrm_MaChucNang = !string.IsNullOrEmpty(cFrm_MaChucNang) ? cFrm_MaChucNang : cFrm_BaseMaChucNang;
            // If the rights lookup leaves isXem false, the form warns and disposes itself before
            // any data is fetched.
            GetQuyenNguoiDung();
            if (!isXem)
            {
                ShowWarning(GetLanguage(Common.Language.LangConfigType.WARN_MSG__004));
                Dispose();
                return;
            }
            // Start in browse mode; the edit button still also depends on isSua.
            EnableControl = true;
            // Order matters: groups first so cFrm_NhomNguoiDung_Id is set, then modules, and only
            // then one list load with both combos filled.
            GetListNhomNguoiDung();
            GetListPhanHe();
            LoadData();
        }

        private void LoadData()
        {
            GetListChucNang();
        }

        /// <summary>
        /// Hiển thị danh sách chức năng theo nhóm người dùng
        /// </summary>
        private void GetListChucNang()
        {
            // Skipped while a combo is being bound, because binding raises SelectedIndexChanged
            // before the other combo is ready.
            if (!isLoaded) return;
            if (cFrm_NhomNguoiDung_Id == 0) return;
            try
            {
                //Bỏ chọn tất cả
                chkXemAll.Checked = false;
                // Unchecking a header box that was checked fires its handler against the rows
                // still bound, before the new list replaces them.
                chkSuaAll.Checked = false;
                chkThemAll.Checked = false;
                chkXoaAll.Checked = false;
                chkXuatExcelAll.Checked = false;
                //Lấy về danh sách quyền của nhóm người dùng
                var oResource = _ChucNangService.GetListQuyenNhomNguoiDung(int.Parse(cboNhomNguoiDung.SelectedValue.ToString()), int.Parse(cboPhanHe.SelectedValue.ToString()));
                // On a failed result the service description is shown and the grid keeps its
                // previous rows.
                if (!CheckResultIsSuccess(oResource))
                {
                    ShowWarning(oResource.Description);
                    return;
                }
                // Grid edits write straight into these ViewQuyenSuDung objects, which is how
                // UpdateData later sees them.
                dataSource = new SortableBindingList<ViewQuyenSuDung>(oResource.ObjectValue);
                WList.DataSource = dataSource;
                // Column settings are applied by property name after each bind; these names must
                // match the ViewQuyenSuDung properties.
                WList.Cols["ChucNangId"].Visible = false;
                WList.Cols["TenChucNang"].Width = 300;
                WList.Cols["Xem"].Width = 60;
                WList.Cols["Them"].Width = 60;
                WList.Cols["Sua"].Width = 60;
                WList.Cols["Xoa"].Width = 60;
                WList.Cols["XuatExcel"].Width = 60;

                // Centers the header captions over the narrow 60-pixel flag columns.
                WList.Cols["Xem"].TextAlignFixed = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
                WList.Cols["Them"].TextAlignFixed = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
                WList.Cols["Sua"].TextAlignFixed = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
                WList.Cols["Xoa"].TextAlignFixed = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
                WList.Cols["XuatExcel"].TextAlignFixed = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;

                //Checkpoint header
                WList.Cols["Xem"].DataType = System.Type.GetType("System.Boolean");
                // Typing each flag column as Boolean makes the grid show and edit these cells as
                // checkboxes.
                WList.Cols["Them"].DataType = System.Type.GetType("System.Boolean");
                WList.Cols["Sua"].DataType = System.Type.GetType("System.Boolean");
                WList.Cols["Xoa"].DataType = System.Type.GetType("System.Boolean");
                WList.Cols["XuatExcel"].DataType = System.Type.GetType("System.Boolean");
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
            }
            isLoaded = true;
        }

        /// <summary>
        /// Hiển thị danh sách chức năng cho cho combo Phân hệ
        /// </summary>
        private void GetListPhanHe()
        {
            // Blocks cboPhanHe_SelectedIndexChanged while DataSource and ValueMember are set,
            // since each can raise it.
            isLoaded = false;
            try
            {
                var oResource = _ChucNangService.GetListPhanHeForMemu(0);
                if (!CheckResultIsSuccess(oResource))
                {
                    ShowWarning(oResource.Description);
                    // Restored before the early return so the combo events are not left blocked.
                    isLoaded = true;
                    return;
                }
                List<PhanHe> data = oResource.ObjectValue;
                cboPhanHe.DataSource = data;
                cboPhanHe.DisplayMember = "Ten";
                cboPhanHe.ValueMember = "Id";
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
            }
            isLoaded = true;
        }

        /// <summary>
        /// Hiển thị danh sách nhóm người dùng
        /// </summary>
        private void GetListNhomNguoiDung()
        {
            // Same guard as in GetListPhanHe, here for the group combo.
            isLoaded = false;
            try
            {
                var oResource = _UserService.GetListNhomNguoiDung();
                if (!CheckResultIsSuccess(oResource))
                {
                    ShowWarning(oResource.Description);
                    isLoaded = true;
                    return;
                }
                List<NhomNguoiDung> data = oResource.ObjectValue;
                cboNhomNguoiDung.DataSource = data;
                cboNhomNguoiDung.DisplayMember = "Ten";
                cboNhomNguoiDung.ValueMember = "Id";
                // The first group becomes current, matching the combo's first item after binding.
                // On an empty list this throws, the catch shows the message, and on a first load
                // the id stays 0.
                cFrm_NhomNguoiDung_Id = oResource.ObjectValue.FirstOrDefault().Id;
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
            }
            isLoaded = true;
        }

        /// <summary>
        /// Cập nhật dữ liệu
        /// </summary>
        private void UpdateData()
        {
            try
            {
                // Nothing is sent when no data row is selected or the bound list is empty.
                if (WList.Rows.Count == 1) return;
                if (WList.Row <= 0) return;
                if (dataSource.Count == 0) return;
                //Thiết lập dữ liệu
                var data = new List<NhomNguoiDungChucNang>();
                // Every row of the current list is sent, changed or not, each tagged with the
                // current group id. For example, 12 functions in the module give 12 records.
                foreach (ViewQuyenSuDung item in dataSource)
                {
                    var model = new NhomNguoiDungChucNang()
                    {
                        ChucNang_Id = item.ChucNangId,
                        NhomNguoiDung_Id = cFrm_NhomNguoiDung_Id,
                        Xem = item.Xem,
                        Them = item.Them,
                        Sua = item.Sua,
                        Xoa = item.Xoa,
                        XuatExcel = item.XuatExcel
                    };
                    data.Add(model);
                }
                var oResource = _ChucNangService.UpdateQuyenNhomNguoiDung(data);
                // Only a successful result returns the form to browse mode. On failure it stays in
                // edit mode with the edits kept, and no message is shown.
                if (CheckResultIsSuccess(oResource)) EnableControl = true;
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
            }
        }
        #endregion

        #region "Event Control"

        #region "Prop"
        /// <summary>
        /// Thiết lập trạng thái Enable control các menu top right
        /// </summary>
        private bool EnableControl
        {
            get { return _EnableControl; }
            set
            {
                _EnableControl = value;
                // Edit needs both browse mode and the user's isSua right.
                cmdEdit.Enabled = value && isSua;
                cmdRefresh.Enabled = value;
                cmdQuit.Enabled = value;
                // Save and unsave work only in edit mode, while the combos and the reload button
                // are locked so the list cannot be swapped mid-edit.
                cmdSave.Enabled = !value;
                cmdUnSave.Enabled = !value;
                cboNhomNguoiDung.Enabled = value;
                cboPhanHe.Enabled = value;
                cmdReload.Enabled = value;
                // Grid cells can be edited only in edit mode.
                WList.AllowEditing = !value;
                chkXemAll.Enabled = !value;
                chkThemAll.Enabled = !value;
                chkSuaAll.Enabled = !value;
                chkXoaAll.Enabled = !value;
                chkXuatExcelAll.Enabled = !value;
            }
        }
        #endregion

        #region "Menu"
        /// <summary>
        /// Lưu thay đổi
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            // With no group selected there is nothing to save.
            if (cFrm_NhomNguoiDung_Id == 0) return;
            UpdateData();
        }

        /// <summary>
        /// Không lưu lại thay đổi
        /// </summary>
        private void cmdUnSave_Click(object sender, EventArgs e)
        {
            if (cFrm_NhomNguoiDung_Id == 0) return;
            // Discards unsaved edits by fetching fresh rows from the service, then returns to
            // browse mode.
            LoadData();
            EnableControl = true;
        }

        /// <summary>
        /// Sửa thông tin nhóm người dùng
        /// </summary>
        private void cmdEdit_Click(object sender, EventArgs e)
        {
            if (cFrm_NhomNguoiDung_Id == 0) return;
            // Enters edit mode.
            EnableControl = false;
        }

        /// <summary>
        /// Làm mới
        /// </summary>
        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            // Reruns the whole load: rights check, both combos and the list. The current group
            // resets to the first one and any pending edits are dropped.
            Frm_PhanQuyenNhomNguoiDung_Load(sender, e);
        }

        /// <summary>
        /// Thoát
        /// </summary>
        private void cmdQuit_Click(object sender, EventArgs e)
        {
            Dispose();
        }

        /// <summary>
        /// Sự kiện khi đóng form
        /// </summary>
        private void Frm_PhanQuyenNhomNguoiDung_FormClosing(object sender, FormClosingEventArgs e)
        {
            // In edit mode, closing asks for confirmation, and declining cancels the close.
            if (!EnableControl && !ShowConfirm(GetLanguage(Common.Language.LangConfigType.WARN_MSG__002))) e.Cancel = true;
        }
        #endregion

        #region "Others"
        /// <summary>
        /// Nạp lại danh sách chức năng
        /// </summary>
        private void cmdReload_Click(object sender, EventArgs e)
        {
            // Reloads with the current combo values; the group id is already kept in step by the
            // group combo handler.
            GetListChucNang();
        }
        #endregion

        #region "Combo"
        /// <summary>
        /// Sự kiện khi combo nhóm người dùng thay đổi giá trị
        /// </summary>
        private void cboNhomNguoiDung_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!isLoaded) return;
            // Keeps cFrm_NhomNguoiDung_Id in step with the combo, since UpdateData tags rows with
            // that field, not with the combo value.
            cFrm_NhomNguoiDung_Id = int.Parse(cboNhomNguoiDung.SelectedValue.ToString());
            GetListChucNang();
        }

        /// <summary>
        /// Sự kiện khi combo phân hệ thay đổi giá trị
        /// </summary>
        private void cboPhanHe_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing module reloads the list for the same group.
            if (!isLoaded) return;
            GetListChucNang();
        }
        #endregion

        #region "Checkbox checked All"
        /// <summary>
        /// Sự kiện khi chọn Xem tất cả
        /// </summary>
        private void chkXemAll_CheckedChanged(object sender, EventArgs e)
        {
            // Sets Xem on every bound row to the box's state, then repaints the grid. For example,
            // checking it with 3 rows loaded sets all three to true.
            if (dataSource.Count == 0) return;
            foreach (ViewQuyenSuDung item in dataSource)
            {
                item.Xem = chkXemAll.Checked;
            }
            WList.Refresh();
        }

        /// <summary>
        /// Sự kiện khi chọn Thêm tất cả
        /// </summary>
        private void chkThemAll_CheckedChanged(object sender, EventArgs e)
        {
            // Same as the Xem handler, for the Them flag.
            if (dataSource.Count == 0) return;
            foreach (ViewQuyenSuDung item in dataSource)
            {
                item.Them = chkThemAll.Checked;
            }
            WList.Refresh();
        }

        /// <summary>
        /// Sự kiện khi chọn Sửa tất cả
        /// </summary>
        private void chkSuaAll_CheckedChanged(object sender, EventArgs e)
        {
            // Same as the Xem handler, for the Sua flag.
            if (dataSource.Count == 0) return;
            foreach (ViewQuyenSuDung item in dataSource)
            {
                item.Sua = chkSuaAll.Checked;
            }
            WList.Refresh();
        }

        /// <summary>
        /// Sự kiện khi chọn Xóa tất cả
        /// </summary>
        private void chkXoaAll_CheckedChanged(object sender, EventArgs e)
        {
            // Same as the Xem handler, for the Xoa flag.
            if (dataSource.Count == 0) return;
            foreach (ViewQuyenSuDung item in dataSource)
            {
                item.Xoa = chkXoaAll.Checked;
            }
            WList.Refresh();
        }

        /// <summary>
        /// Sự kiện khi chọn Xuất Excel tất cả
        /// </summary>
        private void chkXuatExcelAll_CheckedChanged(object sender, EventArgs e)
        {
            // Same as the Xem handler, for the XuatExcel flag.
            if (dataSource.Count == 0) return;
            foreach (ViewQuyenSuDung item in dataSource)
            {
                item.XuatExcel = chkXuatExcelAll.Checked;
            }
            WList.Refresh();
        }
        #endregion

        #endregion

    }
}
