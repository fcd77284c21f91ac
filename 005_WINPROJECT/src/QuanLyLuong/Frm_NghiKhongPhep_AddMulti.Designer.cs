namespace WIN_PROJECT.QuanLyLuong
{
    partial class Frm_NghiKhongPhep_AddMulti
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_NghiKhongPhep_AddMulti));
            this.WList = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtTongLuong = new C1.Win.C1Input.C1NumericEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.cmdAddHangHoa = new System.Windows.Forms.Button();
            this.cmdDelHangHoa = new System.Windows.Forms.Button();
            this.toolStripMenu = new System.Windows.Forms.ToolStrip();
            this.cmdSave = new System.Windows.Forms.ToolStripButton();
            this.sepSave = new System.Windows.Forms.ToolStripSeparator();
            this.cmdUnSave = new System.Windows.Forms.ToolStripButton();
            this.cboLoaiPhuCap = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.WList)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongLuong)).BeginInit();
            this.toolStripMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // WList
            // 
            this.WList.AllowFiltering = true;
            this.WList.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
            this.WList.ColumnInfo = "2,0,0,35,0,95,Columns:";
            this.WList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WList.ExtendLastCol = true;
            this.WList.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Solid;
            this.WList.Location = new System.Drawing.Point(0, 25);
            this.WList.Name = "WList";
            this.WList.Rows.DefaultSize = 19;
            this.WList.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.WList.Size = new System.Drawing.Size(911, 458);
            this.WList.StyleInfo = resources.GetString("WList.StyleInfo");
            this.WList.TabIndex = 25;
            this.WList.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.WList_BeforeEdit);
            this.WList.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.WList_AfterEdit);
            this.WList.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.WList_CellButtonClick);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(243)))), ((int)(((byte)(247)))));
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Controls.Add(this.cmdAddHangHoa);
            this.panel2.Controls.Add(this.cmdDelHangHoa);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 483);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(911, 36);
            this.panel2.TabIndex = 24;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtTongLuong);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(711, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(200, 36);
            this.panel1.TabIndex = 9;
            this.panel1.Visible = false;
            // 
            // txtTongLuong
            // 
            this.txtTongLuong.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtTongLuong.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTongLuong.CustomFormat = "###,###,##0";
            this.txtTongLuong.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtTongLuong.Location = new System.Drawing.Point(76, 9);
            this.txtTongLuong.Name = "txtTongLuong";
            this.txtTongLuong.ReadOnly = true;
            this.txtTongLuong.Size = new System.Drawing.Size(118, 18);
            this.txtTongLuong.TabIndex = 11;
            this.txtTongLuong.Tag = null;
            this.txtTongLuong.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTongLuong.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 11);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(52, 13);
            this.label2.TabIndex = 12;
            this.label2.Text = "Tổng tiền";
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
            // toolStripMenu
            // 
            this.toolStripMenu.BackColor = System.Drawing.Color.Gainsboro;
            this.toolStripMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdSave,
            this.sepSave,
            this.cmdUnSave});
            this.toolStripMenu.Location = new System.Drawing.Point(0, 0);
            this.toolStripMenu.Name = "toolStripMenu";
            this.toolStripMenu.Size = new System.Drawing.Size(911, 25);
            this.toolStripMenu.TabIndex = 1;
            this.toolStripMenu.Text = "toolStrip1";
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
            // cboLoaiPhuCap
            // 
            this.cboLoaiPhuCap.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLoaiPhuCap.FormattingEnabled = true;
            this.cboLoaiPhuCap.Items.AddRange(new object[] {
            "1",
            "0.5"});
            this.cboLoaiPhuCap.Location = new System.Drawing.Point(414, 135);
            this.cboLoaiPhuCap.Name = "cboLoaiPhuCap";
            this.cboLoaiPhuCap.Size = new System.Drawing.Size(121, 21);
            this.cboLoaiPhuCap.TabIndex = 26;
            // 
            // Frm_NghiKhongPhep_AddMulti
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(911, 519);
            this.Controls.Add(this.WList);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.toolStripMenu);
            this.Controls.Add(this.cboLoaiPhuCap);
            this.Name = "Frm_NghiKhongPhep_AddMulti";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CẬP NHẬT NGHỈ PHÉP, VẮNG";
            this.Load += new System.EventHandler(this.Frm_NghiKhongPhep_AddMulti_Load);
            ((System.ComponentModel.ISupportInitialize)(this.WList)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongLuong)).EndInit();
            this.toolStripMenu.ResumeLayout(false);
            this.toolStripMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStripMenu;
        private System.Windows.Forms.ToolStripButton cmdSave;
        private System.Windows.Forms.ToolStripSeparator sepSave;
        private System.Windows.Forms.ToolStripButton cmdUnSave;
        private System.Windows.Forms.Panel panel2;
        internal System.Windows.Forms.Button cmdAddHangHoa;
        internal System.Windows.Forms.Button cmdDelHangHoa;
        private C1.Win.C1FlexGrid.C1FlexGrid WList;
        private System.Windows.Forms.Panel panel1;
        private C1.Win.C1Input.C1NumericEdit txtTongLuong;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cboLoaiPhuCap;
    }
}
