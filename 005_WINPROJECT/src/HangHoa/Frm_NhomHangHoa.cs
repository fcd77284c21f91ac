/*
 * Lists product groups from HangHoaService in the WList grid and shows the selected group's name
 * in the details panel, where it can be added, edited, deleted or the edit cancelled. Load checks
 * permissions and fills a sortable binding list that the grid is bound to. Moving the grid row
 * calls ShowData, which loads the record and sets cFrm_Id and NhomHangHoaModel. Add and Edit
 * switch EnableControl to false (edit mode), and Save inserts when cFrm_Id is 0 and updates
 * otherwise. Cancel reloads the record remembered in cFrm_OldId. Keyboard shortcuts call the same
 * handlers, but only when the matching button is enabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using WIN_PROJECT.Common.Constants;
using WIN_PROJECT.Common.Language;
using WIN_PROJECT.Document;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Services;
using WIN_PROJECT.Untils;

namespace WIN_PROJECT.HangHoa
{
    public partial class Frm_NhomHangHoa : BaseForm
    {
        public Frm_NhomHangHoa()
        {
            InitializeComponent();
            // Lets the form's KeyDown handler see keys before the focused grid or textbox does, so
            // the shortcuts work from any control.
            this.KeyPreview = true;
        }

        /// <summary>
        /// Function code used for the permission lookup when the caller has not already set
        /// cFrm_MaChucNang.
        /// </summary>
        private readonly string cFrm_BaseMaChucNang = "NHOM_CHAT_LIEU";
        /// <summary>
        /// Record last loaded by ShowData. It is null while adding, and UpdateData and delete both
        /// rely on it matching cFrm_Id.
        /// </summary>
        private WIN_PROJECT.Models.Base.NhomHangHoa NhomHangHoaModel;
        private HangHoaService _HangHoaService = new HangHoaService();
        /// <summary>
        /// Replaced on each list load; insert, update and delete then change it in place so the
        /// grid shows the change without reloading.
        /// </summary>
        private System.ComponentModel.BindingList<ViewNhomHangHoa> dataSource = new Common.List.SortableBindingList<ViewNhomHangHoa>();

        private void Frm_NhomHangHoa_Load(object sender, EventArgs e)
        {
            this.cFrm_MaChucNang = !string.IsNullOrEmpty(this.cFrm_MaChucNang) ? this.cFrm_MaChucNang : this.cFrm_BaseMaChucNang;
            // After this call the isXem/isThem/isSua/isXoa/isXuatExcel flags are read; without the
            // view right the form warns and disposes itself.
            GetQuyenNguoiDung();
            if (!isXem)
            {
                ShowWarning(GetLanguage(LangConfigType.SO_QUYEN_SD));
                this.Dispose();
            }
            else
            {
                // Reset to browse mode with both ids at 0, so a later Save with nothing selected
                // would insert.
                this.EnableControl = true;
                WList.AllowEditing = false;
                ClearControls(panelDetails);
                cFrm_Id = 0;
                cFrm_OldId = 0;
                NhomHangHoaModel = null;
                GetListNhomHangHoa();
            }
        }

        private bool _EnableControl;
        /// <summary>
        /// True means browse mode and false means edit mode. Toolbar buttons also need their
        /// permission flag: with value true and isSua false, Edit stays disabled. Save and Cancel
        /// take the opposite state. The grid is disabled while editing so a row change cannot
        /// overwrite the textbox through ShowData.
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
            }
        }

        private void cmdQuit_Click(object sender, EventArgs e)
        {
            this.Dispose();
        }

        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            // Reruns the whole Load, including the permission check and list reload.
            Frm_NhomHangHoa_Load(sender, e);
        }

        private void cmdPrint_Click(object sender, EventArgs e)
        {

        }

        private void cmdExportExcel_Click(object sender, EventArgs e)
        {

        }

        private void cmdAdd_Click(object sender, EventArgs e)
        {
            // Remembers the shown record so Cancel can bring it back; if nothing is shown, the
            // previous cFrm_OldId is kept.
            if (cFrm_Id != 0)
                cFrm_OldId = cFrm_Id;
            // An id of 0 makes Save choose CreateNewData.
            cFrm_Id = 0;
            NhomHangHoaModel = null;
            ClearControls(panelDetails);
            EnableControl = false;
            this.txtTen.Focus();
        }

        private void cmdEdit_Click(object sender, EventArgs e)
        {
            // Editing needs a loaded record; cFrm_Id stays nonzero, so Save then goes to
            // UpdateData.
            if (cFrm_Id == 0) return;
            cFrm_OldId = cFrm_Id;
            EnableControl = false;
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            if (cFrm_Id == 0)
                CreateNewData();
            else
                UpdateData();
        }

        private void cmdUnSave_Click(object sender, EventArgs e)
        {
            // Reloads the remembered record from the service rather than from the edited model, so
            // unsaved text is dropped; with cFrm_OldId 0 the panel stays empty.
            ClearControls(panelDetails);
            if (cFrm_OldId != 0)
                ShowData(cFrm_OldId);
            EnableControl = true;
        }

        private void cmdDel_Click(object sender, EventArgs e)
        {
            if (cFrm_Id == 0) return;
            cFrm_OldId = cFrm_Id;
            if (!ShowConfirm(GetLanguage(LangConfigType.XAC_NHAN_XOA)))
                return;

            // Deletes the record loaded by ShowData, not the row data in the grid.
            var serviceResponse = _HangHoaService.DeleteNhomHangHoa(NhomHangHoaModel);
            if (!CheckResultIsSuccess(serviceResponse))
            {
                ShowWarning(serviceResponse.Description);
            }
            else
            {
                //Xóa lưới
                var dr = dataSource.SingleOrDefault(p => p.Id == NhomHangHoaModel.Id);
                // The grid row with the deleted Id is removed from the bound list, which removes
                // it from WList.
                dataSource.Remove(dr);
                WList.Refresh();

                // Xóa data
                cFrm_Id = 0;
                NhomHangHoaModel = null;
                ClearControls(panelDetails);
                // Shows whatever row the grid now sits on, so the panel and cFrm_Id follow the
                // grid after the removal.
                WList_RowColChange(sender, e);
            }
        }

        private void Frm_NhomHangHoa_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing in edit mode asks for confirmation, and answering no cancels the close.
            if (!EnableControl && !ShowConfirm(GetLanguage(LangConfigType.XAC_NHAN_THAY_DOI_DU_LIEU)))
                e.Cancel = true;
        }

        private void Frm_NhomHangHoa_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl is checked first, then Shift, then plain keys, so Ctrl+Shift+Delete is handled
            // in the Ctrl branch and does not delete.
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
                        // In edit mode Escape asks whether to cancel; if the user says no, Quit is
                        // disabled in edit mode, so nothing happens. In browse mode Escape quits.
                        if (cmdUnSave.Enabled && ShowConfirm(GetLanguage(LangConfigType.XAC_NHAN_HUY_THAY_DOI)))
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
            // isLoaded is false while the list is rebinding, so rows passing by during binding are
            // not fetched one by one. A Row of 0 or less means the header row or no selection.
            if (!isLoaded || WList.Row <= 0) return;
            ShowData(int.Parse(WList.Rows[WList.Row]["Id"].ToString()));
        }

        #region Function
        private void GetListNhomHangHoa()
        {
            // isLoaded is restored on every path: the service-failure return, the exception and
            // success.
            isLoaded = false;

            try
            {
                var serviceResponse = _HangHoaService.GetListNhomHangHoa();
                if (!CheckResultIsSuccess(serviceResponse))
                {
                    ShowWarning(serviceResponse.Description);
                    isLoaded = true;
                    return;
                }
                dataSource = new Common.List.SortableBindingList<ViewNhomHangHoa>(serviceResponse.ObjectValue);
                WList.DataSource = dataSource;

                // Column settings come after binding because the columns are generated from
                // ViewNhomHangHoa's properties when DataSource is set.
                WList.Cols["Id"].Visible = false;
                WList.Cols["Ten"].Width = 200;

            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
            }

            isLoaded = true;
        }

        private void ShowData(int NhomHangHoaId)
        {
            var serviceResponse = _HangHoaService.GetNhomHangHoaById(NhomHangHoaId);
            // On failure the previous model and cFrm_Id are left unchanged.
            if (!CheckResultIsSuccess(serviceResponse))
            {
                ShowWarning(serviceResponse.Description);
                return;
            }
            NhomHangHoaModel = serviceResponse.ObjectValue;
            this.cFrm_Id = NhomHangHoaModel.Id;

            this.txtTen.Text = NhomHangHoaModel.Ten;
        }

        private bool CheckValid()
        {
            // A name of only spaces, such as "   ", trims to "" and is rejected.
            if (txtTen.Text.Trim() == "")
            {
                ShowWarning("Chưa nhập tên nhóm");
                return false;
            }
            return true;
        }

        private void CreateNewData()
        {
            try
            {
                if (!CheckValid()) return;

                // The creation and modification stamps both get the current time and user, and the
                // group is marked visible.
                var model = new Models.Base.NhomHangHoa
                {
                    Ten = txtTen.Text.Trim(),
                    NgayTao = DateTime.Now,
                    NgaySua = DateTime.Now,
                    NguoiTao_Id = currentNguoiDungId,
                    NguoiSua_Id = currentNguoiDungId,
                    HienThi = true,
                };

                var objectReponse = _HangHoaService.InsertNhomHangHoa(model);

                // On an invalid entry or a failed insert the form stays in edit mode so the user
                // can correct the name.
                if (!CheckResultIsSuccess(objectReponse))
                {
                    ShowWarning(objectReponse.Description);
                    return;
                }

                // Lưu thành công
                cFrm_Id = objectReponse.ObjectValue.Id;

                // The grid row is built from the service's returned record, not from the textbox.
                dataSource.Add(new ViewNhomHangHoa
                {
                    Id = objectReponse.ObjectValue.Id,
                    Ten = objectReponse.ObjectValue.Ten,
                });

                this.EnableControl = true;
                // Returns to browse mode and reloads the new record so NhomHangHoaModel holds the
                // saved version.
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

                // Changes the loaded model in place before sending it; if the update fails, Cancel
                // later reloads the record by id and replaces these values.
                NhomHangHoaModel.Ten = txtTen.Text.Trim();

                NhomHangHoaModel.NgaySua = DateTime.Now;
                NhomHangHoaModel.NguoiSua_Id = currentNguoiDungId;
                NhomHangHoaModel.HienThi = true;

                var objectReponse = _HangHoaService.UpdateNhomHangHoa(NhomHangHoaModel);

                if (!CheckResultIsSuccess(objectReponse))
                {
                    ShowWarning(objectReponse.Description);
                    return;
                }

                // Lưu thành công
                var dr = dataSource.SingleOrDefault(p => p.Id == NhomHangHoaModel.Id);

                // The bound row with the same Id takes the returned values, and Refresh repaints
                // the grid.
                dr.Id = objectReponse.ObjectValue.Id;
                dr.Ten = objectReponse.ObjectValue.Ten;
                WList.Refresh();

                this.EnableControl = true;
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
            }

        }
        #endregion
    }
}
