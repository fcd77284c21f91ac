namespace WIN_PROJECT.KhoHang
{
    partial class frmEditThongTinXuatHoaDon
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
            this.chkXuatHoaDon = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtThongTinXHD = new System.Windows.Forms.TextBox();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // chkXuatHoaDon
            // 
            this.chkXuatHoaDon.AutoSize = true;
            this.chkXuatHoaDon.Location = new System.Drawing.Point(12, 12);
            this.chkXuatHoaDon.Name = "chkXuatHoaDon";
            this.chkXuatHoaDon.TabIndex = 0;
            this.chkXuatHoaDon.Text = "Xuất hóa đơn";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 40);
            this.label1.Name = "label1";
            this.label1.Text = "Thông tin xuất hóa đơn:";
            // 
            // txtThongTinXHD
            // 
            this.txtThongTinXHD.Location = new System.Drawing.Point(12, 58);
            this.txtThongTinXHD.Multiline = true;
            this.txtThongTinXHD.Name = "txtThongTinXHD";
            this.txtThongTinXHD.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtThongTinXHD.Size = new System.Drawing.Size(420, 110);
            this.txtThongTinXHD.TabIndex = 1;
            // 
            // cmdOK
            // 
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.Location = new System.Drawing.Point(246, 178);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(90, 24);
            this.cmdOK.TabIndex = 2;
            this.cmdOK.Text = "Đồng ý";
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(342, 178);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(90, 24);
            this.cmdCancel.TabIndex = 3;
            this.cmdCancel.Text = "Hủy";
            // 
            // frmEditThongTinXuatHoaDon
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(444, 212);
            this.Controls.Add(this.chkXuatHoaDon);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtThongTinXHD);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEditThongTinXuatHoaDon";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "THÔNG TIN XUẤT HÓA ĐƠN";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public System.Windows.Forms.CheckBox chkXuatHoaDon;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox txtThongTinXHD;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Button cmdCancel;
    }
}
