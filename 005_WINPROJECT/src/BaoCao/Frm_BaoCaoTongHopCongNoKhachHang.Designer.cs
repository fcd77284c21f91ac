namespace WIN_PROJECT.BaoCao
{
    partial class Frm_BaoCaoTongHopCongNoKhachHang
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
            this.cmdPrint = new System.Windows.Forms.ToolStripButton();
            this.sepPrint = new System.Windows.Forms.ToolStripSeparator();
            this.cmdQuit = new System.Windows.Forms.ToolStripButton();
            this.panelInfo = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.cboChiNhanh = new System.Windows.Forms.ComboBox();
            this.chkTuNgay = new System.Windows.Forms.CheckBox();
            this.txtTuNgay = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.txtDenNgay = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.txtMaKH = new System.Windows.Forms.TextBox();
            this.txtTenKH = new System.Windows.Forms.TextBox();
            this.WList = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.panelTong = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.txtTongCongNoCuoiKy = new C1.Win.C1Input.C1NumericEdit();
            this.toolStripMenu.SuspendLayout();
            this.panelInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WList)).BeginInit();
            this.panelTong.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongCongNoCuoiKy)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStripMenu
            // 
            this.toolStripMenu.BackColor = System.Drawing.Color.Gainsboro;
            this.toolStripMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdRefresh,
            this.sepRefresh,
            this.cmdPrint,
            this.sepPrint,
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
            this.cmdRefresh.Text = "Xem";
            this.cmdRefresh.Click += new System.EventHandler(this.cmdRefresh_Click);
            // 
            // sepRefresh
            // 
            this.sepRefresh.Name = "sepRefresh";
            this.sepRefresh.Size = new System.Drawing.Size(6, 25);
            // 
            // cmdPrint
            // 
            this.cmdPrint.Name = "cmdPrint";
            this.cmdPrint.Size = new System.Drawing.Size(46, 22);
            this.cmdPrint.Text = "In";
            this.cmdPrint.Click += new System.EventHandler(this.cmdPrint_Click);
            // 
            // sepPrint
            // 
            this.sepPrint.Name = "sepPrint";
            this.sepPrint.Size = new System.Drawing.Size(6, 25);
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
            this.panelInfo.Controls.Add(this.chkTuNgay);
            this.panelInfo.Controls.Add(this.txtTuNgay);
            this.panelInfo.Controls.Add(this.label2);
            this.panelInfo.Controls.Add(this.txtDenNgay);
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
            this.cboChiNhanh.SelectedIndexChanged += new System.EventHandler(this.Filter_Changed);
            // 
            // chkTuNgay
            // 
            this.chkTuNgay.AutoSize = true;
            this.chkTuNgay.Checked = true;
            this.chkTuNgay.Location = new System.Drawing.Point(210, 10);
            this.chkTuNgay.Name = "chkTuNgay";
            this.chkTuNgay.Size = new System.Drawing.Size(65, 17);
            this.chkTuNgay.TabIndex = 1;
            this.chkTuNgay.Text = "Từ ngày";
            this.chkTuNgay.CheckedChanged += new System.EventHandler(this.Filter_Changed);
            // 
            // txtTuNgay
            // 
            this.txtTuNgay.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtTuNgay.Location = new System.Drawing.Point(280, 8);
            this.txtTuNgay.Name = "txtTuNgay";
            this.txtTuNgay.Size = new System.Drawing.Size(100, 20);
            this.txtTuNgay.TabIndex = 2;
            this.txtTuNgay.ValueChanged += new System.EventHandler(this.Filter_Changed);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(395, 11);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 13);
            this.label2.Text = "Đến ngày";
            // 
            // txtDenNgay
            // 
            this.txtDenNgay.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtDenNgay.Location = new System.Drawing.Point(455, 8);
            this.txtDenNgay.Name = "txtDenNgay";
            this.txtDenNgay.Size = new System.Drawing.Size(100, 20);
            this.txtDenNgay.TabIndex = 3;
            this.txtDenNgay.ValueChanged += new System.EventHandler(this.Filter_Changed);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(570, 11);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(62, 13);
            this.label3.Text = "Khách hàng";
            // 
            // txtMaKH
            // 
            this.txtMaKH.Location = new System.Drawing.Point(640, 8);
            this.txtMaKH.Name = "txtMaKH";
            this.txtMaKH.ReadOnly = true;
            this.txtMaKH.Size = new System.Drawing.Size(100, 20);
            this.txtMaKH.TabIndex = 4;
            this.txtMaKH.TextChanged += new System.EventHandler(this.Filter_Changed);
            // 
            // txtTenKH
            // 
            this.txtTenKH.Location = new System.Drawing.Point(745, 8);
            this.txtTenKH.Name = "txtTenKH";
            this.txtTenKH.ReadOnly = true;
            this.txtTenKH.Size = new System.Drawing.Size(225, 20);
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
            this.panelTong.Controls.Add(this.txtTongCongNoCuoiKy);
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
            this.label4.Text = "Công nợ cuối kỳ";
            // 
            // txtTongCongNoCuoiKy
            // 
            this.txtTongCongNoCuoiKy.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtTongCongNoCuoiKy.CustomFormat = "###,###,###,##0";
            this.txtTongCongNoCuoiKy.Location = new System.Drawing.Point(770, 8);
            this.txtTongCongNoCuoiKy.Name = "txtTongCongNoCuoiKy";
            this.txtTongCongNoCuoiKy.ReadOnly = true;
            this.txtTongCongNoCuoiKy.Size = new System.Drawing.Size(200, 20);
            this.txtTongCongNoCuoiKy.TabIndex = 0;
            // 
            // Frm_BaoCaoTongHopCongNoKhachHang
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 461);
            this.Controls.Add(this.WList);
            this.Controls.Add(this.panelTong);
            this.Controls.Add(this.panelInfo);
            this.Controls.Add(this.toolStripMenu);
            this.Name = "Frm_BaoCaoTongHopCongNoKhachHang";
            this.Text = "BÁO CÁO TỔNG HỢP CÔNG NỢ KHÁCH HÀNG";
            this.Load += new System.EventHandler(this.Frm_BaoCaoTongHopCongNoKhachHang_Load);
            this.toolStripMenu.ResumeLayout(false);
            this.toolStripMenu.PerformLayout();
            this.panelInfo.ResumeLayout(false);
            this.panelInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WList)).EndInit();
            this.panelTong.ResumeLayout(false);
            this.panelTong.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongCongNoCuoiKy)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStripMenu;
        private System.Windows.Forms.ToolStripButton cmdRefresh;
        private System.Windows.Forms.ToolStripSeparator sepRefresh;
        private System.Windows.Forms.ToolStripButton cmdPrint;
        private System.Windows.Forms.ToolStripSeparator sepPrint;
        private System.Windows.Forms.ToolStripButton cmdQuit;
        private System.Windows.Forms.Panel panelInfo;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.ComboBox cboChiNhanh;
        public System.Windows.Forms.CheckBox chkTuNgay;
        public System.Windows.Forms.DateTimePicker txtTuNgay;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.DateTimePicker txtDenNgay;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.TextBox txtMaKH;
        public System.Windows.Forms.TextBox txtTenKH;
        private C1.Win.C1FlexGrid.C1FlexGrid WList;
        private System.Windows.Forms.Panel panelTong;
        private System.Windows.Forms.Label label4;
        private C1.Win.C1Input.C1NumericEdit txtTongCongNoCuoiKy;
    }
}
