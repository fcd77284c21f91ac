namespace WIN_PROJECT.QuanLyLuongNew
{
    partial class Frm_LoaiTangGiamLuong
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_LoaiTangGiamLuong));
            this.txtMa = new System.Windows.Forms.TextBox();
            this.panelDetails = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.sepExportExcel = new System.Windows.Forms.ToolStripSeparator();
            this.cmdExportExcel = new System.Windows.Forms.ToolStripButton();
            this.sepPrint = new System.Windows.Forms.ToolStripSeparator();
            this.cmdQuit = new System.Windows.Forms.ToolStripButton();
            this.cmdPrint = new System.Windows.Forms.ToolStripButton();
            this.sepRefresh = new System.Windows.Forms.ToolStripSeparator();
            this.cmdRefresh = new System.Windows.Forms.ToolStripButton();
            this.cmdDel = new System.Windows.Forms.ToolStripButton();
            this.sepUnSave = new System.Windows.Forms.ToolStripSeparator();
            this.cmdUnSave = new System.Windows.Forms.ToolStripButton();
            this.sepSave = new System.Windows.Forms.ToolStripSeparator();
            this.cmdSave = new System.Windows.Forms.ToolStripButton();
            this.sepEdit = new System.Windows.Forms.ToolStripSeparator();
            this.cmdEdit = new System.Windows.Forms.ToolStripButton();
            this.sepAdd = new System.Windows.Forms.ToolStripSeparator();
            this.cmdAdd = new System.Windows.Forms.ToolStripButton();
            this.sepDel = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenu = new System.Windows.Forms.ToolStrip();
            this.WList = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.label2 = new System.Windows.Forms.Label();
            this.txtTen = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtDienGiai = new System.Windows.Forms.TextBox();
            this.panelDetails.SuspendLayout();
            this.toolStripMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WList)).BeginInit();
            this.SuspendLayout();
            // 
            // txtMa
            // 
            this.txtMa.Location = new System.Drawing.Point(116, 33);
            this.txtMa.Name = "txtMa";
            this.txtMa.Size = new System.Drawing.Size(219, 20);
            this.txtMa.TabIndex = 0;
            // 
            // panelDetails
            // 
            this.panelDetails.Controls.Add(this.txtDienGiai);
            this.panelDetails.Controls.Add(this.label3);
            this.panelDetails.Controls.Add(this.txtTen);
            this.panelDetails.Controls.Add(this.label2);
            this.panelDetails.Controls.Add(this.txtMa);
            this.panelDetails.Controls.Add(this.label1);
            this.panelDetails.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelDetails.Location = new System.Drawing.Point(0, 25);
            this.panelDetails.Name = "panelDetails";
            this.panelDetails.Size = new System.Drawing.Size(354, 414);
            this.panelDetails.TabIndex = 7;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 36);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(25, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Mã:";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Location = new System.Drawing.Point(0, 439);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(784, 22);
            this.statusStrip1.TabIndex = 6;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // sepExportExcel
            // 
            this.sepExportExcel.Name = "sepExportExcel";
            this.sepExportExcel.Size = new System.Drawing.Size(6, 25);
            this.sepExportExcel.Visible = false;
            // 
            // cmdExportExcel
            // 
            this.cmdExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("cmdExportExcel.Image")));
            this.cmdExportExcel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdExportExcel.Name = "cmdExportExcel";
            this.cmdExportExcel.Size = new System.Drawing.Size(81, 22);
            this.cmdExportExcel.Text = "Xuất Excel";
            this.cmdExportExcel.Visible = false;
            this.cmdExportExcel.Click += new System.EventHandler(this.cmdExportExcel_Click);
            // 
            // sepPrint
            // 
            this.sepPrint.Name = "sepPrint";
            this.sepPrint.Size = new System.Drawing.Size(6, 25);
            this.sepPrint.Visible = false;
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
            // cmdPrint
            // 
            this.cmdPrint.Image = ((System.Drawing.Image)(resources.GetObject("cmdPrint.Image")));
            this.cmdPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdPrint.Name = "cmdPrint";
            this.cmdPrint.Size = new System.Drawing.Size(37, 22);
            this.cmdPrint.Text = "In";
            this.cmdPrint.ToolTipText = "[F12] - In";
            this.cmdPrint.Visible = false;
            this.cmdPrint.Click += new System.EventHandler(this.cmdPrint_Click);
            // 
            // sepRefresh
            // 
            this.sepRefresh.Name = "sepRefresh";
            this.sepRefresh.Size = new System.Drawing.Size(6, 25);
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
            // cmdDel
            // 
            this.cmdDel.Image = ((System.Drawing.Image)(resources.GetObject("cmdDel.Image")));
            this.cmdDel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmdDel.Name = "cmdDel";
            this.cmdDel.Size = new System.Drawing.Size(47, 22);
            this.cmdDel.Text = "Xóa";
            this.cmdDel.ToolTipText = "[Shift + Delete] - Xóa";
            this.cmdDel.Click += new System.EventHandler(this.cmdDel_Click);
            // 
            // sepUnSave
            // 
            this.sepUnSave.Name = "sepUnSave";
            this.sepUnSave.Size = new System.Drawing.Size(6, 25);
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
            // sepSave
            // 
            this.sepSave.Name = "sepSave";
            this.sepSave.Size = new System.Drawing.Size(6, 25);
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
            // sepEdit
            // 
            this.sepEdit.Name = "sepEdit";
            this.sepEdit.Size = new System.Drawing.Size(6, 25);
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
            // sepAdd
            // 
            this.sepAdd.Name = "sepAdd";
            this.sepAdd.Size = new System.Drawing.Size(6, 25);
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
            // sepDel
            // 
            this.sepDel.Name = "sepDel";
            this.sepDel.Size = new System.Drawing.Size(6, 25);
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
            this.sepExportExcel});
            this.toolStripMenu.Location = new System.Drawing.Point(0, 0);
            this.toolStripMenu.Name = "toolStripMenu";
            this.toolStripMenu.Size = new System.Drawing.Size(784, 25);
            this.toolStripMenu.TabIndex = 5;
            this.toolStripMenu.Text = "toolStrip1";
            // 
            // WList
            // 
            this.WList.AllowFiltering = true;
            this.WList.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
            this.WList.ColumnInfo = "2,0,0,35,0,95,Columns:";
            this.WList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WList.ExtendLastCol = true;
            this.WList.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Solid;
            this.WList.Location = new System.Drawing.Point(354, 25);
            this.WList.Name = "WList";
            this.WList.Rows.DefaultSize = 19;
            this.WList.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.WList.Size = new System.Drawing.Size(430, 414);
            this.WList.StyleInfo = resources.GetString("WList.StyleInfo");
            this.WList.TabIndex = 25;
            this.WList.RowColChange += new System.EventHandler(this.WList_RowColChange);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 62);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(97, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Tên loại tăng giảm:";
            // 
            // txtTen
            // 
            this.txtTen.Location = new System.Drawing.Point(116, 59);
            this.txtTen.Name = "txtTen";
            this.txtTen.Size = new System.Drawing.Size(219, 20);
            this.txtTen.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 88);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(51, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Diễn giải:";
            // 
            // txtDienGiai
            // 
            this.txtDienGiai.Location = new System.Drawing.Point(116, 85);
            this.txtDienGiai.Name = "txtDienGiai";
            this.txtDienGiai.Size = new System.Drawing.Size(219, 20);
            this.txtDienGiai.TabIndex = 2;
            // 
            // Frm_LoaiTangGiamLuong
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 461);
            this.Controls.Add(this.WList);
            this.Controls.Add(this.panelDetails);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStripMenu);
            this.KeyPreview = true;
            this.Name = "Frm_LoaiTangGiamLuong";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DANH MỤC LOẠI TĂNG GIẢM LƯƠNG";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Frm_LoaiTangGiamLuong_FormClosing);
            this.Load += new System.EventHandler(this.Frm_LoaiTangGiamLuong_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Frm_LoaiTangGiamLuong_KeyDown);
            this.panelDetails.ResumeLayout(false);
            this.panelDetails.PerformLayout();
            this.toolStripMenu.ResumeLayout(false);
            this.toolStripMenu.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtMa;
        private System.Windows.Forms.Panel panelDetails;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripSeparator sepExportExcel;
        private System.Windows.Forms.ToolStripButton cmdExportExcel;
        private System.Windows.Forms.ToolStripSeparator sepPrint;
        private System.Windows.Forms.ToolStripButton cmdQuit;
        private System.Windows.Forms.ToolStripButton cmdPrint;
        private System.Windows.Forms.ToolStripSeparator sepRefresh;
        private System.Windows.Forms.ToolStripButton cmdRefresh;
        private System.Windows.Forms.ToolStripButton cmdDel;
        private System.Windows.Forms.ToolStripSeparator sepUnSave;
        private System.Windows.Forms.ToolStripButton cmdUnSave;
        private System.Windows.Forms.ToolStripSeparator sepSave;
        private System.Windows.Forms.ToolStripButton cmdSave;
        private System.Windows.Forms.ToolStripSeparator sepEdit;
        private System.Windows.Forms.ToolStripButton cmdEdit;
        private System.Windows.Forms.ToolStripSeparator sepAdd;
        private System.Windows.Forms.ToolStripButton cmdAdd;
        private System.Windows.Forms.ToolStripSeparator sepDel;
        private System.Windows.Forms.ToolStrip toolStripMenu;
        private C1.Win.C1FlexGrid.C1FlexGrid WList;
        private System.Windows.Forms.TextBox txtTen;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtDienGiai;
        private System.Windows.Forms.Label label3;
    }
}
