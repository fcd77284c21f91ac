namespace WIN_PROJECT.QuanLyLuong
{
    partial class Frm_PhuCapTangCa_AddMultiOption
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_PhuCapTangCa_AddMultiOption));
            this.label1 = new System.Windows.Forms.Label();
            this.cboLoaiPhuCap = new System.Windows.Forms.ComboBox();
            this.radNone = new System.Windows.Forms.RadioButton();
            this.radAll = new System.Windows.Forms.RadioButton();
            this.radSinhNhat = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.cboNamNu = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cboThang = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtSoTien = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.txtDienGiai = new System.Windows.Forms.TextBox();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.txtSoTien)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(82, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Loại phụ cấp:";
            // 
            // cboLoaiPhuCap
            // 
            this.cboLoaiPhuCap.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLoaiPhuCap.FormattingEnabled = true;
            this.cboLoaiPhuCap.Location = new System.Drawing.Point(120, 12);
            this.cboLoaiPhuCap.Name = "cboLoaiPhuCap";
            this.cboLoaiPhuCap.Size = new System.Drawing.Size(180, 21);
            this.cboLoaiPhuCap.TabIndex = 1;
            // 
            // radNone
            // 
            this.radNone.AutoSize = true;
            this.radNone.Checked = true;
            this.radNone.Location = new System.Drawing.Point(15, 45);
            this.radNone.Name = "radNone";
            this.radNone.Size = new System.Drawing.Size(160, 17);
            this.radNone.TabIndex = 2;
            this.radNone.TabStop = true;
            this.radNone.Text = "Tự chọn nhân viên";
            this.radNone.UseVisualStyleBackColor = true;
            // 
            // radAll
            // 
            this.radAll.AutoSize = true;
            this.radAll.Location = new System.Drawing.Point(15, 70);
            this.radAll.Name = "radAll";
            this.radAll.Size = new System.Drawing.Size(160, 17);
            this.radAll.TabIndex = 3;
            this.radAll.Text = "Tất cả nhân viên";
            this.radAll.UseVisualStyleBackColor = true;
            // 
            // radSinhNhat
            // 
            this.radSinhNhat.AutoSize = true;
            this.radSinhNhat.Location = new System.Drawing.Point(15, 95);
            this.radSinhNhat.Name = "radSinhNhat";
            this.radSinhNhat.Size = new System.Drawing.Size(160, 17);
            this.radSinhNhat.TabIndex = 4;
            this.radSinhNhat.Text = "Nhân viên sinh nhật trong tháng";
            this.radSinhNhat.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(230, 72);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Giới tính:";
            // 
            // cboNamNu
            // 
            this.cboNamNu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboNamNu.Items.AddRange(new object[] {
            "Tất cả",
            "Nam",
            "Nữ"});
            this.cboNamNu.FormattingEnabled = true;
            this.cboNamNu.Location = new System.Drawing.Point(290, 69);
            this.cboNamNu.Name = "cboNamNu";
            this.cboNamNu.Size = new System.Drawing.Size(110, 21);
            this.cboNamNu.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(230, 97);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Tháng:";
            // 
            // cboThang
            // 
            this.cboThang.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboThang.Items.AddRange(new object[] {
            "Tháng 1",
            "Tháng 2",
            "Tháng 3",
            "Tháng 4",
            "Tháng 5",
            "Tháng 6",
            "Tháng 7",
            "Tháng 8",
            "Tháng 9",
            "Tháng 10",
            "Tháng 11",
            "Tháng 12"});
            this.cboThang.FormattingEnabled = true;
            this.cboThang.Location = new System.Drawing.Point(290, 94);
            this.cboThang.Name = "cboThang";
            this.cboThang.Size = new System.Drawing.Size(110, 21);
            this.cboThang.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 130);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(52, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Số tiền:";
            // 
            // txtSoTien
            // 
            this.txtSoTien.Location = new System.Drawing.Point(120, 127);
            this.txtSoTien.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.txtSoTien.Name = "txtSoTien";
            this.txtSoTien.Size = new System.Drawing.Size(180, 20);
            this.txtSoTien.TabIndex = 7;
            this.txtSoTien.ThousandsSeparator = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 156);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(64, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Diễn giải:";
            // 
            // txtDienGiai
            // 
            this.txtDienGiai.Location = new System.Drawing.Point(120, 153);
            this.txtDienGiai.Name = "txtDienGiai";
            this.txtDienGiai.Size = new System.Drawing.Size(280, 20);
            this.txtDienGiai.TabIndex = 8;
            // 
            // cmdOK
            // 
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.Location = new System.Drawing.Point(214, 190);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(90, 28);
            this.cmdOK.TabIndex = 9;
            this.cmdOK.Text = "Đồng ý";
            this.cmdOK.UseVisualStyleBackColor = true;
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(310, 190);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(90, 28);
            this.cmdCancel.TabIndex = 10;
            this.cmdCancel.Text = "Bỏ qua";
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // Frm_PhuCapTangCa_AddMultiOption
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(420, 230);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cboLoaiPhuCap);
            this.Controls.Add(this.radNone);
            this.Controls.Add(this.radAll);
            this.Controls.Add(this.radSinhNhat);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cboNamNu);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cboThang);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtSoTien);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtDienGiai);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.AcceptButton = this.cmdOK;
            this.CancelButton = this.cmdCancel;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Frm_PhuCapTangCa_AddMultiOption";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "THÊM MỚI PHỤ CẤP SỐ NHIỀU";
            this.Load += new System.EventHandler(this.Frm_PhuCapTangCa_AddMultiOption_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtSoTien)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        internal System.Windows.Forms.ComboBox cboLoaiPhuCap;
        internal System.Windows.Forms.RadioButton radNone;
        internal System.Windows.Forms.RadioButton radAll;
        internal System.Windows.Forms.RadioButton radSinhNhat;
        private System.Windows.Forms.Label label2;
        internal System.Windows.Forms.ComboBox cboNamNu;
        private System.Windows.Forms.Label label3;
        internal System.Windows.Forms.ComboBox cboThang;
        private System.Windows.Forms.Label label4;
        internal System.Windows.Forms.NumericUpDown txtSoTien;
        private System.Windows.Forms.Label label5;
        internal System.Windows.Forms.TextBox txtDienGiai;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Button cmdCancel;
    }
}
