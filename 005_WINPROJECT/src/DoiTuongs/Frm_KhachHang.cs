/*
 * Lists customers in a grid and lets the user view, add, edit, save or delete one and manage its
 * delivery addresses, all through DoiTuongService. Load checks view rights, fills the
 * customer-type combo, then loads the list; selecting a row calls ShowData, which fills the detail
 * panel and the address grid. The shared state is cFrm_Id (shown customer, 0 for none or new),
 * cFrm_OldId (reshown on cancel), DoiTuongModel (the entity Save updates and Delete removes) and
 * EnableControl, which switches browse and edit mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using WIN_PROJECT.Common.Language;
using WIN_PROJECT.Common.List;
using WIN_PROJECT.Common.Sercuritys;
using WIN_PROJECT.Document;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Models.Enum;
using WIN_PROJECT.Services;
using WIN_PROJECT.Untils;

namespace WIN_PROJECT.DoiTuongs
{
    /// <summary>
    /// The customer catalogue: the list, one customer's details to add, edit or delete, and the
    /// customer's delivery addresses, which the request form offers with the customer's own
    /// address. Addresses are saved as they are added or removed, on a saved customer.
    /// </summary>
    public partial class Frm_KhachHang : BaseForm
    {
        /// <summary>
        /// Function code used for the rights check when no caller has set cFrm_MaChucNang.
        /// </summary>
        private readonly string cFrm_BaseMaChucNang = "KHACH_HANG";
        private readonly DoiTuongService _DoiTuongService = new DoiTuongService();
        /// <summary>
        /// Customer last loaded by ShowData; null after Add or Delete, which makes Save build a new
        /// entity.
        /// </summary>
        private DoiTuong DoiTuongModel;
        private BindingList<ViewKhachHang> dataSource = new SortableBindingList<ViewKhachHang>();
        /// <summary>
        /// Customer types, used for the combo, for type names in the list and for choosing which
        /// types to request.
        /// </summary>
        private List<ViewLoaiKhachHang> listLoaiKhachHang = new List<ViewLoaiKhachHang>();
        private bool _EnableControl;

        public Frm_KhachHang()
        {
            InitializeComponent();
        }

        private void Frm_KhachHang_Load(object sender, EventArgs e)
        {
            cFrm_MaChucNang = !string.IsNullOrEmpty(cFrm_MaChucNang) ? cFrm_MaChucNang : cFrm_BaseMaChucNang;
            GetQuyenNguoiDung();
            // Without view rights the form warns and disposes itself before any data is loaded.
            if (!isXem)
            {
                ShowWarning(GetLanguage(LangConfigType.NOT_HAVE_ACCESS));
                Dispose();
                return;
            }
            // A failed or empty response becomes an empty list, so the combo binding and the type
            // lookups still work.
            listLoaiKhachHang = _DoiTuongService.GetListLoaiKhachHang().ObjectValue ?? new List<ViewLoaiKhachHang>();
            cboLoaiKhachHang.DataSource = listLoaiKhachHang;
            cboLoaiKhachHang.DisplayMember = "Ten";
            cboLoaiKhachHang.ValueMember = "Id";
            EnableControl = true;
            GetListKhachHang();
        }

        /// <summary>
        /// True is browse mode, false edit mode; Add, Edit and Delete also need their rights. The
        /// addresses of a saved customer are kept in browse mode.
        /// </summary>
        private bool EnableControl
        {
            get { return _EnableControl; }
            set
            {
                _EnableControl = value;
                // Browse-mode buttons also need their own right; with isSua false, Edit and both
                // address buttons stay off even in browse mode.
                cmdAdd.Enabled = value && isThem;
                cmdEdit.Enabled = value && isSua;
                cmdDel.Enabled = value && isXoa;
                cmdRefresh.Enabled = value;
                cmdQuit.Enabled = value;
                cmdSave.Enabled = !value;
                cmdUnSave.Enabled = !value;
                // The list is disabled while editing, so a row change cannot load another customer
                // over unsaved input.
                WList.Enabled = value;
                foreach (var txt in new TextBox[] { txtMa, txtTen, txtDienThoai, txtDienThoai2, txtEmail, txtDiaChi, txtMST, txtHanMucNo })
                    txt.ReadOnly = value;
                txtSoNgayCongNo.Enabled = !value;
                cboLoaiKhachHang.Enabled = !value;
                chkIsKhachHangSanXuat.Enabled = !value;
                // Address buttons work only in browse mode; their handlers further require a saved
                // customer.
                cmdThemDiaChi.Enabled = value && isSua;
                cmdXoaDiaChi.Enabled = value && isSua;
            }
        }

        private void cmdAdd_Click(object sender, EventArgs e)
        {
            // Remembers the shown customer so Cancel can reshow it; an earlier cFrm_OldId is kept
            // when nothing is shown.
            if (cFrm_Id != 0) cFrm_OldId = cFrm_Id;
            cFrm_Id = 0;
            DoiTuongModel = null;
            ClearControls(panelDetails);
            // Id 0 belongs to no customer, so this empties the address grid for the new record.
            LoadDiaChi(0);
            EnableControl = false;
            txtMa.Focus();
        }

        private void cmdEdit_Click(object sender, EventArgs e)
        {
            // Edit needs a shown customer; its id is kept for Cancel.
            if (cFrm_Id == 0) return;
            cFrm_OldId = cFrm_Id;
            EnableControl = false;
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            if (!CheckValid()) return;
            // Only a new entity gets type, visibility, branch and creator; a loaded one keeps them
            // and only the fields below change.
            var model = DoiTuongModel ?? new DoiTuong
            {
                LoaiDoiTuong = (int)LoaiDoiTuong.KhachHang,
                HienThi = true,
                ChiNhanh_Id = currentChiNhanhId,
                NgayTao = DateTime.Now,
                NguoiTao_Id = currentNguoiDungId
            };
            model.MaDoiTuong = txtMa.Text.Trim();
            model.Ten = txtTen.Text.Trim();
            // The as cast yields null when nothing is selected.
            model.LoaiKhachHang = cboLoaiKhachHang.SelectedValue as int?;
            model.DienThoai = txtDienThoai.Text.Trim();
            model.DienThoai2 = txtDienThoai2.Text.Trim();
            model.Email = txtEmail.Text.Trim();
            model.DiaChi = txtDiaChi.Text.Trim();
            model.MST = txtMST.Text.Trim();
            model.HanMucNo = Convert.ToDecimal(txtHanMucNo.Value);
            model.SoNgayCongNo = (int)txtSoNgayCongNo.Value;
            model.IsKhachHangSanXuat = chkIsKhachHangSanXuat.Checked;
            model.NgaySua = DateTime.Now;
            model.NguoiSua_Id = currentNguoiDungId;
            // cFrm_Id is 0 after Add, so that case inserts; otherwise DoiTuongModel is updated.
            var response = cFrm_Id == 0 ? _DoiTuongService.InsertKhachHang(model) : _DoiTuongService.UpdateKhachHang(model);
            if (!CheckResultIsSuccess(response))
            {
                ShowWarning(response.Description);
                return;
            }
            // On success, returns to browse mode, reloads the list and reshows the record by its
            // returned Id, which also sets cFrm_Id to a newly inserted id.
            EnableControl = true;
            GetListKhachHang();
            ShowData(response.ObjectValue.Id);
        }

        private void cmdUnSave_Click(object sender, EventArgs e)
        {
            // Cancel discards input by reloading the last shown customer from the service; with
            // none, the panel stays empty.
            ClearControls(panelDetails);
            if (cFrm_OldId != 0) ShowData(cFrm_OldId);
            EnableControl = true;
        }

        private void cmdDel_Click(object sender, EventArgs e)
        {
            // Both checks are needed, since the delete call takes the loaded entity, not an id.
            if (cFrm_Id == 0 || DoiTuongModel == null) return;
            if (!ShowConfirm(GetLanguage(LangConfigType.CONFIRM_DELETE))) return;
            var response = _DoiTuongService.DeleteKhachHang(DoiTuongModel);
            if (!CheckResultIsSuccess(response))
            {
                ShowWarning(response.Description);
                return;
            }
            // Resetting cFrm_Id makes Edit and the address handlers do nothing until another row
            // is chosen.
            cFrm_Id = 0;
            DoiTuongModel = null;
            ClearControls(panelDetails);
            GetListKhachHang();
        }

        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            // Refresh reruns all of Load: rights check, type list and customer list.
            Frm_KhachHang_Load(sender, e);
        }

        private void cmdQuit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void WList_RowColChange(object sender, EventArgs e)
        {
            // Ignored while the grid is being rebound and for row 0, which holds the column
            // headers.
            if (!isLoaded || WList.Row <= 0) return;
            // The key is read from the hidden Id column.
            ShowData(int.Parse(WList.Rows[WList.Row]["Id"].ToString()));
        }

        private void cmdThemDiaChi_Click(object sender, EventArgs e)
        {
            // Addresses attach only to a saved customer; blank input is ignored.
            if (cFrm_Id == 0 || txtDiaChiMoi.Text.Trim() == "") return;
            var response = _DoiTuongService.InsertDiaChiKhachHang(new DiaChiKhachHang { KhachHangId = cFrm_Id, DiaChi = txtDiaChiMoi.Text.Trim() });
            if (!CheckResultIsSuccess(response))
            {
                ShowWarning(response.Description);
                return;
            }
            // Input is cleared only after success, so a failure keeps the text for another try.
            txtDiaChiMoi.Text = "";
            LoadDiaChi(cFrm_Id);
        }

        private void cmdXoaDiaChi_Click(object sender, EventArgs e)
        {
            // Needs a saved customer and a selected data row below the header.
            if (cFrm_Id == 0 || WListDiaChi.Row <= 0) return;
            if (!ShowConfirm(GetLanguage(LangConfigType.CONFIRM_DELETE))) return;
            var response = _DoiTuongService.DeleteDiaChiKhachHang(int.Parse(WListDiaChi.Rows[WListDiaChi.Row]["Id"].ToString()));
            if (!CheckResultIsSuccess(response))
            {
                ShowWarning(response.Description);
                return;
            }
            LoadDiaChi(cFrm_Id);
        }

        #region Functions

        /// <summary>
        /// Customers of every type, and those without one.
        /// </summary>
        private void GetListKhachHang()
        {
            // Keeps RowColChange events raised by rebinding from calling ShowData.
            isLoaded = false;
            try
            {
                // With types 1 and 2 the request is [1, 2, 0]; the 0 matches customers whose type
                // is null.
                var response = _DoiTuongService.GetListKhachHang(listLoaiKhachHang.Select(x => x.Id).Concat(new[] { 0 }).ToList());
                if (!CheckResultIsSuccess(response))
                {
                    ShowWarning(response.Description);
                    // Reset before returning, otherwise row selection would stay ignored.
                    isLoaded = true;
                    return;
                }
                // A customer with a null type gets IdLoaiKhachHang 0 and a null type name, since
                // no type Id matches null.
                dataSource = new SortableBindingList<ViewKhachHang>(response.ObjectValue.Select(p => new ViewKhachHang
                {
                    Id = p.Id,
                    IdLoaiKhachHang = p.LoaiKhachHang ?? 0,
                    LoaiKhachHang = listLoaiKhachHang.Where(x => x.Id == p.LoaiKhachHang).Select(x => x.Ten).FirstOrDefault(),
                    MaKhachHang = p.MaDoiTuong,
                    TenKhachHang = p.Ten,
                    DienThoai = p.DienThoai,
                    DienThoai2 = p.DienThoai2,
                    Email = p.Email,
                    DiaChi = p.DiaChi
                }).ToList());
                WList.DataSource = dataSource;
                // Columns are named after ViewKhachHang properties; Id is hidden but still read on
                // row change.
                WList.Cols["Id"].Visible = false;
                WList.Cols["IdLoaiKhachHang"].Visible = false;
                WList.Cols["MaKhachHang"].Width = 100;
                WList.Cols["TenKhachHang"].Width = 200;
            }
            catch (Exception ex)
            {
                // Errors in fetching or binding are shown, and isLoaded is still set back below.
                ShowWarning(ex.Message);
            }
            isLoaded = true;
        }

        private void ShowData(int id)
        {
            var response = _DoiTuongService.GetKhachHangById(id);
            if (!CheckResultIsSuccess(response))
            {
                ShowWarning(response.Description);
                return;
            }
            // Model and cFrm_Id are replaced before the fields are filled, so Save and Delete act
            // on this record.
            DoiTuongModel = response.ObjectValue;
            cFrm_Id = DoiTuongModel.Id;
            txtMa.Text = DoiTuongModel.MaDoiTuong;
            txtTen.Text = DoiTuongModel.Ten;
            // A null type is selected as value 0.
            cboLoaiKhachHang.SelectedValue = DoiTuongModel.LoaiKhachHang ?? 0;
            txtDienThoai.Text = DoiTuongModel.DienThoai;
            txtDienThoai2.Text = DoiTuongModel.DienThoai2;
            txtEmail.Text = DoiTuongModel.Email;
            txtDiaChi.Text = DoiTuongModel.DiaChi;
            txtMST.Text = DoiTuongModel.MST;
            // Null limit and days show as 0, so saving without changes stores 0.
            txtHanMucNo.Value = DoiTuongModel.HanMucNo ?? 0;
            txtSoNgayCongNo.Value = DoiTuongModel.SoNgayCongNo ?? 0;
            chkIsKhachHangSanXuat.Checked = DoiTuongModel.IsKhachHangSanXuat;
            LoadDiaChi(cFrm_Id);
        }

        private void LoadDiaChi(int khachHangId)
        {
            // A null list becomes empty so the grid still binds and has the columns hidden below.
            WListDiaChi.DataSource = new SortableBindingList<ViewDiaChiKhachHang>(_DoiTuongService.GetListDiaChiKhachHang(khachHangId).ObjectValue ?? new List<ViewDiaChiKhachHang>());
            WListDiaChi.Cols["Id"].Visible = false;
            WListDiaChi.Cols["KhachHangId"].Visible = false;
        }

        private bool CheckValid()
        {
            // Only code and name are required; whitespace-only input counts as empty.
            if (txtMa.Text.Trim() == "")
            {
                ShowWarning("Chưa nhập mã khách hàng");
                txtMa.Focus();
                return false;
            }
            if (txtTen.Text.Trim() == "")
            {
                ShowWarning("Chưa nhập tên khách hàng");
                txtTen.Focus();
                return false;
            }
            return true;
        }

        #endregion
    }
}
