namespace WIN_PROJECT.Inbox
{
    partial class Frm_ChiTietGhiChu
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_ChiTietGhiChu));
            this.toolStripMenu = new System.Windows.Forms.ToolStrip();
            this.cmdQuit = new System.Windows.Forms.ToolStripButton();
            this.panelDetails = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.txtLoaiGhiChu = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtTieuDeGhiChu = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtNguoiGui = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtNgayGui = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtNguoiNhan = new System.Windows.Forms.TextBox();
            this.chkIsDaXem = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtNgayXem = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtKetQuaXuLy = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtNgayXuLy = new System.Windows.Forms.TextBox();
            this.chkIsHuy = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtNgayHuy = new System.Windows.Forms.TextBox();
            this.toolStripMenu.SuspendLayout();
            this.panelDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripMenu
            // 
            this.toolStripMenu.BackColor = System.Drawing.Color.Gainsboro;
            this.toolStripMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdQuit});
            this.toolStripMenu.Location = new System.Drawing.Point(0, 0);
            this.toolStripMenu.Name = "toolStripMenu";
            this.toolStripMenu.Size = new System.Drawing.Size(650, 25);
            this.toolStripMenu.TabIndex = 0;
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
            // panelDetails
            // 
            this.panelDetails.Controls.Add(this.label1);
            this.panelDetails.Controls.Add(this.txtLoaiGhiChu);
            this.panelDetails.Controls.Add(this.label2);
            this.panelDetails.Controls.Add(this.txtTieuDeGhiChu);
            this.panelDetails.Controls.Add(this.label3);
            this.panelDetails.Controls.Add(this.txtNguoiGui);
            this.panelDetails.Controls.Add(this.label4);
            this.panelDetails.Controls.Add(this.txtNgayGui);
            this.panelDetails.Controls.Add(this.label5);
            this.panelDetails.Controls.Add(this.txtNguoiNhan);
            this.panelDetails.Controls.Add(this.chkIsDaXem);
            this.panelDetails.Controls.Add(this.label6);
            this.panelDetails.Controls.Add(this.txtNgayXem);
            this.panelDetails.Controls.Add(this.label7);
            this.panelDetails.Controls.Add(this.txtKetQuaXuLy);
            this.panelDetails.Controls.Add(this.label8);
            this.panelDetails.Controls.Add(this.txtNgayXuLy);
            this.panelDetails.Controls.Add(this.chkIsHuy);
            this.panelDetails.Controls.Add(this.label9);
            this.panelDetails.Controls.Add(this.txtNgayHuy);
            this.panelDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDetails.Location = new System.Drawing.Point(0, 25);
            this.panelDetails.Name = "panelDetails";
            this.panelDetails.Size = new System.Drawing.Size(650, 250);
            this.panelDetails.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 18);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "Loại:";
            // 
            // txtLoaiGhiChu
            // 
            this.txtLoaiGhiChu.Location = new System.Drawing.Point(110, 15);
            this.txtLoaiGhiChu.Name = "txtLoaiGhiChu";
            this.txtLoaiGhiChu.ReadOnly = true;
            this.txtLoaiGhiChu.Size = new System.Drawing.Size(520, 20);
            this.txtLoaiGhiChu.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 44);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "Tiêu đề:";
            // 
            // txtTieuDeGhiChu
            // 
            this.txtTieuDeGhiChu.Location = new System.Drawing.Point(110, 41);
            this.txtTieuDeGhiChu.Multiline = true;
            this.txtTieuDeGhiChu.Name = "txtTieuDeGhiChu";
            this.txtTieuDeGhiChu.ReadOnly = true;
            this.txtTieuDeGhiChu.Size = new System.Drawing.Size(520, 60);
            this.txtTieuDeGhiChu.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 110);
            this.label3.Name = "label3";
            this.label3.TabIndex = 4;
            this.label3.Text = "Người gửi:";
            // 
            // txtNguoiGui
            // 
            this.txtNguoiGui.Location = new System.Drawing.Point(110, 107);
            this.txtNguoiGui.Name = "txtNguoiGui";
            this.txtNguoiGui.ReadOnly = true;
            this.txtNguoiGui.Size = new System.Drawing.Size(200, 20);
            this.txtNguoiGui.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(330, 110);
            this.label4.Name = "label4";
            this.label4.TabIndex = 6;
            this.label4.Text = "Ngày gửi:";
            // 
            // txtNgayGui
            // 
            this.txtNgayGui.Location = new System.Drawing.Point(428, 107);
            this.txtNgayGui.Name = "txtNgayGui";
            this.txtNgayGui.ReadOnly = true;
            this.txtNgayGui.Size = new System.Drawing.Size(200, 20);
            this.txtNgayGui.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 136);
            this.label5.Name = "label5";
            this.label5.TabIndex = 8;
            this.label5.Text = "Người nhận:";
            // 
            // txtNguoiNhan
            // 
            this.txtNguoiNhan.Location = new System.Drawing.Point(110, 133);
            this.txtNguoiNhan.Name = "txtNguoiNhan";
            this.txtNguoiNhan.ReadOnly = true;
            this.txtNguoiNhan.Size = new System.Drawing.Size(200, 20);
            this.txtNguoiNhan.TabIndex = 9;
            // 
            // chkIsDaXem
            // 
            this.chkIsDaXem.AutoCheck = false;
            this.chkIsDaXem.AutoSize = true;
            this.chkIsDaXem.Location = new System.Drawing.Point(110, 161);
            this.chkIsDaXem.Name = "chkIsDaXem";
            this.chkIsDaXem.TabIndex = 10;
            this.chkIsDaXem.Text = "Đã xem";
            this.chkIsDaXem.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(330, 162);
            this.label6.Name = "label6";
            this.label6.TabIndex = 11;
            this.label6.Text = "Ngày xem:";
            // 
            // txtNgayXem
            // 
            this.txtNgayXem.Location = new System.Drawing.Point(428, 159);
            this.txtNgayXem.Name = "txtNgayXem";
            this.txtNgayXem.ReadOnly = true;
            this.txtNgayXem.Size = new System.Drawing.Size(200, 20);
            this.txtNgayXem.TabIndex = 12;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 188);
            this.label7.Name = "label7";
            this.label7.TabIndex = 13;
            this.label7.Text = "Kết quả xử lý:";
            // 
            // txtKetQuaXuLy
            // 
            this.txtKetQuaXuLy.Location = new System.Drawing.Point(110, 185);
            this.txtKetQuaXuLy.Name = "txtKetQuaXuLy";
            this.txtKetQuaXuLy.ReadOnly = true;
            this.txtKetQuaXuLy.Size = new System.Drawing.Size(200, 20);
            this.txtKetQuaXuLy.TabIndex = 14;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(330, 188);
            this.label8.Name = "label8";
            this.label8.TabIndex = 15;
            this.label8.Text = "Ngày xử lý:";
            // 
            // txtNgayXuLy
            // 
            this.txtNgayXuLy.Location = new System.Drawing.Point(428, 185);
            this.txtNgayXuLy.Name = "txtNgayXuLy";
            this.txtNgayXuLy.ReadOnly = true;
            this.txtNgayXuLy.Size = new System.Drawing.Size(200, 20);
            this.txtNgayXuLy.TabIndex = 16;
            // 
            // chkIsHuy
            // 
            this.chkIsHuy.AutoCheck = false;
            this.chkIsHuy.AutoSize = true;
            this.chkIsHuy.Location = new System.Drawing.Point(110, 213);
            this.chkIsHuy.Name = "chkIsHuy";
            this.chkIsHuy.TabIndex = 17;
            this.chkIsHuy.Text = "Đã hủy";
            this.chkIsHuy.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(330, 214);
            this.label9.Name = "label9";
            this.label9.TabIndex = 18;
            this.label9.Text = "Ngày hủy:";
            // 
            // txtNgayHuy
            // 
            this.txtNgayHuy.Location = new System.Drawing.Point(428, 211);
            this.txtNgayHuy.Name = "txtNgayHuy";
            this.txtNgayHuy.ReadOnly = true;
            this.txtNgayHuy.Size = new System.Drawing.Size(200, 20);
            this.txtNgayHuy.TabIndex = 19;
            // 
            // Frm_ChiTietGhiChu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(650, 275);
            this.Controls.Add(this.panelDetails);
            this.Controls.Add(this.toolStripMenu);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Frm_ChiTietGhiChu";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CHI TIẾT GHI CHÚ CÔNG VIỆC";
            this.Load += new System.EventHandler(this.Frm_ChiTietGhiChu_Load);
            this.toolStripMenu.ResumeLayout(false);
            this.toolStripMenu.PerformLayout();
            this.panelDetails.ResumeLayout(false);
            this.panelDetails.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStripMenu;
        private System.Windows.Forms.ToolStripButton cmdQuit;
        private System.Windows.Forms.Panel panelDetails;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtLoaiGhiChu;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtTieuDeGhiChu;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtNguoiGui;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtNgayGui;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtNguoiNhan;
        private System.Windows.Forms.CheckBox chkIsDaXem;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtNgayXem;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtKetQuaXuLy;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtNgayXuLy;
        private System.Windows.Forms.CheckBox chkIsHuy;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtNgayHuy;
    }
}
