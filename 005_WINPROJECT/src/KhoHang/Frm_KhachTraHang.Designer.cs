namespace WIN_PROJECT.KhoHang
{
    partial class Frm_KhachTraHang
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
            this.cmdAdd = new System.Windows.Forms.ToolStripButton();
            this.cmdEdit = new System.Windows.Forms.ToolStripButton();
            this.cmdSave = new System.Windows.Forms.ToolStripButton();
            this.cmdUnSave = new System.Windows.Forms.ToolStripButton();
            this.cmdDel = new System.Windows.Forms.ToolStripButton();
            this.cmdRefresh = new System.Windows.Forms.ToolStripButton();
            this.cmdPrint = new System.Windows.Forms.ToolStripButton();
            this.cmdQuit = new System.Windows.Forms.ToolStripButton();
            this.sep1 = new System.Windows.Forms.ToolStripSeparator();
            this.sep2 = new System.Windows.Forms.ToolStripSeparator();
            this.sep3 = new System.Windows.Forms.ToolStripSeparator();
            this.sep4 = new System.Windows.Forms.ToolStripSeparator();
            this.sep5 = new System.Windows.Forms.ToolStripSeparator();
            this.sep6 = new System.Windows.Forms.ToolStripSeparator();
            this.sep7 = new System.Windows.Forms.ToolStripSeparator();
            this.panelInfo = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.txtSoChungTu = new System.Windows.Forms.TextBox();
            this.cmdRefreshSoCT = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtNgayChungTu = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.txtMaKH = new System.Windows.Forms.TextBox();
            this.txtTenKH = new System.Windows.Forms.TextBox();
            this.cmdChonKH = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.txtMaNhanVien = new System.Windows.Forms.TextBox();
            this.txtTenNhanVien = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtDienGiai = new System.Windows.Forms.TextBox();
            this.WList = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cmdAddRow = new System.Windows.Forms.Button();
            this.cmdDelRow = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.txtTongTienHang = new C1.Win.C1Input.C1NumericEdit();
            this.label7 = new System.Windows.Forms.Label();
            this.txtTongThanhTien = new C1.Win.C1Input.C1NumericEdit();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblChiNhanh = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblMaChiNhanh = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripMenu.SuspendLayout();
            this.panelInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WList)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongTienHang)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongThanhTien)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripMenu
            // 
            this.toolStripMenu.BackColor = System.Drawing.Color.Gainsboro;
            this.toolStripMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdAdd,
            this.sep1,
            this.cmdEdit,
            this.sep2,
            this.cmdSave,
            this.sep3,
            this.cmdUnSave,
            this.sep4,
            this.cmdDel,
            this.sep5,
            this.cmdRefresh,
            this.sep6,
            this.cmdPrint,
            this.sep7,
            this.cmdQuit});
            this.toolStripMenu.Location = new System.Drawing.Point(0, 0);
            this.toolStripMenu.Name = "toolStripMenu";
            this.toolStripMenu.Size = new System.Drawing.Size(1004, 25);
            this.toolStripMenu.TabIndex = 0;
            this.toolStripMenu.Text = "toolStrip1";
            // 
            // cmdAdd
            // 
            this.cmdAdd.Name = "cmdAdd";
            this.cmdAdd.Text = "Thêm mới";
            this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
            // 
            // sep1
            // 
            this.sep1.Name = "sep1";
            // 
            // cmdEdit
            // 
            this.cmdEdit.Name = "cmdEdit";
            this.cmdEdit.Text = "Sửa";
            this.cmdEdit.Click += new System.EventHandler(this.cmdEdit_Click);
            // 
            // sep2
            // 
            this.sep2.Name = "sep2";
            // 
            // cmdSave
            // 
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Text = "Lưu thay đổi";
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // sep3
            // 
            this.sep3.Name = "sep3";
            // 
            // cmdUnSave
            // 
            this.cmdUnSave.Name = "cmdUnSave";
            this.cmdUnSave.Text = "Không lưu";
            this.cmdUnSave.Click += new System.EventHandler(this.cmdUnSave_Click);
            // 
            // sep4
            // 
            this.sep4.Name = "sep4";
            // 
            // cmdDel
            // 
            this.cmdDel.Name = "cmdDel";
            this.cmdDel.Text = "Xóa";
            this.cmdDel.Click += new System.EventHandler(this.cmdDel_Click);
            // 
            // sep5
            // 
            this.sep5.Name = "sep5";
            // 
            // cmdRefresh
            // 
            this.cmdRefresh.Name = "cmdRefresh";
            this.cmdRefresh.Text = "Làm mới";
            this.cmdRefresh.Click += new System.EventHandler(this.cmdRefresh_Click);
            // 
            // sep6
            // 
            this.sep6.Name = "sep6";
            // 
            // cmdPrint
            // 
            this.cmdPrint.Name = "cmdPrint";
            this.cmdPrint.Text = "In phiếu";
            this.cmdPrint.Click += new System.EventHandler(this.cmdPrint_Click);
            // 
            // sep7
            // 
            this.sep7.Name = "sep7";
            // 
            // cmdQuit
            // 
            this.cmdQuit.Name = "cmdQuit";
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
            this.panelInfo.Controls.Add(this.txtMaKH);
            this.panelInfo.Controls.Add(this.txtTenKH);
            this.panelInfo.Controls.Add(this.cmdChonKH);
            this.panelInfo.Controls.Add(this.label4);
            this.panelInfo.Controls.Add(this.txtMaNhanVien);
            this.panelInfo.Controls.Add(this.txtTenNhanVien);
            this.panelInfo.Controls.Add(this.label5);
            this.panelInfo.Controls.Add(this.txtDienGiai);
            this.panelInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelInfo.Location = new System.Drawing.Point(0, 25);
            this.panelInfo.Name = "panelInfo";
            this.panelInfo.Size = new System.Drawing.Size(1004, 92);
            this.panelInfo.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Text = "Số chứng từ:";
            this.label1.Name = "label1";
            // 
            // txtSoChungTu
            // 
            this.txtSoChungTu.Location = new System.Drawing.Point(110, 9);
            this.txtSoChungTu.Size = new System.Drawing.Size(160, 20);
            this.txtSoChungTu.TabIndex = 0;
            this.txtSoChungTu.Name = "txtSoChungTu";
            // 
            // cmdRefreshSoCT
            // 
            this.cmdRefreshSoCT.Location = new System.Drawing.Point(274, 8);
            this.cmdRefreshSoCT.Size = new System.Drawing.Size(26, 22);
            this.cmdRefreshSoCT.TabIndex = 1;
            this.cmdRefreshSoCT.Text = "↻";
            this.cmdRefreshSoCT.Name = "cmdRefreshSoCT";
            this.cmdRefreshSoCT.Click += new System.EventHandler(this.cmdRefreshSoCT_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(320, 12);
            this.label2.Text = "Ngày chứng từ:";
            this.label2.Name = "label2";
            // 
            // txtNgayChungTu
            // 
            this.txtNgayChungTu.CustomFormat = "dd/MM/yyyy HH:mm";
            this.txtNgayChungTu.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtNgayChungTu.Location = new System.Drawing.Point(420, 9);
            this.txtNgayChungTu.Size = new System.Drawing.Size(140, 20);
            this.txtNgayChungTu.TabIndex = 2;
            this.txtNgayChungTu.Name = "txtNgayChungTu";
            this.txtNgayChungTu.ValueChanged += new System.EventHandler(this.txtNgayChungTu_ValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 39);
            this.label3.Text = "Khách hàng:";
            this.label3.Name = "label3";
            // 
            // txtMaKH
            // 
            this.txtMaKH.Location = new System.Drawing.Point(110, 36);
            this.txtMaKH.ReadOnly = true;
            this.txtMaKH.Size = new System.Drawing.Size(100, 20);
            this.txtMaKH.TabIndex = 3;
            this.txtMaKH.Name = "txtMaKH";
            // 
            // txtTenKH
            // 
            this.txtTenKH.Location = new System.Drawing.Point(214, 36);
            this.txtTenKH.ReadOnly = true;
            this.txtTenKH.Size = new System.Drawing.Size(300, 20);
            this.txtTenKH.TabIndex = 4;
            this.txtTenKH.Name = "txtTenKH";
            // 
            // cmdChonKH
            // 
            this.cmdChonKH.Location = new System.Drawing.Point(518, 35);
            this.cmdChonKH.Size = new System.Drawing.Size(30, 22);
            this.cmdChonKH.TabIndex = 5;
            this.cmdChonKH.Text = "...";
            this.cmdChonKH.Name = "cmdChonKH";
            this.cmdChonKH.Click += new System.EventHandler(this.cmdChonKH_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(580, 39);
            this.label4.Text = "Nhân viên:";
            this.label4.Name = "label4";
            // 
            // txtMaNhanVien
            // 
            this.txtMaNhanVien.Location = new System.Drawing.Point(650, 36);
            this.txtMaNhanVien.ReadOnly = true;
            this.txtMaNhanVien.Size = new System.Drawing.Size(90, 20);
            this.txtMaNhanVien.TabIndex = 6;
            this.txtMaNhanVien.Name = "txtMaNhanVien";
            // 
            // txtTenNhanVien
            // 
            this.txtTenNhanVien.Location = new System.Drawing.Point(744, 36);
            this.txtTenNhanVien.ReadOnly = true;
            this.txtTenNhanVien.Size = new System.Drawing.Size(200, 20);
            this.txtTenNhanVien.TabIndex = 7;
            this.txtTenNhanVien.Name = "txtTenNhanVien";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 66);
            this.label5.Text = "Diễn giải:";
            this.label5.Name = "label5";
            // 
            // txtDienGiai
            // 
            this.txtDienGiai.Location = new System.Drawing.Point(110, 63);
            this.txtDienGiai.Size = new System.Drawing.Size(834, 20);
            this.txtDienGiai.TabIndex = 8;
            this.txtDienGiai.Name = "txtDienGiai";
            // 
            // WList
            // 
            this.WList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WList.Location = new System.Drawing.Point(0, 117);
            this.WList.Name = "WList";
            this.WList.Size = new System.Drawing.Size(1004, 383);
            this.WList.TabIndex = 2;
            this.WList.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.WList_AfterEdit);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cmdAddRow);
            this.panel1.Controls.Add(this.cmdDelRow);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.txtTongTienHang);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.txtTongThanhTien);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 500);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1004, 36);
            this.panel1.TabIndex = 3;
            // 
            // cmdAddRow
            // 
            this.cmdAddRow.Location = new System.Drawing.Point(12, 6);
            this.cmdAddRow.Size = new System.Drawing.Size(130, 24);
            this.cmdAddRow.TabIndex = 0;
            this.cmdAddRow.Text = "Chọn hàng trả lại";
            this.cmdAddRow.Name = "cmdAddRow";
            this.cmdAddRow.Click += new System.EventHandler(this.cmdAddRow_Click);
            // 
            // cmdDelRow
            // 
            this.cmdDelRow.Location = new System.Drawing.Point(148, 6);
            this.cmdDelRow.Size = new System.Drawing.Size(90, 24);
            this.cmdDelRow.TabIndex = 1;
            this.cmdDelRow.Text = "Xóa hàng";
            this.cmdDelRow.Name = "cmdDelRow";
            this.cmdDelRow.Click += new System.EventHandler(this.cmdDelRow_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(520, 11);
            this.label6.Text = "Tiền hàng:";
            this.label6.Name = "label6";
            // 
            // txtTongTienHang
            // 
            this.txtTongTienHang.CustomFormat = "###,###,##0";
            this.txtTongTienHang.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtTongTienHang.Location = new System.Drawing.Point(586, 8);
            this.txtTongTienHang.ReadOnly = true;
            this.txtTongTienHang.Size = new System.Drawing.Size(130, 20);
            this.txtTongTienHang.TabIndex = 2;
            this.txtTongTienHang.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTongTienHang.Name = "txtTongTienHang";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(740, 11);
            this.label7.Text = "Thành tiền:";
            this.label7.Name = "label7";
            // 
            // txtTongThanhTien
            // 
            this.txtTongThanhTien.CustomFormat = "###,###,##0";
            this.txtTongThanhTien.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtTongThanhTien.Location = new System.Drawing.Point(814, 8);
            this.txtTongThanhTien.ReadOnly = true;
            this.txtTongThanhTien.Size = new System.Drawing.Size(130, 20);
            this.txtTongThanhTien.TabIndex = 3;
            this.txtTongThanhTien.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTongThanhTien.Name = "txtTongThanhTien";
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
            // Frm_KhachTraHang
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1004, 558);
            this.Controls.Add(this.WList);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelInfo);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStripMenu);
            this.Name = "Frm_KhachTraHang";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PHIẾU KHÁCH TRẢ HÀNG";
            this.Load += new System.EventHandler(this.Frm_KhachTraHang_Load);
            this.toolStripMenu.ResumeLayout(false);
            this.toolStripMenu.PerformLayout();
            this.panelInfo.ResumeLayout(false);
            this.panelInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WList)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongTienHang)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongThanhTien)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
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
        private System.Windows.Forms.ToolStripButton cmdRefresh;
        private System.Windows.Forms.ToolStripButton cmdPrint;
        private System.Windows.Forms.ToolStripButton cmdQuit;
        private System.Windows.Forms.ToolStripSeparator sep1;
        private System.Windows.Forms.ToolStripSeparator sep2;
        private System.Windows.Forms.ToolStripSeparator sep3;
        private System.Windows.Forms.ToolStripSeparator sep4;
        private System.Windows.Forms.ToolStripSeparator sep5;
        private System.Windows.Forms.ToolStripSeparator sep6;
        private System.Windows.Forms.ToolStripSeparator sep7;
        private System.Windows.Forms.Panel panelInfo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtSoChungTu;
        private System.Windows.Forms.Button cmdRefreshSoCT;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker txtNgayChungTu;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtMaKH;
        private System.Windows.Forms.TextBox txtTenKH;
        private System.Windows.Forms.Button cmdChonKH;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtMaNhanVien;
        private System.Windows.Forms.TextBox txtTenNhanVien;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtDienGiai;
        private C1.Win.C1FlexGrid.C1FlexGrid WList;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button cmdAddRow;
        private System.Windows.Forms.Button cmdDelRow;
        private System.Windows.Forms.Label label6;
        private C1.Win.C1Input.C1NumericEdit txtTongTienHang;
        private System.Windows.Forms.Label label7;
        private C1.Win.C1Input.C1NumericEdit txtTongThanhTien;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblChiNhanh;
        private System.Windows.Forms.ToolStripStatusLabel lblMaChiNhanh;
    }
}
