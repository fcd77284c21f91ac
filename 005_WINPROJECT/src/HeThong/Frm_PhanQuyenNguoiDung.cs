/*
 * Lets the user view and edit one user's per-function permissions (view, add, edit, delete, Excel
 * export) within a chosen module. Loading gates the form on the caller's own view right, fills the
 * user and module combos, then pulls the permission rows for the selected pair into dataSource,
 * which the grid and the five "all" checkboxes edit in place. EnableControl switches between
 * browse mode (selectors active, grid read-only) and edit mode (grid and checkboxes editable,
 * save/discard active). Saving sends every row of dataSource back for the current user; discarding
 * reloads from the service. The isLoaded flag stops combo events from reloading while the combos
 * are being bound.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using WIN_PROJECT.Common.Language;
using WIN_PROJECT.Document;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Services.HETHONG;
using WIN_PROJECT.Untils;
using System.ComponentModel;
using WIN_PROJECT.Common.List;

namespace WIN_PROJECT.HeThong
{
    public partial class Frm_PhanQuyenNguoiDung : BaseForm
    {
        private readonly UserService _UserService;
        private readonly ChucNangService _ChucNangService;

        readonly string cFrm_BaseMaChucNang = "PHAN_QUYEN_NGUOI_DUNG";
        /// <summary>
        /// Shared by the grid, the check-all handlers and UpdateData; GetListChucNang replaces it
        /// on each load, so edits live only in this list until saved.
        /// </summary>
        BindingList<ViewQuyenSuDung> dataSource = new SortableBindingList<ViewQuyenSuDung>();

        /// <summary>
        /// Zero means no user is known yet, and loading, saving, editing and discarding all do
        /// nothing while it is zero.
        /// </summary>
        private int cFrm_NguoiDung_Id = 0;

        private bool _EnableControl = false;
        public Frm_PhanQuyenNguoiDung()
        {
            InitializeComponent();
            _UserService = new UserService();
            _ChucNangService = new ChucNangService();
            this.KeyPreview = true;
        }

        private void Frm_PhanQuyenNguoiDung_Load(object sender, EventArgs e)
        {
            // A function code already set on the base form is kept; only when it is null or empty
            // does the form fall back to its own code.
            cFrm_MaChucNang = !string.IsNullOrEmpty(cFrm_MaChucNang) ? cFrm_MaChucNang : cFrm_BaseMaChucNang;
            GetQuyenNguoiDung();
            // If isXem is false after GetQuyenNguoiDung, the form warns and disposes itself
            // instead of loading any data.
            if (!this.isXem)
            {
                ShowWarning(GetLanguage(LangConfigType.NOT_PERMISSION));
                this.Dispose();
                return;
            }

            // Users are bound before modules and the permission list last, because GetListChucNang
            // reads the SelectedValue of both combos.
            EnableControl = true;
            GetListNguoiDung();
            GetListPhanHe();
            LoadData();

        }
        private void LoadData()
        {
            GetListChucNang();

           
        }
       
        private void GetListChucNang()
        {
            // Returns early while combos are being bound, and when no user id has been set.
            if (!this.isLoaded) return;
            if (cFrm_NguoiDung_Id == 0) return;
            try
            {
                // Setting these to false raises their CheckedChanged handlers against the old
                // dataSource, before it is replaced below.
                chkXemAll.Checked = false;
                chkSuaAll.Checked = false;
                chkThemAll.Checked = false;
                chkXoaAll.Checked = false;
                chkXuatExcelAll.Checked = false;
                var result = _ChucNangService.GetListQuyenNguoiDung(int.Parse(cboNguoiDung.SelectedValue.ToString()), int.Parse(cboPhanHe.SelectedValue.ToString()));
                if (!CheckResultIsSuccess(result))
                {
                    ShowWarning(result.Description);
                    return;
                }
               dataSource = new SortableBindingList<ViewQuyenSuDung>(result.ObjectValue);
              
                WList.DataSource = dataSource;
                WList.Cols["ChucNangId"].Visible = false;
                WList.Cols["TenChucNang"].Width = 300;
                WList.Cols["Xem"].Width = 60;
                WList.Cols["Them"].Width = 60;
                WList.Cols["Sua"].Width = 60;
                WList.Cols["Xoa"].Width = 60;
                WList.Cols["XuatExcel"].Width = 60;
                WList.Cols["Xem"].TextAlignFixed = TextAlignEnum.CenterCenter;
                WList.Cols["Them"].TextAlignFixed = TextAlignEnum.CenterCenter;
                WList.Cols["Sua"].TextAlignFixed = TextAlignEnum.CenterCenter;
                WList.Cols["Xoa"].TextAlignFixed = TextAlignEnum.CenterCenter;
                WList.Cols["XuatExcel"].TextAlignFixed = TextAlignEnum.CenterCenter;
                // The five permission columns are typed Boolean so the grid treats them as check
                // values.
                WList.Cols["Xem"].DataType = Type.GetType("System.Boolean");
                WList.Cols["Them"].DataType = Type.GetType("System.Boolean");
                WList.Cols["Sua"].DataType = Type.GetType("System.Boolean");
                WList.Cols["Xoa"].DataType = Type.GetType("System.Boolean");
                WList.Cols["XuatExcel"].DataType = Type.GetType("System.Boolean");
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
            }
            // Reached after the try succeeds or an exception is caught; the early return on a
            // failed result skips it.
            this.isLoaded = true;

        }
        private void GetListPhanHe()
        {
            // isLoaded stays false while DataSource is assigned, so the SelectedValueChanged that
            // binding raises is ignored by cboPhanHe_SelectedIndexChanged.
            this.isLoaded = false;
            try
            {
                var result = _ChucNangService.GetListPhanHeForMemu(0);
                if (!CheckResultIsSuccess(result))
                {
                    ShowWarning(result.Description);
                    this.isLoaded = true;
                    return;
                }
                var data = result.ObjectValue;

                cboPhanHe.DataSource = data;
                cboPhanHe.DisplayMember = "Ten";
                cboPhanHe.ValueMember = "Id";
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
            }
            this.isLoaded = true;

        }
        private void GetListNguoiDung()
        {
            // Same guard as in GetListPhanHe: binding the user combo must not trigger a permission
            // reload.
            this.isLoaded = false;
            try
            {
                var result = _UserService.GetListNguoiDung(0);
                if (!CheckResultIsSuccess(result))
                {
                    ShowWarning(result.Description);
                    this.isLoaded = true;
                    return;
                }
                var data = result.ObjectValue;

                cboNguoiDung.DataSource = data;
                cboNguoiDung.DisplayMember = "TenDangNhap";
                cboNguoiDung.ValueMember = "Id";
                // Takes the first user's id as current, matching the combo's first item. On an
                // empty list FirstOrDefault gives null, reading Id throws, the catch shows the
                // message, and the id keeps its old value.
                cFrm_NguoiDung_Id = result.ObjectValue.FirstOrDefault().Id;
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
            }
            this.isLoaded = true;

        }

        private void UpdateData()
        {
            try
            {
                // Nothing is sent when the grid has no current data row or dataSource is empty.
                if (WList.Rows.Count == 1) return;
                if (WList.Row <= 0) return;
                if (dataSource.Count == 0) return;
                List<NguoiDungChucNang> dataUpdate = new List<NguoiDungChucNang>();
                // Every row is sent, changed or not, each tagged with the current user id, so the
                // service receives the full permission set for this module.
                foreach (var item in dataSource)
                {
                    var itemUpdate = new NguoiDungChucNang()
                    {
                        ChucNang_Id = item.ChucNangId,
                        NguoiDung_Id = cFrm_NguoiDung_Id,
                        Xem = item.Xem,
                        Them = item.Them,
                        Sua = item.Sua,
                        Xoa = item.Xoa,
                        XuatExcel = item.XuatExcel,
                    };

                    dataUpdate.Add(itemUpdate);
                }
                var result = _ChucNangService.UpdateQuyenNguoiDung(dataUpdate);
                // Only a successful result returns the form to browse mode; otherwise it stays in
                // edit mode with the edits kept.
                if (this.CheckResultIsSuccess(result))
                    EnableControl = true;
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
            }
        }

        /// <summary>
        /// True is browse mode, false is edit mode. For example, true enables Edit only when isSua
        /// is also true, disables Save and Discard, makes the grid read-only and disables the five
        /// check-all boxes; false reverses each of these.
        /// </summary>
        private bool EnableControl
        {
            get { return this._EnableControl; }
            set
            {
                this._EnableControl = value;
                cmdEdit.Enabled = value && this.isSua;
                this.cmdRefresh.Enabled = value;
                this.cmdQuit.Enabled = value;
                this.cmdSave.Enabled = !value;
                this.cmdUnSave.Enabled = !value;

                this.btnTimNguoiDung.Enabled = value;
                this.cboNguoiDung.Enabled = value;
                this.cboPhanHe.Enabled = value;
                this.cmdReload.Enabled = value;

                this.WList.AllowEditing = !value;

                chkXemAll.Enabled = !value;
                chkThemAll.Enabled = !value;
                chkSuaAll.Enabled = !value;
                chkXoaAll.Enabled = !value;
                chkXuatExcelAll.Enabled = !value;
            }
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            if (cFrm_NguoiDung_Id == 0) return;
            this.UpdateData();
        }

        private void cmdUnSave_Click(object sender, EventArgs e)
        {
            if (cFrm_NguoiDung_Id == 0) return;
            // Discards edits by fetching the rows again from the service, then returns to browse
            // mode.
            this.LoadData();
            this.EnableControl = true;
        }

        private void cmdEdit_Click(object sender, EventArgs e)
        {
            if (cFrm_NguoiDung_Id == 0) return;
            this.EnableControl = false;
        }

        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            // Runs the whole load again, including the permission check and the rebinding of both
            // combos, which resets the current user to the first one in the list.
            Frm_PhanQuyenNguoiDung_Load(sender, e);
        }

        private void cmdQuit_Click(object sender, EventArgs e)
        {
            this.Dispose();
        }

        private void Frm_PhanQuyenNguoiDung_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only in edit mode does closing ask for confirmation; declining cancels the close.
            if (!this.EnableControl && !ShowConfirm(GetLanguage(LangConfigType.CLOSE_WITHOUT_SAVE))) e.Cancel = true;
        }

        private void cmdReload_Click(object sender, EventArgs e)
        {
            GetListChucNang();
        }

        private void cboNguoiDung_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.isLoaded) return;
            // The user id is updated before the reload because GetListChucNang returns early when
            // it is zero.
            cFrm_NguoiDung_Id = int.Parse(cboNguoiDung.SelectedValue.ToString());
            GetListChucNang();
        }

        private void cboPhanHe_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.isLoaded) return;
            GetListChucNang();
        }

        private void chkXemAll_CheckedChanged(object sender, EventArgs e)
        {
            if (dataSource.Count == 0) return;
            foreach (var item in dataSource)
            {
                // Writes straight into the bound items; the Refresh that follows redraws the grid
                // so the new values appear.
                item.Xem = chkXemAll.Checked;
            }
            WList.Refresh();
        }

        private void chkThemAll_CheckedChanged(object sender, EventArgs e)
        {
            if (dataSource.Count == 0) return;
            foreach (var item in dataSource)
            {
                item.Them = chkThemAll.Checked;
            }
            WList.Refresh();
        }

        private void chkSuaAll_CheckedChanged(object sender, EventArgs e)
        {
            if (dataSource.Count == 0) return;
            foreach (var item in dataSource)
            {
                item.Sua = chkSuaAll.Checked;
            }
            WList.Refresh();
        }

        private void chkXoaAll_CheckedChanged(object sender, EventArgs e)
        {
            if (dataSource.Count == 0) return;
            foreach (var item in dataSource)
            {
                item.Xoa = chkXoaAll.Checked;
            }
            WList.Refresh();
        }

        private void chkXuatExcelAll_CheckedChanged(object sender, EventArgs e)
        {
            if (dataSource.Count == 0) return;
            foreach (var item in dataSource)
            {
                item.XuatExcel = chkXuatExcelAll.Checked;
            }
            WList.Refresh();
        }

        private void btnTimNguoiDung_Click(object sender, EventArgs e)
        {
            var frm = new Frm_ChonNguoiDung();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // Setting SelectedValue raises SelectedValueChanged, so
                // cboNguoiDung_SelectedIndexChanged updates the user id and reloads the permission
                // list.
                cboNguoiDung.SelectedValue = frm.pReturn.Id;
            }
        }

    }
}
