/*
 * Maintains the list of units of measure (DonViTinh). It loads every record from LookupService
 * into dataSource, which is bound to the WList grid, and shows the selected row's name in txtTen.
 * Adding, editing and deleting also go through LookupService. cFrm_Id holds the id of the record
 * on screen, with 0 meaning a new record. cFrm_OldId remembers which record to show again when an
 * edit is abandoned. EnableControl switches between browse mode and edit mode, and isLoaded keeps
 * grid row events from firing while the list is being rebuilt.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using WIN_PROJECT.Common;
using WIN_PROJECT.Common.Language;
using WIN_PROJECT.Common.List;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Document;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Services;
using WIN_PROJECT.Untils;

namespace WIN_PROJECT.HangHoa
{
    public partial class Frm_DonViTinh : BaseForm
    {
        // Khai báo các biến.
        LookupService _LookupService;
        /// <summary>
        /// GetListDonViTinh replaces this list as a whole. Insert, update and delete change it in
        /// place and refresh the grid, so the service is not queried for the whole list again.
        /// </summary>
        BindingList<ViewDonViTinh> dataSource = new SortableBindingList<ViewDonViTinh>();
        /// <summary>
        /// The full record loaded by ShowData. UpdateData and the delete handler send this object
        /// back to the service, so it must match cFrm_Id. It is null after Add, Refresh or a
        /// delete.
        /// </summary>
        DonViTinh DonViTinhModel;
        /// <summary>
        /// Used as the function code only when cFrm_MaChucNang arrives empty, before the user's
        /// permissions are read.
        /// </summary>
        private readonly string cFrm_BaseMaChucNang = "DON_VI_TINH";
        bool _EnableControl;

        // Khởi tạo và Load các hàm.
        public Frm_DonViTinh()
        {
            InitializeComponent();
            KeyPreview = true;
            _LookupService = new LookupService();
        }
        private void Frm_DonViTinh_Load(object sender, EventArgs e)
        {
            // Load các quyền.
            cFrm_MaChucNang = !string.IsNullOrEmpty(cFrm_MaChucNang) ? cFrm_MaChucNang : cFrm_BaseMaChucNang;
            // Permissions must be read before EnableControl is set, because its setter combines
            // the mode with the isThem, isSua, isXoa and isXuatExcel flags.
            GetQuyenNguoiDung();
            if (!isXem)
            {
                ShowWarning(GetLanguage(LangConfigType.Permission));
                // Without view permission the form is disposed and the method returns, so no data
                // is loaded.
                Dispose();
                return;
            }

            EnableControl = true;
            WList.AllowEditing = false;
            ClearControls(panelDetails);
            GetListDonViTinh();
        }

        // Các function sử lý chung.
        bool EnableControl
        {
            // True means browse mode and false means edit mode. Closing, Escape and the button
            // states all depend on this value.
            get { return _EnableControl; }
            set 
            {
                _EnableControl = value;
                // Example: with value false and isThem true, Add is disabled, Save and Unsave are
                // enabled, the grid is disabled and txtTen becomes writable. Disabling the grid
                // keeps a row change from overwriting fields during an edit.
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


        // Sử lý các Sự kiện trên giao diện.
        private void cmdQuit_Click(object sender, EventArgs e)
        {
            Dispose();
        }
        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            // Clears the current record and then reruns the whole Load path, including the
            // permission check and a reload of the list.
            cFrm_Id = 0;
            DonViTinhModel = null;
            Frm_DonViTinh_Load(sender, e);
        }
        private void cmdPrint_Click(object sender, EventArgs e)
        {
        }
        private void cmdExportExcel_Click(object sender, EventArgs e)
        {
        }
        private void cmdAdd_Click(object sender, EventArgs e)
        {
            // Remembers the displayed record so Unsave can show it again. Setting cFrm_Id to 0
            // makes Save insert instead of update.
            if (cFrm_Id != 0) cFrm_OldId = cFrm_Id;
            cFrm_Id = 0;
            DonViTinhModel = null;
            ClearControls(panelDetails);
            EnableControl = false;
            txtTen.Focus();
        }
        private void cmdEdit_Click(object sender, EventArgs e)
        {
            // Editing needs a record on screen. Without one, the form stays in browse mode.
            if (cFrm_Id == 0) return;
            cFrm_OldId = cFrm_Id;
            EnableControl = false;
        }
        private void cmdSave_Click(object sender, EventArgs e)
        {
            // Save chooses its action from cFrm_Id: 0 means insert, anything else means update the
            // loaded DonViTinhModel.
            if (cFrm_Id == 0) CreateNewData();
            else UpdateData();
        }
        private void cmdUnSave_Click(object sender, EventArgs e)
        {
            ClearControls(panelDetails);
            // Reloads the remembered record from the service. If there was none, the fields stay
            // cleared.
            if (cFrm_OldId != 0) ShowData(cFrm_OldId);
            EnableControl = true;
        }
        private void cmdDel_Click(object sender, EventArgs e)
        {
            if (cFrm_Id == 0) return;
            
            cFrm_OldId = cFrm_Id;
            // Nothing is deleted unless the user confirms. A failed service call leaves the list
            // and the fields unchanged.
            if (!ShowConfirm(GetLanguage(LangConfigType.Sure))) return;
            ServiceResponse Response = _LookupService.DeleteDonViTinh(DonViTinhModel);
            if (!CheckResultIsSuccess(Response))
            {
                ShowWarning(Response.Description);
                return;
            }
            // Removes the grid row whose Id matches the deleted record. The row change handler
            // then shows whichever row the grid selects next.
            ViewDonViTinh item = dataSource.Where(p => p.Id == DonViTinhModel.Id).SingleOrDefault();
            dataSource.Remove(item);
            WList.Refresh();
            cFrm_Id = 0;
            DonViTinhModel = null;
            ClearControls(panelDetails);
            WList_RowColChange(sender, e);
        }
        private void Frm_DonViTinh_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing while in edit mode asks for confirmation, and answering no cancels the
            // close.
            if (!EnableControl && !ShowConfirm(GetLanguage(LangConfigType.Cancel))) e.Cancel = true;
        }
        private void Frm_DonViTinh_KeyDown(object sender, KeyEventArgs e)
        {
            // Each shortcut calls its handler only when the matching button is enabled, so keys
            // follow the same mode and permission rules as the toolbar.
            if (e.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.N: if (cmdAdd.Enabled) cmdAdd_Click(sender, e); break;
                    case Keys.S: if (cmdSave.Enabled) cmdSave_Click(sender, e); break;
                }
            }
            else if (e.Shift)
            {
                switch (e.KeyCode)
                {
                    case Keys.Delete: if (cmdDel.Enabled) cmdDel_Click(sender, e); break;
                }
            }
            else
            {
                switch (e.KeyCode)
                {
                    case Keys.F2: if (cmdEdit.Enabled) cmdEdit_Click(sender, e); break;
                    case Keys.F5: if (cmdRefresh.Enabled) cmdRefresh_Click(sender, e); break;
                    case Keys.F12: if (cmdPrint.Enabled) cmdPrint_Click(sender, e); break;
                    case Keys.Escape:
                        // In edit mode, a confirmed Escape discards the changes. If the user
                        // declines, Quit is disabled in edit mode, so nothing happens. In browse
                        // mode Escape closes the form.
                        if (cmdUnSave.Enabled && ShowConfirm(GetLanguage(LangConfigType.CancelEdit))) cmdUnSave_Click(sender, e);
                        else if (cmdQuit.Enabled) cmdQuit_Click(sender, e);
                        break;
                }
            }
            return;
        }
        private void WList_RowColChange(object sender, EventArgs e)
        {
            // Skipped while the list is reloading and for row 0. The id is read from the hidden Id
            // column.
            if (!isLoaded || WList.Row <= 0) return;
            ShowData(int.Parse(WList.Rows[WList.Row]["Id"].ToString()));
        }


        // Các function liên quan đến sử lý Database và Load dữ liệu.
        private void GetListDonViTinh()
        {
            // Cleared so that binding the new data source does not trigger ShowData. It is set
            // back to true on success, on a service failure and after an exception.
            isLoaded = false;
            try
            {
                ServiceObjectRepsonse<List<DonViTinh>> Response = _LookupService.GetListDonViTinh();
                if (!CheckResultIsSuccess(Response))
                {
                    ShowWarning(Response.Description);
                    isLoaded = true;
                    return;
                }
                dataSource = new SortableBindingList<ViewDonViTinh>(Response.ObjectValue.Select(p => new ViewDonViTinh()
                {
                    Id = p.Id,
                    Ten = p.Ten
                }).ToList());
                WList.DataSource = dataSource;
                // Hidden from view but kept, because WList_RowColChange reads the record id from
                // it.
                WList.Cols["Id"].Visible = false;
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
            }
            isLoaded = true;
        }
        private void ShowData(int DonViTinhId)
        {
            ServiceObjectRepsonse<DonViTinh> Response = _LookupService.GetDonViTinhById(DonViTinhId);
            if (!CheckResultIsSuccess(Response))
            {
                ShowWarning(Response.Description);
                return;
            }

            // The model and cFrm_Id are updated together, so Save and Delete always act on the
            // displayed record.
            DonViTinhModel = Response.ObjectValue;
            cFrm_Id = DonViTinhModel.Id;

            txtTen.Text = DonViTinhModel.Ten;
        }
        private void CreateNewData()
        {
            try
            {
                // A new record takes the current user as both creator and modifier, gets the
                // current time for both dates, and starts visible.
                DonViTinh _DonViTinh = new DonViTinh()
                {
                    Ten = txtTen.Text.Trim(),

                    NgayTao = DateTime.Now,
                    NgaySua = DateTime.Now,
                    NguoiTao_Id = currentNguoiDungId,
                    NguoiSua_Id = currentNguoiDungId,
                    HienThi = true,
                };
                ServiceObjectRepsonse<DonViTinh> Response = _LookupService.InsertDonViTinh(_DonViTinh);
                // On failure the method returns before EnableControl is reset, so the form stays
                // in edit mode and the entry can be corrected.
                if (!CheckResultIsSuccess(Response))
                {
                    ShowWarning(Response.Description);
                    return;
                }
                // The id comes from the service response. ShowData then reloads the stored record,
                // so DonViTinhModel reflects what was saved.
                cFrm_Id = Response.ObjectValue.Id;
                dataSource.Add(new ViewDonViTinh()
                {
                    Id = Response.ObjectValue.Id,
                    Ten = Response.ObjectValue.Ten
                });
                EnableControl = true;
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
                // Changes are written directly into the loaded DonViTinhModel before the service
                // call.
                DonViTinhModel.Ten = txtTen.Text.Trim();

                DonViTinhModel.NgaySua = DateTime.Now;
                DonViTinhModel.NguoiSua_Id = currentNguoiDungId;
                DonViTinhModel.HienThi = true;
                ServiceObjectRepsonse<DonViTinh> Reponse = _LookupService.UpdateDonViTinh(DonViTinhModel);
                if (!CheckResultIsSuccess(Reponse))
                {
                    ShowWarning(Reponse.Description);
                    return;
                }

                // Copies the returned values into the matching grid row and refreshes the grid.
                // Browse mode is restored only after a successful update.
                ViewDonViTinh item = dataSource.Where(p => p.Id == DonViTinhModel.Id).SingleOrDefault();
                item.Id = Reponse.ObjectValue.Id;
                item.Ten = Reponse.ObjectValue.Ten;
                WList.Refresh();
                EnableControl = true;
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
            }
        }
    }
}
