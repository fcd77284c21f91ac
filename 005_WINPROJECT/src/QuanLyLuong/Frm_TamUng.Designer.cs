namespace WIN_PROJECT.QuanLyLuong
{
    partial class Frm_TamUng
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_TamUng));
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
            this.cmdPrint = new System.Windows.Forms.ToolStripDropDownButton();
            this.mnuInDanhSachCK = new System.Windows.Forms.ToolStripMenuItem();
            this.cmdQuit = new System.Windows.Forms.ToolStripButton();
            this.sepPrint = new System.Windows.Forms.ToolStripSeparator();
            this.cmdExportExcel = new System.Windows.Forms.ToolStripButton();
            this.sepExportExcel = new System.Windows.Forms.ToolStripSeparator();
            this.cmdLapPhieuChi = new System.Windows.Forms.ToolStripDropDownButton();
            this.cmdChiTienMat = new System.Windows.Forms.ToolStripMenuItem();
            this.cmdChiTienNH = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.panelInfo = new System.Windows.Forms.Panel();
            this.cmdRefreshSoCT = new System.Windows.Forms.Button();
            this.txtDienGiai = new System.Windows.Forms.TextBox();
            this.txtNgayChungTu = new System.Windows.Forms.DateTimePicker();
            this.label11 = new System.Windows.Forms.Label();
            this.txtTenNhanVien = new System.Windows.Forms.TextBox();
            this.txtMaNhanVien = new System.Windows.Forms.TextBox();
            this.txtSoChungTu = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.WList = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuInPhieuLuong = new System.Windows.Forms.ToolStripMenuItem();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtTongDaChiLuong = new C1.Win.C1Input.C1NumericEdit();
            this.txtTongTamUng = new C1.Win.C1Input.C1NumericEdit();
            this.cmdAddRow = new System.Windows.Forms.Button();
            this.cmdDelRow = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblChiNhanh = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblMaChiNhanh = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripMenu.SuspendLayout();
            this.panelInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WList)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongDaChiLuong)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongTamUng)).BeginInit();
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
            this.cmdQuit,
            this.sepPrint,
            this.cmdExportExcel,
            this.sepExportExcel,
            this.cmdLapPhieuChi,
            this.toolStripSeparator1});
            this.toolStripMenu.Location = new System.Drawing.Point(0, 0);
            this.toolStripMenu.Name = "toolStripMenu";
            this.toolStripMenu.Size = new System.Drawing.Size(1004, 25);
            this.toolStripMenu.TabIndex = 14;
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
            this.cmdPrint.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuInDanhSachCK});
            this.cmdPrint.Image = ((System.Drawing.Image)(resources.GetObject("cmdPrint.Image")));
            this.cmdPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdPrint.Name = "cmdPrint";
            this.cmdPrint.Size = new System.Drawing.Size(46, 22);
            this.cmdPrint.Text = "In";
            this.cmdPrint.ToolTipText = "[F12] - In";
            // 
            // mnuInDanhSachCK
            // 
            this.mnuInDanhSachCK.Name = "mnuInDanhSachCK";
            this.mnuInDanhSachCK.Size = new System.Drawing.Size(219, 22);
            this.mnuInDanhSachCK.Text = "In danh sách chuyển khoản";
            this.mnuInDanhSachCK.Click += new System.EventHandler(this.mnuInDanhSachCK_Click);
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
            this.cmdExportExcel.Visible = false;
            // 
            // sepExportExcel
            // 
            this.sepExportExcel.Name = "sepExportExcel";
            this.sepExportExcel.Size = new System.Drawing.Size(6, 25);
            this.sepExportExcel.Visible = false;
            // 
            // cmdLapPhieuChi
            // 
            this.cmdLapPhieuChi.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdChiTienMat,
            this.cmdChiTienNH});
            this.cmdLapPhieuChi.Image = ((System.Drawing.Image)(resources.GetObject("cmdLapPhieuChi.Image")));
            this.cmdLapPhieuChi.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdLapPhieuChi.Name = "cmdLapPhieuChi";
            this.cmdLapPhieuChi.Size = new System.Drawing.Size(107, 22);
            this.cmdLapPhieuChi.Text = "Lập phiếu chi";
            this.cmdLapPhieuChi.Click += new System.EventHandler(this.cmdLapPhieuChi_Click);
            // 
            // cmdChiTienMat
            // 
            this.cmdChiTienMat.Name = "cmdChiTienMat";
            this.cmdChiTienMat.Size = new System.Drawing.Size(175, 22);
            this.cmdChiTienMat.Text = "Chi tiền mặt";
            this.cmdChiTienMat.Click += new System.EventHandler(this.cmdChiTienMat_Click);
            // 
            // cmdChiTienNH
            // 
            this.cmdChiTienNH.Name = "cmdChiTienNH";
            this.cmdChiTienNH.Size = new System.Drawing.Size(175, 22);
            this.cmdChiTienNH.Text = "Chi tiền ngân hàng";
            this.cmdChiTienNH.Click += new System.EventHandler(this.cmdChiTienNH_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // panelInfo
            // 
            this.panelInfo.Controls.Add(this.cmdRefreshSoCT);
            this.panelInfo.Controls.Add(this.txtDienGiai);
            this.panelInfo.Controls.Add(this.txtNgayChungTu);
            this.panelInfo.Controls.Add(this.label11);
            this.panelInfo.Controls.Add(this.txtTenNhanVien);
            this.panelInfo.Controls.Add(this.txtMaNhanVien);
            this.panelInfo.Controls.Add(this.txtSoChungTu);
            this.panelInfo.Controls.Add(this.label4);
            this.panelInfo.Controls.Add(this.label2);
            this.panelInfo.Controls.Add(this.label1);
            this.panelInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelInfo.Location = new System.Drawing.Point(0, 25);
            this.panelInfo.Name = "panelInfo";
            this.panelInfo.Size = new System.Drawing.Size(1004, 85);
            this.panelInfo.TabIndex = 18;
            // 
            // cmdRefreshSoCT
            // 
            this.cmdRefreshSoCT.Enabled = false;
            this.cmdRefreshSoCT.Image = global::WIN_PROJECT.Properties.Resources.RefreshData;
            this.cmdRefreshSoCT.Location = new System.Drawing.Point(325, 4);
            this.cmdRefreshSoCT.Name = "cmdRefreshSoCT";
            this.cmdRefreshSoCT.Size = new System.Drawing.Size(30, 28);
            this.cmdRefreshSoCT.TabIndex = 16;
            this.cmdRefreshSoCT.UseVisualStyleBackColor = true;
            this.cmdRefreshSoCT.Click += new System.EventHandler(this.cmdRefreshSoCT_Click);
            // 
            // txtDienGiai
            // 
            this.txtDienGiai.Location = new System.Drawing.Point(119, 57);
            this.txtDienGiai.Name = "txtDienGiai";
            this.txtDienGiai.Size = new System.Drawing.Size(727, 20);
            this.txtDienGiai.TabIndex = 4;
            // 
            // txtNgayChungTu
            // 
            this.txtNgayChungTu.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtNgayChungTu.Location = new System.Drawing.Point(119, 33);
            this.txtNgayChungTu.Name = "txtNgayChungTu";
            this.txtNgayChungTu.Size = new System.Drawing.Size(236, 20);
            this.txtNgayChungTu.TabIndex = 1;
            this.txtNgayChungTu.ValueChanged += new System.EventHandler(this.txtNgayChungTu_ValueChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(13, 60);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(51, 13);
            this.label11.TabIndex = 0;
            this.label11.Text = "Diễn giải:";
            // 
            // txtTenNhanVien
            // 
            this.txtTenNhanVien.Location = new System.Drawing.Point(613, 8);
            this.txtTenNhanVien.Name = "txtTenNhanVien";
            this.txtTenNhanVien.ReadOnly = true;
            this.txtTenNhanVien.Size = new System.Drawing.Size(233, 20);
            this.txtTenNhanVien.TabIndex = 3;
            this.txtTenNhanVien.TabStop = false;
            // 
            // txtMaNhanVien
            // 
            this.txtMaNhanVien.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtMaNhanVien.Location = new System.Drawing.Point(549, 8);
            this.txtMaNhanVien.Name = "txtMaNhanVien";
            this.txtMaNhanVien.ReadOnly = true;
            this.txtMaNhanVien.Size = new System.Drawing.Size(62, 20);
            this.txtMaNhanVien.TabIndex = 1;
            this.txtMaNhanVien.TabStop = false;
            // 
            // txtSoChungTu
            // 
            this.txtSoChungTu.Location = new System.Drawing.Point(119, 8);
            this.txtSoChungTu.Name = "txtSoChungTu";
            this.txtSoChungTu.ReadOnly = true;
            this.txtSoChungTu.Size = new System.Drawing.Size(204, 20);
            this.txtSoChungTu.TabIndex = 0;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(409, 12);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(76, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Nhân viên lập:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(13, 37);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Ngày chứng từ:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Số chứng từ:";
            // 
            // WList
            // 
            this.WList.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.WList.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
            this.WList.ColumnInfo = "2,0,0,35,0,95,Columns:";
            this.WList.ContextMenuStrip = this.contextMenuStrip1;
            this.WList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WList.ExtendLastCol = true;
            this.WList.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Solid;
            this.WList.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcross;
            this.WList.Location = new System.Drawing.Point(0, 110);
            this.WList.Name = "WList";
            this.WList.Rows.DefaultSize = 19;
            this.WList.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.WList.Size = new System.Drawing.Size(1004, 336);
            this.WList.StyleInfo = resources.GetString("WList.StyleInfo");
            this.WList.TabIndex = 29;
            this.WList.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.WList_BeforeEdit);
            this.WList.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.WList_AfterEdit);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuInPhieuLuong});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(174, 26);
            // 
            // mnuInPhieuLuong
            // 
            this.mnuInPhieuLuong.Name = "mnuInPhieuLuong";
            this.mnuInPhieuLuong.Size = new System.Drawing.Size(173, 22);
            this.mnuInPhieuLuong.Text = "In phiếu lương này";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(243)))), ((int)(((byte)(247)))));
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Controls.Add(this.cmdAddRow);
            this.panel2.Controls.Add(this.cmdDelRow);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 446);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1004, 33);
            this.panel2.TabIndex = 28;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.txtTongDaChiLuong);
            this.panel1.Controls.Add(this.txtTongTamUng);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(319, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(685, 33);
            this.panel1.TabIndex = 13;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(453, 8);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 13);
            this.label7.TabIndex = 14;
            this.label7.Text = "Tổng đã chi";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(235, 8);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(76, 13);
            this.label5.TabIndex = 14;
            this.label5.Text = "Tổng tạm ứng:";
            // 
            // txtTongDaChiLuong
            // 
            this.txtTongDaChiLuong.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtTongDaChiLuong.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTongDaChiLuong.CustomFormat = "###,###,###,##0";
            this.txtTongDaChiLuong.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtTongDaChiLuong.Location = new System.Drawing.Point(539, 6);
            this.txtTongDaChiLuong.Name = "txtTongDaChiLuong";
            this.txtTongDaChiLuong.ReadOnly = true;
            this.txtTongDaChiLuong.Size = new System.Drawing.Size(134, 18);
            this.txtTongDaChiLuong.TabIndex = 13;
            this.txtTongDaChiLuong.Tag = null;
            this.txtTongDaChiLuong.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTongDaChiLuong.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // txtTongTamUng
            // 
            this.txtTongTamUng.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtTongTamUng.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTongTamUng.CustomFormat = "###,###,###,##0";
            this.txtTongTamUng.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtTongTamUng.Location = new System.Drawing.Point(320, 6);
            this.txtTongTamUng.Name = "txtTongTamUng";
            this.txtTongTamUng.ReadOnly = true;
            this.txtTongTamUng.Size = new System.Drawing.Size(127, 18);
            this.txtTongTamUng.TabIndex = 13;
            this.txtTongTamUng.Tag = null;
            this.txtTongTamUng.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTongTamUng.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // cmdAddRow
            // 
            this.cmdAddRow.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdAddRow.Image = ((System.Drawing.Image)(resources.GetObject("cmdAddRow.Image")));
            this.cmdAddRow.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdAddRow.Location = new System.Drawing.Point(4, 5);
            this.cmdAddRow.Name = "cmdAddRow";
            this.cmdAddRow.Size = new System.Drawing.Size(94, 24);
            this.cmdAddRow.TabIndex = 0;
            this.cmdAddRow.Text = "Thêm hàng";
            this.cmdAddRow.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdAddRow.UseVisualStyleBackColor = true;
            this.cmdAddRow.Click += new System.EventHandler(this.cmdAddRow_Click);
            // 
            // cmdDelRow
            // 
            this.cmdDelRow.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdDelRow.Image = ((System.Drawing.Image)(resources.GetObject("cmdDelRow.Image")));
            this.cmdDelRow.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdDelRow.Location = new System.Drawing.Point(104, 5);
            this.cmdDelRow.Name = "cmdDelRow";
            this.cmdDelRow.Size = new System.Drawing.Size(94, 25);
            this.cmdDelRow.TabIndex = 1;
            this.cmdDelRow.Text = "Xóa hàng";
            this.cmdDelRow.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdDelRow.UseVisualStyleBackColor = true;
            this.cmdDelRow.Click += new System.EventHandler(this.cmdDelRow_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblChiNhanh,
            this.lblMaChiNhanh});
            this.statusStrip1.Location = new System.Drawing.Point(0, 479);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1004, 22);
            this.statusStrip1.TabIndex = 52;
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
            // Frm_TamUng
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1004, 501);
            this.Controls.Add(this.WList);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panelInfo);
            this.Controls.Add(this.toolStripMenu);
            this.Controls.Add(this.statusStrip1);
            this.Name = "Frm_TamUng";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TẠM ỨNG";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Frm_TamUng_Load);
            this.toolStripMenu.ResumeLayout(false);
            this.toolStripMenu.PerformLayout();
            this.panelInfo.ResumeLayout(false);
            this.panelInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WList)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongDaChiLuong)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongTamUng)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStripMenu;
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
        private System.Windows.Forms.ToolStripDropDownButton cmdPrint;
        private System.Windows.Forms.ToolStripButton cmdQuit;
        private System.Windows.Forms.ToolStripSeparator sepPrint;
        private System.Windows.Forms.ToolStripButton cmdExportExcel;
        private System.Windows.Forms.ToolStripSeparator sepExportExcel;
        private System.Windows.Forms.Panel panelInfo;
        private System.Windows.Forms.Button cmdRefreshSoCT;
        private System.Windows.Forms.TextBox txtDienGiai;
        private System.Windows.Forms.DateTimePicker txtNgayChungTu;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtTenNhanVien;
        private System.Windows.Forms.TextBox txtMaNhanVien;
        private System.Windows.Forms.TextBox txtSoChungTu;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private C1.Win.C1FlexGrid.C1FlexGrid WList;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        internal System.Windows.Forms.Button cmdAddRow;
        internal System.Windows.Forms.Button cmdDelRow;
        private System.Windows.Forms.ToolStripButton cmdAdd;
        private System.Windows.Forms.Label label5;
        private C1.Win.C1Input.C1NumericEdit txtTongTamUng;
        private System.Windows.Forms.Label label7;
        private C1.Win.C1Input.C1NumericEdit txtTongDaChiLuong;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnuInPhieuLuong;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblChiNhanh;
        private System.Windows.Forms.ToolStripStatusLabel lblMaChiNhanh;
        private System.Windows.Forms.ToolStripMenuItem mnuInDanhSachCK;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripDropDownButton cmdLapPhieuChi;
        private System.Windows.Forms.ToolStripMenuItem cmdChiTienMat;
        private System.Windows.Forms.ToolStripMenuItem cmdChiTienNH;
    }
}
