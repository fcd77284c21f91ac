/*
 * Dialog that lists allowance records for one employee, lets the user tick some of them and hands
 * the ticked rows back to the caller. The caller sets cFrm_NhanVien_Id before showing the form. On
 * load, the form fills the employee code and name through DoiTuongService and sets the date range
 * from the first of the month to today. It then binds rows from QuanLyLuongService into WList
 * through the shared dataSource list. Ticking the Chon column updates a running total of SoTien,
 * and confirming copies the ticked items into cFrm_ValueReturn before closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using C1.Win.C1FlexGrid;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Common;
using WIN_PROJECT.Common.List;
using WIN_PROJECT.Document;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Services;
using WIN_PROJECT.Untils;

namespace WIN_PROJECT.QuanLyLuong
{
    public class Frm_ChonPhuCapTangLuongChuaThamChieu : BaseForm
    {
        /// <summary>
        /// Stays null unless the confirm button is pressed; a press with nothing ticked leaves an
        /// empty list and the form open.
        /// </summary>
        public List<ViewPhuCapTangLuongChuaThamChieu> cFrm_ValueReturn = null;
        BindingList<ViewPhuCapTangLuongChuaThamChieu> dataSource = new SortableBindingList<ViewPhuCapTangLuongChuaThamChieu>();
        /// <summary>
        /// An id of 0 makes the Load handler close the form.
        /// </summary>
        public int cFrm_NhanVien_Id = 0;

        readonly DoiTuongService _DoiTuongService;
        readonly QuanLyLuongService _QuanLyLuongService;

        private IContainer components = null;
        private Panel panel1;
        private Button cmdTimKiem;
        private DateTimePicker txtDenNgay;
        private Label label2;
        private DateTimePicker txtTuNgay;
        private Label label1;
        private TextBox txtTenKH;
        private TextBox txtMaKH;
        private Label label3;
        private Panel panel2;
        private Panel panel4;
        private Button cmdUnSelect;
        private Button cmdSelectAll;
        private Panel panel3;
        private Button cmdChon;
        private C1.Win.C1Input.C1NumericEdit txtTongTamUngDaChon;
        private Label label6;
        private C1FlexGrid WList;
        private Label label4;
        private ComboBox cboChiNhanh;

        public Frm_ChonPhuCapTangLuongChuaThamChieu()
        {
            InitializeComponent();

            _DoiTuongService = new DoiTuongService();
            _QuanLyLuongService = new QuanLyLuongService();
        }

        private void Frm_ChonPhuCapTangLuongChuaThamChieu_Load(object sender, EventArgs e)
        {
            if (cFrm_NhanVien_Id == 0) Close();

            ServiceObjectRepsonse<DoiTuong> DoiTuong = _DoiTuongService.GetNhanVienById(cFrm_NhanVien_Id);
            // If the employee lookup fails, no filters are set and the grid is never loaded.
            if (DoiTuong.StatusCode == ServiceResponseStatusCode.Success)
            {
                txtMaKH.Text = DoiTuong.ObjectValue.MaDoiTuong;
                txtMaKH.Tag = DoiTuong.ObjectValue.MaDoiTuong;
                txtTenKH.Text = DoiTuong.ObjectValue.Ten;

                txtTongTamUngDaChon.Value = 0;

                txtDenNgay.Value = DateTime.Now;
                // This sets day 1 of the current month directly, independent of the culture's
                // date order.
                txtTuNgay.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                BuildComboChiNhanhWithAll(cboChiNhanh);
                // The combo only displays the branch and is locked; LoadPhieuChi queries
                // currentChiNhanhId directly, not the combo value.
                cboChiNhanh.SelectedValue = currentChiNhanhId;
                cboChiNhanh.Enabled = false;
                LoadPhieuChi();
            }
        }

        void LoadPhieuChi()
        {
            // isLoaded is cleared while the grid is rebound and set again at the end, even after a
            // warning or an exception.
            isLoaded = false;
            try
            {
                List<int> lstChiNhanhId = new List<int>() { currentChiNhanhId };

                var responses = _QuanLyLuongService.GetPhuCapTangLuongChuaThamChieu(lstChiNhanhId, cFrm_NhanVien_Id, txtTuNgay.Value, txtDenNgay.Value);
                if (!CheckResultIsSuccess(responses))
                {
                    ShowWarning(responses.Description);
                    return;
                }

                // A fresh list replaces the old one, so earlier ticks are discarded; cmdChon_Click
                // reads this same list, so it must be the one bound to the grid.
                dataSource = new SortableBindingList<ViewPhuCapTangLuongChuaThamChieu>(responses.ObjectValue);
                WList.DataSource = dataSource;

                // These column names come from the bound item's properties, so renaming a property
                // breaks these lookups.
                WList.Cols["Chon"].Width = 40;

                WList.Cols["NhanVien_Id"].Visible = false;
                WList.Cols["LoaiPhuCap"].Visible = false;
                WList.Cols["PhuCapTangLuong_Id"].Visible = false;

                WList.Cols["MaChiNhanh"].Width = 50;
                WList.Cols["TenLoaiPhuCap"].Width = 100;
                WList.Cols["MaNhanVien"].Width = 100;
                WList.Cols["TenNhanVien"].Width = 200;
                WList.Cols["SoTien"].Width = 100;
                // Treating SoTien as decimal lets the grouping format with no decimals apply to
                // the amounts.
                WList.Cols["SoTien"].DataType = Type.GetType("System.Decimal");
                WList.Cols["SoTien"].Format = "###,###,##0";
                WList.Cols["SoChungTu"].Width = 120;
                WList.Cols["NgayChungTu"].Width = 100;
                WList.Cols["NgayChungTu"].Format = "dd/MM/yyyy";

            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
            }

            // The total is reset after every reload, whether or not the query succeeded.
            txtTongTamUngDaChon.Value = 0;

            isLoaded = true;
        }

        private void WList_BeforeEdit(object sender, RowColEventArgs e)
        {
            string colName = WList.Cols[e.Col].Name;
            // Every column except the tick box is read-only.
            if (colName != "Chon") e.Cancel = true;
        }

        private void cmdChon_Click(object sender, EventArgs e)
        {
            cFrm_ValueReturn = new List<ViewPhuCapTangLuongChuaThamChieu>();
            foreach (ViewPhuCapTangLuongChuaThamChieu item in dataSource)
            {
                // Selection is read from the bound items, not from grid cells, so it relies on
                // grid edits having been written back to them.
                if (item.Chon) cFrm_ValueReturn.Add(item);
            }

            if (cFrm_ValueReturn.Count == 0)
            {
                ShowWarning("Chưa chọn phiếu phụ cấp nào để tham chiếu!");
                return;
            }

            Close();
        }

        private void WList_AfterEdit(object sender, RowColEventArgs e)
        {
            // Chon is the only editable column, so every finished edit is a tick change and the
            // total is recomputed.
            TinhTongTamUngDaChon();
        }

        void TinhTongTamUngDaChon()
        {
            txtTongTamUngDaChon.Value = 0;

            // Row 0 is the grid's header row, so data rows start at 1; for example, ticked rows of
            // 100000 and 250000 give 350000.
            for (int i = 1; i < WList.Rows.Count; i++)
            {
                // The cast assumes every data row holds a bool in Chon.
                if ((bool)WList[i, "Chon"])
                {
                    txtTongTamUngDaChon.Value = (decimal)txtTongTamUngDaChon.Value + (decimal)WList[i, "SoTien"];
                }
            }
        }

        private void cmdSelectAll_Click(object sender, EventArgs e)
        {
            // Ticks are written through the grid cells, and the total is recomputed once after the
            // loop rather than per row.
            for (int i = 1; i < WList.Rows.Count; i++)
            {
                WList[i, "Chon"] = true;
            }

            TinhTongTamUngDaChon();
        }

        private void cmdUnSelect_Click(object sender, EventArgs e)
        {
            for (int i = 1; i < WList.Rows.Count; i++)
            {
                WList[i, "Chon"] = false;
            }

            TinhTongTamUngDaChon();
        }

        private void cmdTimKiem_Click(object sender, EventArgs e)
        {
            // Re-runs the query with the current date range, which rebinds the grid and clears all
            // ticks and the total.
            LoadPhieuChi();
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
        /// Builds the layout: a top filter panel, a bottom panel with the selection buttons and
        /// total, and the grid filling the rest. It also wires the grid edit events and the button
        /// handlers.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Frm_ChonPhuCapTangLuongChuaThamChieu));
            this.panel1 = new Panel();
            this.cmdTimKiem = new Button();
            this.txtDenNgay = new DateTimePicker();
            this.label2 = new Label();
            this.txtTuNgay = new DateTimePicker();
            this.label1 = new Label();
            this.txtTenKH = new TextBox();
            this.txtMaKH = new TextBox();
            this.label3 = new Label();
            this.panel2 = new Panel();
            this.panel4 = new Panel();
            this.cmdUnSelect = new Button();
            this.cmdSelectAll = new Button();
            this.panel3 = new Panel();
            this.cmdChon = new Button();
            this.txtTongTamUngDaChon = new C1.Win.C1Input.C1NumericEdit();
            this.label6 = new Label();
            this.WList = new C1FlexGrid();
            this.label4 = new Label();
            this.cboChiNhanh = new ComboBox();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            ((ISupportInitialize)(this.txtTongTamUngDaChon)).BeginInit();
            ((ISupportInitialize)(this.WList)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.FromArgb(255, 255, 192);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.cboChiNhanh);
            this.panel1.Controls.Add(this.cmdTimKiem);
            this.panel1.Controls.Add(this.txtDenNgay);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.txtTuNgay);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.txtTenKH);
            this.panel1.Controls.Add(this.txtMaKH);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(784, 49);
            this.panel1.TabIndex = 1;
            // 
            // cmdTimKiem
            // 
            this.cmdTimKiem.Location = new Point(640, 22);
            this.cmdTimKiem.Name = "cmdTimKiem";
            this.cmdTimKiem.Size = new Size(75, 23);
            this.cmdTimKiem.TabIndex = 2;
            this.cmdTimKiem.Text = "Tìm kiếm";
            this.cmdTimKiem.UseVisualStyleBackColor = true;
            this.cmdTimKiem.Click += new EventHandler(this.cmdTimKiem_Click);
            // 
            // txtDenNgay
            // 
            this.txtDenNgay.Format = DateTimePickerFormat.Short;
            this.txtDenNgay.Location = new Point(226, 23);
            this.txtDenNgay.Name = "txtDenNgay";
            this.txtDenNgay.Size = new Size(89, 20);
            this.txtDenNgay.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(223, 7);
            this.label2.Name = "label2";
            this.label2.Size = new Size(56, 13);
            this.label2.TabIndex = 21;
            this.label2.Text = "Đến ngày:";
            // 
            // txtTuNgay
            // 
            this.txtTuNgay.Format = DateTimePickerFormat.Short;
            this.txtTuNgay.Location = new Point(131, 23);
            this.txtTuNgay.Name = "txtTuNgay";
            this.txtTuNgay.Size = new Size(89, 20);
            this.txtTuNgay.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(128, 7);
            this.label1.Name = "label1";
            this.label1.Size = new Size(49, 13);
            this.label1.TabIndex = 22;
            this.label1.Text = "Từ ngày:";
            // 
            // txtTenKH
            // 
            this.txtTenKH.Location = new Point(423, 23);
            this.txtTenKH.Name = "txtTenKH";
            this.txtTenKH.ReadOnly = true;
            this.txtTenKH.Size = new Size(211, 20);
            this.txtTenKH.TabIndex = 19;
            // 
            // txtMaKH
            // 
            this.txtMaKH.BackColor = Color.FromArgb(224, 224, 224);
            this.txtMaKH.Location = new Point(324, 23);
            this.txtMaKH.Name = "txtMaKH";
            this.txtMaKH.ReadOnly = true;
            this.txtMaKH.Size = new Size(98, 20);
            this.txtMaKH.TabIndex = 20;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(321, 7);
            this.label3.Name = "label3";
            this.label3.Size = new Size(59, 13);
            this.label3.TabIndex = 18;
            this.label3.Text = "Nhân viên:";
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.FromArgb(255, 255, 192);
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(0, 419);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(784, 41);
            this.panel2.TabIndex = 3;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.cmdUnSelect);
            this.panel4.Controls.Add(this.cmdSelectAll);
            this.panel4.Dock = DockStyle.Left;
            this.panel4.Location = new Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(239, 41);
            this.panel4.TabIndex = 16;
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
            // panel3
            // 
            this.panel3.Controls.Add(this.cmdChon);
            this.panel3.Controls.Add(this.txtTongTamUngDaChon);
            this.panel3.Controls.Add(this.label6);
            this.panel3.Dock = DockStyle.Right;
            this.panel3.Location = new Point(245, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(539, 41);
            this.panel3.TabIndex = 14;
            // 
            // cmdChon
            // 
            this.cmdChon.Location = new Point(438, 6);
            this.cmdChon.Name = "cmdChon";
            this.cmdChon.Size = new Size(93, 29);
            this.cmdChon.TabIndex = 0;
            this.cmdChon.Text = "Đồng ý Chọn";
            this.cmdChon.UseVisualStyleBackColor = true;
            this.cmdChon.Click += new EventHandler(this.cmdChon_Click);
            // 
            // txtTongTamUngDaChon
            // 
            this.txtTongTamUngDaChon.BackColor = Color.FromArgb(255, 255, 192);
            this.txtTongTamUngDaChon.BorderStyle = BorderStyle.FixedSingle;
            this.txtTongTamUngDaChon.CustomFormat = "###,###,##0";
            this.txtTongTamUngDaChon.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtTongTamUngDaChon.Location = new Point(126, 12);
            this.txtTongTamUngDaChon.Name = "txtTongTamUngDaChon";
            this.txtTongTamUngDaChon.ReadOnly = true;
            this.txtTongTamUngDaChon.Size = new Size(155, 18);
            this.txtTongTamUngDaChon.TabIndex = 9;
            this.txtTongTamUngDaChon.Tag = null;
            this.txtTongTamUngDaChon.TextAlign = HorizontalAlignment.Right;
            this.txtTongTamUngDaChon.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(8, 14);
            this.label6.Name = "label6";
            this.label6.Size = new Size(117, 13);
            this.label6.TabIndex = 10;
            this.label6.Text = "Tổng phụ cấp đã chọn";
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
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(10, 7);
            this.label4.Name = "label4";
            this.label4.Size = new Size(90, 13);
            this.label4.TabIndex = 50;
            this.label4.Text = "Dữ liệu chi nhánh";
            // 
            // cboChiNhanh
            // 
            this.cboChiNhanh.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboChiNhanh.FormattingEnabled = true;
            this.cboChiNhanh.Location = new Point(13, 22);
            this.cboChiNhanh.Name = "cboChiNhanh";
            this.cboChiNhanh.Size = new Size(112, 21);
            this.cboChiNhanh.TabIndex = 49;
            // 
            // Frm_ChonPhuCapTangLuongChuaThamChieu
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(784, 460);
            this.Controls.Add(this.WList);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "Frm_ChonPhuCapTangLuongChuaThamChieu";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "CHỌN PHỤ CẤP CHƯA THAM CHIẾU";
            this.Load += new EventHandler(this.Frm_ChonPhuCapTangLuongChuaThamChieu_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((ISupportInitialize)(this.txtTongTamUngDaChon)).EndInit();
            ((ISupportInitialize)(this.WList)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
