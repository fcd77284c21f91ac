namespace WIN_PROJECT.QuanLyLuong
{
    partial class Frm_BangLuong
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_BangLuong));
            this.toolStripMenu = new System.Windows.Forms.ToolStrip();
            this.cmdAdd = new System.Windows.Forms.ToolStripButton();
            this.sepAdd = new System.Windows.Forms.ToolStripSeparator();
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
            this.cmdQuit = new System.Windows.Forms.ToolStripButton();
            this.panelInfo = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.txtSoChungTu = new System.Windows.Forms.TextBox();
            this.cmdRefreshSoCT = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtNgayChungTu = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.txtMaNhanVien = new System.Windows.Forms.TextBox();
            this.txtTenNhanVien = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtDienGiai = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtSoNgayCongTieuChuan = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.txtSoGioNgayCong = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.txtHeSoCongChuNhat = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.txtSoNgayCongDatChuyenCan = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.txtTyLeBaoHiem_NhanVien = new System.Windows.Forms.NumericUpDown();
            this.WList = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cmdAddRow = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.txtTongThuNhap = new C1.Win.C1Input.C1NumericEdit();
            this.label11 = new System.Windows.Forms.Label();
            this.txtTongTamUng = new C1.Win.C1Input.C1NumericEdit();
            this.label12 = new System.Windows.Forms.Label();
            this.txtTongThucLinh = new C1.Win.C1Input.C1NumericEdit();
            this.label13 = new System.Windows.Forms.Label();
            this.txtTongDaChiLuong = new C1.Win.C1Input.C1NumericEdit();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblChiNhanh = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblMaChiNhanh = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripMenu.SuspendLayout();
            this.panelInfo.SuspendLayout();
            this.panel1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSoNgayCongTieuChuan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSoGioNgayCong)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHeSoCongChuNhat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSoNgayCongDatChuyenCan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTyLeBaoHiem_NhanVien)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongThuNhap)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongTamUng)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongThucLinh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongDaChiLuong)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStripMenu
            // 
            this.toolStripMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdAdd,
            this.sepAdd,
            this.cmdEdit,
            this.sepEdit,
            this.cmdSave,
            this.sepSave,
            this.cmdUnSave,
            this.sepUnSave,
            this.cmdDel,
            this.sepDel,
            this.cmdRefresh,
            this.sepRefresh,
            this.cmdQuit});
            this.toolStripMenu.BackColor = System.Drawing.Color.Gainsboro;
            this.toolStripMenu.Location = new System.Drawing.Point(0, 0);
            this.toolStripMenu.Name = "toolStripMenu";
            this.toolStripMenu.Size = new System.Drawing.Size(1000, 25);
            this.toolStripMenu.TabIndex = 1;
            this.toolStripMenu.Text = "toolStrip1";
            // 
            // cmdAdd
            // 
            this.cmdAdd.Image = ((System.Drawing.Image)(resources.GetObject("cmdAdd.Image")));
            this.cmdAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdAdd.Name = "cmdAdd";
            this.cmdAdd.Size = new System.Drawing.Size(84, 22);
            this.cmdAdd.Text = "Thêm mới";
            this.cmdAdd.ToolTipText = "[Ctrl+N] - Thêm mới";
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
            this.cmdEdit.Size = new System.Drawing.Size(49, 22);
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
            // cmdUnSave
            // 
            this.cmdUnSave.Image = ((System.Drawing.Image)(resources.GetObject("cmdUnSave.Image")));
            this.cmdUnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdUnSave.Name = "cmdUnSave";
            this.cmdUnSave.Size = new System.Drawing.Size(91, 22);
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
            this.cmdDel.Size = new System.Drawing.Size(49, 22);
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
            this.cmdRefresh.Size = new System.Drawing.Size(77, 22);
            this.cmdRefresh.Text = "Làm mới";
            this.cmdRefresh.ToolTipText = "[F5] - Làm mới";
            this.cmdRefresh.Click += new System.EventHandler(this.cmdRefresh_Click);
            // 
            // sepRefresh
            // 
            this.sepRefresh.Name = "sepRefresh";
            this.sepRefresh.Size = new System.Drawing.Size(6, 25);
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
            this.panelInfo.Controls.Add(this.cmdRefreshSoCT);
            this.panelInfo.Controls.Add(this.label2);
            this.panelInfo.Controls.Add(this.txtNgayChungTu);
            this.panelInfo.Controls.Add(this.label3);
            this.panelInfo.Controls.Add(this.txtMaNhanVien);
            this.panelInfo.Controls.Add(this.txtTenNhanVien);
            this.panelInfo.Controls.Add(this.label4);
            this.panelInfo.Controls.Add(this.txtDienGiai);
            this.panelInfo.Controls.Add(this.label5);
            this.panelInfo.Controls.Add(this.txtSoNgayCongTieuChuan);
            this.panelInfo.Controls.Add(this.label6);
            this.panelInfo.Controls.Add(this.txtSoGioNgayCong);
            this.panelInfo.Controls.Add(this.label7);
            this.panelInfo.Controls.Add(this.txtHeSoCongChuNhat);
            this.panelInfo.Controls.Add(this.label8);
            this.panelInfo.Controls.Add(this.txtSoNgayCongDatChuyenCan);
            this.panelInfo.Controls.Add(this.label9);
            this.panelInfo.Controls.Add(this.txtTyLeBaoHiem_NhanVien);
            this.panelInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(243)))), ((int)(((byte)(247)))));
            this.panelInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelInfo.Name = "panelInfo";
            this.panelInfo.Size = new System.Drawing.Size(1000, 96);
            this.panelInfo.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Số chứng từ:";
            // 
            // txtSoChungTu
            // 
            this.txtSoChungTu.Location = new System.Drawing.Point(13, 24);
            this.txtSoChungTu.Name = "txtSoChungTu";
            this.txtSoChungTu.Size = new System.Drawing.Size(120, 20);
            this.txtSoChungTu.TabIndex = 1;
            // 
            // cmdRefreshSoCT
            // 
            this.cmdRefreshSoCT.Location = new System.Drawing.Point(134, 23);
            this.cmdRefreshSoCT.Name = "cmdRefreshSoCT";
            this.cmdRefreshSoCT.Size = new System.Drawing.Size(24, 22);
            this.cmdRefreshSoCT.TabIndex = 2;
            this.cmdRefreshSoCT.Text = "...";
            this.cmdRefreshSoCT.UseVisualStyleBackColor = true;
            this.cmdRefreshSoCT.Click += new System.EventHandler(this.cmdRefreshSoCT_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(165, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(70, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Ngày tháng:";
            // 
            // txtNgayChungTu
            // 
            this.txtNgayChungTu.CustomFormat = "dd/MM/yyyy";
            this.txtNgayChungTu.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtNgayChungTu.Location = new System.Drawing.Point(168, 24);
            this.txtNgayChungTu.Name = "txtNgayChungTu";
            this.txtNgayChungTu.Size = new System.Drawing.Size(100, 20);
            this.txtNgayChungTu.TabIndex = 3;
            this.txtNgayChungTu.ValueChanged += new System.EventHandler(this.txtNgayChungTu_ValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(275, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(64, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Người lập:";
            // 
            // txtMaNhanVien
            // 
            this.txtMaNhanVien.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtMaNhanVien.Location = new System.Drawing.Point(278, 24);
            this.txtMaNhanVien.Name = "txtMaNhanVien";
            this.txtMaNhanVien.ReadOnly = true;
            this.txtMaNhanVien.Size = new System.Drawing.Size(80, 20);
            this.txtMaNhanVien.TabIndex = 4;
            // 
            // txtTenNhanVien
            // 
            this.txtTenNhanVien.Location = new System.Drawing.Point(359, 24);
            this.txtTenNhanVien.Name = "txtTenNhanVien";
            this.txtTenNhanVien.ReadOnly = true;
            this.txtTenNhanVien.Size = new System.Drawing.Size(180, 20);
            this.txtTenNhanVien.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(546, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(64, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Diễn giải:";
            // 
            // txtDienGiai
            // 
            this.txtDienGiai.Location = new System.Drawing.Point(549, 24);
            this.txtDienGiai.Name = "txtDienGiai";
            this.txtDienGiai.Size = new System.Drawing.Size(380, 20);
            this.txtDienGiai.TabIndex = 6;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 50);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(100, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Ngày công chuẩn:";
            // 
            // txtSoNgayCongTieuChuan
            // 
            this.txtSoNgayCongTieuChuan.DecimalPlaces = 1;
            this.txtSoNgayCongTieuChuan.Location = new System.Drawing.Point(13, 66);
            this.txtSoNgayCongTieuChuan.Maximum = new decimal(new int[] {
            31,
            0,
            0,
            0});
            this.txtSoNgayCongTieuChuan.Name = "txtSoNgayCongTieuChuan";
            this.txtSoNgayCongTieuChuan.Size = new System.Drawing.Size(100, 20);
            this.txtSoNgayCongTieuChuan.TabIndex = 7;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(125, 50);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(112, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "Giờ một ngày công:";
            // 
            // txtSoGioNgayCong
            // 
            this.txtSoGioNgayCong.DecimalPlaces = 1;
            this.txtSoGioNgayCong.Location = new System.Drawing.Point(128, 66);
            this.txtSoGioNgayCong.Maximum = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.txtSoGioNgayCong.Name = "txtSoGioNgayCong";
            this.txtSoGioNgayCong.Size = new System.Drawing.Size(100, 20);
            this.txtSoGioNgayCong.TabIndex = 8;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(240, 50);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(124, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Hệ số công chủ nhật:";
            // 
            // txtHeSoCongChuNhat
            // 
            this.txtHeSoCongChuNhat.DecimalPlaces = 1;
            this.txtHeSoCongChuNhat.Location = new System.Drawing.Point(243, 66);
            this.txtHeSoCongChuNhat.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.txtHeSoCongChuNhat.Name = "txtHeSoCongChuNhat";
            this.txtHeSoCongChuNhat.Size = new System.Drawing.Size(100, 20);
            this.txtHeSoCongChuNhat.TabIndex = 9;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(355, 50);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(154, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "Ngày công đạt chuyên cần:";
            // 
            // txtSoNgayCongDatChuyenCan
            // 
            this.txtSoNgayCongDatChuyenCan.DecimalPlaces = 1;
            this.txtSoNgayCongDatChuyenCan.Location = new System.Drawing.Point(358, 66);
            this.txtSoNgayCongDatChuyenCan.Maximum = new decimal(new int[] {
            31,
            0,
            0,
            0});
            this.txtSoNgayCongDatChuyenCan.Name = "txtSoNgayCongDatChuyenCan";
            this.txtSoNgayCongDatChuyenCan.Size = new System.Drawing.Size(100, 20);
            this.txtSoNgayCongDatChuyenCan.TabIndex = 10;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(520, 50);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(166, 13);
            this.label9.TabIndex = 0;
            this.label9.Text = "Tỷ lệ bảo hiểm NV đóng (%):";
            // 
            // txtTyLeBaoHiem_NhanVien
            // 
            this.txtTyLeBaoHiem_NhanVien.DecimalPlaces = 2;
            this.txtTyLeBaoHiem_NhanVien.Location = new System.Drawing.Point(523, 66);
            this.txtTyLeBaoHiem_NhanVien.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.txtTyLeBaoHiem_NhanVien.Name = "txtTyLeBaoHiem_NhanVien";
            this.txtTyLeBaoHiem_NhanVien.Size = new System.Drawing.Size(100, 20);
            this.txtTyLeBaoHiem_NhanVien.TabIndex = 11;
            // 
            // WList
            // 
            this.WList.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
            this.WList.ColumnInfo = "2,0,0,35,0,95,Columns:";
            this.WList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WList.ExtendLastCol = true;
            this.WList.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Solid;
            this.WList.Name = "WList";
            this.WList.Rows.DefaultSize = 19;
            this.WList.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.WList.StyleInfo = resources.GetString("WList.StyleInfo");
            this.WList.TabIndex = 12;
            this.WList.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.WList_BeforeEdit);
            this.WList.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.WList_AfterEdit);
            this.WList.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.WList_CellButtonClick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cmdAddRow);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.txtTongThuNhap);
            this.panel1.Controls.Add(this.label11);
            this.panel1.Controls.Add(this.txtTongTamUng);
            this.panel1.Controls.Add(this.label12);
            this.panel1.Controls.Add(this.txtTongThucLinh);
            this.panel1.Controls.Add(this.label13);
            this.panel1.Controls.Add(this.txtTongDaChiLuong);
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(243)))), ((int)(((byte)(247)))));
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1000, 56);
            this.panel1.TabIndex = 13;
            // 
            // cmdAddRow
            // 
            this.cmdAddRow.Location = new System.Drawing.Point(10, 14);
            this.cmdAddRow.Name = "cmdAddRow";
            this.cmdAddRow.Size = new System.Drawing.Size(130, 26);
            this.cmdAddRow.TabIndex = 0;
            this.cmdAddRow.Text = "Thêm nhân viên";
            this.cmdAddRow.UseVisualStyleBackColor = true;
            this.cmdAddRow.Click += new System.EventHandler(this.cmdAddRow_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(470, 10);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(82, 13);
            this.label10.TabIndex = 0;
            this.label10.Text = "Tổng thu nhập";
            // 
            // txtTongThuNhap
            // 
            this.txtTongThuNhap.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtTongThuNhap.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTongThuNhap.CustomFormat = "###,###,###,##0";
            this.txtTongThuNhap.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtTongThuNhap.Location = new System.Drawing.Point(555, 8);
            this.txtTongThuNhap.Name = "txtTongThuNhap";
            this.txtTongThuNhap.ReadOnly = true;
            this.txtTongThuNhap.Size = new System.Drawing.Size(130, 18);
            this.txtTongThuNhap.TabIndex = 1;
            this.txtTongThuNhap.Tag = null;
            this.txtTongThuNhap.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTongThuNhap.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(470, 32);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(76, 13);
            this.label11.TabIndex = 0;
            this.label11.Text = "Tổng tạm ứng";
            // 
            // txtTongTamUng
            // 
            this.txtTongTamUng.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtTongTamUng.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTongTamUng.CustomFormat = "###,###,###,##0";
            this.txtTongTamUng.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtTongTamUng.Location = new System.Drawing.Point(555, 30);
            this.txtTongTamUng.Name = "txtTongTamUng";
            this.txtTongTamUng.ReadOnly = true;
            this.txtTongTamUng.Size = new System.Drawing.Size(130, 18);
            this.txtTongTamUng.TabIndex = 2;
            this.txtTongTamUng.Tag = null;
            this.txtTongTamUng.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTongTamUng.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(710, 10);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(88, 13);
            this.label12.TabIndex = 0;
            this.label12.Text = "Tổng thực lĩnh";
            // 
            // txtTongThucLinh
            // 
            this.txtTongThucLinh.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtTongThucLinh.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTongThucLinh.CustomFormat = "###,###,###,##0";
            this.txtTongThucLinh.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtTongThucLinh.Location = new System.Drawing.Point(795, 8);
            this.txtTongThucLinh.Name = "txtTongThucLinh";
            this.txtTongThucLinh.ReadOnly = true;
            this.txtTongThucLinh.Size = new System.Drawing.Size(130, 18);
            this.txtTongThucLinh.TabIndex = 3;
            this.txtTongThucLinh.Tag = null;
            this.txtTongThucLinh.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTongThucLinh.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(710, 32);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(70, 13);
            this.label13.TabIndex = 0;
            this.label13.Text = "Tổng đã chi";
            // 
            // txtTongDaChiLuong
            // 
            this.txtTongDaChiLuong.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtTongDaChiLuong.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTongDaChiLuong.CustomFormat = "###,###,###,##0";
            this.txtTongDaChiLuong.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtTongDaChiLuong.Location = new System.Drawing.Point(795, 30);
            this.txtTongDaChiLuong.Name = "txtTongDaChiLuong";
            this.txtTongDaChiLuong.ReadOnly = true;
            this.txtTongDaChiLuong.Size = new System.Drawing.Size(130, 18);
            this.txtTongDaChiLuong.TabIndex = 4;
            this.txtTongDaChiLuong.Tag = null;
            this.txtTongDaChiLuong.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTongDaChiLuong.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblChiNhanh,
            this.lblMaChiNhanh});
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1000, 22);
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
            // Frm_BangLuong
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 600);
            this.Controls.Add(this.WList);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelInfo);
            this.Controls.Add(this.toolStripMenu);
            this.Controls.Add(this.statusStrip1);
            this.Name = "Frm_BangLuong";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "BẢNG LƯƠNG";
            this.Load += new System.EventHandler(this.Frm_BangLuong_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtSoNgayCongTieuChuan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSoGioNgayCong)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHeSoCongChuNhat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSoNgayCongDatChuyenCan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTyLeBaoHiem_NhanVien)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongThuNhap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongTamUng)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongThucLinh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongDaChiLuong)).EndInit();
            this.toolStripMenu.ResumeLayout(false);
            this.toolStripMenu.PerformLayout();
            this.panelInfo.ResumeLayout(false);
            this.panelInfo.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStripMenu;
        private System.Windows.Forms.ToolStripButton cmdAdd;
        private System.Windows.Forms.ToolStripSeparator sepAdd;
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
        private System.Windows.Forms.ToolStripButton cmdQuit;
        private System.Windows.Forms.Panel panelInfo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtSoChungTu;
        private System.Windows.Forms.Button cmdRefreshSoCT;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker txtNgayChungTu;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtMaNhanVien;
        private System.Windows.Forms.TextBox txtTenNhanVien;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtDienGiai;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown txtSoNgayCongTieuChuan;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown txtSoGioNgayCong;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown txtHeSoCongChuNhat;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown txtSoNgayCongDatChuyenCan;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown txtTyLeBaoHiem_NhanVien;
        private C1.Win.C1FlexGrid.C1FlexGrid WList;
        private System.Windows.Forms.Panel panel1;
        internal System.Windows.Forms.Button cmdAddRow;
        private System.Windows.Forms.Label label10;
        private C1.Win.C1Input.C1NumericEdit txtTongThuNhap;
        private System.Windows.Forms.Label label11;
        private C1.Win.C1Input.C1NumericEdit txtTongTamUng;
        private System.Windows.Forms.Label label12;
        private C1.Win.C1Input.C1NumericEdit txtTongThucLinh;
        private System.Windows.Forms.Label label13;
        private C1.Win.C1Input.C1NumericEdit txtTongDaChiLuong;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblChiNhanh;
        private System.Windows.Forms.ToolStripStatusLabel lblMaChiNhanh;
    }
}
