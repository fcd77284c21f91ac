namespace WIN_PROJECT.KhoHang
{
    partial class Frm_DeNghi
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
            this.toolStripMenu = new System.Windows.Forms.ToolStrip();
            this.cmdAdd = new System.Windows.Forms.ToolStripButton();
            this.cmdEdit = new System.Windows.Forms.ToolStripButton();
            this.cmdSave = new System.Windows.Forms.ToolStripButton();
            this.cmdUnSave = new System.Windows.Forms.ToolStripButton();
            this.cmdDel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.cmdRefresh = new System.Windows.Forms.ToolStripButton();
            this.cmdPrint = new System.Windows.Forms.ToolStripDropDownButton();
            this.cmdInPhieuGiaoHang = new System.Windows.Forms.ToolStripMenuItem();
            this.cmdInPhieuDeNghiTongHop = new System.Windows.Forms.ToolStripMenuItem();
            this.cmdExportExcel = new System.Windows.Forms.ToolStripButton();
            this.cmdCopyTo = new System.Windows.Forms.ToolStripDropDownButton();
            this.cmdChuyenHoaDon = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPGHDaLap = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.cmdQuit = new System.Windows.Forms.ToolStripButton();
            this.panelInfo = new System.Windows.Forms.Panel();
            this.lblSoChungTu = new System.Windows.Forms.Label();
            this.txtSoChungTu = new System.Windows.Forms.TextBox();
            this.cmdRefreshSoCT = new System.Windows.Forms.Button();
            this.lblMaChiNhanh = new System.Windows.Forms.Label();
            this.lblNgayChungTu = new System.Windows.Forms.Label();
            this.txtNgayChungTu = new System.Windows.Forms.DateTimePicker();
            this.lblNhanVien = new System.Windows.Forms.Label();
            this.txtMaNhanVien = new System.Windows.Forms.TextBox();
            this.txtTenNhanVien = new System.Windows.Forms.TextBox();
            this.lblKhachHang = new System.Windows.Forms.Label();
            this.txtMaKH = new System.Windows.Forms.TextBox();
            this.txtTenKH = new System.Windows.Forms.TextBox();
            this.cmdChonKH = new System.Windows.Forms.Button();
            this.cmdXoaKH = new System.Windows.Forms.Button();
            this.lblEmailKH = new System.Windows.Forms.Label();
            this.txtEmailKH = new System.Windows.Forms.TextBox();
            this.lblSDTKH = new System.Windows.Forms.Label();
            this.txtSDTKH = new System.Windows.Forms.TextBox();
            this.lblDiaChiGiaoHang = new System.Windows.Forms.Label();
            this.cboDiaChiGiaoHang = new System.Windows.Forms.ComboBox();
            this.lblBoPhanGiaoHang = new System.Windows.Forms.Label();
            this.cboBoPhanGiaoHang = new System.Windows.Forms.ComboBox();
            this.lblNguoiDat = new System.Windows.Forms.Label();
            this.txtNguoiDat = new System.Windows.Forms.TextBox();
            this.lblNVKD = new System.Windows.Forms.Label();
            this.txtMaNVKD = new System.Windows.Forms.TextBox();
            this.txtTenNVKD = new System.Windows.Forms.TextBox();
            this.cmdChonNVKD = new System.Windows.Forms.Button();
            this.cmdXoaNVKD = new System.Windows.Forms.Button();
            this.lblNVTK = new System.Windows.Forms.Label();
            this.txtMaNVTK = new System.Windows.Forms.TextBox();
            this.txtTenNVTK = new System.Windows.Forms.TextBox();
            this.cmdChonNVTK = new System.Windows.Forms.Button();
            this.cmdXoaNVTK = new System.Windows.Forms.Button();
            this.lblDienGiai = new System.Windows.Forms.Label();
            this.txtDienGiai = new System.Windows.Forms.TextBox();
            this.lblThoiGianGH = new System.Windows.Forms.Label();
            this.txtThoiGianGH = new System.Windows.Forms.TextBox();
            this.chkXuatHoaDon = new System.Windows.Forms.CheckBox();
            this.lblThongTinXHD = new System.Windows.Forms.Label();
            this.txtThongTinXHD = new System.Windows.Forms.TextBox();
            this.lblEditInfoXHD = new System.Windows.Forms.LinkLabel();
            this.lblDuongDanThuMuc = new System.Windows.Forms.Label();
            this.txtDuongDanThuMuc = new System.Windows.Forms.TextBox();
            this.cmdChoosePath = new System.Windows.Forms.Button();
            this.lblThuMucLuu = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.lblHanMucNo = new System.Windows.Forms.Label();
            this.txtHanMucNo = new C1.Win.C1Input.C1NumericEdit();
            this.lblNoCuoiKy = new System.Windows.Forms.Label();
            this.txtNoCuoiKy = new C1.Win.C1Input.C1NumericEdit();
            this.lblNoVuotQua = new System.Windows.Forms.Label();
            this.txtNoVuotQua = new C1.Win.C1Input.C1NumericEdit();
            this.lblConDuocNo = new System.Windows.Forms.Label();
            this.txtConDuocNo = new C1.Win.C1Input.C1NumericEdit();
            this.groupLSX = new System.Windows.Forms.GroupBox();
            this.chkIsShowLSXChiTiet = new System.Windows.Forms.CheckBox();
            this.panelLines = new System.Windows.Forms.Panel();
            this.cmdAddHangHoa = new System.Windows.Forms.Button();
            this.cmdDelHangHoa = new System.Windows.Forms.Button();
            this.cmdAddExcel = new System.Windows.Forms.Button();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuCapNhatHangMuc = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuXoaNhieuHangMuc = new System.Windows.Forms.ToolStripMenuItem();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.WListTongHop = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.lvFiles = new System.Windows.Forms.ListView();
            this.imgList = new System.Windows.Forms.ImageList(this.components);
            this.panelTong = new System.Windows.Forms.Panel();
            this.lblTongM2 = new System.Windows.Forms.Label();
            this.txtTongM2 = new C1.Win.C1Input.C1NumericEdit();
            this.lblTongTienHang = new System.Windows.Forms.Label();
            this.txtTongTienHang = new C1.Win.C1Input.C1NumericEdit();
            this.lblTyLeThue = new System.Windows.Forms.Label();
            this.cboTyLeThue = new System.Windows.Forms.ComboBox();
            this.lblTongTienThue = new System.Windows.Forms.Label();
            this.txtTongTienThue = new C1.Win.C1Input.C1NumericEdit();
            this.lblTongThanhTien = new System.Windows.Forms.Label();
            this.txtTongThanhTien = new C1.Win.C1Input.C1NumericEdit();
            this.lblDatCoc = new System.Windows.Forms.Label();
            this.txtDatCoc = new C1.Win.C1Input.C1NumericEdit();
            this.cboHTDatCoc = new System.Windows.Forms.ComboBox();
            this.WList = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.toolStripMenu.SuspendLayout();
            this.panelInfo.SuspendLayout();
            this.groupLSX.SuspendLayout();
            this.panelLines.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.panelTong.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtHanMucNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNoCuoiKy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNoVuotQua)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConDuocNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WListTongHop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongM2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongTienHang)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongTienThue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongThanhTien)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDatCoc)).BeginInit();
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
            this.cmdPrint,
            this.cmdExportExcel,
            this.cmdCopyTo,
            this.toolStripSeparator2,
            this.cmdQuit});
            this.toolStripMenu.Location = new System.Drawing.Point(0, 0);
            this.toolStripMenu.Name = "toolStripMenu";
            this.toolStripMenu.Size = new System.Drawing.Size(1070, 25);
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
            // cmdPrint
            // 
            this.cmdPrint.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdInPhieuGiaoHang,
            this.cmdInPhieuDeNghiTongHop});
            this.cmdPrint.Name = "cmdPrint";
            this.cmdPrint.Text = "In";
            this.cmdPrint.Click += new System.EventHandler(this.cmdPrint_Click);
            // 
            // cmdInPhieuGiaoHang
            // 
            this.cmdInPhieuGiaoHang.Name = "cmdInPhieuGiaoHang";
            this.cmdInPhieuGiaoHang.Text = "In phiếu đề nghị";
            this.cmdInPhieuGiaoHang.Click += new System.EventHandler(this.cmdInPhieuGiaoHang_Click);
            // 
            // cmdInPhieuDeNghiTongHop
            // 
            this.cmdInPhieuDeNghiTongHop.Name = "cmdInPhieuDeNghiTongHop";
            this.cmdInPhieuDeNghiTongHop.Text = "In phiếu đề nghị tổng hợp";
            this.cmdInPhieuDeNghiTongHop.Click += new System.EventHandler(this.cmdInPhieuDeNghiTongHop_Click);
            // 
            // cmdExportExcel
            // 
            this.cmdExportExcel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.cmdExportExcel.Name = "cmdExportExcel";
            this.cmdExportExcel.Text = "Xuất Excel";
            this.cmdExportExcel.Click += new System.EventHandler(this.cmdExportExcel_Click);
            // 
            // cmdCopyTo
            // 
            this.cmdCopyTo.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdChuyenHoaDon,
            this.mnuPGHDaLap});
            this.cmdCopyTo.Name = "cmdCopyTo";
            this.cmdCopyTo.Text = "Phiếu giao hàng";
            // 
            // cmdChuyenHoaDon
            // 
            this.cmdChuyenHoaDon.Name = "cmdChuyenHoaDon";
            this.cmdChuyenHoaDon.Text = "Lập phiếu giao hàng";
            this.cmdChuyenHoaDon.Click += new System.EventHandler(this.cmdChuyenHoaDon_Click);
            // 
            // mnuPGHDaLap
            // 
            this.mnuPGHDaLap.Name = "mnuPGHDaLap";
            this.mnuPGHDaLap.Text = "Phiếu giao hàng đã lập";
            this.mnuPGHDaLap.DropDownOpening += new System.EventHandler(this.mnuPGHDaLap_DropDownOpening);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // cmdQuit
            // 
            this.cmdQuit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.cmdQuit.Name = "cmdQuit";
            this.cmdQuit.Text = "Thoát";
            this.cmdQuit.Click += new System.EventHandler(this.cmdQuit_Click);
            // 
            // panelInfo
            // 
            this.panelInfo.Controls.Add(this.lblSoChungTu);
            this.panelInfo.Controls.Add(this.txtSoChungTu);
            this.panelInfo.Controls.Add(this.cmdRefreshSoCT);
            this.panelInfo.Controls.Add(this.lblMaChiNhanh);
            this.panelInfo.Controls.Add(this.lblNgayChungTu);
            this.panelInfo.Controls.Add(this.txtNgayChungTu);
            this.panelInfo.Controls.Add(this.lblNhanVien);
            this.panelInfo.Controls.Add(this.txtMaNhanVien);
            this.panelInfo.Controls.Add(this.txtTenNhanVien);
            this.panelInfo.Controls.Add(this.lblKhachHang);
            this.panelInfo.Controls.Add(this.txtMaKH);
            this.panelInfo.Controls.Add(this.txtTenKH);
            this.panelInfo.Controls.Add(this.cmdChonKH);
            this.panelInfo.Controls.Add(this.cmdXoaKH);
            this.panelInfo.Controls.Add(this.lblEmailKH);
            this.panelInfo.Controls.Add(this.txtEmailKH);
            this.panelInfo.Controls.Add(this.lblSDTKH);
            this.panelInfo.Controls.Add(this.txtSDTKH);
            this.panelInfo.Controls.Add(this.lblDiaChiGiaoHang);
            this.panelInfo.Controls.Add(this.cboDiaChiGiaoHang);
            this.panelInfo.Controls.Add(this.lblBoPhanGiaoHang);
            this.panelInfo.Controls.Add(this.cboBoPhanGiaoHang);
            this.panelInfo.Controls.Add(this.lblNguoiDat);
            this.panelInfo.Controls.Add(this.txtNguoiDat);
            this.panelInfo.Controls.Add(this.lblNVKD);
            this.panelInfo.Controls.Add(this.txtMaNVKD);
            this.panelInfo.Controls.Add(this.txtTenNVKD);
            this.panelInfo.Controls.Add(this.cmdChonNVKD);
            this.panelInfo.Controls.Add(this.cmdXoaNVKD);
            this.panelInfo.Controls.Add(this.lblNVTK);
            this.panelInfo.Controls.Add(this.txtMaNVTK);
            this.panelInfo.Controls.Add(this.txtTenNVTK);
            this.panelInfo.Controls.Add(this.cmdChonNVTK);
            this.panelInfo.Controls.Add(this.cmdXoaNVTK);
            this.panelInfo.Controls.Add(this.lblDienGiai);
            this.panelInfo.Controls.Add(this.txtDienGiai);
            this.panelInfo.Controls.Add(this.lblThoiGianGH);
            this.panelInfo.Controls.Add(this.txtThoiGianGH);
            this.panelInfo.Controls.Add(this.chkXuatHoaDon);
            this.panelInfo.Controls.Add(this.lblThongTinXHD);
            this.panelInfo.Controls.Add(this.txtThongTinXHD);
            this.panelInfo.Controls.Add(this.lblEditInfoXHD);
            this.panelInfo.Controls.Add(this.lblDuongDanThuMuc);
            this.panelInfo.Controls.Add(this.txtDuongDanThuMuc);
            this.panelInfo.Controls.Add(this.cmdChoosePath);
            this.panelInfo.Controls.Add(this.lblThuMucLuu);
            this.panelInfo.Controls.Add(this.textBox1);
            this.panelInfo.Controls.Add(this.lblHanMucNo);
            this.panelInfo.Controls.Add(this.txtHanMucNo);
            this.panelInfo.Controls.Add(this.lblNoCuoiKy);
            this.panelInfo.Controls.Add(this.txtNoCuoiKy);
            this.panelInfo.Controls.Add(this.lblNoVuotQua);
            this.panelInfo.Controls.Add(this.txtNoVuotQua);
            this.panelInfo.Controls.Add(this.lblConDuocNo);
            this.panelInfo.Controls.Add(this.txtConDuocNo);
            this.panelInfo.Controls.Add(this.groupLSX);
            this.panelInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelInfo.Location = new System.Drawing.Point(0, 25);
            this.panelInfo.Name = "panelInfo";
            this.panelInfo.Size = new System.Drawing.Size(1070, 204);
            this.panelInfo.TabIndex = 1;
            // 
            // lblSoChungTu
            // 
            this.lblSoChungTu.AutoSize = true;
            this.lblSoChungTu.Location = new System.Drawing.Point(8, 11);
            this.lblSoChungTu.Name = "lblSoChungTu";
            this.lblSoChungTu.Text = "Số CT:";
            // 
            // txtSoChungTu
            // 
            this.txtSoChungTu.Location = new System.Drawing.Point(95, 8);
            this.txtSoChungTu.Name = "txtSoChungTu";
            this.txtSoChungTu.Size = new System.Drawing.Size(120, 20);
            this.txtSoChungTu.TabIndex = 0;
            // 
            // cmdRefreshSoCT
            // 
            this.cmdRefreshSoCT.Location = new System.Drawing.Point(218, 7);
            this.cmdRefreshSoCT.Name = "cmdRefreshSoCT";
            this.cmdRefreshSoCT.Size = new System.Drawing.Size(55, 22);
            this.cmdRefreshSoCT.TabIndex = 1;
            this.cmdRefreshSoCT.Text = "Số mới";
            this.cmdRefreshSoCT.Click += new System.EventHandler(this.cmdRefreshSoCT_Click);
            // 
            // lblMaChiNhanh
            // 
            this.lblMaChiNhanh.Location = new System.Drawing.Point(278, 11);
            this.lblMaChiNhanh.Name = "lblMaChiNhanh";
            this.lblMaChiNhanh.Size = new System.Drawing.Size(50, 13);
            this.lblMaChiNhanh.TabIndex = 2;
            this.lblMaChiNhanh.Text = "";
            this.lblMaChiNhanh.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // lblNgayChungTu
            // 
            this.lblNgayChungTu.AutoSize = true;
            this.lblNgayChungTu.Location = new System.Drawing.Point(328, 11);
            this.lblNgayChungTu.Name = "lblNgayChungTu";
            this.lblNgayChungTu.Text = "Ngày:";
            // 
            // txtNgayChungTu
            // 
            this.txtNgayChungTu.Location = new System.Drawing.Point(364, 8);
            this.txtNgayChungTu.Name = "txtNgayChungTu";
            this.txtNgayChungTu.Size = new System.Drawing.Size(110, 20);
            this.txtNgayChungTu.TabIndex = 3;
            this.txtNgayChungTu.CustomFormat = "dd/MM/yyyy";
            this.txtNgayChungTu.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtNgayChungTu.ValueChanged += new System.EventHandler(this.txtNgayChungTu_ValueChanged);
            // 
            // lblNhanVien
            // 
            this.lblNhanVien.AutoSize = true;
            this.lblNhanVien.Location = new System.Drawing.Point(480, 11);
            this.lblNhanVien.Name = "lblNhanVien";
            this.lblNhanVien.Text = "Người lập:";
            // 
            // txtMaNhanVien
            // 
            this.txtMaNhanVien.Location = new System.Drawing.Point(555, 8);
            this.txtMaNhanVien.Name = "txtMaNhanVien";
            this.txtMaNhanVien.Size = new System.Drawing.Size(70, 20);
            this.txtMaNhanVien.TabIndex = 4;
            this.txtMaNhanVien.ReadOnly = true;
            // 
            // txtTenNhanVien
            // 
            this.txtTenNhanVien.Location = new System.Drawing.Point(628, 8);
            this.txtTenNhanVien.Name = "txtTenNhanVien";
            this.txtTenNhanVien.Size = new System.Drawing.Size(200, 20);
            this.txtTenNhanVien.TabIndex = 5;
            this.txtTenNhanVien.ReadOnly = true;
            // 
            // lblKhachHang
            // 
            this.lblKhachHang.AutoSize = true;
            this.lblKhachHang.Location = new System.Drawing.Point(8, 39);
            this.lblKhachHang.Name = "lblKhachHang";
            this.lblKhachHang.Text = "Khách hàng:";
            // 
            // txtMaKH
            // 
            this.txtMaKH.Location = new System.Drawing.Point(95, 36);
            this.txtMaKH.Name = "txtMaKH";
            this.txtMaKH.Size = new System.Drawing.Size(90, 20);
            this.txtMaKH.TabIndex = 6;
            this.txtMaKH.ReadOnly = true;
            // 
            // txtTenKH
            // 
            this.txtTenKH.Location = new System.Drawing.Point(188, 36);
            this.txtTenKH.Name = "txtTenKH";
            this.txtTenKH.Size = new System.Drawing.Size(220, 20);
            this.txtTenKH.TabIndex = 7;
            this.txtTenKH.ReadOnly = true;
            // 
            // cmdChonKH
            // 
            this.cmdChonKH.Location = new System.Drawing.Point(411, 35);
            this.cmdChonKH.Name = "cmdChonKH";
            this.cmdChonKH.Size = new System.Drawing.Size(30, 22);
            this.cmdChonKH.TabIndex = 8;
            this.cmdChonKH.Text = "...";
            this.cmdChonKH.Click += new System.EventHandler(this.cmdChonKH_Click);
            // 
            // cmdXoaKH
            // 
            this.cmdXoaKH.Location = new System.Drawing.Point(444, 35);
            this.cmdXoaKH.Name = "cmdXoaKH";
            this.cmdXoaKH.Size = new System.Drawing.Size(30, 22);
            this.cmdXoaKH.TabIndex = 9;
            this.cmdXoaKH.Text = "X";
            this.cmdXoaKH.Click += new System.EventHandler(this.cmdXoaKH_Click);
            // 
            // lblEmailKH
            // 
            this.lblEmailKH.AutoSize = true;
            this.lblEmailKH.Location = new System.Drawing.Point(480, 39);
            this.lblEmailKH.Name = "lblEmailKH";
            this.lblEmailKH.Text = "Email:";
            // 
            // txtEmailKH
            // 
            this.txtEmailKH.Location = new System.Drawing.Point(555, 36);
            this.txtEmailKH.Name = "txtEmailKH";
            this.txtEmailKH.Size = new System.Drawing.Size(150, 20);
            this.txtEmailKH.TabIndex = 10;
            this.txtEmailKH.ReadOnly = true;
            // 
            // lblSDTKH
            // 
            this.lblSDTKH.AutoSize = true;
            this.lblSDTKH.Location = new System.Drawing.Point(710, 39);
            this.lblSDTKH.Name = "lblSDTKH";
            this.lblSDTKH.Text = "ĐT:";
            // 
            // txtSDTKH
            // 
            this.txtSDTKH.Location = new System.Drawing.Point(738, 36);
            this.txtSDTKH.Name = "txtSDTKH";
            this.txtSDTKH.Size = new System.Drawing.Size(90, 20);
            this.txtSDTKH.TabIndex = 11;
            this.txtSDTKH.ReadOnly = true;
            // 
            // lblDiaChiGiaoHang
            // 
            this.lblDiaChiGiaoHang.AutoSize = true;
            this.lblDiaChiGiaoHang.Location = new System.Drawing.Point(8, 67);
            this.lblDiaChiGiaoHang.Name = "lblDiaChiGiaoHang";
            this.lblDiaChiGiaoHang.Text = "Địa chỉ giao:";
            // 
            // cboDiaChiGiaoHang
            // 
            this.cboDiaChiGiaoHang.Location = new System.Drawing.Point(95, 64);
            this.cboDiaChiGiaoHang.Name = "cboDiaChiGiaoHang";
            this.cboDiaChiGiaoHang.Size = new System.Drawing.Size(379, 21);
            this.cboDiaChiGiaoHang.TabIndex = 12;
            this.cboDiaChiGiaoHang.FormattingEnabled = true;
            this.cboDiaChiGiaoHang.SelectedIndexChanged += new System.EventHandler(this.cboDiaChiGiaoHang_SelectedIndexChanged);
            // 
            // lblBoPhanGiaoHang
            // 
            this.lblBoPhanGiaoHang.AutoSize = true;
            this.lblBoPhanGiaoHang.Location = new System.Drawing.Point(480, 67);
            this.lblBoPhanGiaoHang.Name = "lblBoPhanGiaoHang";
            this.lblBoPhanGiaoHang.Text = "Bộ phận:";
            // 
            // cboBoPhanGiaoHang
            // 
            this.cboBoPhanGiaoHang.Location = new System.Drawing.Point(555, 64);
            this.cboBoPhanGiaoHang.Name = "cboBoPhanGiaoHang";
            this.cboBoPhanGiaoHang.Size = new System.Drawing.Size(140, 21);
            this.cboBoPhanGiaoHang.TabIndex = 13;
            this.cboBoPhanGiaoHang.FormattingEnabled = true;
            // 
            // lblNguoiDat
            // 
            this.lblNguoiDat.AutoSize = true;
            this.lblNguoiDat.Location = new System.Drawing.Point(700, 67);
            this.lblNguoiDat.Name = "lblNguoiDat";
            this.lblNguoiDat.Text = "Người đặt:";
            // 
            // txtNguoiDat
            // 
            this.txtNguoiDat.Location = new System.Drawing.Point(763, 64);
            this.txtNguoiDat.Name = "txtNguoiDat";
            this.txtNguoiDat.Size = new System.Drawing.Size(65, 20);
            this.txtNguoiDat.TabIndex = 14;
            // 
            // lblNVKD
            // 
            this.lblNVKD.AutoSize = true;
            this.lblNVKD.Location = new System.Drawing.Point(8, 95);
            this.lblNVKD.Name = "lblNVKD";
            this.lblNVKD.Text = "NV kinh doanh:";
            // 
            // txtMaNVKD
            // 
            this.txtMaNVKD.Location = new System.Drawing.Point(95, 92);
            this.txtMaNVKD.Name = "txtMaNVKD";
            this.txtMaNVKD.Size = new System.Drawing.Size(90, 20);
            this.txtMaNVKD.TabIndex = 15;
            this.txtMaNVKD.ReadOnly = true;
            // 
            // txtTenNVKD
            // 
            this.txtTenNVKD.Location = new System.Drawing.Point(188, 92);
            this.txtTenNVKD.Name = "txtTenNVKD";
            this.txtTenNVKD.Size = new System.Drawing.Size(220, 20);
            this.txtTenNVKD.TabIndex = 16;
            this.txtTenNVKD.ReadOnly = true;
            // 
            // cmdChonNVKD
            // 
            this.cmdChonNVKD.Location = new System.Drawing.Point(411, 91);
            this.cmdChonNVKD.Name = "cmdChonNVKD";
            this.cmdChonNVKD.Size = new System.Drawing.Size(30, 22);
            this.cmdChonNVKD.TabIndex = 17;
            this.cmdChonNVKD.Text = "...";
            this.cmdChonNVKD.Click += new System.EventHandler(this.cmdChonNVKD_Click);
            // 
            // cmdXoaNVKD
            // 
            this.cmdXoaNVKD.Location = new System.Drawing.Point(444, 91);
            this.cmdXoaNVKD.Name = "cmdXoaNVKD";
            this.cmdXoaNVKD.Size = new System.Drawing.Size(30, 22);
            this.cmdXoaNVKD.TabIndex = 18;
            this.cmdXoaNVKD.Text = "X";
            this.cmdXoaNVKD.Click += new System.EventHandler(this.cmdXoaNVKD_Click);
            // 
            // lblNVTK
            // 
            this.lblNVTK.AutoSize = true;
            this.lblNVTK.Location = new System.Drawing.Point(480, 95);
            this.lblNVTK.Name = "lblNVTK";
            this.lblNVTK.Text = "NV thiết kế:";
            // 
            // txtMaNVTK
            // 
            this.txtMaNVTK.Location = new System.Drawing.Point(555, 92);
            this.txtMaNVTK.Name = "txtMaNVTK";
            this.txtMaNVTK.Size = new System.Drawing.Size(70, 20);
            this.txtMaNVTK.TabIndex = 19;
            this.txtMaNVTK.ReadOnly = true;
            // 
            // txtTenNVTK
            // 
            this.txtTenNVTK.Location = new System.Drawing.Point(628, 92);
            this.txtTenNVTK.Name = "txtTenNVTK";
            this.txtTenNVTK.Size = new System.Drawing.Size(134, 20);
            this.txtTenNVTK.TabIndex = 20;
            this.txtTenNVTK.ReadOnly = true;
            // 
            // cmdChonNVTK
            // 
            this.cmdChonNVTK.Location = new System.Drawing.Point(765, 91);
            this.cmdChonNVTK.Name = "cmdChonNVTK";
            this.cmdChonNVTK.Size = new System.Drawing.Size(30, 22);
            this.cmdChonNVTK.TabIndex = 21;
            this.cmdChonNVTK.Text = "...";
            this.cmdChonNVTK.Click += new System.EventHandler(this.cmdChonNVTK_Click);
            // 
            // cmdXoaNVTK
            // 
            this.cmdXoaNVTK.Location = new System.Drawing.Point(798, 91);
            this.cmdXoaNVTK.Name = "cmdXoaNVTK";
            this.cmdXoaNVTK.Size = new System.Drawing.Size(30, 22);
            this.cmdXoaNVTK.TabIndex = 22;
            this.cmdXoaNVTK.Text = "X";
            this.cmdXoaNVTK.Click += new System.EventHandler(this.cmdXoaNVTK_Click);
            // 
            // lblDienGiai
            // 
            this.lblDienGiai.AutoSize = true;
            this.lblDienGiai.Location = new System.Drawing.Point(8, 123);
            this.lblDienGiai.Name = "lblDienGiai";
            this.lblDienGiai.Text = "Diễn giải:";
            // 
            // txtDienGiai
            // 
            this.txtDienGiai.Location = new System.Drawing.Point(95, 120);
            this.txtDienGiai.Name = "txtDienGiai";
            this.txtDienGiai.Size = new System.Drawing.Size(379, 20);
            this.txtDienGiai.TabIndex = 23;
            // 
            // lblThoiGianGH
            // 
            this.lblThoiGianGH.AutoSize = true;
            this.lblThoiGianGH.Location = new System.Drawing.Point(480, 123);
            this.lblThoiGianGH.Name = "lblThoiGianGH";
            this.lblThoiGianGH.Text = "TG giao:";
            // 
            // txtThoiGianGH
            // 
            this.txtThoiGianGH.Location = new System.Drawing.Point(555, 120);
            this.txtThoiGianGH.Name = "txtThoiGianGH";
            this.txtThoiGianGH.Size = new System.Drawing.Size(140, 20);
            this.txtThoiGianGH.TabIndex = 24;
            // 
            // chkXuatHoaDon
            // 
            this.chkXuatHoaDon.Location = new System.Drawing.Point(705, 120);
            this.chkXuatHoaDon.Name = "chkXuatHoaDon";
            this.chkXuatHoaDon.Size = new System.Drawing.Size(120, 20);
            this.chkXuatHoaDon.TabIndex = 25;
            this.chkXuatHoaDon.Text = "Xuất hóa đơn";
            this.chkXuatHoaDon.UseVisualStyleBackColor = true;
            // 
            // lblThongTinXHD
            // 
            this.lblThongTinXHD.AutoSize = true;
            this.lblThongTinXHD.Location = new System.Drawing.Point(8, 151);
            this.lblThongTinXHD.Name = "lblThongTinXHD";
            this.lblThongTinXHD.Text = "Thông tin XHD:";
            // 
            // txtThongTinXHD
            // 
            this.txtThongTinXHD.Location = new System.Drawing.Point(95, 148);
            this.txtThongTinXHD.Name = "txtThongTinXHD";
            this.txtThongTinXHD.Size = new System.Drawing.Size(340, 20);
            this.txtThongTinXHD.TabIndex = 26;
            // 
            // lblEditInfoXHD
            // 
            this.lblEditInfoXHD.Location = new System.Drawing.Point(440, 151);
            this.lblEditInfoXHD.Name = "lblEditInfoXHD";
            this.lblEditInfoXHD.Size = new System.Drawing.Size(34, 13);
            this.lblEditInfoXHD.TabIndex = 27;
            this.lblEditInfoXHD.Text = "Sửa";
            this.lblEditInfoXHD.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblEditInfoXHD_LinkClicked);
            // 
            // lblDuongDanThuMuc
            // 
            this.lblDuongDanThuMuc.AutoSize = true;
            this.lblDuongDanThuMuc.Location = new System.Drawing.Point(480, 151);
            this.lblDuongDanThuMuc.Name = "lblDuongDanThuMuc";
            this.lblDuongDanThuMuc.Text = "Thư mục:";
            // 
            // txtDuongDanThuMuc
            // 
            this.txtDuongDanThuMuc.Location = new System.Drawing.Point(555, 148);
            this.txtDuongDanThuMuc.Name = "txtDuongDanThuMuc";
            this.txtDuongDanThuMuc.Size = new System.Drawing.Size(240, 20);
            this.txtDuongDanThuMuc.TabIndex = 28;
            // 
            // cmdChoosePath
            // 
            this.cmdChoosePath.Location = new System.Drawing.Point(798, 147);
            this.cmdChoosePath.Name = "cmdChoosePath";
            this.cmdChoosePath.Size = new System.Drawing.Size(30, 22);
            this.cmdChoosePath.TabIndex = 29;
            this.cmdChoosePath.Text = "...";
            this.cmdChoosePath.Click += new System.EventHandler(this.cmdChoosePath_Click);
            // 
            // lblThuMucLuu
            // 
            this.lblThuMucLuu.AutoSize = true;
            this.lblThuMucLuu.Location = new System.Drawing.Point(8, 179);
            this.lblThuMucLuu.Name = "lblThuMucLuu";
            this.lblThuMucLuu.Text = "Thư mục lưu:";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(95, 176);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(379, 20);
            this.textBox1.TabIndex = 30;
            this.textBox1.ReadOnly = true;
            // 
            // lblHanMucNo
            // 
            this.lblHanMucNo.AutoSize = true;
            this.lblHanMucNo.Location = new System.Drawing.Point(840, 11);
            this.lblHanMucNo.Name = "lblHanMucNo";
            this.lblHanMucNo.Text = "Hạn mức nợ:";
            // 
            // txtHanMucNo
            // 
            this.txtHanMucNo.Location = new System.Drawing.Point(935, 8);
            this.txtHanMucNo.Name = "txtHanMucNo";
            this.txtHanMucNo.Size = new System.Drawing.Size(125, 20);
            this.txtHanMucNo.TabIndex = 31;
            this.txtHanMucNo.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtHanMucNo.CustomFormat = "#,##0";
            this.txtHanMucNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtHanMucNo.ReadOnly = true;
            // 
            // lblNoCuoiKy
            // 
            this.lblNoCuoiKy.AutoSize = true;
            this.lblNoCuoiKy.Location = new System.Drawing.Point(840, 39);
            this.lblNoCuoiKy.Name = "lblNoCuoiKy";
            this.lblNoCuoiKy.Text = "Nợ cuối kỳ:";
            // 
            // txtNoCuoiKy
            // 
            this.txtNoCuoiKy.Location = new System.Drawing.Point(935, 36);
            this.txtNoCuoiKy.Name = "txtNoCuoiKy";
            this.txtNoCuoiKy.Size = new System.Drawing.Size(125, 20);
            this.txtNoCuoiKy.TabIndex = 32;
            this.txtNoCuoiKy.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtNoCuoiKy.CustomFormat = "#,##0";
            this.txtNoCuoiKy.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtNoCuoiKy.ReadOnly = true;
            // 
            // lblNoVuotQua
            // 
            this.lblNoVuotQua.AutoSize = true;
            this.lblNoVuotQua.Location = new System.Drawing.Point(840, 67);
            this.lblNoVuotQua.Name = "lblNoVuotQua";
            this.lblNoVuotQua.Text = "Nợ vượt quá:";
            // 
            // txtNoVuotQua
            // 
            this.txtNoVuotQua.Location = new System.Drawing.Point(935, 64);
            this.txtNoVuotQua.Name = "txtNoVuotQua";
            this.txtNoVuotQua.Size = new System.Drawing.Size(125, 20);
            this.txtNoVuotQua.TabIndex = 33;
            this.txtNoVuotQua.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtNoVuotQua.CustomFormat = "#,##0";
            this.txtNoVuotQua.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtNoVuotQua.ReadOnly = true;
            // 
            // lblConDuocNo
            // 
            this.lblConDuocNo.AutoSize = true;
            this.lblConDuocNo.Location = new System.Drawing.Point(840, 95);
            this.lblConDuocNo.Name = "lblConDuocNo";
            this.lblConDuocNo.Text = "Còn được nợ:";
            // 
            // txtConDuocNo
            // 
            this.txtConDuocNo.Location = new System.Drawing.Point(935, 92);
            this.txtConDuocNo.Name = "txtConDuocNo";
            this.txtConDuocNo.Size = new System.Drawing.Size(125, 20);
            this.txtConDuocNo.TabIndex = 34;
            this.txtConDuocNo.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtConDuocNo.CustomFormat = "#,##0";
            this.txtConDuocNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtConDuocNo.ReadOnly = true;
            // 
            // groupLSX
            // 
            this.groupLSX.Controls.Add(this.chkIsShowLSXChiTiet);
            this.groupLSX.Location = new System.Drawing.Point(840, 120);
            this.groupLSX.Name = "groupLSX";
            this.groupLSX.Size = new System.Drawing.Size(220, 50);
            this.groupLSX.TabIndex = 35;
            this.groupLSX.Text = "Lệnh sản xuất";
            // 
            // chkIsShowLSXChiTiet
            // 
            this.chkIsShowLSXChiTiet.Location = new System.Drawing.Point(10, 20);
            this.chkIsShowLSXChiTiet.Name = "chkIsShowLSXChiTiet";
            this.chkIsShowLSXChiTiet.Size = new System.Drawing.Size(200, 20);
            this.chkIsShowLSXChiTiet.TabIndex = 36;
            this.chkIsShowLSXChiTiet.Text = "In chi tiết lệnh sản xuất";
            this.chkIsShowLSXChiTiet.UseVisualStyleBackColor = true;
            // 
            // panelLines
            // 
            this.panelLines.Controls.Add(this.cmdAddHangHoa);
            this.panelLines.Controls.Add(this.cmdDelHangHoa);
            this.panelLines.Controls.Add(this.cmdAddExcel);
            this.panelLines.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLines.Location = new System.Drawing.Point(0, 229);
            this.panelLines.Name = "panelLines";
            this.panelLines.Size = new System.Drawing.Size(1070, 32);
            this.panelLines.TabIndex = 2;
            // 
            // cmdAddHangHoa
            // 
            this.cmdAddHangHoa.Location = new System.Drawing.Point(8, 4);
            this.cmdAddHangHoa.Name = "cmdAddHangHoa";
            this.cmdAddHangHoa.Size = new System.Drawing.Size(120, 24);
            this.cmdAddHangHoa.TabIndex = 37;
            this.cmdAddHangHoa.Text = "Thêm chất liệu";
            this.cmdAddHangHoa.Click += new System.EventHandler(this.cmdAddHangHoa_Click);
            // 
            // cmdDelHangHoa
            // 
            this.cmdDelHangHoa.Location = new System.Drawing.Point(132, 4);
            this.cmdDelHangHoa.Name = "cmdDelHangHoa";
            this.cmdDelHangHoa.Size = new System.Drawing.Size(120, 24);
            this.cmdDelHangHoa.TabIndex = 38;
            this.cmdDelHangHoa.Text = "Xóa chất liệu";
            this.cmdDelHangHoa.Click += new System.EventHandler(this.cmdDelHangHoa_Click);
            // 
            // cmdAddExcel
            // 
            this.cmdAddExcel.Location = new System.Drawing.Point(256, 4);
            this.cmdAddExcel.Name = "cmdAddExcel";
            this.cmdAddExcel.Size = new System.Drawing.Size(120, 24);
            this.cmdAddExcel.TabIndex = 39;
            this.cmdAddExcel.Text = "Thêm từ Excel";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCapNhatHangMuc,
            this.mnuXoaNhieuHangMuc});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(180, 48);
            // 
            // mnuCapNhatHangMuc
            // 
            this.mnuCapNhatHangMuc.Name = "mnuCapNhatHangMuc";
            this.mnuCapNhatHangMuc.Text = "Cập nhật hạng mục";
            // 
            // mnuXoaNhieuHangMuc
            // 
            this.mnuXoaNhieuHangMuc.Name = "mnuXoaNhieuHangMuc";
            this.mnuXoaNhieuHangMuc.Text = "Xóa nhiều hạng mục";
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.WListTongHop);
            this.panelBottom.Controls.Add(this.lvFiles);
            this.panelBottom.Controls.Add(this.panelTong);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 530);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(1070, 190);
            this.panelBottom.TabIndex = 4;
            // 
            // WListTongHop
            // 
            this.WListTongHop.AllowEditing = false;
            this.WListTongHop.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
            this.WListTongHop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WListTongHop.Location = new System.Drawing.Point(0, 0);
            this.WListTongHop.Name = "WListTongHop";
            this.WListTongHop.Rows.DefaultSize = 19;
            this.WListTongHop.Size = new System.Drawing.Size(500, 190);
            this.WListTongHop.TabIndex = 0;
            // 
            // lvFiles
            // 
            this.lvFiles.Dock = System.Windows.Forms.DockStyle.Right;
            this.lvFiles.LargeImageList = this.imgList;
            this.lvFiles.Location = new System.Drawing.Point(500, 0);
            this.lvFiles.Name = "lvFiles";
            this.lvFiles.Size = new System.Drawing.Size(300, 190);
            this.lvFiles.TabIndex = 1;
            this.lvFiles.UseCompatibleStateImageBehavior = false;
            this.lvFiles.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lvFiles_MouseDoubleClick);
            // 
            // imgList
            // 
            this.imgList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imgList.ImageSize = new System.Drawing.Size(64, 64);
            this.imgList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // panelTong
            // 
            this.panelTong.Controls.Add(this.lblTongM2);
            this.panelTong.Controls.Add(this.txtTongM2);
            this.panelTong.Controls.Add(this.lblTongTienHang);
            this.panelTong.Controls.Add(this.txtTongTienHang);
            this.panelTong.Controls.Add(this.lblTyLeThue);
            this.panelTong.Controls.Add(this.cboTyLeThue);
            this.panelTong.Controls.Add(this.lblTongTienThue);
            this.panelTong.Controls.Add(this.txtTongTienThue);
            this.panelTong.Controls.Add(this.lblTongThanhTien);
            this.panelTong.Controls.Add(this.txtTongThanhTien);
            this.panelTong.Controls.Add(this.lblDatCoc);
            this.panelTong.Controls.Add(this.txtDatCoc);
            this.panelTong.Controls.Add(this.cboHTDatCoc);
            this.panelTong.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelTong.Location = new System.Drawing.Point(800, 0);
            this.panelTong.Name = "panelTong";
            this.panelTong.Size = new System.Drawing.Size(270, 190);
            this.panelTong.TabIndex = 2;
            // 
            // lblTongM2
            // 
            this.lblTongM2.AutoSize = true;
            this.lblTongM2.Location = new System.Drawing.Point(6, 7);
            this.lblTongM2.Name = "lblTongM2";
            this.lblTongM2.Text = "Tổng m2:";
            // 
            // txtTongM2
            // 
            this.txtTongM2.Location = new System.Drawing.Point(100, 4);
            this.txtTongM2.Name = "txtTongM2";
            this.txtTongM2.Size = new System.Drawing.Size(160, 20);
            this.txtTongM2.TabIndex = 40;
            this.txtTongM2.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtTongM2.CustomFormat = "#,##0.###";
            this.txtTongM2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTongM2.ReadOnly = true;
            // 
            // lblTongTienHang
            // 
            this.lblTongTienHang.AutoSize = true;
            this.lblTongTienHang.Location = new System.Drawing.Point(6, 33);
            this.lblTongTienHang.Name = "lblTongTienHang";
            this.lblTongTienHang.Text = "Tiền hàng:";
            // 
            // txtTongTienHang
            // 
            this.txtTongTienHang.Location = new System.Drawing.Point(100, 30);
            this.txtTongTienHang.Name = "txtTongTienHang";
            this.txtTongTienHang.Size = new System.Drawing.Size(160, 20);
            this.txtTongTienHang.TabIndex = 41;
            this.txtTongTienHang.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtTongTienHang.CustomFormat = "#,##0";
            this.txtTongTienHang.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTongTienHang.ReadOnly = true;
            // 
            // lblTyLeThue
            // 
            this.lblTyLeThue.AutoSize = true;
            this.lblTyLeThue.Location = new System.Drawing.Point(6, 59);
            this.lblTyLeThue.Name = "lblTyLeThue";
            this.lblTyLeThue.Text = "% thuế:";
            // 
            // cboTyLeThue
            // 
            this.cboTyLeThue.Location = new System.Drawing.Point(100, 56);
            this.cboTyLeThue.Name = "cboTyLeThue";
            this.cboTyLeThue.Size = new System.Drawing.Size(60, 21);
            this.cboTyLeThue.TabIndex = 42;
            this.cboTyLeThue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTyLeThue.FormattingEnabled = true;
            this.cboTyLeThue.Items.AddRange(new object[] {
            "0",
            "5",
            "8",
            "10"});
            this.cboTyLeThue.SelectedValueChanged += new System.EventHandler(this.cboTyLeThue_SelectedValueChanged);
            // 
            // lblTongTienThue
            // 
            this.lblTongTienThue.AutoSize = true;
            this.lblTongTienThue.Location = new System.Drawing.Point(6, 85);
            this.lblTongTienThue.Name = "lblTongTienThue";
            this.lblTongTienThue.Text = "Tiền thuế:";
            // 
            // txtTongTienThue
            // 
            this.txtTongTienThue.Location = new System.Drawing.Point(100, 82);
            this.txtTongTienThue.Name = "txtTongTienThue";
            this.txtTongTienThue.Size = new System.Drawing.Size(160, 20);
            this.txtTongTienThue.TabIndex = 43;
            this.txtTongTienThue.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtTongTienThue.CustomFormat = "#,##0";
            this.txtTongTienThue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTongTienThue.ReadOnly = true;
            // 
            // lblTongThanhTien
            // 
            this.lblTongThanhTien.AutoSize = true;
            this.lblTongThanhTien.Location = new System.Drawing.Point(6, 111);
            this.lblTongThanhTien.Name = "lblTongThanhTien";
            this.lblTongThanhTien.Text = "Thành tiền:";
            // 
            // txtTongThanhTien
            // 
            this.txtTongThanhTien.Location = new System.Drawing.Point(100, 108);
            this.txtTongThanhTien.Name = "txtTongThanhTien";
            this.txtTongThanhTien.Size = new System.Drawing.Size(160, 20);
            this.txtTongThanhTien.TabIndex = 44;
            this.txtTongThanhTien.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtTongThanhTien.CustomFormat = "#,##0";
            this.txtTongThanhTien.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTongThanhTien.ReadOnly = true;
            // 
            // lblDatCoc
            // 
            this.lblDatCoc.AutoSize = true;
            this.lblDatCoc.Location = new System.Drawing.Point(6, 137);
            this.lblDatCoc.Name = "lblDatCoc";
            this.lblDatCoc.Text = "Đặt cọc:";
            // 
            // txtDatCoc
            // 
            this.txtDatCoc.Location = new System.Drawing.Point(100, 134);
            this.txtDatCoc.Name = "txtDatCoc";
            this.txtDatCoc.Size = new System.Drawing.Size(90, 20);
            this.txtDatCoc.TabIndex = 45;
            this.txtDatCoc.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtDatCoc.CustomFormat = "#,##0";
            this.txtDatCoc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // cboHTDatCoc
            // 
            this.cboHTDatCoc.Location = new System.Drawing.Point(193, 134);
            this.cboHTDatCoc.Name = "cboHTDatCoc";
            this.cboHTDatCoc.Size = new System.Drawing.Size(67, 21);
            this.cboHTDatCoc.TabIndex = 46;
            this.cboHTDatCoc.FormattingEnabled = true;
            this.cboHTDatCoc.Items.AddRange(new object[] {
            "Tiền mặt",
            "Chuyển khoản"});
            // 
            // WList
            // 
            this.WList.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
            this.WList.ContextMenuStrip = this.contextMenuStrip1;
            this.WList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WList.Location = new System.Drawing.Point(0, 261);
            this.WList.Name = "WList";
            this.WList.Rows.DefaultSize = 19;
            this.WList.Size = new System.Drawing.Size(1070, 269);
            this.WList.TabIndex = 3;
            this.WList.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.WList_CellButtonClick);
            this.WList.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.WList_AfterEdit);
            // 
            // Frm_DeNghi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1070, 720);
            this.Controls.Add(this.WList);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panelLines);
            this.Controls.Add(this.panelInfo);
            this.Controls.Add(this.toolStripMenu);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Name = "Frm_DeNghi";
            this.Text = "PHIẾU ĐỀ NGHỊ";
            this.Load += new System.EventHandler(this.Frm_DeNghi_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtHanMucNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNoCuoiKy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNoVuotQua)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConDuocNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WListTongHop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongM2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongTienHang)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongTienThue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongThanhTien)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDatCoc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WList)).EndInit();
            this.panelTong.ResumeLayout(false);
            this.panelTong.PerformLayout();
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.panelLines.ResumeLayout(false);
            this.panelLines.PerformLayout();
            this.groupLSX.ResumeLayout(false);
            this.groupLSX.PerformLayout();
            this.panelInfo.ResumeLayout(false);
            this.panelInfo.PerformLayout();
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
        private System.Windows.Forms.ToolStripDropDownButton cmdPrint;
        private System.Windows.Forms.ToolStripMenuItem cmdInPhieuGiaoHang;
        private System.Windows.Forms.ToolStripMenuItem cmdInPhieuDeNghiTongHop;
        private System.Windows.Forms.ToolStripButton cmdExportExcel;
        private System.Windows.Forms.ToolStripDropDownButton cmdCopyTo;
        private System.Windows.Forms.ToolStripMenuItem cmdChuyenHoaDon;
        private System.Windows.Forms.ToolStripMenuItem mnuPGHDaLap;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton cmdQuit;
        private System.Windows.Forms.Panel panelInfo;
        private System.Windows.Forms.Label lblSoChungTu;
        private System.Windows.Forms.TextBox txtSoChungTu;
        private System.Windows.Forms.Button cmdRefreshSoCT;
        private System.Windows.Forms.Label lblMaChiNhanh;
        private System.Windows.Forms.Label lblNgayChungTu;
        private System.Windows.Forms.DateTimePicker txtNgayChungTu;
        private System.Windows.Forms.Label lblNhanVien;
        private System.Windows.Forms.TextBox txtMaNhanVien;
        private System.Windows.Forms.TextBox txtTenNhanVien;
        private System.Windows.Forms.Label lblKhachHang;
        private System.Windows.Forms.TextBox txtMaKH;
        private System.Windows.Forms.TextBox txtTenKH;
        private System.Windows.Forms.Button cmdChonKH;
        private System.Windows.Forms.Button cmdXoaKH;
        private System.Windows.Forms.Label lblEmailKH;
        private System.Windows.Forms.TextBox txtEmailKH;
        private System.Windows.Forms.Label lblSDTKH;
        private System.Windows.Forms.TextBox txtSDTKH;
        private System.Windows.Forms.Label lblDiaChiGiaoHang;
        private System.Windows.Forms.ComboBox cboDiaChiGiaoHang;
        private System.Windows.Forms.Label lblBoPhanGiaoHang;
        private System.Windows.Forms.ComboBox cboBoPhanGiaoHang;
        private System.Windows.Forms.Label lblNguoiDat;
        private System.Windows.Forms.TextBox txtNguoiDat;
        private System.Windows.Forms.Label lblNVKD;
        private System.Windows.Forms.TextBox txtMaNVKD;
        private System.Windows.Forms.TextBox txtTenNVKD;
        private System.Windows.Forms.Button cmdChonNVKD;
        private System.Windows.Forms.Button cmdXoaNVKD;
        private System.Windows.Forms.Label lblNVTK;
        private System.Windows.Forms.TextBox txtMaNVTK;
        private System.Windows.Forms.TextBox txtTenNVTK;
        private System.Windows.Forms.Button cmdChonNVTK;
        private System.Windows.Forms.Button cmdXoaNVTK;
        private System.Windows.Forms.Label lblDienGiai;
        private System.Windows.Forms.TextBox txtDienGiai;
        private System.Windows.Forms.Label lblThoiGianGH;
        private System.Windows.Forms.TextBox txtThoiGianGH;
        private System.Windows.Forms.CheckBox chkXuatHoaDon;
        private System.Windows.Forms.Label lblThongTinXHD;
        private System.Windows.Forms.TextBox txtThongTinXHD;
        private System.Windows.Forms.LinkLabel lblEditInfoXHD;
        private System.Windows.Forms.Label lblDuongDanThuMuc;
        private System.Windows.Forms.TextBox txtDuongDanThuMuc;
        private System.Windows.Forms.Button cmdChoosePath;
        private System.Windows.Forms.Label lblThuMucLuu;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label lblHanMucNo;
        private C1.Win.C1Input.C1NumericEdit txtHanMucNo;
        private System.Windows.Forms.Label lblNoCuoiKy;
        private C1.Win.C1Input.C1NumericEdit txtNoCuoiKy;
        private System.Windows.Forms.Label lblNoVuotQua;
        private C1.Win.C1Input.C1NumericEdit txtNoVuotQua;
        private System.Windows.Forms.Label lblConDuocNo;
        private C1.Win.C1Input.C1NumericEdit txtConDuocNo;
        private System.Windows.Forms.GroupBox groupLSX;
        private System.Windows.Forms.CheckBox chkIsShowLSXChiTiet;
        private System.Windows.Forms.Panel panelLines;
        private System.Windows.Forms.Button cmdAddHangHoa;
        private System.Windows.Forms.Button cmdDelHangHoa;
        private System.Windows.Forms.Button cmdAddExcel;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnuCapNhatHangMuc;
        private System.Windows.Forms.ToolStripMenuItem mnuXoaNhieuHangMuc;
        private System.Windows.Forms.Panel panelBottom;
        private C1.Win.C1FlexGrid.C1FlexGrid WListTongHop;
        private System.Windows.Forms.ListView lvFiles;
        private System.Windows.Forms.ImageList imgList;
        private System.Windows.Forms.Panel panelTong;
        private System.Windows.Forms.Label lblTongM2;
        private C1.Win.C1Input.C1NumericEdit txtTongM2;
        private System.Windows.Forms.Label lblTongTienHang;
        private C1.Win.C1Input.C1NumericEdit txtTongTienHang;
        private System.Windows.Forms.Label lblTyLeThue;
        private System.Windows.Forms.ComboBox cboTyLeThue;
        private System.Windows.Forms.Label lblTongTienThue;
        private C1.Win.C1Input.C1NumericEdit txtTongTienThue;
        private System.Windows.Forms.Label lblTongThanhTien;
        private C1.Win.C1Input.C1NumericEdit txtTongThanhTien;
        private System.Windows.Forms.Label lblDatCoc;
        private C1.Win.C1Input.C1NumericEdit txtDatCoc;
        private System.Windows.Forms.ComboBox cboHTDatCoc;
        private C1.Win.C1FlexGrid.C1FlexGrid WList;
    }
}
