namespace WIN_PROJECT.KhoHang
{
    partial class Frm_DetaiLSX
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
            this.lvChiTiet = new System.Windows.Forms.ListView();
            this.colMuc = new System.Windows.Forms.ColumnHeader();
            this.colNoiDung = new System.Windows.Forms.ColumnHeader();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.cmdThoat = new System.Windows.Forms.Button();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvChiTiet
            // 
            this.lvChiTiet.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colMuc,
            this.colNoiDung});
            this.lvChiTiet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvChiTiet.FullRowSelect = true;
            this.lvChiTiet.GridLines = true;
            this.lvChiTiet.Location = new System.Drawing.Point(0, 0);
            this.lvChiTiet.Name = "lvChiTiet";
            this.lvChiTiet.Size = new System.Drawing.Size(584, 421);
            this.lvChiTiet.TabIndex = 0;
            this.lvChiTiet.UseCompatibleStateImageBehavior = false;
            this.lvChiTiet.View = System.Windows.Forms.View.Details;
            // 
            // colMuc
            // 
            this.colMuc.Text = "Mục";
            this.colMuc.Width = 150;
            // 
            // colNoiDung
            // 
            this.colNoiDung.Text = "Nội dung";
            this.colNoiDung.Width = 410;
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.cmdThoat);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 421);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(584, 40);
            this.panelBottom.TabIndex = 1;
            // 
            // cmdThoat
            // 
            this.cmdThoat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdThoat.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdThoat.Location = new System.Drawing.Point(497, 8);
            this.cmdThoat.Name = "cmdThoat";
            this.cmdThoat.Size = new System.Drawing.Size(75, 25);
            this.cmdThoat.TabIndex = 0;
            this.cmdThoat.Text = "Thoát";
            this.cmdThoat.UseVisualStyleBackColor = true;
            // 
            // Frm_DetaiLSX
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdThoat;
            this.ClientSize = new System.Drawing.Size(584, 461);
            this.Controls.Add(this.lvChiTiet);
            this.Controls.Add(this.panelBottom);
            this.MinimizeBox = false;
            this.Name = "Frm_DetaiLSX";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "LỆNH SẢN XUẤT";
            this.Load += new System.EventHandler(this.Frm_DetaiLSX_Load);
            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView lvChiTiet;
        private System.Windows.Forms.ColumnHeader colMuc;
        private System.Windows.Forms.ColumnHeader colNoiDung;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Button cmdThoat;
    }
}
