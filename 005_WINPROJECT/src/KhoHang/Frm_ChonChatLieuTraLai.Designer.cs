namespace WIN_PROJECT.KhoHang
{
    partial class Frm_ChonChatLieuTraLai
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_ChonChatLieuTraLai));
            this.panel3 = new System.Windows.Forms.Panel();
            this.WList = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cmdChon = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.cmdChonHoaDon = new System.Windows.Forms.Button();
            this.txtSoChungTuHDBH = new System.Windows.Forms.TextBox();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WList)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.WList);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 53);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(784, 368);
            this.panel3.TabIndex = 2;
            // 
            // WList
            // 
            this.WList.AllowFiltering = true;
            this.WList.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Flat;
            this.WList.ColumnInfo = "2,0,0,35,0,95,Columns:";
            this.WList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WList.ExtendLastCol = true;
            this.WList.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Solid;
            this.WList.Location = new System.Drawing.Point(0, 0);
            this.WList.Name = "WList";
            this.WList.Rows.DefaultSize = 19;
            this.WList.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.WList.Size = new System.Drawing.Size(784, 368);
            this.WList.StyleInfo = resources.GetString("WList.StyleInfo");
            this.WList.TabIndex = 10;
            this.WList.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.WList_BeforeEdit);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.panel2.Controls.Add(this.cmdChon);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 421);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(784, 41);
            this.panel2.TabIndex = 1;
            // 
            // cmdChon
            // 
            this.cmdChon.Location = new System.Drawing.Point(679, 6);
            this.cmdChon.Name = "cmdChon";
            this.cmdChon.Size = new System.Drawing.Size(93, 29);
            this.cmdChon.TabIndex = 0;
            this.cmdChon.Text = "Đồng ý Chọn";
            this.cmdChon.UseVisualStyleBackColor = true;
            this.cmdChon.Click += new System.EventHandler(this.cmdChon_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.cmdChonHoaDon);
            this.panel1.Controls.Add(this.txtSoChungTuHDBH);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(784, 53);
            this.panel1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(111, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Chọn phiếu giao hàng";
            // 
            // cmdChonHoaDon
            // 
            this.cmdChonHoaDon.Location = new System.Drawing.Point(323, 15);
            this.cmdChonHoaDon.Name = "cmdChonHoaDon";
            this.cmdChonHoaDon.Size = new System.Drawing.Size(100, 23);
            this.cmdChonHoaDon.TabIndex = 1;
            this.cmdChonHoaDon.Text = "Chọn PGH";
            this.cmdChonHoaDon.UseVisualStyleBackColor = true;
            this.cmdChonHoaDon.Click += new System.EventHandler(this.cmdChonHoaDon_Click);
            // 
            // txtSoChungTuHDBH
            // 
            this.txtSoChungTuHDBH.Location = new System.Drawing.Point(144, 16);
            this.txtSoChungTuHDBH.Name = "txtSoChungTuHDBH";
            this.txtSoChungTuHDBH.ReadOnly = true;
            this.txtSoChungTuHDBH.Size = new System.Drawing.Size(178, 20);
            this.txtSoChungTuHDBH.TabIndex = 0;
            // 
            // Frm_ChonChatLieuTraLai
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 462);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "Frm_ChonChatLieuTraLai";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CHỌN CHẤT LIỆU TRẢ LẠI";
            this.Load += new System.EventHandler(this.Frm_ChonHangTraLai_Load);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.WList)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button cmdChonHoaDon;
        private System.Windows.Forms.TextBox txtSoChungTuHDBH;
        private System.Windows.Forms.Button cmdChon;
        private C1.Win.C1FlexGrid.C1FlexGrid WList;


    }
}
