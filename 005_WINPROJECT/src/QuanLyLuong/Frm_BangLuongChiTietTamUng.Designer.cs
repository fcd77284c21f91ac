using System;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using C1.Win.C1Input;
using WIN_PROJECT.Document;
using WIN_PROJECT.Models.Base;
using System.Data;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Untils;
using WIN_PROJECT.Services;
namespace WIN_PROJECT.QuanLyLuong
{
    public class Frm_BangLuongChiTietTamUng : BaseForm
    {
        public DoiTuongService _DoiTuongService;
        private Panel panel2;
        private Panel panel1;
        private Label label5;
        private C1NumericEdit txtTongTamUng;
        internal Button cmdAddRow;
        internal Button cmdDelRow;
        private Panel panel3;
        private TextBox txtTenNhanVien;
        private TextBox txtMaNhanVien;
        private Label label4;
        private C1FlexGrid WList;

        public int cFrm_NhanVien_Id = 0;
        public BindingList<ViewBangLuongChiTietTamUng> dataSourceTamUng = new BindingList<ViewBangLuongChiTietTamUng>();
        public bool isViewMode = false;

        private IContainer components = null;

        public Frm_BangLuongChiTietTamUng()
        {
            this.InitializeComponent();
            KeyPreview = true;
            this._DoiTuongService = new DoiTuongService();
           
        }
        private void Frm_BangLuongChiTietTamUng_Load(object sender, EventArgs e)
        {
            var donvi = _DoiTuongService.GetNhanVienById(cFrm_NhanVien_Id);
            txtMaNhanVien.Text = donvi.ObjectValue.MaDoiTuong;
            txtMaNhanVien.Tag = donvi.ObjectValue.Id;
            txtTenNhanVien.Text = donvi.ObjectValue.Ten;
         
            this.cmdAddRow.Enabled = !isViewMode;
            this.cmdDelRow.Enabled = !isViewMode;

            this.WList.DataSource = dataSourceTamUng;
            this.WList.AllowEditing = false;

            this.WList.Cols["LineNo"].Visible = false;
            this.WList.Cols["Id"].Visible = false;
            this.WList.Cols["BangLuong_Id"].Visible = false;
            this.WList.Cols["BangLuongChiTiet_Id"].Visible = false;
            this.WList.Cols["NhanVien_Id"].Visible = false;
            this.WList.Cols["ChungTuQuy_Id"].Visible = false;
            this.WList.Cols["ChungTuQuyChiTiet_Id"].Visible = false;

            this.WList.Cols["MaNhanVien"].Width = 100;
            this.WList.Cols["TenNhanVien"].Width = 200;
            this.WList.Cols["SoTien"].Width = 100;
            this.WList.Cols["SoTien"].DataType = Type.GetType("System.Decimal");
            this.WList.Cols["SoTien"].Format = "###,###,##0";
            this.WList.Cols["SoChungTu"].Width = 120;
            this.WList.Cols["NgayChungTu"].Width = 100;
            this.WList.Cols["NgayChungTu"].Format = "dd/MM/yyyy";
            TinhTong();
        }
        private void TinhTong()
        {
            this.txtTongTamUng.Value = Math.Round(SumColGrid(WList, "SoTien"), 0);
        }

        private void Frm_BangLuongChiTietTamUng_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control)
            {
            }
            else if (e.Shift)
            {
                return;
            }
            else
            {
                switch (e.KeyCode)
                {
                    case Keys.Escape:

                        this.Close();
                        break;

                }

            }

        }
        private void cmdDelRow_Click(object sender, EventArgs e)
        {
            if (WList.Rows.Count == 1) return;
            if (!(WList.Row > 0)) return;
            if (!ShowConfirm($"Bạn có chắc muốn xóa phiếu chi tạm ứng [{WList.Rows[WList.Row]["SoChungTu"].ToString().Trim()}] ra khỏi danh sách?")) return;
            this.WList.RemoveItem(WList.Row);
            TinhTong();
        }

        private void cmdAddRow_Click(object sender, EventArgs e)
        {
            var ctl = new Frm_ChonPhieuChiTamUngChuaThamChieu();
            ctl.cFrm_NhanVien_Id = cFrm_NhanVien_Id;
            ctl.ShowDialog();
            if (ctl.cFrm_ValueReturn != null)
            {
                var data = ctl.cFrm_ValueReturn;
                foreach (var item in data)
                {
                    if (!dataSourceTamUng.Any(x => x.ChungTuQuy_Id == item.ChungTuQuy_Id && x.NhanVien_Id == item.NhanVien_Id))
                    {
                        dataSourceTamUng.Add(new ViewBangLuongChiTietTamUng()
                        {
                            Id = Guid.NewGuid(),
                            NhanVien_Id = item.NhanVien_Id,
                            MaNhanVien = item.MaNhanVien ?? "",
                            TenNhanVien = item.TenNhanVien ?? "",
                            ChungTuQuy_Id = item.ChungTuQuy_Id,
                            ChungTuQuyChiTiet_Id = item.ChungTuQuyChiTiet_Id,
                            SoChungTu = item.SoChungTu ?? "",
                            NgayChungTu = item.NgayChungTu,
                            SoTien = item.SoTien,
                            DienGiai = item.DienGiai
                        });
                    }
                }

            }
            TinhTong();
        }

        private void WList_BeforeEdit(object sender, RowColEventArgs e)
        {
            if (isViewMode)
            {
                e.Cancel = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Frm_BangLuongChiTietTamUng));
            this.panel2 = new Panel();
            this.panel1 = new Panel();
            this.label5 = new Label();
            this.txtTongTamUng = new C1NumericEdit();
            this.cmdAddRow = new Button();
            this.cmdDelRow = new Button();
            this.panel3 = new Panel();
            this.txtTenNhanVien = new TextBox();
            this.txtMaNhanVien = new TextBox();
            this.label4 = new Label();
            this.WList = new C1FlexGrid();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.txtTongTamUng)).BeginInit();
            this.panel3.SuspendLayout();
            ((ISupportInitialize)(this.WList)).BeginInit();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.FromArgb(239, 243, 247);
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Controls.Add(this.cmdAddRow);
            this.panel2.Controls.Add(this.cmdDelRow);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(0, 371);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(748, 35);
            this.panel2.TabIndex = 29;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.txtTongTamUng);
            this.panel1.Dock = DockStyle.Right;
            this.panel1.Location = new Point(516, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(232, 35);
            this.panel1.TabIndex = 13;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(7, 11);
            this.label5.Name = "label5";
            this.label5.Size = new Size(76, 13);
            this.label5.TabIndex = 14;
            this.label5.Text = "Tổng tạm ứng:";
            // 
            // txtTongTamUng
            // 
            this.txtTongTamUng.BackColor = Color.FromArgb(255, 255, 192);
            this.txtTongTamUng.BorderStyle = BorderStyle.FixedSingle;
            this.txtTongTamUng.CustomFormat = "###,###,###,##0";
            this.txtTongTamUng.FormatType = FormatTypeEnum.CustomFormat;
            this.txtTongTamUng.Location = new Point(92, 9);
            this.txtTongTamUng.Name = "txtTongTamUng";
            this.txtTongTamUng.ReadOnly = true;
            this.txtTongTamUng.Size = new Size(134, 18);
            this.txtTongTamUng.TabIndex = 13;
            this.txtTongTamUng.Tag = null;
            this.txtTongTamUng.TextAlign = HorizontalAlignment.Right;
            this.txtTongTamUng.VisibleButtons = DropDownControlButtonFlags.None;
            // 
            // cmdAddRow
            // 
            this.cmdAddRow.FlatStyle = FlatStyle.Popup;
            this.cmdAddRow.Image = ((Image)(resources.GetObject("cmdAddRow.Image")));
            this.cmdAddRow.ImageAlign = ContentAlignment.MiddleLeft;
            this.cmdAddRow.Location = new Point(4, 5);
            this.cmdAddRow.Name = "cmdAddRow";
            this.cmdAddRow.Size = new Size(94, 24);
            this.cmdAddRow.TabIndex = 0;
            this.cmdAddRow.Text = "Thêm hàng";
            this.cmdAddRow.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.cmdAddRow.UseVisualStyleBackColor = true;
            this.cmdAddRow.Click += new EventHandler(this.cmdAddRow_Click);
            // 
            // cmdDelRow
            // 
            this.cmdDelRow.FlatStyle = FlatStyle.Popup;
            this.cmdDelRow.Image = ((Image)(resources.GetObject("cmdDelRow.Image")));
            this.cmdDelRow.ImageAlign = ContentAlignment.MiddleLeft;
            this.cmdDelRow.Location = new Point(104, 5);
            this.cmdDelRow.Name = "cmdDelRow";
            this.cmdDelRow.Size = new Size(94, 25);
            this.cmdDelRow.TabIndex = 1;
            this.cmdDelRow.Text = "Xóa hàng";
            this.cmdDelRow.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.cmdDelRow.UseVisualStyleBackColor = true;
            this.cmdDelRow.Click += new EventHandler(this.cmdDelRow_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.txtTenNhanVien);
            this.panel3.Controls.Add(this.txtMaNhanVien);
            this.panel3.Controls.Add(this.label4);
            this.panel3.Dock = DockStyle.Top;
            this.panel3.Location = new Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(748, 32);
            this.panel3.TabIndex = 30;
            // 
            // txtTenNhanVien
            // 
            this.txtTenNhanVien.Location = new Point(160, 4);
            this.txtTenNhanVien.Name = "txtTenNhanVien";
            this.txtTenNhanVien.ReadOnly = true;
            this.txtTenNhanVien.Size = new Size(233, 20);
            this.txtTenNhanVien.TabIndex = 6;
            this.txtTenNhanVien.TabStop = false;
            // 
            // txtMaNhanVien
            // 
            this.txtMaNhanVien.BackColor = Color.FromArgb(224, 224, 224);
            this.txtMaNhanVien.Location = new Point(75, 4);
            this.txtMaNhanVien.Name = "txtMaNhanVien";
            this.txtMaNhanVien.ReadOnly = true;
            this.txtMaNhanVien.Size = new Size(83, 20);
            this.txtMaNhanVien.TabIndex = 5;
            this.txtMaNhanVien.TabStop = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(8, 7);
            this.label4.Name = "label4";
            this.label4.Size = new Size(59, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "Nhân viên:";
            // 
            // WList
            // 
            this.WList.AllowEditing = false;
            this.WList.AllowFiltering = true;
            this.WList.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
            this.WList.ColumnInfo = "2,0,0,35,0,95,Columns:";
            this.WList.Dock = DockStyle.Fill;
            this.WList.ExtendLastCol = true;
            this.WList.FocusRect = FocusRectEnum.Solid;
            this.WList.Location = new Point(0, 32);
            this.WList.Name = "WList";
            this.WList.Rows.DefaultSize = 19;
            this.WList.SelectionMode = SelectionModeEnum.Row;
            this.WList.Size = new Size(748, 339);
            this.WList.StyleInfo = resources.GetString("WList.StyleInfo");
            this.WList.TabIndex = 31;
            this.WList.BeforeEdit += new RowColEventHandler(this.WList_BeforeEdit);
            // 
            // Frm_BangLuongChiTietTamUng
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(748, 406);
            this.Controls.Add(this.WList);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.Name = "Frm_BangLuongChiTietTamUng";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "CHI TIẾT TẠM ỨNG THAM CHIẾU";
            this.Load += new EventHandler(this.Frm_BangLuongChiTietTamUng_Load);
            this.KeyDown += new KeyEventHandler(this.Frm_BangLuongChiTietTamUng_KeyDown);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((ISupportInitialize)(this.txtTongTamUng)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((ISupportInitialize)(this.WList)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
