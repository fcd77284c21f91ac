/*
 * Loads the summary through CongNoService, keeps the rows left after the code filter in
 * dataSource, shows them in WList and totals their closing debt. Load sets the period to run from
 * the first of the month to today, then marks the form loaded and reads once. After that, every
 * filter control goes through Filter_Changed, which queues a single LoadData for a burst of
 * changes. cmdPrint_Click reads the same dataSource, so what prints is what the grid shows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WIN_PROJECT.Common.List;
using WIN_PROJECT.Document;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Models.Enum;
using WIN_PROJECT.Services;
using WIN_PROJECT.Untils;

namespace WIN_PROJECT.BaoCao
{
    /// <summary>
    /// The printable customer debt summary of the branch, the period (from txtTuNgay when chkTuNgay
    /// is ticked, else from the start) and the customer code txtMaKH (every customer when empty).
    /// The debt reports set those controls after Show: the summary follows each change, and prints
    /// through Frm_ViewReport.
    /// </summary>
    public partial class Frm_BaoCaoTongHopCongNoKhachHang : BaseForm
    {
        private readonly CongNoService _CongNoService;
        /// <summary>
        /// Starts empty, so printing before any successful load only warns.
        /// </summary>
        private List<ViewBaoCaoCongNoTongHop> dataSource = new List<ViewBaoCaoCongNoTongHop>();
        /// <summary>
        /// True from the moment a reload is queued until LoadData starts, so changes made in
        /// between queue nothing more.
        /// </summary>
        private bool isLoadPending;

        public Frm_BaoCaoTongHopCongNoKhachHang()
        {
            InitializeComponent();
            _CongNoService = new CongNoService();
        }

        private void Frm_BaoCaoTongHopCongNoKhachHang_Load(object sender, EventArgs e)
        {
            BuildComboChiNhanhWithAll(cboChiNhanh);
            // isLoaded is set only after these defaults, so their ValueChanged events meet the
            // Filter_Changed guard before the explicit LoadData below, e.g. on the 20th of a month
            // the period runs from the 1st to the 20th.
            txtDenNgay.Value = DateTime.Today;
            txtTuNgay.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            isLoaded = true;
            LoadData();
        }

        /// <summary>
        /// A caller sets several filters in a row: the summary is read once, after the last.
        /// </summary>
        private void Filter_Changed(object sender, EventArgs e)
        {
            // This runs before the guard, so the from-date box follows the tick on every change.
            txtTuNgay.Enabled = chkTuNgay.Checked;
            if (!isLoaded || isLoadPending) return;
            isLoadPending = true;
            // BeginInvoke runs LoadData only after the current handler chain returns, e.g. a
            // caller that sets the branch, both dates and the code in a row causes one read that
            // sees all four values.
            BeginInvoke(new Action(LoadData));
        }

        private void LoadData()
        {
            // Cleared first, so a change made during or after this load queues a fresh one.
            isLoadPending = false;
            // Type 0 is asked for alongside the three named customer types.
            var loaiKhachHangs = new List<int> { 0, LoaiKhachHang.KhachLe, LoaiKhachHang.KhachCongNo, LoaiKhachHang.KhachNoXau };
            // An unticked from-date sends DateTime.MinValue, so the period starts at the
            // beginning, and the to-date is always sent; rows come back ordered by closing debt,
            // highest first.
            var result = _CongNoService.GetBaoCaoCongNoKhachHangTongHop_NEW(GetValueComboChiNhanh(cboChiNhanh), chkTuNgay.Checked ? txtTuNgay.Value : DateTime.MinValue,
                                                                           txtDenNgay.Value, loaiKhachHangs, SapXep.ConNoCuoiKy_Desc);
            if (!CheckResultIsSuccess(result))
            {
                ShowWarning(result.Description);
                return;
            }
            string maKH = txtMaKH.Text.Trim();
            // An empty code keeps every row; otherwise both sides are trimmed and compared
            // exactly, case included.
            dataSource = result.ObjectValue.Where(p => maKH == "" || p.MaDoiTuong.Trim() == maKH).ToList();
            WList.DataSource = new SortableBindingList<ViewBaoCaoCongNoTongHop>(dataSource);
            foreach (string col in new[] { "DoiTuong_Id", "DienThoai", "DienThoai2", "GhiChu" }) WList.Cols[col].Visible = false;
            WList.Cols["TenDoiTuong"].Width = 200;
            foreach (string col in new[] { "CongNoDauKy", "MuaHang", "TraHang", "ThanhToan", "HoaHong", "HoaHongDaChi", "CongNoCuoiKy" }) WList.Cols[col].Format = "###,###,##0";
            // The total covers only the rows left after the code filter.
            txtTongCongNoCuoiKy.Value = dataSource.Sum(p => p.CongNoCuoiKy);
        }

        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            LoadData();
        }

        private void cmdPrint_Click(object sender, EventArgs e)
        {
            // An empty list shows a warning and no report.
            if (!dataSource.Any())
            {
                ShowWarning("Không có dữ liệu!");
                return;
            }
            var report = new Rpt.Rpt_BaoCaoTongHopCongNoKhachHang();
            report.SetDataSource(PrintReport.LINQToDataTable(dataSource));
            report.SetParameterValue("RChiNhanh", cboChiNhanh.Text);
            // An unticked from-date prints as an empty string, in line with the open start of the
            // query.
            report.SetParameterValue("RTuNgay", chkTuNgay.Checked ? txtTuNgay.Value.ToString("dd/MM/yyyy") : "");
            report.SetParameterValue("RDenNgay", txtDenNgay.Value.ToString("dd/MM/yyyy"));
            report.SetParameterValue("RKhachHang", txtTenKH.Text);
            // Summed from the same list as txtTongCongNoCuoiKy, so the printed total equals the
            // one on screen.
            report.SetParameterValue("RTongCongNoCuoiKy", dataSource.Sum(p => p.CongNoCuoiKy));
            var frm = new Frm_ViewReport();
            frm.ReportViewer.ReportSource = report;
            // The viewer is cleared of parameter fields and told to reuse values on refresh, so a
            // refresh keeps the values set above.
            frm.ReportViewer.ParameterFieldInfo.Clear();
            frm.ReportViewer.ReuseParameterValuesOnRefresh = true;
            frm.ShowDialog();
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
            frm.Dispose();
        }

        private void cmdQuit_Click(object sender, EventArgs e)
        {
            Dispose();
        }
    }
}
