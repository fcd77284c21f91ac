namespace WIN_PROJECT.BaoCao
{
    partial class Frm_BaoCaoChiTietHoaDonChuaThanhToan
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
            this.cmdRefresh = new System.Windows.Forms.ToolStripButton();
            this.sepRefresh = new System.Windows.Forms.ToolStripSeparator();
            this.cmdQuit = new System.Windows.Forms.ToolStripButton();
            this.panelInfo = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.cboChiNhanh = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtMaKH = new System.Windows.Forms.TextBox();
            this.txtTenKH = new System.Windows.Forms.TextBox();
            this.WList = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.panelTong = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.txtTongConNo = new C1.Win.C1Input.C1NumericEdit();
            this.toolStripMenu.SuspendLayout();
            this.panelInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WList)).BeginInit();
            this.panelTong.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongConNo)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStripMenu
            // 
            this.toolStripMenu.BackColor = System.Drawing.Color.Gainsboro;
            this.toolStripMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdRefresh,
            this.sepRefresh,
            this.cmdQuit});
            this.toolStripMenu.Location = new System.Drawing.Point(0, 0);
            this.toolStripMenu.Name = "toolStripMenu";
            this.toolStripMenu.Size = new System.Drawing.Size(984, 25);
            this.toolStripMenu.TabIndex = 0;
            // 
            // cmdRefresh
            // 
            this.cmdRefresh.Name = "cmdRefresh";
            this.cmdRefresh.Size = new System.Drawing.Size(74, 22);
            this.cmdRefresh.Text = "Nạp lại";
            this.cmdRefresh.Click += new System.EventHandler(this.cmdRefresh_Click);
            // 
            // sepRefresh
            // 
            this.sepRefresh.Name = "sepRefresh";
            this.sepRefresh.Size = new System.Drawing.Size(6, 25);
            // 
            // cmdQuit
            // 
            this.cmdQuit.Name = "cmdQuit";
            this.cmdQuit.Size = new System.Drawing.Size(57, 22);
            this.cmdQuit.Text = "Thoát";
            this.cmdQuit.Click += new System.EventHandler(this.cmdQuit_Click);
            // 
            // panelInfo
            // 
            this.panelInfo.Controls.Add(this.label1);
            this.panelInfo.Controls.Add(this.cboChiNhanh);
            this.panelInfo.Controls.Add(this.label3);
            this.panelInfo.Controls.Add(this.txtMaKH);
            this.panelInfo.Controls.Add(this.txtTenKH);
            this.panelInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelInfo.Location = new System.Drawing.Point(0, 25);
            this.panelInfo.Name = "panelInfo";
            this.panelInfo.Size = new System.Drawing.Size(984, 36);
            this.panelInfo.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 13);
            this.label1.Text = "Chi nhánh";
            // 
            // cboChiNhanh
            // 
            this.cboChiNhanh.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboChiNhanh.Location = new System.Drawing.Point(75, 8);
            this.cboChiNhanh.Name = "cboChiNhanh";
            this.cboChiNhanh.Size = new System.Drawing.Size(120, 21);
            this.cboChiNhanh.TabIndex = 0;
            this.cboChiNhanh.SelectedIndexChanged += new System.EventHandler(this.cboChiNhanh_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(210, 11);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(62, 13);
            this.label3.Text = "Khách hàng";
            // 
            // txtMaKH
            // 
            this.txtMaKH.Location = new System.Drawing.Point(280, 8);
            this.txtMaKH.Name = "txtMaKH";
            this.txtMaKH.ReadOnly = true;
            this.txtMaKH.Size = new System.Drawing.Size(100, 20);
            this.txtMaKH.TabIndex = 4;
            // 
            // txtTenKH
            // 
            this.txtTenKH.Location = new System.Drawing.Point(385, 8);
            this.txtTenKH.Name = "txtTenKH";
            this.txtTenKH.ReadOnly = true;
            this.txtTenKH.Size = new System.Drawing.Size(300, 20);
            this.txtTenKH.TabIndex = 5;
            // 
            // WList
            // 
            this.WList.ColumnInfo = "10,1,0,0,0,95,Columns:";
            this.WList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WList.Location = new System.Drawing.Point(0, 61);
            this.WList.Name = "WList";
            this.WList.AllowEditing = false;
            this.WList.Size = new System.Drawing.Size(984, 364);
            this.WList.TabIndex = 2;
            // 
            // panelTong
            // 
            this.panelTong.Controls.Add(this.label4);
            this.panelTong.Controls.Add(this.txtTongConNo);
            this.panelTong.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelTong.Location = new System.Drawing.Point(0, 425);
            this.panelTong.Name = "panelTong";
            this.panelTong.Size = new System.Drawing.Size(984, 36);
            this.panelTong.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(660, 11);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 13);
            this.label4.Text = "Còn nợ";
            // 
            // txtTongConNo
            // 
            this.txtTongConNo.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtTongConNo.CustomFormat = "###,###,###,##0";
            this.txtTongConNo.Location = new System.Drawing.Point(770, 8);
            this.txtTongConNo.Name = "txtTongConNo";
            this.txtTongConNo.ReadOnly = true;
            this.txtTongConNo.Size = new System.Drawing.Size(200, 20);
            this.txtTongConNo.TabIndex = 0;
            // 
            // Frm_BaoCaoChiTietHoaDonChuaThanhToan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 461);
            this.Controls.Add(this.WList);
            this.Controls.Add(this.panelTong);
            this.Controls.Add(this.panelInfo);
            this.Controls.Add(this.toolStripMenu);
            this.Name = "Frm_BaoCaoChiTietHoaDonChuaThanhToan";
            this.Text = "PHIẾU GIAO HÀNG CHƯA THANH TOÁN";
            this.Load += new System.EventHandler(this.Frm_BaoCaoChiTietHoaDonChuaThanhToan_Load);
            this.toolStripMenu.ResumeLayout(false);
            this.toolStripMenu.PerformLayout();
            this.panelInfo.ResumeLayout(false);
            this.panelInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WList)).EndInit();
            this.panelTong.ResumeLayout(false);
            this.panelTong.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongConNo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStripMenu;
        private System.Windows.Forms.ToolStripButton cmdRefresh;
        private System.Windows.Forms.ToolStripSeparator sepRefresh;
        private System.Windows.Forms.ToolStripButton cmdQuit;
        private System.Windows.Forms.Panel panelInfo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cboChiNhanh;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtMaKH;
        private System.Windows.Forms.TextBox txtTenKH;
        private C1.Win.C1FlexGrid.C1FlexGrid WList;
        private System.Windows.Forms.Panel panelTong;
        private System.Windows.Forms.Label label4;
        private C1.Win.C1Input.C1NumericEdit txtTongConNo;
    }
}
