namespace WIN_PROJECT.BaoCao
{
    partial class Frm_ViewReport
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        internal CrystalDecisions.Windows.Forms.CrystalReportViewer ReportViewer;
        private System.Windows.Forms.Button cmdIN;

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
            this.ReportViewer = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.cmdIN = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ReportViewer
            // 
            this.ReportViewer.ActiveViewIndex = -1;
            this.ReportViewer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ReportViewer.Cursor = System.Windows.Forms.Cursors.Default;
            this.ReportViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ReportViewer.Location = new System.Drawing.Point(0, 0);
            this.ReportViewer.Name = "ReportViewer";
            this.ReportViewer.ShowCloseButton = false;
            this.ReportViewer.ShowLogo = false;
            this.ReportViewer.Size = new System.Drawing.Size(757, 428);
            this.ReportViewer.TabIndex = 0;
            this.ReportViewer.ToolPanelView = CrystalDecisions.Windows.Forms.ToolPanelViewType.None;
            // 
            // cmdIN
            // 
            this.cmdIN.Image = global::WIN_PROJECT.Properties.Resources.PrintDocument;
            this.cmdIN.Location = new System.Drawing.Point(526, 3);
            this.cmdIN.Name = "cmdIN";
            this.cmdIN.Size = new System.Drawing.Size(77, 29);
            this.cmdIN.TabIndex = 1;
            this.cmdIN.Text = "IN";
            this.cmdIN.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdIN.UseVisualStyleBackColor = true;
            this.cmdIN.Click += new System.EventHandler(this.cmdIN_Click);
            // 
            // Frm_ViewReport
            // 
            this.ClientSize = new System.Drawing.Size(757, 428);
            this.Controls.Add(this.cmdIN);
            this.Controls.Add(this.ReportViewer);
            this.Name = "Frm_ViewReport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "WIN PROJECT";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Frm_ViewReport_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
