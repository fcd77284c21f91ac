using System.Text;
using System.Windows.Forms;

namespace WIN_PROJECT.KhoHang
{
    partial class Frm_ChonNhapKhoThanhToan
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_ChonNhapKhoThanhToan));
            WList = new C1.Win.C1FlexGrid.C1FlexGrid();
            panel2 = new System.Windows.Forms.Panel();
            panel4 = new System.Windows.Forms.Panel();
            cmdUnSelect = new System.Windows.Forms.Button();
            cmdSelectAll = new System.Windows.Forms.Button();
            panel3 = new System.Windows.Forms.Panel();
            cmdChon = new System.Windows.Forms.Button();
            txtTongConNoDaChon = new C1.Win.C1Input.C1NumericEdit();
            label6 = new System.Windows.Forms.Label();
            panel1 = new System.Windows.Forms.Panel();
            cmdTimKiem = new System.Windows.Forms.Button();
            txtDenNgay = new DateTimePicker();
            label2 = new System.Windows.Forms.Label();
            txtTuNgay = new DateTimePicker();
            label1 = new System.Windows.Forms.Label();
            txtTenKH = new TextBox();
            txtMaKH = new TextBox();
            label3 = new System.Windows.Forms.Label();
            label10 = new System.Windows.Forms.Label();
            cboChiNhanh = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)WList).BeginInit();
            panel2.SuspendLayout();
            panel4.SuspendLayout();
            panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)txtTongConNoDaChon).BeginInit();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // WList
            // 
            this.WList.AllowFiltering = true;
            this.WList.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
            this.WList.ColumnInfo = "2,0,0,35,0,95,Columns:";
            this.WList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WList.ExtendLastCol = true;
            this.WList.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Heavy;
            this.WList.Location = new System.Drawing.Point(0, 49);
            this.WList.Name = "WList";
            this.WList.Rows.DefaultSize = 19;
            this.WList.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.RowRange;
            this.WList.Size = new System.Drawing.Size(784, 372);
            this.WList.StyleInfo = resources.GetString("WList.StyleInfo");
            this.WList.TabIndex = 9;
            this.WList.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(WList_BeforeEdit);
            this.WList.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(WList_AfterEdit);
            // 
            // panel2
            // 
            panel2.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            panel2.Controls.Add(panel4);
            panel2.Controls.Add(panel3);
            panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            panel2.Location = new System.Drawing.Point(0, 421);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(784, 41);
            panel2.TabIndex = 2;
            // 
            // panel4
            // 
            panel4.Controls.Add(cmdUnSelect);
            panel4.Controls.Add(cmdSelectAll);
            panel4.Dock = System.Windows.Forms.DockStyle.Left;
            panel4.Location = new System.Drawing.Point(0, 0);
            panel4.Name = "panel4";
            panel4.Size = new System.Drawing.Size(239, 41);
            panel4.TabIndex = 16;
            // 
            // cmdUnSelect
            // 
            cmdUnSelect.Location = new System.Drawing.Point(117, 6);
            cmdUnSelect.Name = "cmdUnSelect";
            cmdUnSelect.Size = new System.Drawing.Size(93, 29);
            cmdUnSelect.TabIndex = 2;
            cmdUnSelect.Text = "Bỏ chọn";
            cmdUnSelect.UseVisualStyleBackColor = true;
            cmdUnSelect.Click += cmdUnSelect_Click;
            // 
            // cmdSelectAll
            // 
            cmdSelectAll.Location = new System.Drawing.Point(13, 6);
            cmdSelectAll.Name = "cmdSelectAll";
            cmdSelectAll.Size = new System.Drawing.Size(93, 29);
            cmdSelectAll.TabIndex = 1;
            cmdSelectAll.Text = "Chọn tất cả";
            cmdSelectAll.UseVisualStyleBackColor = true;
            cmdSelectAll.Click += cmdSelectAll_Click;
            // 
            // panel3
            // 
            panel3.Controls.Add(cmdChon);
            panel3.Controls.Add(txtTongConNoDaChon);
            panel3.Controls.Add(label6);
            panel3.Dock = System.Windows.Forms.DockStyle.Right;
            panel3.Location = new System.Drawing.Point(245, 0);
            panel3.Name = "panel3";
            panel3.Size = new System.Drawing.Size(539, 41);
            panel3.TabIndex = 14;
            // 
            // cmdChon
            // 
            cmdChon.Location = new System.Drawing.Point(438, 6);
            cmdChon.Name = "cmdChon";
            cmdChon.Size = new System.Drawing.Size(93, 29);
            cmdChon.TabIndex = 0;
            cmdChon.Text = "Đồng ý Chọn";
            cmdChon.UseVisualStyleBackColor = true;
            cmdChon.Click += cmdChon_Click;
            // 
            // txtTongConNoDaChon
            // 
            txtTongConNoDaChon.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            txtTongConNoDaChon.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtTongConNoDaChon.CustomFormat = "###,###,##0";
            txtTongConNoDaChon.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            txtTongConNoDaChon.Location = new System.Drawing.Point(126, 12);
            txtTongConNoDaChon.Name = "txtTongConNoDaChon";
            txtTongConNoDaChon.ReadOnly = true;
            txtTongConNoDaChon.Size = new System.Drawing.Size(155, 18);
            txtTongConNoDaChon.TabIndex = 9;
            txtTongConNoDaChon.Tag = null;
            txtTongConNoDaChon.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtTongConNoDaChon.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(8, 14);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(114, 13);
            label6.TabIndex = 10;
            label6.Text = "Tổng còn nợ đã chọn:";
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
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
            panel1.Dock = System.Windows.Forms.DockStyle.Top;
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(784, 49);
            panel1.TabIndex = 0;
            // 
            // cmdTimKiem
            // 
            cmdTimKiem.Location = new System.Drawing.Point(644, 22);
            cmdTimKiem.Name = "cmdTimKiem";
            cmdTimKiem.Size = new System.Drawing.Size(75, 23);
            cmdTimKiem.TabIndex = 2;
            cmdTimKiem.Text = "Tìm kiếm";
            cmdTimKiem.UseVisualStyleBackColor = true;
            cmdTimKiem.Click += cmdTimKiem_Click;
            // 
            // txtDenNgay
            // 
            txtDenNgay.Format = DateTimePickerFormat.Short;
            txtDenNgay.Location = new System.Drawing.Point(230, 23);
            txtDenNgay.Name = "txtDenNgay";
            txtDenNgay.Size = new System.Drawing.Size(89, 20);
            txtDenNgay.TabIndex = 1;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(227, 7);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(56, 13);
            label2.TabIndex = 21;
            label2.Text = "Đến ngày:";
            // 
            // txtTuNgay
            // 
            txtTuNgay.Format = DateTimePickerFormat.Short;
            txtTuNgay.Location = new System.Drawing.Point(135, 23);
            txtTuNgay.Name = "txtTuNgay";
            txtTuNgay.Size = new System.Drawing.Size(89, 20);
            txtTuNgay.TabIndex = 0;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(132, 7);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(49, 13);
            label1.TabIndex = 22;
            label1.Text = "Từ ngày:";
            // 
            // txtTenKH
            // 
            txtTenKH.Location = new System.Drawing.Point(427, 23);
            txtTenKH.Name = "txtTenKH";
            txtTenKH.ReadOnly = true;
            txtTenKH.Size = new System.Drawing.Size(211, 20);
            txtTenKH.TabIndex = 19;
            // 
            // txtMaKH
            // 
            txtMaKH.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            txtMaKH.Location = new System.Drawing.Point(328, 23);
            txtMaKH.Name = "txtMaKH";
            txtMaKH.ReadOnly = true;
            txtMaKH.Size = new System.Drawing.Size(98, 20);
            txtMaKH.TabIndex = 20;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(325, 7);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(68, 13);
            label3.TabIndex = 18;
            label3.Text = "Khách hàng:";
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new System.Drawing.Point(9, 7);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(90, 13);
            label10.TabIndex = 44;
            label10.Text = "Dữ liệu chi nhánh";
            // 
            // cboChiNhanh
            // 
            cboChiNhanh.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboChiNhanh.FormattingEnabled = true;
            cboChiNhanh.Location = new System.Drawing.Point(12, 22);
            cboChiNhanh.Name = "cboChiNhanh";
            cboChiNhanh.Size = new System.Drawing.Size(112, 21);
            cboChiNhanh.TabIndex = 43;
            // 
            // Frm_ChonNhapKhoThanhToan
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(784, 462);
            Controls.Add(WList);
            Controls.Add(panel2);
            Controls.Add(panel1);
            Name = "Frm_ChonNhapKhoThanhToan";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "CHỌN PHIẾU GIAO HÀNG THANH TOÁN";
            Load += Frm_ChonNhapKhoThanhToan_Load;
            ((System.ComponentModel.ISupportInitialize)WList).EndInit();
            panel2.ResumeLayout(false);
            panel4.ResumeLayout(false);
            panel3.ResumeLayout(false);
            panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)txtTongConNoDaChon).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }


        #endregion

        private C1.Win.C1FlexGrid.C1FlexGrid WList;
        private Panel panel1;
        private Panel panel2;
        private Button cmdChon;
        private TextBox txtTenKH;
        private TextBox txtMaKH;
        private Label label3;
        private Panel panel3;
        private C1.Win.C1Input.C1NumericEdit txtTongConNoDaChon;
        private Label label6;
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
    }
}
