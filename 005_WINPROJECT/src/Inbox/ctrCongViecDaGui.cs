/*
 * Lists the work notes sent by the signed-in staff member and lets that person cancel some of
 * them. The list is filtered by one of four radio buttons and that option's date range, and shown
 * in a C1FlexGrid. On Load the start dates are set, the date pickers are enabled to match the
 * checked option, and LoadDanhSach runs; the search button runs it again. LoadDanhSach rebuilds
 * the shared dataSource bound to the grid, and the cancel menu reads the ticked Select flags from
 * that same list, saves them and reloads. Double-clicking a row opens its detail form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using WIN_PROJECT.Document;
using WIN_PROJECT.Common;
using WIN_PROJECT.Common.Sercuritys;
using WIN_PROJECT.Common.List;
using WIN_PROJECT.Models.Base;

namespace WIN_PROJECT.Inbox
{
    public class ctrCongViecDaGui : BaseUserControl
    {
        /// <summary>
        /// Shared by LoadDanhSach, which replaces it on every load, and mnuHuy_Click, which reads
        /// the Select flags from it; the grid is bound to this list, so ticks made in the grid show
        /// up here.
        /// </summary>
        BindingList<ViewCongViecDaGui> dataSource = new SortableBindingList<ViewCongViecDaGui>();
        public ctrCongViecDaGui()
        {
            InitializeComponent();
        }
        private void btnSearch_Click(object sender, EventArgs e)
        {
            LoadDanhSach();
        }
        private void LoadDanhSach()
        {
            // Each from/to pair is widened to whole days: the start date gets 00:00:00 and the end
            // date 23:59:59, so choosing the same day in both pickers still matches every note
            // from that day.
            TimeSpan LastTime = new TimeSpan(0, 0, 0);
            DateTime XuLyTuNgay = txtXuLyTuNgay.Value.Date + LastTime;
            LastTime = new TimeSpan(23, 59, 59);
            DateTime XuLyDenNgay = txtXuLyDenNgay.Value.Date + LastTime;

            LastTime = new TimeSpan(0, 0, 0);
            DateTime NgayGuiTuNgay = txtNgayGuiTuNgay.Value.Date + LastTime;
            LastTime = new TimeSpan(23, 59, 59);
            DateTime NgayGuiDenNgay = txtNgayGuiDenNgay.Value.Date + LastTime;

            LastTime = new TimeSpan(0, 0, 0);
            DateTime NgayHuyTuNgay = txtNgayHuyTuNgay.Value.Date + LastTime;
            LastTime = new TimeSpan(23, 59, 59);
            DateTime NgayHuyDenNgay = txtNgayHuyDenNgay.Value.Date + LastTime;

            // isLoaded is cleared before querying and set again at the end; the catch below
            // swallows errors, so it is restored even when the load fails.
            isLoaded = false;
            try
            {
                // Reading the session user is inside the try, so any failure there appears as a
                // warning instead of ending the load with an exception.
                int NhanVienGui_Id = WIN_PROJECT.Common.Sercuritys.Session.currentNhanVien.Id;
                QUARIRELEntities db = new QUARIRELEntities();
                // The query is still deferred here; each branch below adds its status and date
                // filters to this sender filter, and only the chosen option's date pair is used.
                // If no option were checked, the results would be filtered by sender only and left
                // unsorted.
                var data = db.GhiChuCongViecs.Where(x => x.NguoiGui_Id == NhanVienGui_Id).Select(p => p);
                if (radAll.Checked)
                {
                    //Danh sách tất cả ghi chú đã gửi
                    data = data.Where(x => x.IsHuy == false).Where(x => x.NgayGui >= NgayGuiTuNgay && x.NgayGui <= NgayGuiDenNgay).OrderByDescending(x => x.NgayGui);
                }
                else if (radChuaXuLy.Checked)
                {
                    //Danh sách công việc đã giao nhưng chưa được xử lý
                    data = data.Where(x => x.IsHuy == false).Where(x => x.KetQuaXuLy_Id == 0).Where(x => x.NgayGui >= NgayGuiTuNgay && x.NgayGui <= NgayGuiDenNgay).OrderByDescending(x => x.NgayGui);
                }
                else if (radDaXuLy.Checked)
                {
                    //Danh sách đã giao và đã xử lý
                    data = data.Where(x => x.IsHuy == false).Where(x => x.KetQuaXuLy_Id != 0).Where(x => x.NgayXuLy.HasValue && x.NgayXuLy.Value >= XuLyTuNgay && x.NgayXuLy.Value <= XuLyDenNgay).OrderByDescending(x => x.NgayXuLy);
                }
                else if (radDaHuy.Checked)
                {
                    //Danh sách đã hủy
                    data = data.Where(x => x.IsHuy == true).Where(x => x.NgayHuy.HasValue && x.NgayHuy.Value >= NgayHuyTuNgay && x.NgayHuy.Value <= NgayHuyDenNgay).OrderByDescending(x => x.NgayHuy);
                }

                // ToList runs the database query. From here the joins are LINQ to Objects, so each
                // of the three lookup tables is enumerated in full and matched in memory.
                var res = data.ToList();
                // Each group join followed by DefaultIfEmpty is a left join, so a note is kept
                // even when no result row matches its KetQuaXuLy_Id. In that case TenKetQuaXuLy
                // falls back to "Chưa xử lý".
                var result = from g in res
                             join nhan_vien in db.DoiTuongs
                             on g.NguoiNhan_Id equals nhan_vien.Id
                             into gj
                             from subnv in gj.DefaultIfEmpty()
                             join loai_cv in db.LoaiGhiChuCongViecs
                             on g.LoaiGhiChuCongViec_Id equals loai_cv.Id
                             into gt
                             from subloaicv in gt.DefaultIfEmpty()
                             join ket_qua in db.KetQuaXuLies
                             on g.KetQuaXuLy_Id equals ket_qua.Id
                             into ketqua
                             from subketqua in ketqua.DefaultIfEmpty()
                             select new ViewCongViecDaGui
                             {
                                 // Select starts false, so rows ticked before a reload come back
                                 // unticked. IsDaXuLy uses the same rule as the filters:
                                 // KetQuaXuLy_Id 0 means not processed.
                                 Select = false,
                                 Id = g.Id,
                                 LoaiGhiChuCongViec_Id = g.LoaiGhiChuCongViec_Id,
                                 KetQuaXuLy_Id = g.KetQuaXuLy_Id,
                                 NgayGui = g.NgayGui,
                                 TenNguoiNhan = subnv.Ten,
                                 TenLoaiGhiChu = subloaicv.Ten,
                                 TieuDeCongViec = g.TieuDeGhiChu,
                                 IsDaXem = g.IsDaXem,
                                 NgayXem = g.NgayXem,
                                 IsDaXuLy = (g.KetQuaXuLy_Id == 0 ? false : true),
                                 TenKetQuaXuLy = (subketqua != null) ? subketqua.Ten : "Chưa xử lý",
                                 NgayXuLy = g.NgayXuLy
                             };
                // A new list replaces the old one, so the grid and mnuHuy_Click both see only the
                // latest results.
                dataSource = new SortableBindingList<ViewCongViecDaGui>(result.ToList());
                WList.DataSource = dataSource;
                // Formatting runs after binding because binding creates the grid columns, which
                // are named after the ViewCongViecDaGui properties.
                FormatGrid();
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
            }
            isLoaded = true;
        }
        /// <summary>
        /// Columns are looked up by property name, so renaming a property of ViewCongViecDaGui
        /// requires updating these keys.
        /// </summary>
        private void FormatGrid()
        {
            WList.Cols["LoaiGhiChuCongViec_Id"].Visible = false;
            WList.Cols["KetQuaXuLy_Id"].Visible = false;

            WList.Cols["Select"].Width = 40;
            WList.Cols["NgayGui"].Width = 130;
            WList.Cols["NgayGui"].Format = "dd/MM/yyyy HH:mm:ss";

            WList.Cols["NgayXem"].Width = 130;
            WList.Cols["NgayXem"].Format = "dd/MM/yyyy HH:mm:ss";

            WList.Cols["NgayXuLy"].Width = 130;
            WList.Cols["NgayXuLy"].Format = "dd/MM/yyyy HH:mm:ss";

            WList.Cols["TenNguoiNhan"].Width = 150;
            WList.Cols["TenLoaiGhiChu"].Width = 120;
            WList.Cols["TieuDeCongViec"].Width = 300;
            WList.Cols["IsDaXem"].Width = 80;
            WList.Cols["IsDaXuLy"].Width = 80;
            WList.Cols["TenKetQuaXuLy"].Width = 150;
        }
        private void ctrInboxDash_Load(object sender, EventArgs e)
        {
            // The start dates default to the first of the current month.
            txtNgayGuiTuNgay.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            txtXuLyTuNgay.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            txtNgayHuyTuNgay.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            // radAll is checked at design time, before this handler is wired, so the pickers are
            // synced by hand once before the first load.
            radChuaXuLy_CheckedChanged(null, null);
            isLoaded = true;

            LoadDanhSach();
        }
        /// <summary>
        /// Shared CheckedChanged handler for all four options. It enables only the date pair that
        /// LoadDanhSach reads for the checked option: the send dates for All and Chưa xử lý, the
        /// processing dates for Đã xử lý and the cancel dates for Đã hủy.
        /// </summary>
        private void radChuaXuLy_CheckedChanged(object sender, EventArgs e)
        {
            txtXuLyTuNgay.Enabled = radDaXuLy.Checked;
            txtXuLyDenNgay.Enabled = radDaXuLy.Checked;
            txtNgayGuiTuNgay.Enabled = radAll.Checked || radChuaXuLy.Checked;
            txtNgayGuiDenNgay.Enabled = radAll.Checked || radChuaXuLy.Checked;
            txtNgayHuyTuNgay.Enabled = radDaHuy.Checked;
            txtNgayHuyDenNgay.Enabled = radDaHuy.Checked;
        }
        private void WList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Returns when the grid holds a single row or the current row is row 0, so only rows
            // after it open a detail form.
            if (WList.Rows.Count == 1 || WList.Row == 0) return;
            Frm_ChiTietGhiChu f = new Frm_ChiTietGhiChu();
            // The Id cell of the current row is parsed as an int and the form is shown modally;
            // the list is not reloaded afterwards.
            f.GhiChuCongViec_Id = int.Parse((WList.Rows[WList.Row]["Id"]).ToString().Trim());
            f.ShowDialog();
        }
        /// <summary>
        /// Every edit is cancelled except in the Select column, so the checkbox is the only thing a
        /// user can change.
        /// </summary>
        private void WList_BeforeEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            if (WList.Rows.Count == 1 || WList.Row == 0) return;
            string colName = WList.Cols[e.Col].Name;
            if (colName == "Select")
            {
                //Được chọn checkbox
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Only rows ticked in the current dataSource are cancelled; with none ticked, a warning is
        /// shown and nothing is saved.
        /// </summary>
        private void mnuHuy_Click(object sender, EventArgs e)
        {
            List<ViewCongViecDaGui> itemSelect = new List<ViewCongViecDaGui>();
            foreach (ViewCongViecDaGui varItem in dataSource)
            {
                if (varItem.Select) itemSelect.Add(varItem);
            }
            if (!itemSelect.Any())
            {
                ShowWarning("Chưa chọn ghi chú nào để hủy!");
                return;
            }
            // Ids that no longer exist are skipped. Each found note is flagged IsHuy with the
            // current time as NgayHuy and the session user as NguoiGui_Id, and is saved on its
            // own, so notes saved before an error stay cancelled.
            QUARIRELEntities db = new QUARIRELEntities();
            foreach (ViewCongViecDaGui item in itemSelect)
            {
                GhiChuCongViec model = db.GhiChuCongViecs.Find(item.Id);
                if (model == null) continue;
                model.IsHuy = true;
                model.NguoiGui_Id = WIN_PROJECT.Common.Sercuritys.Session.currentNhanVien.Id;
                model.NgayHuy = DateTime.Now;
                db.SaveChanges();
            }
            // Reloading drops the cancelled notes from every view except Đã hủy.
            LoadDanhSach();
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It attaches the context menu to the grid and wires every handler above:
        /// search, the shared radio handler, grid BeforeEdit and double-click, the cancel menu item
        /// and this control's Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrCongViecDaGui));
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnSearch = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radDaHuy = new System.Windows.Forms.RadioButton();
            this.txtNgayGuiDenNgay = new System.Windows.Forms.DateTimePicker();
            this.txtNgayHuyDenNgay = new System.Windows.Forms.DateTimePicker();
            this.txtXuLyDenNgay = new System.Windows.Forms.DateTimePicker();
            this.label5 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtNgayGuiTuNgay = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.txtNgayHuyTuNgay = new System.Windows.Forms.DateTimePicker();
            this.label6 = new System.Windows.Forms.Label();
            this.txtXuLyTuNgay = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.radDaXuLy = new System.Windows.Forms.RadioButton();
            this.radAll = new System.Windows.Forms.RadioButton();
            this.radChuaXuLy = new System.Windows.Forms.RadioButton();
            this.WList = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuHuy = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WList)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(937, 29);
            this.label1.TabIndex = 0;
            this.label1.Text = "CÔNG VIỆC ĐÃ GỬI";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnSearch);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 29);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(5);
            this.panel1.Size = new System.Drawing.Size(937, 106);
            this.panel1.TabIndex = 1;
            // 
            // btnSearch
            // 
            this.btnSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSearch.Location = new System.Drawing.Point(640, 10);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 90);
            this.btnSearch.TabIndex = 1;
            this.btnSearch.Text = "Tìm kiếm";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radDaHuy);
            this.groupBox1.Controls.Add(this.txtNgayGuiDenNgay);
            this.groupBox1.Controls.Add(this.txtNgayHuyDenNgay);
            this.groupBox1.Controls.Add(this.txtXuLyDenNgay);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtNgayGuiTuNgay);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.txtNgayHuyTuNgay);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.txtXuLyTuNgay);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.radDaXuLy);
            this.groupBox1.Controls.Add(this.radAll);
            this.groupBox1.Controls.Add(this.radChuaXuLy);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox1.Location = new System.Drawing.Point(5, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(629, 96);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Tình trạng xử lý";
            // 
            // radDaHuy
            // 
            this.radDaHuy.AutoSize = true;
            this.radDaHuy.Location = new System.Drawing.Point(437, 24);
            this.radDaHuy.Name = "radDaHuy";
            this.radDaHuy.Size = new System.Drawing.Size(59, 17);
            this.radDaHuy.TabIndex = 33;
            this.radDaHuy.Text = "Đã hủy";
            this.radDaHuy.UseVisualStyleBackColor = true;
            this.radDaHuy.CheckedChanged += new System.EventHandler(this.radChuaXuLy_CheckedChanged);
            // 
            // txtNgayGuiDenNgay
            // 
            this.txtNgayGuiDenNgay.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtNgayGuiDenNgay.Location = new System.Drawing.Point(111, 67);
            this.txtNgayGuiDenNgay.Name = "txtNgayGuiDenNgay";
            this.txtNgayGuiDenNgay.Size = new System.Drawing.Size(89, 20);
            this.txtNgayGuiDenNgay.TabIndex = 31;
            // 
            // txtNgayHuyDenNgay
            // 
            this.txtNgayHuyDenNgay.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtNgayHuyDenNgay.Location = new System.Drawing.Point(532, 67);
            this.txtNgayHuyDenNgay.Name = "txtNgayHuyDenNgay";
            this.txtNgayHuyDenNgay.Size = new System.Drawing.Size(89, 20);
            this.txtNgayHuyDenNgay.TabIndex = 31;
            // 
            // txtXuLyDenNgay
            // 
            this.txtXuLyDenNgay.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtXuLyDenNgay.Location = new System.Drawing.Point(321, 67);
            this.txtXuLyDenNgay.Name = "txtXuLyDenNgay";
            this.txtXuLyDenNgay.Size = new System.Drawing.Size(89, 20);
            this.txtXuLyDenNgay.TabIndex = 31;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(108, 51);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(56, 13);
            this.label5.TabIndex = 29;
            this.label5.Text = "Đến ngày:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(529, 51);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(56, 13);
            this.label7.TabIndex = 29;
            this.label7.Text = "Đến ngày:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(318, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 13);
            this.label2.TabIndex = 29;
            this.label2.Text = "Đến ngày:";
            // 
            // txtNgayGuiTuNgay
            // 
            this.txtNgayGuiTuNgay.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtNgayGuiTuNgay.Location = new System.Drawing.Point(16, 67);
            this.txtNgayGuiTuNgay.Name = "txtNgayGuiTuNgay";
            this.txtNgayGuiTuNgay.Size = new System.Drawing.Size(89, 20);
            this.txtNgayGuiTuNgay.TabIndex = 32;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(13, 51);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(90, 13);
            this.label4.TabIndex = 30;
            this.label4.Text = "Ngày gửi từ ngày:";
            // 
            // txtNgayHuyTuNgay
            // 
            this.txtNgayHuyTuNgay.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtNgayHuyTuNgay.Location = new System.Drawing.Point(437, 67);
            this.txtNgayHuyTuNgay.Name = "txtNgayHuyTuNgay";
            this.txtNgayHuyTuNgay.Size = new System.Drawing.Size(89, 20);
            this.txtNgayHuyTuNgay.TabIndex = 32;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(434, 51);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(93, 13);
            this.label6.TabIndex = 30;
            this.label6.Text = "Ngày hủy từ ngày:";
            // 
            // txtXuLyTuNgay
            // 
            this.txtXuLyTuNgay.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtXuLyTuNgay.Location = new System.Drawing.Point(226, 67);
            this.txtXuLyTuNgay.Name = "txtXuLyTuNgay";
            this.txtXuLyTuNgay.Size = new System.Drawing.Size(89, 20);
            this.txtXuLyTuNgay.TabIndex = 32;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(223, 51);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(71, 13);
            this.label3.TabIndex = 30;
            this.label3.Text = "Xử lý từ ngày:";
            // 
            // radDaXuLy
            // 
            this.radDaXuLy.AutoSize = true;
            this.radDaXuLy.Location = new System.Drawing.Point(226, 24);
            this.radDaXuLy.Name = "radDaXuLy";
            this.radDaXuLy.Size = new System.Drawing.Size(63, 17);
            this.radDaXuLy.TabIndex = 0;
            this.radDaXuLy.Text = "Đã xử lý";
            this.radDaXuLy.UseVisualStyleBackColor = true;
            this.radDaXuLy.CheckedChanged += new System.EventHandler(this.radChuaXuLy_CheckedChanged);
            // 
            // radAll
            // 
            this.radAll.AutoSize = true;
            this.radAll.Checked = true;
            this.radAll.Location = new System.Drawing.Point(16, 24);
            this.radAll.Name = "radAll";
            this.radAll.Size = new System.Drawing.Size(56, 17);
            this.radAll.TabIndex = 0;
            this.radAll.TabStop = true;
            this.radAll.Text = "Tất cả";
            this.radAll.UseVisualStyleBackColor = true;
            this.radAll.CheckedChanged += new System.EventHandler(this.radChuaXuLy_CheckedChanged);
            // 
            // radChuaXuLy
            // 
            this.radChuaXuLy.AutoSize = true;
            this.radChuaXuLy.Location = new System.Drawing.Point(111, 24);
            this.radChuaXuLy.Name = "radChuaXuLy";
            this.radChuaXuLy.Size = new System.Drawing.Size(74, 17);
            this.radChuaXuLy.TabIndex = 0;
            this.radChuaXuLy.Text = "Chưa xử lý";
            this.radChuaXuLy.UseVisualStyleBackColor = true;
            this.radChuaXuLy.CheckedChanged += new System.EventHandler(this.radChuaXuLy_CheckedChanged);
            // 
            // WList
            // 
            this.WList.AllowFiltering = true;
            this.WList.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
            this.WList.ColumnInfo = "2,0,0,35,0,95,Columns:";
            this.WList.ContextMenuStrip = this.contextMenuStrip1;
            this.WList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WList.ExtendLastCol = true;
            this.WList.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Solid;
            this.WList.Location = new System.Drawing.Point(0, 135);
            this.WList.Name = "WList";
            this.WList.Rows.DefaultSize = 19;
            this.WList.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.WList.Size = new System.Drawing.Size(937, 381);
            this.WList.StyleInfo = resources.GetString("WList.StyleInfo");
            this.WList.TabIndex = 27;
            this.WList.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.WList_BeforeEdit);
            this.WList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.WList_MouseDoubleClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHuy});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(221, 48);
            // 
            // mnuHuy
            // 
            this.mnuHuy.Name = "mnuHuy";
            this.mnuHuy.Size = new System.Drawing.Size(220, 22);
            this.mnuHuy.Text = "Hủy các ghi chú đang chọn";
            this.mnuHuy.Click += new System.EventHandler(this.mnuHuy_Click);
            // 
            // ctrCongViecDaGui
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.WList);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label1);
            this.Name = "ctrCongViecDaGui";
            this.Size = new System.Drawing.Size(937, 516);
            this.Load += new System.EventHandler(this.ctrInboxDash_Load);
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WList)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DateTimePicker txtXuLyDenNgay;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker txtXuLyTuNgay;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.RadioButton radDaXuLy;
        private System.Windows.Forms.RadioButton radChuaXuLy;
        private C1.Win.C1FlexGrid.C1FlexGrid WList;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.RadioButton radDaHuy;
        private System.Windows.Forms.DateTimePicker txtNgayGuiDenNgay;
        private System.Windows.Forms.DateTimePicker txtNgayHuyDenNgay;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.DateTimePicker txtNgayGuiTuNgay;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DateTimePicker txtNgayHuyTuNgay;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.RadioButton radAll;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnuHuy;
    }
}
