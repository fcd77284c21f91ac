namespace WIN_PROJECT.BaoCao
{
    partial class Frm_BaoCaoCongNoKhachHang_TongHop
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_BaoCaoCongNoKhachHang_TongHop));
            this.toolStripMenu = new System.Windows.Forms.ToolStrip();
            this.cmdRefresh = new System.Windows.Forms.ToolStripButton();
            this.cmdPrint = new System.Windows.Forms.ToolStripButton();
            this.cmdQuit = new System.Windows.Forms.ToolStripButton();
            this.cmdExportExcel = new System.Windows.Forms.ToolStripButton();
            this.sepPrint = new System.Windows.Forms.ToolStripSeparator();
            this.cmdPrintBaoCaoTongHop = new System.Windows.Forms.ToolStripButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label11 = new System.Windows.Forms.Label();
            this.cboSapXep = new System.Windows.Forms.ComboBox();
            this.chkIsKhachNoXau = new System.Windows.Forms.CheckBox();
            this.chkIsKhachCongNo = new System.Windows.Forms.CheckBox();
            this.chkIsKhachLe = new System.Windows.Forms.CheckBox();
            this.label10 = new System.Windows.Forms.Label();
            this.cboChiNhanh = new System.Windows.Forms.ComboBox();
            this.txtDenNgay = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.txtTuNgay = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.txtTongCongNoDauKy = new C1.Win.C1Input.C1NumericEdit();
            this.txtTongHoaHong = new C1.Win.C1Input.C1NumericEdit();
            this.txtTongMuaHang = new C1.Win.C1Input.C1NumericEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txtTongCongNoCuoiKy = new C1.Win.C1Input.C1NumericEdit();
            this.txtTongHoaHongDaChi = new C1.Win.C1Input.C1NumericEdit();
            this.txtTongThanhToan = new C1.Win.C1Input.C1NumericEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.txtTongTraHang = new C1.Win.C1Input.C1NumericEdit();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmdXemCongNoChiTiet = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuXemHoaDonChuaThanhToan = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuXemKhachHang = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuLapPT = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLapPC = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLapBC = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLapBN = new System.Windows.Forms.ToolStripMenuItem();
            this.WList = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.toolStripMenu.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongCongNoDauKy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongHoaHong)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongMuaHang)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongCongNoCuoiKy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongHoaHongDaChi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongThanhToan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongTraHang)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WList)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStripMenu
            // 
            this.toolStripMenu.BackColor = System.Drawing.Color.Gainsboro;
            this.toolStripMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdRefresh,
            this.cmdPrint,
            this.cmdQuit,
            this.cmdExportExcel,
            this.sepPrint,
            this.cmdPrintBaoCaoTongHop});
            this.toolStripMenu.Location = new System.Drawing.Point(0, 0);
            this.toolStripMenu.Name = "toolStripMenu";
            this.toolStripMenu.Size = new System.Drawing.Size(1050, 25);
            this.toolStripMenu.TabIndex = 18;
            this.toolStripMenu.Text = "toolStrip1";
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
            // cmdPrint
            // 
            this.cmdPrint.Image = ((System.Drawing.Image)(resources.GetObject("cmdPrint.Image")));
            this.cmdPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdPrint.Name = "cmdPrint";
            this.cmdPrint.Size = new System.Drawing.Size(37, 22);
            this.cmdPrint.Text = "In";
            this.cmdPrint.ToolTipText = "[F12] - In";
            this.cmdPrint.Visible = false;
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
            // cmdExportExcel
            // 
            this.cmdExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("cmdExportExcel.Image")));
            this.cmdExportExcel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdExportExcel.Name = "cmdExportExcel";
            this.cmdExportExcel.Size = new System.Drawing.Size(81, 22);
            this.cmdExportExcel.Text = "Xuất Excel";
            this.cmdExportExcel.Click += new System.EventHandler(this.cmdExportExcel_Click);
            // 
            // sepPrint
            // 
            this.sepPrint.Name = "sepPrint";
            this.sepPrint.Size = new System.Drawing.Size(6, 25);
            // 
            // cmdPrintBaoCaoTongHop
            // 
            this.cmdPrintBaoCaoTongHop.Image = ((System.Drawing.Image)(resources.GetObject("cmdPrintBaoCaoTongHop.Image")));
            this.cmdPrintBaoCaoTongHop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdPrintBaoCaoTongHop.Name = "cmdPrintBaoCaoTongHop";
            this.cmdPrintBaoCaoTongHop.Size = new System.Drawing.Size(134, 22);
            this.cmdPrintBaoCaoTongHop.Text = "In báo cáo tổng hợp";
            this.cmdPrintBaoCaoTongHop.Click += new System.EventHandler(this.cmdPrintBaoCaoTongHop_Click);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(243)))), ((int)(((byte)(247)))));
            this.panel3.Controls.Add(this.label11);
            this.panel3.Controls.Add(this.cboSapXep);
            this.panel3.Controls.Add(this.chkIsKhachNoXau);
            this.panel3.Controls.Add(this.chkIsKhachCongNo);
            this.panel3.Controls.Add(this.chkIsKhachLe);
            this.panel3.Controls.Add(this.label10);
            this.panel3.Controls.Add(this.cboChiNhanh);
            this.panel3.Controls.Add(this.txtDenNgay);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Controls.Add(this.txtTuNgay);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 25);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1050, 30);
            this.panel3.TabIndex = 20;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(857, 9);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(49, 13);
            this.label11.TabIndex = 37;
            this.label11.Text = "Sắp xếp:";
            // 
            // cboSapXep
            // 
            this.cboSapXep.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSapXep.FormattingEnabled = true;
            this.cboSapXep.Items.AddRange(new object[] {
            "Tồn cuối: Thấp đến cao",
            "Tồn cuối: Cao đến thấp"});
            this.cboSapXep.Location = new System.Drawing.Point(907, 4);
            this.cboSapXep.Name = "cboSapXep";
            this.cboSapXep.Size = new System.Drawing.Size(140, 21);
            this.cboSapXep.TabIndex = 36;
            this.cboSapXep.SelectedIndexChanged += new System.EventHandler(this.cboSapXep_SelectedIndexChanged);
            // 
            // chkIsKhachNoXau
            // 
            this.chkIsKhachNoXau.AutoSize = true;
            this.chkIsKhachNoXau.Location = new System.Drawing.Point(733, 6);
            this.chkIsKhachNoXau.Name = "chkIsKhachNoXau";
            this.chkIsKhachNoXau.Size = new System.Drawing.Size(92, 17);
            this.chkIsKhachNoXau.TabIndex = 35;
            this.chkIsKhachNoXau.Text = "Khách nợ xấu";
            this.chkIsKhachNoXau.UseVisualStyleBackColor = true;
            // 
            // chkIsKhachCongNo
            // 
            this.chkIsKhachCongNo.AutoSize = true;
            this.chkIsKhachCongNo.Checked = true;
            this.chkIsKhachCongNo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIsKhachCongNo.Location = new System.Drawing.Point(624, 6);
            this.chkIsKhachCongNo.Name = "chkIsKhachCongNo";
            this.chkIsKhachCongNo.Size = new System.Drawing.Size(99, 17);
            this.chkIsKhachCongNo.TabIndex = 35;
            this.chkIsKhachCongNo.Text = "Khách công nợ";
            this.chkIsKhachCongNo.UseVisualStyleBackColor = true;
            // 
            // chkIsKhachLe
            // 
            this.chkIsKhachLe.AutoSize = true;
            this.chkIsKhachLe.Checked = true;
            this.chkIsKhachLe.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIsKhachLe.Location = new System.Drawing.Point(533, 6);
            this.chkIsKhachLe.Name = "chkIsKhachLe";
            this.chkIsKhachLe.Size = new System.Drawing.Size(68, 17);
            this.chkIsKhachLe.TabIndex = 35;
            this.chkIsKhachLe.Text = "Khách lẻ";
            this.chkIsKhachLe.UseVisualStyleBackColor = true;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(12, 11);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(25, 13);
            this.label10.TabIndex = 34;
            this.label10.Text = "CN:";
            // 
            // cboChiNhanh
            // 
            this.cboChiNhanh.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboChiNhanh.FormattingEnabled = true;
            this.cboChiNhanh.Location = new System.Drawing.Point(43, 6);
            this.cboChiNhanh.Name = "cboChiNhanh";
            this.cboChiNhanh.Size = new System.Drawing.Size(121, 21);
            this.cboChiNhanh.TabIndex = 33;
            // 
            // txtDenNgay
            // 
            this.txtDenNgay.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtDenNgay.Location = new System.Drawing.Point(391, 6);
            this.txtDenNgay.Name = "txtDenNgay";
            this.txtDenNgay.Size = new System.Drawing.Size(89, 20);
            this.txtDenNgay.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(334, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Đến ngày:";
            // 
            // txtTuNgay
            // 
            this.txtTuNgay.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtTuNgay.Location = new System.Drawing.Point(226, 6);
            this.txtTuNgay.Name = "txtTuNgay";
            this.txtTuNgay.Size = new System.Drawing.Size(89, 20);
            this.txtTuNgay.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(176, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Từ ngày:";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(243)))), ((int)(((byte)(247)))));
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 427);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1050, 89);
            this.panel2.TabIndex = 21;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.txtTongCongNoDauKy);
            this.panel4.Controls.Add(this.txtTongHoaHong);
            this.panel4.Controls.Add(this.txtTongMuaHang);
            this.panel4.Controls.Add(this.label4);
            this.panel4.Controls.Add(this.label9);
            this.panel4.Controls.Add(this.label3);
            this.panel4.Controls.Add(this.label8);
            this.panel4.Controls.Add(this.txtTongCongNoCuoiKy);
            this.panel4.Controls.Add(this.txtTongHoaHongDaChi);
            this.panel4.Controls.Add(this.txtTongThanhToan);
            this.panel4.Controls.Add(this.label5);
            this.panel4.Controls.Add(this.txtTongTraHang);
            this.panel4.Controls.Add(this.label7);
            this.panel4.Controls.Add(this.label6);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel4.Location = new System.Drawing.Point(216, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(834, 89);
            this.panel4.TabIndex = 6;
            // 
            // txtTongCongNoDauKy
            // 
            this.txtTongCongNoDauKy.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtTongCongNoDauKy.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTongCongNoDauKy.CustomFormat = "###,###,##0";
            this.txtTongCongNoDauKy.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtTongCongNoDauKy.Location = new System.Drawing.Point(130, 6);
            this.txtTongCongNoDauKy.Name = "txtTongCongNoDauKy";
            this.txtTongCongNoDauKy.ReadOnly = true;
            this.txtTongCongNoDauKy.Size = new System.Drawing.Size(147, 18);
            this.txtTongCongNoDauKy.TabIndex = 13;
            this.txtTongCongNoDauKy.Tag = null;
            this.txtTongCongNoDauKy.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTongCongNoDauKy.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // txtTongHoaHong
            // 
            this.txtTongHoaHong.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtTongHoaHong.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTongHoaHong.CustomFormat = "###,###,##0";
            this.txtTongHoaHong.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtTongHoaHong.Location = new System.Drawing.Point(130, 48);
            this.txtTongHoaHong.Name = "txtTongHoaHong";
            this.txtTongHoaHong.ReadOnly = true;
            this.txtTongHoaHong.Size = new System.Drawing.Size(147, 18);
            this.txtTongHoaHong.TabIndex = 14;
            this.txtTongHoaHong.Tag = null;
            this.txtTongHoaHong.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTongHoaHong.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // txtTongMuaHang
            // 
            this.txtTongMuaHang.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtTongMuaHang.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTongMuaHang.CustomFormat = "###,###,##0";
            this.txtTongMuaHang.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtTongMuaHang.Location = new System.Drawing.Point(130, 27);
            this.txtTongMuaHang.Name = "txtTongMuaHang";
            this.txtTongMuaHang.ReadOnly = true;
            this.txtTongMuaHang.Size = new System.Drawing.Size(147, 18);
            this.txtTongMuaHang.TabIndex = 14;
            this.txtTongMuaHang.Tag = null;
            this.txtTongMuaHang.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTongMuaHang.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(7, 69);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(114, 13);
            this.label4.TabIndex = 18;
            this.label4.Text = "Tổng công nợ cuối kỳ:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(295, 50);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(97, 13);
            this.label9.TabIndex = 18;
            this.label9.Text = "Tổng HH đã nhận:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(557, 29);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(89, 13);
            this.label3.TabIndex = 18;
            this.label3.Text = "Tổng thanh toán:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(295, 29);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(77, 13);
            this.label8.TabIndex = 18;
            this.label8.Text = "Tổng trả hàng:";
            // 
            // txtTongCongNoCuoiKy
            // 
            this.txtTongCongNoCuoiKy.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtTongCongNoCuoiKy.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTongCongNoCuoiKy.CustomFormat = "###,###,##0";
            this.txtTongCongNoCuoiKy.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtTongCongNoCuoiKy.Location = new System.Drawing.Point(130, 68);
            this.txtTongCongNoCuoiKy.Name = "txtTongCongNoCuoiKy";
            this.txtTongCongNoCuoiKy.ReadOnly = true;
            this.txtTongCongNoCuoiKy.Size = new System.Drawing.Size(147, 18);
            this.txtTongCongNoCuoiKy.TabIndex = 15;
            this.txtTongCongNoCuoiKy.Tag = null;
            this.txtTongCongNoCuoiKy.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTongCongNoCuoiKy.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // txtTongHoaHongDaChi
            // 
            this.txtTongHoaHongDaChi.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtTongHoaHongDaChi.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTongHoaHongDaChi.CustomFormat = "###,###,##0";
            this.txtTongHoaHongDaChi.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtTongHoaHongDaChi.Location = new System.Drawing.Point(393, 48);
            this.txtTongHoaHongDaChi.Name = "txtTongHoaHongDaChi";
            this.txtTongHoaHongDaChi.ReadOnly = true;
            this.txtTongHoaHongDaChi.Size = new System.Drawing.Size(147, 18);
            this.txtTongHoaHongDaChi.TabIndex = 15;
            this.txtTongHoaHongDaChi.Tag = null;
            this.txtTongHoaHongDaChi.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTongHoaHongDaChi.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // txtTongThanhToan
            // 
            this.txtTongThanhToan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtTongThanhToan.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTongThanhToan.CustomFormat = "###,###,##0";
            this.txtTongThanhToan.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtTongThanhToan.Location = new System.Drawing.Point(656, 27);
            this.txtTongThanhToan.Name = "txtTongThanhToan";
            this.txtTongThanhToan.ReadOnly = true;
            this.txtTongThanhToan.Size = new System.Drawing.Size(147, 18);
            this.txtTongThanhToan.TabIndex = 15;
            this.txtTongThanhToan.Tag = null;
            this.txtTongThanhToan.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTongThanhToan.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(7, 50);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(83, 13);
            this.label5.TabIndex = 17;
            this.label5.Text = "Tổng hoa hồng:";
            // 
            // txtTongTraHang
            // 
            this.txtTongTraHang.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtTongTraHang.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTongTraHang.CustomFormat = "###,###,##0";
            this.txtTongTraHang.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtTongTraHang.Location = new System.Drawing.Point(393, 27);
            this.txtTongTraHang.Name = "txtTongTraHang";
            this.txtTongTraHang.ReadOnly = true;
            this.txtTongTraHang.Size = new System.Drawing.Size(147, 18);
            this.txtTongTraHang.TabIndex = 15;
            this.txtTongTraHang.Tag = null;
            this.txtTongTraHang.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTongTraHang.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(7, 29);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(85, 13);
            this.label7.TabIndex = 17;
            this.label7.Text = "Tổng mua hàng:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(7, 8);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(113, 13);
            this.label6.TabIndex = 16;
            this.label6.Text = "Tổng công nợ đầu kỳ:";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdXemCongNoChiTiet,
            this.mnuXemHoaDonChuaThanhToan,
            this.toolStripMenuItem1,
            this.mnuXemKhachHang,
            this.toolStripMenuItem2,
            this.mnuLapPT,
            this.mnuLapPC,
            this.mnuLapBC,
            this.mnuLapBN});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(345, 170);
            // 
            // cmdXemCongNoChiTiet
            // 
            this.cmdXemCongNoChiTiet.Name = "cmdXemCongNoChiTiet";
            this.cmdXemCongNoChiTiet.Size = new System.Drawing.Size(344, 22);
            this.cmdXemCongNoChiTiet.Text = "Xem công nợ chi tiết của khách hàng này";
            this.cmdXemCongNoChiTiet.Click += new System.EventHandler(this.cmdXemCongNoChiTiet_Click);
            // 
            // mnuXemHoaDonChuaThanhToan
            // 
            this.mnuXemHoaDonChuaThanhToan.Name = "mnuXemHoaDonChuaThanhToan";
            this.mnuXemHoaDonChuaThanhToan.Size = new System.Drawing.Size(344, 22);
            this.mnuXemHoaDonChuaThanhToan.Text = "Xem hóa đơn chưa thanh toán của khách hàng này";
            this.mnuXemHoaDonChuaThanhToan.Click += new System.EventHandler(this.mnuXemHoaDonChuaThanhToan_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(341, 6);
            // 
            // mnuXemKhachHang
            // 
            this.mnuXemKhachHang.Name = "mnuXemKhachHang";
            this.mnuXemKhachHang.Size = new System.Drawing.Size(344, 22);
            this.mnuXemKhachHang.Text = "Xem danh sách khách hàng";
            this.mnuXemKhachHang.Click += new System.EventHandler(this.mnuXemKhachHang_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(341, 6);
            // 
            // mnuLapPT
            // 
            this.mnuLapPT.Name = "mnuLapPT";
            this.mnuLapPT.Size = new System.Drawing.Size(344, 22);
            this.mnuLapPT.Text = "Lập phiếu thu";
            this.mnuLapPT.Click += new System.EventHandler(this.mnuLapPT_Click);
            // 
            // mnuLapPC
            // 
            this.mnuLapPC.Name = "mnuLapPC";
            this.mnuLapPC.Size = new System.Drawing.Size(344, 22);
            this.mnuLapPC.Text = "Lập phiếu chi";
            this.mnuLapPC.Click += new System.EventHandler(this.mnuLapPC_Click);
            // 
            // mnuLapBC
            // 
            this.mnuLapBC.Name = "mnuLapBC";
            this.mnuLapBC.Size = new System.Drawing.Size(344, 22);
            this.mnuLapBC.Text = "Lập báo có ngân hàng";
            this.mnuLapBC.Click += new System.EventHandler(this.mnuLapBC_Click);
            // 
            // mnuLapBN
            // 
            this.mnuLapBN.Name = "mnuLapBN";
            this.mnuLapBN.Size = new System.Drawing.Size(344, 22);
            this.mnuLapBN.Text = "Lập báo nợ ngân hàng";
            this.mnuLapBN.Click += new System.EventHandler(this.mnuLapBN_Click);
            // 
            // WList
            // 
            this.WList.AllowFiltering = true;
            this.WList.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
            this.WList.ColumnInfo = "2,0,0,35,0,95,Columns:";
            this.WList.ContextMenuStrip = this.contextMenuStrip1;
            this.WList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WList.ExtendLastCol = true;
            this.WList.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Solid;
            this.WList.Location = new System.Drawing.Point(0, 55);
            this.WList.Name = "WList";
            this.WList.Rows.DefaultSize = 19;
            this.WList.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.WList.Size = new System.Drawing.Size(1050, 372);
            this.WList.StyleInfo = resources.GetString("WList.StyleInfo");
            this.WList.TabIndex = 26;
            // 
            // Frm_BaoCaoCongNoKhachHang_TongHop
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(243)))), ((int)(((byte)(247)))));
            this.ClientSize = new System.Drawing.Size(1050, 516);
            this.Controls.Add(this.WList);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.toolStripMenu);
            this.Name = "Frm_BaoCaoCongNoKhachHang_TongHop";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CÔNG NỢ KHÁCH HÀNG TỔNG HỢP";
            this.Load += new System.EventHandler(this.Frm_BaoCaoCongNoTongHop_Load);
            this.toolStripMenu.ResumeLayout(false);
            this.toolStripMenu.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongCongNoDauKy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongHoaHong)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongMuaHang)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongCongNoCuoiKy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongHoaHongDaChi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongThanhToan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongTraHang)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.WList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip toolStripMenu;
        private System.Windows.Forms.ToolStripButton cmdRefresh;
        private System.Windows.Forms.ToolStripButton cmdPrint;
        private System.Windows.Forms.ToolStripButton cmdQuit;
        private System.Windows.Forms.ToolStripSeparator sepPrint;
        private System.Windows.Forms.ToolStripButton cmdExportExcel;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.DateTimePicker txtDenNgay;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker txtTuNgay;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel4;
        private C1.Win.C1Input.C1NumericEdit txtTongCongNoDauKy;
        private C1.Win.C1Input.C1NumericEdit txtTongMuaHang;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label8;
        private C1.Win.C1Input.C1NumericEdit txtTongThanhToan;
        private C1.Win.C1Input.C1NumericEdit txtTongTraHang;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label4;
        private C1.Win.C1Input.C1NumericEdit txtTongCongNoCuoiKy;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem cmdXemCongNoChiTiet;
        private C1.Win.C1FlexGrid.C1FlexGrid WList;
        private C1.Win.C1Input.C1NumericEdit txtTongHoaHong;
        private System.Windows.Forms.Label label9;
        private C1.Win.C1Input.C1NumericEdit txtTongHoaHongDaChi;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cboChiNhanh;
        private System.Windows.Forms.ToolStripMenuItem mnuXemHoaDonChuaThanhToan;
        private System.Windows.Forms.CheckBox chkIsKhachNoXau;
        private System.Windows.Forms.CheckBox chkIsKhachCongNo;
        private System.Windows.Forms.CheckBox chkIsKhachLe;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mnuXemKhachHang;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem mnuLapPT;
        private System.Windows.Forms.ToolStripMenuItem mnuLapPC;
        private System.Windows.Forms.ToolStripMenuItem mnuLapBC;
        private System.Windows.Forms.ToolStripMenuItem mnuLapBN;
        private System.Windows.Forms.ToolStripButton cmdPrintBaoCaoTongHop;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox cboSapXep;
    }
}
