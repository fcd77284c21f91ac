namespace WIN_PROJECT.BaoCao
{
    partial class Frm_BaoCaoCongNoNhaCungCap_TongHop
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_BaoCaoCongNoNhaCungCap_TongHop));
            this.toolStripMenu = new System.Windows.Forms.ToolStrip();
            this.cmdRefresh = new System.Windows.Forms.ToolStripButton();
            this.sepRefresh = new System.Windows.Forms.ToolStripSeparator();
            this.cmdPrint = new System.Windows.Forms.ToolStripButton();
            this.cmdQuit = new System.Windows.Forms.ToolStripButton();
            this.sepPrint = new System.Windows.Forms.ToolStripSeparator();
            this.cmdExportExcel = new System.Windows.Forms.ToolStripButton();
            this.sepExportExcel = new System.Windows.Forms.ToolStripSeparator();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label10 = new System.Windows.Forms.Label();
            this.cboChiNhanh = new System.Windows.Forms.ComboBox();
            this.txtDenNgay = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.txtTuNgay = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel8 = new System.Windows.Forms.Panel();
            this.txtSumTatCa = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.panel7 = new System.Windows.Forms.Panel();
            this.txtSumDaTTDu = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.txtSumConNo = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.txtTongCongNoDauKy = new C1.Win.C1Input.C1NumericEdit();
            this.txtTongMuaHang = new C1.Win.C1Input.C1NumericEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txtTongCongNoCuoiKy = new C1.Win.C1Input.C1NumericEdit();
            this.txtTongThanhToan = new C1.Win.C1Input.C1NumericEdit();
            this.txtTongTraHang = new C1.Win.C1Input.C1NumericEdit();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmdXemCongNoChiTiet = new System.Windows.Forms.ToolStripMenuItem();
            this.WList = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.toolStripMenu.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongCongNoDauKy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongMuaHang)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongCongNoCuoiKy)).BeginInit();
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
            this.sepRefresh,
            this.cmdPrint,
            this.cmdQuit,
            this.sepPrint,
            this.cmdExportExcel,
            this.sepExportExcel});
            this.toolStripMenu.Location = new System.Drawing.Point(0, 0);
            this.toolStripMenu.Name = "toolStripMenu";
            this.toolStripMenu.Size = new System.Drawing.Size(834, 25);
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
            // sepRefresh
            // 
            this.sepRefresh.Name = "sepRefresh";
            this.sepRefresh.Size = new System.Drawing.Size(6, 25);
            this.sepRefresh.Visible = false;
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
            // sepPrint
            // 
            this.sepPrint.Name = "sepPrint";
            this.sepPrint.Size = new System.Drawing.Size(6, 25);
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
            // sepExportExcel
            // 
            this.sepExportExcel.Name = "sepExportExcel";
            this.sepExportExcel.Size = new System.Drawing.Size(6, 25);
            this.sepExportExcel.Visible = false;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(239, 243, 247);
            this.panel3.Controls.Add(this.label10);
            this.panel3.Controls.Add(this.cboChiNhanh);
            this.panel3.Controls.Add(this.txtDenNgay);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Controls.Add(this.txtTuNgay);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 25);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(834, 30);
            this.panel3.TabIndex = 20;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(14, 9);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(25, 13);
            this.label10.TabIndex = 36;
            this.label10.Text = "CN:";
            // 
            // cboChiNhanh
            // 
            this.cboChiNhanh.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboChiNhanh.FormattingEnabled = true;
            this.cboChiNhanh.Location = new System.Drawing.Point(45, 5);
            this.cboChiNhanh.Name = "cboChiNhanh";
            this.cboChiNhanh.Size = new System.Drawing.Size(121, 21);
            this.cboChiNhanh.TabIndex = 35;
            // 
            // txtDenNgay
            // 
            this.txtDenNgay.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtDenNgay.Location = new System.Drawing.Point(391, 5);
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
            this.txtTuNgay.Location = new System.Drawing.Point(230, 5);
            this.txtTuNgay.Name = "txtTuNgay";
            this.txtTuNgay.Size = new System.Drawing.Size(89, 20);
            this.txtTuNgay.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(180, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Từ ngày:";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(239, 243, 247);
            this.panel2.Controls.Add(this.panel8);
            this.panel2.Controls.Add(this.label15);
            this.panel2.Controls.Add(this.panel7);
            this.panel2.Controls.Add(this.panel6);
            this.panel2.Controls.Add(this.label17);
            this.panel2.Controls.Add(this.label22);
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 345);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(834, 117);
            this.panel2.TabIndex = 21;
            // 
            // panel8
            // 
            this.panel8.BackColor = System.Drawing.Color.FromArgb(255, 128, 128);
            this.panel8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel8.Controls.Add(this.txtSumTatCa);
            this.panel8.Location = new System.Drawing.Point(278, 6);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(50, 21);
            this.panel8.TabIndex = 43;
            // 
            // txtSumTatCa
            // 
            this.txtSumTatCa.BackColor = System.Drawing.Color.White;
            this.txtSumTatCa.Cursor = System.Windows.Forms.Cursors.Hand;
            this.txtSumTatCa.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSumTatCa.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSumTatCa.Location = new System.Drawing.Point(0, 0);
            this.txtSumTatCa.Name = "txtSumTatCa";
            this.txtSumTatCa.Size = new System.Drawing.Size(48, 19);
            this.txtSumTatCa.TabIndex = 1;
            this.txtSumTatCa.Text = "0";
            this.txtSumTatCa.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.txtSumTatCa.Click += new System.EventHandler(this.txtSumTatCa_Click);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(333, 10);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(44, 13);
            this.label15.TabIndex = 42;
            this.label15.Text = "Tất cả";
            // 
            // panel7
            // 
            this.panel7.BackColor = System.Drawing.Color.FromArgb(255, 128, 128);
            this.panel7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel7.Controls.Add(this.txtSumDaTTDu);
            this.panel7.Location = new System.Drawing.Point(125, 6);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(50, 21);
            this.panel7.TabIndex = 40;
            // 
            // txtSumDaTTDu
            // 
            this.txtSumDaTTDu.BackColor = System.Drawing.Color.White;
            this.txtSumDaTTDu.Cursor = System.Windows.Forms.Cursors.Hand;
            this.txtSumDaTTDu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSumDaTTDu.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSumDaTTDu.Location = new System.Drawing.Point(0, 0);
            this.txtSumDaTTDu.Name = "txtSumDaTTDu";
            this.txtSumDaTTDu.Size = new System.Drawing.Size(48, 19);
            this.txtSumDaTTDu.TabIndex = 1;
            this.txtSumDaTTDu.Text = "0";
            this.txtSumDaTTDu.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.txtSumDaTTDu.Click += new System.EventHandler(this.txtSumDaTTDu_Click);
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.Gold;
            this.panel6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel6.Controls.Add(this.txtSumConNo);
            this.panel6.Location = new System.Drawing.Point(12, 6);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(50, 21);
            this.panel6.TabIndex = 41;
            // 
            // txtSumConNo
            // 
            this.txtSumConNo.BackColor = System.Drawing.Color.FromArgb(255, 224, 192);
            this.txtSumConNo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.txtSumConNo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSumConNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSumConNo.Location = new System.Drawing.Point(0, 0);
            this.txtSumConNo.Name = "txtSumConNo";
            this.txtSumConNo.Size = new System.Drawing.Size(48, 19);
            this.txtSumConNo.TabIndex = 1;
            this.txtSumConNo.Text = "0";
            this.txtSumConNo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.txtSumConNo.Click += new System.EventHandler(this.txtSumConNo_Click);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(180, 10);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(91, 13);
            this.label17.TabIndex = 39;
            this.label17.Text = "Đã thanh toán đủ";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(67, 10);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(41, 13);
            this.label22.TabIndex = 38;
            this.label22.Text = "Còn nợ";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.txtTongCongNoDauKy);
            this.panel4.Controls.Add(this.txtTongMuaHang);
            this.panel4.Controls.Add(this.label4);
            this.panel4.Controls.Add(this.label3);
            this.panel4.Controls.Add(this.label8);
            this.panel4.Controls.Add(this.txtTongCongNoCuoiKy);
            this.panel4.Controls.Add(this.txtTongThanhToan);
            this.panel4.Controls.Add(this.txtTongTraHang);
            this.panel4.Controls.Add(this.label7);
            this.panel4.Controls.Add(this.label6);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel4.Location = new System.Drawing.Point(548, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(286, 117);
            this.panel4.TabIndex = 6;
            // 
            // txtTongCongNoDauKy
            // 
            this.txtTongCongNoDauKy.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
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
            // txtTongMuaHang
            // 
            this.txtTongMuaHang.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.txtTongMuaHang.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTongMuaHang.CustomFormat = "###,###,##0";
            this.txtTongMuaHang.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtTongMuaHang.Location = new System.Drawing.Point(130, 28);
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
            this.label4.Location = new System.Drawing.Point(7, 95);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(114, 13);
            this.label4.TabIndex = 18;
            this.label4.Text = "Tổng công nợ cuối kỳ:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 74);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(89, 13);
            this.label3.TabIndex = 18;
            this.label3.Text = "Tổng thanh toán:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(7, 52);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(77, 13);
            this.label8.TabIndex = 18;
            this.label8.Text = "Tổng trả hàng:";
            // 
            // txtTongCongNoCuoiKy
            // 
            this.txtTongCongNoCuoiKy.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.txtTongCongNoCuoiKy.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTongCongNoCuoiKy.CustomFormat = "###,###,##0";
            this.txtTongCongNoCuoiKy.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtTongCongNoCuoiKy.Location = new System.Drawing.Point(130, 93);
            this.txtTongCongNoCuoiKy.Name = "txtTongCongNoCuoiKy";
            this.txtTongCongNoCuoiKy.ReadOnly = true;
            this.txtTongCongNoCuoiKy.Size = new System.Drawing.Size(147, 18);
            this.txtTongCongNoCuoiKy.TabIndex = 15;
            this.txtTongCongNoCuoiKy.Tag = null;
            this.txtTongCongNoCuoiKy.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTongCongNoCuoiKy.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // txtTongThanhToan
            // 
            this.txtTongThanhToan.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.txtTongThanhToan.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTongThanhToan.CustomFormat = "###,###,##0";
            this.txtTongThanhToan.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtTongThanhToan.Location = new System.Drawing.Point(130, 72);
            this.txtTongThanhToan.Name = "txtTongThanhToan";
            this.txtTongThanhToan.ReadOnly = true;
            this.txtTongThanhToan.Size = new System.Drawing.Size(147, 18);
            this.txtTongThanhToan.TabIndex = 15;
            this.txtTongThanhToan.Tag = null;
            this.txtTongThanhToan.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTongThanhToan.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // txtTongTraHang
            // 
            this.txtTongTraHang.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.txtTongTraHang.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTongTraHang.CustomFormat = "###,###,##0";
            this.txtTongTraHang.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtTongTraHang.Location = new System.Drawing.Point(130, 50);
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
            this.label7.Location = new System.Drawing.Point(7, 30);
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
            this.cmdXemCongNoChiTiet});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(304, 26);
            // 
            // cmdXemCongNoChiTiet
            // 
            this.cmdXemCongNoChiTiet.Name = "cmdXemCongNoChiTiet";
            this.cmdXemCongNoChiTiet.Size = new System.Drawing.Size(303, 22);
            this.cmdXemCongNoChiTiet.Text = "Xem công nợ chi tiết của nhà cung cấp này";
            this.cmdXemCongNoChiTiet.Click += new System.EventHandler(this.cmdXemCongNoChiTiet_Click);
            // 
            // WList
            // 
            this.WList.AllowFiltering = true;
            this.WList.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Flat;
            this.WList.ColumnInfo = "2,0,0,35,0,95,Columns:";
            this.WList.ContextMenuStrip = this.contextMenuStrip1;
            this.WList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WList.ExtendLastCol = true;
            this.WList.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Solid;
            this.WList.Location = new System.Drawing.Point(0, 55);
            this.WList.Name = "WList";
            this.WList.Rows.DefaultSize = 19;
            this.WList.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.WList.Size = new System.Drawing.Size(834, 290);
            this.WList.StyleInfo = resources.GetString("WList.StyleInfo");
            this.WList.TabIndex = 26;
            this.WList.AfterSort += new C1.Win.C1FlexGrid.SortColEventHandler(this.WList_AfterSort);
            this.WList.AfterFilter += new System.EventHandler(this.WList_AfterFilter_1);
            // 
            // Frm_BaoCaoCongNoNhaCungCap_TongHop
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(239, 243, 247);
            this.ClientSize = new System.Drawing.Size(834, 462);
            this.Controls.Add(this.WList);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.toolStripMenu);
            this.Name = "Frm_BaoCaoCongNoNhaCungCap_TongHop";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CÔNG NỢ NHÀ CUNG CẤP TỔNG HỢP";
            this.Load += new System.EventHandler(this.Frm_BaoCaoCongNoTongHop_Load);
            this.toolStripMenu.ResumeLayout(false);
            this.toolStripMenu.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel8.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongCongNoDauKy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongMuaHang)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongCongNoCuoiKy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongThanhToan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongTraHang)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.WList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStripMenu;
        private System.Windows.Forms.ToolStripButton cmdRefresh;
        private System.Windows.Forms.ToolStripSeparator sepRefresh;
        private System.Windows.Forms.ToolStripButton cmdPrint;
        private System.Windows.Forms.ToolStripButton cmdQuit;
        private System.Windows.Forms.ToolStripSeparator sepPrint;
        private System.Windows.Forms.ToolStripButton cmdExportExcel;
        private System.Windows.Forms.ToolStripSeparator sepExportExcel;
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
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cboChiNhanh;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Label txtSumTatCa;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Label txtSumDaTTDu;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Label txtSumConNo;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label22;
    }
}
