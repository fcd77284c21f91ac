/*
 * Shows one row per employee with base salary, allowance, total and insurance amounts in the WList
 * grid, filtered by the branch chosen in cboChiNhanh, and saves changes through
 * QuanLyLuongService. On load the form checks the view permission, fills the branch combo and
 * loads the list in view mode. The Edit button switches EnableControl to edit mode, which unlocks
 * cell editing, adding and removing employees, and saving. After each cell edit the row total and
 * the footer totals are recomputed. Save sends the whole list and reloads it, while "Không lưu"
 * reloads it without saving.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using WIN_PROJECT.Document;
using WIN_PROJECT.DoiTuongs;
using WIN_PROJECT.Untils;
using WIN_PROJECT.Services;
using WIN_PROJECT.Models.Enum;
using WIN_PROJECT.Common.Sercuritys;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Common.Language;
using WIN_PROJECT.Models.Base;

namespace WIN_PROJECT.QuanLyLuong
{
    public partial class Frm_LuongCoBan : BaseForm
    {
        /// <summary>
        /// Fallback function code, used on load only when cFrm_MaChucNang has not already been set.
        /// </summary>
        readonly string cFrm_BaseMaChucNang = "LUONG_CO_BAN";
        /// <summary>
        /// Rows bound to WList, replaced on every load; grid row r maps to dataSource[r - 1]
        /// because grid row 0 is the header.
        /// </summary>
        private BindingList<ViewLuongCoBan> dataSource = new BindingList<ViewLuongCoBan>();
        private QuanLyLuongService _QuanLyLuongService;
        private DoiTuongService _DoiTuongService;
        private bool _EnableControl;
        /// <summary>
        /// True means view mode and false means edit mode. Add and Delete need edit mode plus their
        /// permission, Edit needs view mode, and Save/UnSave work only in edit mode. Branch
        /// switching and Refresh are locked while editing, because both reload and replace
        /// dataSource.
        /// </summary>
        private bool EnableControl
        {
            get { return _EnableControl; }
            set
            {
                _EnableControl = value;
                //Nhóm button
                cmdAddHangHoa.Enabled = (!value && isThem);
                cmdEdit.Enabled = (value && isSua);
                cmdDelHangHoa.Enabled = (!value && isXoa);
                cmdRefresh.Enabled = value;
                cmdQuit.Enabled = value;
                cmdSave.Enabled = !value;
                cmdUnSave.Enabled = !value;

                //Quản lý chi nhánh
                cboChiNhanh.Enabled = value;
            }
        }
        public Frm_LuongCoBan()
        {
            InitializeComponent();
            KeyPreview = true;
            _DoiTuongService = new DoiTuongService();
            _QuanLyLuongService = new QuanLyLuongService();
        }

        #region FORM

        private void Frm_LuongCoBan_Load(object sender, EventArgs e)
        {
            // Keeps a code already set by the caller and falls back to LUONG_CO_BAN otherwise.
            cFrm_MaChucNang = !string.IsNullOrEmpty(cFrm_MaChucNang) ? cFrm_MaChucNang : cFrm_BaseMaChucNang;
            GetQuyenNguoiDung();
            // Without view permission the form warns and disposes itself, and the return stops the
            // combo and the list from loading.
            if (!isXem)
            {
                this.ShowWarning(this.GetLanguage(LangConfigType.PermissionMessage));
                this.Dispose();
                return;
            }
            this.EnableControl = true;
            // The combo must be filled first because LoadListLuong reads its selected value.
            this.BuildComboChiNhanhWithAll(cboChiNhanh);
            this.LoadListLuong();
        }

        #endregion

        #region CÁC SỰ KIỆN

        private void LoadListLuong()
        {
            // isLoaded is cleared for the duration and restored on both exits, so
            // cboChiNhanh_SelectedIndexChanged ignores events until a load finishes.
            this.isLoaded = false;
            var pChiNhanh_Id = GetValueComboChiNhanh(cboChiNhanh);
            var response = this._QuanLyLuongService.GetListLuongCoBan(pChiNhanh_Id);
            if (!CheckResultIsSuccess(response))
            {
                this.ShowWarning("Lỗi: " + response.Description);
                this.isLoaded = true;
                return;
            }
            // A fresh list drops any unsaved edits, which is how cmdUnSave reverts.
            dataSource = new BindingList<ViewLuongCoBan>(response.ObjectValue);
            WList.DataSource = dataSource;
            FormatGird();
            this.isLoaded = true;
        }

        private void TinhTong()
        {
            // Footer totals are rounded to whole units to match the ###,###,##0 format, e.g.
            // 1,500.4 + 2,000.3 = 3,500.7 shows 3,501.
            txtTongThanhToan.Value = Math.Round(SumColGrid(WList, "LuongCoBan"), 0);
            txtTongPhuCap.Value = Math.Round(SumColGrid(WList, "PhuCap"), 0);
            txtTongLuong.Value = Math.Round(SumColGrid(WList, "TongLuong"), 0);
        }

        private void FormatGird()
        {
            // Columns are looked up by name, so they must match the ViewLuongCoBan property names.
            // TongLuong stays read-only because WList_AfterEdit computes it.
            WList.Cols["Id"].Visible = false;
            WList.Cols["NguoiCapNhat"].Visible = false;
            // ma chi nhanh
            WList.Cols["MaChiNhanh"].Width = 50;
            WList.Cols["MaNhanVien"].Width = 100;
            WList.Cols["MaNhanVien"].AllowEditing = false;
            WList.Cols["TenNhanVien"].Width = 200;
            WList.Cols["TenNhanVien"].AllowEditing = false;
            WList.Cols["LuongCoBan"].Width = 100;
            WList.Cols["LuongCoBan"].DataType = Type.GetType("System.Decimal");
            WList.Cols["LuongCoBan"].Format = "###,###,##0";
            WList.Cols["LuongCoBan"].AllowEditing = true;
            WList.Cols["PhuCap"].Width = 100;
            WList.Cols["PhuCap"].DataType = Type.GetType("System.Decimal");
            WList.Cols["PhuCap"].Format = "###,###,##0";
            WList.Cols["PhuCap"].AllowEditing = true;
            // so tien
            WList.Cols["TongLuong"].Width = 100;
            WList.Cols["TongLuong"].DataType = Type.GetType("System.Decimal");
            WList.Cols["TongLuong"].Format = "###,###,##0";
            WList.Cols["TongLuong"].AllowEditing = false;
            WList.Cols["TienBaoHiem"].Width = 100;
            WList.Cols["TienBaoHiem"].DataType = Type.GetType("System.Decimal");
            WList.Cols["TienBaoHiem"].Format = "###,###,##0";
            WList.Cols["TienBaoHiem"].AllowEditing = true;
            // thoi gian 
            WList.Cols["NgayCapNhat"].Width = 120;
            WList.Cols["NgayCapNhat"].AllowEditing = false;
            WList.Cols["TenNguoiCapNhat"].Width = 120;
            WList.Cols["TenNguoiCapNhat"].AllowEditing = false;
            // ghi chu
            WList.Cols["GhiChu"].Width = 200;
            WList.Cols["GhiChu"].AllowEditing = true;
            // Totals are refreshed here, so every reload also updates the footer.
            this.TinhTong();
        }

        private void cmdAddHangHoa_Click(object sender, EventArgs e)
        {
            var frm = new Frm_ChonDoiTuong {pLoaiDoiTuong = LoaiDoiTuong.NhanVien};
            var pResult = frm.ShowDialog();
            if (pResult == DialogResult.OK)
            {
                var pNhanVien = (frm.pReturnValue) as ViewNhanVien;
                // An employee already in the list is not added twice. The existing row is selected
                // instead, with +1 skipping the header row.
                var exist = dataSource.Where(p => p.Id == pNhanVien.Id).FirstOrDefault();
                if (exist != null)
                {
                    var exist_index = dataSource.IndexOf(exist);
                    WList.Refresh();
                    WList.Select(exist_index + 1, 3);
                    return;
                }

                // Looks up the employee's branch to fill MaChiNhanh for the new row.
                var doiTuongService = new DoiTuongService();
                DoiTuong doiTuong = doiTuongService.GetNhanVienById(pNhanVien.Id).ObjectValue;
                ClientService clientService = new ClientService();
                ChiNhanh chiNhanh = clientService.GetChiNhanhById((int)doiTuong.ChiNhanh_Id).ObjectValue;
                // The new row starts with all amounts at zero and is stamped with the current user
                // and time.
                dataSource.
                     Add(
                        new ViewLuongCoBan()
                          {
                              Id = pNhanVien.Id,
                              MaChiNhanh = chiNhanh.Ma,
                              MaNhanVien = pNhanVien.MaNhanVien,
                              TenNhanVien = pNhanVien.TenNhanVien,
                              LuongCoBan = 0,
                              PhuCap = 0,
                              TongLuong = 0,
                              TienBaoHiem = 0,
                              GhiChu = "",
                              NgayCapNhat = DateTime.Now,
                              NguoiCapNhat = Session.currentNhanVien.Id,
                              TenNguoiCapNhat = Session.currentNhanVien.Ten
                          }
                        );

                // The added row is the last grid row.
                WList.Select(WList.Rows.Count - 1, 3);
            }
            TinhTong();
        }

        private void cmdDelHangHoa_Click(object sender, EventArgs e)
        {
            // Does nothing when the grid holds only the header or no data row is selected.
            if (WList.Rows.Count == 1) return;
            if (WList.Row <= 0) return;
            if (!ShowConfirm("Bạn có chắc muốn xóa nhân viên [" + WList.Rows[WList.Row]["TenNhanVien"].ToString().Trim() +
                             "] ra khỏi danh sách?")) return;
            WList.RemoveItem(WList.Row);
            TinhTong(); 
        }

        private void cmdQuit_Click(object sender, EventArgs e)
        {
            Dispose();
        }

        private void cmdEdit_Click(object sender, EventArgs e)
        {
            // A value of 0 is the combined entry in the branch combo. Editing needs one specific
            // branch, and only the user's own currentChiNhanhId.
            if (int.Parse(cboChiNhanh.SelectedValue.ToString()) == 0)
            {
                this.ShowWarning("Phải chọn 1 chi nhánh để chỉnh sửa dữ liệu!");
                return;
            }
            if (int.Parse(cboChiNhanh.SelectedValue.ToString()) != this.currentChiNhanhId)
            {
                this.ShowWarning("Không thể chỉnh sửa dữ liệu của chi nhánh khác!");
                return;
            }
            this.EnableControl = false;
        }

        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            LoadListLuong();
        }

        private void cmdUnSave_Click(object sender, EventArgs e)
        {
            // Discards edits by reloading from the service, then returns to view mode.
            LoadListLuong();
            this.EnableControl = true;
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            UpdateData();
        }

        private void UpdateData()
        {
            // Sends every row for the selected branch. On failure the form stays in edit mode with
            // the rows intact so the save can be retried; on success it reloads and returns to
            // view mode.
            ServiceResponse response = this._QuanLyLuongService.UpdateLuongCoBan(int.Parse(cboChiNhanh.SelectedValue.ToString()), this.dataSource.ToList());
            if (response.StatusCode != ServiceResponseStatusCode.OK)
            {
                this.ShowWarning("Lỗi: " + response.Description);
                return;
            }
            this.LoadListLuong();
            this.EnableControl = true;
        }

        #endregion

        #region SỰ KIỆN CHO GRID

        private void WList_BeforeEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // Cancels any cell edit while the form is in view mode.
            if (this.EnableControl)
            {
                e.Cancel = true;    
            }
        }

        private void WList_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            if (WList.Rows.Count == 1) return;
            if (WList.Row <= 0) return;
            // Compares the edited row with the stored record. Updater and time are stamped when no
            // record exists, as for a newly added employee, or when salary or allowance differs,
            // e.g. stored 5,000,000 against a cell value of 5,200,000.
            var pLuongCoBan = _QuanLyLuongService.GetLuongCoBanById(int.Parse(WList[WList.Row, "Id"].ToString()));
            if ((pLuongCoBan.ObjectValue == null) || (pLuongCoBan.ObjectValue.LuongCoBan != decimal.Parse(WList[WList.Row, "LuongCoBan"].ToString())) || (pLuongCoBan.ObjectValue.PhuCap != decimal.Parse(WList[WList.Row, "PhuCap"].ToString())))
            {
                var pDataInRow = dataSource[WList.Row - 1];
                pDataInRow.NguoiCapNhat = Session.currentNhanVien.Id;
                pDataInRow.TenNguoiCapNhat = Session.currentNhanVien.Ten;
                pDataInRow.NgayCapNhat = DateTime.Now;
            }
            // TongLuong is LuongCoBan + PhuCap, e.g. 5,000,000 + 800,000 = 5,800,000; TienBaoHiem
            // is not included.
            WList[WList.Row, "TongLuong"] = decimal.Parse(WList[WList.Row, "LuongCoBan"].ToString()) +
                                            decimal.Parse(WList[WList.Row, "PhuCap"].ToString());
            TinhTong();
        }

        private void cboChiNhanh_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips combo changes that happen while a load is in progress or before the first load
            // completes.
            if (!this.isLoaded)
                return;
            LoadListLuong();
        }

        #endregion

    }
}
