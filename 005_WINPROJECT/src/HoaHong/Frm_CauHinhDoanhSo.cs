/*
 * Shows and edits, per branch, each employee's sales threshold and bonus rate. Rows come from
 * QuanLyLuongService into a BindingList that is bound to WList. On Load the form checks view
 * permission, fills the branch combo and loads the list. EnableControl switches between view mode,
 * where grid edits are cancelled, and edit mode, where rows can be added, deleted and changed.
 * Save sends the whole list with the selected branch id and then reloads. The isLoaded flag stops
 * the combo's change handler from starting a second load while one is running.
 */
using C1.Win.C1FlexGrid;
using WIN_PROJECT.Common.Response;
using System.Linq;
using WIN_PROJECT.Services;
using WIN_PROJECT.Document;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using WIN_PROJECT.Common.Sercuritys;
using WIN_PROJECT.DoiTuongs;
using WIN_PROJECT.Models;

namespace WIN_PROJECT.HoaHong
{
    public partial class Frm_CauHinhDoanhSo : WIN_PROJECT.Untils.BaseForm
    {
        /// <summary>
        /// Function code used for permission checks when no cFrm_MaChucNang has been set on the
        /// form.
        /// </summary>
        private readonly string cFrm_BaseMaChucNang = "CAU_HINH_DOANH_SO_THUONG";
        private QuanLyLuongService _QuanLyLuongService;
        private DoiTuongService _DoiTuongService;

        /// <summary>
        /// True means view mode and false means edit mode.
        /// </summary>
        private bool _EnableControl;

        /// <summary>
        /// Replaced on every load, so unsaved edits are dropped. Add, delete and cell edits act on
        /// this list, and UpdateData sends it to the service.
        /// </summary>
        private BindingList<ViewCauHinhThuongDoanhSo> dataSource = new BindingList<ViewCauHinhThuongDoanhSo>();

        /// <summary>
        /// A value of true enables Refresh, Quit, the branch combo and, if isSua allows it, Edit. A
        /// value of false enables Save, UnSave and, subject to isThem and isXoa, Add and Delete.
        /// </summary>
        private bool EnableControl
        {
            get { return _EnableControl; }
            set
            {
                _EnableControl = value;
                cmdAddHangHoa.Enabled = !value && isThem;
                cmdEdit.Enabled = value && isSua;
                cmdDelHangHoa.Enabled = !value && isXoa;
                cmdRefresh.Enabled = value;
                cmdQuit.Enabled = value;
                cmdSave.Enabled = !value;
                cmdUnSave.Enabled = !value;
                cboChiNhanh.Enabled = value;
            }
        }

        public Frm_CauHinhDoanhSo()
        {
            InitializeComponent();
            // Lets the form receive key presses before the focused control does.
            KeyPreview = true;

            _DoiTuongService = new DoiTuongService();
            _QuanLyLuongService = new QuanLyLuongService();
        }
        private void Frm_CauHinhDoanhSo_Load(object sender, EventArgs e)
        {
            // Keeps a function code set by the caller and otherwise falls back to the base code.
            cFrm_MaChucNang = !string.IsNullOrEmpty(cFrm_MaChucNang) ? cFrm_MaChucNang : cFrm_BaseMaChucNang;
            GetQuyenNguoiDung();
            if (!isXem)
            {
                ShowWarning(GetLanguage(Common.Language.LangConfigType.ErrorCheckPermiss));
                this.Dispose();
                return;
            }

            // Starts in view mode before any data is bound, so the grid is read-only at first.
            EnableControl = true;
            BuildComboChiNhanhWithAll(cboChiNhanh);
            LoadListLuong();
        }
        private void LoadListLuong()
        {         
            // Cleared during the load and set again on both the error path and the success path.
            isLoaded = false;
            var cList = GetValueComboChiNhanh(cboChiNhanh);
            var Rep=_QuanLyLuongService.GetListCauHinhThuongDoanhSo(cList);          
            if (!CheckResultIsSuccess(Rep))
            {
                ShowWarning("Lỗi: "+Rep.Description);
                isLoaded = true;
                return;
            }

            dataSource = new BindingList<ViewCauHinhThuongDoanhSo>(Rep.ObjectValue);
            WList.DataSource = dataSource;
            FormatGird();         
            isLoaded = true;
        }

        /// <summary>
        /// Looks up columns by property name of ViewCauHinhThuongDoanhSo and is called after every
        /// rebind.
        /// </summary>
        private void FormatGird()
        {
            WList.Cols["Id"].Visible = false;
            WList.Cols["NguoiCapNhat"].Visible = false;

            WList.Cols["MaChiNhanh"].Width = 50;

            WList.Cols["MaNhanVien"].Width = 100;
            WList.Cols["MaNhanVien"].AllowEditing = false;

            WList.Cols["TenNhanVien"].Width = 200;
            WList.Cols["TenNhanVien"].AllowEditing = false;

            WList.Cols["MucDoanhSo"].Width = 100;
            WList.Cols["MucDoanhSo"].DataType = System.Type.GetType("System.Decimal");
            // Groups thousands, so 1500000 shows as 1,500,000.
            WList.Cols["MucDoanhSo"].Format = "###,###,##0";
            WList.Cols["MucDoanhSo"].AllowEditing = true;

            WList.Cols["TyLeThuong"].Width = 100;
            WList.Cols["TyLeThuong"].DataType = System.Type.GetType("System.Decimal");
            // Shows up to two decimals, so 2.5 shows as 2.5 and 3 shows as 3.
            WList.Cols["TyLeThuong"].Format = "##0.##";
            WList.Cols["TyLeThuong"].AllowEditing = true;

            WList.Cols["NgayCapNhat"].Width = 120;
            WList.Cols["NgayCapNhat"].AllowEditing = false;

            WList.Cols["TenNguoiCapNhat"].Width = 120;
            WList.Cols["TenNguoiCapNhat"].AllowEditing = false;

            WList.Cols["GhiChu"].Width = 200;
            WList.Cols["GhiChu"].AllowEditing = true;
        }

        

        private void cmdAddHangHoa_Click(object sender, EventArgs e)
        {
            var f = new Frm_ChonDoiTuong();
            f.pLoaiDoiTuong = Models.Enum.LoaiDoiTuong.NhanVien;
            var rDialogResult = f.ShowDialog();
            if (rDialogResult == DialogResult.OK)
            {
                var nv = f.pReturnValue as ViewNhanVien;
                // If the employee Id is already in the list, its row is selected instead of adding
                // a duplicate. The grid row is index+1 because row 0 is the header.
                var checkVal = dataSource.Where(p => p.Id == nv.Id).FirstOrDefault();
                if (checkVal != null)
                {
                    var index = dataSource.IndexOf(checkVal);
                    WList.Refresh();
                    WList.Select((index+1), 3);
                    return;
                }
                // Looks up the employee's branch through ChiNhanh_Id to fill MaChiNhanh. The new
                // row starts with a zero threshold and a zero rate and is stamped with the current
                // user and time.
                var nhanvien = _DoiTuongService.GetNhanVienById(nv.Id).ObjectValue;
                var ClientService = new ClientService();
                var chinhanh = ClientService.GetChiNhanhById(nhanvien.ChiNhanh_Id.Value).ObjectValue;
                dataSource.Add(new ViewCauHinhThuongDoanhSo
                {
                    Id = nv.Id,
                    MaChiNhanh = chinhanh.Ma,
                    MaNhanVien = nv.MaNhanVien,
                    TenNhanVien = nv.TenNhanVien,
                    MucDoanhSo = 0,
                    TyLeThuong = 0,
                    GhiChu = "",
                    NgayCapNhat = DateTime.Now,
                    NguoiCapNhat = Session.currentNhanVien.Id,
                    TenNguoiCapNhat = Session.currentNhanVien.Ten
                });
                WList.Select(WList.Rows.Count-1, 3);
            }
        }

        private void cmdDelHangHoa_Click(object sender, EventArgs e)
        {
            // A count of 1 means only the header row exists, and a Row of 0 or less means no data
            // row is selected.
            if (WList.Rows.Count == 1) return;
            if (!(WList.Row > 0)) return;
            if (!ShowConfirm("Bạn có chắc muốn xóa nhân viên [" + WList.Rows[WList.Row]["TenNhanVien"].ToString().Trim() + "] ra khỏi danh sách?")) return;
            WList.RemoveItem(WList.Row);
        }

        #region Event Toolbar

        private void cmdQuit_Click(object sender, EventArgs e)
        {
            this.Dispose();
        }
        private void cmdEdit_Click(object sender, EventArgs e)
        {
            // A value of 0 means no single branch is chosen. Editing is allowed only for the
            // user's own branch, currentChiNhanhId.
            if(int.Parse(cboChiNhanh.SelectedValue.ToString()) == 0)
            {
                this.ShowWarning("Phải chọn 1 chi nhánh để chỉnh sửa dữ liệu!");
                return;
            }
            if(int.Parse(cboChiNhanh.SelectedValue.ToString()) != currentChiNhanhId)
            {
                this.ShowWarning("Không thể chỉnh sửa dữ liệu của chi nhánh khác!");
                return;
            }
            EnableControl = false;
        }

        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            LoadListLuong();
        }

        private void cmdUnSave_Click(object sender, EventArgs e)
        {
            // Reloads to discard the edits, then returns to view mode.
            LoadListLuong();           
            EnableControl = true;
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            UpdateData();
        }

        private void UpdateData()
        {
            // If the call fails, the form stays in edit mode and keeps the edits. If it succeeds,
            // the list is reloaded and the form returns to view mode.
            var Rep = _QuanLyLuongService.UpdateCauHinhThuongDoanhSo(int.Parse(cboChiNhanh.SelectedValue.ToString()), dataSource.ToList());
            if (Rep.StatusCode != ServiceResponseStatusCode.Success)
            {
                ShowWarning("Lỗi: " + Rep.Description);
                return;
            }
            LoadListLuong();
            EnableControl = true;
        }
        #endregion

        private void WList_BeforeEdit(object sender, RowColEventArgs e)
        {
            // In view mode every cell edit is cancelled.
            if (EnableControl)
                e.Cancel = true;
        }

        private void WList_AfterEdit(object sender, RowColEventArgs e)
        {
            if (WList.Rows.Count == 1) return;
            if (!(WList.Row > 0)) return;
            // Compares the edited row with the stored record that has the same Id. The row is
            // stamped with the current user and time when there is no stored record, as for a
            // newly added employee, or when the threshold or rate differs. Editing GhiChu alone
            // does not stamp it.
            var oldvalue = _QuanLyLuongService.GetCauHinhThuongDoanhSoById(int.Parse(WList[WList.Row, "Id"].ToString()));
            if(oldvalue.ObjectValue == null 
                || oldvalue.ObjectValue.MucDoanhSo != decimal.Parse(WList[WList.Row, "MucDoanhSo"].ToString())
                || oldvalue.ObjectValue.TyLeThuong != decimal.Parse(WList[WList.Row, "TyLeThuong"].ToString()) )
            {
                // Grid row 1 maps to list item 0, because of the header row.
                ViewCauHinhThuongDoanhSo item = dataSource[WList.Row-1];
                item.NguoiCapNhat = Session.currentNhanVien.Id;
                item.TenNguoiCapNhat = Session.currentNhanVien.Ten;
                item.NgayCapNhat = DateTime.Now;
            }          
        }

        private void cboChiNhanh_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips changes while a load is in progress.
            if (!isLoaded) return;
            LoadListLuong();
        }
    }
}
