/*
 * Shows a grid of KhoHang records for the branches picked in cboChiNhanh and lets the user add,
 * edit and delete one record at a time through LookupService. The EnableControl property switches
 * between browse mode (true) and edit mode (false). cFrm_Id holds the current record, with 0
 * meaning a new one, and cFrm_OldId holds the record to show again when an edit is cancelled. A
 * row change in the grid calls ShowData, which loads KhoHangModel and sets cFrm_Id. Save then
 * calls CreateNewData or UpdateData, and only leaves edit mode when one of them sets _SaveOk.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using WIN_PROJECT.Untils;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Services;
using C1.Win.C1FlexGrid;
using WIN_PROJECT.Common.List;
using System.Linq;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Document;
using WIN_PROJECT.Common;
using WIN_PROJECT.Common.Sercuritys;
using WIN_PROJECT.Common.Language;
using WIN_PROJECT.Services.HETHONG;

namespace WIN_PROJECT.HangHoa
{
    public partial class Frm_KhoHang : BaseForm
    {
        /// <summary>
        /// Load uses this code when cFrm_MaChucNang is null or empty.
        /// </summary>
        readonly string cFrm_BaseMaChucNang = "KHO_HANG";
        LookupService _LookupService;
        ChucNangService _ChucNangService;
        /// <summary>
        /// GetListKhoHang replaces this list on every reload and rebinds the grid to the new one.
        /// </summary>
        private BindingList<ViewKhoHang> dataSource = new SortableBindingList<ViewKhoHang>();
        private Random rand = new Random((int)DateTime.Now.Ticks);
        /// <summary>
        /// ShowData sets this to the record it loaded, and Add and a successful Delete set it to
        /// null. Edit, Delete and UpdateData read it, so they rely on ShowData having run for the
        /// current cFrm_Id.
        /// </summary>
        private Models.Base.KhoHang KhoHangModel;
        private bool _EnableControl;
        /// <summary>
        /// cmdSave_Click sets this to false, and it becomes true only after the service reports
        /// success. It decides whether the form goes back to browse mode.
        /// </summary>
        private bool _SaveOk;

        public Frm_KhoHang()
        {
            InitializeComponent();
            // Lets the form's KeyDown handler see the shortcut keys before the focused control
            // does.
            this.KeyPreview = true;
            _LookupService = new LookupService();
            _ChucNangService = new ChucNangService();
        }

        private void Frm_KhoHang_Load(object sender, EventArgs e)
        {
            cFrm_MaChucNang = String.IsNullOrEmpty(cFrm_MaChucNang) ? cFrm_BaseMaChucNang : cFrm_MaChucNang;

            // get session quyen user dang su dung
            GetQuyenNguoiDung();

            // Without the view right, the form shows a warning and disposes itself instead of
            // loading data.
            if (!isXem)
            {
                ShowWarning(GetLanguage(LangConfigType.NoPermission));
                this.Dispose();
            }
            else
            {
                lblMaChiNhanh.Text = "";

                EnableControl = true;
                WList.AllowEditing = false;
                // The branch combo must be filled before GetListKhoHang, because the list query
                // reads the selected branch ids from it.
                BuildComboChiNhanhWithAll(cboChiNhanh);
                GetListKhoHang();
            }
        }

        /// <summary>
        /// When true, each action button also needs its permission flag. For example, with value
        /// true and isSua false, Edit stays disabled. When false, only Save and Cancel are enabled,
        /// the grid and the branch combo are locked, and txtTen becomes editable.
        /// </summary>
        private Boolean EnableControl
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
                // Save and Cancel always take the opposite state of the other buttons.
                cmdSave.Enabled = !value;
                cmdUnSave.Enabled = !value;
                cboChiNhanh.Enabled = value;
                WList.Enabled = value;
                txtTen.ReadOnly = value;
            }
        }

        private void cmdQuit_Click(object sender, EventArgs e)
        {
            this.Dispose();
        }

        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            GetListKhoHang();
        }

        private void cmdPrint_Click(object sender, EventArgs e)
        {
        }

        private void cmdExportExcel_Click(object sender, EventArgs e)
        {
        }

        private void cmdAdd_Click(object sender, EventArgs e)
        {
            // Keeps the record that was shown so that Cancel can show it again. cFrm_Id 0 then
            // tells cmdSave_Click to insert.
            if (cFrm_Id != 0)
                cFrm_OldId = cFrm_Id;
            cFrm_Id = 0;
            KhoHangModel = null;
            ClearControls(panelDetails);
            EnableControl = false;
            txtTen.Focus();
        }

        private void cmdEdit_Click(object sender, EventArgs e)
        {
            if (cFrm_Id == 0) return;
            // Editing is blocked when the record's branch fails CheckAllowChiNhanh.
            if (!CheckAllowChiNhanh(KhoHangModel.ChiNhanh_Id.Value)) return;
            cFrm_OldId = cFrm_Id;
            EnableControl = false;
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            _SaveOk = false;
            if(cFrm_Id == 0) CreateNewData();
            else UpdateData();
            // After a validation or service failure the form stays in edit mode, so the user can
            // correct the input and save again.
            if (_SaveOk) EnableControl = true;
        }

        private void cmdUnSave_Click(object sender, EventArgs e)
        {
            ClearControls(panelDetails);
            // When cFrm_OldId is 0 there was no earlier record, and the detail panel stays empty.
            if (cFrm_OldId != 0) ShowData(cFrm_OldId);
            EnableControl = true;
        }

        private void cmdDel_Click(object sender, EventArgs e)
        {
            if (cFrm_Id == 0) return;
            if (!CheckAllowChiNhanh(KhoHangModel.ChiNhanh_Id.Value)) return;
            cFrm_OldId = cFrm_Id;

            if (!ShowConfirm(GetLanguage(LangConfigType.Confirm))) return;
            ServiceResponse response = _LookupService.DeleteKhoHang(KhoHangModel);
            if (!CheckResultIsSuccess(response))
            {
                ShowWarning(response.Description);
                return;
            }
            // The deleted row is removed from the bound list here instead of reloading the whole
            // list from the service.
            var m = dataSource.SingleOrDefault(p => p.Id == KhoHangModel.Id);
            dataSource.Remove(m);
            WList.Refresh();

            cFrm_Id = 0;
            KhoHangModel = null;
            ClearControls(panelDetails);
            // Runs the row-change handler again, so the row the grid now selects is shown in the
            // detail panel.
            WList_RowColChange(sender, e);
        }

        private void Frm_KhoHang_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing while in edit mode asks for confirmation. If the user declines, the close is
            // cancelled.
            if (!EnableControl && !ShowConfirm(GetLanguage(LangConfigType.CancelAndClosePosBook)))
                e.Cancel = true;
        }

        private void Frm_KhoHang_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl is tested before Shift, so Ctrl+Shift+Delete never reaches the delete branch.
            // Each shortcut checks its button's Enabled state, so it follows the same mode and
            // permission rules as the button.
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
                    default:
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
                    default:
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
                        // In edit mode a confirmed Escape cancels the edit. Otherwise Escape
                        // quits, but only when Quit is enabled, which happens only in browse mode.
                        if (cmdUnSave.Enabled && ShowConfirm(GetLanguage(LangConfigType.CancelAndQuit))) cmdUnSave_Click(sender, e);
                        else if (cmdQuit.Enabled) cmdQuit_Click(sender, e);
                        break;
                    default:
                        break;
                }
            }
        }

        private void WList_RowColChange(object sender, EventArgs e)
        {
            // isLoaded is false while GetListKhoHang rebinds the grid, so rebinding does not
            // trigger a load here. Row indexes of 0 or less are not treated as data rows.
            if (!isLoaded || WList.Row <= 0) return;
            // The Id column is hidden but is still read here to find the record.
            ShowData(int.Parse(WList.Rows[WList.Row]["Id"].ToString()));
        }

        private void GetListKhoHang()
        {
            // isLoaded is set back to true on every exit path: success, a failed response and an
            // exception.
            isLoaded = false;
            try
            {
                var ChiNhanhIds = GetValueComboChiNhanh(cboChiNhanh);
                ServiceObjectRepsonse<List<Models.Base.KhoHang>> response = _LookupService.GetListKhoHang(ChiNhanhIds);
                if (!CheckResultIsSuccess(response))
                {
                    ShowWarning(response.Description);
                    isLoaded = true;
                    return;
                }

                dataSource = new SortableBindingList<ViewKhoHang>();
                ClientService _ClientService = new ClientService();

                foreach (Models.Base.KhoHang detail in response.ObjectValue)
                {
                    dataSource.Add(new ViewKhoHang()
                    {
                        Id = detail.Id,
                        TenKhoHang = detail.Ten,
                        MaChiNhanh = _ClientService.GetChiNhanhById(detail.ChiNhanh_Id.Value).ObjectValue.Ma
                    });
                }

                WList.DataSource = dataSource;
                // Columns are generated from the binding, so Id can only be hidden after
                // DataSource is set.
                WList.Cols["Id"].Visible = false;
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
            }
            isLoaded = true;
        }

        private void ShowData(int KhoHangId)
        {
            ServiceObjectRepsonse<Models.Base.KhoHang> response = _LookupService.GetKhoHangById(KhoHangId);
            if (!CheckResultIsSuccess(response))
            {
                ShowWarning(response.Description);
                return;
            }

            KhoHangModel = response.ObjectValue;
            // Setting cFrm_Id here points Edit, Delete and Save at the record just shown.
            cFrm_Id = KhoHangModel.Id;
            txtTen.Text = KhoHangModel.Ten;
            ServiceObjectRepsonse<ChiNhanh> repChiNhanh = _ChucNangService.GetChiNhanhById(KhoHangModel.ChiNhanh_Id.Value);
            // The status label shows the record's own branch code, fetched through
            // ChucNangService.
            lblMaChiNhanh.Text = repChiNhanh.ObjectValue.Ma;
        }

        private bool CheckValid()
        {
            // A name that is empty or only whitespace fails validation.
            if (txtTen.Text.Trim() == "")
            {
                ShowWarning("Chưa nhập tên kho hàng");
                txtTen.Focus();
                return false;
            }
            else return true;
        }

        private void CreateNewData()
        {
            try
            {
                if (!CheckValid()) return;
                Models.Base.KhoHang m = new Models.Base.KhoHang()
                {
                    Ten = txtTen.Text.Trim(),
                    ChiNhanh_Id = Session.currentChiNhanh.Id,
                    NgayTao = DateTime.Now,
                    NgaySua = DateTime.Now,
                    NguoiTao_Id = currentNguoiDungId,
                    NguoiSua_Id = currentNguoiDungId
                };

                ServiceObjectRepsonse<Models.Base.KhoHang> response = _LookupService.InsertKhoHang(m);
                if (!CheckResultIsSuccess(response))
                {
                    ShowWarning(response.Description);
                    return;
                }

                _SaveOk = true;
                // The list is reloaded and ShowData runs for the new id, so KhoHangModel and the
                // detail panel reflect the saved record.
                cFrm_Id = response.ObjectValue.Id;
                GetListKhoHang();
                ShowData(cFrm_Id);
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
            }
        }

        private void UpdateData()
        {
            try
            {
                if (!CheckValid()) return;
                // The changes are written onto the KhoHangModel loaded by ShowData, so fields not
                // set here are sent back unchanged.
                KhoHangModel.Ten = txtTen.Text.Trim();
                KhoHangModel.NgaySua = DateTime.Now;
                KhoHangModel.NguoiSua_Id = currentNguoiDungId;

                ServiceObjectRepsonse<Models.Base.KhoHang> response = _LookupService.UpdateKhoHang(KhoHangModel);
                if (!CheckResultIsSuccess(response))
                {
                    ShowWarning(response.Description);
                    return;
                }
                _SaveOk = true;
                // Only the grid is reloaded here. cFrm_Id and KhoHangModel still refer to the
                // edited record.
                GetListKhoHang();
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
            }
        }
    }
}
