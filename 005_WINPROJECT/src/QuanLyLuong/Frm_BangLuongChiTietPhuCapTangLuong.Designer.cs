namespace WIN_PROJECT.QuanLyLuong
{
    partial class Frm_BangLuongChiTietPhuCapTangLuong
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_BangLuongChiTietPhuCapTangLuong));
            this.WList = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.panel3 = new System.Windows.Forms.Panel();
            this.txtTenNhanVien = new System.Windows.Forms.TextBox();
            this.txtMaNhanVien = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel111 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.txtTongCongChuNhat = new C1.Win.C1Input.C1NumericEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.txtTongPhutVTRS = new C1.Win.C1Input.C1NumericEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.txtTongTamUng = new C1.Win.C1Input.C1NumericEdit();
            this.cmdAddRow = new System.Windows.Forms.Button();
            this.cmdDelRow = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.WList)).BeginInit();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel111.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongCongChuNhat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongPhutVTRS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongTamUng)).BeginInit();
            this.SuspendLayout();
            // 
            // WList
            // 
            this.WList.AllowEditing = false;
            this.WList.AllowFiltering = true;
            this.WList.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
            this.WList.ColumnInfo = "2,0,0,35,0,95,Columns:";
            this.WList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WList.ExtendLastCol = true;
            this.WList.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Solid;
            this.WList.Location = new System.Drawing.Point(0, 32);
            this.WList.Name = "WList";
            this.WList.Rows.DefaultSize = 19;
            this.WList.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.WList.Size = new System.Drawing.Size(923, 431);
            this.WList.StyleInfo = resources.GetString("WList.StyleInfo");
            this.WList.TabIndex = 31;
            this.WList.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.WList_BeforeEdit);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.txtTenNhanVien);
            this.panel3.Controls.Add(this.txtMaNhanVien);
            this.panel3.Controls.Add(this.label4);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(923, 32);
            this.panel3.TabIndex = 30;
            // 
            // txtTenNhanVien
            // 
            this.txtTenNhanVien.Location = new System.Drawing.Point(160, 4);
            this.txtTenNhanVien.Name = "txtTenNhanVien";
            this.txtTenNhanVien.ReadOnly = true;
            this.txtTenNhanVien.Size = new System.Drawing.Size(233, 20);
            this.txtTenNhanVien.TabIndex = 6;
            this.txtTenNhanVien.TabStop = false;
            // 
            // txtMaNhanVien
            // 
            this.txtMaNhanVien.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.txtMaNhanVien.Location = new System.Drawing.Point(75, 4);
            this.txtMaNhanVien.Name = "txtMaNhanVien";
            this.txtMaNhanVien.ReadOnly = true;
            this.txtMaNhanVien.Size = new System.Drawing.Size(83, 20);
            this.txtMaNhanVien.TabIndex = 5;
            this.txtMaNhanVien.TabStop = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 7);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "Nhân viên:";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(239, 243, 247);
            this.panel2.Controls.Add(this.panel111);
            this.panel2.Controls.Add(this.cmdAddRow);
            this.panel2.Controls.Add(this.cmdDelRow);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 463);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(923, 55);
            this.panel2.TabIndex = 29;
            // 
            // panel111
            // 
            this.panel111.Controls.Add(this.label3);
            this.panel111.Controls.Add(this.txtTongCongChuNhat);
            this.panel111.Controls.Add(this.label1);
            this.panel111.Controls.Add(this.txtTongPhutVTRS);
            this.panel111.Controls.Add(this.label5);
            this.panel111.Controls.Add(this.txtTongTamUng);
            this.panel111.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel111.Location = new System.Drawing.Point(346, 0);
            this.panel111.Name = "panel111";
            this.panel111.Size = new System.Drawing.Size(577, 55);
            this.panel111.TabIndex = 13;
            this.panel111.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(9, 32);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(107, 13);
            this.label3.TabIndex = 18;
            this.label3.Text = "Tổng công chủ nhật:";
            // 
            // txtTongCongChuNhat
            // 
            this.txtTongCongChuNhat.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.txtTongCongChuNhat.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTongCongChuNhat.CustomFormat = "###,###,##0.##";
            this.txtTongCongChuNhat.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtTongCongChuNhat.Location = new System.Drawing.Point(123, 30);
            this.txtTongCongChuNhat.Name = "txtTongCongChuNhat";
            this.txtTongCongChuNhat.ReadOnly = true;
            this.txtTongCongChuNhat.Size = new System.Drawing.Size(123, 18);
            this.txtTongCongChuNhat.TabIndex = 17;
            this.txtTongCongChuNhat.Tag = null;
            this.txtTongCongChuNhat.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTongCongChuNhat.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(97, 13);
            this.label1.TabIndex = 16;
            this.label1.Text = "Tổng phút VT+RS:";
            // 
            // txtTongPhutVTRS
            // 
            this.txtTongPhutVTRS.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.txtTongPhutVTRS.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTongPhutVTRS.CustomFormat = "###,###,###,##0";
            this.txtTongPhutVTRS.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtTongPhutVTRS.Location = new System.Drawing.Point(123, 9);
            this.txtTongPhutVTRS.Name = "txtTongPhutVTRS";
            this.txtTongPhutVTRS.ReadOnly = true;
            this.txtTongPhutVTRS.Size = new System.Drawing.Size(123, 18);
            this.txtTongPhutVTRS.TabIndex = 15;
            this.txtTongPhutVTRS.Tag = null;
            this.txtTongPhutVTRS.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTongPhutVTRS.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(351, 13);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(69, 13);
            this.label5.TabIndex = 14;
            this.label5.Text = "Tổng số tiền:";
            // 
            // txtTongTamUng
            // 
            this.txtTongTamUng.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.txtTongTamUng.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTongTamUng.CustomFormat = "###,###,###,##0";
            this.txtTongTamUng.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtTongTamUng.Location = new System.Drawing.Point(436, 11);
            this.txtTongTamUng.Name = "txtTongTamUng";
            this.txtTongTamUng.ReadOnly = true;
            this.txtTongTamUng.Size = new System.Drawing.Size(134, 18);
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
            // Frm_BangLuongChiTietPhuCapTangLuong
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(923, 518);
            this.Controls.Add(this.WList);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "Frm_BangLuongChiTietPhuCapTangLuong";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CHI TIẾT PHỤ CẤP TĂNG CA THAM CHIẾU";
            this.Load += new System.EventHandler(this.Frm_BangLuongChiTietPhuCapTangLuong_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Frm_BangLuongChiTietPhuCapTangLuong_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.WList)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel111.ResumeLayout(false);
            this.panel111.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongCongChuNhat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongPhutVTRS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongTamUng)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel111;
        private System.Windows.Forms.Label label5;
        private C1.Win.C1Input.C1NumericEdit txtTongTamUng;
        internal System.Windows.Forms.Button cmdAddRow;
        internal System.Windows.Forms.Button cmdDelRow;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.TextBox txtTenNhanVien;
        private System.Windows.Forms.TextBox txtMaNhanVien;
        private System.Windows.Forms.Label label4;
        private C1.Win.C1FlexGrid.C1FlexGrid WList;
        private System.Windows.Forms.Label label3;
        private C1.Win.C1Input.C1NumericEdit txtTongCongChuNhat;
        private System.Windows.Forms.Label label1;
        private C1.Win.C1Input.C1NumericEdit txtTongPhutVTRS;
    }
}
