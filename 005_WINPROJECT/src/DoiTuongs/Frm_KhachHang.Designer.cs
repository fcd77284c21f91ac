namespace WIN_PROJECT.DoiTuongs
{
    partial class Frm_KhachHang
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
            this.toolStripMenu = new System.Windows.Forms.ToolStrip();
            this.cmdAdd = new System.Windows.Forms.ToolStripButton();
            this.cmdEdit = new System.Windows.Forms.ToolStripButton();
            this.cmdSave = new System.Windows.Forms.ToolStripButton();
            this.cmdUnSave = new System.Windows.Forms.ToolStripButton();
            this.cmdDel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.cmdRefresh = new System.Windows.Forms.ToolStripButton();
            this.cmdQuit = new System.Windows.Forms.ToolStripButton();
            this.panelDetails = new System.Windows.Forms.Panel();
            this.lblMa = new System.Windows.Forms.Label();
            this.txtMa = new System.Windows.Forms.TextBox();
            this.lblTen = new System.Windows.Forms.Label();
            this.txtTen = new System.Windows.Forms.TextBox();
            this.lblLoaiKhachHang = new System.Windows.Forms.Label();
            this.cboLoaiKhachHang = new System.Windows.Forms.ComboBox();
            this.lblDienThoai = new System.Windows.Forms.Label();
            this.txtDienThoai = new System.Windows.Forms.TextBox();
            this.lblDienThoai2 = new System.Windows.Forms.Label();
            this.txtDienThoai2 = new System.Windows.Forms.TextBox();
            this.lblEmail = new System.Windows.Forms.Label();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.lblDiaChi = new System.Windows.Forms.Label();
            this.txtDiaChi = new System.Windows.Forms.TextBox();
            this.lblMST = new System.Windows.Forms.Label();
            this.txtMST = new System.Windows.Forms.TextBox();
            this.lblHanMucNo = new System.Windows.Forms.Label();
            this.txtHanMucNo = new C1.Win.C1Input.C1NumericEdit();
            this.lblSoNgayCongNo = new System.Windows.Forms.Label();
            this.txtSoNgayCongNo = new System.Windows.Forms.NumericUpDown();
            this.chkIsKhachHangSanXuat = new System.Windows.Forms.CheckBox();
            this.lblDiaChiGiaoHang = new System.Windows.Forms.Label();
            this.txtDiaChiMoi = new System.Windows.Forms.TextBox();
            this.cmdThemDiaChi = new System.Windows.Forms.Button();
            this.cmdXoaDiaChi = new System.Windows.Forms.Button();
            this.WListDiaChi = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.WList = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.toolStripMenu.SuspendLayout();
            this.panelDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtHanMucNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WListDiaChi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WList)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStripMenu
            // 
            this.toolStripMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdAdd,
            this.cmdEdit,
            this.cmdSave,
            this.cmdUnSave,
            this.cmdDel,
            this.toolStripSeparator1,
            this.cmdRefresh,
            this.cmdQuit});
            this.toolStripMenu.Location = new System.Drawing.Point(0, 0);
            this.toolStripMenu.Name = "toolStripMenu";
            this.toolStripMenu.Size = new System.Drawing.Size(1000, 25);
            this.toolStripMenu.TabIndex = 0;
            // 
            // cmdAdd
            // 
            this.cmdAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.cmdAdd.Name = "cmdAdd";
            this.cmdAdd.Text = "Thêm";
            this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
            // 
            // cmdEdit
            // 
            this.cmdEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.cmdEdit.Name = "cmdEdit";
            this.cmdEdit.Text = "Sửa";
            this.cmdEdit.Click += new System.EventHandler(this.cmdEdit_Click);
            // 
            // cmdSave
            // 
            this.cmdSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Text = "Lưu";
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // cmdUnSave
            // 
            this.cmdUnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.cmdUnSave.Name = "cmdUnSave";
            this.cmdUnSave.Text = "Không lưu";
            this.cmdUnSave.Click += new System.EventHandler(this.cmdUnSave_Click);
            // 
            // cmdDel
            // 
            this.cmdDel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.cmdDel.Name = "cmdDel";
            this.cmdDel.Text = "Xóa";
            this.cmdDel.Click += new System.EventHandler(this.cmdDel_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // cmdRefresh
            // 
            this.cmdRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.cmdRefresh.Name = "cmdRefresh";
            this.cmdRefresh.Text = "Nạp lại";
            this.cmdRefresh.Click += new System.EventHandler(this.cmdRefresh_Click);
            // 
            // cmdQuit
            // 
            this.cmdQuit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.cmdQuit.Name = "cmdQuit";
            this.cmdQuit.Text = "Thoát";
            this.cmdQuit.Click += new System.EventHandler(this.cmdQuit_Click);
            // 
            // panelDetails
            // 
            this.panelDetails.Controls.Add(this.lblMa);
            this.panelDetails.Controls.Add(this.txtMa);
            this.panelDetails.Controls.Add(this.lblTen);
            this.panelDetails.Controls.Add(this.txtTen);
            this.panelDetails.Controls.Add(this.lblLoaiKhachHang);
            this.panelDetails.Controls.Add(this.cboLoaiKhachHang);
            this.panelDetails.Controls.Add(this.lblDienThoai);
            this.panelDetails.Controls.Add(this.txtDienThoai);
            this.panelDetails.Controls.Add(this.lblDienThoai2);
            this.panelDetails.Controls.Add(this.txtDienThoai2);
            this.panelDetails.Controls.Add(this.lblEmail);
            this.panelDetails.Controls.Add(this.txtEmail);
            this.panelDetails.Controls.Add(this.lblDiaChi);
            this.panelDetails.Controls.Add(this.txtDiaChi);
            this.panelDetails.Controls.Add(this.lblMST);
            this.panelDetails.Controls.Add(this.txtMST);
            this.panelDetails.Controls.Add(this.lblHanMucNo);
            this.panelDetails.Controls.Add(this.txtHanMucNo);
            this.panelDetails.Controls.Add(this.lblSoNgayCongNo);
            this.panelDetails.Controls.Add(this.txtSoNgayCongNo);
            this.panelDetails.Controls.Add(this.chkIsKhachHangSanXuat);
            this.panelDetails.Controls.Add(this.lblDiaChiGiaoHang);
            this.panelDetails.Controls.Add(this.txtDiaChiMoi);
            this.panelDetails.Controls.Add(this.cmdThemDiaChi);
            this.panelDetails.Controls.Add(this.cmdXoaDiaChi);
            this.panelDetails.Controls.Add(this.WListDiaChi);
            this.panelDetails.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelDetails.Location = new System.Drawing.Point(560, 25);
            this.panelDetails.Name = "panelDetails";
            this.panelDetails.Size = new System.Drawing.Size(440, 575);
            this.panelDetails.TabIndex = 2;
            // 
            // lblMa
            // 
            this.lblMa.AutoSize = true;
            this.lblMa.Location = new System.Drawing.Point(8, 11);
            this.lblMa.Name = "lblMa";
            this.lblMa.Text = "Mã khách hàng:";
            // 
            // txtMa
            // 
            this.txtMa.Location = new System.Drawing.Point(110, 8);
            this.txtMa.Name = "txtMa";
            this.txtMa.Size = new System.Drawing.Size(320, 20);
            this.txtMa.TabIndex = 0;
            // 
            // lblTen
            // 
            this.lblTen.AutoSize = true;
            this.lblTen.Location = new System.Drawing.Point(8, 39);
            this.lblTen.Name = "lblTen";
            this.lblTen.Text = "Tên khách hàng:";
            // 
            // txtTen
            // 
            this.txtTen.Location = new System.Drawing.Point(110, 36);
            this.txtTen.Name = "txtTen";
            this.txtTen.Size = new System.Drawing.Size(320, 20);
            this.txtTen.TabIndex = 1;
            // 
            // lblLoaiKhachHang
            // 
            this.lblLoaiKhachHang.AutoSize = true;
            this.lblLoaiKhachHang.Location = new System.Drawing.Point(8, 67);
            this.lblLoaiKhachHang.Name = "lblLoaiKhachHang";
            this.lblLoaiKhachHang.Text = "Loại khách hàng:";
            // 
            // cboLoaiKhachHang
            // 
            this.cboLoaiKhachHang.Location = new System.Drawing.Point(110, 64);
            this.cboLoaiKhachHang.Name = "cboLoaiKhachHang";
            this.cboLoaiKhachHang.Size = new System.Drawing.Size(320, 21);
            this.cboLoaiKhachHang.TabIndex = 2;
            this.cboLoaiKhachHang.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLoaiKhachHang.FormattingEnabled = true;
            // 
            // lblDienThoai
            // 
            this.lblDienThoai.AutoSize = true;
            this.lblDienThoai.Location = new System.Drawing.Point(8, 95);
            this.lblDienThoai.Name = "lblDienThoai";
            this.lblDienThoai.Text = "Điện thoại:";
            // 
            // txtDienThoai
            // 
            this.txtDienThoai.Location = new System.Drawing.Point(110, 92);
            this.txtDienThoai.Name = "txtDienThoai";
            this.txtDienThoai.Size = new System.Drawing.Size(320, 20);
            this.txtDienThoai.TabIndex = 3;
            // 
            // lblDienThoai2
            // 
            this.lblDienThoai2.AutoSize = true;
            this.lblDienThoai2.Location = new System.Drawing.Point(8, 123);
            this.lblDienThoai2.Name = "lblDienThoai2";
            this.lblDienThoai2.Text = "Điện thoại 2:";
            // 
            // txtDienThoai2
            // 
            this.txtDienThoai2.Location = new System.Drawing.Point(110, 120);
            this.txtDienThoai2.Name = "txtDienThoai2";
            this.txtDienThoai2.Size = new System.Drawing.Size(320, 20);
            this.txtDienThoai2.TabIndex = 4;
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.Location = new System.Drawing.Point(8, 151);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Text = "Email:";
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new System.Drawing.Point(110, 148);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(320, 20);
            this.txtEmail.TabIndex = 5;
            // 
            // lblDiaChi
            // 
            this.lblDiaChi.AutoSize = true;
            this.lblDiaChi.Location = new System.Drawing.Point(8, 179);
            this.lblDiaChi.Name = "lblDiaChi";
            this.lblDiaChi.Text = "Địa chỉ:";
            // 
            // txtDiaChi
            // 
            this.txtDiaChi.Location = new System.Drawing.Point(110, 176);
            this.txtDiaChi.Name = "txtDiaChi";
            this.txtDiaChi.Size = new System.Drawing.Size(320, 20);
            this.txtDiaChi.TabIndex = 6;
            // 
            // lblMST
            // 
            this.lblMST.AutoSize = true;
            this.lblMST.Location = new System.Drawing.Point(8, 207);
            this.lblMST.Name = "lblMST";
            this.lblMST.Text = "Mã số thuế:";
            // 
            // txtMST
            // 
            this.txtMST.Location = new System.Drawing.Point(110, 204);
            this.txtMST.Name = "txtMST";
            this.txtMST.Size = new System.Drawing.Size(320, 20);
            this.txtMST.TabIndex = 7;
            // 
            // lblHanMucNo
            // 
            this.lblHanMucNo.AutoSize = true;
            this.lblHanMucNo.Location = new System.Drawing.Point(8, 235);
            this.lblHanMucNo.Name = "lblHanMucNo";
            this.lblHanMucNo.Text = "Hạn mức nợ:";
            // 
            // txtHanMucNo
            // 
            this.txtHanMucNo.Location = new System.Drawing.Point(110, 232);
            this.txtHanMucNo.Name = "txtHanMucNo";
            this.txtHanMucNo.Size = new System.Drawing.Size(160, 20);
            this.txtHanMucNo.TabIndex = 8;
            this.txtHanMucNo.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtHanMucNo.CustomFormat = "#,##0";
            this.txtHanMucNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblSoNgayCongNo
            // 
            this.lblSoNgayCongNo.AutoSize = true;
            this.lblSoNgayCongNo.Location = new System.Drawing.Point(8, 263);
            this.lblSoNgayCongNo.Name = "lblSoNgayCongNo";
            this.lblSoNgayCongNo.Text = "Số ngày công nợ:";
            // 
            // txtSoNgayCongNo
            // 
            this.txtSoNgayCongNo.Location = new System.Drawing.Point(110, 260);
            this.txtSoNgayCongNo.Name = "txtSoNgayCongNo";
            this.txtSoNgayCongNo.Size = new System.Drawing.Size(80, 20);
            this.txtSoNgayCongNo.TabIndex = 9;
            this.txtSoNgayCongNo.Maximum = new decimal(new int[] {
            3650,
            0,
            0,
            0});
            // 
            // chkIsKhachHangSanXuat
            // 
            this.chkIsKhachHangSanXuat.Location = new System.Drawing.Point(110, 288);
            this.chkIsKhachHangSanXuat.Name = "chkIsKhachHangSanXuat";
            this.chkIsKhachHangSanXuat.Size = new System.Drawing.Size(250, 20);
            this.chkIsKhachHangSanXuat.TabIndex = 10;
            this.chkIsKhachHangSanXuat.Text = "Khách hàng sản xuất";
            this.chkIsKhachHangSanXuat.UseVisualStyleBackColor = true;
            // 
            // lblDiaChiGiaoHang
            // 
            this.lblDiaChiGiaoHang.AutoSize = true;
            this.lblDiaChiGiaoHang.Location = new System.Drawing.Point(8, 319);
            this.lblDiaChiGiaoHang.Name = "lblDiaChiGiaoHang";
            this.lblDiaChiGiaoHang.Text = "Địa chỉ giao hàng:";
            // 
            // txtDiaChiMoi
            // 
            this.txtDiaChiMoi.Location = new System.Drawing.Point(8, 338);
            this.txtDiaChiMoi.Name = "txtDiaChiMoi";
            this.txtDiaChiMoi.Size = new System.Drawing.Size(300, 20);
            this.txtDiaChiMoi.TabIndex = 11;
            // 
            // cmdThemDiaChi
            // 
            this.cmdThemDiaChi.Location = new System.Drawing.Point(312, 337);
            this.cmdThemDiaChi.Name = "cmdThemDiaChi";
            this.cmdThemDiaChi.Size = new System.Drawing.Size(58, 22);
            this.cmdThemDiaChi.TabIndex = 12;
            this.cmdThemDiaChi.Text = "Thêm";
            this.cmdThemDiaChi.Click += new System.EventHandler(this.cmdThemDiaChi_Click);
            // 
            // cmdXoaDiaChi
            // 
            this.cmdXoaDiaChi.Location = new System.Drawing.Point(374, 337);
            this.cmdXoaDiaChi.Name = "cmdXoaDiaChi";
            this.cmdXoaDiaChi.Size = new System.Drawing.Size(58, 22);
            this.cmdXoaDiaChi.TabIndex = 13;
            this.cmdXoaDiaChi.Text = "Xóa";
            this.cmdXoaDiaChi.Click += new System.EventHandler(this.cmdXoaDiaChi_Click);
            // 
            // WListDiaChi
            // 
            this.WListDiaChi.AllowEditing = false;
            this.WListDiaChi.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.WListDiaChi.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
            this.WListDiaChi.ExtendLastCol = true;
            this.WListDiaChi.Location = new System.Drawing.Point(8, 366);
            this.WListDiaChi.Name = "WListDiaChi";
            this.WListDiaChi.Rows.DefaultSize = 19;
            this.WListDiaChi.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.WListDiaChi.Size = new System.Drawing.Size(424, 201);
            this.WListDiaChi.TabIndex = 14;
            // 
            // WList
            // 
            this.WList.AllowEditing = false;
            this.WList.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
            this.WList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WList.Location = new System.Drawing.Point(0, 25);
            this.WList.Name = "WList";
            this.WList.Rows.DefaultSize = 19;
            this.WList.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.WList.Size = new System.Drawing.Size(560, 575);
            this.WList.TabIndex = 1;
            this.WList.RowColChange += new System.EventHandler(this.WList_RowColChange);
            // 
            // Frm_KhachHang
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 600);
            this.Controls.Add(this.WList);
            this.Controls.Add(this.panelDetails);
            this.Controls.Add(this.toolStripMenu);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Name = "Frm_KhachHang";
            this.Text = "KHÁCH HÀNG";
            this.Load += new System.EventHandler(this.Frm_KhachHang_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtHanMucNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WListDiaChi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WList)).EndInit();
            this.panelDetails.ResumeLayout(false);
            this.panelDetails.PerformLayout();
            this.toolStripMenu.ResumeLayout(false);
            this.toolStripMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStripMenu;
        private System.Windows.Forms.ToolStripButton cmdAdd;
        private System.Windows.Forms.ToolStripButton cmdEdit;
        private System.Windows.Forms.ToolStripButton cmdSave;
        private System.Windows.Forms.ToolStripButton cmdUnSave;
        private System.Windows.Forms.ToolStripButton cmdDel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton cmdRefresh;
        private System.Windows.Forms.ToolStripButton cmdQuit;
        private System.Windows.Forms.Panel panelDetails;
        private System.Windows.Forms.Label lblMa;
        private System.Windows.Forms.TextBox txtMa;
        private System.Windows.Forms.Label lblTen;
        private System.Windows.Forms.TextBox txtTen;
        private System.Windows.Forms.Label lblLoaiKhachHang;
        private System.Windows.Forms.ComboBox cboLoaiKhachHang;
        private System.Windows.Forms.Label lblDienThoai;
        private System.Windows.Forms.TextBox txtDienThoai;
        private System.Windows.Forms.Label lblDienThoai2;
        private System.Windows.Forms.TextBox txtDienThoai2;
        private System.Windows.Forms.Label lblEmail;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.Label lblDiaChi;
        private System.Windows.Forms.TextBox txtDiaChi;
        private System.Windows.Forms.Label lblMST;
        private System.Windows.Forms.TextBox txtMST;
        private System.Windows.Forms.Label lblHanMucNo;
        private C1.Win.C1Input.C1NumericEdit txtHanMucNo;
        private System.Windows.Forms.Label lblSoNgayCongNo;
        private System.Windows.Forms.NumericUpDown txtSoNgayCongNo;
        private System.Windows.Forms.CheckBox chkIsKhachHangSanXuat;
        private System.Windows.Forms.Label lblDiaChiGiaoHang;
        private System.Windows.Forms.TextBox txtDiaChiMoi;
        private System.Windows.Forms.Button cmdThemDiaChi;
        private System.Windows.Forms.Button cmdXoaDiaChi;
        private C1.Win.C1FlexGrid.C1FlexGrid WListDiaChi;
        private C1.Win.C1FlexGrid.C1FlexGrid WList;
    }
}
