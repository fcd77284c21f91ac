namespace WIN_PROJECT.ThuChi
{
    partial class Frm_ChungTuQuy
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
            this.cmdAdd = new System.Windows.Forms.ToolStripDropDownButton();
            this.cmdAdd_PhieuThu = new System.Windows.Forms.ToolStripMenuItem();
            this.cmdAdd_PhieuChi = new System.Windows.Forms.ToolStripMenuItem();
            this.cmdAdd_BaoCo = new System.Windows.Forms.ToolStripMenuItem();
            this.cmdAdd_BaoNo = new System.Windows.Forms.ToolStripMenuItem();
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
            this.sepPrint = new System.Windows.Forms.ToolStripSeparator();
            this.cmdQuit = new System.Windows.Forms.ToolStripButton();
            this.panelInfo = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.txtSoChungTu = new System.Windows.Forms.TextBox();
            this.cmdRefreshSoCT = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtNgayChungTu = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.cboNganHang = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtNguoiDaiDien = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtDiaChi = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtDienGiai = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtChungTuDinhKem = new System.Windows.Forms.TextBox();
            this.WList = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cmdAddRow = new System.Windows.Forms.Button();
            this.cmdDelRow = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.txtTongTien = new C1.Win.C1Input.C1NumericEdit();
            this.cboLoaiThuChi = new System.Windows.Forms.ComboBox();
            this.cboLoaiGhiChuThuChi = new System.Windows.Forms.ComboBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblChiNhanh = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblMaChiNhanh = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripMenu.SuspendLayout();
            this.panelInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WList)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongTien)).BeginInit();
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
            this.sepPrint,
            this.cmdQuit});
            this.toolStripMenu.Location = new System.Drawing.Point(0, 0);
            this.toolStripMenu.Name = "toolStripMenu";
            this.toolStripMenu.Size = new System.Drawing.Size(1004, 25);
            this.toolStripMenu.TabIndex = 0;
            this.toolStripMenu.Text = "toolStrip1";
            // 
            // cmdAdd
            // 
            this.cmdAdd.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdAdd_PhieuThu,
            this.cmdAdd_PhieuChi,
            this.cmdAdd_BaoCo,
            this.cmdAdd_BaoNo});
            this.cmdAdd.Name = "cmdAdd";
            this.cmdAdd.Size = new System.Drawing.Size(81, 22);
            this.cmdAdd.Text = "Thêm mới";
            // 
            // cmdAdd_PhieuThu
            // 
            this.cmdAdd_PhieuThu.Name = "cmdAdd_PhieuThu";
            this.cmdAdd_PhieuThu.Size = new System.Drawing.Size(180, 22);
            this.cmdAdd_PhieuThu.Text = "Phiếu thu";
            this.cmdAdd_PhieuThu.Click += new System.EventHandler(this.cmdAdd_PhieuThu_Click);
            // 
            // cmdAdd_PhieuChi
            // 
            this.cmdAdd_PhieuChi.Name = "cmdAdd_PhieuChi";
            this.cmdAdd_PhieuChi.Size = new System.Drawing.Size(180, 22);
            this.cmdAdd_PhieuChi.Text = "Phiếu chi";
            this.cmdAdd_PhieuChi.Click += new System.EventHandler(this.cmdAdd_PhieuChi_Click);
            // 
            // cmdAdd_BaoCo
            // 
            this.cmdAdd_BaoCo.Name = "cmdAdd_BaoCo";
            this.cmdAdd_BaoCo.Size = new System.Drawing.Size(180, 22);
            this.cmdAdd_BaoCo.Text = "Báo có ngân hàng";
            this.cmdAdd_BaoCo.Click += new System.EventHandler(this.cmdAdd_BaoCo_Click);
            // 
            // cmdAdd_BaoNo
            // 
            this.cmdAdd_BaoNo.Name = "cmdAdd_BaoNo";
            this.cmdAdd_BaoNo.Size = new System.Drawing.Size(180, 22);
            this.cmdAdd_BaoNo.Text = "Báo nợ ngân hàng";
            this.cmdAdd_BaoNo.Click += new System.EventHandler(this.cmdAdd_BaoNo_Click);
            // 
            // sepAdd
            // 
            this.sepAdd.Name = "sepAdd";
            this.sepAdd.Size = new System.Drawing.Size(6, 25);
            // 
            // cmdEdit
            // 
            this.cmdEdit.Name = "cmdEdit";
            this.cmdEdit.Size = new System.Drawing.Size(46, 22);
            this.cmdEdit.Text = "Sửa";
            this.cmdEdit.Click += new System.EventHandler(this.cmdEdit_Click);
            // 
            // sepEdit
            // 
            this.sepEdit.Name = "sepEdit";
            this.sepEdit.Size = new System.Drawing.Size(6, 25);
            // 
            // cmdSave
            // 
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(90, 22);
            this.cmdSave.Text = "Lưu thay đổi";
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // sepSave
            // 
            this.sepSave.Name = "sepSave";
            this.sepSave.Size = new System.Drawing.Size(6, 25);
            // 
            // cmdUnSave
            // 
            this.cmdUnSave.Name = "cmdUnSave";
            this.cmdUnSave.Size = new System.Drawing.Size(80, 22);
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
            this.cmdRefresh.Name = "cmdRefresh";
            this.cmdRefresh.Size = new System.Drawing.Size(70, 22);
            this.cmdRefresh.Text = "Làm mới";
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
            this.cmdPrint.Size = new System.Drawing.Size(60, 22);
            this.cmdPrint.Text = "In phiếu";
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
            this.cmdQuit.Size = new System.Drawing.Size(54, 22);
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
            this.panelInfo.Controls.Add(this.cboNganHang);
            this.panelInfo.Controls.Add(this.label4);
            this.panelInfo.Controls.Add(this.txtNguoiDaiDien);
            this.panelInfo.Controls.Add(this.label5);
            this.panelInfo.Controls.Add(this.txtDiaChi);
            this.panelInfo.Controls.Add(this.label6);
            this.panelInfo.Controls.Add(this.txtDienGiai);
            this.panelInfo.Controls.Add(this.label7);
            this.panelInfo.Controls.Add(this.txtChungTuDinhKem);
            this.panelInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelInfo.Location = new System.Drawing.Point(0, 25);
            this.panelInfo.Name = "panelInfo";
            this.panelInfo.Size = new System.Drawing.Size(1004, 118);
            this.panelInfo.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Text = "Số chứng từ:";
            // 
            // txtSoChungTu
            // 
            this.txtSoChungTu.Location = new System.Drawing.Point(120, 9);
            this.txtSoChungTu.Name = "txtSoChungTu";
            this.txtSoChungTu.Size = new System.Drawing.Size(160, 20);
            this.txtSoChungTu.TabIndex = 0;
            // 
            // cmdRefreshSoCT
            // 
            this.cmdRefreshSoCT.Location = new System.Drawing.Point(284, 8);
            this.cmdRefreshSoCT.Name = "cmdRefreshSoCT";
            this.cmdRefreshSoCT.Size = new System.Drawing.Size(26, 22);
            this.cmdRefreshSoCT.TabIndex = 1;
            this.cmdRefreshSoCT.Text = "↻";
            this.cmdRefreshSoCT.Click += new System.EventHandler(this.cmdRefreshSoCT_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(330, 12);
            this.label2.Name = "label2";
            this.label2.Text = "Ngày chứng từ:";
            // 
            // txtNgayChungTu
            // 
            this.txtNgayChungTu.CustomFormat = "dd/MM/yyyy HH:mm";
            this.txtNgayChungTu.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtNgayChungTu.Location = new System.Drawing.Point(430, 9);
            this.txtNgayChungTu.Name = "txtNgayChungTu";
            this.txtNgayChungTu.Size = new System.Drawing.Size(140, 20);
            this.txtNgayChungTu.TabIndex = 2;
            this.txtNgayChungTu.ValueChanged += new System.EventHandler(this.txtNgayChungTu_ValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(590, 12);
            this.label3.Name = "label3";
            this.label3.Text = "Ngân hàng:";
            // 
            // cboNganHang
            // 
            this.cboNganHang.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboNganHang.Location = new System.Drawing.Point(670, 9);
            this.cboNganHang.Name = "cboNganHang";
            this.cboNganHang.Size = new System.Drawing.Size(250, 21);
            this.cboNganHang.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 39);
            this.label4.Name = "label4";
            this.label4.Text = "Người đại diện:";
            // 
            // txtNguoiDaiDien
            // 
            this.txtNguoiDaiDien.Location = new System.Drawing.Point(120, 36);
            this.txtNguoiDaiDien.Name = "txtNguoiDaiDien";
            this.txtNguoiDaiDien.Size = new System.Drawing.Size(190, 20);
            this.txtNguoiDaiDien.TabIndex = 4;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(330, 39);
            this.label5.Name = "label5";
            this.label5.Text = "Địa chỉ:";
            // 
            // txtDiaChi
            // 
            this.txtDiaChi.Location = new System.Drawing.Point(430, 36);
            this.txtDiaChi.Name = "txtDiaChi";
            this.txtDiaChi.Size = new System.Drawing.Size(490, 20);
            this.txtDiaChi.TabIndex = 5;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 66);
            this.label6.Name = "label6";
            this.label6.Text = "Diễn giải:";
            // 
            // txtDienGiai
            // 
            this.txtDienGiai.Location = new System.Drawing.Point(120, 63);
            this.txtDienGiai.Name = "txtDienGiai";
            this.txtDienGiai.Size = new System.Drawing.Size(800, 20);
            this.txtDienGiai.TabIndex = 6;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 93);
            this.label7.Name = "label7";
            this.label7.Text = "Chứng từ kèm theo:";
            // 
            // txtChungTuDinhKem
            // 
            this.txtChungTuDinhKem.Location = new System.Drawing.Point(120, 90);
            this.txtChungTuDinhKem.Name = "txtChungTuDinhKem";
            this.txtChungTuDinhKem.Size = new System.Drawing.Size(800, 20);
            this.txtChungTuDinhKem.TabIndex = 7;
            // 
            // WList
            // 
            this.WList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WList.Location = new System.Drawing.Point(0, 143);
            this.WList.Name = "WList";
            this.WList.Size = new System.Drawing.Size(1004, 357);
            this.WList.TabIndex = 2;
            this.WList.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.WList_AfterEdit);
            this.WList.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.WList_CellButtonClick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cmdAddRow);
            this.panel1.Controls.Add(this.cmdDelRow);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.txtTongTien);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 500);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1004, 36);
            this.panel1.TabIndex = 3;
            // 
            // cmdAddRow
            // 
            this.cmdAddRow.Location = new System.Drawing.Point(12, 6);
            this.cmdAddRow.Name = "cmdAddRow";
            this.cmdAddRow.Size = new System.Drawing.Size(90, 24);
            this.cmdAddRow.TabIndex = 0;
            this.cmdAddRow.Text = "Thêm hàng";
            this.cmdAddRow.Click += new System.EventHandler(this.cmdAddRow_Click);
            // 
            // cmdDelRow
            // 
            this.cmdDelRow.Location = new System.Drawing.Point(108, 6);
            this.cmdDelRow.Name = "cmdDelRow";
            this.cmdDelRow.Size = new System.Drawing.Size(90, 24);
            this.cmdDelRow.TabIndex = 1;
            this.cmdDelRow.Text = "Xóa hàng";
            this.cmdDelRow.Click += new System.EventHandler(this.cmdDelRow_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(700, 11);
            this.label8.Name = "label8";
            this.label8.Text = "Tổng tiền:";
            // 
            // txtTongTien
            // 
            this.txtTongTien.CustomFormat = "###,###,##0";
            this.txtTongTien.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtTongTien.Location = new System.Drawing.Point(770, 8);
            this.txtTongTien.Name = "txtTongTien";
            this.txtTongTien.ReadOnly = true;
            this.txtTongTien.Size = new System.Drawing.Size(150, 20);
            this.txtTongTien.TabIndex = 2;
            this.txtTongTien.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // cboLoaiThuChi
            // 
            this.cboLoaiThuChi.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLoaiThuChi.Name = "cboLoaiThuChi";
            this.cboLoaiThuChi.Size = new System.Drawing.Size(150, 21);
            this.cboLoaiThuChi.Visible = false;
            // 
            // cboLoaiGhiChuThuChi
            // 
            this.cboLoaiGhiChuThuChi.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLoaiGhiChuThuChi.Name = "cboLoaiGhiChuThuChi";
            this.cboLoaiGhiChuThuChi.Size = new System.Drawing.Size(120, 21);
            this.cboLoaiGhiChuThuChi.Visible = false;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblChiNhanh,
            this.lblMaChiNhanh});
            this.statusStrip1.Location = new System.Drawing.Point(0, 536);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1004, 22);
            this.statusStrip1.TabIndex = 4;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // lblChiNhanh
            // 
            this.lblChiNhanh.Name = "lblChiNhanh";
            this.lblChiNhanh.Text = "Dữ liệu chi nhánh: ";
            // 
            // lblMaChiNhanh
            // 
            this.lblMaChiNhanh.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.lblMaChiNhanh.Name = "lblMaChiNhanh";
            this.lblMaChiNhanh.Text = "...";
            // 
            // Frm_ChungTuQuy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1004, 558);
            this.Controls.Add(this.WList);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelInfo);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStripMenu);
            this.Controls.Add(this.cboLoaiThuChi);
            this.Controls.Add(this.cboLoaiGhiChuThuChi);
            this.Name = "Frm_ChungTuQuy";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PHIẾU THU";
            this.Load += new System.EventHandler(this.Frm_ChungTuQuy_Load);
            this.toolStripMenu.ResumeLayout(false);
            this.toolStripMenu.PerformLayout();
            this.panelInfo.ResumeLayout(false);
            this.panelInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WList)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongTien)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStripMenu;
        private System.Windows.Forms.ToolStripDropDownButton cmdAdd;
        private System.Windows.Forms.ToolStripMenuItem cmdAdd_PhieuThu;
        private System.Windows.Forms.ToolStripMenuItem cmdAdd_PhieuChi;
        private System.Windows.Forms.ToolStripMenuItem cmdAdd_BaoCo;
        private System.Windows.Forms.ToolStripMenuItem cmdAdd_BaoNo;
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
        private System.Windows.Forms.ToolStripButton cmdPrint;
        private System.Windows.Forms.ToolStripSeparator sepPrint;
        private System.Windows.Forms.ToolStripButton cmdQuit;
        private System.Windows.Forms.Panel panelInfo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtSoChungTu;
        private System.Windows.Forms.Button cmdRefreshSoCT;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker txtNgayChungTu;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cboNganHang;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.TextBox txtNguoiDaiDien;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtDiaChi;
        private System.Windows.Forms.Label label6;
        public System.Windows.Forms.TextBox txtDienGiai;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtChungTuDinhKem;
        public C1.Win.C1FlexGrid.C1FlexGrid WList;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button cmdAddRow;
        private System.Windows.Forms.Button cmdDelRow;
        private System.Windows.Forms.Label label8;
        private C1.Win.C1Input.C1NumericEdit txtTongTien;
        private System.Windows.Forms.ComboBox cboLoaiThuChi;
        private System.Windows.Forms.ComboBox cboLoaiGhiChuThuChi;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblChiNhanh;
        private System.Windows.Forms.ToolStripStatusLabel lblMaChiNhanh;
    }
}
