/*
 * Shows and edits opening salary balances owed to employees for the current branch. On load it
 * checks view permission, binds an empty sortable list to the grid, sets up the columns, fixes the
 * branch combo to the current branch and fills the list from CongNoService. The EnableControl flag
 * switches between browse mode and edit mode. In edit mode the user adds, deletes or edits rows,
 * and the year-month from the two disabled spinners is stamped on them. Save sends every row with
 * that year-month and the branch id. Unsave reloads from the service. The total box is recomputed
 * after each load, edit, add, delete or employee pick.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using WIN_PROJECT.Common.List;
using C1.Win.C1FlexGrid;
using WIN_PROJECT.Common;
using WIN_PROJECT.DoiTuongs;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Models.Enum;
using WIN_PROJECT.Document;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Services;
using WIN_PROJECT.Models;

namespace WIN_PROJECT.ThuChi
{
    public partial class Frm_SoDuDauKyCongNoNhanVien : Untils.BaseForm
    {
        readonly CongNoService _CongNoService;
        /// <summary>
        /// Used only when the base form has not already set cFrm_MaChucNang.
        /// </summary>
        private readonly string cFrm_BaseMaChucNang = "SO_DU_DAU_KY_LUONG_NHAN_VIEN";

        BindingList<ViewSoDuDauKyCongNo> dataSource = new SortableBindingList<ViewSoDuDauKyCongNo>();

        public Frm_SoDuDauKyCongNoNhanVien()
        {
            InitializeComponent();
            _CongNoService = new CongNoService();
        }

        private bool _EnableControl;
        /// <summary>
        /// True means browse mode and false means edit mode. The grid and the row buttons are
        /// editable only when the flag is false. Edit is enabled only in browse mode and only if
        /// isSua is set.
        /// </summary>
        private bool EnableControl
        {
            set { _EnableControl = value;
                cmdEdit.Enabled = value && isSua;
                cmdRefresh.Enabled = value;
                cmdQuit.Enabled = value;
                cmdSave.Enabled = !value;
                cmdUnSave.Enabled = !value;
                cmdAddRow.Enabled = !value;
                cmdDelRow.Enabled = !value;
                WList.AllowEditing = !value;
            }
            get { return _EnableControl; }
        }

        private void Frm_SoDuDauKyCongNoNhanVien_Load(object sender, EventArgs e)
        {
            cFrm_MaChucNang = !string.IsNullOrEmpty(cFrm_MaChucNang) ? cFrm_MaChucNang : cFrm_BaseMaChucNang;
            GetQuyenNguoiDung();
            // Without view permission the form disposes itself before any grid setup or data load.
            if (!isXem) { ShowWarning(GetLanguage(Common.Language.LangConfigType.NOT_ENOUGH_PERMISSION)); base.Dispose(); return; }
            EnableControl = true;
            // A fresh list is bound on every load, so a refresh starts from an empty grid.
            dataSource = new SortableBindingList<ViewSoDuDauKyCongNo>(new List<ViewSoDuDauKyCongNo>());
            WList.DataSource = dataSource;
            WList.Cols["NamThang"].Visible = false;
            WList.Cols["DoiTuong_Id"].Visible = false;
            WList.Cols["TenDoiTuong"].Width = 300;
            WList.Cols["SoTien"].Width = 100;

            WList.Cols["SoTien"].DataType = Type.GetType("System.Decimal");
            WList.Cols["SoTien"].Format = "###,###,###,##0";

            // The "..." combo list puts a button in the name cell, and that button raises
            // CellButtonClick.
            WList.Cols["TenDoiTuong"].ComboList = "...";

            // Set before LoadData, because LoadData returns at once while this is false.
            isLoaded = true;
            BuildComboChiNhanhWithAll(cboChiNhanh);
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
                // The branch id is parsed from the combo's selected value. A parse or null failure
                // is caught below and shown as a warning.
                ServiceObjectRepsonse<List<ViewSoDuDauKyCongNo>> result = _CongNoService.GetSoDuDauKyCongNoLuongNhanVien(int.Parse(cboChiNhanh.SelectedValue.ToString()));

                // On failure the grid stays cleared and the total is left unchanged.
                if (!CheckResultIsSuccess(result)) { ShowWarning(result.Description); return; }
                foreach (ViewSoDuDauKyCongNo item in result.ObjectValue)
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

        private void UpdateData()
        {
            try
            {
                // The year is joined to the month padded to two digits, so year 2018 and month 3
                // give "201803".
                string NamThang = string.Format("{0}{1}", txtTuNam.Value, txtTuThang.Value.ToString().PadLeft(2, '0'));
                List<SoDuDauKyLuongNhanVien> result = new List<SoDuDauKyLuongNhanVien>();
                foreach (ViewSoDuDauKyCongNo item in dataSource)
                {
                    var data = new SoDuDauKyLuongNhanVien();
                    data.NamThang = NamThang;
                    data.ChiNhanh_Id = int.Parse(cboChiNhanh.SelectedValue.ToString());
                    data.DoiTuong_Id = item.DoiTuong_Id;
                    data.SoTien = item.SoTien;
                    result.Add(data);
                }
                
                ServiceResponse response = _CongNoService.UpdateSoDuDauKyCongNoLuongNhanVien(result);
                // Only a successful save returns to browse mode. On failure the form stays in edit
                // mode with the rows kept.
                if (CheckResultIsSuccess(response))
                    EnableControl = true;
                else ShowWarning(response.Description);
            }
            catch (Exception exx)
            {
                ShowWarning(exx.Message);
            }
        }

        private void cmdEdit_Click(object sender, EventArgs e)
        {
            EnableControl = false;
        }

        private void cmdUnSave_Click(object sender, EventArgs e)
        {
            // Discards unsaved grid changes by reloading before locking the grid again.
            LoadData();
            EnableControl = true;
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            UpdateData();
        }

        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            // Reruns the whole load, including the permission check and the column setup.
            Frm_SoDuDauKyCongNoNhanVien_Load(sender, e);
        }

        private void cmdQuit_Click(object sender, EventArgs e)
        {
            base.Dispose();
        }

        private void cmdAddRow_Click(object sender, EventArgs e)
        {
            string NamThang = string.Format("{0}{1}", txtTuNam.Value, txtTuThang.Value.ToString().PadLeft(2, '0'));
            // A new row has DoiTuong_Id 0 until an employee is picked through the name cell
            // button.
            dataSource.Add(new ViewSoDuDauKyCongNo() { NamThang = NamThang, DoiTuong_Id = 0, TenDoiTuong = "", SoTien = 0, GhiChu = "" });
            TinhTong();
        }

        private void TinhTong()
        {
            txtTongSoTien.Value = SumColGrid(WList, "SoTien");
        }

        private void cmdDelRow_Click(object sender, EventArgs e)
        {
            // A count of 1 means only the header row is left, and a Row of 0 or less means the
            // header or no row is selected.
            if (WList.Rows.Count == 1) return;

            if (WList.Row <= 0) return;
            if (!ShowConfirm("Bạn có chắc muốn xóa dòng đang chọn ra khỏi danh sách ?")) return;
            WList.RemoveItem(WList.Row);
            TinhTong();
        }

        private void WList_AfterEdit(object sender, RowColEventArgs e)
        {
            TinhTong();
        }

        private void WList_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            switch (WList.Cols[e.Col].Name.Trim())
            {
                case "TenDoiTuong":
                    // The picker is limited to employees. On OK its id and name are written into
                    // the clicked row.
                    Frm_ChonDoiTuong f = new Frm_ChonDoiTuong { pLoaiDoiTuong = LoaiDoiTuong.NhanVien };
                    var result = f.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        ViewNhanVien temp = f.pReturnValue as ViewNhanVien;
                        WList.Rows[e.Row]["DoiTuong_Id"] = temp.Id;
                        WList.Rows[e.Row]["TenDoiTuong"] = temp.TenNhanVien;
                    }
                    break;
            }
            // Runs whether or not the picker returned OK.
            TinhTong();
        }
    }
}
