using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using WIN_PROJECT.Common.Language;
using WIN_PROJECT.Common.Response;
using WIN_PROJECT.Document;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Models.Enum;
using WIN_PROJECT.Services;
using WIN_PROJECT.Untils;

namespace WIN_PROJECT.QuanLyLuong
{
    // The payroll sheet's constructor, Load, state and the calculations that Frm_BangLuong.cs and Frm_BangLuong.Data.cs call.
    public partial class Frm_BangLuong : BaseForm
    {
        private readonly string cFrm_BaseMaChucNang = "BANG_LUONG";

        private readonly QuanLyLuongService _QuanLyLuongService;
        private readonly DoiTuongService _DoiTuongService;
        private readonly LookupService _LookupService;

        private BangLuong BangLuongModel;
        private BindingList<ViewBangLuongChiTiet> dataSource = new BindingList<ViewBangLuongChiTiet>();

        private bool _DisableControl;

        public Frm_BangLuong()
        {
            InitializeComponent();
            KeyPreview = true;
            _QuanLyLuongService = new QuanLyLuongService();
            _DoiTuongService = new DoiTuongService();
            _LookupService = new LookupService();
        }

        /// <summary>
        /// true is view mode: the toolbar works by the user's rights and the sheet is locked. false is entry mode: only
        /// save and cancel work, and the sheet's values and lines can be changed.
        /// </summary>
        private bool DisableControl
        {
            get { return _DisableControl; }
            set
            {
                _DisableControl = value;
                cmdAdd.Enabled = value && isThem;
                cmdEdit.Enabled = value && isSua;
                cmdDel.Enabled = value && isXoa;
                cmdRefresh.Enabled = value;
                cmdQuit.Enabled = value;
                cmdSave.Enabled = !value;
                cmdUnSave.Enabled = !value;

                txtNgayChungTu.Enabled = !value;
                txtDienGiai.ReadOnly = value;
                txtSoNgayCongTieuChuan.Enabled = !value;
                txtSoGioNgayCong.Enabled = !value;
                txtHeSoCongChuNhat.Enabled = !value;
                txtSoNgayCongDatChuyenCan.Enabled = !value;
                txtTyLeBaoHiem_NhanVien.Enabled = !value;
                cmdAddRow.Enabled = !value;
                if (value) cmdRefreshSoCT.Enabled = false;
            }
        }

        private void Frm_BangLuong_Load(object sender, EventArgs e)
        {
            // A function code set by the caller takes precedence over the form's own.
            cFrm_MaChucNang = !string.IsNullOrEmpty(cFrm_MaChucNang) ? cFrm_MaChucNang : cFrm_BaseMaChucNang;
            GetQuyenNguoiDung();
            if (!isXem)
            {
                ShowWarning(GetLanguage(LangConfigType.KHONG_DUOC_PHEP));
                Dispose();
                return;
            }
            WList.DataSource = dataSource;
            FormatGrid();
            DisableControl = true;
            isLoaded = true;

            // The list opens a given sheet to view or edit, or a new one.
            if (cFrm_Guid != Guid.Empty)
            {
                if (!ShowData(cFrm_Guid)) return;
                if (cFrm_Task == FormTask.Edit) cmdEdit_Click(sender, e);
            }
            else if (cFrm_Task == FormTask.Add)
                cmdAdd_Click(sender, e);
        }

        private void FormatGrid()
        {
            foreach (string c in new[] { "lstChiTietTamUng", "lstChiTietPhuCapTangLuong", "lstChiTietNghiKhongPhep", "LineNo", "Id", "BangLuong_Id", "NhanVien_Id" })
                WList.Cols[c].Visible = false;
            for (int c = 1; c < WList.Cols.Count; c++)
            {
                WList.Cols[c].AllowEditing = false;
                if (WList.Cols[c].DataType != typeof(decimal)) continue;
                WList.Cols[c].Width = 90;
                WList.Cols[c].Format = "###,###,##0";
            }
            // Day counts and the bonus rate may have decimals.
            foreach (string c in new[] { "SoNgayNghi", "SoNgayNghiCoPhep", "SoCongVaoTreRaSom", "NgayCong", "CongChuNhat", "TyLeThuong", "DonGiaCong" })
                WList.Cols[c].Format = "###,###,##0.##";
            WList.Cols["MaNhanVien"].Width = 80;
            WList.Cols["TenNhanVien"].Width = 160;
            WList.Cols["GhiChuGiamTru"].Width = 150;
            // The deduction is typed in; the advance and allowance cells open their lists by their button.
            foreach (string c in new[] { "GiamTru", "GhiChuGiamTru", "TamUng", "PhuCapTangLuong" })
                WList.Cols[c].AllowEditing = true;
            WList.Cols["TamUng"].ComboList = "...";
            WList.Cols["PhuCapTangLuong"].ComboList = "...";
        }

        private void WList_BeforeEdit(object sender, RowColEventArgs e)
        {
            string col = WList.Cols[e.Col].Name;
            if (DisableControl || (col != "GiamTru" && col != "GhiChuGiamTru")) e.Cancel = true;
        }

        private void WList_AfterEdit(object sender, RowColEventArgs e)
        {
            if (WList.Cols[e.Col].Name == "GiamTru") InitDataSourceItem_Tinh_TongThuNhap(dataSource.First(IsCurrentRow));
            TinhTong();
        }

        /// <summary>
        /// The line's advances and allowances: the detail form shows the records the line took and, while the sheet is
        /// edited, adds or removes them; the line's amounts then follow the list.
        /// </summary>
        private void WList_CellButtonClick(object sender, RowColEventArgs e)
        {
            if (WList.Row <= 0) return;
            ViewBangLuongChiTiet item = dataSource.First(IsCurrentRow);
            switch (WList.Cols[e.Col].Name)
            {
                case "TamUng":
                    var frmTamUng = new Frm_BangLuongChiTietTamUng { cFrm_NhanVien_Id = item.NhanVien_Id, isViewMode = DisableControl };
                    frmTamUng.dataSourceTamUng = new BindingList<ViewBangLuongChiTietTamUng>((item.lstChiTietTamUng ?? new List<ViewBangLuongChiTietTamUng>()).ToList());
                    frmTamUng.ShowDialog();
                    if (DisableControl) return;
                    item.lstChiTietTamUng = frmTamUng.dataSourceTamUng.ToList();
                    item.TamUng = item.lstChiTietTamUng.Sum(x => x.SoTien);
                    InitDataSourceItem_Tinh_ThucLinh(item);
                    break;
                case "PhuCapTangLuong":
                    var frmPhuCap = new Frm_BangLuongChiTietPhuCapTangLuong { cFrm_NhanVien_Id = item.NhanVien_Id, isViewMode = DisableControl };
                    frmPhuCap.dataSourcePhuCapTangLuong = new BindingList<ViewBangLuongChiTietPhuCapTangLuong>((item.lstChiTietPhuCapTangLuong ?? new List<ViewBangLuongChiTietPhuCapTangLuong>()).ToList());
                    frmPhuCap.ShowDialog();
                    if (DisableControl) return;
                    var list = item.lstChiTietPhuCapTangLuong = frmPhuCap.dataSourcePhuCapTangLuong.ToList();
                    // As InitDataSourceItem_PhuCapTangLuong_ChuaThamChieu sums the records it takes.
                    decimal soGioNgayCong = txtSoGioNgayCong.Value == 0 ? 7.5m : txtSoGioNgayCong.Value;
                    item.SoPhutVaoTreRaSom = list.Where(x => x.Thu != "Sunday").Sum(x => x.SoPhutTre + x.SoPhutVeSom);
                    item.SoCongVaoTreRaSom = Math.Round((item.SoPhutVaoTreRaSom / 60m) / soGioNgayCong, 2, MidpointRounding.AwayFromZero);
                    item.CongChuNhat = Math.Round(list.Sum(x => x.CongChuNhat), 2, MidpointRounding.AwayFromZero);
                    item.PhuCapTangLuong = list.Sum(x => x.SoTien);
                    InitDataSourceItem_Tinh_NgayCong(item);
                    InitDataSourceItem_Tinh_TienCongChuNhat(item);
                    break;
                default:
                    return;
            }
            TinhTong();
        }

        /// <summary>A line for one more employee, built as the new sheet builds its lines.</summary>
        private void cmdAddRow_Click(object sender, EventArgs e)
        {
            var frm = new DoiTuongs.Frm_ChonDoiTuong { pLoaiDoiTuong = LoaiDoiTuong.NhanVien };
            if (frm.ShowDialog() != DialogResult.OK) return;
            ViewNhanVien nv = frm.pReturnValue as ViewNhanVien;
            var line = dataSource.FirstOrDefault(x => x.NhanVien_Id == nv.Id);
            // An employee already on the sheet is not added again: the cursor goes to the line.
            if (line == null) dataSource.Add(line = CreateNewDataSourceItem(nv));
            WList.Select(dataSource.IndexOf(line) + 1, 6);
            TinhTong();
        }

        /// <summary>
        /// "BL-" + yyMMdd of the sheet's date + "-" + the day's highest sequence plus one in five digits, e.g.
        /// BL-250131-00001; "" when the lookup fails.
        /// </summary>
        private string TaoSoChungTu()
        {
            ServiceValueResponse<int> max = _QuanLyLuongService.SelectSoChungTuBangLuongMax(txtNgayChungTu.Value);
            if (!CheckResultIsSuccess(max)) return "";
            string so = "00000" + (max.ObjectValue + 1);
            return "BL-" + txtNgayChungTu.Value.ToString("yyMMdd") + "-" + so.Substring(so.Length - 5);
        }

        /// <summary>
        /// The employee's sales in the sheet's month in the branch: the goods amount of the delivery notes on which the
        /// employee is the salesperson.
        /// </summary>
        private decimal GetTongDoanhSo(int NhanVien_Id)
        {
            DateTime tuNgay = new DateTime(txtNgayChungTu.Value.Year, txtNgayChungTu.Value.Month, 1);
            return new GiaoHangService().GetSumDoanhSo(new List<int> { currentChiNhanhId }, tuNgay, tuNgay.AddMonths(1).AddDays(-1), 0, 0, NhanVien_Id);
        }

        /// <summary>
        /// The employee's insurance share: the insured salary times the sheet's rate in percent, to whole units, e.g.
        /// 5,000,000 x 10.5 / 100 = 525,000. It comes off the income.
        /// </summary>
        private void InitDataSourceItem_Tinh_TienBaoHiem_NhanVien(ViewBangLuongChiTiet dataSourceItem)
        {
            dataSourceItem.TienBaoHiem_NhanVien = Math.Round(dataSourceItem.TienBaoHiem * txtTyLeBaoHiem_NhanVien.Value / 100, 0, MidpointRounding.AwayFromZero);
            InitDataSourceItem_Tinh_TongThuNhap(dataSourceItem);
        }

        /// <summary>
        /// Sunday work: the Sunday days times the day rate times the sheet's Sunday factor, to whole units, e.g.
        /// 1.5 x 250,000 x 2 = 750,000.
        /// </summary>
        private void InitDataSourceItem_Tinh_TienCongChuNhat(ViewBangLuongChiTiet dataSourceItem)
        {
            dataSourceItem.TienCongChuNhat = Math.Round(dataSourceItem.CongChuNhat * dataSourceItem.DonGiaCong * txtHeSoCongChuNhat.Value, 0, MidpointRounding.AwayFromZero);
            InitDataSourceItem_Tinh_TongThuNhap(dataSourceItem);
        }

        /// <summary>
        /// The income the employee is owed for the month (what the staff debt report counts as salary payable): pay for
        /// the days worked and the Sundays, the attendance bonus, allowances and overtime, the sales bonus, less the
        /// deduction and the employee's insurance share.
        /// </summary>
        private void InitDataSourceItem_Tinh_TongThuNhap(ViewBangLuongChiTiet dataSourceItem)
        {
            dataSourceItem.TongThuNhap = dataSourceItem.TienLuongThucTe + dataSourceItem.TienCongChuNhat + dataSourceItem.TienChuyenCan
                + dataSourceItem.PhuCapTangLuong + dataSourceItem.ThuongDoanhSo - dataSourceItem.GiamTru - dataSourceItem.TienBaoHiem_NhanVien;
            InitDataSourceItem_Tinh_ThucLinh(dataSourceItem);
        }

        /// <summary>Net pay: the income less the advances already paid (what is left to pay is ThucLinh - DaChiLuong).</summary>
        private void InitDataSourceItem_Tinh_ThucLinh(ViewBangLuongChiTiet dataSourceItem)
        {
            dataSourceItem.ThucLinh = dataSourceItem.TongThuNhap - dataSourceItem.TamUng;
        }
    }
}
