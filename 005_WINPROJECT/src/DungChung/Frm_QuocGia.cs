/*
 * Maintains a list of QuocGia records with a grid on the right and a single name box on the left.
 * Load checks the view permission, fills the grid through DungChungService, and picking a grid row
 * loads that record into txtTen. EnableControl switches between browse mode, where the toolbar and
 * grid work and txtTen is read-only, and edit mode, where only Save and UnSave work. cFrm_Id holds
 * the selected record id, with 0 meaning a new record, and cFrm_OldId keeps the previous selection
 * so UnSave can bring it back. After a save or delete succeeds, the in-memory dataSource is
 * patched instead of reloading the grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using WIN_PROJECT.Document;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Models;
using WIN_PROJECT.Services;
using WIN_PROJECT.Untils;
using WIN_PROJECT.Common;
using C1.Win.C1FlexGrid;
using WIN_PROJECT.Common.List;

namespace WIN_PROJECT.DungChung
{
    public partial class Frm_QuocGia : BaseForm
    {
        public Frm_QuocGia()
        {
            InitializeComponent();
            this.KeyPreview = true;
            this._DungChungService = new DungChungService();
        }
        DungChungService _DungChungService;
        /// <summary>
        /// Record last loaded by ShowData. It is null after Add, Refresh or Delete, and UpdateData
        /// and cmdDel_Click use it without a null check.
        /// </summary>
        QuocGia quocgiaModel;
        private bool _EnableControl;
        /// <summary>
        /// Fallback function code for the permission lookup, used when the caller has not set
        /// cFrm_MaChucNang.
        /// </summary>
        readonly string cFrm_BaseMaChucNang = "QUOC_GIA";
        /// <summary>
        /// Replaced by GetListQuocGia, then changed in place by insert, update and delete so the
        /// bound grid shows those changes without another fetch.
        /// </summary>
        private BindingList<ViewQuocGia> dataSource = new SortableBindingList<ViewQuocGia>();

        #region INIT DATA
        private void Frm_QuocGia_Load(object sender, EventArgs e)
        {
            // A function code set by whoever opened the form takes priority over the default.
            this.cFrm_MaChucNang = !string.IsNullOrEmpty(this.cFrm_MaChucNang) ? this.cFrm_MaChucNang : this.cFrm_BaseMaChucNang;
            this.GetQuyenNguoiDung();
            // Without view permission the form warns and disposes itself instead of loading any
            // data.
            if (!this.isXem)
            {
                this.ShowWarning(this.GetLanguage(Common.Language.LangConfigType.MsgPermissionDeniedAlert));
                this.Dispose();
            }
            else
            {
                // Load always ends in browse mode with an empty detail panel. Refresh reruns this
                // method, so it resets the form in the same way.
                this.EnableControl = true;
                this.WList.AllowEditing = false; //Không cho phép sửa trên Grid
                this.ClearControls(panelDetails);
                this.GetListQuocGia();
            }
        }
        /// <summary>
        /// True means browse mode. Each action button needs both browse mode and its own permission
        /// flag. Save and UnSave get the opposite value, so the two groups of commands are never
        /// usable together. txtTen can only be typed into after Add or Edit.
        /// </summary>
        private bool EnableControl
        {
            get { return _EnableControl; }
            set
            {
                _EnableControl = value;
                cmdAdd.Enabled = (value && this.isThem);
                cmdEdit.Enabled = (value && this.isSua);
                cmdDel.Enabled = (value && this.isXoa);
                cmdRefresh.Enabled = value;
                cmdPrint.Enabled = value;
                cmdExportExcel.Enabled = value && this.isXuatExcel;
                cmdQuit.Enabled = value;
                cmdSave.Enabled = !value;
                cmdUnSave.Enabled = !value;
                WList.Enabled = value;
                txtTen.ReadOnly = value;
            }
        }
        #endregion

        #region SỰ KIỆN (TOOLBAR + PHÍM TẮT)
        private void cmdQuit_Click(object sender, EventArgs e)
        {
            this.Dispose();
        }
        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            // Clears the selection, then reruns the full Load, including the permission check and
            // the grid reload.
            this.cFrm_Id = 0;
            quocgiaModel = null;
            Frm_QuocGia_Load(sender, e);
        }
        private void cmdPrint_Click(object sender, EventArgs e)
        {

        }
        private void cmdExportExcel_Click(object sender, EventArgs e)
        {

        }
        private void cmdAdd_Click(object sender, EventArgs e)
        {
            // Remembers the current selection so UnSave can return to it. If nothing is selected,
            // the older cFrm_OldId is kept.
            if (cFrm_Id != 0) cFrm_OldId = cFrm_Id;
            cFrm_Id = 0;
            quocgiaModel = null;
            ClearControls(panelDetails);
            EnableControl = false;
            txtTen.Focus();
        }
        private void cmdEdit_Click(object sender, EventArgs e)
        {
            // Edit needs a selected record. It keeps the loaded text and only unlocks the panel.
            if (this.cFrm_Id == 0) return;
            this.cFrm_OldId = this.cFrm_Id;
            this.EnableControl = false;
        }
        private void cmdSave_Click(object sender, EventArgs e)
        {
            // A cFrm_Id of 0, set by Add, selects insert; any other value selects update of
            // quocgiaModel.
            if (cFrm_Id == 0) this.CreateNewData();
            else this.UpdateData();
        }
        private void cmdUnSave_Click(object sender, EventArgs e)
        {
            this.ClearControls(panelDetails);
            // Fetches the remembered record from the service again, which throws away the typed
            // text. If cFrm_OldId is 0, the panel stays empty.
            if (cFrm_OldId != 0) this.ShowData(cFrm_OldId);
            this.EnableControl = true;
        }
        private void cmdDel_Click(object sender, EventArgs e)
        {
            if (this.cFrm_Id == 0) return;
            cFrm_OldId = this.cFrm_Id;

            if (!this.ShowConfirm(this.GetLanguage(Common.Language.LangConfigType.MsgDeleteConfirm)))
                return;
            var response = _DungChungService.DeleteQuocGia(quocgiaModel);
            if (!this.CheckResultIsSuccess(response))
            {
                this.ShowWarning(response.Description);
            }
            else
            {
                // Removes the matching local row. The call to WList_RowColChange then loads
                // whichever row the grid now points at, so a record is selected again.
                var dsQuocGia = dataSource.SingleOrDefault(p => p.Id == quocgiaModel.Id);
                dataSource.Remove(dsQuocGia);
                WList.Refresh();
                this.cFrm_Id = 0;
                quocgiaModel = null;
                ClearControls(panelDetails);
                WList_RowColChange(sender, e);
            }
        }
        private void Frm_QuocGia_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing while in edit mode asks for confirmation, and declining keeps the form open.
            if (!EnableControl)
                if (!this.ShowConfirm(this.GetLanguage(Common.Language.LangConfigType.MsgFormClosingConfirm)))
                    e.Cancel = true;
        }
        private void Frm_QuocGia_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl combinations are checked first, then Shift, then plain keys. Each shortcut
            // fires only if its button is enabled, so mode and permissions limit the keyboard the
            // same way they limit the toolbar.
            if (e.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.N:
                        if (cmdAdd.Enabled)
                            cmdAdd_Click(sender, e);
                        break;
                    case Keys.S:
                        if (cmdSave.Enabled)
                            cmdSave_Click(sender, e);
                        break;
                }
            }
            else if (e.Shift)
            {
                switch (e.KeyCode)
                {
                    case Keys.Delete:
                        if (cmdDel.Enabled)
                            cmdDel_Click(sender, e);
                        break;
                }
            }
            else
            {
                switch (e.KeyCode)
                {
                    case Keys.F2:
                        if (cmdEdit.Enabled)
                            cmdEdit_Click(sender, e);
                        break;
                    case Keys.F5:
                        if (cmdRefresh.Enabled)
                            cmdRefresh_Click(sender, e);
                        break;
                    case Keys.F12:
                        if (cmdPrint.Enabled)
                            cmdPrint_Click(sender, e);
                        break;
                    case Keys.Escape:
                        // In edit mode Escape asks before cancelling. If the user declines, Quit
                        // is disabled in that mode, so nothing happens. In browse mode UnSave is
                        // disabled, so Escape closes the form.
                        if (cmdUnSave.Enabled && this.ShowConfirm(this.GetLanguage(Common.Language.LangConfigType.MsgCancelConfirm)))
                            cmdUnSave_Click(sender, e);
                        else if (cmdQuit.Enabled)
                            cmdQuit_Click(sender, e);
                        break;
                    default:
                        break;
                }
            }
        }

        private void WList_RowColChange(object sender, EventArgs e)
        {
            // isLoaded is false while the grid is rebinding, which skips the row-change events
            // raised then. Row 0 is the grid's fixed header row.
            if (!isLoaded || WList.Row <= 0) return;

            // The record id is read from the hidden Id column that GetListQuocGia keeps bound.
            this.ShowData(int.Parse(WList.Rows[WList.Row]["Id"].ToString()));
        }
        #endregion

        #region DATA ACCESS
        //Nạp lưới
        void GetListQuocGia()
        {
            // Set back to true on every exit path, including a failed response or an exception, so
            // row selection works again afterwards.
            isLoaded = false;
            try
            {
                var response = _DungChungService.GetListQuocGia();
                if (!this.CheckResultIsSuccess(response))
                {
                    this.ShowWarning(response.Description);
                    isLoaded = true;
                    return;
                }
                else
                {
                    this.dataSource = new SortableBindingList<ViewQuocGia>(response.ObjectValue.Select(p => new ViewQuocGia
                    {
                        Id = p.Id,
                        Ten = p.Ten
                    }).ToList());
                    WList.DataSource = this.dataSource;
                    // Only Ten is shown, while Id stays in the grid data for row lookups.
                    WList.Cols["Id"].Visible = false;
                }
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
            }

            isLoaded = true;
        }
        void ShowData(int QuocGiaId)
        {
            var response = _DungChungService.GetQuocGiaById(QuocGiaId);
            if (!this.CheckResultIsSuccess(response))
            {
                this.ShowWarning(response.Description);
            }
            else
            {
                quocgiaModel = response.ObjectValue;
                // Setting cFrm_Id here is what lets Edit and Delete act on the selected row.
                this.cFrm_Id = quocgiaModel.Id;

                txtTen.Text = quocgiaModel.Ten;
            }
        }

        bool CheckValid()
        {
            // A name made only of spaces is rejected, in the same way as an empty one.
            if (txtTen.Text.Trim() == "")
            {
                this.ShowWarning("Chưa nhập tên quốc gia");
                txtTen.Focus();
                return false;
            }
            return true;
        }

        private void CreateNewData()
        {
            try
            {
                if (!this.CheckValid())
                    return;

                var model = new QuocGia();
                model.Ten = txtTen.Text.Trim();
                // A new record gets the same time and user as both creator and last editor.
                model.NgayTao = DateTime.Now;
                model.NgaySua = DateTime.Now;
                model.NguoiTao_Id = currentNguoiDungId;
                model.NguoiSua_Id = currentNguoiDungId;

                var response = _DungChungService.InsertQuocGia(model);
                if (!this.CheckResultIsSuccess(response))
                {
                    this.ShowWarning(response.Description);
                }
                else
                {
                    // Appends the inserted row locally and returns to browse mode. ShowData then
                    // reloads the record so that quocgiaModel and cFrm_Id point at it.
                    cFrm_Id = response.ObjectValue.Id;
                    this.dataSource.Add(new ViewQuocGia
                    {
                      Id = response.ObjectValue.Id,
                      Ten = response.ObjectValue.Ten
                    });
                    EnableControl = true;
                    this.ShowData(cFrm_Id);
                }
            }
            catch (Exception ex)
            {
                this.ShowWarning(ex.Message);
            }
        }
        
        private void UpdateData()
        {
            try
            {
                if (!this.CheckValid())
                    return;

                // Changes the object loaded by ShowData, then finds the grid row by id and copies
                // the service's returned values into it.
                quocgiaModel.Ten = txtTen.Text.Trim();
                quocgiaModel.NgaySua = DateTime.Now;
                quocgiaModel.NguoiSua_Id = currentNguoiDungId;

                var response = _DungChungService.UpdateQuocGia(quocgiaModel);
                if (!this.CheckResultIsSuccess(response))
                {
                    this.ShowWarning(response.Description);
                }
                else
                {
                    var dsQuocGia = dataSource.SingleOrDefault(p => p.Id == quocgiaModel.Id);
                    dsQuocGia.Id = response.ObjectValue.Id;
                    dsQuocGia.Ten = response.ObjectValue.Ten;
                    WList.Refresh();
                    EnableControl = true;
                }
            }
            catch (Exception ex)
            {
                this.ShowWarning(ex.Message);
            }
        }
        #endregion
    }
}
