namespace WIN_PROJECT.QuanLyLuong
{
    partial class Frm_BangLuongList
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_BangLuongList));
            this.WList = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.txtTongDaChiLuong = new C1.Win.C1Input.C1NumericEdit();
            this.txtTongThucLinh = new C1.Win.C1Input.C1NumericEdit();
            this.txtTongTamUng = new C1.Win.C1Input.C1NumericEdit();
            this.txtTongThuNhap = new C1.Win.C1Input.C1NumericEdit();
            this.panel3 = new System.Windows.Forms.Panel();
            this.cmdXoaNV = new System.Windows.Forms.Button();
            this.cmdChonNV = new System.Windows.Forms.Button();
            this.txtTenNV = new System.Windows.Forms.TextBox();
            this.txtMaNV = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cboKieuHienThi = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cboChiNhanh = new System.Windows.Forms.ComboBox();
            this.txtDenNgay = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.txtTuNgay = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.toolStripMenu = new System.Windows.Forms.ToolStrip();
            this.cmdAdd = new System.Windows.Forms.ToolStripButton();
            this.sepAdd = new System.Windows.Forms.ToolStripSeparator();
            this.cmdEdit = new System.Windows.Forms.ToolStripButton();
            this.sepUnSave = new System.Windows.Forms.ToolStripSeparator();
            this.cmdRefresh = new System.Windows.Forms.ToolStripButton();
            this.sepRefresh = new System.Windows.Forms.ToolStripSeparator();
            this.cmdPrint = new System.Windows.Forms.ToolStripButton();
            this.cmdQuit = new System.Windows.Forms.ToolStripButton();
            this.sepPrint = new System.Windows.Forms.ToolStripSeparator();
            this.cmdExportExcel = new System.Windows.Forms.ToolStripButton();
            this.sepExportExcel = new System.Windows.Forms.ToolStripSeparator();
            ((System.ComponentModel.ISupportInitialize)(this.WList)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongDaChiLuong)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongThucLinh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongTamUng)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongThuNhap)).BeginInit();
            this.panel3.SuspendLayout();
            this.toolStripMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // WList
            // 
            this.WList.AllowEditing = false;
            this.WList.AllowFiltering = true;
            this.WList.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
            this.WList.ColumnInfo = "2,0,0,35,0,95,Columns:";
            this.WList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WList.ExtendLastCol = true;
            this.WList.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Solid;
            this.WList.Location = new System.Drawing.Point(0, 71);
            this.WList.Name = "WList";
            this.WList.Rows.DefaultSize = 19;
            this.WList.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.WList.Size = new System.Drawing.Size(936, 398);
            this.WList.StyleInfo = resources.GetString("WList.StyleInfo");
            this.WList.TabIndex = 27;
            this.WList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.WList_MouseDoubleClick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 469);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(936, 101);
            this.panel1.TabIndex = 18;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.label14);
            this.panel2.Controls.Add(this.txtTongDaChiLuong);
            this.panel2.Controls.Add(this.txtTongThucLinh);
            this.panel2.Controls.Add(this.txtTongTamUng);
            this.panel2.Controls.Add(this.txtTongThuNhap);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(645, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(291, 101);
            this.panel2.TabIndex = 14;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(9, 73);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 13);
            this.label5.TabIndex = 14;
            this.label5.Text = "Tổng đã chi";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(9, 52);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(78, 13);
            this.label3.TabIndex = 14;
            this.label3.Text = "Tổng thực lĩnh";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(73, 13);
            this.label1.TabIndex = 14;
            this.label1.Text = "Tổng tạm ứng";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(9, 10);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(77, 13);
            this.label14.TabIndex = 14;
            this.label14.Text = "Tổng thu nhập";
            // 
            // txtTongDaChiLuong
            // 
            this.txtTongDaChiLuong.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtTongDaChiLuong.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTongDaChiLuong.CustomFormat = "###,###,###,##0";
            this.txtTongDaChiLuong.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtTongDaChiLuong.Location = new System.Drawing.Point(124, 71);
            this.txtTongDaChiLuong.Name = "txtTongDaChiLuong";
            this.txtTongDaChiLuong.ReadOnly = true;
            this.txtTongDaChiLuong.Size = new System.Drawing.Size(155, 18);
            this.txtTongDaChiLuong.TabIndex = 13;
            this.txtTongDaChiLuong.Tag = null;
            this.txtTongDaChiLuong.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTongDaChiLuong.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // txtTongThucLinh
            // 
            this.txtTongThucLinh.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtTongThucLinh.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTongThucLinh.CustomFormat = "###,###,###,##0";
            this.txtTongThucLinh.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtTongThucLinh.Location = new System.Drawing.Point(124, 50);
            this.txtTongThucLinh.Name = "txtTongThucLinh";
            this.txtTongThucLinh.ReadOnly = true;
            this.txtTongThucLinh.Size = new System.Drawing.Size(155, 18);
            this.txtTongThucLinh.TabIndex = 13;
            this.txtTongThucLinh.Tag = null;
            this.txtTongThucLinh.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTongThucLinh.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // txtTongTamUng
            // 
            this.txtTongTamUng.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtTongTamUng.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTongTamUng.CustomFormat = "###,###,###,##0";
            this.txtTongTamUng.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtTongTamUng.Location = new System.Drawing.Point(124, 29);
            this.txtTongTamUng.Name = "txtTongTamUng";
            this.txtTongTamUng.ReadOnly = true;
            this.txtTongTamUng.Size = new System.Drawing.Size(155, 18);
            this.txtTongTamUng.TabIndex = 13;
            this.txtTongTamUng.Tag = null;
            this.txtTongTamUng.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTongTamUng.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // txtTongThuNhap
            // 
            this.txtTongThuNhap.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtTongThuNhap.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTongThuNhap.CustomFormat = "###,###,###,##0";
            this.txtTongThuNhap.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtTongThuNhap.Location = new System.Drawing.Point(124, 8);
            this.txtTongThuNhap.Name = "txtTongThuNhap";
            this.txtTongThuNhap.ReadOnly = true;
            this.txtTongThuNhap.Size = new System.Drawing.Size(155, 18);
            this.txtTongThuNhap.TabIndex = 13;
            this.txtTongThuNhap.Tag = null;
            this.txtTongThuNhap.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTongThuNhap.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(243)))), ((int)(((byte)(247)))));
            this.panel3.Controls.Add(this.cmdXoaNV);
            this.panel3.Controls.Add(this.cmdChonNV);
            this.panel3.Controls.Add(this.txtTenNV);
            this.panel3.Controls.Add(this.txtMaNV);
            this.panel3.Controls.Add(this.label8);
            this.panel3.Controls.Add(this.cboKieuHienThi);
            this.panel3.Controls.Add(this.label7);
            this.panel3.Controls.Add(this.label6);
            this.panel3.Controls.Add(this.cboChiNhanh);
            this.panel3.Controls.Add(this.txtDenNgay);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Controls.Add(this.txtTuNgay);
            this.panel3.Controls.Add(this.label4);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 25);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(936, 46);
            this.panel3.TabIndex = 2;
            // 
            // cmdXoaNV
            // 
            this.cmdXoaNV.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cmdXoaNV.Location = new System.Drawing.Point(780, 21);
            this.cmdXoaNV.Name = "cmdXoaNV";
            this.cmdXoaNV.Size = new System.Drawing.Size(32, 22);
            this.cmdXoaNV.TabIndex = 51;
            this.cmdXoaNV.Text = "-";
            this.cmdXoaNV.UseVisualStyleBackColor = false;
            this.cmdXoaNV.Click += new System.EventHandler(this.cmdXoaNV_Click);
            // 
            // cmdChonNV
            // 
            this.cmdChonNV.BackColor = System.Drawing.SystemColors.Highlight;
            this.cmdChonNV.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdChonNV.Location = new System.Drawing.Point(748, 21);
            this.cmdChonNV.Name = "cmdChonNV";
            this.cmdChonNV.Size = new System.Drawing.Size(32, 22);
            this.cmdChonNV.TabIndex = 50;
            this.cmdChonNV.Text = "+";
            this.cmdChonNV.UseVisualStyleBackColor = false;
            this.cmdChonNV.Click += new System.EventHandler(this.cmdChonNV_Click);
            // 
            // txtTenNV
            // 
            this.txtTenNV.Location = new System.Drawing.Point(536, 22);
            this.txtTenNV.Name = "txtTenNV";
            this.txtTenNV.ReadOnly = true;
            this.txtTenNV.Size = new System.Drawing.Size(211, 20);
            this.txtTenNV.TabIndex = 53;
            // 
            // txtMaNV
            // 
            this.txtMaNV.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtMaNV.Location = new System.Drawing.Point(463, 22);
            this.txtMaNV.Name = "txtMaNV";
            this.txtMaNV.ReadOnly = true;
            this.txtMaNV.Size = new System.Drawing.Size(71, 20);
            this.txtMaNV.TabIndex = 49;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(460, 6);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(59, 13);
            this.label8.TabIndex = 52;
            this.label8.Text = "Nhân viên:";
            // 
            // cboKieuHienThi
            // 
            this.cboKieuHienThi.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboKieuHienThi.FormattingEnabled = true;
            this.cboKieuHienThi.Items.AddRange(new object[] {
            "Tổng hợp",
            "Chi tiết"});
            this.cboKieuHienThi.Location = new System.Drawing.Point(328, 22);
            this.cboKieuHienThi.Name = "cboKieuHienThi";
            this.cboKieuHienThi.Size = new System.Drawing.Size(129, 21);
            this.cboKieuHienThi.TabIndex = 47;
            this.cboKieuHienThi.SelectedIndexChanged += new System.EventHandler(this.cboKieuHienThi_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(325, 6);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(68, 13);
            this.label7.TabIndex = 48;
            this.label7.Text = "Kiểu hiển thị:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(9, 7);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(90, 13);
            this.label6.TabIndex = 46;
            this.label6.Text = "Dữ liệu chi nhánh";
            // 
            // cboChiNhanh
            // 
            this.cboChiNhanh.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboChiNhanh.FormattingEnabled = true;
            this.cboChiNhanh.Location = new System.Drawing.Point(12, 22);
            this.cboChiNhanh.Name = "cboChiNhanh";
            this.cboChiNhanh.Size = new System.Drawing.Size(112, 21);
            this.cboChiNhanh.TabIndex = 45;
            // 
            // txtDenNgay
            // 
            this.txtDenNgay.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtDenNgay.Location = new System.Drawing.Point(233, 23);
            this.txtDenNgay.Name = "txtDenNgay";
            this.txtDenNgay.Size = new System.Drawing.Size(89, 20);
            this.txtDenNgay.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(230, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Đến ngày:";
            // 
            // txtTuNgay
            // 
            this.txtTuNgay.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtTuNgay.Location = new System.Drawing.Point(138, 23);
            this.txtTuNgay.Name = "txtTuNgay";
            this.txtTuNgay.Size = new System.Drawing.Size(89, 20);
            this.txtTuNgay.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(135, 7);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(49, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "Từ ngày:";
            // 
            // toolStripMenu
            // 
            this.toolStripMenu.BackColor = System.Drawing.Color.Gainsboro;
            this.toolStripMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdAdd,
            this.sepAdd,
            this.cmdEdit,
            this.sepUnSave,
            this.cmdRefresh,
            this.sepRefresh,
            this.cmdPrint,
            this.cmdQuit,
            this.sepPrint,
            this.cmdExportExcel,
            this.sepExportExcel});
            this.toolStripMenu.Location = new System.Drawing.Point(0, 0);
            this.toolStripMenu.Name = "toolStripMenu";
            this.toolStripMenu.Size = new System.Drawing.Size(936, 25);
            this.toolStripMenu.TabIndex = 1;
            this.toolStripMenu.Text = "toolStrip1";
            // 
            // cmdAdd
            // 
            this.cmdAdd.Image = ((System.Drawing.Image)(resources.GetObject("cmdAdd.Image")));
            this.cmdAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdAdd.Name = "cmdAdd";
            this.cmdAdd.Size = new System.Drawing.Size(81, 22);
            this.cmdAdd.Text = "Thêm mới";
            this.cmdAdd.ToolTipText = "[Ctrl+N] - Thêm mới";
            this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
            // 
            // sepAdd
            // 
            this.sepAdd.Name = "sepAdd";
            this.sepAdd.Size = new System.Drawing.Size(6, 25);
            // 
            // cmdEdit
            // 
            this.cmdEdit.Image = ((System.Drawing.Image)(resources.GetObject("cmdEdit.Image")));
            this.cmdEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdEdit.Name = "cmdEdit";
            this.cmdEdit.Size = new System.Drawing.Size(46, 22);
            this.cmdEdit.Text = "Sửa";
            this.cmdEdit.ToolTipText = "[F2] - Sửa";
            this.cmdEdit.Click += new System.EventHandler(this.cmdEdit_Click);
            // 
            // sepUnSave
            // 
            this.sepUnSave.Name = "sepUnSave";
            this.sepUnSave.Size = new System.Drawing.Size(6, 25);
            // 
            // cmdRefresh
            // 
            this.cmdRefresh.Image = ((System.Drawing.Image)(resources.GetObject("cmdRefresh.Image")));
            this.cmdRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdRefresh.Name = "cmdRefresh";
            this.cmdRefresh.Size = new System.Drawing.Size(74, 22);
            this.cmdRefresh.Text = "Làm mới";
            this.cmdRefresh.ToolTipText = "[F5] - Làm mới";
            this.cmdRefresh.Click += new System.EventHandler(this.cmdRefresh_Click);
            // 
            // sepRefresh
            // 
            this.sepRefresh.Name = "sepRefresh";
            this.sepRefresh.Size = new System.Drawing.Size(6, 25);
            // 
            // cmdPrint
            // 
            this.cmdPrint.Image = ((System.Drawing.Image)(resources.GetObject("cmdPrint.Image")));
            this.cmdPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdPrint.Name = "cmdPrint";
            this.cmdPrint.Size = new System.Drawing.Size(37, 22);
            this.cmdPrint.Text = "In";
            this.cmdPrint.ToolTipText = "[F12] - In";
            this.cmdPrint.Visible = false;
            // 
            // cmdQuit
            // 
            this.cmdQuit.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.cmdQuit.Image = ((System.Drawing.Image)(resources.GetObject("cmdQuit.Image")));
            this.cmdQuit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdQuit.Name = "cmdQuit";
            this.cmdQuit.Size = new System.Drawing.Size(57, 22);
            this.cmdQuit.Text = "Thoát";
            this.cmdQuit.Click += new System.EventHandler(this.cmdQuit_Click);
            // 
            // sepPrint
            // 
            this.sepPrint.Name = "sepPrint";
            this.sepPrint.Size = new System.Drawing.Size(6, 25);
            this.sepPrint.Visible = false;
            // 
            // cmdExportExcel
            // 
            this.cmdExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("cmdExportExcel.Image")));
            this.cmdExportExcel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdExportExcel.Name = "cmdExportExcel";
            this.cmdExportExcel.Size = new System.Drawing.Size(81, 22);
            this.cmdExportExcel.Text = "Xuất Excel";
            this.cmdExportExcel.Click += new System.EventHandler(this.cmdExportExcel_Click);
            // 
            // sepExportExcel
            // 
            this.sepExportExcel.Name = "sepExportExcel";
            this.sepExportExcel.Size = new System.Drawing.Size(6, 25);
            this.sepExportExcel.Visible = false;
            // 
            // Frm_BangLuongList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(936, 570);
            this.Controls.Add(this.WList);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.toolStripMenu);
            this.Name = "Frm_BangLuongList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DANH SÁCH BẢNG LƯƠNG";
            this.Load += new System.EventHandler(this.Frm_BangLuongList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.WList)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongDaChiLuong)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongThucLinh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongTamUng)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongThuNhap)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.toolStripMenu.ResumeLayout(false);
            this.toolStripMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        private System.Windows.Forms.ToolStrip toolStripMenu;
        private System.Windows.Forms.ToolStripButton cmdAdd;
        private System.Windows.Forms.ToolStripSeparator sepAdd;
        private System.Windows.Forms.ToolStripButton cmdEdit;
        private System.Windows.Forms.ToolStripSeparator sepUnSave;
        private System.Windows.Forms.ToolStripButton cmdRefresh;
        private System.Windows.Forms.ToolStripSeparator sepRefresh;
        private System.Windows.Forms.ToolStripButton cmdPrint;
        private System.Windows.Forms.ToolStripButton cmdQuit;
        private System.Windows.Forms.ToolStripSeparator sepPrint;
        private System.Windows.Forms.ToolStripButton cmdExportExcel;
        private System.Windows.Forms.ToolStripSeparator sepExportExcel;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label14;
        private C1.Win.C1Input.C1NumericEdit txtTongThuNhap;
        private C1.Win.C1FlexGrid.C1FlexGrid WList;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private C1.Win.C1Input.C1NumericEdit txtTongThucLinh;
        private C1.Win.C1Input.C1NumericEdit txtTongTamUng;
        private System.Windows.Forms.DateTimePicker txtDenNgay;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker txtTuNgay;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private C1.Win.C1Input.C1NumericEdit txtTongDaChiLuong;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cboChiNhanh;
        private System.Windows.Forms.ComboBox cboKieuHienThi;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button cmdXoaNV;
        private System.Windows.Forms.Button cmdChonNV;
        private System.Windows.Forms.TextBox txtTenNV;
        private System.Windows.Forms.TextBox txtMaNV;
        private System.Windows.Forms.Label label8;
    }
}
