namespace WIN_PROJECT.BaoCao
{
    partial class Frm_BaoCaoCongNoNhaCungCap_ChiTiet
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_BaoCaoCongNoNhaCungCap_ChiTiet));
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuLapPhieuChi = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLapBaoNo = new System.Windows.Forms.ToolStripMenuItem();
            this.WList = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.cboChiNhanh = new System.Windows.Forms.ComboBox();
            this.cmdXoaKH = new System.Windows.Forms.Button();
            this.cmdChonKH = new System.Windows.Forms.Button();
            this.txtTenKH = new System.Windows.Forms.TextBox();
            this.txtMaKH = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtDenNgay = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.txtTuNgay = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.toolStripMenu = new System.Windows.Forms.ToolStrip();
            this.cmdRefresh = new System.Windows.Forms.ToolStripButton();
            this.sepRefresh = new System.Windows.Forms.ToolStripSeparator();
            this.cmdPrint = new System.Windows.Forms.ToolStripButton();
            this.cmdQuit = new System.Windows.Forms.ToolStripButton();
            this.sepPrint = new System.Windows.Forms.ToolStripSeparator();
            this.cmdExportExcel = new System.Windows.Forms.ToolStripButton();
            this.sepExportExcel = new System.Windows.Forms.ToolStripSeparator();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WList)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.toolStripMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuLapPhieuChi,
            this.mnuLapBaoNo});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(146, 48);
            // 
            // mnuLapPhieuChi
            // 
            this.mnuLapPhieuChi.Name = "mnuLapPhieuChi";
            this.mnuLapPhieuChi.Size = new System.Drawing.Size(145, 22);
            this.mnuLapPhieuChi.Text = "Lập phiếu chi";
            this.mnuLapPhieuChi.Click += new System.EventHandler(this.mnuLapPhieuChi_Click);
            // 
            // mnuLapBaoNo
            // 
            this.mnuLapBaoNo.Name = "mnuLapBaoNo";
            this.mnuLapBaoNo.Size = new System.Drawing.Size(145, 22);
            this.mnuLapBaoNo.Text = "Lập báo nợ";
            this.mnuLapBaoNo.Click += new System.EventHandler(this.mnuLapBaoNo_Click);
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
            this.WList.Location = new System.Drawing.Point(0, 71);
            this.WList.Name = "WList";
            this.WList.Rows.DefaultSize = 19;
            this.WList.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
            this.WList.Size = new System.Drawing.Size(884, 295);
            this.WList.StyleInfo = resources.GetString("WList.StyleInfo");
            this.WList.TabIndex = 26;
            this.WList.AfterSort += new C1.Win.C1FlexGrid.SortColEventHandler(this.WList_AfterSort);
            this.WList.AfterFilter += new System.EventHandler(this.WList_AfterFilter);
            this.WList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.WList_MouseDoubleClick);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 366);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(884, 27);
            this.panel2.TabIndex = 22;
            // 
            // panel4
            // 
            this.panel4.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel4.Location = new System.Drawing.Point(612, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(272, 27);
            this.panel4.TabIndex = 6;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(243)))), ((int)(((byte)(247)))));
            this.panel3.Controls.Add(this.label5);
            this.panel3.Controls.Add(this.cboChiNhanh);
            this.panel3.Controls.Add(this.cmdXoaKH);
            this.panel3.Controls.Add(this.cmdChonKH);
            this.panel3.Controls.Add(this.txtTenKH);
            this.panel3.Controls.Add(this.txtMaKH);
            this.panel3.Controls.Add(this.label3);
            this.panel3.Controls.Add(this.txtDenNgay);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Controls.Add(this.txtTuNgay);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 25);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(884, 46);
            this.panel3.TabIndex = 21;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(9, 5);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(90, 13);
            this.label5.TabIndex = 36;
            this.label5.Text = "Dữ liệu chi nhánh";
            // 
            // cboChiNhanh
            // 
            this.cboChiNhanh.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboChiNhanh.FormattingEnabled = true;
            this.cboChiNhanh.Location = new System.Drawing.Point(12, 20);
            this.cboChiNhanh.Name = "cboChiNhanh";
            this.cboChiNhanh.Size = new System.Drawing.Size(121, 21);
            this.cboChiNhanh.TabIndex = 35;
            // 
            // cmdXoaKH
            // 
            this.cmdXoaKH.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cmdXoaKH.Location = new System.Drawing.Point(675, 20);
            this.cmdXoaKH.Name = "cmdXoaKH";
            this.cmdXoaKH.Size = new System.Drawing.Size(33, 22);
            this.cmdXoaKH.TabIndex = 19;
            this.cmdXoaKH.Text = "-";
            this.cmdXoaKH.UseVisualStyleBackColor = false;
            this.cmdXoaKH.Click += new System.EventHandler(this.cmdXoaKH_Click);
            // 
            // cmdChonKH
            // 
            this.cmdChonKH.BackColor = System.Drawing.SystemColors.Highlight;
            this.cmdChonKH.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdChonKH.Location = new System.Drawing.Point(643, 20);
            this.cmdChonKH.Name = "cmdChonKH";
            this.cmdChonKH.Size = new System.Drawing.Size(33, 22);
            this.cmdChonKH.TabIndex = 18;
            this.cmdChonKH.Text = "+";
            this.cmdChonKH.UseVisualStyleBackColor = false;
            this.cmdChonKH.Click += new System.EventHandler(this.cmdChonKH_Click);
            // 
            // txtTenKH
            // 
            this.txtTenKH.Location = new System.Drawing.Point(431, 21);
            this.txtTenKH.Name = "txtTenKH";
            this.txtTenKH.ReadOnly = true;
            this.txtTenKH.Size = new System.Drawing.Size(212, 20);
            this.txtTenKH.TabIndex = 16;
            // 
            // txtMaKH
            // 
            this.txtMaKH.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtMaKH.Location = new System.Drawing.Point(332, 21);
            this.txtMaKH.Name = "txtMaKH";
            this.txtMaKH.ReadOnly = true;
            this.txtMaKH.Size = new System.Drawing.Size(99, 20);
            this.txtMaKH.TabIndex = 17;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(329, 5);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(75, 13);
            this.label3.TabIndex = 15;
            this.label3.Text = "Nhà cung cấp";
            // 
            // txtDenNgay
            // 
            this.txtDenNgay.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtDenNgay.Location = new System.Drawing.Point(234, 21);
            this.txtDenNgay.Name = "txtDenNgay";
            this.txtDenNgay.Size = new System.Drawing.Size(90, 20);
            this.txtDenNgay.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(231, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Đến ngày:";
            // 
            // txtTuNgay
            // 
            this.txtTuNgay.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtTuNgay.Location = new System.Drawing.Point(139, 21);
            this.txtTuNgay.Name = "txtTuNgay";
            this.txtTuNgay.Size = new System.Drawing.Size(90, 20);
            this.txtTuNgay.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(136, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Từ ngày:";
            // 
            // toolStripMenu
            // 
            this.toolStripMenu.BackColor = System.Drawing.Color.Gainsboro;
            this.toolStripMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdRefresh,
            this.sepRefresh,
            this.cmdPrint,
            this.cmdQuit,
            this.sepPrint,
            this.cmdExportExcel,
            this.sepExportExcel});
            this.toolStripMenu.Location = new System.Drawing.Point(0, 0);
            this.toolStripMenu.Name = "toolStripMenu";
            this.toolStripMenu.Size = new System.Drawing.Size(884, 25);
            this.toolStripMenu.TabIndex = 19;
            this.toolStripMenu.Text = "toolStrip1";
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
            this.sepRefresh.Visible = false;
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
            // Frm_BaoCaoCongNoNhaCungCap_ChiTiet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(243)))), ((int)(((byte)(247)))));
            this.ClientSize = new System.Drawing.Size(884, 393);
            this.Controls.Add(this.WList);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.toolStripMenu);
            this.Name = "Frm_BaoCaoCongNoNhaCungCap_ChiTiet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "BÁO CÁO CÔNG NỢ NHÀ CUNG CẤP CHI TIẾT";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Frm_BaoCaoCongNoChiTiet_Load);
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.WList)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.toolStripMenu.ResumeLayout(false);
            this.toolStripMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStripMenu;
        private System.Windows.Forms.ToolStripButton cmdRefresh;
        private System.Windows.Forms.ToolStripSeparator sepRefresh;
        private System.Windows.Forms.ToolStripButton cmdPrint;
        private System.Windows.Forms.ToolStripButton cmdQuit;
        private System.Windows.Forms.ToolStripSeparator sepPrint;
        private System.Windows.Forms.ToolStripButton cmdExportExcel;
        private System.Windows.Forms.ToolStripSeparator sepExportExcel;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.DateTimePicker txtDenNgay;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker txtTuNgay;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Button cmdXoaKH;
        private System.Windows.Forms.Button cmdChonKH;
        private System.Windows.Forms.TextBox txtTenKH;
        private System.Windows.Forms.TextBox txtMaKH;
        private System.Windows.Forms.Label label3;
        private C1.Win.C1FlexGrid.C1FlexGrid WList;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cboChiNhanh;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnuLapPhieuChi;
        private System.Windows.Forms.ToolStripMenuItem mnuLapBaoNo;
    }
}
