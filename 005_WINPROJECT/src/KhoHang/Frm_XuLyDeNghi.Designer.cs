namespace WIN_PROJECT.KhoHang
{
    partial class Frm_XuLyDeNghi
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_XuLyDeNghi));
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuOpenLSX = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuPath = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCapNhatXuLy = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.cmdHoanTatSelected = new System.Windows.Forms.ToolStripMenuItem();
            this.WList = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chkIsKHSX = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cboChiNhanh = new System.Windows.Forms.ComboBox();
            this.txtDenNgay = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.txtTuNgay = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.radDaHoanTat = new System.Windows.Forms.RadioButton();
            this.radChuaHoanTat = new System.Windows.Forms.RadioButton();
            this.button1 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.cboLoaiMayIn = new System.Windows.Forms.ComboBox();
            this.chkCheckAll = new System.Windows.Forms.CheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panelKH = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.treeKH = new System.Windows.Forms.TreeView();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WList)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelKH.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuOpenLSX,
            this.toolStripSeparator1,
            this.mnuPath,
            this.mnuCapNhatXuLy,
            this.toolStripMenuItem1,
            this.cmdHoanTatSelected});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(236, 104);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // mnuOpenLSX
            // 
            this.mnuOpenLSX.Name = "mnuOpenLSX";
            this.mnuOpenLSX.Size = new System.Drawing.Size(235, 22);
            this.mnuOpenLSX.Text = "Thông tin Lệnh Sản Xuất";
            this.mnuOpenLSX.Click += new System.EventHandler(this.mnuOpenLSX_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(232, 6);
            // 
            // mnuPath
            // 
            this.mnuPath.Name = "mnuPath";
            this.mnuPath.Size = new System.Drawing.Size(235, 22);
            this.mnuPath.Text = "Mở thư mục lưu file";
            this.mnuPath.Click += new System.EventHandler(this.mnuPath_Click);
            // 
            // mnuCapNhatXuLy
            // 
            this.mnuCapNhatXuLy.Name = "mnuCapNhatXuLy";
            this.mnuCapNhatXuLy.Size = new System.Drawing.Size(235, 22);
            this.mnuCapNhatXuLy.Text = "Hoàn tất";
            this.mnuCapNhatXuLy.Click += new System.EventHandler(this.mnuCapNhatXuLy_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(232, 6);
            // 
            // cmdHoanTatSelected
            // 
            this.cmdHoanTatSelected.Name = "cmdHoanTatSelected";
            this.cmdHoanTatSelected.Size = new System.Drawing.Size(235, 22);
            this.cmdHoanTatSelected.Text = "Hoàn tất những dòng đã chọn";
            this.cmdHoanTatSelected.Click += new System.EventHandler(this.cmdHoanTatSelected_Click);
            // 
            // WList
            // 
            this.WList.AllowFiltering = true;
            this.WList.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
            this.WList.ColumnInfo = "2,0,0,35,0,95,Columns:";
            this.WList.ContextMenuStrip = this.contextMenuStrip1;
            this.WList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WList.ExtendLastCol = true;
            this.WList.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Solid;
            this.WList.Location = new System.Drawing.Point(0, 0);
            this.WList.Name = "WList";
            this.WList.Rows.DefaultSize = 19;
            this.WList.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.WList.Size = new System.Drawing.Size(542, 559);
            this.WList.StyleInfo = resources.GetString("WList.StyleInfo");
            this.WList.TabIndex = 26;
            this.WList.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.WList_BeforeEdit);
            this.WList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.WList_MouseDoubleClick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.chkIsKHSX);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.cboChiNhanh);
            this.panel1.Controls.Add(this.txtDenNgay);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.txtTuNgay);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.radDaHoanTat);
            this.panel1.Controls.Add(this.radChuaHoanTat);
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.cboLoaiMayIn);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(257, 559);
            this.panel1.TabIndex = 0;
            // 
            // chkIsKHSX
            // 
            this.chkIsKHSX.AutoSize = true;
            this.chkIsKHSX.Location = new System.Drawing.Point(68, 166);
            this.chkIsKHSX.Name = "chkIsKHSX";
            this.chkIsKHSX.Size = new System.Drawing.Size(180, 17);
            this.chkIsKHSX.TabIndex = 39;
            this.chkIsKHSX.Text = "Lọc theo khách hàng sản xuất ?";
            this.chkIsKHSX.UseVisualStyleBackColor = true;
            this.chkIsKHSX.CheckedChanged += new System.EventHandler(this.chkIsKHSX_CheckedChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(7, 10);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(22, 13);
            this.label6.TabIndex = 38;
            this.label6.Text = "CN";
            // 
            // cboChiNhanh
            // 
            this.cboChiNhanh.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboChiNhanh.FormattingEnabled = true;
            this.cboChiNhanh.Location = new System.Drawing.Point(68, 8);
            this.cboChiNhanh.Name = "cboChiNhanh";
            this.cboChiNhanh.Size = new System.Drawing.Size(181, 21);
            this.cboChiNhanh.TabIndex = 37;
            this.cboChiNhanh.SelectedIndexChanged += new System.EventHandler(this.cboChiNhanh_SelectedIndexChanged);
            // 
            // txtDenNgay
            // 
            this.txtDenNgay.Enabled = false;
            this.txtDenNgay.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtDenNgay.Location = new System.Drawing.Point(164, 101);
            this.txtDenNgay.Name = "txtDenNgay";
            this.txtDenNgay.Size = new System.Drawing.Size(85, 20);
            this.txtDenNgay.TabIndex = 11;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(164, 85);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "Đến ngày:";
            // 
            // txtTuNgay
            // 
            this.txtTuNgay.Enabled = false;
            this.txtTuNgay.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtTuNgay.Location = new System.Drawing.Point(69, 101);
            this.txtTuNgay.Name = "txtTuNgay";
            this.txtTuNgay.Size = new System.Drawing.Size(89, 20);
            this.txtTuNgay.TabIndex = 12;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(69, 85);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(49, 13);
            this.label3.TabIndex = 10;
            this.label3.Text = "Từ ngày:";
            // 
            // radDaHoanTat
            // 
            this.radDaHoanTat.AutoSize = true;
            this.radDaHoanTat.Location = new System.Drawing.Point(168, 61);
            this.radDaHoanTat.Name = "radDaHoanTat";
            this.radDaHoanTat.Size = new System.Drawing.Size(81, 17);
            this.radDaHoanTat.TabIndex = 8;
            this.radDaHoanTat.Text = "Đã hoàn tất";
            this.radDaHoanTat.UseVisualStyleBackColor = true;
            this.radDaHoanTat.CheckedChanged += new System.EventHandler(this.radDaHoanTat_CheckedChanged);
            // 
            // radChuaHoanTat
            // 
            this.radChuaHoanTat.AutoSize = true;
            this.radChuaHoanTat.Checked = true;
            this.radChuaHoanTat.Location = new System.Drawing.Point(70, 61);
            this.radChuaHoanTat.Name = "radChuaHoanTat";
            this.radChuaHoanTat.Size = new System.Drawing.Size(92, 17);
            this.radChuaHoanTat.TabIndex = 7;
            this.radChuaHoanTat.TabStop = true;
            this.radChuaHoanTat.Text = "Chưa hoàn tất";
            this.radChuaHoanTat.UseVisualStyleBackColor = true;
            this.radChuaHoanTat.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(68, 127);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(181, 23);
            this.button1.TabIndex = 6;
            this.button1.Text = "Refresh";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 37);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Máy in xử lý";
            // 
            // cboLoaiMayIn
            // 
            this.cboLoaiMayIn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLoaiMayIn.FormattingEnabled = true;
            this.cboLoaiMayIn.Location = new System.Drawing.Point(68, 34);
            this.cboLoaiMayIn.Name = "cboLoaiMayIn";
            this.cboLoaiMayIn.Size = new System.Drawing.Size(181, 21);
            this.cboLoaiMayIn.TabIndex = 4;
            this.cboLoaiMayIn.SelectedIndexChanged += new System.EventHandler(this.cboLoaiMayIn_SelectedIndexChanged);
            // 
            // chkCheckAll
            // 
            this.chkCheckAll.AutoSize = true;
            this.chkCheckAll.Location = new System.Drawing.Point(6, 3);
            this.chkCheckAll.Name = "chkCheckAll";
            this.chkCheckAll.Size = new System.Drawing.Size(15, 14);
            this.chkCheckAll.TabIndex = 29;
            this.chkCheckAll.UseVisualStyleBackColor = true;
            this.chkCheckAll.CheckedChanged += new System.EventHandler(this.chkCheckAll_CheckedChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.chkCheckAll);
            this.panel2.Controls.Add(this.WList);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(507, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(542, 559);
            this.panel2.TabIndex = 27;
            // 
            // panelKH
            // 
            this.panelKH.Controls.Add(this.groupBox1);
            this.panelKH.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelKH.Location = new System.Drawing.Point(257, 0);
            this.panelKH.Name = "panelKH";
            this.panelKH.Padding = new System.Windows.Forms.Padding(5);
            this.panelKH.Size = new System.Drawing.Size(250, 559);
            this.panelKH.TabIndex = 28;
            this.panelKH.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.treeKH);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(5, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(240, 549);
            this.groupBox1.TabIndex = 37;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Khách hàng";
            // 
            // treeKH
            // 
            this.treeKH.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeKH.Location = new System.Drawing.Point(3, 16);
            this.treeKH.Name = "treeKH";
            this.treeKH.Size = new System.Drawing.Size(234, 530);
            this.treeKH.TabIndex = 0;
            this.treeKH.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeKH_AfterSelect);
            // 
            // Frm_XuLyDeNghi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1049, 559);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panelKH);
            this.Controls.Add(this.panel1);
            this.Name = "Frm_XuLyDeNghi";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "XỬ LÝ PHIẾU ĐỀ NGHỊ";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Frm_XuLyDeNghi_Load);
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.WList)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panelKH.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cboLoaiMayIn;
        private C1.Win.C1FlexGrid.C1FlexGrid WList;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnuCapNhatXuLy;
        private System.Windows.Forms.RadioButton radDaHoanTat;
        private System.Windows.Forms.RadioButton radChuaHoanTat;
        private System.Windows.Forms.DateTimePicker txtDenNgay;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker txtTuNgay;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ToolStripMenuItem mnuPath;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cboChiNhanh;
        private System.Windows.Forms.CheckBox chkCheckAll;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem cmdHoanTatSelected;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panelKH;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TreeView treeKH;
        private System.Windows.Forms.CheckBox chkIsKHSX;
        private System.Windows.Forms.ToolStripMenuItem mnuOpenLSX;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    }
}
