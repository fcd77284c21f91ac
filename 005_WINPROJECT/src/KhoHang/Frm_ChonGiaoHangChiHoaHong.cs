/*
 * A WinForms picker dialog that lists one customer's deliveries in the current branch and a date
 * range whose commission has not yet been paid. Load fills the customer fields and calls
 * LoadHoaDon, which binds the service result to the grid. In the grid, only the Chon checkbox
 * column is editable. Every check change, select-all or unselect-all recomputes the total of ConNo
 * over checked rows. Confirming copies the checked items into cFrm_ValueReturn and closes the
 * form, so the caller must set cFrm_KhachHang_Id before showing it and read the result after it
 * closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Document;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Untils;
using WIN_PROJECT.Common.List;
using WIN_PROJECT.Services;
using C1.Win.C1FlexGrid;
using C1.Win.C1Input;

namespace WIN_PROJECT.KhoHang
{
    public class Frm_ChonGiaoHangChiHoaHong : BaseForm
    {
        private readonly DoiTuongService _DoiTuongService;
        private readonly KhoHangService _KhoHangService;
        private readonly GiaoHangService _GiaoHangService;

        private Panel panel1;
        private Panel panel2;
        private Button cmdChon;
        private TextBox txtTenKH;
        private TextBox txtMaKH;
        private Label label3;
        private Panel panel3;
        private C1NumericEdit txtTongConNoDaChon;
        private Label label6;
        private C1FlexGrid WList;
        private Panel panel4;
        private Button cmdSelectAll;
        private Button cmdUnSelect;
        private Button cmdTimKiem;
        private DateTimePicker txtDenNgay;
        private Label label2;
        private DateTimePicker txtTuNgay;
        private Label label1;
        private Label label10;
        private ComboBox cboChiNhanh;

        /// <summary>
        /// Stays null until a confirm with at least one checked row, so a null after closing means
        /// nothing was chosen.
        /// </summary>
        public List<ViewGiaoHangChuaChiHoaHong> cFrm_ValueReturn = null;
        /// <summary>
        /// Replaced on every reload. cmdChon_Click reads Chon from these bound objects, so it
        /// relies on grid checkbox edits reaching the items.
        /// </summary>
        private BindingList<ViewGiaoHangChuaChiHoaHong> dataSource = new SortableBindingList<ViewGiaoHangChuaChiHoaHong>();

        /// <summary>
        /// Must be set by the caller before the form loads; a value of 0 makes Load close the form.
        /// </summary>
        public int cFrm_KhachHang_Id = 0;

        private IContainer components = null;

        public Frm_ChonGiaoHangChiHoaHong()
        {
            InitializeComponent();

            _DoiTuongService = new DoiTuongService();
            _KhoHangService = new KhoHangService();
            _GiaoHangService = new GiaoHangService();
        }

        private void Frm_ChonHoaDonThanhToan_Load(object sender, EventArgs e)
        {
            if (cFrm_KhachHang_Id == 0)
                Close();

            txtTongConNoDaChon.Value = 0;

            BuildComboChiNhanhWithAll(cboChiNhanh);
            // LoadHoaDon filters by currentChiNhanhId directly, not by the combo, so the combo is
            // only a disabled display of the branch.
            cboChiNhanh.SelectedValue = currentChiNhanhId;
            cboChiNhanh.Enabled = false;

            txtDenNgay.Value = System.DateTime.Now;
            // The start date defaults to the first of the current month.
            txtTuNgay.Value = new System.DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, 1);

            ServiceObjectRepsonse<DoiTuong> result_doituong = _DoiTuongService.GetKhachHangById(cFrm_KhachHang_Id);
            // The list is loaded only when the customer lookup succeeds; otherwise the grid stays
            // empty.
            if (result_doituong.StatusCode == ServiceResponseStatusCode.Success)
            {
                txtMaKH.Text = result_doituong.ObjectValue.MaDoiTuong;
                txtMaKH.Tag = result_doituong.ObjectValue.MaDoiTuong;
                txtTenKH.Text = result_doituong.ObjectValue.Ten;
                LoadHoaDon();
            }
        }

        private void LoadHoaDon()
        {
            // isLoaded is set back to true at the end even when the service call or column setup
            // fails.
            isLoaded = false;
            try
            {
                List<int> lstChiNhanhId = new List<int>() { currentChiNhanhId };
                ServiceObjectRepsonse<List<ViewGiaoHangChuaChiHoaHong>> result = _GiaoHangService.GetGiaoHangChuaChiHoaHong(lstChiNhanhId, cFrm_KhachHang_Id, txtTuNgay.Value, txtDenNgay.Value);
                if (!CheckResultIsSuccess(result))
                {
                    ShowWarning(result.Description);
                    return;
                }
                // Binding a new list discards any checks made before a reload.
                dataSource = new SortableBindingList<ViewGiaoHangChuaChiHoaHong>(result.ObjectValue);
                WList.DataSource = dataSource;

                // The column names must match properties of the bound item type; a missing name
                // throws and ends up in the catch as a warning.
                WList.Cols["Id"].Visible = false;
                WList.Cols["Chon"].Width = 40;

                WList.Cols["SoChungTu"].Width = 100;
                WList.Cols["NgayChungTu"].Width = 100;

                WList.Cols["NgayChungTu"].Format = "dd/MM/yyyy";

                WList.Cols["TenNhanVien"].Width = 150;
                WList.Cols["ThanhTien"].Width = 90;
                WList.Cols["HoaHong"].Width = 90;
                WList.Cols["HoaHongDaChi"].Width = 90;
                WList.Cols["ConNo"].Width = 90;

                WList.Cols["Chon"].DataType = Type.GetType("System.Boolean");
                WList.Cols["Chon"].TextAlignFixed = TextAlignEnum.CenterCenter;

                // Keeps the first two columns visible when scrolling sideways.
                WList.Cols.Frozen = 2;

                WList.Cols["ThanhTien"].DataType = Type.GetType("System.Decimal");
                WList.Cols["ThanhTien"].Format = "###,###,##0";

                WList.Cols["HoaHong"].DataType = Type.GetType("System.Decimal");
                WList.Cols["HoaHong"].Format = "###,###,##0";

                WList.Cols["HoaHongDaChi"].DataType = Type.GetType("System.Decimal");
                WList.Cols["HoaHongDaChi"].Format = "###,###,##0";

                WList.Cols["ConNo"].DataType = Type.GetType("System.Decimal");
                WList.Cols["ConNo"].Format = "###,###,##0";
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
            }

            // The total is reset rather than recomputed from the new rows.
            txtTongConNoDaChon.Value = 0;
            isLoaded = true;
        }

        private void WList_BeforeEdit(object sender, RowColEventArgs e)
        {
            // Blocks edits on every column except the checkbox, so amounts and document data stay
            // read-only.
            string Field = WList.Cols[e.Col].Name;
            if (Field != "Chon")
                e.Cancel = true;
        }

        private void cmdChon_Click(object sender, EventArgs e)
        {
            cFrm_ValueReturn = new List<ViewGiaoHangChuaChiHoaHong>();
            foreach (var value in dataSource)
            {
                if (value.Chon)
                    cFrm_ValueReturn.Add(value);
            }

            // Confirming with no checked rows shows a warning and keeps the dialog open, leaving
            // cFrm_ValueReturn as an empty list.
            if (cFrm_ValueReturn.Count == 0)
            {
                ShowWarning("Chưa chọn phiếu giao hàng nào để chi hoa hồng!");
                return;
            }
            Close();
        }

        private void WList_AfterEdit(object sender, RowColEventArgs e)
        {
            TinhTongConNoDaChon();
        }

        private void TinhTongConNoDaChon()
        {
            txtTongConNoDaChon.Value = 0;

            // Row 0 is the fixed header row, so data rows start at 1. For example, checked rows
            // with ConNo 150000 and 50000 give 200000. The casts assume every Chon and ConNo cell
            // holds a value.
            for (int i = 1; i < WList.Rows.Count; i++)
            {
                if ((bool)WList[i, "Chon"])
                {
                    txtTongConNoDaChon.Value = (decimal)txtTongConNoDaChon.Value + (decimal)WList[i, "ConNo"];
                }
            }
        }

        private void cmdSelectAll_Click(object sender, EventArgs e)
        {
            for (int i = 1; i < WList.Rows.Count; i++)
            {
                // Setting cells in code does not go through the edit events, so the total is
                // recomputed explicitly after the loop.
                WList[i, "Chon"] = true;
            }
            TinhTongConNoDaChon();
        }

        private void cmdUnSelect_Click(object sender, EventArgs e)
        {
            for (int i = 1; i < WList.Rows.Count; i++)
            {
                WList[i, "Chon"] = false;
            }
            TinhTongConNoDaChon();
        }

        private void cmdTimKiem_Click(object sender, EventArgs e)
        {
            // Reloads with the current date range, which clears all checks and the total.
            LoadHoaDon();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// A top panel holds the branch, dates, customer and search controls, and a bottom panel
        /// holds the selection buttons and total. The grid fills the space between them, and all
        /// event handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Frm_ChonGiaoHangChiHoaHong));
            WList = new C1FlexGrid();
            panel2 = new Panel();
            panel4 = new Panel();
            cmdUnSelect = new Button();
            cmdSelectAll = new Button();
            panel3 = new Panel();
            cmdChon = new Button();
            txtTongConNoDaChon = new C1NumericEdit();
            label6 = new Label();
            panel1 = new Panel();
            cmdTimKiem = new Button();
            txtDenNgay = new DateTimePicker();
            label2 = new Label();
            txtTuNgay = new DateTimePicker();
            label1 = new Label();
            txtTenKH = new TextBox();
            txtMaKH = new TextBox();
            label3 = new Label();
            label10 = new Label();
            cboChiNhanh = new ComboBox();
            ((ISupportInitialize)WList).BeginInit();
            panel2.SuspendLayout();
            panel4.SuspendLayout();
            panel3.SuspendLayout();
            ((ISupportInitialize)txtTongConNoDaChon).BeginInit();
            panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // WList
            // 
            WList.AllowFiltering = true;
            WList.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
            WList.ColumnInfo = "2,0,0,35,0,95,Columns:";
            WList.Dock = DockStyle.Fill;
            WList.ExtendLastCol = true;
            WList.FocusRect = FocusRectEnum.Solid;
            WList.Location = new Point(0, 49);
            WList.Name = "WList";
            WList.Rows.DefaultSize = 19;
            WList.SelectionMode = SelectionModeEnum.Row;
            WList.Size = new Size(784, 372);
            WList.StyleInfo = resources.GetString("WList.StyleInfo");
            WList.TabIndex = 9;
            WList.BeforeEdit += new RowColEventHandler(WList_BeforeEdit);
            WList.AfterEdit += new RowColEventHandler(WList_AfterEdit);
            // 
            // panel2
            // 
            panel2.BackColor = Color.FromArgb(255, 255, 192);
            panel2.Controls.Add(panel4);
            panel2.Controls.Add(panel3);
            panel2.Dock = DockStyle.Bottom;
            panel2.Location = new Point(0, 421);
            panel2.Name = "panel2";
            panel2.Size = new Size(784, 41);
            panel2.TabIndex = 2;
            // 
            // panel4
            // 
            panel4.Controls.Add(cmdUnSelect);
            panel4.Controls.Add(cmdSelectAll);
            panel4.Dock = DockStyle.Left;
            panel4.Location = new Point(0, 0);
            panel4.Name = "panel4";
            panel4.Size = new Size(239, 41);
            panel4.TabIndex = 16;
            // 
            // cmdUnSelect
            // 
            cmdUnSelect.Location = new Point(117, 6);
            cmdUnSelect.Name = "cmdUnSelect";
            cmdUnSelect.Size = new Size(93, 29);
            cmdUnSelect.TabIndex = 2;
            cmdUnSelect.Text = "Bỏ chọn";
            cmdUnSelect.UseVisualStyleBackColor = true;
            cmdUnSelect.Click += new EventHandler(cmdUnSelect_Click);
            // 
            // cmdSelectAll
            // 
            cmdSelectAll.Location = new Point(13, 6);
            cmdSelectAll.Name = "cmdSelectAll";
            cmdSelectAll.Size = new Size(93, 29);
            cmdSelectAll.TabIndex = 1;
            cmdSelectAll.Text = "Chọn tất cả";
            cmdSelectAll.UseVisualStyleBackColor = true;
            cmdSelectAll.Click += new EventHandler(cmdSelectAll_Click);
            // 
            // panel3
            // 
            panel3.Controls.Add(cmdChon);
            panel3.Controls.Add(txtTongConNoDaChon);
            panel3.Controls.Add(label6);
            panel3.Dock = DockStyle.Right;
            panel3.Location = new Point(245, 0);
            panel3.Name = "panel3";
            panel3.Size = new Size(539, 41);
            panel3.TabIndex = 14;
            // 
            // cmdChon
            // 
            cmdChon.Location = new Point(438, 6);
            cmdChon.Name = "cmdChon";
            cmdChon.Size = new Size(93, 29);
            cmdChon.TabIndex = 0;
            cmdChon.Text = "Đồng ý Chọn";
            cmdChon.UseVisualStyleBackColor = true;
            cmdChon.Click += new EventHandler(cmdChon_Click);
            // 
            // txtTongConNoDaChon
            // 
            txtTongConNoDaChon.BackColor = Color.FromArgb(255, 255, 192);
            txtTongConNoDaChon.BorderStyle = BorderStyle.FixedSingle;
            txtTongConNoDaChon.CustomFormat = "###,###,##0";
            txtTongConNoDaChon.FormatType = FormatTypeEnum.CustomFormat;
            txtTongConNoDaChon.Location = new Point(181, 12);
            txtTongConNoDaChon.Name = "txtTongConNoDaChon";
            txtTongConNoDaChon.ReadOnly = true;
            txtTongConNoDaChon.Size = new Size(155, 18);
            txtTongConNoDaChon.TabIndex = 9;
            txtTongConNoDaChon.Tag = null;
            txtTongConNoDaChon.TextAlign = HorizontalAlignment.Right;
            txtTongConNoDaChon.VisibleButtons = DropDownControlButtonFlags.None;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new Point(8, 14);
            label6.Name = "label6";
            label6.Size = new Size(159, 13);
            label6.TabIndex = 10;
            label6.Text = "Tổng hoa hồng còn nợ đã chọn";
            // 
            // panel1
            // 
            panel1.BackColor = Color.FromArgb(255, 255, 192);
            panel1.Controls.Add(label10);
            panel1.Controls.Add(cboChiNhanh);
            panel1.Controls.Add(cmdTimKiem);
            panel1.Controls.Add(txtDenNgay);
            panel1.Controls.Add(label2);
            panel1.Controls.Add(txtTuNgay);
            panel1.Controls.Add(label1);
            panel1.Controls.Add(txtTenKH);
            panel1.Controls.Add(txtMaKH);
            panel1.Controls.Add(label3);
            panel1.Dock = DockStyle.Top;
            panel1.Location = new Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new Size(784, 49);
            panel1.TabIndex = 0;
            // 
            // cmdTimKiem
            // 
            cmdTimKiem.Location = new Point(630, 22);
            cmdTimKiem.Name = "cmdTimKiem";
            cmdTimKiem.Size = new Size(75, 23);
            cmdTimKiem.TabIndex = 2;
            cmdTimKiem.Text = "Tìm kiếm";
            cmdTimKiem.UseVisualStyleBackColor = true;
            cmdTimKiem.Click += new EventHandler(cmdTimKiem_Click);
            // 
            // txtDenNgay
            // 
            txtDenNgay.Format = DateTimePickerFormat.Short;
            txtDenNgay.Location = new Point(216, 23);
            txtDenNgay.Name = "txtDenNgay";
            txtDenNgay.Size = new Size(89, 20);
            txtDenNgay.TabIndex = 1;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(213, 7);
            label2.Name = "label2";
            label2.Size = new Size(56, 13);
            label2.TabIndex = 21;
            label2.Text = "Đến ngày:";
            // 
            // txtTuNgay
            // 
            txtTuNgay.Format = DateTimePickerFormat.Short;
            txtTuNgay.Location = new Point(121, 23);
            txtTuNgay.Name = "txtTuNgay";
            txtTuNgay.Size = new Size(89, 20);
            txtTuNgay.TabIndex = 0;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(118, 7);
            label1.Name = "label1";
            label1.Size = new Size(49, 13);
            label1.TabIndex = 22;
            label1.Text = "Từ ngày:";
            // 
            // txtTenKH
            // 
            txtTenKH.Location = new Point(413, 23);
            txtTenKH.Name = "txtTenKH";
            txtTenKH.ReadOnly = true;
            txtTenKH.Size = new Size(211, 20);
            txtTenKH.TabIndex = 19;
            // 
            // txtMaKH
            // 
            txtMaKH.BackColor = Color.FromArgb(224, 224, 224);
            txtMaKH.Location = new Point(314, 23);
            txtMaKH.Name = "txtMaKH";
            txtMaKH.ReadOnly = true;
            txtMaKH.Size = new Size(98, 20);
            txtMaKH.TabIndex = 20;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(311, 7);
            label3.Name = "label3";
            label3.Size = new Size(68, 13);
            label3.TabIndex = 18;
            label3.Text = "Khách hàng:";
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new Point(1, 7);
            label10.Name = "label10";
            label10.Size = new Size(90, 13);
            label10.TabIndex = 46;
            label10.Text = "Dữ liệu chi nhánh";
            // 
            // cboChiNhanh
            // 
            cboChiNhanh.DropDownStyle = ComboBoxStyle.DropDownList;
            cboChiNhanh.FormattingEnabled = true;
            cboChiNhanh.Location = new Point(4, 22);
            cboChiNhanh.Name = "cboChiNhanh";
            cboChiNhanh.Size = new Size(112, 21);
            cboChiNhanh.TabIndex = 45;
            // 
            // Frm_ChonGiaoHangChiHoaHong
            // 
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(784, 462);
            this.Controls.Add(WList);
            this.Controls.Add(panel2);
            this.Controls.Add(panel1);
            this.Name = "Frm_ChonGiaoHangChiHoaHong";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "CHỌN PHIẾU GIAO HÀNG CHI HOA HỒNG";
            this.Load += new EventHandler(Frm_ChonHoaDonThanhToan_Load);
            ((ISupportInitialize)WList).EndInit();
            panel2.ResumeLayout(false);
            panel4.ResumeLayout(false);
            panel3.ResumeLayout(false);
            panel3.PerformLayout();
            ((ISupportInitialize)txtTongConNoDaChon).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
