/*
 * Shows a read-only grid of issued-invoice records for the chosen branches and date range, which
 * the user can filter and sort, and opens the single-record form to add, edit or view one. On load
 * the form resolves its function code and reads the user's permissions, and it closes itself if
 * viewing is not allowed. Otherwise it enables buttons by permission, sets the date range, fills
 * the branch combo and calls GetList. GetList is the one path that fetches rows from the service,
 * rebinds the grid and reapplies column formats. Records are identified by the hidden Id column,
 * parsed as a Guid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using WIN_PROJECT.Common.List;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Document;
using WIN_PROJECT.Models.Enum;
using WIN_PROJECT.Services;
using WIN_PROJECT.Untils;

namespace WIN_PROJECT.XuatHD
{
  public  class Frm_XuatHoaDonList : BaseForm
    {
        #region [Desinger]
        private ToolStrip toolStripMenu;
        private ToolStripButton cmdAdd;
        private ToolStripSeparator sepAdd;
        private ToolStripButton cmdEdit;
        private ToolStripSeparator sepUnSave;
        private ToolStripButton cmdRefresh;
        private ToolStripButton cmdQuit;
        private ToolStripSeparator sepPrint;
        private ToolStripButton cmdExportExcel;
        private ToolStripSeparator sepExportExcel;
        private Panel panel3;
        private DateTimePicker txtDenNgay;
        private Label label2;
        private DateTimePicker txtTuNgay;
        private Label label1;
      private C1.Win.C1FlexGrid.C1FlexGrid WList;
      private Label label14;
      private ComboBox cboChiNhanh;
      private System.ComponentModel.IContainer components = null;
        #endregion

      #region [Contructor]

        public Frm_XuatHoaDonList()
        {
            InitializeComponent();
            this.KeyPreview = true;
            _XuatHoaDonService = new XuatHoaDonService();
            _DoiTuongService = new DoiTuongService();
        }
        #endregion

      #region [Var]
      private readonly XuatHoaDonService _XuatHoaDonService;
      private readonly DoiTuongService _DoiTuongService;
      /// <summary>
      /// Fallback function code for the permission lookup when the caller has not set
      /// cFrm_MaChucNang before the form loads.
      /// </summary>
      private readonly string cFrm_BaseMaChucNang = "XUAT_HOA_DON";
      #endregion

      #region[Properties]
      private BindingList<ViewXuatHoaDon> dataSource = new SortableBindingList<ViewXuatHoaDon>();
      public FormTask cFrm_FormTask = FormTask.NONE;
      public ViewXuatHoaDon cFrm_ValueReturn = null;
      #endregion

      #region [Load]
      private void Frm_XuatHoaDonList_Load(object sender, EventArgs e)
        {
            // A code set by the caller is kept; only a null or empty one falls back to
            // XUAT_HOA_DON.
            cFrm_MaChucNang = !string.IsNullOrEmpty(cFrm_MaChucNang) ? cFrm_MaChucNang : cFrm_BaseMaChucNang;
            GetQuyenNguoiDung();

            // Dispose and return happen before the buttons, dates and grid are set up, so no data
            // is fetched for a user without view rights.
            if (!isXem)
            {
                ShowWarning(GetLanguage(Common.Language.LangConfigType.NOTPERMISSION));
                this.Dispose();
                return;
            }
            cmdAdd.Enabled = isThem;
            cmdEdit.Enabled = isSua;
            cmdExportExcel.Enabled = isXuatExcel;
            txtDenNgay.Value = DateTime.Now;
            // The range runs from midnight on the 1st of the current month to now; the end value
            // keeps the current time of day.
            txtTuNgay.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            // The combo must be filled before GetList, which reads the selected branches from it.
            BuildComboChiNhanhWithAll(cboChiNhanh);
            GetList();
        }

        private void GetList()
        {
            // isLoaded is cleared for the reload; it is set again after a successful bind or a
            // caught exception, while the early return on a failed result skips that.
            isLoaded = false;
            try
            {
                ServiceObjectRepsonse<List<ViewXuatHoaDon>> result = new ServiceObjectRepsonse<List<ViewXuatHoaDon>>();
                List<int> lstChiNhanh = GetValueComboChiNhanh(cboChiNhanh);
                result = _XuatHoaDonService.GetListXuatHoaDon(lstChiNhanh,txtTuNgay.Value,txtDenNgay.Value);
                // On a failed result the previous dataSource and grid are left as they were.
                if (!CheckResultIsSuccess(result))
                {
                    ShowWarning(result.Description);
                    return;
                }
                // A new list replaces the old one on each load; the grid creates its columns when
                // bound, so FormatGrid must run after this.
                dataSource = new SortableBindingList<ViewXuatHoaDon>(result.ObjectValue);
                WList.DataSource = dataSource;
                FormatGrid();
            }
            catch (Exception ex)
            {
          ShowWarning(ex.Message);
            }
            isLoaded = true;
        }

      /// <summary>
      /// Column names must match the bound properties of ViewXuatHoaDon; any exception here is
      /// caught by GetList's handler and shown as a warning.
      /// </summary>
      private void FormatGrid()
      {
        WList.Cols["Id"].Visible = false;
        WList.Cols["MaChiNhanh"].Width = 50;
        WList.Cols["SoChungTu"].Width = 120;
        WList.Cols["NgayChungTu"].Width = 100;
        WList.Cols["NgayChungTu"].Format = "dd/MM/yyyy";
        WList.Cols["SoHoaDon"].Width = 100;
        WList.Cols["SoSeri"].Width = 100;
        WList.Cols["NgayHoaDon"].Width = 100;
        WList.Cols["NgayHoaDon"].Format = "dd/MM/yyyy";
        WList.Cols["NguoiMuaHang"].Width = 100;
        WList.Cols["TenDoiTuong"].Width = 300;
        WList.Cols["TienHang"].Width = 100;
        WList.Cols["TienThue"].Width = 100;
        WList.Cols["TongCong"].Width = 100;
        // With comma grouping and a point decimal, 1234567.5 shows as 1,234,567.5, and at most
        // three decimals are shown.
        WList.Cols["TienHang"].DataType = typeof(decimal);
        WList.Cols["TienHang"].Format = "###,###,##0.###";
        WList.Cols["TienThue"].DataType = typeof(decimal);
        WList.Cols["TienThue"].Format = "###,###,##0.###";
        WList.Cols["TongCong"].DataType = typeof(decimal);
        WList.Cols["TongCong"].Format = "###,###,##0.###";
        WList.Cols["ThangCongNo"].Width = 100;
        WList.Cols["NgayThanhToan"].Width = 100;
        WList.Cols["GhiChu"].Width = 250;
      }

      #endregion

      #region [Event Commond]
      private void cmdAdd_Click(object sender, EventArgs e)
        {
            Frm_XuatHoaDon frm = new Frm_XuatHoaDon();
            frm.cFrm_Task = FormTask.CREATE;
            // The dialog is modal; the list is reloaded only through Refresh.
            frm.ShowDialog();
        }

        private void cmdEdit_Click(object sender, EventArgs e)
        {
            // Row 0 is the fixed header, so a count of 1 means no data rows and a current row of 0
            // means no record is selected.
            if (WList.Rows.Count == 1 || WList.Row == 0) return;
            Frm_XuatHoaDon frm = new Frm_XuatHoaDon();
            // Id must hold Guid text; Guid.Parse throws otherwise, and this handler has no catch.
            frm.cFrm_Guid = Guid.Parse(WList.Rows[WList.Row]["Id"].ToString().Trim());
            frm.cFrm_Task = FormTask.EDIT;
            frm.ShowDialog();
        }

        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            GetList();
        }

        private void cmdQuit_Click(object sender, EventArgs e)
        {
            this.Dispose();
        }

        private void WList_DoubleClick(object sender, EventArgs e)
        {
            if (WList.Rows.Count == 1 || WList.Row == 0) return;
            Guid id = Guid.Parse(WList.Rows[WList.Row]["Id"].ToString().Trim());
            // An open Frm_XuatHoaDon already showing this Id is restored instead of opening a
            // second one; only exact type matches are checked.
            foreach (Form frm1 in Application.OpenForms)
            {
              if (frm1.GetType() != typeof(Frm_XuatHoaDon))
                {
                    continue;
                }
              var frmXADV = (Frm_XuatHoaDon)frm1;
              if (frmXADV.cFrm_Guid == id)
                {
                    Utilities.Restore(frmXADV);
                    return;
                }
            }
            var frm = new Frm_XuatHoaDon();
            frm.cFrm_Guid = Guid.Parse(WList.Rows[WList.Row]["Id"].ToString().Trim());
            // The form opens modeless with task NONE, so several records can stay open beside the
            // list.
            frm.cFrm_Task = FormTask.NONE;
            frm.Show();
            frm.BringToFront();
        }

      private void cmdExportExcel_Click(object sender, EventArgs e)
      {
        try
        {
          SaveFileDialog dlg = new SaveFileDialog();
          dlg.Filter = "Excel Files|*.xls";
          dlg.Title = "Save an Excel file";
          dlg.ShowDialog();
          // FileName stays empty when the dialog is cancelled, so nothing is written.
          if (dlg.FileName != "")
          {
            // IncludeFixedCells writes the header row into the file as well.
            WList.SaveExcel(dlg.FileName, "", C1.Win.C1FlexGrid.FileFlags.IncludeFixedCells);
            // The file is already saved before Excel starts, so if this fails the catch reports it
            // and the file stays on disk.
            // Excel is started through its interop class (the COM class 00024500-0000-0000-C000-000000000046), as the
            // other forms start it.
            Microsoft.Office.Interop.Excel.Application excelApp = new Microsoft.Office.Interop.Excel.Application();
            Microsoft.Office.Interop.Excel.Workbook workBook;
            workBook = excelApp.Workbooks.Open(dlg.FileName, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            // Excel is left running and visible with the workbook open for the user.
            excelApp.Visible = true;
          }
        }
        catch (Exception ex)
        {
          ShowWarning(ex.Message);
        }
      }
      #endregion

      #region [Event Control]
      private void WList_BeforeEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
      {
        // Cancelling every edit keeps the grid read-only while selection, sorting and filtering
        // still work.
        e.Cancel = true;
      }
      #endregion

      #region [Designer]
      protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
      }

      /// <summary>
      /// ColumnInfo and StyleInfo set only the grid's base layout; the data columns are added when
      /// GetList binds the list.
      /// </summary>
      private void InitializeComponent()
      {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_XuatHoaDonList));
        this.toolStripMenu = new System.Windows.Forms.ToolStrip();
        this.cmdAdd = new System.Windows.Forms.ToolStripButton();
        this.sepAdd = new System.Windows.Forms.ToolStripSeparator();
        this.cmdEdit = new System.Windows.Forms.ToolStripButton();
        this.sepUnSave = new System.Windows.Forms.ToolStripSeparator();
        this.cmdRefresh = new System.Windows.Forms.ToolStripButton();
        this.cmdQuit = new System.Windows.Forms.ToolStripButton();
        this.sepPrint = new System.Windows.Forms.ToolStripSeparator();
        this.cmdExportExcel = new System.Windows.Forms.ToolStripButton();
        this.sepExportExcel = new System.Windows.Forms.ToolStripSeparator();
        this.panel3 = new System.Windows.Forms.Panel();
        this.txtDenNgay = new System.Windows.Forms.DateTimePicker();
        this.label2 = new System.Windows.Forms.Label();
        this.txtTuNgay = new System.Windows.Forms.DateTimePicker();
        this.label1 = new System.Windows.Forms.Label();
        this.WList = new C1.Win.C1FlexGrid.C1FlexGrid();
        this.label14 = new System.Windows.Forms.Label();
        this.cboChiNhanh = new System.Windows.Forms.ComboBox();
        this.toolStripMenu.SuspendLayout();
        this.panel3.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.WList)).BeginInit();
        this.SuspendLayout();
        // 
        // toolStripMenu
        // 
        this.toolStripMenu.BackColor = System.Drawing.Color.Gainsboro;
        this.toolStripMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdAdd,
            this.sepAdd,
            this.cmdEdit,
            this.sepUnSave,
            this.cmdRefresh,
            this.cmdQuit,
            this.sepPrint,
            this.cmdExportExcel,
            this.sepExportExcel});
        this.toolStripMenu.Location = new System.Drawing.Point(0, 0);
        this.toolStripMenu.Name = "toolStripMenu";
        this.toolStripMenu.Size = new System.Drawing.Size(915, 25);
        this.toolStripMenu.TabIndex = 13;
        this.toolStripMenu.Text = "toolStrip1";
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
        // sepAdd
        // 
        this.sepAdd.Name = "sepAdd";
        this.sepAdd.Size = new System.Drawing.Size(6, 25);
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
        // sepUnSave
        // 
        this.sepUnSave.Name = "sepUnSave";
        this.sepUnSave.Size = new System.Drawing.Size(6, 25);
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
        // sepPrint
        // 
        this.sepPrint.Name = "sepPrint";
        this.sepPrint.Size = new System.Drawing.Size(6, 25);
        this.sepPrint.Visible = false;
        // 
        // cmdExportExcel
        // 
        this.cmdExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("cmdExportExcel.Image")));
        this.cmdExportExcel.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.cmdExportExcel.Name = "cmdExportExcel";
        this.cmdExportExcel.Size = new System.Drawing.Size(81, 22);
        this.cmdExportExcel.Text = "Xuất Excel";
        this.cmdExportExcel.Click += new System.EventHandler(this.cmdExportExcel_Click);
        // 
        // sepExportExcel
        // 
        this.sepExportExcel.Name = "sepExportExcel";
        this.sepExportExcel.Size = new System.Drawing.Size(6, 25);
        this.sepExportExcel.Visible = false;
        // 
        // panel3
        // 
        this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(243)))), ((int)(((byte)(247)))));
        this.panel3.Controls.Add(this.label14);
        this.panel3.Controls.Add(this.cboChiNhanh);
        this.panel3.Controls.Add(this.txtDenNgay);
        this.panel3.Controls.Add(this.label2);
        this.panel3.Controls.Add(this.txtTuNgay);
        this.panel3.Controls.Add(this.label1);
        this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
        this.panel3.Location = new System.Drawing.Point(0, 25);
        this.panel3.Name = "panel3";
        this.panel3.Size = new System.Drawing.Size(915, 52);
        this.panel3.TabIndex = 15;
        // 
        // txtDenNgay
        // 
        this.txtDenNgay.Format = System.Windows.Forms.DateTimePickerFormat.Short;
        this.txtDenNgay.Location = new System.Drawing.Point(234, 26);
        this.txtDenNgay.Name = "txtDenNgay";
        this.txtDenNgay.Size = new System.Drawing.Size(89, 20);
        this.txtDenNgay.TabIndex = 1;
        // 
        // label2
        // 
        this.label2.AutoSize = true;
        this.label2.Location = new System.Drawing.Point(231, 10);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(56, 13);
        this.label2.TabIndex = 0;
        this.label2.Text = "Đến ngày:";
        // 
        // txtTuNgay
        // 
        this.txtTuNgay.Format = System.Windows.Forms.DateTimePickerFormat.Short;
        this.txtTuNgay.Location = new System.Drawing.Point(139, 26);
        this.txtTuNgay.Name = "txtTuNgay";
        this.txtTuNgay.Size = new System.Drawing.Size(89, 20);
        this.txtTuNgay.TabIndex = 1;
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.label1.Location = new System.Drawing.Point(136, 10);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(49, 13);
        this.label1.TabIndex = 0;
        this.label1.Text = "Từ ngày:";
        // 
        // WList
        // 
        this.WList.AllowFiltering = true;
        this.WList.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Fixed3D;
        this.WList.ColumnInfo = "2,0,0,35,0,95,Columns:";
        this.WList.Dock = System.Windows.Forms.DockStyle.Fill;
        this.WList.ExtendLastCol = true;
        this.WList.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Solid;
        this.WList.Location = new System.Drawing.Point(0, 77);
        this.WList.Name = "WList";
        this.WList.Rows.DefaultSize = 19;
        this.WList.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
        this.WList.Size = new System.Drawing.Size(915, 493);
        this.WList.StyleInfo = resources.GetString("WList.StyleInfo");
        this.WList.TabIndex = 26;
        this.WList.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.WList_BeforeEdit);
        this.WList.DoubleClick += new System.EventHandler(this.WList_DoubleClick);
        // 
        // label14
        // 
        this.label14.AutoSize = true;
        this.label14.Location = new System.Drawing.Point(9, 10);
        this.label14.Name = "label14";
        this.label14.Size = new System.Drawing.Size(90, 13);
        this.label14.TabIndex = 42;
        this.label14.Text = "Dữ liệu chi nhánh";
        // 
        // cboChiNhanh
        // 
        this.cboChiNhanh.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cboChiNhanh.FormattingEnabled = true;
        this.cboChiNhanh.Location = new System.Drawing.Point(12, 25);
        this.cboChiNhanh.Name = "cboChiNhanh";
        this.cboChiNhanh.Size = new System.Drawing.Size(112, 21);
        this.cboChiNhanh.TabIndex = 41;
        // 
        // Frm_XuatHoaDonList
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(915, 570);
        this.Controls.Add(this.WList);
        this.Controls.Add(this.panel3);
        this.Controls.Add(this.toolStripMenu);
        this.Name = "Frm_XuatHoaDonList";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "DANH SÁCH XUẤT HÓA ĐƠN";
        this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
        this.Load += new System.EventHandler(this.Frm_XuatHoaDonList_Load);
        this.toolStripMenu.ResumeLayout(false);
        this.toolStripMenu.PerformLayout();
        this.panel3.ResumeLayout(false);
        this.panel3.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.WList)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

      }
      #endregion
    }
}
