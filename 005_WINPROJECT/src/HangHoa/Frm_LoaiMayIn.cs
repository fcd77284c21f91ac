/*
 * Lists printer-type records for the chosen branch and status in a grid, and lets the user add,
 * edit or delete one through the details panel. Records are fetched from LookupService filtered by
 * the branch combo, then filtered locally by the active flag. EnableControl switches the form
 * between browse mode (true) and edit mode (false). cFrm_Id holds the shown record's id, with 0
 * meaning a new record, and cFrm_OldId remembers the earlier selection so a cancel can restore it.
 * isLoaded is cleared while the grid is rebuilt, so row-change and combo handlers skip work until
 * the rebuild ends.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using WIN_PROJECT.Common;
using WIN_PROJECT.Document;
using WIN_PROJECT.Models;
using WIN_PROJECT.Services;
using WIN_PROJECT.Common.Sercuritys;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Common.Language;

namespace WIN_PROJECT.HangHoa
{
    public partial class Frm_LoaiMayIn : WIN_PROJECT.Untils.BaseForm
    {
        private LookupService _LookupService;
        private ClientService _ClientService;
        /// <summary>
        /// The record last loaded by ShowData; it is null after Add starts or after a delete. Edit
        /// and Delete dereference it, relying on cFrm_Id being nonzero only after ShowData has set
        /// both.
        /// </summary>
        private LoaiMayIn LoaiMayInModel;

        /// <summary>
        /// Replaced by a new list on every reload; Delete removes rows from it directly instead of
        /// reloading.
        /// </summary>
        private BindingList<ViewLoaiMayIn> dataSource = new Common.List.SortableBindingList<ViewLoaiMayIn>();

        /// <summary>
        /// Used as the permission function code when the caller has not set one.
        /// </summary>
        private readonly string cFrm_BaseMaChucNang = "LOAI_MAY_IN";

        private bool _EnableControl;

        public Frm_LoaiMayIn()
        {
            InitializeComponent();
            KeyPreview = true;

            _LookupService = new LookupService();
            _ClientService = new ClientService();
        }
        private void Frm_LoaiMayIn_Load(object sender, EventArgs e)
        {
            // A function code already supplied to the form is kept; otherwise the default above is
            // used before permissions are read.
            cFrm_MaChucNang = !string.IsNullOrEmpty(cFrm_MaChucNang) ? cFrm_MaChucNang : cFrm_BaseMaChucNang;
            GetQuyenNguoiDung();
            // Without view permission, the user is warned and the form is disposed without loading
            // anything.
            if (!isXem)
            {
                ShowWarning(GetLanguage(LangConfigType.Notify_No_ThaoTac));
                Dispose();
            }
            else
            {
                lblMaChiNhanh.Text = "";
                EnableControl = true;
                WList.AllowEditing = false;
                ClearControls(panelDetails);
                // Index 0 selects active records; GetListLoaiMayIn below does the first load once
                // both branch combos are built.
                cboTinhTrang.SelectedIndex = 0;

                BuildComboChiNhanhWithAll(cboChiNhanh);
                BuildComboChiNhanhNotWithAll(cboChiNhanhEdit);                

                GetListLoaiMayIn();
            }
        }

        /// <summary>
        /// Setting true enters browse mode: Add, Edit, Delete and Export are enabled only where the
        /// matching permission also holds, Save and Cancel are disabled, and the detail fields are
        /// locked. Setting false does the reverse and disables the grid and filters, so the
        /// selection cannot change mid-edit.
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

                cboChiNhanh.Enabled = value;
                WList.Enabled = value;
                cboTinhTrang.Enabled = value;

                txtTen.ReadOnly = value;
                cboChiNhanhEdit.Enabled = !value;
                chkKichHoat.Enabled = !value;
            }
        }

        private void cboTinhTrang_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips the reload while a load is already running or before the form has finished
            // loading.
            if (!isLoaded) return;
            GetListLoaiMayIn();
        }

        private void cmdQuit_Click(object sender, EventArgs e)
        {
            Dispose();
        }

        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            GetListLoaiMayIn();
        }

        private void cmdPrint_Click(object sender, EventArgs e)
        {

        }

        private void cmdExportExcel_Click(object sender, EventArgs e)
        {

        }

        private void cmdAdd_Click(object sender, EventArgs e)
        {
            // Only a nonzero id is saved, so pressing Add twice still keeps the record shown
            // before the first Add for Cancel to restore.
            if (cFrm_Id != 0) cFrm_OldId = cFrm_Id;
            cFrm_Id = 0;
            LoaiMayInModel = null;

            ClearControls(panelDetails);
            EnableControl = false;
            txtTen.Focus();
            // A new record is labelled with the session's current branch code.
            lblMaChiNhanh.Text = Session.currentChiNhanh.Ma;
        }

        private void cmdEdit_Click(object sender, EventArgs e)
        {
            if (cFrm_Id == 0) return;
            // Edit is refused when the record's branch fails the base form's branch check.
            if (!CheckAllowChiNhanh(LoaiMayInModel.ChiNhanh_Id.Value)) return;

            cFrm_OldId = cFrm_Id;
            EnableControl = false;
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            // An id of 0 means the details panel holds a record not yet saved.
            if (cFrm_Id == 0) CreateNewData();
            else UpdateData();
        }

        private void cmdUnSave_Click(object sender, EventArgs e)
        {
            ClearControls(panelDetails);
            // Restores the record shown before Add or Edit; after cancelling an Add from an empty
            // selection, the panel stays cleared.
            if (cFrm_OldId != 0) ShowData(cFrm_OldId);
            EnableControl = true;
        }

        private void cmdDel_Click(object sender, EventArgs e)
        {
            if (cFrm_Id == 0) return;
            if (!CheckAllowChiNhanh(LoaiMayInModel.ChiNhanh_Id.Value)) return;

            cFrm_OldId = cFrm_Id;
            // The delete goes ahead only after the user confirms.
            if (!ShowConfirm(GetLanguage(LangConfigType.Notify_XacNhanXoa))) return;

            var response = _LookupService.DeleteLoaiMayIn(LoaiMayInModel);
            if (!CheckResultIsSuccess(response))
            {
                ShowWarning(response.Description);
                return;
            }

            // The row is removed locally rather than reloaded; calling the row-change handler then
            // shows whichever row the grid now has current.
            var LoaiMayInCurrent = dataSource.SingleOrDefault(p => p.Id == LoaiMayInModel.Id);
            dataSource.Remove(LoaiMayInCurrent);
            WList.Refresh();

            cFrm_Id = 0;
            LoaiMayInModel = null;
            ClearControls(panelDetails);
            WList_RowColChange(sender, e);
        }

        private void Frm_LoaiMayIn_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing while in edit mode asks whether to discard unsaved changes, and declining
            // cancels the close.
            if (!EnableControl && !ShowConfirm(GetLanguage(LangConfigType.Notify_ThayDoiChuaLuu))) e.Cancel = true;
        }     

        private void Frm_LoaiMayIn_KeyDown(object sender, KeyEventArgs e)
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
                    case Keys.Escape:
                        // In edit mode Escape asks to discard; if the user declines, Quit is
                        // disabled then, so nothing happens. In browse mode Cancel is disabled, so
                        // Escape quits the form.
                        if (cmdUnSave.Enabled && ShowConfirm(GetLanguage(LangConfigType.Notify_ThayDoiChuaLuu))) cmdUnSave_Click(sender, e);
                        else if (cmdQuit.Enabled) cmdQuit_Click(sender, e);
                        break;
                    default:
                        break;
                }
            }
        }

        private void WList_RowColChange(object sender, EventArgs e)
        {
            // Row 0 is the grid's header row and holds no record.
            if (!isLoaded || WList.Row <= 0) return;
            ShowData(int.Parse(WList.Rows[WList.Row]["Id"].ToString()));
        }

        private void GetListLoaiMayIn()
        {
            // Keeps RowColChange and the status combo from reacting while the data source is
            // swapped.
            isLoaded = false;
            try
            {
                var chiNhanhs = GetValueComboChiNhanh(cboChiNhanh);
                var response = _LookupService.GetListLoaiMayIn(chiNhanhs);
                if (!CheckResultIsSuccess(response))
                {
                    ShowWarning(response.Description);
                    // isLoaded must be restored before this early return, or later row and filter
                    // events would stay ignored.
                    isLoaded = true;
                    return;
                }

                dataSource = new Common.List.SortableBindingList<ViewLoaiMayIn>();
                // Index 0 keeps records whose flag is true; any other index keeps false and null
                // flags together.
                if (cboTinhTrang.SelectedIndex == 0) response.ObjectValue = response.ObjectValue.Where(x => x.KichHoat == true).ToList();
                else response.ObjectValue = response.ObjectValue.Where(x => x.KichHoat != true).ToList();
                foreach (var it in response.ObjectValue)
                {
                    dataSource.Add(new ViewLoaiMayIn
                    {
                        Id = it.Id,
                        Ten = it.Ten,
                        KichHoat = it.KichHoat ?? false,
                        MaChiNhanh = _ClientService.GetChiNhanhById(it.ChiNhanh_Id.Value).ObjectValue.Ma
                    });
                }
                WList.DataSource = dataSource;
                // Columns are configured after binding because the grid regenerates them from
                // ViewLoaiMayIn each time.
                WList.Cols["Id"].Visible = false;
                WList.Cols["Chon"].Visible = false;
                WList.Cols["KichHoat"].Width = 50;
                WList.Cols["MaChiNhanh"].Width = 100;
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
            }
            // Also reached after a caught exception, so the handlers are re-enabled even when
            // loading fails.
            isLoaded = true;
        }

        private void ShowData(int LoaiMayInId)
        {
            var response = _LookupService.GetLoaiMayInById(LoaiMayInId);
            if (!CheckResultIsSuccess(response))
            {
                ShowWarning(response.Description);
                return;
            }

            // cFrm_Id is set from the fetched record, so Edit and Delete act on what is displayed.
            LoaiMayInModel = response.ObjectValue;
            cFrm_Id = LoaiMayInModel.Id;
            txtTen.Text = LoaiMayInModel.Ten;
            chkKichHoat.Checked = LoaiMayInModel.KichHoat ?? false;
            var chiNhanh = _ClientService.GetChiNhanhById(LoaiMayInModel.ChiNhanh_Id.Value);
            lblMaChiNhanh.Text = chiNhanh.ObjectValue.Ma;
            // Setting SelectedValue relies on the edit combo being bound with branch ids as
            // values.
            cboChiNhanhEdit.SelectedValue = LoaiMayInModel.ChiNhanh_Id.Value;
        }

        /// <summary>
        /// Builds a new record from the panel and stamps creator, editor and both times with the
        /// current user and time. On success it returns to browse mode, reloads the grid and shows
        /// the saved record.
        /// </summary>
        private void CreateNewData()
        {
            try
            {
                var NewLoaiMayInModel = new LoaiMayIn()
                {
                    Ten = txtTen.Text.Trim(),

                    NgayTao = DateTime.Now,
                    NgaySua = DateTime.Now,
                    NguoiTao_Id = currentNguoiDungId,
                    NguoiSua_Id = currentNguoiDungId,
                    ChiNhanh_Id = int.Parse(cboChiNhanhEdit.SelectedValue.ToString()),
                    KichHoat = chkKichHoat.Checked
                };

                var response = _LookupService.InsertLoaiMayIn(NewLoaiMayInModel);
                if (!CheckResultIsSuccess(response))
                {
                    ShowWarning(response.Description);
                    return;
                }
                // The id returned by the service lets ShowData load the stored record right after
                // the reload.
                cFrm_Id = response.ObjectValue.Id;
                EnableControl = true;
                GetListLoaiMayIn();
                ShowData(cFrm_Id);
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
            }
        }

        /// <summary>
        /// Writes the panel values into the loaded record before calling the service. On failure,
        /// the in-memory record keeps the edited values and the form stays in edit mode.
        /// </summary>
        private void UpdateData()
        {
            try
            {
                LoaiMayInModel.Ten = txtTen.Text.Trim();
                LoaiMayInModel.NgaySua = DateTime.Now;
                LoaiMayInModel.NguoiSua_Id = currentNguoiDungId;
                LoaiMayInModel.ChiNhanh_Id = int.Parse(cboChiNhanhEdit.SelectedValue.ToString());
                LoaiMayInModel.KichHoat = chkKichHoat.Checked;

                var response = _LookupService.UpdateLoaiMayIn(LoaiMayInModel);
                if (!CheckResultIsSuccess(response))
                {
                    ShowWarning(response.Description);
                    return;
                }
                EnableControl = true;
                // The grid is reloaded so the edited name, branch and active flag appear in the
                // list.
                GetListLoaiMayIn();
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
            }
        }
    }
}
