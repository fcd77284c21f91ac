namespace WIN_PROJECT.KhoHang
{
    partial class Frm_XuLyDeNghi_CheckSoLuong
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
            this.lblSoLuong = new System.Windows.Forms.Label();
            this.txtSoLuong = new System.Windows.Forms.NumericUpDown();
            this.cmdDongY = new System.Windows.Forms.Button();
            this.cmdThoat = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.txtSoLuong)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSoLuong
            // 
            this.lblSoLuong.AutoSize = true;
            this.lblSoLuong.Location = new System.Drawing.Point(12, 17);
            this.lblSoLuong.Name = "lblSoLuong";
            this.lblSoLuong.Size = new System.Drawing.Size(110, 13);
            this.lblSoLuong.TabIndex = 0;
            this.lblSoLuong.Text = "Số lượng đã in xong:";
            // 
            // txtSoLuong
            // 
            this.txtSoLuong.Location = new System.Drawing.Point(130, 14);
            this.txtSoLuong.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.txtSoLuong.Name = "txtSoLuong";
            this.txtSoLuong.Size = new System.Drawing.Size(120, 20);
            this.txtSoLuong.TabIndex = 1;
            this.txtSoLuong.ThousandsSeparator = true;
            // 
            // cmdDongY
            // 
            this.cmdDongY.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdDongY.Location = new System.Drawing.Point(94, 50);
            this.cmdDongY.Name = "cmdDongY";
            this.cmdDongY.Size = new System.Drawing.Size(75, 25);
            this.cmdDongY.TabIndex = 2;
            this.cmdDongY.Text = "Đồng ý";
            this.cmdDongY.UseVisualStyleBackColor = true;
            // 
            // cmdThoat
            // 
            this.cmdThoat.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdThoat.Location = new System.Drawing.Point(175, 50);
            this.cmdThoat.Name = "cmdThoat";
            this.cmdThoat.Size = new System.Drawing.Size(75, 25);
            this.cmdThoat.TabIndex = 3;
            this.cmdThoat.Text = "Thoát";
            this.cmdThoat.UseVisualStyleBackColor = true;
            // 
            // Frm_XuLyDeNghi_CheckSoLuong
            // 
            this.AcceptButton = this.cmdDongY;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdThoat;
            this.ClientSize = new System.Drawing.Size(264, 87);
            this.Controls.Add(this.cmdThoat);
            this.Controls.Add(this.cmdDongY);
            this.Controls.Add(this.txtSoLuong);
            this.Controls.Add(this.lblSoLuong);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Frm_XuLyDeNghi_CheckSoLuong";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "KIỂM TRA SỐ LƯỢNG";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Frm_XuLyDeNghi_CheckSoLuong_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.txtSoLuong)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblSoLuong;
        public System.Windows.Forms.NumericUpDown txtSoLuong;
        private System.Windows.Forms.Button cmdDongY;
        private System.Windows.Forms.Button cmdThoat;
    }
}
