namespace WIN_PROJECT.HeThong
{
    partial class Frm_PhanQuyenNguoiDung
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_PhanQuyenNguoiDung));
            this.chkXemAll = new System.Windows.Forms.CheckBox();
            this.chkThemAll = new System.Windows.Forms.CheckBox();
            this.chkXoaAll = new System.Windows.Forms.CheckBox();
            this.chkXuatExcelAll = new System.Windows.Forms.CheckBox();
            this.chkSuaAll = new System.Windows.Forms.CheckBox();
            this.WList = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cmdReload = new System.Windows.Forms.Button();
            this.cboPhanHe = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cboNguoiDung = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.toolStripMenu = new System.Windows.Forms.ToolStrip();
            this.cmdEdit = new System.Windows.Forms.ToolStripButton();
            this.sepEdit = new System.Windows.Forms.ToolStripSeparator();
            this.cmdSave = new System.Windows.Forms.ToolStripButton();
            this.sepSave = new System.Windows.Forms.ToolStripSeparator();
            this.cmdUnSave = new System.Windows.Forms.ToolStripButton();
            this.sepUnSave = new System.Windows.Forms.ToolStripSeparator();
            this.cmdRefresh = new System.Windows.Forms.ToolStripButton();
            this.cmdQuit = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.btnTimNguoiDung = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.WList)).BeginInit();
            this.panel1.SuspendLayout();
            this.toolStripMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkXemAll
            // 
            this.chkXemAll.AutoSize = true;
            this.chkXemAll.Location = new System.Drawing.Point(325, 121);
            this.chkXemAll.Name = "chkXemAll";
            this.chkXemAll.Size = new System.Drawing.Size(15, 14);
            this.chkXemAll.TabIndex = 16;
            this.chkXemAll.UseVisualStyleBackColor = true;
            this.chkXemAll.CheckedChanged += new System.EventHandler(this.chkXemAll_CheckedChanged);
            // 
            // chkThemAll
            // 
            this.chkThemAll.AutoSize = true;
            this.chkThemAll.Location = new System.Drawing.Point(385, 121);
            this.chkThemAll.Name = "chkThemAll";
            this.chkThemAll.Size = new System.Drawing.Size(15, 14);
            this.chkThemAll.TabIndex = 17;
            this.chkThemAll.UseVisualStyleBackColor = true;
            this.chkThemAll.CheckedChanged += new System.EventHandler(this.chkThemAll_CheckedChanged);
            // 
            // chkXoaAll
            // 
            this.chkXoaAll.AutoSize = true;
            this.chkXoaAll.Location = new System.Drawing.Point(505, 121);
            this.chkXoaAll.Name = "chkXoaAll";
            this.chkXoaAll.Size = new System.Drawing.Size(15, 14);
            this.chkXoaAll.TabIndex = 19;
            this.chkXoaAll.UseVisualStyleBackColor = true;
            this.chkXoaAll.CheckedChanged += new System.EventHandler(this.chkXoaAll_CheckedChanged);
            // 
            // chkXuatExcelAll
            // 
            this.chkXuatExcelAll.AutoSize = true;
            this.chkXuatExcelAll.Location = new System.Drawing.Point(565, 121);
            this.chkXuatExcelAll.Name = "chkXuatExcelAll";
            this.chkXuatExcelAll.Size = new System.Drawing.Size(15, 14);
            this.chkXuatExcelAll.TabIndex = 20;
            this.chkXuatExcelAll.UseVisualStyleBackColor = true;
            this.chkXuatExcelAll.CheckedChanged += new System.EventHandler(this.chkXuatExcelAll_CheckedChanged);
            // 
            // chkSuaAll
            // 
            this.chkSuaAll.AutoSize = true;
            this.chkSuaAll.Location = new System.Drawing.Point(445, 121);
            this.chkSuaAll.Name = "chkSuaAll";
            this.chkSuaAll.Size = new System.Drawing.Size(15, 14);
            this.chkSuaAll.TabIndex = 18;
            this.chkSuaAll.UseVisualStyleBackColor = true;
            this.chkSuaAll.CheckedChanged += new System.EventHandler(this.chkSuaAll_CheckedChanged);
            // 
            // WList
            // 
            this.WList.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.WList.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.None;
            this.WList.ColumnInfo = "8,0,0,0,0,95,Columns:0{Visible:False;}\t1{Width:300;}\t2{Width:60;}\t3{Width:60;}\t4" +
    "{Width:60;}\t5{Width:60;}\t6{Width:60;}\t";
            this.WList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WList.ExtendLastCol = true;
            this.WList.Location = new System.Drawing.Point(0, 98);
            this.WList.Name = "WList";
            this.WList.Rows.DefaultSize = 19;
            this.WList.Rows.Fixed = 2;
            this.WList.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.WList.Size = new System.Drawing.Size(684, 342);
            this.WList.TabIndex = 11;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnTimNguoiDung);
            this.panel1.Controls.Add(this.cmdReload);
            this.panel1.Controls.Add(this.cboPhanHe);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.cboNguoiDung);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 25);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(684, 73);
            this.panel1.TabIndex = 9;
            // 
            // cmdReload
            // 
            this.cmdReload.Location = new System.Drawing.Point(397, 11);
            this.cmdReload.Name = "cmdReload";
            this.cmdReload.Size = new System.Drawing.Size(75, 48);
            this.cmdReload.TabIndex = 10;
            this.cmdReload.Text = "Xem";
            this.cmdReload.UseVisualStyleBackColor = true;
            this.cmdReload.Click += new System.EventHandler(this.cmdReload_Click);
            // 
            // cboPhanHe
            // 
            this.cboPhanHe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPhanHe.FormattingEnabled = true;
            this.cboPhanHe.Location = new System.Drawing.Point(113, 38);
            this.cboPhanHe.Name = "cboPhanHe";
            this.cboPhanHe.Size = new System.Drawing.Size(273, 21);
            this.cboPhanHe.TabIndex = 9;
            this.cboPhanHe.SelectedValueChanged += new System.EventHandler(this.cboPhanHe_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(13, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(50, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Phân hệ:";
            // 
            // cboNguoiDung
            // 
            this.cboNguoiDung.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboNguoiDung.FormattingEnabled = true;
            this.cboNguoiDung.Location = new System.Drawing.Point(113, 11);
            this.cboNguoiDung.Name = "cboNguoiDung";
            this.cboNguoiDung.Size = new System.Drawing.Size(237, 21);
            this.cboNguoiDung.TabIndex = 9;
            this.cboNguoiDung.SelectedValueChanged += new System.EventHandler(this.cboNguoiDung_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Người dùng:";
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
            this.toolStripMenu.Size = new System.Drawing.Size(684, 25);
            this.toolStripMenu.TabIndex = 21;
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
            // statusStrip1
            // 
            this.statusStrip1.Location = new System.Drawing.Point(0, 440);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(684, 22);
            this.statusStrip1.TabIndex = 10;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // btnTimNguoiDung
            // 
            this.btnTimNguoiDung.Location = new System.Drawing.Point(351, 10);
            this.btnTimNguoiDung.Name = "btnTimNguoiDung";
            this.btnTimNguoiDung.Size = new System.Drawing.Size(35, 23);
            this.btnTimNguoiDung.TabIndex = 11;
            this.btnTimNguoiDung.Text = "...";
            this.btnTimNguoiDung.UseVisualStyleBackColor = true;
            this.btnTimNguoiDung.Click += new System.EventHandler(this.btnTimNguoiDung_Click);
            // 
            // Frm_PhanQuyenNguoiDung
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 462);
            this.Controls.Add(this.chkXemAll);
            this.Controls.Add(this.chkThemAll);
            this.Controls.Add(this.chkXoaAll);
            this.Controls.Add(this.chkXuatExcelAll);
            this.Controls.Add(this.chkSuaAll);
            this.Controls.Add(this.WList);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStripMenu);
            this.Controls.Add(this.statusStrip1);
            this.Name = "Frm_PhanQuyenNguoiDung";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PHAN QUYEN NGUOI DUNG";
            this.Load += new System.EventHandler(this.Frm_PhanQuyenNguoiDung_Load);
            ((System.ComponentModel.ISupportInitialize)(this.WList)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStripMenu.ResumeLayout(false);
            this.toolStripMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button cmdReload;
        private System.Windows.Forms.ComboBox cboPhanHe;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cboNguoiDung;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private C1.Win.C1FlexGrid.C1FlexGrid WList;
        private System.Windows.Forms.CheckBox chkXuatExcelAll;
        private System.Windows.Forms.CheckBox chkXoaAll;
        private System.Windows.Forms.CheckBox chkSuaAll;
        private System.Windows.Forms.CheckBox chkThemAll;
        private System.Windows.Forms.CheckBox chkXemAll;
        private System.Windows.Forms.ToolStrip toolStripMenu;
        private System.Windows.Forms.ToolStripButton cmdEdit;
        private System.Windows.Forms.ToolStripSeparator sepEdit;
        private System.Windows.Forms.ToolStripButton cmdSave;
        private System.Windows.Forms.ToolStripSeparator sepSave;
        private System.Windows.Forms.ToolStripButton cmdUnSave;
        private System.Windows.Forms.ToolStripSeparator sepUnSave;
        private System.Windows.Forms.ToolStripButton cmdRefresh;
        private System.Windows.Forms.ToolStripButton cmdQuit;
        private System.Windows.Forms.Button btnTimNguoiDung;
    }
}
