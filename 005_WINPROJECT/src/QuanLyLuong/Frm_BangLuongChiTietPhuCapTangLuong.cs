/*
 * Shows the overtime and allowance entries linked to one employee's payroll detail, lets the user
 * add entries picked from a second dialog or remove them, and keeps three totals in step. The
 * caller sets cFrm_NhanVien_Id, dataSourcePhuCapTangLuong and isViewMode before showing the form.
 * Load reads the employee, binds the list to the grid, sets up the columns and computes the
 * totals. Adding and deleting both change the bound rows and then call TinhTong again.
 */
using C1.Win.C1Input;
using C1.Win.C1FlexGrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using WIN_PROJECT.Untils;
using WIN_PROJECT.Services;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Common;
using WIN_PROJECT.Document;

namespace WIN_PROJECT.QuanLyLuong
{
    public partial class Frm_BangLuongChiTietPhuCapTangLuong : BaseForm
    {
        /// <summary>
        /// Must be set before the form loads, because Load looks up the employee by it and the add
        /// dialog receives it.
        /// </summary>
        public int cFrm_NhanVien_Id = 0;
        /// <summary>
        /// This is the grid's data source, so rows added here show up in the grid.
        /// </summary>
        public BindingList<ViewBangLuongChiTietPhuCapTangLuong> dataSourcePhuCapTangLuong = new BindingList<ViewBangLuongChiTietPhuCapTangLuong>();
        /// <summary>
        /// When true, the add and delete buttons are disabled and WList_BeforeEdit cancels every
        /// cell edit.
        /// </summary>
        public bool isViewMode = false;
        public DoiTuongService _DoiTuongService;
        public Frm_BangLuongChiTietPhuCapTangLuong()
        {
            InitializeComponent();
            // KeyPreview lets the form's KeyDown handler see Escape even when a child control has
            // focus.
            this.KeyPreview = true;
            _DoiTuongService = new DoiTuongService();
        }

        #region Action Event
        private void Frm_BangLuongChiTietPhuCapTangLuong_Load(object sender, EventArgs e)
        {
            var obj = _DoiTuongService.GetNhanVienById(cFrm_NhanVien_Id);
            this.txtMaNhanVien.Text = obj.ObjectValue.MaDoiTuong;
            // The textbox shows the employee code, and its Tag holds the employee id.
            this.txtMaNhanVien.Tag = obj.ObjectValue.Id;
            this.txtTenNhanVien.Text = obj.ObjectValue.Ten;

            this.cmdAddRow.Enabled = !isViewMode;
            this.cmdDelRow.Enabled = !isViewMode;

            // Binding must happen before the Cols lookups below, because the named columns come
            // from the bound item type.
            this.WList.DataSource = dataSourcePhuCapTangLuong;
            this.WList.AllowEditing = false;

            // Set show/hide columns
            this.WList.Cols["LineNo"].Visible = false;
            this.WList.Cols["Id"].Visible = false;
            this.WList.Cols["BangLuong_Id"].Visible = false;
            this.WList.Cols["BangLuongChiTiet_Id"].Visible = false;
            this.WList.Cols["NhanVien_Id"].Visible = false;
            this.WList.Cols["PhuCapTangLuong_Id"].Visible = false;
            this.WList.Cols["LoaiPhuCap"].Visible = false;
            this.WList.Cols["TenLoaiPhuCap"].Width = 100;
            // Set column width
            this.WList.Cols["MaNhanVien"].Width = 100;
            this.WList.Cols["TenNhanVien"].Width = 200;
            this.WList.Cols["SoTien"].Width = 100;
            this.WList.Cols["SoTien"].DataType = typeof(decimal);
            this.WList.Cols["SoTien"].Format = "###,###,##0";
            this.WList.Cols["SoChungTu"].Width = 120;
            this.WList.Cols["NgayChungTu"].Width = 100;
            this.WList.Cols["NgayChungTu"].Format = "dd/MM/yyyy";
            this.WList.Cols["SoPhutTre"].Width = 80;
            this.WList.Cols["SoPhutTre"].DataType = typeof(decimal);
            this.WList.Cols["SoPhutTre"].Format = "###,###,##0";
            this.WList.Cols["SoPhutVeSom"].Width = 80;
            this.WList.Cols["SoPhutVeSom"].DataType = typeof(decimal);
            this.WList.Cols["SoPhutVeSom"].Format = "###,###,##0";
            this.WList.Cols["CongChuNhat"].Width = 80;
            this.WList.Cols["CongChuNhat"].DataType = typeof(decimal);
            // This format shows up to two decimals and drops trailing zeros, so 1.50 displays as
            // 1.5.
            this.WList.Cols["CongChuNhat"].Format = "###,###,##0.##";

            TinhTong();
        }
        private void TinhTong()
        {
            // The amount is rounded to whole units with Math.Round's default half-to-even rule, so
            // 150000.5 becomes 150000. Late and early-leave minutes are added into one total, so
            // 10 plus 5 shows 15. Sunday work keeps two decimals.
            this.txtTongTamUng.Value = System.Math.Round(this.SumColGrid(this.WList, "SoTien"), 0);
            this.txtTongPhutVTRS.Value = System.Math.Round(this.SumColGrid(this.WList, "SoPhutTre") + SumColGrid(this.WList, "SoPhutVeSom"), 0);
            this.txtTongCongChuNhat.Value = System.Math.Round(this.SumColGrid(this.WList, "CongChuNhat"), 2);
        }
        private void Frm_BangLuongChiTietPhuCapTangLuong_KeyDown(object sender, KeyEventArgs e)
        {
            // With Ctrl or Shift held, nothing happens. Escape alone closes the form.
            if (e.Control) { }
            else if (e.Shift) { }
            else
            {
                switch (e.KeyCode)
                {
                    case Keys.Escape:
                        this.Close();
                        break;
                }
            }
        }
        #endregion
        private void cmdDelRow_Click(object sender, EventArgs e)
        {
            // Row 0 is the header, so a count of 1 means there are no data rows, and Row <= 0
            // means no data row is selected.
            if (this.WList.Rows.Count == 1) return;
            if (this.WList.Row <= 0) return;
            if (!ShowConfirm("Bạn có chắc muốn xóa phiếu phụ cấp [" + this.WList.Rows[this.WList.Row]["SoChungTu"].ToString().Trim() + "] ra khỏi danh sách?")) return;
            // The row is removed through the grid, and the totals are then recomputed.
            this.WList.RemoveItem(this.WList.Row);
            TinhTong();
        }
        private void cmdAddRow_Click(object sender, EventArgs e)
        {
            Frm_ChonPhuCapTangLuongChuaThamChieu frm = new Frm_ChonPhuCapTangLuongChuaThamChieu();
            frm.cFrm_NhanVien_Id = cFrm_NhanVien_Id;
            // Blocks until the picker closes. A null cFrm_ValueReturn means nothing was chosen.
            frm.ShowDialog();
            if (frm.cFrm_ValueReturn != null)
            {
                List<ViewPhuCapTangLuongChuaThamChieu> returnItems = frm.cFrm_ValueReturn;
                foreach (ViewPhuCapTangLuongChuaThamChieu item in returnItems)
                {
                    // Duplicates are skipped by the pair of PhuCapTangLuong_Id and NhanVien_Id, so
                    // picking an entry that is already listed adds nothing.
                    if (!dataSourcePhuCapTangLuong.Any(x => x.PhuCapTangLuong_Id == item.PhuCapTangLuong_Id && x.NhanVien_Id == item.NhanVien_Id))
                    {
                        // Each new row gets a fresh Guid, and null strings become empty. Fields
                        // not set here keep their defaults.
                        dataSourcePhuCapTangLuong.Add(new ViewBangLuongChiTietPhuCapTangLuong()
                        {
                            Id = Guid.NewGuid(),
                            NhanVien_Id = item.NhanVien_Id,
                            MaNhanVien = item.MaNhanVien ?? "",
                            TenNhanVien = item.TenNhanVien ?? "",
                            PhuCapTangLuong_Id = item.PhuCapTangLuong_Id,
                            SoChungTu = item.SoChungTu ?? "",
                            NgayChungTu = item.NgayChungTu,
                            LoaiPhuCap = item.LoaiPhuCap,
                            TenLoaiPhuCap = item.TenLoaiPhuCap,
                            SoTien = item.SoTien,
                            DienGiai = item.DienGiai
                        });
                    }
                }
            }
            // Runs even when the dialog returned nothing.
            TinhTong();
        }
        private void WList_BeforeEdit(object sender, RowColEventArgs e)
        {
            if (this.isViewMode)
            {
                // Cancelling here blocks edits in view mode, on top of AllowEditing being false.
                e.Cancel = true;
            }
        }
        /// <summary>
        /// The designer wires this handler to panel111's Paint event, and it draws nothing.
        /// </summary>
        private void panel1_Paint(object sender, PaintEventArgs e)
        {
        }
    }
}
