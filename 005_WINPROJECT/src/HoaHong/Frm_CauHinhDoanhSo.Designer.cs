namespace WIN_PROJECT.HoaHong
{
    partial class Frm_CauHinhDoanhSo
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_CauHinhDoanhSo));
            this.toolStripMenu = new System.Windows.Forms.ToolStrip();
            this.cmdEdit = new System.Windows.Forms.ToolStripButton();
            this.sepEdit = new System.Windows.Forms.ToolStripSeparator();
            this.cmdSave = new System.Windows.Forms.ToolStripButton();
            this.sepSave = new System.Windows.Forms.ToolStripSeparator();
            this.cmdUnSave = new System.Windows.Forms.ToolStripButton();
            this.sepUnSave = new System.Windows.Forms.ToolStripSeparator();
            this.cmdRefresh = new System.Windows.Forms.ToolStripButton();
            this.cmdQuit = new System.Windows.Forms.ToolStripButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtTongLuong = new C1.Win.C1Input.C1NumericEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.txtTongPhuCap = new C1.Win.C1Input.C1NumericEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.txtTongThanhToan = new C1.Win.C1Input.C1NumericEdit();
            this.label6 = new System.Windows.Forms.Label();
            this.cmdAddHangHoa = new System.Windows.Forms.Button();
            this.cmdDelHangHoa = new System.Windows.Forms.Button();
            this.WList = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label14 = new System.Windows.Forms.Label();
            this.cboChiNhanh = new System.Windows.Forms.ComboBox();
            this.toolStripMenu.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongLuong)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongPhuCap)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongThanhToan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WList)).BeginInit();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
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
            this.toolStripMenu.Size = new System.Drawing.Size(910, 25);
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
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(243)))), ((int)(((byte)(247)))));
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Controls.Add(this.cmdAddHangHoa);
            this.panel2.Controls.Add(this.cmdDelHangHoa);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 507);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(910, 36);
            this.panel2.TabIndex = 23;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtTongLuong);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.txtTongPhuCap);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.txtTongThanhToan);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(228, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(682, 36);
            this.panel1.TabIndex = 13;
            // 
            // txtTongLuong
            // 
            this.txtTongLuong.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtTongLuong.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTongLuong.CustomFormat = "###,###,##0";
            this.txtTongLuong.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtTongLuong.Location = new System.Drawing.Point(552, 10);
            this.txtTongLuong.Name = "txtTongLuong";
            this.txtTongLuong.ReadOnly = true;
            this.txtTongLuong.Size = new System.Drawing.Size(118, 18);
            this.txtTongLuong.TabIndex = 9;
            this.txtTongLuong.Tag = null;
            this.txtTongLuong.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTongLuong.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(483, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 13);
            this.label2.TabIndex = 10;
            this.label2.Text = "Tổng lương";
            // 
            // txtTongPhuCap
            // 
            this.txtTongPhuCap.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtTongPhuCap.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTongPhuCap.CustomFormat = "###,###,##0";
            this.txtTongPhuCap.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtTongPhuCap.Location = new System.Drawing.Point(329, 10);
            this.txtTongPhuCap.Name = "txtTongPhuCap";
            this.txtTongPhuCap.ReadOnly = true;
            this.txtTongPhuCap.Size = new System.Drawing.Size(118, 18);
            this.txtTongPhuCap.TabIndex = 9;
            this.txtTongPhuCap.Tag = null;
            this.txtTongPhuCap.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTongPhuCap.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(248, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(74, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "Tổng phụ cấp";
            // 
            // txtTongThanhToan
            // 
            this.txtTongThanhToan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtTongThanhToan.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTongThanhToan.CustomFormat = "###,###,##0";
            this.txtTongThanhToan.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtTongThanhToan.Location = new System.Drawing.Point(109, 9);
            this.txtTongThanhToan.Name = "txtTongThanhToan";
            this.txtTongThanhToan.ReadOnly = true;
            this.txtTongThanhToan.Size = new System.Drawing.Size(118, 18);
            this.txtTongThanhToan.TabIndex = 9;
            this.txtTongThanhToan.Tag = null;
            this.txtTongThanhToan.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTongThanhToan.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 11);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(97, 13);
            this.label6.TabIndex = 10;
            this.label6.Text = "Tổng lương cơ bản";
            // 
            // cmdAddHangHoa
            // 
            this.cmdAddHangHoa.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdAddHangHoa.Image = ((System.Drawing.Image)(resources.GetObject("cmdAddHangHoa.Image")));
            this.cmdAddHangHoa.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdAddHangHoa.Location = new System.Drawing.Point(4, 6);
            this.cmdAddHangHoa.Name = "cmdAddHangHoa";
            this.cmdAddHangHoa.Size = new System.Drawing.Size(106, 24);
            this.cmdAddHangHoa.TabIndex = 7;
            this.cmdAddHangHoa.Text = "&1. Thêm";
            this.cmdAddHangHoa.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdAddHangHoa.UseVisualStyleBackColor = true;
            this.cmdAddHangHoa.Click += new System.EventHandler(this.cmdAddHangHoa_Click);
            // 
            // cmdDelHangHoa
            // 
            this.cmdDelHangHoa.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdDelHangHoa.Image = ((System.Drawing.Image)(resources.GetObject("cmdDelHangHoa.Image")));
            this.cmdDelHangHoa.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdDelHangHoa.Location = new System.Drawing.Point(116, 6);
            this.cmdDelHangHoa.Name = "cmdDelHangHoa";
            this.cmdDelHangHoa.Size = new System.Drawing.Size(106, 25);
            this.cmdDelHangHoa.TabIndex = 8;
            this.cmdDelHangHoa.Text = "&2. Xóa";
            this.cmdDelHangHoa.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdDelHangHoa.UseVisualStyleBackColor = true;
            this.cmdDelHangHoa.Click += new System.EventHandler(this.cmdDelHangHoa_Click);
            // 
            // WList
            // 
            this.WList.AllowFiltering = true;
            this.WList.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
            this.WList.ColumnInfo = "2,0,0,35,0,95,Columns:";
            this.WList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WList.ExtendLastCol = true;
            this.WList.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Accent;
            this.WList.Location = new System.Drawing.Point(0, 59);
            this.WList.Name = "WList";
            this.WList.Rows.DefaultSize = 19;
            this.WList.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Cell;
            this.WList.Size = new System.Drawing.Size(910, 448);
            this.WList.StyleInfo = resources.GetString("WList.StyleInfo");
            this.WList.TabIndex = 24;
            this.WList.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.WList_BeforeEdit);
            this.WList.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.WList_AfterEdit);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label14);
            this.panel3.Controls.Add(this.cboChiNhanh);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 25);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(910, 34);
            this.panel3.TabIndex = 25;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(9, 10);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(90, 13);
            this.label14.TabIndex = 38;
            this.label14.Text = "Dữ liệu chi nhánh";
            // 
            // cboChiNhanh
            // 
            this.cboChiNhanh.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboChiNhanh.FormattingEnabled = true;
            this.cboChiNhanh.Location = new System.Drawing.Point(105, 7);
            this.cboChiNhanh.Name = "cboChiNhanh";
            this.cboChiNhanh.Size = new System.Drawing.Size(112, 21);
            this.cboChiNhanh.TabIndex = 37;
            this.cboChiNhanh.SelectedIndexChanged += new System.EventHandler(this.cboChiNhanh_SelectedIndexChanged);
            // 
            // Frm_CauHinhDoanhSo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(910, 543);
            this.Controls.Add(this.WList);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.toolStripMenu);
            this.Name = "Frm_CauHinhDoanhSo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CẬP NHẬT LƯƠNG CƠ BẢN NHÂN VIÊN";
            this.Load += new System.EventHandler(this.Frm_CauHinhDoanhSo_Load);
            this.toolStripMenu.ResumeLayout(false);
            this.toolStripMenu.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongLuong)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongPhuCap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongThanhToan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WList)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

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
        private C1.Win.C1Input.C1NumericEdit txtTongThanhToan;
        private System.Windows.Forms.Label label6;
        internal System.Windows.Forms.Button cmdAddHangHoa;
        internal System.Windows.Forms.Button cmdDelHangHoa;
        private C1.Win.C1FlexGrid.C1FlexGrid WList;
        private C1.Win.C1Input.C1NumericEdit txtTongLuong;
        private System.Windows.Forms.Label label2;
        private C1.Win.C1Input.C1NumericEdit txtTongPhuCap;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox cboChiNhanh;
    }
}
