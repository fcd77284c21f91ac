namespace WIN_PROJECT.XuatHD
{
    partial class Frm_XuatHoaDon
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_XuatHoaDon));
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
            this.cmdPrint = new System.Windows.Forms.ToolStripButton();
            this.cmdQuit = new System.Windows.Forms.ToolStripButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cmdInsertHangHoa = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.txtTongThanhTien = new C1.Win.C1Input.C1NumericEdit();
            this.txtTongTienThue = new C1.Win.C1Input.C1NumericEdit();
            this.txtTongTienHang = new C1.Win.C1Input.C1NumericEdit();
            this.cmdAddHangHoa = new System.Windows.Forms.Button();
            this.cmdDelHangHoa = new System.Windows.Forms.Button();
            this.panelInfo = new System.Windows.Forms.Panel();
            this.txtSoTaiKhoan = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtSoSeri = new System.Windows.Forms.TextBox();
            this.txtThueSuat = new C1.Win.C1Input.C1NumericEdit();
            this.Label15 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.txtNgayHoaDon = new System.Windows.Forms.DateTimePicker();
            this.label17 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.Label16 = new System.Windows.Forms.Label();
            this.txtNgayThanhToan = new System.Windows.Forms.TextBox();
            this.txtThangCongNo = new System.Windows.Forms.TextBox();
            this.txtSoHoaDon = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtGhiChu = new System.Windows.Forms.TextBox();
            this.txtHTTT = new System.Windows.Forms.TextBox();
            this.txtMaSoThue = new System.Windows.Forms.TextBox();
            this.txtDiaChi = new System.Windows.Forms.TextBox();
            this.txtTenDoiTuong = new System.Windows.Forms.TextBox();
            this.txtNguoiMuaHnag = new System.Windows.Forms.TextBox();
            this.Label12 = new System.Windows.Forms.Label();
            this.cmdRefreshSoCT = new System.Windows.Forms.Button();
            this.cmdXoaKH = new System.Windows.Forms.Button();
            this.cmdChonKH = new System.Windows.Forms.Button();
            this.txtTenKH = new System.Windows.Forms.TextBox();
            this.txtMaKH = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtNgayChungTu = new System.Windows.Forms.DateTimePicker();
            this.txtSoChungTu = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.WList = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblChiNhanh = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblMaChiNhanh = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripMenu.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongThanhTien)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongTienThue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongTienHang)).BeginInit();
            this.panelInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtThueSuat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WList)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripMenu
            // 
            this.toolStripMenu.BackColor = System.Drawing.Color.Gainsboro;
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
            this.cmdPrint,
            this.cmdQuit});
            this.toolStripMenu.Location = new System.Drawing.Point(0, 0);
            this.toolStripMenu.Name = "toolStripMenu";
            this.toolStripMenu.Size = new System.Drawing.Size(922, 25);
            this.toolStripMenu.TabIndex = 0;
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
            this.cmdSave.Size = new System.Drawing.Size(93, 22);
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
            this.cmdUnSave.Size = new System.Drawing.Size(82, 22);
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
            this.cmdDel.Size = new System.Drawing.Size(47, 22);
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
            this.cmdPrint.Click += new System.EventHandler(this.cmdPrint_Click);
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
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(243)))), ((int)(((byte)(247)))));
            this.panel2.Controls.Add(this.cmdInsertHangHoa);
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Controls.Add(this.cmdAddHangHoa);
            this.panel2.Controls.Add(this.cmdDelHangHoa);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 443);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(922, 65);
            this.panel2.TabIndex = 16;
            this.panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.panel2_Paint);
            // 
            // cmdInsertHangHoa
            // 
            this.cmdInsertHangHoa.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdInsertHangHoa.Image = ((System.Drawing.Image)(resources.GetObject("cmdInsertHangHoa.Image")));
            this.cmdInsertHangHoa.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdInsertHangHoa.Location = new System.Drawing.Point(104, 5);
            this.cmdInsertHangHoa.Name = "cmdInsertHangHoa";
            this.cmdInsertHangHoa.Size = new System.Drawing.Size(94, 24);
            this.cmdInsertHangHoa.TabIndex = 1;
            this.cmdInsertHangHoa.Text = "Chèn hàng";
            this.cmdInsertHangHoa.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdInsertHangHoa.UseVisualStyleBackColor = true;
            this.cmdInsertHangHoa.Click += new System.EventHandler(this.cmdInsertHangHoa_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label14);
            this.panel1.Controls.Add(this.txtTongThanhTien);
            this.panel1.Controls.Add(this.txtTongTienThue);
            this.panel1.Controls.Add(this.txtTongTienHang);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(633, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(289, 65);
            this.panel1.TabIndex = 13;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(82, 13);
            this.label2.TabIndex = 14;
            this.label2.Text = "Tổng thành tiền";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 13);
            this.label1.TabIndex = 14;
            this.label1.Text = "Tổng tiền thuế";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(9, 6);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(79, 13);
            this.label14.TabIndex = 14;
            this.label14.Text = "Tổng tiền hàng";
            // 
            // txtTongThanhTien
            // 
            this.txtTongThanhTien.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtTongThanhTien.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTongThanhTien.CustomFormat = "###,###,##0";
            this.txtTongThanhTien.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtTongThanhTien.Location = new System.Drawing.Point(124, 42);
            this.txtTongThanhTien.Name = "txtTongThanhTien";
            this.txtTongThanhTien.Size = new System.Drawing.Size(155, 18);
            this.txtTongThanhTien.TabIndex = 2;
            this.txtTongThanhTien.Tag = null;
            this.txtTongThanhTien.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTongThanhTien.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // txtTongTienThue
            // 
            this.txtTongTienThue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtTongTienThue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTongTienThue.CustomFormat = "###,###,##0";
            this.txtTongTienThue.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtTongTienThue.Location = new System.Drawing.Point(124, 23);
            this.txtTongTienThue.Name = "txtTongTienThue";
            this.txtTongTienThue.Size = new System.Drawing.Size(155, 18);
            this.txtTongTienThue.TabIndex = 1;
            this.txtTongTienThue.Tag = null;
            this.txtTongTienThue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTongTienThue.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            this.txtTongTienThue.ValueChanged += new System.EventHandler(this.txtTongTienThue_ValueChanged);
            // 
            // txtTongTienHang
            // 
            this.txtTongTienHang.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtTongTienHang.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTongTienHang.CustomFormat = "###,###,##0";
            this.txtTongTienHang.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtTongTienHang.Location = new System.Drawing.Point(124, 4);
            this.txtTongTienHang.Name = "txtTongTienHang";
            this.txtTongTienHang.Size = new System.Drawing.Size(155, 18);
            this.txtTongTienHang.TabIndex = 0;
            this.txtTongTienHang.Tag = null;
            this.txtTongTienHang.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTongTienHang.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            this.txtTongTienHang.ValueChanged += new System.EventHandler(this.txtTongTienHang_ValueChanged);
            // 
            // cmdAddHangHoa
            // 
            this.cmdAddHangHoa.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdAddHangHoa.Image = ((System.Drawing.Image)(resources.GetObject("cmdAddHangHoa.Image")));
            this.cmdAddHangHoa.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdAddHangHoa.Location = new System.Drawing.Point(4, 5);
            this.cmdAddHangHoa.Name = "cmdAddHangHoa";
            this.cmdAddHangHoa.Size = new System.Drawing.Size(94, 24);
            this.cmdAddHangHoa.TabIndex = 0;
            this.cmdAddHangHoa.Text = "Thêm hàng";
            this.cmdAddHangHoa.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdAddHangHoa.UseVisualStyleBackColor = true;
            this.cmdAddHangHoa.Click += new System.EventHandler(this.cmdAddHangHoa_Click);
            // 
            // cmdDelHangHoa
            // 
            this.cmdDelHangHoa.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdDelHangHoa.Image = ((System.Drawing.Image)(resources.GetObject("cmdDelHangHoa.Image")));
            this.cmdDelHangHoa.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdDelHangHoa.Location = new System.Drawing.Point(204, 5);
            this.cmdDelHangHoa.Name = "cmdDelHangHoa";
            this.cmdDelHangHoa.Size = new System.Drawing.Size(94, 25);
            this.cmdDelHangHoa.TabIndex = 2;
            this.cmdDelHangHoa.Text = "Xóa hàng";
            this.cmdDelHangHoa.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdDelHangHoa.UseVisualStyleBackColor = true;
            this.cmdDelHangHoa.Click += new System.EventHandler(this.cmdDelHangHoa_Click);
            // 
            // panelInfo
            // 
            this.panelInfo.Controls.Add(this.txtSoTaiKhoan);
            this.panelInfo.Controls.Add(this.label11);
            this.panelInfo.Controls.Add(this.txtSoSeri);
            this.panelInfo.Controls.Add(this.txtThueSuat);
            this.panelInfo.Controls.Add(this.Label15);
            this.panelInfo.Controls.Add(this.label9);
            this.panelInfo.Controls.Add(this.label10);
            this.panelInfo.Controls.Add(this.txtNgayHoaDon);
            this.panelInfo.Controls.Add(this.label17);
            this.panelInfo.Controls.Add(this.label13);
            this.panelInfo.Controls.Add(this.Label16);
            this.panelInfo.Controls.Add(this.txtNgayThanhToan);
            this.panelInfo.Controls.Add(this.txtThangCongNo);
            this.panelInfo.Controls.Add(this.txtSoHoaDon);
            this.panelInfo.Controls.Add(this.label18);
            this.panelInfo.Controls.Add(this.label8);
            this.panelInfo.Controls.Add(this.label5);
            this.panelInfo.Controls.Add(this.label4);
            this.panelInfo.Controls.Add(this.txtGhiChu);
            this.panelInfo.Controls.Add(this.txtHTTT);
            this.panelInfo.Controls.Add(this.txtMaSoThue);
            this.panelInfo.Controls.Add(this.txtDiaChi);
            this.panelInfo.Controls.Add(this.txtTenDoiTuong);
            this.panelInfo.Controls.Add(this.txtNguoiMuaHnag);
            this.panelInfo.Controls.Add(this.Label12);
            this.panelInfo.Controls.Add(this.cmdRefreshSoCT);
            this.panelInfo.Controls.Add(this.cmdXoaKH);
            this.panelInfo.Controls.Add(this.cmdChonKH);
            this.panelInfo.Controls.Add(this.txtTenKH);
            this.panelInfo.Controls.Add(this.txtMaKH);
            this.panelInfo.Controls.Add(this.label3);
            this.panelInfo.Controls.Add(this.txtNgayChungTu);
            this.panelInfo.Controls.Add(this.txtSoChungTu);
            this.panelInfo.Controls.Add(this.label6);
            this.panelInfo.Controls.Add(this.label7);
            this.panelInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelInfo.Location = new System.Drawing.Point(0, 25);
            this.panelInfo.Name = "panelInfo";
            this.panelInfo.Size = new System.Drawing.Size(922, 152);
            this.panelInfo.TabIndex = 2;
            // 
            // txtSoTaiKhoan
            // 
            this.txtSoTaiKhoan.Location = new System.Drawing.Point(325, 123);
            this.txtSoTaiKhoan.Name = "txtSoTaiKhoan";
            this.txtSoTaiKhoan.Size = new System.Drawing.Size(164, 20);
            this.txtSoTaiKhoan.TabIndex = 10;
            // 
            // label11
            // 
            this.label11.AutoEllipsis = true;
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Location = new System.Drawing.Point(282, 127);
            this.label11.Name = "label11";
            this.label11.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label11.Size = new System.Drawing.Size(40, 13);
            this.label11.TabIndex = 183;
            this.label11.Text = "Số TK:";
            this.label11.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtSoSeri
            // 
            this.txtSoSeri.Location = new System.Drawing.Point(589, 33);
            this.txtSoSeri.Name = "txtSoSeri";
            this.txtSoSeri.Size = new System.Drawing.Size(108, 20);
            this.txtSoSeri.TabIndex = 14;
            // 
            // txtThueSuat
            // 
            this.txtThueSuat.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(187)))), ((int)(((byte)(198)))));
            this.txtThueSuat.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtThueSuat.Calculator.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.txtThueSuat.Calculator.VisualStyle = C1.Win.C1Input.VisualStyle.Office2007Blue;
            this.txtThueSuat.Calculator.VisualStyleBaseStyle = C1.Win.C1Input.VisualStyle.Office2007Blue;
            this.txtThueSuat.DataType = typeof(short);
            this.txtThueSuat.FormatType = C1.Win.C1Input.FormatTypeEnum.Integer;
            this.txtThueSuat.Location = new System.Drawing.Point(589, 78);
            this.txtThueSuat.Name = "txtThueSuat";
            this.txtThueSuat.Padding = new System.Windows.Forms.Padding(1);
            this.txtThueSuat.Size = new System.Drawing.Size(108, 20);
            this.txtThueSuat.TabIndex = 16;
            this.txtThueSuat.Tag = null;
            this.txtThueSuat.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.DropDown;
            this.txtThueSuat.VisualStyle = C1.Win.C1Input.VisualStyle.Office2007Blue;
            this.txtThueSuat.VisualStyleBaseStyle = C1.Win.C1Input.VisualStyle.Office2007Blue;
            this.txtThueSuat.ValueChanged += new System.EventHandler(this.txtThueSuat_ValueChanged);
            // 
            // Label15
            // 
            this.Label15.AutoSize = true;
            this.Label15.BackColor = System.Drawing.Color.Transparent;
            this.Label15.Location = new System.Drawing.Point(508, 81);
            this.Label15.Name = "Label15";
            this.Label15.Size = new System.Drawing.Size(58, 13);
            this.Label15.TabIndex = 181;
            this.Label15.Text = "Thuế suất:";
            this.Label15.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Location = new System.Drawing.Point(508, 39);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(42, 13);
            this.label9.TabIndex = 180;
            this.label9.Text = "Số seri:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Location = new System.Drawing.Point(508, 59);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(58, 13);
            this.label10.TabIndex = 177;
            this.label10.Text = "Ngày xuất:";
            // 
            // txtNgayHoaDon
            // 
            this.txtNgayHoaDon.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtNgayHoaDon.Location = new System.Drawing.Point(589, 56);
            this.txtNgayHoaDon.Name = "txtNgayHoaDon";
            this.txtNgayHoaDon.Size = new System.Drawing.Size(108, 20);
            this.txtNgayHoaDon.TabIndex = 15;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.BackColor = System.Drawing.Color.Transparent;
            this.label17.Location = new System.Drawing.Point(712, 38);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(89, 13);
            this.label17.TabIndex = 176;
            this.label17.Text = "Ngày thanh toán:";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.Location = new System.Drawing.Point(712, 15);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(83, 13);
            this.label13.TabIndex = 176;
            this.label13.Text = "Tháng công nợ:";
            // 
            // Label16
            // 
            this.Label16.AutoSize = true;
            this.Label16.BackColor = System.Drawing.Color.Transparent;
            this.Label16.Location = new System.Drawing.Point(508, 16);
            this.Label16.Name = "Label16";
            this.Label16.Size = new System.Drawing.Size(66, 13);
            this.Label16.TabIndex = 176;
            this.Label16.Text = "Số hóa đơn:";
            // 
            // txtNgayThanhToan
            // 
            this.txtNgayThanhToan.Location = new System.Drawing.Point(804, 33);
            this.txtNgayThanhToan.Name = "txtNgayThanhToan";
            this.txtNgayThanhToan.Size = new System.Drawing.Size(108, 20);
            this.txtNgayThanhToan.TabIndex = 18;
            // 
            // txtThangCongNo
            // 
            this.txtThangCongNo.Location = new System.Drawing.Point(804, 10);
            this.txtThangCongNo.Name = "txtThangCongNo";
            this.txtThangCongNo.Size = new System.Drawing.Size(108, 20);
            this.txtThangCongNo.TabIndex = 17;
            // 
            // txtSoHoaDon
            // 
            this.txtSoHoaDon.Location = new System.Drawing.Point(589, 10);
            this.txtSoHoaDon.Name = "txtSoHoaDon";
            this.txtSoHoaDon.Size = new System.Drawing.Size(108, 20);
            this.txtSoHoaDon.TabIndex = 13;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(508, 128);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(47, 13);
            this.label18.TabIndex = 167;
            this.label18.Text = "Ghi chú:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(508, 104);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(39, 13);
            this.label8.TabIndex = 167;
            this.label8.Text = "HTTT:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 126);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(63, 13);
            this.label5.TabIndex = 167;
            this.label5.Text = "Mã số thuế:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 104);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(43, 13);
            this.label4.TabIndex = 167;
            this.label4.Text = "Địa chỉ:";
            // 
            // txtGhiChu
            // 
            this.txtGhiChu.Location = new System.Drawing.Point(589, 124);
            this.txtGhiChu.Name = "txtGhiChu";
            this.txtGhiChu.Size = new System.Drawing.Size(323, 20);
            this.txtGhiChu.TabIndex = 19;
            // 
            // txtHTTT
            // 
            this.txtHTTT.Location = new System.Drawing.Point(589, 100);
            this.txtHTTT.Name = "txtHTTT";
            this.txtHTTT.Size = new System.Drawing.Size(108, 20);
            this.txtHTTT.TabIndex = 17;
            // 
            // txtMaSoThue
            // 
            this.txtMaSoThue.Location = new System.Drawing.Point(114, 122);
            this.txtMaSoThue.Name = "txtMaSoThue";
            this.txtMaSoThue.Size = new System.Drawing.Size(157, 20);
            this.txtMaSoThue.TabIndex = 9;
            // 
            // txtDiaChi
            // 
            this.txtDiaChi.Location = new System.Drawing.Point(114, 100);
            this.txtDiaChi.Name = "txtDiaChi";
            this.txtDiaChi.Size = new System.Drawing.Size(375, 20);
            this.txtDiaChi.TabIndex = 8;
            // 
            // txtTenDoiTuong
            // 
            this.txtTenDoiTuong.Location = new System.Drawing.Point(114, 78);
            this.txtTenDoiTuong.Name = "txtTenDoiTuong";
            this.txtTenDoiTuong.Size = new System.Drawing.Size(375, 20);
            this.txtTenDoiTuong.TabIndex = 7;
            // 
            // txtNguoiMuaHnag
            // 
            this.txtNguoiMuaHnag.Location = new System.Drawing.Point(114, 33);
            this.txtNguoiMuaHnag.Name = "txtNguoiMuaHnag";
            this.txtNguoiMuaHnag.Size = new System.Drawing.Size(375, 20);
            this.txtNguoiMuaHnag.TabIndex = 4;
            // 
            // Label12
            // 
            this.Label12.AutoEllipsis = true;
            this.Label12.AutoSize = true;
            this.Label12.BackColor = System.Drawing.Color.Transparent;
            this.Label12.Location = new System.Drawing.Point(12, 36);
            this.Label12.Name = "Label12";
            this.Label12.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Label12.Size = new System.Drawing.Size(88, 13);
            this.Label12.TabIndex = 166;
            this.Label12.Text = "Người mua hàng:";
            this.Label12.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cmdRefreshSoCT
            // 
            this.cmdRefreshSoCT.Enabled = false;
            this.cmdRefreshSoCT.Image = global::WIN_PROJECT.Properties.Resources.RefreshData;
            this.cmdRefreshSoCT.Location = new System.Drawing.Point(241, 9);
            this.cmdRefreshSoCT.Name = "cmdRefreshSoCT";
            this.cmdRefreshSoCT.Size = new System.Drawing.Size(30, 22);
            this.cmdRefreshSoCT.TabIndex = 1;
            this.cmdRefreshSoCT.UseVisualStyleBackColor = true;
            this.cmdRefreshSoCT.Click += new System.EventHandler(this.cmdRefreshSoCT_Click);
            // 
            // cmdXoaKH
            // 
            this.cmdXoaKH.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cmdXoaKH.Location = new System.Drawing.Point(457, 55);
            this.cmdXoaKH.Name = "cmdXoaKH";
            this.cmdXoaKH.Size = new System.Drawing.Size(32, 22);
            this.cmdXoaKH.TabIndex = 6;
            this.cmdXoaKH.Text = "-";
            this.cmdXoaKH.UseVisualStyleBackColor = false;
            this.cmdXoaKH.Click += new System.EventHandler(this.cmdXoaKH_Click);
            // 
            // cmdChonKH
            // 
            this.cmdChonKH.BackColor = System.Drawing.SystemColors.Highlight;
            this.cmdChonKH.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdChonKH.Location = new System.Drawing.Point(425, 55);
            this.cmdChonKH.Name = "cmdChonKH";
            this.cmdChonKH.Size = new System.Drawing.Size(32, 22);
            this.cmdChonKH.TabIndex = 5;
            this.cmdChonKH.Text = "+";
            this.cmdChonKH.UseVisualStyleBackColor = false;
            this.cmdChonKH.Click += new System.EventHandler(this.cmdChonKH_Click);
            // 
            // txtTenKH
            // 
            this.txtTenKH.Location = new System.Drawing.Point(213, 56);
            this.txtTenKH.Name = "txtTenKH";
            this.txtTenKH.ReadOnly = true;
            this.txtTenKH.Size = new System.Drawing.Size(211, 20);
            this.txtTenKH.TabIndex = 2;
            this.txtTenKH.TabStop = false;
            // 
            // txtMaKH
            // 
            this.txtMaKH.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtMaKH.Location = new System.Drawing.Point(114, 56);
            this.txtMaKH.Name = "txtMaKH";
            this.txtMaKH.ReadOnly = true;
            this.txtMaKH.Size = new System.Drawing.Size(98, 20);
            this.txtMaKH.TabIndex = 12;
            this.txtMaKH.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 59);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(62, 13);
            this.label3.TabIndex = 10;
            this.label3.Text = "Tên đơn vị:";
            // 
            // txtNgayChungTu
            // 
            this.txtNgayChungTu.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtNgayChungTu.Location = new System.Drawing.Point(363, 10);
            this.txtNgayChungTu.Name = "txtNgayChungTu";
            this.txtNgayChungTu.Size = new System.Drawing.Size(126, 20);
            this.txtNgayChungTu.TabIndex = 3;
            this.txtNgayChungTu.ValueChanged += new System.EventHandler(this.txtNgayChungTu_ValueChanged);
            // 
            // txtSoChungTu
            // 
            this.txtSoChungTu.Location = new System.Drawing.Point(114, 10);
            this.txtSoChungTu.Name = "txtSoChungTu";
            this.txtSoChungTu.ReadOnly = true;
            this.txtSoChungTu.Size = new System.Drawing.Size(126, 20);
            this.txtSoChungTu.TabIndex = 0;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(284, 13);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(80, 13);
            this.label6.TabIndex = 2;
            this.label6.Text = "Ngày chứng từ:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 13);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(68, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Số chứng từ:";
            // 
            // WList
            // 
            this.WList.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.WList.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
            this.WList.ColumnInfo = "2,0,0,35,0,95,Columns:";
            this.WList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WList.ExtendLastCol = true;
            this.WList.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Solid;
            this.WList.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcross;
            this.WList.Location = new System.Drawing.Point(0, 177);
            this.WList.Name = "WList";
            this.WList.Rows.DefaultSize = 19;
            this.WList.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.WList.Size = new System.Drawing.Size(922, 266);
            this.WList.StyleInfo = resources.GetString("WList.StyleInfo");
            this.WList.TabIndex = 27;
            this.WList.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.WList_BeforeEdit);
            this.WList.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.WList_AfterEdit);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblChiNhanh,
            this.lblMaChiNhanh});
            this.statusStrip1.Location = new System.Drawing.Point(0, 508);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(922, 22);
            this.statusStrip1.TabIndex = 35;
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
            // Frm_XuatHoaDon
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(922, 530);
            this.Controls.Add(this.WList);
            this.Controls.Add(this.panelInfo);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.toolStripMenu);
            this.Controls.Add(this.statusStrip1);
            this.Name = "Frm_XuatHoaDon";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "XUẤT HÓA ĐƠN";
            this.Load += new System.EventHandler(this.Frm_XuatHoaDon_Load);
            this.toolStripMenu.ResumeLayout(false);
            this.toolStripMenu.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongThanhTien)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongTienThue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongTienHang)).EndInit();
            this.panelInfo.ResumeLayout(false);
            this.panelInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtThueSuat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WList)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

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
        private System.Windows.Forms.Panel panel2;
        internal System.Windows.Forms.Button cmdInsertHangHoa;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label14;
        private C1.Win.C1Input.C1NumericEdit txtTongThanhTien;
        private C1.Win.C1Input.C1NumericEdit txtTongTienThue;
        private C1.Win.C1Input.C1NumericEdit txtTongTienHang;
        internal System.Windows.Forms.Button cmdAddHangHoa;
        internal System.Windows.Forms.Button cmdDelHangHoa;
        private System.Windows.Forms.Panel panelInfo;
        internal System.Windows.Forms.TextBox txtSoTaiKhoan;
        internal System.Windows.Forms.Label label11;
        internal System.Windows.Forms.TextBox txtSoSeri;
        internal System.Windows.Forms.Label Label15;
        internal System.Windows.Forms.Label label9;
        internal System.Windows.Forms.Label label10;
        internal System.Windows.Forms.DateTimePicker txtNgayHoaDon;
        internal System.Windows.Forms.Label Label16;
        internal System.Windows.Forms.TextBox txtSoHoaDon;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        internal System.Windows.Forms.TextBox txtHTTT;
        internal System.Windows.Forms.TextBox txtMaSoThue;
        internal System.Windows.Forms.TextBox txtDiaChi;
        internal System.Windows.Forms.TextBox txtTenDoiTuong;
        internal System.Windows.Forms.TextBox txtNguoiMuaHnag;
        internal System.Windows.Forms.Label Label12;
        private System.Windows.Forms.Button cmdRefreshSoCT;
        private System.Windows.Forms.Button cmdXoaKH;
        private System.Windows.Forms.Button cmdChonKH;
        private System.Windows.Forms.TextBox txtTenKH;
        private System.Windows.Forms.TextBox txtMaKH;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker txtNgayChungTu;
        private System.Windows.Forms.TextBox txtSoChungTu;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private C1.Win.C1FlexGrid.C1FlexGrid WList;
        private System.Windows.Forms.ToolStripButton cmdPrint;
        private C1.Win.C1Input.C1NumericEdit txtThueSuat;
        internal System.Windows.Forms.Label label17;
        internal System.Windows.Forms.Label label13;
        internal System.Windows.Forms.TextBox txtNgayThanhToan;
        internal System.Windows.Forms.TextBox txtThangCongNo;
        private System.Windows.Forms.Label label18;
        internal System.Windows.Forms.TextBox txtGhiChu;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblChiNhanh;
        private System.Windows.Forms.ToolStripStatusLabel lblMaChiNhanh;
    }
}
