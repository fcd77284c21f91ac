namespace WIN_PROJECT.QuanLyLuong
{
    partial class Frm_NghiKhongPhep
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_NghiKhongPhep));
            this.panelInfo = new System.Windows.Forms.Panel();
            this.txtSoNgayNghi = new System.Windows.Forms.NumericUpDown();
            this.chkIsCoPhep = new System.Windows.Forms.CheckBox();
            this.txtSoChungTu = new System.Windows.Forms.TextBox();
            this.txtTenNV1 = new System.Windows.Forms.TextBox();
            this.cmdChonNV1 = new System.Windows.Forms.Button();
            this.txtMaNV1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmdXoaNV1 = new System.Windows.Forms.Button();
            this.txtDienGiai = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmdRefreshSoCT = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.txtNgayChungTu = new System.Windows.Forms.DateTimePicker();
            this.label5 = new System.Windows.Forms.Label();
            this.toolStripMenu = new System.Windows.Forms.ToolStrip();
            this.cmdAdd = new System.Windows.Forms.ToolStripButton();
            this.sepAdd = new System.Windows.Forms.ToolStripSeparator();
            this.cmdAddMulti = new System.Windows.Forms.ToolStripButton();
            this.cmdEdit = new System.Windows.Forms.ToolStripButton();
            this.sepEdit = new System.Windows.Forms.ToolStripSeparator();
            this.cmdSave = new System.Windows.Forms.ToolStripButton();
            this.sepSave = new System.Windows.Forms.ToolStripSeparator();
            this.cmdUnSave = new System.Windows.Forms.ToolStripButton();
            this.sepUnSave = new System.Windows.Forms.ToolStripSeparator();
            this.cmdDel = new System.Windows.Forms.ToolStripButton();
            this.sepDel = new System.Windows.Forms.ToolStripSeparator();
            this.cmdRefresh = new System.Windows.Forms.ToolStripButton();
            this.sepRefresh = new System.Windows.Forms.ToolStripSeparator();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblChiNhanh = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblMaChiNhanh = new System.Windows.Forms.ToolStripStatusLabel();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.panelInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSoNgayNghi)).BeginInit();
            this.toolStripMenu.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelInfo
            // 
            this.panelInfo.Controls.Add(this.textBox1);
            this.panelInfo.Controls.Add(this.txtSoNgayNghi);
            this.panelInfo.Controls.Add(this.chkIsCoPhep);
            this.panelInfo.Controls.Add(this.txtSoChungTu);
            this.panelInfo.Controls.Add(this.txtTenNV1);
            this.panelInfo.Controls.Add(this.cmdChonNV1);
            this.panelInfo.Controls.Add(this.txtMaNV1);
            this.panelInfo.Controls.Add(this.label1);
            this.panelInfo.Controls.Add(this.cmdXoaNV1);
            this.panelInfo.Controls.Add(this.txtDienGiai);
            this.panelInfo.Controls.Add(this.label3);
            this.panelInfo.Controls.Add(this.label2);
            this.panelInfo.Controls.Add(this.cmdRefreshSoCT);
            this.panelInfo.Controls.Add(this.label6);
            this.panelInfo.Controls.Add(this.txtNgayChungTu);
            this.panelInfo.Controls.Add(this.label5);
            this.panelInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelInfo.Location = new System.Drawing.Point(0, 25);
            this.panelInfo.Name = "panelInfo";
            this.panelInfo.Size = new System.Drawing.Size(640, 227);
            this.panelInfo.TabIndex = 50;
            // 
            // txtSoNgayNghi
            // 
            this.txtSoNgayNghi.DecimalPlaces = 1;
            this.txtSoNgayNghi.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.txtSoNgayNghi.Location = new System.Drawing.Point(109, 92);
            this.txtSoNgayNghi.Name = "txtSoNgayNghi";
            this.txtSoNgayNghi.Size = new System.Drawing.Size(98, 20);
            this.txtSoNgayNghi.TabIndex = 51;
            this.txtSoNgayNghi.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // chkIsCoPhep
            // 
            this.chkIsCoPhep.AutoSize = true;
            this.chkIsCoPhep.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkIsCoPhep.ForeColor = System.Drawing.Color.Red;
            this.chkIsCoPhep.Location = new System.Drawing.Point(225, 95);
            this.chkIsCoPhep.Name = "chkIsCoPhep";
            this.chkIsCoPhep.Size = new System.Drawing.Size(164, 17);
            this.chkIsCoPhep.TabIndex = 50;
            this.chkIsCoPhep.Text = "Nghỉ phép có tính lương";
            this.chkIsCoPhep.UseVisualStyleBackColor = true;
            // 
            // txtSoChungTu
            // 
            this.txtSoChungTu.Location = new System.Drawing.Point(109, 15);
            this.txtSoChungTu.Name = "txtSoChungTu";
            this.txtSoChungTu.ReadOnly = true;
            this.txtSoChungTu.Size = new System.Drawing.Size(204, 20);
            this.txtSoChungTu.TabIndex = 33;
            // 
            // txtTenNV1
            // 
            this.txtTenNV1.Location = new System.Drawing.Point(208, 67);
            this.txtTenNV1.Name = "txtTenNV1";
            this.txtTenNV1.ReadOnly = true;
            this.txtTenNV1.Size = new System.Drawing.Size(211, 20);
            this.txtTenNV1.TabIndex = 37;
            this.txtTenNV1.TabStop = false;
            // 
            // cmdChonNV1
            // 
            this.cmdChonNV1.BackColor = System.Drawing.SystemColors.Highlight;
            this.cmdChonNV1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdChonNV1.Location = new System.Drawing.Point(420, 66);
            this.cmdChonNV1.Name = "cmdChonNV1";
            this.cmdChonNV1.Size = new System.Drawing.Size(32, 22);
            this.cmdChonNV1.TabIndex = 38;
            this.cmdChonNV1.Text = "+";
            this.cmdChonNV1.UseVisualStyleBackColor = false;
            this.cmdChonNV1.Click += new System.EventHandler(this.cmdChonNV1_Click);
            // 
            // txtMaNV1
            // 
            this.txtMaNV1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtMaNV1.Location = new System.Drawing.Point(109, 67);
            this.txtMaNV1.Name = "txtMaNV1";
            this.txtMaNV1.ReadOnly = true;
            this.txtMaNV1.Size = new System.Drawing.Size(98, 20);
            this.txtMaNV1.TabIndex = 36;
            this.txtMaNV1.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 13);
            this.label1.TabIndex = 44;
            this.label1.Text = "Số chứng từ:";
            // 
            // cmdXoaNV1
            // 
            this.cmdXoaNV1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cmdXoaNV1.Location = new System.Drawing.Point(452, 66);
            this.cmdXoaNV1.Name = "cmdXoaNV1";
            this.cmdXoaNV1.Size = new System.Drawing.Size(32, 22);
            this.cmdXoaNV1.TabIndex = 39;
            this.cmdXoaNV1.Text = "-";
            this.cmdXoaNV1.UseVisualStyleBackColor = false;
            this.cmdXoaNV1.Click += new System.EventHandler(this.cmdXoaNV1_Click);
            // 
            // txtDienGiai
            // 
            this.txtDienGiai.Location = new System.Drawing.Point(109, 118);
            this.txtDienGiai.Name = "txtDienGiai";
            this.txtDienGiai.Size = new System.Drawing.Size(375, 20);
            this.txtDienGiai.TabIndex = 41;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 70);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 13);
            this.label3.TabIndex = 45;
            this.label3.Text = "Nhân viên:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 13);
            this.label2.TabIndex = 43;
            this.label2.Text = "Ngày tháng:";
            // 
            // cmdRefreshSoCT
            // 
            this.cmdRefreshSoCT.Enabled = false;
            this.cmdRefreshSoCT.Image = global::WIN_PROJECT.Properties.Resources.RefreshData;
            this.cmdRefreshSoCT.Location = new System.Drawing.Point(315, 11);
            this.cmdRefreshSoCT.Name = "cmdRefreshSoCT";
            this.cmdRefreshSoCT.Size = new System.Drawing.Size(30, 28);
            this.cmdRefreshSoCT.TabIndex = 34;
            this.cmdRefreshSoCT.UseVisualStyleBackColor = true;
            this.cmdRefreshSoCT.Click += new System.EventHandler(this.cmdRefreshSoCT_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(7, 95);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(72, 13);
            this.label6.TabIndex = 47;
            this.label6.Text = "Số ngày nghỉ:";
            // 
            // txtNgayChungTu
            // 
            this.txtNgayChungTu.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtNgayChungTu.Location = new System.Drawing.Point(109, 41);
            this.txtNgayChungTu.Name = "txtNgayChungTu";
            this.txtNgayChungTu.Size = new System.Drawing.Size(236, 20);
            this.txtNgayChungTu.TabIndex = 35;
            this.txtNgayChungTu.ValueChanged += new System.EventHandler(this.txtNgayChungTu_ValueChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(7, 121);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(47, 13);
            this.label5.TabIndex = 48;
            this.label5.Text = "Ghi chú:";
            // 
            // toolStripMenu
            // 
            this.toolStripMenu.BackColor = System.Drawing.Color.Gainsboro;
            this.toolStripMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdAdd,
            this.sepAdd,
            this.cmdAddMulti,
            this.cmdEdit,
            this.sepEdit,
            this.cmdSave,
            this.sepSave,
            this.cmdUnSave,
            this.sepUnSave,
            this.cmdDel,
            this.sepDel,
            this.cmdRefresh,
            this.sepRefresh});
            this.toolStripMenu.Location = new System.Drawing.Point(0, 0);
            this.toolStripMenu.Name = "toolStripMenu";
            this.toolStripMenu.Size = new System.Drawing.Size(640, 25);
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
            // cmdAddMulti
            // 
            this.cmdAddMulti.Image = ((System.Drawing.Image)(resources.GetObject("cmdAddMulti.Image")));
            this.cmdAddMulti.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdAddMulti.Name = "cmdAddMulti";
            this.cmdAddMulti.Size = new System.Drawing.Size(129, 22);
            this.cmdAddMulti.Text = "Thêm mới số nhiều";
            this.cmdAddMulti.Click += new System.EventHandler(this.cmdAddMulti_Click);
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
            // cmdDel
            // 
            this.cmdDel.Image = ((System.Drawing.Image)(resources.GetObject("cmdDel.Image")));
            this.cmdDel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdDel.Name = "cmdDel";
            this.cmdDel.Size = new System.Drawing.Size(47, 22);
            this.cmdDel.Text = "Xóa";
            this.cmdDel.Click += new System.EventHandler(this.cmdDel_Click);
            // 
            // sepDel
            // 
            this.sepDel.Name = "sepDel";
            this.sepDel.Size = new System.Drawing.Size(6, 25);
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
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblChiNhanh,
            this.lblMaChiNhanh});
            this.statusStrip1.Location = new System.Drawing.Point(0, 230);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(640, 22);
            this.statusStrip1.TabIndex = 51;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // lblChiNhanh
            // 
            this.lblChiNhanh.Name = "lblChiNhanh";
            this.lblChiNhanh.Size = new System.Drawing.Size(106, 17);
            this.lblChiNhanh.Text = "Dữ liệu chi nhánh: ";
            // 
            // lblMaChiNhanh
            // 
            this.lblMaChiNhanh.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblMaChiNhanh.ForeColor = System.Drawing.Color.Red;
            this.lblMaChiNhanh.Name = "lblMaChiNhanh";
            this.lblMaChiNhanh.Size = new System.Drawing.Size(16, 17);
            this.lblMaChiNhanh.Text = "...";
            // 
            // textBox1
            // 
            this.textBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox1.Location = new System.Drawing.Point(109, 165);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(375, 20);
            this.textBox1.TabIndex = 52;
            this.textBox1.Text = "Nhân viên này đã sử dụng 1 / 12 ngày phép";
            this.textBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Frm_NghiKhongPhep
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 252);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.panelInfo);
            this.Controls.Add(this.toolStripMenu);
            this.Name = "Frm_NghiKhongPhep";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CẬP NHẬT NGHỈ, VẮNG";
            this.Load += new System.EventHandler(this.Frm_NghiKhongPhep_Load);
            this.panelInfo.ResumeLayout(false);
            this.panelInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSoNgayNghi)).EndInit();
            this.toolStripMenu.ResumeLayout(false);
            this.toolStripMenu.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip toolStripMenu;
        private System.Windows.Forms.ToolStripButton cmdAdd;
        private System.Windows.Forms.ToolStripSeparator sepAdd;
        private System.Windows.Forms.ToolStripButton cmdAddMulti;
        private System.Windows.Forms.ToolStripButton cmdEdit;
        private System.Windows.Forms.ToolStripSeparator sepEdit;
        private System.Windows.Forms.ToolStripButton cmdSave;
        private System.Windows.Forms.ToolStripSeparator sepSave;
        private System.Windows.Forms.ToolStripButton cmdUnSave;
        private System.Windows.Forms.ToolStripSeparator sepUnSave;
        private System.Windows.Forms.ToolStripButton cmdDel;
        private System.Windows.Forms.ToolStripSeparator sepDel;
        private System.Windows.Forms.ToolStripButton cmdRefresh;
        private System.Windows.Forms.ToolStripSeparator sepRefresh;
        private System.Windows.Forms.TextBox txtSoChungTu;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtDienGiai;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DateTimePicker txtNgayChungTu;
        private System.Windows.Forms.Button cmdRefreshSoCT;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button cmdXoaNV1;
        private System.Windows.Forms.TextBox txtMaNV1;
        private System.Windows.Forms.Button cmdChonNV1;
        private System.Windows.Forms.TextBox txtTenNV1;
        private System.Windows.Forms.Panel panelInfo;
        private System.Windows.Forms.CheckBox chkIsCoPhep;
        private System.Windows.Forms.NumericUpDown txtSoNgayNghi;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblChiNhanh;
        private System.Windows.Forms.ToolStripStatusLabel lblMaChiNhanh;
        private System.Windows.Forms.TextBox textBox1;
    }
}
