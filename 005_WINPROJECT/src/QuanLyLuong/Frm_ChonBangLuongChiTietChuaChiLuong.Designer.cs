namespace WIN_PROJECT.QuanLyLuong
{
    partial class Frm_ChonBangLuongChiTietChuaChiLuong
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_ChonBangLuongChiTietChuaChiLuong));
            this.panel1 = new System.Windows.Forms.Panel();
            this.cmdXoaNH = new System.Windows.Forms.Button();
            this.cmdChonNH = new System.Windows.Forms.Button();
            this.cmdTimKiem = new System.Windows.Forms.Button();
            this.txtDenNgay = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.txtTuNgay = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.txtTenKH = new System.Windows.Forms.TextBox();
            this.txtMaKH = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.cmdUnSelect = new System.Windows.Forms.Button();
            this.cmdSelectAll = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.cmdChon = new System.Windows.Forms.Button();
            this.txtTongThucLinhDaChon = new C1.Win.C1Input.C1NumericEdit();
            this.label6 = new System.Windows.Forms.Label();
            this.WList = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.label10 = new System.Windows.Forms.Label();
            this.cboChiNhanh = new System.Windows.Forms.ComboBox();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongThucLinhDaChon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WList)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.cboChiNhanh);
            this.panel1.Controls.Add(this.cmdXoaNH);
            this.panel1.Controls.Add(this.cmdChonNH);
            this.panel1.Controls.Add(this.cmdTimKiem);
            this.panel1.Controls.Add(this.txtDenNgay);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.txtTuNgay);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.txtTenKH);
            this.panel1.Controls.Add(this.txtMaKH);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(857, 49);
            this.panel1.TabIndex = 2;
            // 
            // cmdXoaNH
            // 
            this.cmdXoaNH.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cmdXoaNH.Location = new System.Drawing.Point(662, 20);
            this.cmdXoaNH.Name = "cmdXoaNH";
            this.cmdXoaNH.Size = new System.Drawing.Size(32, 22);
            this.cmdXoaNH.TabIndex = 24;
            this.cmdXoaNH.Text = "-";
            this.cmdXoaNH.UseVisualStyleBackColor = false;
            this.cmdXoaNH.Click += new System.EventHandler(this.cmdXoaNH_Click);
            // 
            // cmdChonNH
            // 
            this.cmdChonNH.BackColor = System.Drawing.SystemColors.Highlight;
            this.cmdChonNH.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdChonNH.Location = new System.Drawing.Point(630, 20);
            this.cmdChonNH.Name = "cmdChonNH";
            this.cmdChonNH.Size = new System.Drawing.Size(32, 22);
            this.cmdChonNH.TabIndex = 23;
            this.cmdChonNH.Text = "+";
            this.cmdChonNH.UseVisualStyleBackColor = false;
            this.cmdChonNH.Click += new System.EventHandler(this.cmdChonNH_Click);
            // 
            // cmdTimKiem
            // 
            this.cmdTimKiem.Location = new System.Drawing.Point(728, 19);
            this.cmdTimKiem.Name = "cmdTimKiem";
            this.cmdTimKiem.Size = new System.Drawing.Size(75, 23);
            this.cmdTimKiem.TabIndex = 2;
            this.cmdTimKiem.Text = "Tìm kiếm";
            this.cmdTimKiem.UseVisualStyleBackColor = true;
            this.cmdTimKiem.Click += new System.EventHandler(this.cmdTimKiem_Click);
            // 
            // txtDenNgay
            // 
            this.txtDenNgay.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtDenNgay.Location = new System.Drawing.Point(222, 21);
            this.txtDenNgay.Name = "txtDenNgay";
            this.txtDenNgay.Size = new System.Drawing.Size(89, 20);
            this.txtDenNgay.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(219, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 13);
            this.label2.TabIndex = 21;
            this.label2.Text = "Đến ngày:";
            // 
            // txtTuNgay
            // 
            this.txtTuNgay.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtTuNgay.Location = new System.Drawing.Point(127, 21);
            this.txtTuNgay.Name = "txtTuNgay";
            this.txtTuNgay.Size = new System.Drawing.Size(89, 20);
            this.txtTuNgay.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(124, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 13);
            this.label1.TabIndex = 22;
            this.label1.Text = "Từ ngày:";
            // 
            // txtTenKH
            // 
            this.txtTenKH.Location = new System.Drawing.Point(419, 21);
            this.txtTenKH.Name = "txtTenKH";
            this.txtTenKH.ReadOnly = true;
            this.txtTenKH.Size = new System.Drawing.Size(211, 20);
            this.txtTenKH.TabIndex = 19;
            // 
            // txtMaKH
            // 
            this.txtMaKH.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtMaKH.Location = new System.Drawing.Point(320, 21);
            this.txtMaKH.Name = "txtMaKH";
            this.txtMaKH.ReadOnly = true;
            this.txtMaKH.Size = new System.Drawing.Size(98, 20);
            this.txtMaKH.TabIndex = 20;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(317, 5);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 13);
            this.label3.TabIndex = 18;
            this.label3.Text = "Nhân viên:";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 415);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(857, 41);
            this.panel2.TabIndex = 4;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.cmdUnSelect);
            this.panel4.Controls.Add(this.cmdSelectAll);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(239, 41);
            this.panel4.TabIndex = 16;
            // 
            // cmdUnSelect
            // 
            this.cmdUnSelect.Location = new System.Drawing.Point(117, 6);
            this.cmdUnSelect.Name = "cmdUnSelect";
            this.cmdUnSelect.Size = new System.Drawing.Size(93, 29);
            this.cmdUnSelect.TabIndex = 2;
            this.cmdUnSelect.Text = "Bỏ chọn";
            this.cmdUnSelect.UseVisualStyleBackColor = true;
            this.cmdUnSelect.Click += new System.EventHandler(this.cmdUnSelect_Click);
            // 
            // cmdSelectAll
            // 
            this.cmdSelectAll.Location = new System.Drawing.Point(13, 6);
            this.cmdSelectAll.Name = "cmdSelectAll";
            this.cmdSelectAll.Size = new System.Drawing.Size(93, 29);
            this.cmdSelectAll.TabIndex = 1;
            this.cmdSelectAll.Text = "Chọn tất cả";
            this.cmdSelectAll.UseVisualStyleBackColor = true;
            this.cmdSelectAll.Click += new System.EventHandler(this.cmdSelectAll_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.cmdChon);
            this.panel3.Controls.Add(this.txtTongThucLinhDaChon);
            this.panel3.Controls.Add(this.label6);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Location = new System.Drawing.Point(318, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(539, 41);
            this.panel3.TabIndex = 14;
            // 
            // cmdChon
            // 
            this.cmdChon.Location = new System.Drawing.Point(438, 6);
            this.cmdChon.Name = "cmdChon";
            this.cmdChon.Size = new System.Drawing.Size(93, 29);
            this.cmdChon.TabIndex = 0;
            this.cmdChon.Text = "Đồng ý Chọn";
            this.cmdChon.UseVisualStyleBackColor = true;
            this.cmdChon.Click += new System.EventHandler(this.cmdChon_Click);
            // 
            // txtTongThucLinhDaChon
            // 
            this.txtTongThucLinhDaChon.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtTongThucLinhDaChon.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTongThucLinhDaChon.CustomFormat = "###,###,##0";
            this.txtTongThucLinhDaChon.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtTongThucLinhDaChon.Location = new System.Drawing.Point(132, 12);
            this.txtTongThucLinhDaChon.Name = "txtTongThucLinhDaChon";
            this.txtTongThucLinhDaChon.ReadOnly = true;
            this.txtTongThucLinhDaChon.Size = new System.Drawing.Size(155, 18);
            this.txtTongThucLinhDaChon.TabIndex = 9;
            this.txtTongThucLinhDaChon.Tag = null;
            this.txtTongThucLinhDaChon.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTongThucLinhDaChon.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 14);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(121, 13);
            this.label6.TabIndex = 10;
            this.label6.Text = "Tổng thực lĩnh đã chọn";
            // 
            // WList
            // 
            this.WList.AllowFiltering = true;
            this.WList.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
            this.WList.ColumnInfo = "2,0,0,35,0,95,Columns:";
            this.WList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WList.ExtendLastCol = true;
            this.WList.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Solid;
            this.WList.Location = new System.Drawing.Point(0, 49);
            this.WList.Name = "WList";
            this.WList.Rows.DefaultSize = 19;
            this.WList.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
            this.WList.Size = new System.Drawing.Size(857, 366);
            this.WList.StyleInfo = resources.GetString("WList.StyleInfo");
            this.WList.TabIndex = 11;
            this.WList.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.WList_BeforeEdit);
            this.WList.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.WList_AfterEdit);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(4, 5);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(90, 13);
            this.label10.TabIndex = 44;
            this.label10.Text = "Dữ liệu chi nhánh";
            // 
            // cboChiNhanh
            // 
            this.cboChiNhanh.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboChiNhanh.FormattingEnabled = true;
            this.cboChiNhanh.Location = new System.Drawing.Point(7, 20);
            this.cboChiNhanh.Name = "cboChiNhanh";
            this.cboChiNhanh.Size = new System.Drawing.Size(112, 21);
            this.cboChiNhanh.TabIndex = 43;
            // 
            // Frm_ChonBangLuongChiTietChuaChiLuong
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(857, 456);
            this.Controls.Add(this.WList);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "Frm_ChonBangLuongChiTietChuaChiLuong";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CHỌN BẢNG LƯƠNG CHI TIẾT CHƯA CHI LƯƠNG";
            this.Load += new System.EventHandler(this.Frm_ChonBangLuongChiTietChuaChiLuong_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongThucLinhDaChon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button cmdTimKiem;
        private System.Windows.Forms.DateTimePicker txtDenNgay;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker txtTuNgay;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtTenKH;
        private System.Windows.Forms.TextBox txtMaKH;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Button cmdUnSelect;
        private System.Windows.Forms.Button cmdSelectAll;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button cmdChon;
        private C1.Win.C1Input.C1NumericEdit txtTongThucLinhDaChon;
        private System.Windows.Forms.Label label6;
        private C1.Win.C1FlexGrid.C1FlexGrid WList;
        private System.Windows.Forms.Button cmdXoaNH;
        private System.Windows.Forms.Button cmdChonNH;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cboChiNhanh;
    }
}
