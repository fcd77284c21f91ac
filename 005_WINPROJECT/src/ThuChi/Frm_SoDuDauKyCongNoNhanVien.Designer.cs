namespace WIN_PROJECT.ThuChi
{
    partial class Frm_SoDuDauKyCongNoNhanVien
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_SoDuDauKyCongNoNhanVien));
            this.WList = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.txtTuNam = new System.Windows.Forms.NumericUpDown();
            this.txtTuThang = new System.Windows.Forms.NumericUpDown();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label14 = new System.Windows.Forms.Label();
            this.txtTongSoTien = new C1.Win.C1Input.C1NumericEdit();
            this.cmdAddRow = new System.Windows.Forms.Button();
            this.cmdDelRow = new System.Windows.Forms.Button();
            this.toolStripMenu = new System.Windows.Forms.ToolStrip();
            this.cmdEdit = new System.Windows.Forms.ToolStripButton();
            this.sepEdit = new System.Windows.Forms.ToolStripSeparator();
            this.cmdSave = new System.Windows.Forms.ToolStripButton();
            this.sepSave = new System.Windows.Forms.ToolStripSeparator();
            this.cmdUnSave = new System.Windows.Forms.ToolStripButton();
            this.sepUnSave = new System.Windows.Forms.ToolStripSeparator();
            this.cmdRefresh = new System.Windows.Forms.ToolStripButton();
            this.cmdQuit = new System.Windows.Forms.ToolStripButton();
            this.cboLoaiTaiKhoan = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.cboChiNhanh = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.WList)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTuNam)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTuThang)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongSoTien)).BeginInit();
            this.toolStripMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // WList
            // 
            this.WList.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.WList.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
            this.WList.ColumnInfo = "2,0,0,35,0,95,Columns:";
            this.WList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WList.ExtendLastCol = true;
            this.WList.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Solid;
            this.WList.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcross;
            this.WList.Location = new System.Drawing.Point(0, 62);
            this.WList.Name = "WList";
            this.WList.Rows.DefaultSize = 19;
            this.WList.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.WList.Size = new System.Drawing.Size(815, 355);
            this.WList.StyleInfo = resources.GetString("WList.StyleInfo");
            this.WList.TabIndex = 28;
            this.WList.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.WList_AfterEdit);
            this.WList.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.WList_CellButtonClick);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label10);
            this.panel3.Controls.Add(this.cboChiNhanh);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Controls.Add(this.txtTuNam);
            this.panel3.Controls.Add(this.txtTuThang);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 25);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(815, 37);
            this.panel3.TabIndex = 25;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(170, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Năm tháng";
            // 
            // txtTuNam
            // 
            this.txtTuNam.Enabled = false;
            this.txtTuNam.Location = new System.Drawing.Point(298, 11);
            this.txtTuNam.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.txtTuNam.Minimum = new decimal(new int[] { 2000, 0, 0, 0 });
            this.txtTuNam.Name = "txtTuNam";
            this.txtTuNam.ReadOnly = true;
            this.txtTuNam.Size = new System.Drawing.Size(68, 20);
            this.txtTuNam.TabIndex = 3;
            this.txtTuNam.Value = new decimal(new int[] { 2018, 0, 0, 0 });
            // 
            // txtTuThang
            // 
            this.txtTuThang.Enabled = false;
            this.txtTuThang.Location = new System.Drawing.Point(241, 11);
            this.txtTuThang.Maximum = new decimal(new int[] { 12, 0, 0, 0 });
            this.txtTuThang.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.txtTuThang.Name = "txtTuThang";
            this.txtTuThang.ReadOnly = true;
            this.txtTuThang.Size = new System.Drawing.Size(55, 20);
            this.txtTuThang.TabIndex = 2;
            this.txtTuThang.Value = new decimal(new int[] { 3, 0, 0, 0 });
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(239, 243, 247);
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Controls.Add(this.cmdAddRow);
            this.panel2.Controls.Add(this.cmdDelRow);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 417);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(815, 35);
            this.panel2.TabIndex = 24;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label14);
            this.panel1.Controls.Add(this.txtTongSoTien);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(526, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(289, 35);
            this.panel1.TabIndex = 13;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(9, 10);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(66, 13);
            this.label14.TabIndex = 14;
            this.label14.Text = "Tổng số tiền";
            // 
            // txtTongSoTien
            // 
            this.txtTongSoTien.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.txtTongSoTien.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTongSoTien.CustomFormat = "###,###,###,##0";
            this.txtTongSoTien.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtTongSoTien.Location = new System.Drawing.Point(124, 8);
            this.txtTongSoTien.Name = "txtTongSoTien";
            this.txtTongSoTien.ReadOnly = true;
            this.txtTongSoTien.Size = new System.Drawing.Size(155, 18);
            this.txtTongSoTien.TabIndex = 13;
            this.txtTongSoTien.Tag = null;
            this.txtTongSoTien.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTongSoTien.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // cmdAddRow
            // 
            this.cmdAddRow.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdAddRow.Image = ((System.Drawing.Image)(resources.GetObject("cmdAddRow.Image")));
            this.cmdAddRow.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdAddRow.Location = new System.Drawing.Point(4, 5);
            this.cmdAddRow.Name = "cmdAddRow";
            this.cmdAddRow.Size = new System.Drawing.Size(107, 24);
            this.cmdAddRow.TabIndex = 0;
            this.cmdAddRow.Text = "&1. Thêm hàng";
            this.cmdAddRow.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdAddRow.UseVisualStyleBackColor = true;
            this.cmdAddRow.Click += new System.EventHandler(this.cmdAddRow_Click);
            // 
            // cmdDelRow
            // 
            this.cmdDelRow.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdDelRow.Image = ((System.Drawing.Image)(resources.GetObject("cmdDelRow.Image")));
            this.cmdDelRow.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdDelRow.Location = new System.Drawing.Point(118, 5);
            this.cmdDelRow.Name = "cmdDelRow";
            this.cmdDelRow.Size = new System.Drawing.Size(107, 25);
            this.cmdDelRow.TabIndex = 1;
            this.cmdDelRow.Text = "&2. Xóa hàng";
            this.cmdDelRow.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdDelRow.UseVisualStyleBackColor = true;
            this.cmdDelRow.Click += new System.EventHandler(this.cmdDelRow_Click);
            // 
            // toolStripMenu
            // 
            this.toolStripMenu.BackColor = System.Drawing.Color.Gainsboro;
            this.toolStripMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdEdit,
            this.sepEdit,
            this.cmdSave,
            this.sepSave,
            this.cmdUnSave,
            this.sepUnSave,
            this.cmdRefresh,
            this.cmdQuit});
            this.toolStripMenu.Location = new System.Drawing.Point(0, 0);
            this.toolStripMenu.Name = "toolStripMenu";
            this.toolStripMenu.Size = new System.Drawing.Size(815, 25);
            this.toolStripMenu.TabIndex = 22;
            this.toolStripMenu.Text = "toolStrip1";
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
            // sepEdit
            // 
            this.sepEdit.Name = "sepEdit";
            this.sepEdit.Size = new System.Drawing.Size(6, 25);
            // 
            // cmdSave
            // 
            this.cmdSave.Image = ((System.Drawing.Image)(resources.GetObject("cmdSave.Image")));
            this.cmdSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(93, 22);
            this.cmdSave.Text = "Lưu thay đổi";
            this.cmdSave.ToolTipText = "[Ctrl + S] - Lưu thay đổi";
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // sepSave
            // 
            this.sepSave.Name = "sepSave";
            this.sepSave.Size = new System.Drawing.Size(6, 25);
            // 
            // cmdUnSave
            // 
            this.cmdUnSave.Image = ((System.Drawing.Image)(resources.GetObject("cmdUnSave.Image")));
            this.cmdUnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdUnSave.Name = "cmdUnSave";
            this.cmdUnSave.Size = new System.Drawing.Size(82, 22);
            this.cmdUnSave.Text = "Không lưu";
            this.cmdUnSave.Click += new System.EventHandler(this.cmdUnSave_Click);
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
            // cboLoaiTaiKhoan
            // 
            this.cboLoaiTaiKhoan.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLoaiTaiKhoan.FormattingEnabled = true;
            this.cboLoaiTaiKhoan.Items.AddRange(new object[] {
            "Tiền mặt",
            "Tiền gửi ngân hàng"});
            this.cboLoaiTaiKhoan.Location = new System.Drawing.Point(302, 134);
            this.cboLoaiTaiKhoan.Name = "cboLoaiTaiKhoan";
            this.cboLoaiTaiKhoan.Size = new System.Drawing.Size(121, 21);
            this.cboLoaiTaiKhoan.TabIndex = 27;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(8, 13);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(25, 13);
            this.label10.TabIndex = 50;
            this.label10.Text = "CN:";
            // 
            // cboChiNhanh
            // 
            this.cboChiNhanh.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboChiNhanh.FormattingEnabled = true;
            this.cboChiNhanh.Location = new System.Drawing.Point(39, 10);
            this.cboChiNhanh.Name = "cboChiNhanh";
            this.cboChiNhanh.Size = new System.Drawing.Size(112, 21);
            this.cboChiNhanh.TabIndex = 49;
            // 
            // Frm_SoDuDauKyCongNoNhanVien
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(815, 452);
            this.Controls.Add(this.WList);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.toolStripMenu);
            this.Controls.Add(this.cboLoaiTaiKhoan);
            this.Name = "Frm_SoDuDauKyCongNoNhanVien";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SỐ DƯ ĐẦU KỲ NỢ LƯƠNG NHÂN VIÊN";
            this.Load += new System.EventHandler(this.Frm_SoDuDauKyCongNoNhanVien_Load);
            ((System.ComponentModel.ISupportInitialize)(this.WList)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTuNam)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTuThang)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongSoTien)).EndInit();
            this.toolStripMenu.ResumeLayout(false);
            this.toolStripMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip toolStripMenu;
        private System.Windows.Forms.ToolStripButton cmdEdit;
        private System.Windows.Forms.ToolStripSeparator sepEdit;
        private System.Windows.Forms.ToolStripButton cmdSave;
        private System.Windows.Forms.ToolStripSeparator sepSave;
        private System.Windows.Forms.ToolStripButton cmdUnSave;
        private System.Windows.Forms.ToolStripSeparator sepUnSave;
        private System.Windows.Forms.ToolStripButton cmdRefresh;
        private System.Windows.Forms.ToolStripButton cmdQuit;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label14;
        private C1.Win.C1Input.C1NumericEdit txtTongSoTien;
        internal System.Windows.Forms.Button cmdAddRow;
        internal System.Windows.Forms.Button cmdDelRow;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown txtTuNam;
        private System.Windows.Forms.NumericUpDown txtTuThang;
        private System.Windows.Forms.ComboBox cboLoaiTaiKhoan;
        private C1.Win.C1FlexGrid.C1FlexGrid WList;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cboChiNhanh;
    }
}
