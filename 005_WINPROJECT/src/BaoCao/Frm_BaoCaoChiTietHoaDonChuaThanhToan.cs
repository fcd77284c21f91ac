/*
 * Reads one customer's unsettled delivery notes from GiaoHangService for the branch in
 * cboChiNhanh, binds them to WList and totals their ConNo. The Load handler fills the branch combo
 * and the customer code and name first, and sets isLoaded only after that, so the combo handler
 * reloads only on changes the user makes later.
 */
using System;
using System.Linq;
using WIN_PROJECT.Common.List;
using WIN_PROJECT.Document;
using WIN_PROJECT.Services;
using WIN_PROJECT.Untils;

namespace WIN_PROJECT.BaoCao
{
    /// <summary>
    /// The delivery notes of the customer cFrm_KhachHang_Id that are not settled (what is left
    /// after returns and payments is not zero), of every date, in the branch picked.
    /// </summary>
    public partial class Frm_BaoCaoChiTietHoaDonChuaThanhToan : BaseForm
    {
        /// <summary>
        /// Set by the caller before the form loads: Load reads it once for the code and name, and
        /// every LoadData passes it to the query.
        /// </summary>
        public int cFrm_KhachHang_Id = 0;

        public Frm_BaoCaoChiTietHoaDonChuaThanhToan()
        {
            InitializeComponent();
        }

        private void Frm_BaoCaoChiTietHoaDonChuaThanhToan_Load(object sender, EventArgs e)
        {
            BuildComboChiNhanhWithAll(cboChiNhanh);
            var khachHang = new DoiTuongService().GetKhachHangById(cFrm_KhachHang_Id).ObjectValue;
            // The null-conditional leaves both boxes empty when no customer comes back for the id.
            txtMaKH.Text = khachHang?.MaDoiTuong;
            txtTenKH.Text = khachHang?.Ten;
            isLoaded = true;
            LoadData();
        }

        private void LoadData()
        {
            // DateTime.MinValue and DateTime.MaxValue send the widest range, so the date never
            // narrows the list.
            var result = new GiaoHangService().GetGiaoHangChuaThanhToan(GetValueComboChiNhanh(cboChiNhanh), cFrm_KhachHang_Id, DateTime.MinValue, DateTime.MaxValue);
            if (!CheckResultIsSuccess(result))
            {
                ShowWarning(result.Description);
                return;
            }
            WList.DataSource = new SortableBindingList<ViewGiaoHangChuaThanhToan>(result.ObjectValue);
            WList.Cols["Id"].Visible = WList.Cols["Chon"].Visible = false;
            WList.Cols["DienGiai"].Width = 250;
            foreach (string col in new[] { "ThanhTien", "DaTraHang", "DaThanhToan", "ConNo" }) WList.Cols[col].Format = "###,###,##0";
            // The sum is taken from the service rows, so sorting the grid leaves it unchanged.
            txtTongConNo.Value = result.ObjectValue.Sum(p => p.ConNo);
        }

        private void cboChiNhanh_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (isLoaded) LoadData();
        }

        private void cmdRefresh_Click(object sender, EventArgs e)
        {
            LoadData();
        }

        private void cmdQuit_Click(object sender, EventArgs e)
        {
            Dispose();
        }
    }
}
