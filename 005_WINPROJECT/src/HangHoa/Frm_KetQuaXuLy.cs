/*
 * Maintains a list of KetQuaXuLy records through LookupService, with a grid on the right and an
 * edit panel on the left. Load checks view permission, then fetches the list into a sortable
 * binding list bound to WList. Selecting a grid row calls ShowData, which loads the full record
 * into the panel and sets cFrm_Id. Add and Edit switch EnableControl to false (edit mode), and
 * Save inserts when cFrm_Id is zero and updates otherwise. After each insert, update or delete the
 * in-memory list is patched rather than reloaded.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WIN_PROJECT.Services;
using WIN_PROJECT.Untils;
using C1.Win.C1Input;
using WIN_PROJECT.Common;
using WIN_PROJECT.Common.List;
using WIN_PROJECT.Document;

using WIN_PROJECT.Models.Base;

namespace WIN_PROJECT.HangHoa
{
    public partial class Frm_KetQuaXuLy : BaseForm
    {
        readonly LookupService _LookupService;
        /// <summary>
        /// Function code used for permission lookup when the caller has not set cFrm_MaChucNang
        /// before Load.
        /// </summary>
        readonly string cFrm_BaseMaChucNang = "KET_QUA_XU_LY";

        /// <summary>
        /// Rows shown by WList. GetListKetQuaXuLy replaces this list outright, while create, update
        /// and delete edit it in place so the grid changes without a server reload.
        /// </summary>
        BindingList<ViewKetQuaXuLy> dataSource = new SortableBindingList<ViewKetQuaXuLy>();
        /// <summary>
        /// Full record for the selected row, filled by ShowData and null while adding. UpdateData
        /// and delete both send this object, so it must be loaded whenever cFrm_Id is non-zero.
        /// </summary>
        KetQuaXuLy KetQuaXuLyModel;
        bool _EnableControl;

        public Frm_KetQuaXuLy()
        {
            InitializeComponent();
            this.KeyPreview = true;
            _LookupService = new LookupService();
        }

        private void Frm_KetQuaXuLy_Load(object sender, EventArgs e)
        {
            // A code set by the caller is kept; only an empty one falls back to the form's
            // default.
            cFrm_MaChucNang = !string.IsNullOrEmpty(cFrm_MaChucNang)? cFrm_MaChucNang : cFrm_BaseMaChucNang;
            GetQuyenNguoiDung();

            // Without view permission the form disposes itself inside Load and the list is never
            // fetched.
            if (!isXem)
            {
                ShowWarning(GetLanguage(Common.Language.LangConfigType.KhongCoQuyenTruyCap));
                this.Dispose();
                return;
            }

            // Puts the form in browse mode before the list loads, with txtTen read-only and
            // Save/UnSave disabled.
            EnableControl = true;
            WList.AllowEditing = false;
            cFrm_Id = 0;
            KetQuaXuLyModel = null;
            ClearControls(panelDetails);
            GetListKetQuaXuLy();
        }

        #region Properties

        /// <summary>
        /// True means browse mode and false means editing. Buttons combine the mode with
        /// permissions, so with isThem false cmdAdd stays disabled even while browsing. The grid is
        /// disabled during editing so the selected record cannot change mid-edit.
        /// </summary>
        bool EnableControl
        {
            get
            {
                return _EnableControl;
            }
            set
            {
                _EnableControl = value;
                cmdAdd.Enabled = value && isThem;
                cmdEdit.Enabled = value && isSua;
                cmdDel.Enabled = value && isXoa;
                cmdRefresh.Enabled = value;
                cmdPrint.Enabled = value;
                cmdExportExcel.Enabled = value && isXuatExcel;
                cmdQuit.Enabled = value;
                cmdSave.Enabled = !value;
                cmdUnSave.Enabled = !value;
                WList.Enabled = value;
                txtTen.ReadOnly = value;
            }
        }
        #endregion

        #region Events

        private void cmdQuit_Click(object sender, EventArgs e)
        {
            this.Dispose();
        }

        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            // Reruns the whole Load, including the permission check and clearing the panel, so the
            // current selection is dropped.
            Frm_KetQuaXuLy_Load(sender, e);
        }

        private void cmdPrint_Click(object sender, EventArgs e)
        {

        }

        private void cmdExportExcel_Click(object sender, EventArgs e)
        {
          
        }

        private void cmdAdd_Click(object sender, EventArgs e)
        {
            // Remembers the shown record so UnSave can show it again; cFrm_Id set to 0 then tells
            // cmdSave to insert.
            if (cFrm_Id != 0)
                cFrm_OldId = cFrm_Id;
            cFrm_Id = 0;
            KetQuaXuLyModel = null;

            ClearControls(panelDetails);
            EnableControl = false;

            txtTen.Focus();
        }

        private void cmdEdit_Click(object sender, EventArgs e)
        {
            // Editing needs a selected record, since UpdateData works on KetQuaXuLyModel.
            if (cFrm_Id == 0)
                return;

            cFrm_OldId = cFrm_Id;
            EnableControl = false;
           
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            // Zero id means a new record (from cmdAdd); any other id updates the loaded model.
            if (cFrm_Id == 0) CreateNewData();
            else UpdateData();
        }

        private void cmdUnSave_Click(object sender, EventArgs e)
        {
            // If no record was shown before Add or Edit (cFrm_OldId 0), the panel stays empty.
            ClearControls(panelDetails);
            if (cFrm_OldId != 0) ShowData(cFrm_OldId);
            EnableControl = true;
        }

        private void cmdDel_Click(object sender, EventArgs e)
        {
            if (cFrm_Id == 0)
                return;

            cFrm_OldId = cFrm_Id;
            if (!ShowConfirm(GetLanguage(Common.Language.LangConfigType.DoYouWantToDeleteThisRecord))) return;

            // Deletes the loaded model; on success the matching row is removed from dataSource and
            // the grid is repainted.
            var serviceOut = _LookupService.DeleteKetQuaXuLy(KetQuaXuLyModel);
            if (!CheckResultIsSuccess(serviceOut))
            {
                ShowWarning(serviceOut.Description);
                return;
            }

            ViewKetQuaXuLy KetQuaXuLy = dataSource.SingleOrDefault(p => p.Id == KetQuaXuLyModel.Id);
            dataSource.Remove(KetQuaXuLy);
            WList.Refresh();

            cFrm_Id = 0;
            KetQuaXuLyModel = null;
            ClearControls(panelDetails);

            // Re-shows whichever row the grid now has selected, if any.
            WList_RowColChange(sender, e);
        }

        private void Frm_KetQuaXuLy_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing while in edit mode asks for confirmation; declining sets Cancel and the form
            // stays open.
            if (!EnableControl && !ShowConfirm(GetLanguage(Common.Language.LangConfigType.DoYouWantToLeaveThisPage)))
                e.Cancel = true;
        }

        /// <summary>
        /// KeyPreview routes keys here first. Each shortcut runs only if its button is enabled, so
        /// mode and permissions apply to keys too. Ctrl is tested before Shift, so
        /// Ctrl+Shift+Delete matches no case.
        /// </summary>
        private void Frm_KetQuaXuLy_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.N:
                        if (cmdAdd.Enabled) cmdAdd_Click(sender, e);
                        break;

                    case Keys.S:
                        if (cmdSave.Enabled) cmdSave_Click(sender, e);
                        break;
                }
            }
            else if (e.Shift)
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
                    // In edit mode, Escape asks before cancelling. If the user declines, cmdQuit
                    // is disabled in that mode, so nothing happens. In browse mode cmdUnSave is
                    // disabled and Escape closes the form.
                    case Keys.Escape:
                        if (cmdUnSave.Enabled && ShowConfirm(GetLanguage(Common.Language.LangConfigType.DoYouWantToCancelInputData))) cmdUnSave_Click(sender, e);
                        else if (cmdQuit.Enabled) cmdQuit_Click(sender, e);
                        break;
                }
            }
        }


        private void WList_RowColChange(object sender, EventArgs e)
        {
            // isLoaded is false while the list is rebound, so row changes raised by setting
            // DataSource do not trigger ShowData.
            if (!isLoaded) return;
            // Row indexes of 0 or below are skipped, which covers the header row and the
            // no-selection case.
            if (!(WList.Row > 0)) return;

            // Reads the hidden Id column, which GetListKetQuaXuLy keeps in the grid for this
            // purpose.
            ShowData(Int32.Parse(WList.Rows[WList.Row]["Id"].ToString()));
        }

        #endregion


        #region FrmMethod
        

        private void GetListKetQuaXuLy()
        {
            // Blocks WList_RowColChange while DataSource is replaced; every exit path below
            // restores it.
            isLoaded = false;
            try
            {
                var serviceOut = _LookupService.GetListKetQuaXuLy();
                if (!CheckResultIsSuccess(serviceOut))
                {
                    ShowWarning(serviceOut.Description);
                    isLoaded = true;
                    return;
                }

                // A null IsKetThucXuLy from the service is shown as false.
                dataSource = new SortableBindingList<ViewKetQuaXuLy>(serviceOut.ObjectValue.Select(p => new ViewKetQuaXuLy {
                                        Id = p.Id,
                                        Ten = p.Ten,
                                        IsKetThucXuLy = p.IsKetThucXuLy ?? false
                                    }).ToList());

                WList.DataSource = dataSource;

                // Hidden but still bound, so the row's Id stays readable.
                WList.Cols["Id"].Visible = false;
                WList.Cols["IsKetThucXuLy"].Width= 120;

            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
            }

            // Reached after a caught exception as well, so row selection works again even if
            // loading failed.
            isLoaded = true;
        }

        

        private void ShowData(Int32 KetQuaXuLyId)
        {
            // On failure KetQuaXuLyModel and cFrm_Id keep their previous values.
            var serviceOut = _LookupService.GetKetQuaXuLyById(KetQuaXuLyId);
            if (!CheckResultIsSuccess(serviceOut))
            {
                ShowWarning(serviceOut.Description);
                return;
            }

            KetQuaXuLyModel = serviceOut.ObjectValue;
            cFrm_Id = KetQuaXuLyModel.Id;

            txtTen.Text = KetQuaXuLyModel.Ten;
            chkIsKetThucXuLy.Checked = KetQuaXuLyModel.IsKetThucXuLy ?? false;
        }

    

        private void CreateNewData()
        {

            try
            {
                var ketQuaXuLy = new KetQuaXuLy();
                // The name is trimmed, and the current user is set as both creator and last
                // editor.
                ketQuaXuLy.Ten = txtTen.Text.Trim();
                ketQuaXuLy.IsKetThucXuLy = chkIsKetThucXuLy.Checked;
                ketQuaXuLy.NgayTao = DateTime.Now;
                ketQuaXuLy.NgaySua = DateTime.Now;
                ketQuaXuLy.NguoiTao_Id = currentNguoiDungId;
                ketQuaXuLy.NguoiSua_Id = currentNguoiDungId;


                var serviceOut = _LookupService.InsertKetQuaXuLy(ketQuaXuLy);
                if (!CheckResultIsSuccess(serviceOut))
                {
                    ShowWarning(serviceOut.Description);
                    return;
                }

                // The id assigned by the service is used for the new grid row and the reload
                // below.
                cFrm_Id = serviceOut.ObjectValue.Id;

                dataSource.Add(new ViewKetQuaXuLy { Id = serviceOut.ObjectValue.Id, Ten = serviceOut.ObjectValue.Ten, IsKetThucXuLy = serviceOut.ObjectValue.IsKetThucXuLy ?? false });


                // Returns to browse mode, then ShowData reloads the stored record, so the panel
                // shows the saved values and KetQuaXuLyModel is set for later edits.
                EnableControl = true;
                ShowData(cFrm_Id);
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
                return;
            }
        }

      

        private void UpdateData()
        {

            try
            {
                // Edits the loaded model in place. If the service rejects the update, the model
                // keeps these values and the form stays in edit mode.
                KetQuaXuLyModel.Ten = txtTen.Text.Trim();
                KetQuaXuLyModel.IsKetThucXuLy = chkIsKetThucXuLy.Checked;
                KetQuaXuLyModel.NgaySua = DateTime.Now;
                KetQuaXuLyModel.NguoiSua_Id = currentNguoiDungId;


                var serviceOut = _LookupService.UpdateKetQuaXuLy(KetQuaXuLyModel);
                if (!CheckResultIsSuccess(serviceOut))
                {
                    ShowWarning(serviceOut.Description);
                    return;
                }

                // The grid row with the same Id is overwritten from the service result, and
                // Refresh repaints it.
                ViewKetQuaXuLy Hang = dataSource.SingleOrDefault(p => p.Id == KetQuaXuLyModel.Id);
                Hang.Id = serviceOut.ObjectValue.Id;
                Hang.Ten = serviceOut.ObjectValue.Ten;
                Hang.IsKetThucXuLy = serviceOut.ObjectValue.IsKetThucXuLy ?? false;
                WList.Refresh();

                EnableControl = true;
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
                return;
            }
        }

       
        #endregion
      

    }
}
