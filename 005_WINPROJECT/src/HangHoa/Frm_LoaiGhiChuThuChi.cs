/*
 * Lets the user browse, add, edit and delete name-plus-flag lookup records through LookupService,
 * with a grid of Id/Ten rows beside an edit panel. Picking a grid row fetches the full record by
 * Id into the panel and sets cFrm_Id. Add and Edit switch to edit mode through EnableControl =
 * false. Save inserts when cFrm_Id is 0 and updates otherwise. cFrm_Id, cFrm_OldId and
 * LoaiGhiChuThuChiModel carry the current record between handlers, and cFrm_OldId lets Cancel
 * bring back the record shown before editing began.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

using WIN_PROJECT.Untils;
using WIN_PROJECT.Common;
using WIN_PROJECT.Services;
using WIN_PROJECT.Models;
using WIN_PROJECT.Common.Language;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Common.List;
using WIN_PROJECT.Document;
namespace WIN_PROJECT.HangHoa
{
    public partial class Frm_LoaiGhiChuThuChi : BaseForm
    {
        private LookupService _LookupService;
        /// <summary>
        /// Function code used only when no cFrm_MaChucNang was assigned before the form loads.
        /// </summary>
        private readonly string cFrm_BaseMaChucNang = "LOAI_GHI_CHU_THU_CHI";

        /// <summary>
        /// Full record last loaded by ShowData. It is set to null by Add, Refresh and Delete, and
        /// UpdateData and the delete call both act on it.
        /// </summary>
        private LoaiGhiChuThuChi LoaiGhiChuThuChiModel;

        /// <summary>
        /// Grid rows hold only Id and Ten. GetListLoaiGhiChuThuChi replaces this whole list on
        /// every load and binds the grid to the new instance.
        /// </summary>
        private BindingList<ViewLoaiGhiChuThuChi> dataSource = new SortableBindingList<ViewLoaiGhiChuThuChi>();
        private bool _EnableControl;

        public Frm_LoaiGhiChuThuChi()
        {
            InitializeComponent();
            this.KeyPreview = true;
            _LookupService = new LookupService();
        }

        private void Frm_LoaiGhiChuThuChi_Load(object sender, EventArgs e)
        {
            // Keeps a function code set by the caller and falls back to the default otherwise.
            cFrm_MaChucNang = !string.IsNullOrEmpty(cFrm_MaChucNang) ? cFrm_MaChucNang : cFrm_BaseMaChucNang;

            GetQuyenNguoiDung();
            // Without view permission the form warns, disposes itself and returns before any data
            // is loaded.
            if (!isXem)
            {
                ShowWarning(this.GetLanguage(LangConfigType.Permission));
                this.Dispose();
                return;
            }

            EnableControl = true;
            WList.AllowEditing = false;
            ClearControls(panelDetails);
            // Loading runs last, so the grid fills only after the panel is cleared and the form is
            // in browse mode.
            GetListLoaiGhiChuThuChi();

        }

        /// <summary>
        /// True means browse mode: commands are enabled subject to permission flags, Save and
        /// Cancel are off, the grid is usable and the fields are locked. False inverts all of this
        /// for editing. FormClosing reads this value to detect edits that are still open.
        /// </summary>
        private bool EnableControl
        {
            get { return _EnableControl; }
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
                chkIsGiamDoanhThu.Enabled = !value;
            }
        }

        private void cmdQuit_Click(object sender, EventArgs e)
        {
            this.Dispose();
        }

        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            // Forgets the current record, then reruns Load, which checks permissions again and
            // rebuilds the list.
            cFrm_Id = 0;
            LoaiGhiChuThuChiModel = null;
            Frm_LoaiGhiChuThuChi_Load(sender, e);
        }


        private void cmdPrint_Click(object sender, EventArgs e)
        {
        }

        private void cmdExportExcel_Click(object sender, EventArgs e)
        {
        }

        private void cmdAdd_Click(object sender, EventArgs e)
        {
            // Remembers the shown record so Cancel can redisplay it. If none is shown, cFrm_OldId
            // keeps its earlier value.
            if (cFrm_Id != 0)
                cFrm_OldId = cFrm_Id;

            // A zero Id marks the panel as a new record, so Save will insert.
            cFrm_Id = 0;
            LoaiGhiChuThuChiModel = null;
            ClearControls(panelDetails);
            EnableControl = false;
            txtTen.Focus();
        }

        private void cmdEdit_Click(object sender, EventArgs e)
        {
            // Edit needs a loaded record to work on.
            if (cFrm_Id == 0)
                return;

            cFrm_OldId = cFrm_Id;
            EnableControl = false;
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            // Example: after Add, cFrm_Id is 0 and CreateNewData runs. After selecting the row
            // with Id 7 and pressing Edit, cFrm_Id is 7 and UpdateData runs.
            if (cFrm_Id == 0)
                CreateNewData();
            else
                UpdateData();
        }

        private void cmdUnSave_Click(object sender, EventArgs e)
        {
            ClearControls(panelDetails);
            // Reloads the remembered record from the service, so discarded edits disappear and
            // cFrm_Id and the model point at it again.
            if (cFrm_OldId != 0)
                ShowData(cFrm_OldId);
            EnableControl = true;
        }

        private void cmdDel_Click(object sender, EventArgs e)
        {
            if (cFrm_Id == 0)
                return;
            cFrm_OldId = cFrm_Id;

            if (!ShowConfirm(this.GetLanguage(LangConfigType.DeleteConfirm)))
                return;
            // Deletes the model that ShowData loaded for the current cFrm_Id.
            ServiceResponse rs = _LookupService.DeleteLoaiGhiChuThuChi(LoaiGhiChuThuChiModel);

            if (!CheckResultIsSuccess(rs))
            {
                ShowWarning(rs.Description);
                return;
            }
            // SingleOrDefault finds the grid row with the deleted Id. It throws if two rows share
            // that Id.
            ViewLoaiGhiChuThuChi deleteObj = dataSource.SingleOrDefault(p => p.Id == LoaiGhiChuThuChiModel.Id);
            dataSource.Remove(deleteObj);
            WList.Refresh();
            cFrm_Id = 0;
            LoaiGhiChuThuChiModel = null;
            ClearControls(panelDetails);
            // Brings the panel back in step with whichever row the grid now has selected.
            WList_RowColChange(sender, e);
        }
        private void Frm_LoaiGhiChuThuChi_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing asks for confirmation only in edit mode. Declining cancels the close and
            // keeps the form open.
            if (!EnableControl)
            {
                if (!ShowConfirm(this.GetLanguage(LangConfigType.CloseFormConfirm)))
                {
                    e.Cancel = true;
                }
            }
        }

        #region Control, KeyDown
        private void Frm_LoaiGhiChuThuChi_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl and Shift combinations return early, so they never reach the plain-key switch.
            // Every shortcut checks its button's Enabled state, so keys follow the same permission
            // and mode rules as the toolbar.
            if (e.Control) //Ctrl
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
                return;
            }
            else if (e.Shift) //Shift
            {
                switch (e.KeyCode)
                {
                    case Keys.Delete:
                        if (cmdDel.Enabled)
                            cmdDel_Click(sender, e);
                        break;
                }
                return;
            }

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
                    // In edit mode Escape asks to cancel, and if the user declines nothing happens
                    // because Quit is disabled then. In browse mode Cancel is disabled, so Escape
                    // quits.
                    if (cmdUnSave.Enabled && ShowConfirm(this.GetLanguage(LangConfigType.Cancel)))
                        cmdUnSave_Click(sender, e);
                    else if (cmdQuit.Enabled)
                        cmdQuit_Click(sender, e);
                    break;

            }
        }
        #endregion

        private void WList_RowColChange(object sender, EventArgs e)
        {
            // Ignored while the list is being rebound and when row 0, the header row, is current.
            if (!isLoaded || WList.Row <= 0)
                return;
            // Reads the hidden Id column of the selected row and fetches the full record, because
            // the grid row lacks the flag.
            ShowData(Int32.Parse(WList.Rows[WList.Row]["Id"].ToString()));
        }

        private void GetListLoaiGhiChuThuChi()
        {
            // Clearing isLoaded stops RowColChange, fired during rebinding, from loading records
            // mid-load.
            isLoaded = false;
            try
            {
                ServiceObjectRepsonse<List<LoaiGhiChuThuChi>> serviceObject = _LookupService.GetListLoaiGhiChuThuChi();
                if (!CheckResultIsSuccess(serviceObject))
                {
                    ShowWarning(serviceObject.Description);
                    // isLoaded is restored before the early return so row selection works again.
                    isLoaded = true;
                    return;
                }

                dataSource = new SortableBindingList<ViewLoaiGhiChuThuChi>
                    (
                    serviceObject.ObjectValue.Select(
                        p => new ViewLoaiGhiChuThuChi
                        {
                            Id = p.Id,
                            Ten = p.Ten
                        }
                    ).ToList()
                    );

                WList.DataSource = dataSource;
                // The Id column is hidden from view but still read by WList_RowColChange.
                WList.Cols["Id"].Visible = false;
            }
            catch (Exception exc)
            {
                ShowWarning(exc.Message);
            }
            // Reached after both success and a caught exception.
            isLoaded = true;
        }

        private void ShowData(int LoaiGhiChuThuChiId)
        {
            ServiceObjectRepsonse<LoaiGhiChuThuChi> serviceObject = _LookupService.GetLoaiGhiChuThuChiById(LoaiGhiChuThuChiId);

            if (!CheckResultIsSuccess(serviceObject))
            {
                ShowWarning(serviceObject.Description);
                return;
            }

            LoaiGhiChuThuChiModel = serviceObject.ObjectValue;
            // From here the loaded record is the target of Edit, Delete and Save.
            cFrm_Id = LoaiGhiChuThuChiModel.Id;
            txtTen.Text = LoaiGhiChuThuChiModel.Ten;
            chkIsGiamDoanhThu.Checked= LoaiGhiChuThuChiModel.IsGiamDoanhThu;
        }

        private void CreateNewData()
        {
            try
            {
                // The name is trimmed. Creation and modification stamps both take the current time
                // and user.
                LoaiGhiChuThuChi LoaiGhiChuThuChiNew = new LoaiGhiChuThuChi
                {
                    Ten = txtTen.Text.Trim(),
                    NgayTao = DateTime.Now,
                    NgaySua = DateTime.Now,
                    NguoiTao_Id = currentNguoiDungId,
                    NguoiSua_Id = currentNguoiDungId,
                    IsGiamDoanhThu = chkIsGiamDoanhThu.Checked
                };

                ServiceObjectRepsonse<LoaiGhiChuThuChi> serviceObject = _LookupService.InsertLoaiGhiChuThuChi(LoaiGhiChuThuChiNew);
                if (!CheckResultIsSuccess(serviceObject))
                {
                    ShowWarning(serviceObject.Description);
                    return;
                }
                // The service returns the stored record with its new Id, and the grid row is built
                // from that returned record.
                cFrm_Id = serviceObject.ObjectValue.Id;
                dataSource.Add(new ViewLoaiGhiChuThuChi()
                {
                    Id = serviceObject.ObjectValue.Id,
                    Ten = serviceObject.ObjectValue.Ten
                });
                EnableControl = true;
                // Reloading through ShowData fills LoaiGhiChuThuChiModel, so a later Edit or
                // Delete works on the new record.
                ShowData(cFrm_Id);
            }
            catch (Exception exc)
            {
                ShowWarning(exc.Message);
            }
        }

        private void UpdateData()
        {
            try
            {
                // Edits change the loaded model in place before the call. If the service fails,
                // the model keeps the edited values and the form stays in edit mode so the user
                // can retry or cancel.
                LoaiGhiChuThuChiModel.Ten = txtTen.Text.Trim();
                LoaiGhiChuThuChiModel.NgaySua = DateTime.Now;

                LoaiGhiChuThuChiModel.NguoiSua_Id = currentNguoiDungId;
                LoaiGhiChuThuChiModel.IsGiamDoanhThu = chkIsGiamDoanhThu.Checked;

                ServiceObjectRepsonse<LoaiGhiChuThuChi> serviceObject = _LookupService.UpdateLoaiGhiChuThuChi(LoaiGhiChuThuChiModel);
                if (!CheckResultIsSuccess(serviceObject))
                {
                    ShowWarning(serviceObject.Description);
                    return;
                }
                // Copies the returned values into the matching grid row, and Refresh repaints it.
                ViewLoaiGhiChuThuChi updateObj = dataSource.SingleOrDefault(p => p.Id == LoaiGhiChuThuChiModel.Id);
                updateObj.Id = serviceObject.ObjectValue.Id;
                updateObj.Ten = serviceObject.ObjectValue.Ten;
                WList.Refresh();
                EnableControl = true;
            }
            catch (Exception exc)
            {
                ShowWarning(exc.Message);
            }
        }
    }
}
