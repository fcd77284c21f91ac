/*
 * Lists one employee's unreferenced advance payouts so the user can tick some of them and return
 * them to the caller. Load looks up the employee, closes at once if that fails, and otherwise
 * fills the read-only code and name. It then sets the date range and runs the search. Each search
 * binds a fresh list to the grid. Ticking a row, or Select all and Clear, recomputes the total
 * from that list. Confirm hands back the ticked items and closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using WIN_PROJECT.Common.List;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Document;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Services;
using WIN_PROJECT.Untils;

namespace WIN_PROJECT.QuanLyLuong
{
    /// <summary>
    /// Picker of the advance payouts (payment voucher lines CHI_TAMUNG) of one employee that no payroll has taken
    /// yet: the caller sets cFrm_NhanVien_Id before showing it and reads cFrm_ValueReturn after it closes (null when
    /// closed without choosing).
    /// </summary>
    public class Frm_ChonPhieuChiTamUngChuaThamChieu : BaseForm
    {
        /// <summary>
        /// Stays null unless confirm finds at least one ticked row.
        /// </summary>
        public List<ViewPhieuChiTamUngChuaThamChieu> cFrm_ValueReturn = null;
        /// <summary>
        /// Must be set before the form loads, since Load and every search use it as given.
        /// </summary>
        public int cFrm_NhanVien_Id = 0;
        /// <summary>
        /// Both the total and the confirmed selection read this list, not the grid cells.
        /// </summary>
        BindingList<ViewPhieuChiTamUngChuaThamChieu> dataSource = new SortableBindingList<ViewPhieuChiTamUngChuaThamChieu>();

        readonly DoiTuongService _DoiTuongService;
        readonly QuanLyLuongService _QuanLyLuongService;

        private IContainer components = null;
        private Panel panel1;
        private Button cmdTimKiem;
        private DateTimePicker txtDenNgay;
        private Label label2;
        private DateTimePicker txtTuNgay;
        private Label label1;
        private TextBox txtTenNV;
        private TextBox txtMaNV;
        private Label label3;
        private Panel panel2;
        private Button cmdUnSelect;
        private Button cmdSelectAll;
        private Button cmdChon;
        private C1.Win.C1Input.C1NumericEdit txtTongTamUngDaChon;
        private Label label6;
        private C1FlexGrid WList;

        public Frm_ChonPhieuChiTamUngChuaThamChieu()
        {
            InitializeComponent();
            _DoiTuongService = new DoiTuongService();
            _QuanLyLuongService = new QuanLyLuongService();
        }

        private void Frm_ChonPhieuChiTamUngChuaThamChieu_Load(object sender, EventArgs e)
        {
            ServiceObjectRepsonse<DoiTuong> nhanVien = _DoiTuongService.GetNhanVienById(cFrm_NhanVien_Id);
            // Without the employee there is nothing to list, so the form closes before any search
            // runs.
            if (!CheckResultIsSuccess(nhanVien))
            {
                Close();
                return;
            }
            txtMaNV.Text = nhanVien.ObjectValue.MaDoiTuong;
            txtTenNV.Text = nhanVien.ObjectValue.Ten;
            // From the first day of last month, so that the advances paid before the month's payroll are listed.
            txtDenNgay.Value = DateTime.Now;
            // For any day in month M the range starts on day 1 of month M-1; in January,
            // AddMonths(-1) rolls back to 1 December of the year before.
            txtTuNgay.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddMonths(-1);
            LoadPhieuChi();
        }

        void LoadPhieuChi()
        {
            isLoaded = false;
            try
            {
                // Only the current branch is searched. Both picker values go in whole, so the
                // upper bound keeps the time of day it was set with.
                var response = _QuanLyLuongService.GetPhieuChiTamUngChuaThamChieu(new List<int> { currentChiNhanhId }, cFrm_NhanVien_Id, txtTuNgay.Value, txtDenNgay.Value);
                if (!CheckResultIsSuccess(response))
                {
                    ShowWarning(response.Description);
                    return;
                }
                // A new list is bound instead of refilling the old one, so ticks from an earlier
                // search are lost.
                dataSource = new SortableBindingList<ViewPhieuChiTamUngChuaThamChieu>(response.ObjectValue);
                WList.DataSource = dataSource;

                // Bound columns take the view's property names. The Id columns are hidden but
                // their values stay in the bound items.
                WList.Cols["Chon"].Width = 40;
                WList.Cols["ChungTuQuy_Id"].Visible = false;
                WList.Cols["ChungTuQuyChiTiet_Id"].Visible = false;
                WList.Cols["NhanVien_Id"].Visible = false;
                WList.Cols["MaChiNhanh"].Width = 50;
                WList.Cols["SoChungTu"].Width = 120;
                WList.Cols["NgayChungTu"].Width = 100;
                WList.Cols["NgayChungTu"].Format = "dd/MM/yyyy";
                WList.Cols["MaNhanVien"].Width = 100;
                WList.Cols["TenNhanVien"].Width = 200;
                WList.Cols["SoTien"].Width = 100;
                // A value of 1500000 shows as 1,500,000 with a comma group separator, and 0 shows
                // as 0.
                WList.Cols["SoTien"].Format = "###,###,##0";
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
            }
            TinhTongTamUngDaChon();
            isLoaded = true;
        }

        void TinhTongTamUngDaChon()
        {
            // Rows hidden by the grid filter still count here. Ticks on 2,000,000 and 500,000 give
            // 2,500,000.
            decimal tong = 0;
            foreach (ViewPhieuChiTamUngChuaThamChieu item in dataSource)
                if (item.Chon) tong += item.SoTien;
            txtTongTamUngDaChon.Value = tong;
        }

        private void WList_BeforeEdit(object sender, RowColEventArgs e)
        {
            // Only the tick column is editable.
            if (WList.Cols[e.Col].Name != "Chon") e.Cancel = true;
        }

        private void WList_AfterEdit(object sender, RowColEventArgs e)
        {
            TinhTongTamUngDaChon();
        }

        private void SetChon(bool chon)
        {
            // Row 0 is the fixed header, so the loop starts at 1. Filtered-out rows are ticked or
            // cleared too.
            for (int i = 1; i < WList.Rows.Count; i++) WList[i, "Chon"] = chon;
            TinhTongTamUngDaChon();
        }

        private void cmdSelectAll_Click(object sender, EventArgs e) => SetChon(true);

        private void cmdUnSelect_Click(object sender, EventArgs e) => SetChon(false);

        private void cmdTimKiem_Click(object sender, EventArgs e) => LoadPhieuChi();

        private void cmdChon_Click(object sender, EventArgs e)
        {
            var chon = new List<ViewPhieuChiTamUngChuaThamChieu>();
            foreach (ViewPhieuChiTamUngChuaThamChieu item in dataSource)
                if (item.Chon) chon.Add(item);
            // An empty choice keeps the form open and leaves the result null.
            if (chon.Count == 0)
            {
                ShowWarning("Chưa chọn phiếu chi tạm ứng nào để tham chiếu!");
                return;
            }
            cFrm_ValueReturn = chon;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// WList is added before the two panels, so it docks last and fills the space between the
        /// top filter bar and the bottom action bar.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Frm_ChonPhieuChiTamUngChuaThamChieu));
            this.panel1 = new Panel();
            this.cmdTimKiem = new Button();
            this.txtDenNgay = new DateTimePicker();
            this.label2 = new Label();
            this.txtTuNgay = new DateTimePicker();
            this.label1 = new Label();
            this.txtTenNV = new TextBox();
            this.txtMaNV = new TextBox();
            this.label3 = new Label();
            this.panel2 = new Panel();
            this.cmdUnSelect = new Button();
            this.cmdSelectAll = new Button();
            this.cmdChon = new Button();
            this.txtTongTamUngDaChon = new C1.Win.C1Input.C1NumericEdit();
            this.label6 = new Label();
            this.WList = new C1FlexGrid();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((ISupportInitialize)(this.txtTongTamUngDaChon)).BeginInit();
            ((ISupportInitialize)(this.WList)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.FromArgb(255, 255, 192);
            this.panel1.Controls.Add(this.cmdTimKiem);
            this.panel1.Controls.Add(this.txtDenNgay);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.txtTuNgay);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.txtTenNV);
            this.panel1.Controls.Add(this.txtMaNV);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(784, 49);
            this.panel1.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(10, 7);
            this.label1.Name = "label1";
            this.label1.Size = new Size(49, 13);
            this.label1.TabIndex = 22;
            this.label1.Text = "Từ ngày:";
            // 
            // txtTuNgay
            // 
            this.txtTuNgay.Format = DateTimePickerFormat.Short;
            this.txtTuNgay.Location = new Point(13, 23);
            this.txtTuNgay.Name = "txtTuNgay";
            this.txtTuNgay.Size = new Size(89, 20);
            this.txtTuNgay.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(105, 7);
            this.label2.Name = "label2";
            this.label2.Size = new Size(56, 13);
            this.label2.TabIndex = 21;
            this.label2.Text = "Đến ngày:";
            // 
            // txtDenNgay
            // 
            this.txtDenNgay.Format = DateTimePickerFormat.Short;
            this.txtDenNgay.Location = new Point(108, 23);
            this.txtDenNgay.Name = "txtDenNgay";
            this.txtDenNgay.Size = new Size(89, 20);
            this.txtDenNgay.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(203, 7);
            this.label3.Name = "label3";
            this.label3.Size = new Size(59, 13);
            this.label3.TabIndex = 18;
            this.label3.Text = "Nhân viên:";
            // 
            // txtMaNV
            // 
            this.txtMaNV.BackColor = Color.FromArgb(224, 224, 224);
            this.txtMaNV.Location = new Point(206, 23);
            this.txtMaNV.Name = "txtMaNV";
            this.txtMaNV.ReadOnly = true;
            this.txtMaNV.Size = new Size(98, 20);
            this.txtMaNV.TabIndex = 20;
            // 
            // txtTenNV
            // 
            this.txtTenNV.Location = new Point(305, 23);
            this.txtTenNV.Name = "txtTenNV";
            this.txtTenNV.ReadOnly = true;
            this.txtTenNV.Size = new Size(211, 20);
            this.txtTenNV.TabIndex = 19;
            // 
            // cmdTimKiem
            // 
            this.cmdTimKiem.Location = new Point(522, 22);
            this.cmdTimKiem.Name = "cmdTimKiem";
            this.cmdTimKiem.Size = new Size(75, 23);
            this.cmdTimKiem.TabIndex = 2;
            this.cmdTimKiem.Text = "Tìm kiếm";
            this.cmdTimKiem.UseVisualStyleBackColor = true;
            this.cmdTimKiem.Click += new EventHandler(this.cmdTimKiem_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.FromArgb(255, 255, 192);
            this.panel2.Controls.Add(this.cmdSelectAll);
            this.panel2.Controls.Add(this.cmdUnSelect);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.txtTongTamUngDaChon);
            this.panel2.Controls.Add(this.cmdChon);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(0, 419);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(784, 41);
            this.panel2.TabIndex = 3;
            // 
            // cmdSelectAll
            // 
            this.cmdSelectAll.Location = new Point(13, 6);
            this.cmdSelectAll.Name = "cmdSelectAll";
            this.cmdSelectAll.Size = new Size(93, 29);
            this.cmdSelectAll.TabIndex = 1;
            this.cmdSelectAll.Text = "Chọn tất cả";
            this.cmdSelectAll.UseVisualStyleBackColor = true;
            this.cmdSelectAll.Click += new EventHandler(this.cmdSelectAll_Click);
            // 
            // cmdUnSelect
            // 
            this.cmdUnSelect.Location = new Point(117, 6);
            this.cmdUnSelect.Name = "cmdUnSelect";
            this.cmdUnSelect.Size = new Size(93, 29);
            this.cmdUnSelect.TabIndex = 2;
            this.cmdUnSelect.Text = "Bỏ chọn";
            this.cmdUnSelect.UseVisualStyleBackColor = true;
            this.cmdUnSelect.Click += new EventHandler(this.cmdUnSelect_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(380, 14);
            this.label6.Name = "label6";
            this.label6.Size = new Size(117, 13);
            this.label6.TabIndex = 10;
            this.label6.Text = "Tổng tạm ứng đã chọn";
            // 
            // txtTongTamUngDaChon
            // 
            this.txtTongTamUngDaChon.BackColor = Color.FromArgb(255, 255, 192);
            this.txtTongTamUngDaChon.BorderStyle = BorderStyle.FixedSingle;
            this.txtTongTamUngDaChon.CustomFormat = "###,###,##0";
            this.txtTongTamUngDaChon.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtTongTamUngDaChon.Location = new Point(520, 12);
            this.txtTongTamUngDaChon.Name = "txtTongTamUngDaChon";
            this.txtTongTamUngDaChon.ReadOnly = true;
            this.txtTongTamUngDaChon.Size = new Size(155, 18);
            this.txtTongTamUngDaChon.TabIndex = 9;
            this.txtTongTamUngDaChon.Tag = null;
            this.txtTongTamUngDaChon.TextAlign = HorizontalAlignment.Right;
            this.txtTongTamUngDaChon.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // cmdChon
            // 
            this.cmdChon.Location = new Point(683, 6);
            this.cmdChon.Name = "cmdChon";
            this.cmdChon.Size = new Size(93, 29);
            this.cmdChon.TabIndex = 0;
            this.cmdChon.Text = "Đồng ý Chọn";
            this.cmdChon.UseVisualStyleBackColor = true;
            this.cmdChon.Click += new EventHandler(this.cmdChon_Click);
            // 
            // WList
            // 
            this.WList.AllowFiltering = true;
            this.WList.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
            this.WList.ColumnInfo = "2,0,0,35,0,95,Columns:";
            this.WList.Dock = DockStyle.Fill;
            this.WList.ExtendLastCol = true;
            this.WList.FocusRect = FocusRectEnum.Solid;
            this.WList.Location = new Point(0, 49);
            this.WList.Name = "WList";
            this.WList.Rows.DefaultSize = 19;
            this.WList.SelectionMode = SelectionModeEnum.Row;
            this.WList.Size = new Size(784, 370);
            this.WList.StyleInfo = resources.GetString("WList.StyleInfo");
            this.WList.TabIndex = 10;
            this.WList.BeforeEdit += new RowColEventHandler(this.WList_BeforeEdit);
            this.WList.AfterEdit += new RowColEventHandler(this.WList_AfterEdit);
            // 
            // Frm_ChonPhieuChiTamUngChuaThamChieu
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(784, 460);
            this.Controls.Add(this.WList);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "Frm_ChonPhieuChiTamUngChuaThamChieu";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "CHỌN PHIẾU CHI TẠM ỨNG CHƯA THAM CHIẾU";
            this.Load += new EventHandler(this.Frm_ChonPhieuChiTamUngChuaThamChieu_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((ISupportInitialize)(this.txtTongTamUngDaChon)).EndInit();
            ((ISupportInitialize)(this.WList)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
