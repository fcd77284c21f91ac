namespace WIN_PROJECT._PELTETO
{
    partial class frmPELTETO_Msg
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
            this.toolStripMenu = new System.Windows.Forms.ToolStrip();
            this.cmdSave = new System.Windows.Forms.ToolStripButton();
            this.sepSave = new System.Windows.Forms.ToolStripSeparator();
            this.cmdQuit = new System.Windows.Forms.ToolStripButton();
            this.panelDetails = new System.Windows.Forms.Panel();
            this.lblChungTu = new System.Windows.Forms.Label();
            this.txtChungTu = new System.Windows.Forms.TextBox();
            this.lblKhachHang = new System.Windows.Forms.Label();
            this.txtKhachHang = new System.Windows.Forms.TextBox();
            this.lblBrandName = new System.Windows.Forms.Label();
            this.cboBrandName = new System.Windows.Forms.ComboBox();
            this.lblSoDu = new System.Windows.Forms.Label();
            this.txtSoDu = new System.Windows.Forms.TextBox();
            this.lblPhone = new System.Windows.Forms.Label();
            this.txtPhone = new System.Windows.Forms.TextBox();
            this.lblNoiDung = new System.Windows.Forms.Label();
            this.txtNoiDung = new System.Windows.Forms.TextBox();
            this.lblNgayGui = new System.Windows.Forms.Label();
            this.txtNgayGui = new System.Windows.Forms.TextBox();
            this.lblESMSID = new System.Windows.Forms.Label();
            this.txtESMSID = new System.Windows.Forms.TextBox();
            this.lblThongBaoLoi = new System.Windows.Forms.Label();
            this.txtThongBaoLoi = new System.Windows.Forms.TextBox();
            this.toolStripMenu.SuspendLayout();
            this.panelDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripMenu
            // 
            this.toolStripMenu.BackColor = System.Drawing.Color.Gainsboro;
            this.toolStripMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdSave,
            this.sepSave,
            this.cmdQuit});
            this.toolStripMenu.Location = new System.Drawing.Point(0, 0);
            this.toolStripMenu.Name = "toolStripMenu";
            this.toolStripMenu.Size = new System.Drawing.Size(560, 25);
            this.toolStripMenu.TabIndex = 0;
            this.toolStripMenu.Text = "toolStrip1";
            // 
            // cmdSave
            // 
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(60, 22);
            this.cmdSave.Text = "Gửi SMS";
            this.cmdSave.ToolTipText = "Gửi tin nhắn";
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // sepSave
            // 
            this.sepSave.Name = "sepSave";
            this.sepSave.Size = new System.Drawing.Size(6, 25);
            // 
            // cmdQuit
            // 
            this.cmdQuit.Name = "cmdQuit";
            this.cmdQuit.Size = new System.Drawing.Size(40, 22);
            this.cmdQuit.Text = "Thoát";
            this.cmdQuit.Click += new System.EventHandler(this.cmdQuit_Click);
            // 
            // panelDetails
            // 
            this.panelDetails.Controls.Add(this.lblChungTu);
            this.panelDetails.Controls.Add(this.txtChungTu);
            this.panelDetails.Controls.Add(this.lblKhachHang);
            this.panelDetails.Controls.Add(this.txtKhachHang);
            this.panelDetails.Controls.Add(this.lblBrandName);
            this.panelDetails.Controls.Add(this.cboBrandName);
            this.panelDetails.Controls.Add(this.lblSoDu);
            this.panelDetails.Controls.Add(this.txtSoDu);
            this.panelDetails.Controls.Add(this.lblPhone);
            this.panelDetails.Controls.Add(this.txtPhone);
            this.panelDetails.Controls.Add(this.lblNoiDung);
            this.panelDetails.Controls.Add(this.txtNoiDung);
            this.panelDetails.Controls.Add(this.lblNgayGui);
            this.panelDetails.Controls.Add(this.txtNgayGui);
            this.panelDetails.Controls.Add(this.lblESMSID);
            this.panelDetails.Controls.Add(this.txtESMSID);
            this.panelDetails.Controls.Add(this.lblThongBaoLoi);
            this.panelDetails.Controls.Add(this.txtThongBaoLoi);
            this.panelDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDetails.Location = new System.Drawing.Point(0, 25);
            this.panelDetails.Name = "panelDetails";
            this.panelDetails.Size = new System.Drawing.Size(560, 285);
            this.panelDetails.TabIndex = 1;
            // 
            // lblChungTu
            // 
            this.lblChungTu.AutoSize = true;
            this.lblChungTu.Location = new System.Drawing.Point(12, 16);
            this.lblChungTu.Name = "lblChungTu";
            this.lblChungTu.TabIndex = 0;
            this.lblChungTu.Text = "Chứng từ:";
            // 
            // txtChungTu
            // 
            this.txtChungTu.Location = new System.Drawing.Point(110, 13);
            this.txtChungTu.Name = "txtChungTu";
            this.txtChungTu.ReadOnly = true;
            this.txtChungTu.Size = new System.Drawing.Size(150, 20);
            this.txtChungTu.TabIndex = 1;
            // 
            // lblKhachHang
            // 
            this.lblKhachHang.AutoSize = true;
            this.lblKhachHang.Location = new System.Drawing.Point(275, 16);
            this.lblKhachHang.Name = "lblKhachHang";
            this.lblKhachHang.TabIndex = 2;
            this.lblKhachHang.Text = "Khách hàng:";
            // 
            // txtKhachHang
            // 
            this.txtKhachHang.Location = new System.Drawing.Point(350, 13);
            this.txtKhachHang.Name = "txtKhachHang";
            this.txtKhachHang.ReadOnly = true;
            this.txtKhachHang.Size = new System.Drawing.Size(190, 20);
            this.txtKhachHang.TabIndex = 3;
            // 
            // lblBrandName
            // 
            this.lblBrandName.AutoSize = true;
            this.lblBrandName.Location = new System.Drawing.Point(12, 43);
            this.lblBrandName.Name = "lblBrandName";
            this.lblBrandName.TabIndex = 4;
            this.lblBrandName.Text = "Brand name:";
            // 
            // cboBrandName
            // 
            this.cboBrandName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBrandName.Location = new System.Drawing.Point(110, 40);
            this.cboBrandName.Name = "cboBrandName";
            this.cboBrandName.Size = new System.Drawing.Size(150, 21);
            this.cboBrandName.TabIndex = 5;
            // 
            // lblSoDu
            // 
            this.lblSoDu.AutoSize = true;
            this.lblSoDu.Location = new System.Drawing.Point(275, 43);
            this.lblSoDu.Name = "lblSoDu";
            this.lblSoDu.TabIndex = 6;
            this.lblSoDu.Text = "Số dư:";
            // 
            // txtSoDu
            // 
            this.txtSoDu.Location = new System.Drawing.Point(350, 40);
            this.txtSoDu.Name = "txtSoDu";
            this.txtSoDu.ReadOnly = true;
            this.txtSoDu.Size = new System.Drawing.Size(190, 20);
            this.txtSoDu.TabIndex = 7;
            // 
            // lblPhone
            // 
            this.lblPhone.AutoSize = true;
            this.lblPhone.Location = new System.Drawing.Point(12, 70);
            this.lblPhone.Name = "lblPhone";
            this.lblPhone.TabIndex = 8;
            this.lblPhone.Text = "Số điện thoại:";
            // 
            // txtPhone
            // 
            this.txtPhone.Location = new System.Drawing.Point(110, 67);
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Size = new System.Drawing.Size(430, 20);
            this.txtPhone.TabIndex = 9;
            // 
            // lblNoiDung
            // 
            this.lblNoiDung.AutoSize = true;
            this.lblNoiDung.Location = new System.Drawing.Point(12, 97);
            this.lblNoiDung.Name = "lblNoiDung";
            this.lblNoiDung.TabIndex = 10;
            this.lblNoiDung.Text = "Nội dung:";
            // 
            // txtNoiDung
            // 
            this.txtNoiDung.Multiline = true;
            this.txtNoiDung.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtNoiDung.Location = new System.Drawing.Point(110, 94);
            this.txtNoiDung.Name = "txtNoiDung";
            this.txtNoiDung.Size = new System.Drawing.Size(430, 120);
            this.txtNoiDung.TabIndex = 11;
            // 
            // lblNgayGui
            // 
            this.lblNgayGui.AutoSize = true;
            this.lblNgayGui.Location = new System.Drawing.Point(12, 227);
            this.lblNgayGui.Name = "lblNgayGui";
            this.lblNgayGui.TabIndex = 12;
            this.lblNgayGui.Text = "Ngày gửi:";
            // 
            // txtNgayGui
            // 
            this.txtNgayGui.Location = new System.Drawing.Point(110, 224);
            this.txtNgayGui.Name = "txtNgayGui";
            this.txtNgayGui.ReadOnly = true;
            this.txtNgayGui.Size = new System.Drawing.Size(150, 20);
            this.txtNgayGui.TabIndex = 13;
            // 
            // lblESMSID
            // 
            this.lblESMSID.AutoSize = true;
            this.lblESMSID.Location = new System.Drawing.Point(275, 227);
            this.lblESMSID.Name = "lblESMSID";
            this.lblESMSID.TabIndex = 14;
            this.lblESMSID.Text = "ESMSID:";
            // 
            // txtESMSID
            // 
            this.txtESMSID.Location = new System.Drawing.Point(350, 224);
            this.txtESMSID.Name = "txtESMSID";
            this.txtESMSID.ReadOnly = true;
            this.txtESMSID.Size = new System.Drawing.Size(190, 20);
            this.txtESMSID.TabIndex = 15;
            // 
            // lblThongBaoLoi
            // 
            this.lblThongBaoLoi.AutoSize = true;
            this.lblThongBaoLoi.Location = new System.Drawing.Point(12, 254);
            this.lblThongBaoLoi.Name = "lblThongBaoLoi";
            this.lblThongBaoLoi.TabIndex = 16;
            this.lblThongBaoLoi.Text = "Thông báo lỗi:";
            // 
            // txtThongBaoLoi
            // 
            this.txtThongBaoLoi.Location = new System.Drawing.Point(110, 251);
            this.txtThongBaoLoi.Name = "txtThongBaoLoi";
            this.txtThongBaoLoi.ReadOnly = true;
            this.txtThongBaoLoi.Size = new System.Drawing.Size(430, 20);
            this.txtThongBaoLoi.TabIndex = 17;
            // 
            // frmPELTETO_Msg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 310);
            this.Controls.Add(this.panelDetails);
            this.Controls.Add(this.toolStripMenu);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPELTETO_Msg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "GỬI SMS";
            this.Load += new System.EventHandler(this.frmPELTETO_Msg_Load);
            this.toolStripMenu.ResumeLayout(false);
            this.toolStripMenu.PerformLayout();
            this.panelDetails.ResumeLayout(false);
            this.panelDetails.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStripMenu;
        private System.Windows.Forms.ToolStripButton cmdSave;
        private System.Windows.Forms.ToolStripSeparator sepSave;
        private System.Windows.Forms.ToolStripButton cmdQuit;
        private System.Windows.Forms.Panel panelDetails;
        private System.Windows.Forms.Label lblChungTu;
        private System.Windows.Forms.TextBox txtChungTu;
        private System.Windows.Forms.Label lblKhachHang;
        private System.Windows.Forms.TextBox txtKhachHang;
        private System.Windows.Forms.Label lblBrandName;
        private System.Windows.Forms.ComboBox cboBrandName;
        private System.Windows.Forms.Label lblSoDu;
        private System.Windows.Forms.TextBox txtSoDu;
        private System.Windows.Forms.Label lblPhone;
        private System.Windows.Forms.TextBox txtPhone;
        private System.Windows.Forms.Label lblNoiDung;
        private System.Windows.Forms.TextBox txtNoiDung;
        private System.Windows.Forms.Label lblNgayGui;
        private System.Windows.Forms.TextBox txtNgayGui;
        private System.Windows.Forms.Label lblESMSID;
        private System.Windows.Forms.TextBox txtESMSID;
        private System.Windows.Forms.Label lblThongBaoLoi;
        private System.Windows.Forms.TextBox txtThongBaoLoi;
    }
}
