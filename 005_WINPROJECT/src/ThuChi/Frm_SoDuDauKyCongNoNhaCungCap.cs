/*
 * Edits the opening supplier-debt balances for the current branch in a grid. On load it checks
 * view permission, binds an empty sortable list, configures the columns, locks the branch combo to
 * the current branch and fills the list from CongNoService. EnableControl switches between a
 * browse state and an edit state: Edit enters editing, Save sends every row to the service and
 * returns to browse only on success, and Don't save reloads from the service. Adding or deleting
 * rows, editing cells and picking a supplier each recompute the total shown below the grid.
 */
using C1.Win.C1FlexGrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using WIN_PROJECT.Common.List;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Document;
using WIN_PROJECT.DoiTuongs;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Models.Enum;
using WIN_PROJECT.Services;
using WIN_PROJECT.ThuChi;
using WIN_PROJECT.Untils;

namespace WIN_PROJECT.ThuChi
{
    public partial class Frm_SoDuDauKyCongNoNhaCungCap : BaseForm
    {
        private readonly CongNoService _CongNoService;
        /// <summary>
        /// Fallback function code used at load when cFrm_MaChucNang is empty, before permissions
        /// are read.
        /// </summary>
        private readonly string cFrm_BaseMaChucNang = "SO_DU_DAU_KY_CONG_NO_NCC";
        #region Public function

        public Frm_SoDuDauKyCongNoNhaCungCap()
        {
            InitializeComponent();
            _CongNoService = new CongNoService();
        }

        private bool _EnableControl;
        /// <summary>
        /// True is browse mode: Edit (only when isSua), Refresh and Quit are enabled. False is edit
        /// mode: Save, Don't save, the row buttons and grid editing are enabled. Every control is
        /// reset on each set, even when the value is unchanged.
        /// </summary>
        private bool EnableControl
        {
            get { return _EnableControl; }
            set
            {
                _EnableControl = value;
                cmdEdit.Enabled = value && isSua;
                cmdRefresh.Enabled = value;
                cmdQuit.Enabled = value;

                cmdSave.Enabled = !value;
                cmdUnSave.Enabled = !value;

                cmdAddRow.Enabled = !value;
                cmdDelRow.Enabled = !value;
                WList.AllowEditing = !value;
            }
        }

        #endregion
        #region Danh sách
        /// <summary>
        /// Bound to WList as its DataSource. The load handler replaces it with a new instance, so
        /// LoadData and UpdateData work on whichever list the grid is showing.
        /// </summary>
        private BindingList<ViewSoDuDauKyCongNo> dataSource = new SortableBindingList<ViewSoDuDauKyCongNo>();

        private void Frm_SoDuDauKyCongNoNhaCungCap_Load(object sender, EventArgs e)
        {
            // Keeps a code set from outside the form, otherwise uses the form's own code; it must
            // be set before GetQuyenNguoiDung runs.
            cFrm_MaChucNang = !string.IsNullOrEmpty(cFrm_MaChucNang) ? cFrm_MaChucNang : cFrm_BaseMaChucNang;
            GetQuyenNguoiDung();

            if (!isXem)
            {
                ShowWarning(GetLanguage(Common.Language.LangConfigType.KhongCoQuyenTruyCap));
                // Without view permission the form disposes itself and returns before any data is
                // bound.
                Dispose();
                return;
            }
            EnableControl = true;
            List<ViewSoDuDauKyCongNo> listExceptionTime = new List<ViewSoDuDauKyCongNo>();
            dataSource = new SortableBindingList<ViewSoDuDauKyCongNo>(listExceptionTime);
            WList.DataSource = dataSource;
            // These column lookups rely on the grid creating columns named after the bound
            // ViewSoDuDauKyCongNo properties.
            WList.Cols["NamThang"].Visible = false;
            WList.Cols["DoiTuong_Id"].Visible = false;

            WList.Cols["TenDoiTuong"].Width = 300;
            WList.Cols["SoTien"].Width = 100;
            WList.Cols["SoTien"].DataType = Type.GetType("System.Decimal");
            WList.Cols["SoTien"].Format = "###,###,###,##0";
            // "..." gives the name column a cell button, which WList_CellButtonClick uses to open
            // the supplier picker.
            WList.Cols["TenDoiTuong"].ComboList = "...";

            // Set before LoadData, which returns at once while isLoaded is false.
            isLoaded = true;

            BuildComboChiNhanhWithAll(cboChiNhanh);
            // Fixed to the current branch; LoadData and UpdateData both parse its SelectedValue as
            // an int.
            cboChiNhanh.SelectedValue = currentChiNhanhId;
            cboChiNhanh.Enabled = false;

            LoadData();

        }

        private void LoadData()
        {
            if (!isLoaded) return;
            try
            {
                dataSource.Clear();
                // A null or non-numeric branch value throws here and is reported by the catch
                // below.
                ServiceObjectRepsonse<List<ViewSoDuDauKyCongNo>> response = _CongNoService.GetSoDuDauKyCongNo(int.Parse(cboChiNhanh.SelectedValue.ToString()),LoaiDoiTuong.NhaCungCap);
                if (!CheckResultIsSuccess(response))
                {
                    ShowWarning(response.Description);
                    return;
                }
                // Items are appended one by one so the grid stays bound to the same list object.
                foreach (ViewSoDuDauKyCongNo item in response.ObjectValue)
                {
                    dataSource.Add(item);
                }
                TinhTong();

            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
            }
            isLoaded = true;
        }

        /// <summary>
        /// Builds one SoDuDauKyCongNo per grid row, with NamThang fixed at "201803" and the
        /// selected branch, then sends them in a single call. The form returns to browse mode only
        /// on success; on failure it stays editable and shows the warning.
        /// </summary>
        private void UpdateData()
        {
            try
            {
                List<SoDuDauKyCongNo> lstSoDuDauKyThuChi = new List<SoDuDauKyCongNo>();
                foreach (ViewSoDuDauKyCongNo item in dataSource)
                {
                    SoDuDauKyCongNo soDuDauKyThuChi = new SoDuDauKyCongNo()
                    {
                        NamThang = "201803" ,
                        ChiNhanh_Id =  int.Parse(cboChiNhanh.SelectedValue.ToString()),
                        DoiTuong_Id = item.DoiTuong_Id,
                        SoTien = item.SoTien
                    };
                    lstSoDuDauKyThuChi.Add(soDuDauKyThuChi);
                }
                ServiceResponse result = _CongNoService.UpdateSoDuDauKyCongNo(lstSoDuDauKyThuChi);
                if (CheckResultIsSuccess(result)) EnableControl = true;
                else ShowWarning(result.Description);

            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
            }
        }
        #endregion Danh sách

        #region Event
        private void cmdEdit_Click(object sender, EventArgs e)
        {
            EnableControl = false;
        }

        private void cmdUnSave_Click(object sender, EventArgs e)
        {
            LoadData();
            EnableControl = true;
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            UpdateData();
        }

        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            // Reruns the whole load: the permission check, rebinding, column setup and LoadData.
            // It also returns the form to browse mode.
            Frm_SoDuDauKyCongNoNhaCungCap_Load(sender, e);
        }

        private void cmdQuit_Click(object sender, EventArgs e)
        {
            Dispose();
        }

        private void cmdAddRow_Click(object sender, EventArgs e)
        {
            // New rows start with DoiTuong_Id 0 and an empty name until a supplier is picked
            // through the cell button.
            dataSource.Add(new ViewSoDuDauKyCongNo() { NamThang = "201803", DoiTuong_Id = 0, TenDoiTuong = "",SoTien = 0 , GhiChu = ""});
            TinhTong();
        }

        private void TinhTong()
        {
            // The read-only total box is updated only here, from the sum of the SoTien column.
            txtTongSoTien.Value = SumColGrid(WList, "SoTien");
        }
        private void cmdDelRow_Click(object sender, EventArgs e)
        {
            // A count of 1 means only the header row is left. The selected row must also be a data
            // row, above 0, before the user is asked to confirm.
            if (WList.Rows.Count == 1) return;
            if (!(WList.Row > 0)) return;
            if (!ShowConfirm("Bạn có chắc muốn xóa dòng đang chọn ra khỏi danh sách ?")) return;
            WList.RemoveItem(WList.Row);
            TinhTong();
        }

        private void WList_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            TinhTong();
        }

        private void WList_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // Only the name column opens the picker, but the total is recomputed whichever
            // column's button was clicked.
            switch (WList.Cols[e.Col].Name.Trim())
            {
                case "TenDoiTuong":
                    DoiTuongs.Frm_ChonDoiTuong frm = new DoiTuongs.Frm_ChonDoiTuong();
                    frm.pLoaiDoiTuong = LoaiDoiTuong.NhaCungCap;
                    DialogResult kq = frm.ShowDialog();
                    if (kq == DialogResult.OK)
                    {
                        // The picker result is cast to ViewNhaCungCap, and its id and name are
                        // written into the clicked row.
                        ViewNhaCungCap obj = frm.pReturnValue as ViewNhaCungCap;
                        WList.Rows[e.Row]["DoiTuong_Id"] = obj.Id;
                        WList.Rows[e.Row]["TenDoiTuong"] = obj.TenNhaCungCap;
                    }
                    break;
            }
            TinhTong();
        }
        #endregion Event
    }
}
