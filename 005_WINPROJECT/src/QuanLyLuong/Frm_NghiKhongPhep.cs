/*
 * Lets a user view, add, edit and delete a single absence slip for one employee, with records read
 * and written through QuanLyLuongService. The EnableControl property switches the form between
 * view mode (toolbar active, inputs locked) and edit mode (Save and UnSave active, inputs open):
 * Add and Edit set it to false, and a successful save or a cancel sets it back to true. State is
 * shared through cFrm_Guid (the record shown, empty while adding), cFrm_OldGuid (the record to
 * restore on cancel), cFrm_Task, NghiKhongPhepModel and txtMaNV1.Tag, which holds the chosen
 * employee's id. TaoSoChungTu builds the slip number from the date and the service's current
 * maximum, and ShowNgayPhep totals the employee's IsCoPhep days for the month of the slip date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WIN_PROJECT.Untils;
using WIN_PROJECT.Services;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Models.Base;
using System.Data;
using WIN_PROJECT.Common;
using WIN_PROJECT.Document;

namespace WIN_PROJECT.QuanLyLuong
{
    public partial class Frm_NghiKhongPhep : BaseForm
    {
        /// <summary>
        /// Handles the slip lookups, inserts, updates, deletes, the payroll-reference check, the
        /// maximum-number query and the monthly listing.
        /// </summary>
        private readonly QuanLyLuongService _QuanLyLuongService;
        private readonly DoiTuongService _DoiTuongService;
        private readonly LookupService _LookupService;

        /// <summary>
        /// Fallback function code for the permission lookup, used only when the caller has not set
        /// cFrm_MaChucNang.
        /// </summary>
        private readonly string cFrm_BaseMaChucNang = "NGHI_KHONG_PHEP";

        /// <summary>
        /// Holds the loaded or just-saved record. It is null while adding, which makes Edit and
        /// Delete return early. UpdateData changes this object in place.
        /// </summary>
        private NghiKhongPhep NghiKhongPhepModel;

        public Frm_NghiKhongPhep()
        {
            InitializeComponent();
            // With KeyPreview set, the form receives key events before the focused control does.
            this.KeyPreview = true;
            _QuanLyLuongService = new QuanLyLuongService();
            _DoiTuongService = new DoiTuongService();
            _LookupService = new LookupService();
        }

        private bool _EnableControl;

        /// <summary>
        /// True means view mode. Add, AddMulti, Edit and Del also need isThem, isSua or isXoa, so
        /// true does not by itself enable them. Save and UnSave always take the opposite of value.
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
                this.cmdAdd.Enabled = value && this.isThem;
                this.cmdAddMulti.Enabled = value && this.isThem;
                this.cmdEdit.Enabled = value && this.isSua;
                this.cmdDel.Enabled = value && this.isXoa;
                this.cmdRefresh.Enabled = value;
                this.cmdSave.Enabled = !value;
                this.cmdUnSave.Enabled = !value;

                // The employee buttons, date, day count and checkbox follow the edit state.
                // cmdRefreshSoCT is not set here; Add enables it and a successful create disables
                // it.
                cmdChonNV1.Enabled = !value;
                cmdXoaNV1.Enabled = !value;
                txtNgayChungTu.Enabled = !value;
                txtDienGiai.ReadOnly = value;
                txtSoNgayNghi.Enabled = !value;
                txtDienGiai.ReadOnly = value;
                chkIsCoPhep.Enabled = !value;
            }
        }

        private void Frm_NghiKhongPhep_Load(object sender, EventArgs e)
        {
            // A function code supplied by the caller is kept, and the form's own code is used
            // otherwise.
            this.cFrm_MaChucNang = !string.IsNullOrEmpty(this.cFrm_MaChucNang) ? this.cFrm_MaChucNang : this.cFrm_BaseMaChucNang;
            this.GetQuyenNguoiDung();
            // Without view permission the form warns and disposes itself, and none of the loading
            // below runs.
            if (!this.isXem)
            {
                this.ShowWarning(this.GetLanguage(Common.Language.LangConfigType.WarningPermis));
                this.Dispose();
            }
            else
            {
                // The form always starts in view mode. Edit or Add may switch it to edit mode
                // right after.
                this.EnableControl = true;

                // With no employee in Tag, this only shows the "no employee chosen" text.
                ShowNgayPhep();

                // A Guid set by the caller opens that record, and the method stops if loading
                // fails. An Edit task then goes straight into edit mode. With no Guid, an Add task
                // starts a new slip.
                if (this.cFrm_Guid != Guid.Empty)
                {
                    if (!this.ShowData(this.cFrm_Guid))
                        return;
                    if (this.cFrm_Task == Models.Enum.FormTask.Edit)
                        this.cmdEdit_Click(sender, e);
                }
                else
                {
                    if (this.cFrm_Task == Models.Enum.FormTask.Add)
                        this.cmdAdd_Click(sender, e);
                }
            }
        }

        private void cmdAdd_Click(object sender, EventArgs e)
        {
            // Remembers the shown record so cmdUnSave can reload it if the new slip is abandoned.
            if (this.cFrm_Guid != Guid.Empty)
                this.cFrm_OldGuid = this.cFrm_Guid;
            this.cFrm_Guid = Guid.Empty;
            this.NghiKhongPhepModel = null;
            this.ClearControls(panelInfo);
            this.EnableControl = false;

            // cFrm_Task becomes Add only at the end of this method, so the number is generated
            // directly below instead of through the ValueChanged handler.
            this.txtNgayChungTu.Value = DateTime.Now;
            string strSo = TaoSoChungTu();
            // An empty string means the number service failed. The form then stays in edit mode
            // with no number, and CheckValid blocks saving.
            if (strSo.Trim() == "")
            {
                this.ShowWarning("Có lỗi khi tạo mới số chứng từ, vui lòng kiểm tra lại hoặc liên hệ người quản trị");
                return;
            }
            else
                this.txtSoChungTu.Text = strSo;

            chkIsCoPhep.Checked = false;

            // The number can be regenerated only while adding. It is disabled again after a
            // successful create.
            this.cmdRefreshSoCT.Enabled = true;

            this.lblMaChiNhanh.Text = Common.Sercuritys.Session.currentChiNhanh.Ma;

            this.txtSoChungTu.Focus();
            this.cFrm_Task = WIN_PROJECT.Models.Enum.FormTask.Add;
        }

        /// <summary>
        /// Bulk entry of absences, one slip per line, for several employees.
        /// </summary>
        private void cmdAddMulti_Click(object sender, EventArgs e)
        {
            new Frm_NghiKhongPhep_AddMulti().ShowDialog();
        }

        private void cmdEdit_Click(object sender, EventArgs e)
        {
            // The guards are checked in order. Nothing loaded means no edit. The branch check
            // reads ChiNhanh_Id.Value, which needs a stored branch id.
            if (this.cFrm_Guid == Guid.Empty || this.NghiKhongPhepModel == null)
                return;

            if (!this.CheckAllowChiNhanh(this.NghiKhongPhepModel.ChiNhanh_Id.Value))
                return;

            // A Success status here means the slip is already referenced by a payroll, so it
            // blocks the edit. Any other status lets the edit proceed.
            ServiceResponse response = this._QuanLyLuongService.IsNghiKhongPhepDaThamChieu(this.cFrm_Guid);
            if (response.StatusCode == ServiceResponseStatusCode.Success)
            {
                this.ShowWarning("Phiếu nghỉ không lương này không thể sửa vì đã được tham chiếu với bảng lương rồi, vui lòng kiểm tra lại.");
                return;
            }

            this.cFrm_OldGuid = this.cFrm_Guid;

            this.EnableControl = false;
            this.cFrm_Task = WIN_PROJECT.Models.Enum.FormTask.Edit;
        }

        private bool CheckValid()
        {
            // Each check that fails warns, moves focus where relevant and returns false, so only
            // the first problem is reported.
            if (txtSoChungTu.Text.Trim() == "")
            {
                ShowWarning("Chưa nhập số chứng từ. Vui lòng kiểm tra lại.");
                txtSoChungTu.Focus();
                return false;
            }

            // The employee counts only through the id in Tag, which is set by the picker or by
            // ShowData. The visible code text alone is not enough.
            if (txtMaNV1.Tag == null || txtMaNV1.Tag.ToString().Trim() == "")
            {
                ShowWarning("Chưa chọn nhân viên để thêm ngày nghỉ. Vui lòng kiểm tra lại.");
                cmdChonNV1.Focus();
                return false;
            }

            // The NumericUpDown's Minimum is not set in the designer, so its default of 0 can be
            // entered. This check rejects 0.
            if (txtSoNgayNghi.Value <= 0)
            {
                ShowWarning("Chưa chọn số ngày nghỉ.");
                return false;
            }

            return true;
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            if (!this.CheckValid())
                return;

            // An empty Guid means the record has not been created yet. Once CreateNewData succeeds
            // it sets cFrm_Guid, so later saves go to UpdateData.
            if (this.cFrm_Guid == Guid.Empty)
            {
                if (this.CreateNewData())
                {
                    this.EnableControl = true;
                    this.cmdRefreshSoCT.Enabled = false;
                    this.cFrm_Task = Models.Enum.FormTask.View;
                }
                else
                {
                    this.ShowWarning("Có lỗi! Không lưu được chứng từ. Vui lòng thử lại hoặc liên hệ người quản trị.");
                    return;
                }
            }
            else
            {
                if (this.UpdateData())
                {
                    this.EnableControl = true;
                    this.cFrm_Task = Models.Enum.FormTask.View;
                }
                else
                {
                    this.ShowWarning("Có lỗi! Không lưu được chứng từ. Vui lòng thử lại hoặc liên hệ người quản trị.");
                    return;
                }
            }

            // Reached only after a successful save, so the monthly total includes the days just
            // stored.
            ShowNgayPhep();
        }

        private void cmdUnSave_Click(object sender, EventArgs e)
        {
            // Cancel clears the inputs and, if an earlier record was remembered, reloads it.
            // Otherwise the form is left blank in view mode.
            this.ClearControls(panelInfo);
            if (this.cFrm_OldGuid != Guid.Empty)
            {
                this.cFrm_Guid = this.cFrm_OldGuid;
                this.ShowData(this.cFrm_Guid);
            }
            this.EnableControl = true;
            this.cFrm_Task = WIN_PROJECT.Models.Enum.FormTask.View;
        }

        private void cmdDel_Click(object sender, EventArgs e)
        {
            if (cFrm_Guid == Guid.Empty || this.NghiKhongPhepModel == null)
                return;
            if (!this.CheckAllowChiNhanh(this.NghiKhongPhepModel.ChiNhanh_Id.Value))
                return;

            // Deletion is refused for slips already referenced by a payroll, using the same
            // Success check as Edit.
            ServiceResponse response = this._QuanLyLuongService.IsNghiKhongPhepDaThamChieu(this.cFrm_Guid);
            if (response.StatusCode == ServiceResponseStatusCode.Success)
            {
                this.ShowWarning("Phiếu nghỉ không lương này không thể xóa vì đã được tham chiếu với bảng lương rồi, vui lòng kiểm tra lại.");
                return;
            }

            this.cFrm_OldGuid = this.cFrm_Guid;
            if (!this.ShowConfirm(this.GetLanguage(Common.Language.LangConfigType.ConfirmDelTitle)))
                return;

            // The whole model object is passed to the service, not just its Guid.
            ServiceResponse result = this._QuanLyLuongService.DeleteNghiKhongPhep(NghiKhongPhepModel);
            if (!CheckResultIsSuccess(result))
            {
                this.ShowWarning(result.Description);
                return;
            }
            else
            {
                this.cFrm_Task = WIN_PROJECT.Models.Enum.FormTask.View;
                // After a successful delete, Empty resets both Guids and all inputs, so a later
                // cancel has nothing to restore.
                this.Empty();
            }
        }

        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            // Refresh reruns the whole Load step: the permission check, view mode, reloading
            // cFrm_Guid, and starting a new slip again if the task is still Add.
            this.Frm_NghiKhongPhep_Load(sender, e);
        }

        private string TaoSoChungTu()
        {
            // NKL - YYmmdd - 00001
            string strResult = "";

            // The prefix is NKL, a dash, the slip date written as two-digit year, month and day,
            // and another dash.
            strResult = "NKL" + "-" + this.txtNgayChungTu.Value.ToString("yyMMdd") + "-";

            ServiceValueResponse<int> sResult = this._QuanLyLuongService.SelectSoChungTuNghiKhongPhepMax(this.txtNgayChungTu.Value);
            if (!CheckResultIsSuccess(sResult))
                return "";
            else
            {
                // Adds one to the service's maximum for that date and keeps the last five digits:
                // a maximum of 41 gives 42, then "0000042", then "00042". A maximum of 99999 gives
                // 100000, which keeps only "00000".
                int i = sResult.ObjectValue + 1;
                string strSo = "00000" + i.ToString();
                strSo = strSo.Substring(strSo.Length - 5);

                strResult += strSo;
                return strResult;
            }
        }

        private void txtNgayChungTu_ValueChanged(object sender, EventArgs e)
        {
            // Only a new, unsaved slip in the Add task is renumbered when its date changes. An
            // existing slip keeps its number.
            if (this.cFrm_Guid == Guid.Empty && this.cFrm_Task == WIN_PROJECT.Models.Enum.FormTask.Add)
            {
                string strSo = TaoSoChungTu();
                if (strSo.Trim() == "")
                {
                    this.ShowWarning("Có lỗi khi tạo mới số chứng từ, vui lòng kiểm tra lại hoặc liên hệ người quản trị");
                    return;
                }
                else
                    this.txtSoChungTu.Text = strSo;
            }
        }

        private bool ShowData(Guid Id)
        {
            try
            {
                if (Id == Guid.Empty)
                    return false;
                // The record is fetched first, and a failure there returns false with a warning.
                // Later failures, such as a missing employee or branch, throw and end up in the
                // catch below.
                ServiceObjectRepsonse<Models.Base.NghiKhongPhep> re = _QuanLyLuongService.GetNghiKhongPhepById(Id);
                if (!CheckResultIsSuccess(re))
                {
                    this.ShowWarning("Không tìm thấy chứng từ này!");
                    return false;
                }
                this.NghiKhongPhepModel = re.ObjectValue;

                ServiceObjectRepsonse<DoiTuong> sDoiTuong = this._DoiTuongService.GetNhanVienById(this.NghiKhongPhepModel.NhanVien_Id.Value);

                var serviceChiNhanh = new ClientService();
                ServiceObjectRepsonse<ChiNhanh> sChiNhanh = serviceChiNhanh.GetChiNhanhById(this.NghiKhongPhepModel.ChiNhanh_Id.Value);
                this.lblMaChiNhanh.Text = sChiNhanh.ObjectValue.Ma;

                this.txtSoChungTu.Text = NghiKhongPhepModel.SoChungTu;
                this.txtNgayChungTu.Value = NghiKhongPhepModel.NgayChungTu.Value;
                // A null day count is shown as 0.
                this.txtSoNgayNghi.Value = NghiKhongPhepModel.SoNgayNghi ?? 0;
                this.txtDienGiai.Text = NghiKhongPhepModel.GhiChu;
                this.chkIsCoPhep.Checked = NghiKhongPhepModel.IsCoPhep;

                this.txtMaNV1.Text = sDoiTuong.ObjectValue.MaDoiTuong;
                // Tag receives the employee id that saving and ShowNgayPhep parse.
                this.txtMaNV1.Tag = sDoiTuong.ObjectValue.Id;
                this.txtTenNV1.Text = sDoiTuong.ObjectValue.Ten;

                ShowNgayPhep();
            }
            catch (Exception ex)
            {
                this.ShowWarning(ex.Message);
                return false;
            }
            return true;
        }

        private bool CreateNewData()
        {
            try
            {
                // The Guid is created here, but cFrm_Guid is later taken from the object the
                // service returns.
                Guid id = Guid.NewGuid();
                // The slip number is generated again at save time rather than read from
                // txtSoChungTu, so it reflects the service's maximum at that moment.
                this.NghiKhongPhepModel = new NghiKhongPhep()
                {
                    ChiNhanh_Id = currentChiNhanhId,

                    Id = id,
                    SoChungTu = TaoSoChungTu(),

                    NgayChungTu = this.txtNgayChungTu.Value,

                    NhanVien_Id = int.Parse(txtMaNV1.Tag.ToString()),

                    GhiChu = this.txtDienGiai.Text.Trim(),
                    SoNgayNghi = this.txtSoNgayNghi.Value,
                    IsCoPhep = chkIsCoPhep.Checked,

                    NgayTao = DateTime.Now,
                    NgaySua = DateTime.Now,
                    NguoiTao_Id = currentNguoiDungId,
                    NguoiSua_Id = currentNguoiDungId
                };

                ServiceObjectRepsonse<WIN_PROJECT.Models.Base.NghiKhongPhep> result = this._QuanLyLuongService.InsertNghiKhongPhep(NghiKhongPhepModel);
                if (!CheckResultIsSuccess(result))
                {
                    this.ShowWarning(result.Description);
                    return false;
                }
                this.cFrm_Guid = result.ObjectValue.Id;

                // The form returns to view mode here, and cmdSave_Click sets the same state again.
                EnableControl = true;
            }
            catch (Exception ex)
            {
                this.ShowWarning(ex.Message);
                return false;
            }
            return true;
        }

        private bool UpdateData()
        {
            try
            {
                // Unlike a create, an update takes the slip number from the text box as it stands.
                this.NghiKhongPhepModel.SoChungTu = txtSoChungTu.Text.Trim();
                this.NghiKhongPhepModel.NgayChungTu = this.txtNgayChungTu.Value;
                this.NghiKhongPhepModel.NhanVien_Id = int.Parse(txtMaNV1.Tag.ToString());
                this.NghiKhongPhepModel.GhiChu = this.txtDienGiai.Text.Trim();
                this.NghiKhongPhepModel.SoNgayNghi = this.txtSoNgayNghi.Value;
                this.NghiKhongPhepModel.IsCoPhep = chkIsCoPhep.Checked;
                this.NghiKhongPhepModel.NgaySua = DateTime.Now;
                this.NghiKhongPhepModel.NguoiSua_Id = currentNguoiDungId;

                ServiceObjectRepsonse<NghiKhongPhep> result = this._QuanLyLuongService.UpdateNghiKhongPhep(NghiKhongPhepModel);
                if (!CheckResultIsSuccess(result))
                {
                    this.ShowWarning(result.Description);
                    return false;
                }
                this.cFrm_Guid = result.ObjectValue.Id;

                EnableControl = true;
            }
            catch (Exception ex)
            {
                this.ShowWarning(ex.Message);
                return false;
            }
            return true;
        }

        private void Empty()
        {
            // Restores the blank view state, including the day count of 1 that the designer also
            // uses.
            this.cFrm_Guid = Guid.Empty;
            this.cFrm_OldGuid = Guid.Empty;
            this.cFrm_Task = WIN_PROJECT.Models.Enum.FormTask.View;
            this.txtSoChungTu.Text = "";
            this.txtNgayChungTu.Value = DateTime.Now;
            this.txtDienGiai.Text = "";
            chkIsCoPhep.Checked = false;
            this.txtMaNV1.Text = "";
            this.txtMaNV1.Tag = null;
            this.txtTenNV1.Text = "";
            this.lblMaChiNhanh.Text = "";

            this.txtSoNgayNghi.Value = 1;
        }

        private void cmdRefreshSoCT_Click(object sender, EventArgs e)
        {
            // The result is not checked here. A service failure leaves the box empty, which
            // CheckValid then rejects.
            this.txtSoChungTu.Text = TaoSoChungTu();
        }

        private void cmdChonNV1_Click(object sender, EventArgs e)
        {
            WIN_PROJECT.DoiTuongs.Frm_ChonDoiTuong myFrm = new WIN_PROJECT.DoiTuongs.Frm_ChonDoiTuong();
            // The picker is limited to employees. Only an OK result replaces the current
            // selection, so cancelling keeps the previous employee.
            myFrm.pLoaiDoiTuong = WIN_PROJECT.Models.Enum.LoaiDoiTuong.NhanVien;
            DialogResult result = myFrm.ShowDialog();
            if (result == DialogResult.OK)
            {
                ViewNhanVien doiTuong = myFrm.pReturnValue as ViewNhanVien;
                txtMaNV1.Text = doiTuong.MaNhanVien.Trim();
                txtMaNV1.Tag = doiTuong.Id;
                txtTenNV1.Text = doiTuong.TenNhanVien.Trim();
            }

            // Runs whether or not the dialog was confirmed, so the total always matches the
            // employee currently in Tag.
            ShowNgayPhep();
        }

        private void cmdXoaNV1_Click(object sender, EventArgs e)
        {
            txtMaNV1.Text = "";
            txtMaNV1.Tag = null;
            txtTenNV1.Text = "";

            ShowNgayPhep();
        }

        private void ShowNgayPhep()
        {
            if (txtMaNV1.Tag == null || txtMaNV1.Tag.ToString().Trim() == "")
            {
                this.textBox1.Text = "Chưa chọn nhân viên ...";
                return;
            }

            int nhanVienId = int.Parse(txtMaNV1.Tag.ToString());
            // Lists the employee's slips across all session branches with a non-zero id, from day
            // 1 to the last day of the slip date's month. DaysInMonth gives 28, 29, 30 or 31, so
            // February and leap years are handled.
            ServiceObjectRepsonse<List<ViewNghiKhongPhep>> result1 = this._QuanLyLuongService.GetListNghiKhongPhep(Common.Sercuritys.Session.currentListChiNhanh.Where(x => x.Id != 0).Select(x => x.Id).ToList(), new DateTime(txtNgayChungTu.Value.Year, txtNgayChungTu.Value.Month, 1), new DateTime(txtNgayChungTu.Value.Year, txtNgayChungTu.Value.Month, DateTime.DaysInMonth(txtNgayChungTu.Value.Year, txtNgayChungTu.Value.Month)), nhanVienId);
            // Only slips marked IsCoPhep are counted. Slips of 1 and 0.5 days add up to 1.5.
            decimal soNgayPhep = result1.ObjectValue.Where(x => x.IsCoPhep == true).Sum(x => x.SoNgayNghi);
            // The format shows at most one decimal, so 1.5 becomes "1.5" and 2 becomes "2". The 12
            // is a fixed figure. Changing the date does not rerun this method; only saving,
            // loading or changing the employee does.
            this.textBox1.Text = "Nhân viên này đã sử dụng " + soNgayPhep.ToString("###,###,##0.#") + " / " + 12 + " ngày phép";
        }
    }
}
