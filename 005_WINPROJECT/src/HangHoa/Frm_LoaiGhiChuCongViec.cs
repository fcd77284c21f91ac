using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using WIN_PROJECT.Services;
using WIN_PROJECT.Document;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Untils;
using WIN_PROJECT.Common.Language;
using WIN_PROJECT.Common.List;

namespace WIN_PROJECT.HangHoa
{
    /// <summary>
    /// Class chi tiết dữ liệu loại ghi chú công việc
    /// </summary>
    public partial class Frm_LoaiGhiChuCongViec : BaseForm
    {
        #region Fields
        private readonly string cFrm_BaseMaChucNang = "LOAI_GHI_CHU_CONG_VIEC";
        private LookupService _LookupService;
        private BindingList<ViewLoaiGhiChuCongViec> dataSource = new SortableBindingList<ViewLoaiGhiChuCongViec>();

        private LoaiGhiChuCongViec LoaiGhiChuCongViecModel;
        private bool _EnableControl;
        #endregion

        #region Properties
        /// <summary>
        /// Xử lý bật/tắt buttons và textbox
        /// </summary>
        /// <value>Mặc định EnableControl = false</value>
        private bool EnableControl
        {
            get { return _EnableControl; }

            set
            {
                // True means browse mode and false means edit mode. Save and cancel are always the
                // opposite of the other buttons, and the grid is locked while editing. Add, edit,
                // delete and export also need the user's permission.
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

        #region Contructors
        /// <summary>
        /// Hàm dựng chi tiết loại ghi chú công việc
        /// </summary>
        public Frm_LoaiGhiChuCongViec()
        {
            InitializeComponent();
            this.KeyPreview = true;
            //Initialize Lookup Service
            _LookupService = new LookupService();
        }
        #endregion

        #region Events

        /// <summary>
        /// Thoát khỏi form chi tiết loại ghi chú công việc
        /// </summary>
        private void cmdQuit_Click(object sender, EventArgs e)
        {
            // Quit is enabled only in browse mode, so nothing unsaved is lost here.
            this.Dispose();
        }

        /// <summary>
        /// Sự kiện Load form chi tiết loại ghi chú công việc
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Frm_LoaiGhiChuCongViec_Load(object sender, EventArgs e)
        {
            // A function code set on the form from outside is kept; the form's own code is used
            // only when none was given.
            cFrm_MaChucNang = (!String.IsNullOrEmpty(cFrm_MaChucNang)) ? cFrm_MaChucNang : cFrm_BaseMaChucNang;
            //Gán quyền cho form
            GetQuyenNguoiDung();

            // Users without view permission get a warning, and the form is disposed before any
            // data is loaded.
            if (!isXem)
            {
                ShowWarning(GetLanguage(LangConfigType.Common_ShowErrorForm));
                this.Dispose();
            }
            else
            {
                //Clear dữ liệu cũ                
                EnableControl = true;
                // Names are edited only in the detail panel, never in the grid cells.
                this.WList.AllowEditing = false;
                ClearControls(panelDetails);
                cFrm_Id = 0;
                LoaiGhiChuCongViecModel = null;
                //Dữ liệu hiển thị
                GetListLoaiGhiChuCongViec();
            }
        }

        /// <summary>
        /// Làm lại form loại ghi chú công việc
        /// </summary>
        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            // Refresh runs the load again, which rechecks permissions, clears the panel and
            // reloads the list.
            Frm_LoaiGhiChuCongViec_Load(sender, e);
        }

        private void cmdPrint_Click(object sender, EventArgs e)
        {

        }

        private void cmdExportExcel_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Yêu cầu xử lý tạo mới loại ghi chú công việc
        /// </summary>
        private void cmdAdd_Click(object sender, EventArgs e)
        {
            // The previous record is kept so that cancel can show it again. A zero id is not
            // copied over, so pressing Add twice still keeps the earlier record.
            if (cFrm_Id != 0)
                cFrm_OldId = cFrm_Id;
            // An id of 0 tells save to insert a new row instead of updating.
            cFrm_Id = 0;

            LoaiGhiChuCongViecModel = null;
            ClearControls(panelDetails);
            EnableControl = false;
            txtTen.Focus();
        }

        /// <summary>
        /// Yêu cầu xử lý chỉnh sửa loại ghi chú công việc
        /// </summary>
        private void cmdEdit_Click(object sender, EventArgs e)
        {
            if (cFrm_Id == 0)
            {
                return;
            }

            // Cancel reloads this id, so the stored values replace whatever was typed.
            cFrm_OldId = cFrm_Id;
            EnableControl = false;
        }

        /// <summary>
        /// Yêu cầu xử lý lưu loại ghi chú công việc vào cơ sở dữ liệu
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            //Tạo mới 
            if (cFrm_Id == 0)
                CreateNewData();
            else
                UpdateData();
        }

        /// <summary>
        /// Yêu cầu xử lý hủy không lưu loại ghi chú công việc vào cơ sở dữ liệu
        /// </summary>
        private void cmdUnSave_Click(object sender, EventArgs e)
        {
            ClearControls(panelDetails);
            // After cancelling an Add with no earlier record, the panel stays empty.
            if (cFrm_OldId != 0)
                ShowData(cFrm_OldId);
            EnableControl = true;
        }

        /// <summary>
        /// Yêu cầu xử lý xóa loại ghi chú công việc
        /// </summary>
        private void cmdDel_Click(object sender, EventArgs e)
        {
            if (cFrm_Id == 0)
            { return; }

            cFrm_OldId = cFrm_Id;
            // The service is called only after the user confirms. If the delete fails, the grid
            // and panel stay as they were.
            if (!ShowConfirm(GetLanguage(LangConfigType.Common_DeleteConfirm)))
            { return; }

            //Request dữ liệu trả về
            var result = _LookupService.DeleteLoaiGhiChuCongViec(LoaiGhiChuCongViecModel);
            if (!CheckResultIsSuccess(result))
            {
                ShowWarning(result.Description);
                return;
            }

            var dataEntity = dataSource.SingleOrDefault(p => p.Id == LoaiGhiChuCongViecModel.Id);
            dataSource.Remove(dataEntity);
            this.WList.Refresh();

            // The record is cleared first, then the row now selected in the grid fills the panel
            // again.
            cFrm_Id = 0;
            LoaiGhiChuCongViecModel = null;
            ClearControls(panelDetails);
            WList_RowColChange(sender, e);
        }        

        /// <summary>
        /// Sự kiện tắt form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Frm_LoaiGhiChuCongViec_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The prompt appears only in edit mode, because only then can typed changes be lost.
            if (!EnableControl && !ShowConfirm(GetLanguage(LangConfigType.Common_CloseForm)))
                e.Cancel = true;
        }

        /// <summary>
        /// Sự kiện xử lý các phím tiêu chuẩn cho form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Frm_LoaiGhiChuCongViec_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl is tested before Shift, so Ctrl+Shift+Delete does not delete.
            if (e.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.N:
                        // Each shortcut checks its button's Enabled state, so keys follow the same
                        // mode and permission rules as the buttons.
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
            }
            else if (e.Shift)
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
                        // In edit mode Escape asks before cancelling. In browse mode it closes the
                        // form.
                        if (cmdUnSave.Enabled)
                        {
                            if (ShowConfirm(GetLanguage(LangConfigType.Common_CancelConfirm)))
                                cmdUnSave_Click(sender, e);
                        }
                        else if (cmdQuit.Enabled)
                            cmdQuit_Click(sender, e);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Sự kiện bắt dòng thay đổi trên grid.
        /// Load giá trị lên form.
        /// </summary>
        private void WList_RowColChange(object sender, EventArgs e)
        {
            // Events raised while the list is being rebound are ignored. Row 0 is the header row,
            // so only data rows load details.
            if (!isLoaded || WList.Row <= 0)
            {
                return;
            }

            // This reads the bound "Id" column, which is hidden from view but must stay in the
            // data.
            ShowData(int.Parse(WList.Rows[WList.Row]["Id"].ToString()));
        }
        #endregion

        #region Methods
        /// <summary>
        /// Lấy danh sách loại ghi chú công việc
        /// </summary>
        private void GetListLoaiGhiChuCongViec()
        {
            // RowColChange ignores grid events while this flag is false.
            isLoaded = false;

            try
            {
                //Request dữ liệu trả về
                var result = _LookupService.GetListLoaiGhiChuCongViec();
                if (!CheckResultIsSuccess(result))
                {
                    ShowWarning(result.Description);
                    isLoaded = true;
                    return;
                }

                // The bound list is replaced, so later Add and Remove calls work on the list the
                // grid now shows.
                dataSource = new SortableBindingList<ViewLoaiGhiChuCongViec>((from p in result.ObjectValue
                            select new ViewLoaiGhiChuCongViec()
                            {
                                Id = p.Id,
                                Ten = p.Ten
                            }).ToList());
                WList.DataSource = dataSource;
                WList.Cols["Id"].Visible = false;
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
            }

            isLoaded = true;
        }

        /// <summary>
        /// Load dữ liệu chi tiết loại ghi chú công việc lên form
        /// </summary>
        private void ShowData(int LoaiGhiChuCongViecId)
        {
            var result = _LookupService.GetLoaiGhiChuCongViecById(LoaiGhiChuCongViecId);
            if (!CheckResultIsSuccess(result))
            {
                ShowWarning(result.Description);
                return;
            }

            // If the lookup fails, the current model and id are left unchanged.
            LoaiGhiChuCongViecModel = result.ObjectValue;
            cFrm_Id = LoaiGhiChuCongViecModel.Id;

            this.txtTen.Text = LoaiGhiChuCongViecModel.Ten;
        }

        /// <summary>
        /// Tạo mới loại ghi chú công việc
        /// </summary>
        private void CreateNewData()
        {
            try
            {
                //Gán thông tin
                var LoaiGhiChuCongViec = new LoaiGhiChuCongViec()
                {
                    Ten = txtTen.Text.Trim(),
                    NgayTao = DateTime.Now,
                    NgaySua = DateTime.Now,
                    NguoiTao_Id = currentNguoiDungId,
                    NguoiSua_Id = currentNguoiDungId
                };
                //Request dữ liệu trả về
                var result = _LookupService.InsertLoaiGhiChuCongViec(LoaiGhiChuCongViec);
                if (!CheckResultIsSuccess(result))
                {
                    ShowWarning(result.Description);
                    // On failure the form stays in edit mode, so the user can fix the name and
                    // save again.
                    return;
                }

                cFrm_Id = result.ObjectValue.Id;
                // The new grid row uses the name returned by the service, not the text typed in
                // the box.
                dataSource.Add(new ViewLoaiGhiChuCongViec()
                {
                    Id = result.ObjectValue.Id,
                    Ten = result.ObjectValue.Ten
                });

                EnableControl = true;
                // Reloading puts the stored record into the model, so a later edit or delete has
                // it.
                ShowData(cFrm_Id);
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
            }
        }

        /// <summary>
        /// Cập nhật loại ghi chú công việc
        /// </summary>
        private void UpdateData()
        {
            try
            {
                //Gán thông tin
                LoaiGhiChuCongViecModel.Ten = txtTen.Text.Trim();
                // These fields on the loaded model are set before the call. If it fails, the form
                // stays in edit mode.
                LoaiGhiChuCongViecModel.NgaySua = DateTime.Now;
                LoaiGhiChuCongViecModel.NguoiSua_Id = currentNguoiDungId;
                //Request dữ liệu trả về
                var result = _LookupService.UpdateLoaiGhiChuCongViec(LoaiGhiChuCongViecModel);
                if (!CheckResultIsSuccess(result))
                {
                    ShowWarning(result.Description);
                    return;
                }

                var dataEntity = dataSource.SingleOrDefault(p => p.Id == LoaiGhiChuCongViecModel.Id);
                dataEntity.Id = result.ObjectValue.Id;
                dataEntity.Ten = result.ObjectValue.Ten;
                this.WList.Refresh();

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
