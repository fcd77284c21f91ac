namespace WIN_PROJECT.BaoCao
{
    partial class Frm_DanhSachGiaoHangChiTiet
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_DanhSachGiaoHangChiTiet));
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.txtTongTienHang = new C1.Win.C1Input.C1NumericEdit();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txtTongDienTich = new C1.Win.C1Input.C1NumericEdit();
            this.txtTongConNo = new C1.Win.C1Input.C1NumericEdit();
            this.txtTongDaThanhToan = new C1.Win.C1Input.C1NumericEdit();
            this.txtTongDaTraHang = new C1.Win.C1Input.C1NumericEdit();
            this.txtTongTienChietKhau = new C1.Win.C1Input.C1NumericEdit();
            this.label11 = new System.Windows.Forms.Label();
            this.txtTongTienThue = new C1.Win.C1Input.C1NumericEdit();
            this.label10 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.cmdXoaChatLieu = new System.Windows.Forms.Button();
            this.cmdChonChatLieu = new System.Windows.Forms.Button();
            this.txtTenChatLieu = new System.Windows.Forms.TextBox();
            this.txtMaChatLieu = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.cmdXoaNV = new System.Windows.Forms.Button();
            this.cmdXoaKH = new System.Windows.Forms.Button();
            this.cmdChonNV = new System.Windows.Forms.Button();
            this.cmdChonKH = new System.Windows.Forms.Button();
            this.txtTenNV = new System.Windows.Forms.TextBox();
            this.txtMaNV = new System.Windows.Forms.TextBox();
            this.txtTenKH = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtMaKH = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtDenNgay = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.txtTuNgay = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.toolStripMenu = new System.Windows.Forms.ToolStrip();
            this.cmdAdd = new System.Windows.Forms.ToolStripButton();
            this.sepAdd = new System.Windows.Forms.ToolStripSeparator();
            this.cmdEdit = new System.Windows.Forms.ToolStripButton();
            this.sepUnSave = new System.Windows.Forms.ToolStripSeparator();
            this.cmdRefresh = new System.Windows.Forms.ToolStripButton();
            this.sepRefresh = new System.Windows.Forms.ToolStripSeparator();
            this.cmdPrint = new System.Windows.Forms.ToolStripButton();
            this.cmdQuit = new System.Windows.Forms.ToolStripButton();
            this.sepPrint = new System.Windows.Forms.ToolStripSeparator();
            this.cmdExportExcel = new System.Windows.Forms.ToolStripButton();
            this.sepExportExcel = new System.Windows.Forms.ToolStripSeparator();
            this.WList = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.label13 = new System.Windows.Forms.Label();
            this.cboChiNhanh = new System.Windows.Forms.ComboBox();
            this.panel1.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongTienHang)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongDienTich)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongConNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongDaThanhToan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongDaTraHang)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongTienChietKhau)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongTienThue)).BeginInit();
            this.panel3.SuspendLayout();
            this.toolStripMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WList)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 435);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1172, 27);
            this.panel1.TabIndex = 16;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.txtTongTienHang);
            this.panel4.Controls.Add(this.label9);
            this.panel4.Controls.Add(this.label8);
            this.panel4.Controls.Add(this.txtTongDienTich);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(1172, 27);
            this.panel4.TabIndex = 14;
            // 
            // txtTongTienHang
            // 
            this.txtTongTienHang.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTongTienHang.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.txtTongTienHang.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTongTienHang.CustomFormat = "###,###,##0";
            this.txtTongTienHang.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTongTienHang.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.txtTongTienHang.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtTongTienHang.Location = new System.Drawing.Point(1000, 5);
            this.txtTongTienHang.Name = "txtTongTienHang";
            this.txtTongTienHang.ReadOnly = true;
            this.txtTongTienHang.Size = new System.Drawing.Size(155, 18);
            this.txtTongTienHang.TabIndex = 9;
            this.txtTongTienHang.Tag = null;
            this.txtTongTienHang.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTongTienHang.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(652, 7);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(80, 13);
            this.label9.TabIndex = 12;
            this.label9.Text = "Tổng diện tích:";
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(913, 7);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(85, 13);
            this.label8.TabIndex = 12;
            this.label8.Text = "Tổng thành tiền:";
            // 
            // txtTongDienTich
            // 
            this.txtTongDienTich.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTongDienTich.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.txtTongDienTich.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTongDienTich.CustomFormat = "###,###,##0.##";
            this.txtTongDienTich.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTongDienTich.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.txtTongDienTich.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtTongDienTich.Location = new System.Drawing.Point(737, 5);
            this.txtTongDienTich.Name = "txtTongDienTich";
            this.txtTongDienTich.ReadOnly = true;
            this.txtTongDienTich.Size = new System.Drawing.Size(155, 18);
            this.txtTongDienTich.TabIndex = 9;
            this.txtTongDienTich.Tag = null;
            this.txtTongDienTich.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTongDienTich.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // txtTongConNo
            // 
            this.txtTongConNo.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.txtTongConNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTongConNo.CustomFormat = "###,###,##0";
            this.txtTongConNo.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtTongConNo.Location = new System.Drawing.Point(854, 190);
            this.txtTongConNo.Name = "txtTongConNo";
            this.txtTongConNo.ReadOnly = true;
            this.txtTongConNo.Size = new System.Drawing.Size(115, 18);
            this.txtTongConNo.TabIndex = 9;
            this.txtTongConNo.Tag = null;
            this.txtTongConNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTongConNo.Visible = false;
            this.txtTongConNo.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // txtTongDaThanhToan
            // 
            this.txtTongDaThanhToan.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.txtTongDaThanhToan.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTongDaThanhToan.CustomFormat = "###,###,##0";
            this.txtTongDaThanhToan.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtTongDaThanhToan.Location = new System.Drawing.Point(854, 211);
            this.txtTongDaThanhToan.Name = "txtTongDaThanhToan";
            this.txtTongDaThanhToan.ReadOnly = true;
            this.txtTongDaThanhToan.Size = new System.Drawing.Size(115, 18);
            this.txtTongDaThanhToan.TabIndex = 9;
            this.txtTongDaThanhToan.Tag = null;
            this.txtTongDaThanhToan.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTongDaThanhToan.Visible = false;
            this.txtTongDaThanhToan.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // txtTongDaTraHang
            // 
            this.txtTongDaTraHang.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.txtTongDaTraHang.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTongDaTraHang.CustomFormat = "###,###,##0";
            this.txtTongDaTraHang.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtTongDaTraHang.Location = new System.Drawing.Point(854, 217);
            this.txtTongDaTraHang.Name = "txtTongDaTraHang";
            this.txtTongDaTraHang.ReadOnly = true;
            this.txtTongDaTraHang.Size = new System.Drawing.Size(115, 18);
            this.txtTongDaTraHang.TabIndex = 9;
            this.txtTongDaTraHang.Tag = null;
            this.txtTongDaTraHang.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTongDaTraHang.Visible = false;
            this.txtTongDaTraHang.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // txtTongTienChietKhau
            // 
            this.txtTongTienChietKhau.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.txtTongTienChietKhau.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTongTienChietKhau.CustomFormat = "###,###,##0";
            this.txtTongTienChietKhau.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtTongTienChietKhau.Location = new System.Drawing.Point(854, 194);
            this.txtTongTienChietKhau.Name = "txtTongTienChietKhau";
            this.txtTongTienChietKhau.ReadOnly = true;
            this.txtTongTienChietKhau.Size = new System.Drawing.Size(115, 18);
            this.txtTongTienChietKhau.TabIndex = 9;
            this.txtTongTienChietKhau.Tag = null;
            this.txtTongTienChietKhau.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTongTienChietKhau.Visible = false;
            this.txtTongTienChietKhau.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(781, 186);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(71, 13);
            this.label11.TabIndex = 10;
            this.label11.Text = "Tổng còn nợ:";
            this.label11.Visible = false;
            // 
            // txtTongTienThue
            // 
            this.txtTongTienThue.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.txtTongTienThue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTongTienThue.CustomFormat = "###,###,##0";
            this.txtTongTienThue.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtTongTienThue.Location = new System.Drawing.Point(842, 211);
            this.txtTongTienThue.Name = "txtTongTienThue";
            this.txtTongTienThue.ReadOnly = true;
            this.txtTongTienThue.Size = new System.Drawing.Size(115, 18);
            this.txtTongTienThue.TabIndex = 9;
            this.txtTongTienThue.Tag = null;
            this.txtTongTienThue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTongTienThue.Visible = false;
            this.txtTongTienThue.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(811, 211);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(105, 13);
            this.label10.TabIndex = 10;
            this.label10.Text = "Tổng đã thanh toán:";
            this.label10.Visible = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(799, 207);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(108, 13);
            this.label7.TabIndex = 11;
            this.label7.Text = "Tổng tiền chiết khấu:";
            this.label7.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(814, 216);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(93, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "Tổng đã trả hàng:";
            this.label5.Visible = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(811, 211);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(82, 13);
            this.label6.TabIndex = 10;
            this.label6.Text = "Tổng tiền hàng:";
            this.label6.Visible = false;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(239, 243, 247);
            this.panel3.Controls.Add(this.label13);
            this.panel3.Controls.Add(this.cboChiNhanh);
            this.panel3.Controls.Add(this.cmdXoaChatLieu);
            this.panel3.Controls.Add(this.cmdChonChatLieu);
            this.panel3.Controls.Add(this.txtTenChatLieu);
            this.panel3.Controls.Add(this.txtMaChatLieu);
            this.panel3.Controls.Add(this.label12);
            this.panel3.Controls.Add(this.cmdXoaNV);
            this.panel3.Controls.Add(this.cmdXoaKH);
            this.panel3.Controls.Add(this.cmdChonNV);
            this.panel3.Controls.Add(this.cmdChonKH);
            this.panel3.Controls.Add(this.txtTenNV);
            this.panel3.Controls.Add(this.txtMaNV);
            this.panel3.Controls.Add(this.txtTenKH);
            this.panel3.Controls.Add(this.label4);
            this.panel3.Controls.Add(this.txtMaKH);
            this.panel3.Controls.Add(this.label3);
            this.panel3.Controls.Add(this.txtDenNgay);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Controls.Add(this.txtTuNgay);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 25);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1172, 58);
            this.panel3.TabIndex = 14;
            // 
            // cmdXoaChatLieu
            // 
            this.cmdXoaChatLieu.BackColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.cmdXoaChatLieu.Location = new System.Drawing.Point(1134, 4);
            this.cmdXoaChatLieu.Name = "cmdXoaChatLieu";
            this.cmdXoaChatLieu.Size = new System.Drawing.Size(32, 22);
            this.cmdXoaChatLieu.TabIndex = 24;
            this.cmdXoaChatLieu.Text = "-";
            this.cmdXoaChatLieu.UseVisualStyleBackColor = false;
            this.cmdXoaChatLieu.Click += new System.EventHandler(this.cmdXoaChatLieu_Click);
            // 
            // cmdChonChatLieu
            // 
            this.cmdChonChatLieu.BackColor = System.Drawing.SystemColors.Highlight;
            this.cmdChonChatLieu.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdChonChatLieu.Location = new System.Drawing.Point(1102, 4);
            this.cmdChonChatLieu.Name = "cmdChonChatLieu";
            this.cmdChonChatLieu.Size = new System.Drawing.Size(32, 22);
            this.cmdChonChatLieu.TabIndex = 23;
            this.cmdChonChatLieu.Text = "+";
            this.cmdChonChatLieu.UseVisualStyleBackColor = false;
            this.cmdChonChatLieu.Click += new System.EventHandler(this.cmdChonChatLieu_Click);
            // 
            // txtTenChatLieu
            // 
            this.txtTenChatLieu.Location = new System.Drawing.Point(916, 5);
            this.txtTenChatLieu.Name = "txtTenChatLieu";
            this.txtTenChatLieu.ReadOnly = true;
            this.txtTenChatLieu.Size = new System.Drawing.Size(185, 20);
            this.txtTenChatLieu.TabIndex = 21;
            // 
            // txtMaChatLieu
            // 
            this.txtMaChatLieu.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.txtMaChatLieu.Location = new System.Drawing.Point(828, 5);
            this.txtMaChatLieu.Name = "txtMaChatLieu";
            this.txtMaChatLieu.ReadOnly = true;
            this.txtMaChatLieu.Size = new System.Drawing.Size(85, 20);
            this.txtMaChatLieu.TabIndex = 22;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(774, 9);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(51, 13);
            this.label12.TabIndex = 20;
            this.label12.Text = "Chất liệu:";
            // 
            // cmdXoaNV
            // 
            this.cmdXoaNV.BackColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.cmdXoaNV.Location = new System.Drawing.Point(736, 28);
            this.cmdXoaNV.Name = "cmdXoaNV";
            this.cmdXoaNV.Size = new System.Drawing.Size(32, 22);
            this.cmdXoaNV.TabIndex = 19;
            this.cmdXoaNV.Text = "-";
            this.cmdXoaNV.UseVisualStyleBackColor = false;
            this.cmdXoaNV.Click += new System.EventHandler(this.cmdXoaNV_Click);
            // 
            // cmdXoaKH
            // 
            this.cmdXoaKH.BackColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.cmdXoaKH.Location = new System.Drawing.Point(736, 5);
            this.cmdXoaKH.Name = "cmdXoaKH";
            this.cmdXoaKH.Size = new System.Drawing.Size(32, 22);
            this.cmdXoaKH.TabIndex = 19;
            this.cmdXoaKH.Text = "-";
            this.cmdXoaKH.UseVisualStyleBackColor = false;
            this.cmdXoaKH.Click += new System.EventHandler(this.cmdXoaKH_Click);
            // 
            // cmdChonNV
            // 
            this.cmdChonNV.BackColor = System.Drawing.SystemColors.Highlight;
            this.cmdChonNV.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdChonNV.Location = new System.Drawing.Point(704, 28);
            this.cmdChonNV.Name = "cmdChonNV";
            this.cmdChonNV.Size = new System.Drawing.Size(32, 22);
            this.cmdChonNV.TabIndex = 18;
            this.cmdChonNV.Text = "+";
            this.cmdChonNV.UseVisualStyleBackColor = false;
            this.cmdChonNV.Click += new System.EventHandler(this.cmdChonNV_Click);
            // 
            // cmdChonKH
            // 
            this.cmdChonKH.BackColor = System.Drawing.SystemColors.Highlight;
            this.cmdChonKH.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdChonKH.Location = new System.Drawing.Point(704, 5);
            this.cmdChonKH.Name = "cmdChonKH";
            this.cmdChonKH.Size = new System.Drawing.Size(32, 22);
            this.cmdChonKH.TabIndex = 18;
            this.cmdChonKH.Text = "+";
            this.cmdChonKH.UseVisualStyleBackColor = false;
            this.cmdChonKH.Click += new System.EventHandler(this.cmdChonKH_Click);
            // 
            // txtTenNV
            // 
            this.txtTenNV.Location = new System.Drawing.Point(518, 29);
            this.txtTenNV.Name = "txtTenNV";
            this.txtTenNV.ReadOnly = true;
            this.txtTenNV.Size = new System.Drawing.Size(185, 20);
            this.txtTenNV.TabIndex = 16;
            // 
            // txtMaNV
            // 
            this.txtMaNV.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.txtMaNV.Location = new System.Drawing.Point(429, 29);
            this.txtMaNV.Name = "txtMaNV";
            this.txtMaNV.ReadOnly = true;
            this.txtMaNV.Size = new System.Drawing.Size(85, 20);
            this.txtMaNV.TabIndex = 17;
            // 
            // txtTenKH
            // 
            this.txtTenKH.Location = new System.Drawing.Point(518, 6);
            this.txtTenKH.Name = "txtTenKH";
            this.txtTenKH.ReadOnly = true;
            this.txtTenKH.Size = new System.Drawing.Size(185, 20);
            this.txtTenKH.TabIndex = 16;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(342, 32);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(82, 13);
            this.label4.TabIndex = 15;
            this.label4.Text = "Nhân viên xuất:";
            // 
            // txtMaKH
            // 
            this.txtMaKH.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.txtMaKH.Location = new System.Drawing.Point(429, 6);
            this.txtMaKH.Name = "txtMaKH";
            this.txtMaKH.ReadOnly = true;
            this.txtMaKH.Size = new System.Drawing.Size(85, 20);
            this.txtMaKH.TabIndex = 17;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(342, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(68, 13);
            this.label3.TabIndex = 15;
            this.label3.Text = "Khách hàng:";
            // 
            // txtDenNgay
            // 
            this.txtDenNgay.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtDenNgay.Location = new System.Drawing.Point(240, 25);
            this.txtDenNgay.Name = "txtDenNgay";
            this.txtDenNgay.Size = new System.Drawing.Size(89, 20);
            this.txtDenNgay.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(237, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Đến ngày:";
            // 
            // txtTuNgay
            // 
            this.txtTuNgay.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtTuNgay.Location = new System.Drawing.Point(145, 25);
            this.txtTuNgay.Name = "txtTuNgay";
            this.txtTuNgay.Size = new System.Drawing.Size(89, 20);
            this.txtTuNgay.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(142, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Từ ngày:";
            // 
            // toolStripMenu
            // 
            this.toolStripMenu.BackColor = System.Drawing.Color.Gainsboro;
            this.toolStripMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdAdd,
            this.sepAdd,
            this.cmdEdit,
            this.sepUnSave,
            this.cmdRefresh,
            this.sepRefresh,
            this.cmdPrint,
            this.cmdQuit,
            this.sepPrint,
            this.cmdExportExcel,
            this.sepExportExcel});
            this.toolStripMenu.Location = new System.Drawing.Point(0, 0);
            this.toolStripMenu.Name = "toolStripMenu";
            this.toolStripMenu.Size = new System.Drawing.Size(1172, 25);
            this.toolStripMenu.TabIndex = 12;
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
            this.cmdAdd.Visible = false;
            this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
            // 
            // sepAdd
            // 
            this.sepAdd.Name = "sepAdd";
            this.sepAdd.Size = new System.Drawing.Size(6, 25);
            // 
            // cmdEdit
            // 
            this.cmdEdit.Image = ((System.Drawing.Image)(resources.GetObject("cmdEdit.Image")));
            this.cmdEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdEdit.Name = "cmdEdit";
            this.cmdEdit.Size = new System.Drawing.Size(46, 22);
            this.cmdEdit.Text = "Sửa";
            this.cmdEdit.ToolTipText = "[F2] - Sửa";
            this.cmdEdit.Visible = false;
            this.cmdEdit.Click += new System.EventHandler(this.cmdEdit_Click);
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
            // sepRefresh
            // 
            this.sepRefresh.Name = "sepRefresh";
            this.sepRefresh.Size = new System.Drawing.Size(6, 25);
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
            this.sepPrint.Visible = false;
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
            // WList
            // 
            this.WList.AllowFiltering = true;
            this.WList.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
            this.WList.ColumnInfo = "2,0,0,35,0,95,Columns:";
            this.WList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WList.ExtendLastCol = true;
            this.WList.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Solid;
            this.WList.Location = new System.Drawing.Point(0, 83);
            this.WList.Name = "WList";
            this.WList.Rows.DefaultSize = 19;
            this.WList.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.WList.Size = new System.Drawing.Size(1172, 352);
            this.WList.StyleInfo = resources.GetString("WList.StyleInfo");
            this.WList.TabIndex = 25;
            this.WList.AfterSort += new C1.Win.C1FlexGrid.SortColEventHandler(this.WList_AfterSort);
            this.WList.AfterFilter += new System.EventHandler(this.WList_AfterFilter);
            this.WList.DoubleClick += new System.EventHandler(this.WList_DoubleClick);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(9, 9);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(90, 13);
            this.label13.TabIndex = 36;
            this.label13.Text = "Dữ liệu chi nhánh";
            // 
            // cboChiNhanh
            // 
            this.cboChiNhanh.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboChiNhanh.FormattingEnabled = true;
            this.cboChiNhanh.Location = new System.Drawing.Point(12, 24);
            this.cboChiNhanh.Name = "cboChiNhanh";
            this.cboChiNhanh.Size = new System.Drawing.Size(121, 21);
            this.cboChiNhanh.TabIndex = 35;
            // 
            // Frm_DanhSachGiaoHangChiTiet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(239, 243, 247);
            this.ClientSize = new System.Drawing.Size(1172, 462);
            this.Controls.Add(this.WList);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.toolStripMenu);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.txtTongTienThue);
            this.Controls.Add(this.txtTongDaTraHang);
            this.Controls.Add(this.txtTongConNo);
            this.Controls.Add(this.txtTongDaThanhToan);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.txtTongTienChietKhau);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.KeyPreview = true;
            this.Name = "Frm_DanhSachGiaoHangChiTiet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DANH SÁCH ";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Frm_HoaDonBanHangList_Load);
            this.panel1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongTienHang)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongDienTich)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongConNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongDaThanhToan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongDaTraHang)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongTienChietKhau)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongTienThue)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.toolStripMenu.ResumeLayout(false);
            this.toolStripMenu.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStripMenu;
        private System.Windows.Forms.ToolStripButton cmdAdd;
        private System.Windows.Forms.ToolStripSeparator sepAdd;
        private System.Windows.Forms.ToolStripButton cmdEdit;
        private System.Windows.Forms.ToolStripSeparator sepUnSave;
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
        private System.Windows.Forms.Button cmdXoaNV;
        private System.Windows.Forms.Button cmdXoaKH;
        private System.Windows.Forms.Button cmdChonNV;
        private System.Windows.Forms.Button cmdChonKH;
        private System.Windows.Forms.TextBox txtTenNV;
        private System.Windows.Forms.TextBox txtMaNV;
        private System.Windows.Forms.TextBox txtTenKH;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtMaKH;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel4;
        private C1.Win.C1Input.C1NumericEdit txtTongTienHang;
        private System.Windows.Forms.Label label9;
        private C1.Win.C1Input.C1NumericEdit txtTongTienChietKhau;
        private System.Windows.Forms.Label label8;
        private C1.Win.C1Input.C1NumericEdit txtTongTienThue;
        private System.Windows.Forms.Label label7;
        private C1.Win.C1Input.C1NumericEdit txtTongDienTich;
        private System.Windows.Forms.Label label6;
        private C1.Win.C1Input.C1NumericEdit txtTongConNo;
        private C1.Win.C1Input.C1NumericEdit txtTongDaThanhToan;
        private C1.Win.C1Input.C1NumericEdit txtTongDaTraHang;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label5;
        private C1.Win.C1FlexGrid.C1FlexGrid WList;
        private System.Windows.Forms.Button cmdXoaChatLieu;
        private System.Windows.Forms.Button cmdChonChatLieu;
        private System.Windows.Forms.TextBox txtTenChatLieu;
        private System.Windows.Forms.TextBox txtMaChatLieu;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox cboChiNhanh;
    }
}
