/*
 * Shows a branch's customer opening balances in an editable grid and writes the whole list back
 * through CongNoService. The EnableControl property switches the form between view mode and edit
 * mode. Edit enters edit mode. Save sends every row and returns to view mode only on success.
 * Not-save reloads from the service and returns to view mode. The grid is bound to dataSource, and
 * each row change recomputes the total in txtTongSoTien.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using WIN_PROJECT.Common.Language;
using WIN_PROJECT.Common.List;
using WIN_PROJECT.DoiTuongs;
using WIN_PROJECT.Document;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Models.Enum;
using WIN_PROJECT.Services;
using WIN_PROJECT.Untils;

namespace WIN_PROJECT.ThuChi
{
    public partial class Frm_SoDuDauKyCongNoKhachHang : BaseForm
    {
        #region --BIẾN, ĐỐI TƯỢNG TOÀN CỤC--

        private readonly CongNoService _CongNoService;

        /// <summary>
        /// Fallback function code, used in Load when cFrm_MaChucNang arrives empty.
        /// </summary>
        private readonly string cFrm_BaseMaChucNang = "SO_DU_DAU_KY_CONG_NO_KH";

        private bool _EnableControl;
        #endregion

        #region --Property--

        /// <summary>
        /// True means view mode: Edit (only if isSua), Refresh and Quit are on, while Save,
        /// Not-save, the row buttons and grid editing are off. False inverts every one of these
        /// except that Edit is simply off.
        /// </summary>
        private bool EnableControl
        {
            set
            {
                _EnableControl = value;
                cmdEdit.Enabled = value && isSua; cmdRefresh.Enabled = value; cmdQuit.Enabled = value;
                cmdSave.Enabled = !value; cmdUnSave.Enabled = !value;
                cmdAddRow.Enabled = !value; cmdDelRow.Enabled = !value;
                WList.AllowEditing = !value;
            }
            get { return _EnableControl; }
        }

        #endregion

        #region --KHỞI TẠO--

        /// <summary>
        /// Replaced by a fresh list on every Load, so the grid is rebound each time.
        /// </summary>
        private BindingList<ViewSoDuDauKyCongNo> dataSource = new SortableBindingList<ViewSoDuDauKyCongNo>();
        /// <summary>
        /// Hàm khởi tạo Frm_SoDuDauKyCongNoKhachHang
        /// </summary>
        public Frm_SoDuDauKyCongNoKhachHang()
        {
            InitializeComponent();
            _CongNoService = new CongNoService();
        }
        #endregion

        #region --Declare--

        private void Frm_SoDuDauKyCongNoKhachHang_Load(object sender, EventArgs e)
        {
            // A code already set by the caller is kept; otherwise the fallback above is used.
            cFrm_MaChucNang = (!string.IsNullOrEmpty(cFrm_MaChucNang)) ? cFrm_MaChucNang : cFrm_BaseMaChucNang;
            GetQuyenNguoiDung();
            // isXem is read after GetQuyenNguoiDung runs; if it is false the form warns and
            // disposes itself without binding the grid.
            if (!isXem)
            {
                ShowWarning(GetLanguage(LangConfigType.ERROR_ACCESS_FORM));
                Dispose();
            }
            else
            {
                EnableControl = true;
                #region Khởi tạo
                var dtSource = new List<ViewSoDuDauKyCongNo>();
                dataSource = new SortableBindingList<ViewSoDuDauKyCongNo>(dtSource);
                WList.DataSource = dataSource;
                WList.Cols["NamThang"].Visible = false;
                WList.Cols["DoiTuong_Id"].Visible = false;
                WList.Cols["TenDoiTuong"].Width = 300;
                WList.Cols["SoTien"].Width = 100;
                // A decimal column type makes edited cells hold numbers, which the total is summed
                // from.
                WList.Cols["SoTien"].DataType = Type.GetType("System.Decimal");
                WList.Cols["SoTien"].Format = "###,###,###,##0";

                // An ellipsis ComboList gives the name cell a button that raises CellButtonClick
                // instead of allowing free typing.
                WList.Cols["TenDoiTuong"].ComboList = "...";
                // Set before LoadData, whose guard returns early while this is false.
                isLoaded = true;
                #endregion
                BuildComboChiNhanhWithAll(cboChiNhanh);
                cboChiNhanh.SelectedValue = currentChiNhanhId;
                // The combo is locked to the current branch, but LoadData and UpdateData still
                // read its SelectedValue.
                cboChiNhanh.Enabled = false;
                LoadData();
            }
        }

        private void LoadData()
        {
            if (!isLoaded)
                return;
            try
            {
                dataSource.Clear();
                // SelectedValue is parsed as int; a null or non-numeric value throws, and the
                // catch below shows the message.
                var rs = _CongNoService.GetSoDuDauKyCongNo(int.Parse(cboChiNhanh.SelectedValue.ToString()),LoaiDoiTuong.KHACH_HANG);
                if (!CheckResultIsSuccess(rs))
                {
                    ShowWarning(rs.Description);
                    return;
                }
                // Each item of ObjectValue is cast to ViewSoDuDauKyCongNo as it is added.
                foreach (ViewSoDuDauKyCongNo data in rs.ObjectValue)
                {
                    dataSource.Add(data);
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
                // One SoDuDauKyCongNo is built per bound row, each stamped with period "201803"
                // and the selected branch, and the list is sent in a single call. On failure the
                // form stays in edit mode so the user can retry.
                var data = new List<SoDuDauKyCongNo>();
                foreach (var item in dataSource)
                {
                    var newItem = new SoDuDauKyCongNo()
                    {
                        NamThang = "201803",
                        ChiNhanh_Id = int.Parse(cboChiNhanh.SelectedValue.ToString()),
                        DoiTuong_Id = item.DoiTuong_Id,
                        SoTien = item.SoTien
                    };
                    data.Add(newItem);
                }
                var rs = _CongNoService.UpdateSoDuDauKyCongNo(data);
                if (CheckResultIsSuccess(rs))
                    EnableControl = true;
                else ShowWarning(rs.Description);
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
            }
        }
        #endregion

        #region -- Event --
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
            // Refresh reruns Load, which rebinds an empty list and reloads from the service, so
            // unsaved edits are dropped.
            Frm_SoDuDauKyCongNoKhachHang_Load(sender,e);
        }
        private void cmdQuit_Click(object sender, EventArgs e)
        {
            Dispose();
        }
        private void cmdAddRow_Click(object sender, EventArgs e)
        {
            // A blank row with id 0 and amount 0 is appended; the total does not change until an
            // amount is entered.
            dataSource.Add(new ViewSoDuDauKyCongNo
            {
                NamThang = "201803",
                DoiTuong_Id = 0,
                TenDoiTuong = "",
                SoTien = 0,
                GhiChu = ""
            });
            TinhTong();
        }
        private void TinhTong()
        {
            txtTongSoTien.Value = SumColGrid(WList, "SoTien");
        }
        private void cmdDelRow_Click(object sender, EventArgs e)
        {
            // A count of 1 leaves only the header row, and a Row of 0 or less means the header or
            // no data row is selected.
            if (WList.Rows.Count == 1)
                return;
            if (WList.Row <= 0)
                return;
            if (!ShowConfirm(@"Bạn có chắc muốn xóa dòng đang chọn ra khỏi danh sách ?"))
                return;
            WList.RemoveItem(WList.Row);
            TinhTong();
        }
        private void WList_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            TinhTong();
        }

        private void WList_CellButtonClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // The column name decides which button was clicked; only the name column opens a
            // picker.
            var strDangCotDangFocus = WList.Cols[e.Col].Name.Trim();
            switch (strDangCotDangFocus)
            {
                case "TenDoiTuong":
                    Frm_ChonDoiTuong frm = new Frm_ChonDoiTuong
                    {
                        pLoaiDoiTuong = LoaiDoiTuong.KHACH_HANG
                    };
                    DialogResult re = frm.ShowDialog();
                    if (re == DialogResult.OK)
                    {
                        // The picked customer's Id and name are written into both columns of the
                        // clicked row.
                        var rowItem = frm.pReturnValue as ViewKhachHang;
                        WList.Rows[e.Row]["DoiTuong_Id"] = rowItem.Id;
                        WList.Rows[e.Row]["TenDoiTuong"] = rowItem.TenKhachHang;
                    }
                    break;
                default:
                    break;
            }
            // The total is recomputed even when the dialog is cancelled.
            TinhTong();
        }

        #endregion
    }
}
