/*
 * Lets the user pick unpaid warehouse receipts for one supplier and hands the ticked ones back to
 * the caller. The caller sets cFrm_NhaCungCap_Id before showing the form. Load fills the supplier
 * fields, locks the branch combo to the current branch, and LoadNhapKho queries the service for
 * the chosen date range and binds the rows to the grid. Only the Chon column can be edited, and
 * each tick, select-all or clear recomputes the total ConNo of the ticked rows. cmdChon collects
 * the ticked rows into cFrm_ValueReturn and closes the form; the field stays null unless cmdChon
 * has run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using WIN_PROJECT.Common;
using WIN_PROJECT.Document;
using WIN_PROJECT.Services;
using WIN_PROJECT.Untils;

namespace WIN_PROJECT.KhoHang
{
    public partial class Frm_ChonNhapKhoThanhToan : BaseForm
    {
        #region === BIEN TOAN CUC ===
        private readonly DoiTuongService _DoiTuongService;
        private readonly KhoHangService _KhoHangService;
        private readonly NhapKhoService _NhapKhoService;

        /// <summary>
        /// Null until cmdChon runs; after that it holds only rows whose Chon is true, for the
        /// caller to read once the form closes.
        /// </summary>
        public List<ViewNhapKhoChuaThanhToan> cFrm_ValueReturn = null;
        /// <summary>
        /// Starts as an empty list so cmdChon can iterate even if no load succeeded; it is replaced
        /// on each successful load.
        /// </summary>
        BindingList<ViewNhapKhoChuaThanhToan> dataSource = new Common.List.SortableBindingList<ViewNhapKhoChuaThanhToan>();

        /// <summary>
        /// The caller must set this before showing the form; Load calls Close when it is still
        /// zero.
        /// </summary>
        public int cFrm_NhaCungCap_Id = 0;
        #endregion
        public Frm_ChonNhapKhoThanhToan()
        {
            InitializeComponent();
            _DoiTuongService = new DoiTuongService();
            _KhoHangService = new KhoHangService();
            _NhapKhoService = new NhapKhoService();

           
        }
        #region === FORM EVENT ===
        private void Frm_ChonNhapKhoThanhToan_Load(object sender, EventArgs e)
        {
            if (cFrm_NhaCungCap_Id == 0) Close();
            txtTongConNoDaChon.Value = 0;
            txtDenNgay.Value = DateTime.Now;
            // The start date defaults to the first of the current month.
            txtTuNgay.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);

            // The combo shows the current branch but is disabled, so the query always uses
            // currentChiNhanhId alone.
            BuildComboChiNhanhWithAll(cboChiNhanh);
            cboChiNhanh.SelectedValue = currentChiNhanhId;
            cboChiNhanh.Enabled = false;

            var doiTuong = _DoiTuongService.GetNhaCungCapById(cFrm_NhaCungCap_Id);
            if(doiTuong.StatusCode == Common.Response.ServiceResponseStatusCode.Success)
            {
                txtMaKH.Text = doiTuong.ObjectValue.MaDoiTuong;
                txtMaKH.Tag = doiTuong.ObjectValue.MaDoiTuong;
                txtTenKH.Text = doiTuong.ObjectValue.Ten;

                // Receipts are loaded only when the supplier lookup succeeds; otherwise the grid
                // stays empty.
                LoadNhapKho();
            }
        }
        #endregion

        #region === FUNCTION ===
        private void LoadNhapKho()
        {
            // Cleared for the reload and set again at the end, including when the query throws.
            isLoaded = false;

            try
            {
                var listChiNhanhId = (new List<int>() { currentChiNhanhId });
                var conno = _NhapKhoService.GetNhapKhoChuaThanhToan(listChiNhanhId, this.cFrm_NhaCungCap_Id, txtTuNgay.Value, txtDenNgay.Value);
                // A failed result returns early, so isLoaded stays false and the total is not
                // reset.
                if (!CheckResultIsSuccess(conno)) { ShowWarning(conno.Description); return; }
                dataSource = new Common.List.SortableBindingList<ViewNhapKhoChuaThanhToan>(conno.ObjectValue);
                WList.DataSource = dataSource;

                // These lookups depend on the column names generated from the
                // ViewNhapKhoChuaThanhToan properties.
                WList.Cols["Id"].Visible = false;
                WList.Cols["Chon"].Width = 40;
                WList.Cols["SoChungTu"].Width = 100;

                WList.Cols["NgayChungTu"].Width = 100;
                WList.Cols["NgayChungTu"].Format = "dd/MM/yyyy";
                WList.Cols["TenNhanVien"].Width = 150;

                WList.Cols["ThanhTien"].Width = 90;
                WList.Cols["DaTraHang"].Width = 90;
                WList.Cols["DaThanhToan"].Width = 90;
                WList.Cols["ConNo"].Width = 90;

                WList.Cols["Chon"].DataType = typeof(bool);
                WList.Cols["Chon"].TextAlignFixed = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;
                // Keeps the first two columns in view during horizontal scrolling.
                WList.Cols.Frozen = 2;

                WList.Cols["ThanhTien"].DataType = typeof(decimal);
                WList.Cols["ThanhTien"].Format = "###,###,##0";

                WList.Cols["DaTraHang"].DataType = typeof(decimal);
                WList.Cols["DaTraHang"].Format = "###,###,##0";

                WList.Cols["DaThanhToan"].DataType = typeof(decimal);
                WList.Cols["DaThanhToan"].Format = "###,###,##0";

                WList.Cols["ConNo"].DataType = typeof(decimal);
                WList.Cols["ConNo"].Format = "###,###,##0";
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
            }

            txtTongConNoDaChon.Value = 0;
            isLoaded = true;
        }
        #endregion

        #region === GRID EVENT ===
        private void WList_BeforeEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            string col = WList.Cols[e.Col].Name;
            // Every column except Chon is read-only, so edits there are cancelled.
            if (col != "Chon") e.Cancel = true;
        }

        private void cmdChon_Click(object sender, EventArgs e)
        {
            cFrm_ValueReturn = new List<ViewNhapKhoChuaThanhToan>();
            foreach (var it in dataSource)
            {
                if (it.Chon)
                    cFrm_ValueReturn.Add(it);
            }

            // With nothing ticked, the form stays open and cFrm_ValueReturn is left as an empty
            // list.
            if (cFrm_ValueReturn.Count == 0)
            {
                ShowWarning("Chưa chọn phiếu nhập kho nào để thanh toán!");
                return;
            }

            Close();
        }
        #endregion

        private void WList_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            TinhTongConNoDaChon();
        }
        private void TinhTongConNoDaChon()
        {
            txtTongConNoDaChon.Value = 0;
            // Row 0 is the fixed header, so data rows start at 1. For example, two ticked rows
            // with ConNo 1,500,000 and 250,000 show 1,750,000.
            for(int i = 1; i < WList.Rows.Count; i++)
            {
                if((bool)WList[i, "Chon"])
                {
                    txtTongConNoDaChon.Value = (decimal)txtTongConNoDaChon.Value + (decimal)WList[i, "ConNo"];
                }
            }
        }

        private void cmdSelectAll_Click(object sender, EventArgs e)
        {
            for(int i = 1; i < WList.Rows.Count; i++)
            {
                WList[i, "Chon"] = true;
            }
            // The total is recomputed here directly after the loop rather than through AfterEdit.
            TinhTongConNoDaChon();
        }

        private void cmdUnSelect_Click(object sender, EventArgs e)
        {
            for (int i = 1; i < WList.Rows.Count; i++)
            {
                WList[i, "Chon"] = false;
            }
            TinhTongConNoDaChon();
        }

        private void cmdTimKiem_Click(object sender, EventArgs e)
        {
            // Reruns the query with the current date range; the data source is rebuilt, so earlier
            // ticks are dropped.
            LoadNhapKho();
        }
    }
}
