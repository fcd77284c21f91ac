/*
 * Lets the user tick unpaid payroll detail lines for one employee at the current branch and hands
 * the ticked lines back to the caller. The caller sets cFrm_NhanVien_Id before showing the form.
 * On load, the form shows that employee and fills the grid through LoadList. Every tick or untick,
 * whether from the grid or the select/unselect buttons, recomputes the running total of the ticked
 * ThucLinh values. Confirming copies the ticked objects from the bound list into cFrm_ValueReturn
 * and closes the form; the caller reads the result from there.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using WIN_PROJECT.Common;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Common.List;
using WIN_PROJECT.Document;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Services;
using WIN_PROJECT.Untils;
using WIN_PROJECT.DoiTuongs;
using WIN_PROJECT.Models.Enum;

namespace WIN_PROJECT.QuanLyLuong
{
    public partial class Frm_ChonBangLuongChiTietChuaChiLuong : BaseForm
    {
        #region Singleton & Contructor
        /// <summary>
        /// Holds the ticked lines after a successful confirm; it stays null if cmdChon_Click never
        /// ran, so the caller can tell a cancel from a choice.
        /// </summary>
        public List<ViewBangLuongChiTietChuaChiLuong> cFrm_ValueReturn = null;

        /// <summary>
        /// Bound to WList, so ticking Chon in the grid writes back into these objects, and
        /// cmdChon_Click reads the selection from here rather than from the grid.
        /// </summary>
        private BindingList<ViewBangLuongChiTietChuaChiLuong> dataSource = new SortableBindingList<ViewBangLuongChiTietChuaChiLuong>();

        private readonly DoiTuongService _DoiTuongService;
        private readonly QuanLyLuongService _QuanLyLuongService;
        #endregion

        #region Phương thức code add 2015
      
        /// <summary>
        /// Employee filter passed to the service; the caller sets it before showing the form, and
        /// cmdChonNH_Click and cmdXoaNH_Click change it.
        /// </summary>
        public int cFrm_NhanVien_Id = 0;

        public Frm_ChonBangLuongChiTietChuaChiLuong()
        {
            InitializeComponent();

            _DoiTuongService = new DoiTuongService();
            _QuanLyLuongService = new QuanLyLuongService();
        }

        private void Frm_ChonBangLuongChiTietChuaChiLuong_Load(object sender, EventArgs e)
        {
            // The result only fills the display boxes; if the lookup fails, the boxes stay empty
            // and the list still loads with the same id.
            ServiceObjectRepsonse<DoiTuong> respNhaCungCap = _DoiTuongService.GetNhanVienById(cFrm_NhanVien_Id);
            if (respNhaCungCap.StatusCode == ServiceResponseStatusCode.Success)
            {
                txtMaKH.Text = respNhaCungCap.ObjectValue.MaDoiTuong;
                txtMaKH.Tag = respNhaCungCap.ObjectValue.MaDoiTuong;
                txtTenKH.Text = respNhaCungCap.ObjectValue.Ten;
            }

            txtTongThucLinhDaChon.Value = 0;
            txtDenNgay.Value = DateTime.Now;
            // The start date defaults to the first of the current month.
            txtTuNgay.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);

            BuildComboChiNhanhWithAll(cboChiNhanh);
            // The combo is fixed to the current branch and disabled, which matches LoadList always
            // querying just currentChiNhanhId.
            cboChiNhanh.SelectedValue = currentChiNhanhId;
            cboChiNhanh.Enabled = false;

            LoadList();
        }

        private void LoadList()
        {
            // isLoaded is cleared while the grid is rebuilt; the early return on a failed response
            // leaves it false and keeps the previous grid data.
            this.isLoaded = false;
            try
            {
                List<int> lstChiNhanh = new List<int>() { currentChiNhanhId };
                ServiceObjectRepsonse<List<ViewBangLuongChiTietChuaChiLuong>> lstViewData = _QuanLyLuongService.GetListBangLuongChiTiet_ChuaChiLuong(lstChiNhanh, this.cFrm_NhanVien_Id);
                if (!CheckResultIsSuccess(lstViewData))
                {
                    this.ShowWarning(lstViewData.Description);
                    return;
                }

                // A fresh bound list replaces the old one on every load, so earlier ticks and the
                // old total are discarded, which is why the total is reset to 0 below.
                dataSource = new SortableBindingList<ViewBangLuongChiTietChuaChiLuong>(lstViewData.ObjectValue);
                WList.DataSource = dataSource;
                //1:Thiết lập kích thước cột
                WList.Cols["Chon"].Width = 40;
                WList.Cols["LineNo"].Visible = false;
                WList.Cols["Id"].Visible = false;
                WList.Cols["BangLuong_Id"].Visible = false;
                WList.Cols["NhanVien_Id"].Visible = false;

                WList.Cols["MaNhanVien"].Width = 100;
                WList.Cols["MaNhanVien"].AllowEditing = false;
                WList.Cols["TenNhanVien"].Width = 200;
                WList.Cols["TenNhanVien"].AllowEditing = false;
                WList.Cols["GhiChuGiamTru"].Width = 200;
                WList.Cols["GhiChuGiamTru"].AllowEditing = true;
                WList.Cols["LuongCoBan"].Width = 100;
                WList.Cols["LuongCoBan"].AllowEditing = true;
                WList.Cols["LuongCoBan"].DataType = System.Type.GetType("System.Decimal");
                // The format groups thousands and shows no decimals, so 1234567.4 displays as
                // 1,234,567.
                WList.Cols["LuongCoBan"].Format = "###,###,##0";

                WList.Cols["PhuCap"].Width = 100;
                WList.Cols["PhuCap"].AllowEditing = true;
                WList.Cols["PhuCap"].DataType = System.Type.GetType("System.Decimal");
                WList.Cols["PhuCap"].Format = "###,###,##0";

                WList.Cols["TongLuong"].Width = 100;
                WList.Cols["TongLuong"].AllowEditing = false;
                WList.Cols["TongLuong"].DataType = System.Type.GetType("System.Decimal");
                WList.Cols["TongLuong"].Format = "###,###,##0";

                WList.Cols["NgayCong"].Width = 100;
                WList.Cols["NgayCong"].AllowEditing = true;
                WList.Cols["NgayCong"].DataType = System.Type.GetType("System.Decimal");
                // Unlike the money columns, worked days keep up to two decimals, so 22.5 displays
                // as 22.5.
                WList.Cols["NgayCong"].Format = "###,###,##0.##";

                WList.Cols["TienLuongThucTe"].Width = 100;
                WList.Cols["TienLuongThucTe"].AllowEditing = true;
                WList.Cols["TienLuongThucTe"].DataType = System.Type.GetType("System.Decimal");
                WList.Cols["TienLuongThucTe"].Format = "###,###,##0";

                WList.Cols["GiamTru"].Width = 100;
                WList.Cols["GiamTru"].AllowEditing = true;
                WList.Cols["GiamTru"].DataType = System.Type.GetType("System.Decimal");
                WList.Cols["GiamTru"].Format = "###,###,##0";

                WList.Cols["TongThuNhap"].Width = 100;
                WList.Cols["TongThuNhap"].AllowEditing = false;
                WList.Cols["TongThuNhap"].DataType = System.Type.GetType("System.Decimal");
                WList.Cols["TongThuNhap"].Format = "###,###,##0";

                WList.Cols["TamUng"].Width = 100;
                WList.Cols["TamUng"].AllowEditing = true;
                WList.Cols["TamUng"].ComboList = @"...";
                WList.Cols["TamUng"].DataType = System.Type.GetType("System.Decimal");
                WList.Cols["TamUng"].Format = "###,###,##0";

                WList.Cols["ThucLinh"].Width = 100;
                WList.Cols["ThucLinh"].AllowEditing = false;
                WList.Cols["ThucLinh"].DataType = System.Type.GetType("System.Decimal");
                WList.Cols["ThucLinh"].Format = "###,###,##0";

                WList.Cols["DaChiLuong"].Width = 100;
                WList.Cols["DaChiLuong"].AllowEditing = false;
                WList.Cols["DaChiLuong"].DataType = System.Type.GetType("System.Decimal");
                WList.Cols["DaChiLuong"].Format = "###,###,##0";

                WList.Cols["ConNo"].Width = 100;
                WList.Cols["ConNo"].AllowEditing = false;
                WList.Cols["ConNo"].DataType = System.Type.GetType("System.Decimal");
                WList.Cols["ConNo"].Format = "###,###,##0";
            }
            catch (Exception ex)
            {
                this.ShowWarning(ex.Message);
            }
            this.txtTongThucLinhDaChon.Value = 0;
            this.isLoaded = true;
        }
      
        /// <summary>
        /// Only the Chon column can be edited; every other column is cancelled here, whatever its
        /// AllowEditing setting from LoadList.
        /// </summary>
        private void WList_BeforeEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            string nameCol = WList.Cols[e.Col].Name;
            if(nameCol!= "Chon")
                e.Cancel = true;
        }

        private void cmdSelectAll_Click(object sender, EventArgs e)
        {
            // The loop starts at 1 to skip the fixed header row.
            for(int i =1 ; i < WList.Rows.Count; i++)
            {
                WList[i, "Chon"] = true;
            }
            this.TinhTongThucLinhDaChon();
        }

        /// <summary>
        /// Runs after each Chon tick, so the total follows the grid without a separate button.
        /// </summary>
        private void WList_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            this.TinhTongThucLinhDaChon();
        }
        /// <summary>
        /// Rebuilds the total from zero on each call by adding ThucLinh for every ticked row; for
        /// example, ticked rows of 5,000,000 and 3,000,000 give 8,000,000. The casts expect each
        /// row's Chon to be a bool and its ThucLinh a decimal.
        /// </summary>
        private void TinhTongThucLinhDaChon()
        {
            this.txtTongThucLinhDaChon.Value = 0;
            for (int i = 1; i < WList.Rows.Count; i++)
            {
                if ((bool)WList[i, "Chon"])
                {
                    this.txtTongThucLinhDaChon.Value = (decimal)this.txtTongThucLinhDaChon.Value
                        + (decimal)WList[i, "ThucLinh"];
                }
            }
        }
        private void cmdChon_Click(object sender, EventArgs e)
        {
            // A new list is built on each click, so a second confirm does not keep results from an
            // earlier attempt.
            this.cFrm_ValueReturn = new List<ViewBangLuongChiTietChuaChiLuong>();

            foreach (ViewBangLuongChiTietChuaChiLuong objSelect in this.dataSource)
            {
                if (objSelect.Chon)
                    cFrm_ValueReturn.Add(objSelect);
            }

            if (this.cFrm_ValueReturn.Count == 0)
            {
                // With nothing ticked, the form stays open and cFrm_ValueReturn is left as an
                // empty list rather than null.
                this.ShowWarning("Chưa chọn phiếu lương chi tiết nào để tham chiếu!");
            }
            else
            {
                this.Close();
            }
        }

        private void cmdUnSelect_Click(object sender, EventArgs e)
        {
            for (int i = 1; i < WList.Rows.Count; i++)
            {
                WList[i, "Chon"] = false;
            }
            this.TinhTongThucLinhDaChon();
        }

        /// <summary>
        /// Reloads with the current cFrm_NhanVien_Id, so an employee picked with the + button only
        /// takes effect after this click.
        /// </summary>
        private void cmdTimKiem_Click(object sender, EventArgs e)
        {
            this.LoadList();
        }

        private void cmdChonNH_Click(object sender, EventArgs e)
        {
            // Opens the shared picker restricted to employees; only an OK result changes the
            // filter.
            Frm_ChonDoiTuong frm = new Frm_ChonDoiTuong();
            frm.pLoaiDoiTuong = LoaiDoiTuong.NhanVien;
            DialogResult result = frm.ShowDialog();
            if (result == DialogResult.OK)
            {
                ViewNhanVien objselect = frm.pReturnValue as ViewNhanVien;
                this.txtMaKH.Text = objselect.MaNhanVien.Trim();
                // Here the tag holds the employee Id, while the Load handler stores MaDoiTuong in
                // the same tag.
                this.txtMaKH.Tag = objselect.Id;
                this.txtTenKH.Text = objselect.TenNhanVien.Trim();
                this.cFrm_NhanVien_Id = objselect.Id;
            }
        }

        private void cmdXoaNH_Click(object sender, EventArgs e)
        {
            // Resets the employee boxes and sets the id to 0; the grid is not reloaded until the
            // search button is clicked.
            this.txtMaKH.Text = "";
            this.txtMaKH.Tag = null;
            this.txtTenKH.Text = "";
            this.cFrm_NhanVien_Id = 0;
        }
        #endregion

    }
}
