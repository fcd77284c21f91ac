/*
 * Keeps a list of records with a code, name and description (Ma, Ten, DienGiai), loaded from
 * LoaiTangGiamLuongService into the grid on the right and edited in the panel on the left. Picking
 * a grid row calls ShowData, which fetches the record by id and stores it in
 * LoaiTangGiamLuongModel and cFrm_Id. Add and Edit switch EnableControl to false (edit mode). Save
 * then inserts when cFrm_Id is 0 or updates otherwise, and patches the in-memory dataSource rather
 * than reloading the list. cFrm_OldId remembers the previous selection so Unsave can show it
 * again, and keyboard shortcuts call the same click handlers only when the matching button is
 * enabled.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using WIN_PROJECT.Common;
using WIN_PROJECT.Common.Language;
using WIN_PROJECT.Common.List;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Services.QLLUONG;
using WIN_PROJECT.Untils;
using WIN_PROJECT.Document;

namespace WIN_PROJECT.QuanLyLuongNew
{
    public partial class Frm_LoaiTangGiamLuong : BaseForm
    {
        #region "Properties"

        /// <summary>
        /// Fallback function code, used when the caller has not set cFrm_MaChucNang before Load.
        /// </summary>
        private readonly string cFrm_BaseMaChucNang = "LOAI_TANG_GIAM_LUONG";
        private readonly LoaiTangGiamLuongService _LoaiTangGiamLuongService = new LoaiTangGiamLuongService();
        /// <summary>
        /// Record currently shown in the panel. It is null after Add, Refresh or Delete, and it is
        /// the object passed to Update and Delete.
        /// </summary>
        private LoaiTangGiamLuong LoaiTangGiamLuongModel;
        /// <summary>
        /// Grid's binding list. It is replaced on each reload and changed in place by insert,
        /// update and delete, so the grid does not need refetching.
        /// </summary>
        private BindingList<ViewLoaiTangGiamLuong> dataSource = new SortableBindingList<ViewLoaiTangGiamLuong>();

        private bool _EnableControl;
        /// <summary>
        /// True is browse mode: toolbar actions are on, each further gated by its own flag, the
        /// grid is usable and the text boxes are read-only. False is edit mode: only Save and
        /// Unsave are enabled and the fields are writable. FormClosing reads this to tell whether
        /// edits are pending.
        /// </summary>
        private bool EnableControl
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
                txtMa.ReadOnly = value;
                txtTen.ReadOnly = value;
                txtDienGiai.ReadOnly = value;
            }
        }
        #endregion

        #region "Initialize"
        public Frm_LoaiTangGiamLuong()
        {
            InitializeComponent();
            this.KeyPreview = true;
        }
        #endregion

        #region "Ham su kien"
        private void Frm_LoaiTangGiamLuong_Load(object sender, EventArgs e)
        {
            // Keep a code assigned by the caller; otherwise use this form's own.
            cFrm_MaChucNang = !string.IsNullOrEmpty(cFrm_MaChucNang) ? cFrm_MaChucNang : cFrm_BaseMaChucNang;
            GetQuyenNguoiDung();

            // When isXem is false the form warns and disposes itself instead of loading data.
            if (!isXem)
            {
                ShowWarning(GetLanguage(LangConfigType.PermitMessageContent));
                Dispose();
            }
            else
            {
                // Start in browse mode with an empty panel. Grid cells are never edited in place;
                // all edits go through the panel.
                EnableControl = true;
                WList.AllowEditing = false;
                this.ClearControls(panelDetails);

                GetListLoaiTangGiamLuong();
            }
        }
        private void cmdQuit_Click(object sender, EventArgs e)
        {
            this.Dispose();
        }
        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            // Clearing the selection before rerunning Load leaves the panel empty after the reload
            // until a row is picked.
            cFrm_Id = 0;
            LoaiTangGiamLuongModel = null;
            Frm_LoaiTangGiamLuong_Load(sender, e);
        }
        private void cmdPrint_Click(object sender, EventArgs e)
        {

        }
        private void cmdExportExcel_Click(object sender, EventArgs e)
        {

        }
        private void cmdAdd_Click(object sender, EventArgs e)
        {
            // Remember the current record so Unsave can show it again. When nothing was selected,
            // cFrm_OldId keeps its earlier value.
            if (cFrm_Id != 0)
                cFrm_OldId = cFrm_Id;

            // cFrm_Id of 0 is what makes Save choose CreateNewData.
            cFrm_Id = 0;
            LoaiTangGiamLuongModel = null;
            this.ClearControls(panelDetails);

            EnableControl = false;
            txtMa.Focus();
        }
        private void cmdEdit_Click(object sender, EventArgs e)
        {
            // Edit needs a selected record; with cFrm_Id 0 nothing happens.
            if (cFrm_Id == 0) return;

            cFrm_OldId = cFrm_Id;
            EnableControl = false;
        }
        private void cmdSave_Click(object sender, EventArgs e)
        {
            // Dispatch on cFrm_Id: 0 means a new record, and any other id means the loaded
            // LoaiTangGiamLuongModel is updated. On a validation or service failure both paths
            // stay in edit mode.
            if (cFrm_Id == 0)
                CreateNewData();
            else
                UpdateData();
        }
        private void cmdUnSave_Click(object sender, EventArgs e)
        {
            // Discard typed values, then reload the remembered record from the service if there is
            // one. For example, after Add while record 7 was shown, Unsave shows record 7 again.
            ClearControls(panelDetails);

            if (cFrm_OldId != 0)
                ShowData(cFrm_OldId);

            EnableControl = true;
        }
        private void cmdDel_Click(object sender, EventArgs e)
        {
            if (cFrm_Id == 0) return;
            cFrm_OldId = cFrm_Id;

            if (!ShowConfirm(GetLanguage(LangConfigType.MessageDelete)))
                return;

            var result = _LoaiTangGiamLuongService.Delete(LoaiTangGiamLuongModel);
            if (!CheckResultIsSuccess(result))
            {
                ShowWarning(result.Description);
                return;
            }
            // Remove the deleted row from the bound list by id and clear the selection. Calling
            // WList_RowColChange afterwards loads whichever row the grid now has selected.
            var model = dataSource.SingleOrDefault(p => p.Id == LoaiTangGiamLuongModel.Id);
            dataSource.Remove(model);
            WList.Refresh();
            cFrm_Id = 0;
            LoaiTangGiamLuongModel = null;
            ClearControls(panelDetails);
            WList_RowColChange(sender, e);
        }
        private void Frm_LoaiTangGiamLuong_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Ask only in edit mode; declining the prompt cancels the close.
            if (!EnableControl && !ShowConfirm(GetLanguage(LangConfigType.MsgConfirmClosingWincdEdit)))
                e.Cancel = true;
        }
        private void Frm_LoaiTangGiamLuong_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl combinations are handled and return first, so the Shift and plain-key branches
            // are never reached with Ctrl held. For example, Ctrl+Shift+Delete does nothing.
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
                    default:
                        break;
                }
                return;
            }

            if (e.Shift)
            {
                switch (e.KeyCode)
                {
                    case Keys.Delete:
                        if (cmdDel.Enabled)
                            cmdDel_Click(sender, e);
                        break;
                    default:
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
                    // In edit mode Escape asks to undo. If the user declines, the quit branch is
                    // tried, but cmdQuit is disabled in edit mode, so the form stays open. In
                    // browse mode Escape closes the form.
                    if (cmdUnSave.Enabled && ShowConfirm(GetLanguage(LangConfigType.MessageUndo)))
                        cmdUnSave_Click(sender, e);
                    else if (cmdQuit.Enabled)
                        cmdQuit_Click(sender, e);
                    break;
                default:
                    break;
            }
        }
        private void WList_RowColChange(object sender, EventArgs e)
        {
            // Ignore row changes raised while the grid is being rebound (isLoaded false) and the
            // header row 0.
            if (!isLoaded)
                return;
            if (WList.Row <= 0)
                return;

            // Read the hidden Id column of the selected row and load the full record.
            ShowData(int.Parse(WList.Rows[WList.Row]["Id"].ToString()));
        }
        #endregion
        #region "Ham tu tao"

        private void GetListLoaiTangGiamLuong()
        {
            // isLoaded stays false while binding, so RowColChange events raised by setting
            // DataSource are ignored. It is set back to true on every path, including failure and
            // exceptions.
            this.isLoaded = false;
            try
            {
                var result = _LoaiTangGiamLuongService.GetList();
                if (!CheckResultIsSuccess(result))
                {
                    ShowWarning(result.Description);
                    this.isLoaded = true;
                    return;
                }

                dataSource = new SortableBindingList<ViewLoaiTangGiamLuong>(result.ObjectValue);
                WList.DataSource = dataSource;
                // Id is hidden but kept for WList_RowColChange to read; the widths are in pixels.
                WList.Cols["Id"].Visible = false;
                WList.Cols["Ma"].Width = 200;
                WList.Cols["Ten"].Width = 400;
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
            }
            this.isLoaded = true;
        }
        private void ShowData(int LoaiTangGiamLuongId)
        {
            // On a service failure the panel, model and cFrm_Id keep their previous values.
            var result = _LoaiTangGiamLuongService.GetById(LoaiTangGiamLuongId);
            if (!CheckResultIsSuccess(result))
            {
                ShowWarning(result.Description);
                return;
            }
            LoaiTangGiamLuongModel = result.ObjectValue;
            // Setting cFrm_Id here makes later Edit, Delete and Save act on this record.
            cFrm_Id = LoaiTangGiamLuongModel.Id;
            txtMa.Text = LoaiTangGiamLuongModel.Ma;
            txtTen.Text = LoaiTangGiamLuongModel.Ten;
            txtDienGiai.Text = LoaiTangGiamLuongModel.DienGiai;
        }

        private bool CheckValid()
        {
            // Code and name are required after trimming, while the description may be blank. Only
            // the first missing field is reported.
            if (txtMa.Text.Trim() == "")
            {
                ShowWarning("Chưa nhập Mã");
                return false;
            }
            else if (txtTen.Text.Trim() == "")
            {
                ShowWarning("Chưa nhập Tên");
                return false;
            }
            return true;
        }

        private void CreateNewData()
        {
            try
            {
                if (!CheckValid()) return;

                LoaiTangGiamLuong LoaiTangGiamLuongMoi = new LoaiTangGiamLuong
                {
                    Ma = txtMa.Text.Trim(),
                    Ten = txtTen.Text.Trim(),
                    DienGiai = txtDienGiai.Text.Trim()
                };

                var result = _LoaiTangGiamLuongService.Insert(LoaiTangGiamLuongMoi);
                if (!CheckResultIsSuccess(result))
                {
                    ShowWarning(result.Description);
                    return;
                }
                // Build the new grid row from the values the service returned, including its id.
                // Then reload the record so the panel and LoaiTangGiamLuongModel match what was
                // stored.
                cFrm_Id = result.ObjectValue.Id;
                dataSource.Add(new ViewLoaiTangGiamLuong
                {
                    Id = result.ObjectValue.Id,
                    Ma = result.ObjectValue.Ma,
                    Ten = result.ObjectValue.Ten,
                    DienGiai = result.ObjectValue.DienGiai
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
                if (!CheckValid()) return;

                // The edits are written onto the loaded model before the call. If the update
                // fails, the model holds the typed values while the grid row still shows the old
                // ones.
                LoaiTangGiamLuongModel.Ma = txtMa.Text.Trim();
                LoaiTangGiamLuongModel.Ten = txtTen.Text.Trim();
                LoaiTangGiamLuongModel.DienGiai = txtDienGiai.Text.Trim();
                var result = _LoaiTangGiamLuongService.Update(LoaiTangGiamLuongModel);
                if (!CheckResultIsSuccess(result))
                {
                    ShowWarning(result.Description);
                    return;
                }
                // Patch the matching grid row by id with the returned values and refresh, rather
                // than reloading the whole list.
                var model = dataSource.SingleOrDefault(p => p.Id == LoaiTangGiamLuongModel.Id);
                model.Id = result.ObjectValue.Id;
                model.Ma = result.ObjectValue.Ma;
                model.Ten = result.ObjectValue.Ten;
                model.DienGiai = result.ObjectValue.DienGiai;
                WList.Refresh();
                EnableControl = true;
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
            }
        }

        #endregion
    }
}
