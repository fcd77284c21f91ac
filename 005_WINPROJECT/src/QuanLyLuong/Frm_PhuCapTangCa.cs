/*
 * Reads or writes one allowance slip through QuanLyLuongService, with DoiTuongService and
 * ClientService supplying the employee and branch shown beside it. Load checks the view right,
 * fills the allowance-type list, then either numbers a new slip from its date or fills the fields
 * with ShowData. Whether PhuCapTangLuongModel is null decides between insert and update on save. A
 * successful save writes the slip's Id into cFrm_Guid before closing, so the opener can read it.
 */
using System;
using System.Windows.Forms;
using WIN_PROJECT.Common.Language;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Common.Sercuritys;
using WIN_PROJECT.Document;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Models.Enum;
using WIN_PROJECT.Services;
using WIN_PROJECT.Untils;

namespace WIN_PROJECT.QuanLyLuong
{
    /// <summary>
    /// One allowance, bonus or overtime slip (PhuCapTangLuong), opened from Frm_PhuCapTangCaList: a new slip
    /// (cFrm_Task ADD), the slip cFrm_Guid to edit (EDIT) or only to view (NONE).
    /// </summary>
    public partial class Frm_PhuCapTangCa : BaseForm
    {
        private readonly string cFrm_BaseMaChucNang = "PHU_CAP_TANG_CA";
        private readonly QuanLyLuongService _QuanLyLuongService;
        private readonly DoiTuongService _DoiTuongService;
        /// <summary>
        /// Stays null until a slip is loaded or saved. Save, the date handler and the insert/update
        /// choice all test it.
        /// </summary>
        private PhuCapTangLuong PhuCapTangLuongModel;

        public Frm_PhuCapTangCa()
        {
            InitializeComponent();
            KeyPreview = true;
            _QuanLyLuongService = new QuanLyLuongService();
            _DoiTuongService = new DoiTuongService();
        }

        private void Frm_PhuCapTangCa_Load(object sender, EventArgs e)
        {
            // Falls back to this form's own function code when the opener did not set one, so
            // rights are checked against "PHU_CAP_TANG_CA".
            cFrm_MaChucNang = !string.IsNullOrEmpty(cFrm_MaChucNang) ? cFrm_MaChucNang : cFrm_BaseMaChucNang;
            GetQuyenNguoiDung();
            if (!isXem)
            {
                ShowWarning(GetLanguage(LangConfigType.KHONG_DUOC_PHEP));
                // Disposes rather than closes because the form is still loading.
                Dispose();
                return;
            }
            var loaiPhuCap = _QuanLyLuongService.GetListLoaiPhuCap();
            cboLoaiPhuCap.DataSource = loaiPhuCap.ObjectValue;
            cboLoaiPhuCap.DisplayMember = "Ten";
            cboLoaiPhuCap.ValueMember = "Id";

            if (cFrm_Task == FormTask.Add)
            {
                // Changing the date can fire txtNgayChungTu_ValueChanged, which also numbers the
                // slip; the next line sets the number in any case.
                txtNgayChungTu.Value = DateTime.Now;
                txtSoChungTu.Text = TaoSoChungTu();
                lblMaChiNhanh.Text = Session.currentChiNhanh.Ma;
            }
            else if (!ShowData(cFrm_Guid))
            {
                Dispose();
                return;
            }
            // A slip opened to view stays locked.
            bool edit = cFrm_Task == FormTask.Add || cFrm_Task == FormTask.Edit;
            panelInfo.Enabled = edit;
            cmdSave.Enabled = edit;
        }

        private bool ShowData(Guid Id)
        {
            ServiceObjectRepsonse<PhuCapTangLuong> res = _QuanLyLuongService.GetPhuCapTangLuongById(Id);
            if (!CheckResultIsSuccess(res))
            {
                ShowWarning("Không tìm thấy chứng từ này!");
                return false;
            }
            PhuCapTangLuongModel = res.ObjectValue;
            // A slip with no employee looks up Id 0; the null-conditional reads below then leave
            // the employee fields empty.
            DoiTuong nv = _DoiTuongService.GetNhanVienById(PhuCapTangLuongModel.NhanVien_Id ?? 0).ObjectValue;
            txtSoChungTu.Text = PhuCapTangLuongModel.SoChungTu;
            txtNgayChungTu.Value = PhuCapTangLuongModel.NgayChungTu ?? DateTime.Now;
            txtMaNV.Text = nv?.MaDoiTuong;
            // The Tag, not the text, carries the employee Id that save parses with int.Parse.
            txtMaNV.Tag = nv?.Id;
            txtTenNV.Text = nv?.Ten;
            cboLoaiPhuCap.SelectedValue = PhuCapTangLuongModel.LoaiPhuCap ?? 0;
            txtSoTien.Value = PhuCapTangLuongModel.SoTien ?? 0;
            txtDienGiai.Text = PhuCapTangLuongModel.DienGiai;
            lblMaChiNhanh.Text = new ClientService().GetChiNhanhById(PhuCapTangLuongModel.ChiNhanh_Id ?? 0).ObjectValue?.Ma;
            return true;
        }

        /// <summary>"PCTC-" + yyMMdd + "-" + the day's highest sequence plus one in five digits, as the bulk entry numbers.</summary>
        private string TaoSoChungTu()
        {
            // A sequence of 41 for the chosen day gives "0000042", and the last five characters
            // give "00042".
            ServiceValueResponse<int> max = _QuanLyLuongService.SelectSoChungTuPhuCapMax(txtNgayChungTu.Value);
            if (!CheckResultIsSuccess(max)) return "";
            string so = "00000" + (max.ObjectValue + 1);
            return "PCTC-" + txtNgayChungTu.Value.ToString("yyMMdd") + "-" + so.Substring(so.Length - 5);
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            // Checks the Tag rather than the code text because only the picker dialog or ShowData
            // sets it.
            if (txtMaNV.Tag == null || txtMaNV.Tag.ToString().Trim() == "")
            {
                ShowWarning("Chưa chọn nhân viên. Vui lòng kiểm tra lại.");
                return;
            }
            if (cboLoaiPhuCap.SelectedValue == null)
            {
                ShowWarning("Chưa chọn loại phụ cấp. Vui lòng kiểm tra lại.");
                return;
            }
            bool isNew = PhuCapTangLuongModel == null;
            if (isNew)
                PhuCapTangLuongModel = new PhuCapTangLuong
                {
                    Id = Guid.NewGuid(),
                    ChiNhanh_Id = currentChiNhanhId,
                    SoChungTu = TaoSoChungTu(),
                    NgayTao = DateTime.Now,
                    NguoiTao_Id = currentNguoiDungId
                };
            PhuCapTangLuongModel.NgayChungTu = txtNgayChungTu.Value;
            // Stores the English day name from DayOfWeek, such as "Monday".
            PhuCapTangLuongModel.Thu = txtNgayChungTu.Value.DayOfWeek.ToString();
            PhuCapTangLuongModel.NhanVien_Id = int.Parse(txtMaNV.Tag.ToString());
            PhuCapTangLuongModel.LoaiPhuCap = (int)cboLoaiPhuCap.SelectedValue;
            PhuCapTangLuongModel.SoTien = txtSoTien.Value;
            PhuCapTangLuongModel.DienGiai = txtDienGiai.Text.Trim();
            PhuCapTangLuongModel.NgaySua = DateTime.Now;
            PhuCapTangLuongModel.NguoiSua_Id = currentNguoiDungId;

            var res = isNew ? _QuanLyLuongService.InsertPhuCapTangLuong(PhuCapTangLuongModel) : _QuanLyLuongService.UpdatePhuCapTangLuong(PhuCapTangLuongModel);
            if (!CheckResultIsSuccess(res))
            {
                // Resets a failed new slip to null, so a retry builds a fresh Id and number and is
                // still sent as an insert.
                if (isNew) PhuCapTangLuongModel = null;
                ShowWarning(res.Description);
                return;
            }
            // The saved slip's Id is left in cFrm_Guid for the caller after Close.
            cFrm_Guid = res.ObjectValue.Id;
            Close();
        }

        private void cmdChonNV_Click(object sender, EventArgs e)
        {
            var frm = new DoiTuongs.Frm_ChonDoiTuong { pLoaiDoiTuong = LoaiDoiTuong.NhanVien };
            if (frm.ShowDialog() != DialogResult.OK) return;
            ViewNhanVien nv = frm.pReturnValue as ViewNhanVien;
            // Fills both the code and the Tag, which save needs; Trim drops padding from the
            // picked values.
            txtMaNV.Text = nv.MaNhanVien.Trim();
            txtMaNV.Tag = nv.Id;
            txtTenNV.Text = nv.TenNhanVien.Trim();
        }

        private void txtNgayChungTu_ValueChanged(object sender, EventArgs e)
        {
            // A new slip is numbered by its date.
            if (PhuCapTangLuongModel == null && cFrm_Task == FormTask.Add) txtSoChungTu.Text = TaoSoChungTu();
        }

        private void cmdQuit_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
