namespace WIN_PROJECT.QuanLyLuong
{
    partial class Frm_PhuCapTangCa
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_PhuCapTangCa));
            this.toolStripMenu = new System.Windows.Forms.ToolStrip();
            this.cmdSave = new System.Windows.Forms.ToolStripButton();
            this.sepSave = new System.Windows.Forms.ToolStripSeparator();
            this.cmdQuit = new System.Windows.Forms.ToolStripButton();
            this.panelInfo = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.txtSoChungTu = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtNgayChungTu = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.txtMaNV = new System.Windows.Forms.TextBox();
            this.txtTenNV = new System.Windows.Forms.TextBox();
            this.cmdChonNV = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.cboLoaiPhuCap = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtSoTien = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.txtDienGiai = new System.Windows.Forms.TextBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblChiNhanh = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblMaChiNhanh = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripMenu.SuspendLayout();
            this.panelInfo.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSoTien)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStripMenu
            // 
            this.toolStripMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdSave,
            this.sepSave,
            this.cmdQuit});
            this.toolStripMenu.BackColor = System.Drawing.Color.Gainsboro;
            this.toolStripMenu.Location = new System.Drawing.Point(0, 0);
            this.toolStripMenu.Name = "toolStripMenu";
            this.toolStripMenu.Size = new System.Drawing.Size(460, 25);
            this.toolStripMenu.TabIndex = 1;
            this.toolStripMenu.Text = "toolStrip1";
            // 
            // cmdSave
            // 
            this.cmdSave.Image = ((System.Drawing.Image)(resources.GetObject("cmdSave.Image")));
            this.cmdSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(112, 22);
            this.cmdSave.Text = "Lưu thay đổi";
            this.cmdSave.ToolTipText = "[Ctrl + S] - Lưu thay đổi";
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // sepSave
            // 
            this.sepSave.Name = "sepSave";
            this.sepSave.Size = new System.Drawing.Size(6, 25);
            // 
            // cmdQuit
            // 
            this.cmdQuit.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.cmdQuit.Image = ((System.Drawing.Image)(resources.GetObject("cmdQuit.Image")));
            this.cmdQuit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdQuit.Name = "cmdQuit";
            this.cmdQuit.Size = new System.Drawing.Size(63, 22);
            this.cmdQuit.Text = "Thoát";
            this.cmdQuit.Click += new System.EventHandler(this.cmdQuit_Click);
            // 
            // panelInfo
            // 
            this.panelInfo.Controls.Add(this.label1);
            this.panelInfo.Controls.Add(this.txtSoChungTu);
            this.panelInfo.Controls.Add(this.label2);
            this.panelInfo.Controls.Add(this.txtNgayChungTu);
            this.panelInfo.Controls.Add(this.label3);
            this.panelInfo.Controls.Add(this.txtMaNV);
            this.panelInfo.Controls.Add(this.txtTenNV);
            this.panelInfo.Controls.Add(this.cmdChonNV);
            this.panelInfo.Controls.Add(this.label4);
            this.panelInfo.Controls.Add(this.cboLoaiPhuCap);
            this.panelInfo.Controls.Add(this.label5);
            this.panelInfo.Controls.Add(this.txtSoTien);
            this.panelInfo.Controls.Add(this.label6);
            this.panelInfo.Controls.Add(this.txtDienGiai);
            this.panelInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelInfo.Name = "panelInfo";
            this.panelInfo.Size = new System.Drawing.Size(460, 190);
            this.panelInfo.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Số chứng từ:";
            // 
            // txtSoChungTu
            // 
            this.txtSoChungTu.Location = new System.Drawing.Point(110, 12);
            this.txtSoChungTu.Name = "txtSoChungTu";
            this.txtSoChungTu.ReadOnly = true;
            this.txtSoChungTu.Size = new System.Drawing.Size(150, 20);
            this.txtSoChungTu.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(70, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Ngày tháng:";
            // 
            // txtNgayChungTu
            // 
            this.txtNgayChungTu.CustomFormat = "dd/MM/yyyy";
            this.txtNgayChungTu.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtNgayChungTu.Location = new System.Drawing.Point(110, 38);
            this.txtNgayChungTu.Name = "txtNgayChungTu";
            this.txtNgayChungTu.Size = new System.Drawing.Size(150, 20);
            this.txtNgayChungTu.TabIndex = 2;
            this.txtNgayChungTu.ValueChanged += new System.EventHandler(this.txtNgayChungTu_ValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 67);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(64, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Nhân viên:";
            // 
            // txtMaNV
            // 
            this.txtMaNV.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtMaNV.Location = new System.Drawing.Point(110, 64);
            this.txtMaNV.Name = "txtMaNV";
            this.txtMaNV.ReadOnly = true;
            this.txtMaNV.Size = new System.Drawing.Size(80, 20);
            this.txtMaNV.TabIndex = 3;
            // 
            // txtTenNV
            // 
            this.txtTenNV.Location = new System.Drawing.Point(191, 64);
            this.txtTenNV.Name = "txtTenNV";
            this.txtTenNV.ReadOnly = true;
            this.txtTenNV.Size = new System.Drawing.Size(200, 20);
            this.txtTenNV.TabIndex = 4;
            // 
            // cmdChonNV
            // 
            this.cmdChonNV.Location = new System.Drawing.Point(395, 63);
            this.cmdChonNV.Name = "cmdChonNV";
            this.cmdChonNV.Size = new System.Drawing.Size(25, 22);
            this.cmdChonNV.TabIndex = 5;
            this.cmdChonNV.Text = "+";
            this.cmdChonNV.UseVisualStyleBackColor = true;
            this.cmdChonNV.Click += new System.EventHandler(this.cmdChonNV_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 94);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(82, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Loại phụ cấp:";
            // 
            // cboLoaiPhuCap
            // 
            this.cboLoaiPhuCap.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLoaiPhuCap.FormattingEnabled = true;
            this.cboLoaiPhuCap.Location = new System.Drawing.Point(110, 91);
            this.cboLoaiPhuCap.Name = "cboLoaiPhuCap";
            this.cboLoaiPhuCap.Size = new System.Drawing.Size(150, 21);
            this.cboLoaiPhuCap.TabIndex = 6;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 120);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(52, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Số tiền:";
            // 
            // txtSoTien
            // 
            this.txtSoTien.Location = new System.Drawing.Point(110, 117);
            this.txtSoTien.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.txtSoTien.Name = "txtSoTien";
            this.txtSoTien.Size = new System.Drawing.Size(150, 20);
            this.txtSoTien.TabIndex = 7;
            this.txtSoTien.ThousandsSeparator = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 146);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(64, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "Diễn giải:";
            // 
            // txtDienGiai
            // 
            this.txtDienGiai.Location = new System.Drawing.Point(110, 143);
            this.txtDienGiai.Name = "txtDienGiai";
            this.txtDienGiai.Size = new System.Drawing.Size(310, 20);
            this.txtDienGiai.TabIndex = 8;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblChiNhanh,
            this.lblMaChiNhanh});
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(460, 22);
            this.statusStrip1.TabIndex = 60;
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
            // Frm_PhuCapTangCa
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(460, 240);
            this.Controls.Add(this.panelInfo);
            this.Controls.Add(this.toolStripMenu);
            this.Controls.Add(this.statusStrip1);
            this.Name = "Frm_PhuCapTangCa";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PHIẾU PHỤ CẤP, TĂNG CA";
            this.Load += new System.EventHandler(this.Frm_PhuCapTangCa_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtSoTien)).EndInit();
            this.toolStripMenu.ResumeLayout(false);
            this.toolStripMenu.PerformLayout();
            this.panelInfo.ResumeLayout(false);
            this.panelInfo.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStripMenu;
        private System.Windows.Forms.ToolStripButton cmdSave;
        private System.Windows.Forms.ToolStripSeparator sepSave;
        private System.Windows.Forms.ToolStripButton cmdQuit;
        private System.Windows.Forms.Panel panelInfo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtSoChungTu;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker txtNgayChungTu;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtMaNV;
        private System.Windows.Forms.TextBox txtTenNV;
        private System.Windows.Forms.Button cmdChonNV;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cboLoaiPhuCap;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown txtSoTien;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtDienGiai;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblChiNhanh;
        private System.Windows.Forms.ToolStripStatusLabel lblMaChiNhanh;
    }
}
