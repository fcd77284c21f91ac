/*
 * Collects one or more employee leave or absence rows in a grid and stores each as a separate
 * record. The grid is bound to a BindingList of view rows: rows are added through an employee
 * picker, and the employee of an existing row can be replaced from a cell button. On save every
 * row is checked first, and only then are the rows inserted one by one, each with its own
 * generated document number. Grid row 0 is the header, so data rows run from 1 to Rows.Count - 1,
 * and Rows.Count == 1 means the list is empty.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using WIN_PROJECT.Untils;
using WIN_PROJECT.Document;
using WIN_PROJECT.Services;
using C1.Win.C1FlexGrid;
using WIN_PROJECT.Models.Enum;
using WIN_PROJECT.Models.View;
using WIN_PROJECT.Common;
using WIN_PROJECT.Models;
using WIN_PROJECT.Models.Base;
using CrystalDecisions.Shared;
using WIN_PROJECT.DoiTuongs;
using CrystalDecisions.CrystalReports.Engine;
namespace WIN_PROJECT.QuanLyLuong
{
    public partial class Frm_NghiKhongPhep_AddMulti : BaseForm
    {
        private QuanLyLuongService _QuanLyLuongService;
        /// <summary>
        /// Replaced on Load; after that it is the list the grid shows, so items added to it appear
        /// as grid rows.
        /// </summary>
        private BindingList<ViewNghiKhongPhepAddMulti> dataSource = new BindingList<ViewNghiKhongPhepAddMulti>();
        private DoiTuongService _DoiTuongService;

        #region Action Events

        public Frm_NghiKhongPhep_AddMulti()
        {
            InitializeComponent();
            // Lets the form receive key presses before the focused control does.
            this.KeyPreview = true;
            _DoiTuongService = new DoiTuongService();
            _QuanLyLuongService = new QuanLyLuongService();
        }
        private void Frm_NghiKhongPhep_AddMulti_Load(object sender, EventArgs e)
        {
            // Columns exist only after binding, so FormatGird has to run after the DataSource is
            // set.
            dataSource = new BindingList<ViewNghiKhongPhepAddMulti>();
            this.WList.DataSource = dataSource;
            FormatGird();
        }
        /// <summary>
        /// Column names match the properties of the bound view rows, so they must stay in step with
        /// that type.
        /// </summary>
        private void FormatGird()
        {
            this.WList.Cols["NgayChungTu"].Width = 100;
            this.WList.Cols["NgayChungTu"].AllowEditing = true;

            this.WList.Cols["NhanVien_Id"].Visible = false;
            this.WList.Cols["MaNhanVien"].Width = 100;
            this.WList.Cols["MaNhanVien"].AllowEditing = true;
            // The "..." combo list shows an ellipsis button in the cell, and clicking it raises
            // CellButtonClick.
            this.WList.Cols["MaNhanVien"].ComboList = "...";
            this.WList.Cols["TenNhanVien"].Width = 200;
            this.WList.Cols["TenNhanVien"].AllowEditing = false;

            this.WList.Cols["SoNgayNghi"].Width = 100;
            this.WList.Cols["SoNgayNghi"].AllowEditing = true;
            // Typing the column as Decimal lets values such as 0.5 be entered and shown with one
            // decimal place.
            this.WList.Cols["SoNgayNghi"].DataType = Type.GetType("System.Decimal");
            this.WList.Cols["SoNgayNghi"].Format = "###,###,##0.#";
            this.WList.Cols["IsCoPhep"].Width = 100;
            this.WList.Cols["IsCoPhep"].AllowEditing = true;
            this.WList.Cols["IsCoPhep"].DataType = Type.GetType("System.Boolean");

            this.WList.Cols["GhiChu"].Width = 200;
            this.WList.Cols["GhiChu"].AllowEditing = true;


            TinhTong();
        }

        private void TinhTong()
        {
        }
        #endregion

        #region Buttons Events


        /// <summary>
        /// Does nothing unless the picker closes with OK.
        /// </summary>
        private void cmdAddHangHoa_Click(object sender, EventArgs e)
        {
            Frm_ChonDoiTuong frm = new Frm_ChonDoiTuong();
            frm.pLoaiDoiTuong = LoaiDoiTuong.NhanVien;
            DialogResult res = frm.ShowDialog();
            if (res == DialogResult.OK)
            {
                ViewNhanVien hh = frm.pReturnValue as ViewNhanVien;

                ViewNghiKhongPhepAddMulti hhct = new ViewNghiKhongPhepAddMulti()
                {
                    NgayChungTu = DateTime.Now.Date,
                    NhanVien_Id = hh.Id,
                    MaNhanVien = hh.MaNhanVien,
                    TenNhanVien = hh.TenNhanVien,
                    SoNgayNghi = 1,
                    IsCoPhep = false,
                    GhiChu = "",
                };
                // Each new row takes its date, day count, leave flag and note from the last row,
                // so a batch for one day only needs employees picked; the first row uses today, 1
                // day, no leave and an empty note.
                if (dataSource.Count > 0)
                {
                    ViewNghiKhongPhepAddMulti old = dataSource[dataSource.Count - 1];
                    hhct.NgayChungTu = old.NgayChungTu;
                    hhct.SoNgayNghi = old.SoNgayNghi;
                    hhct.IsCoPhep = old.IsCoPhep;
                    hhct.GhiChu = old.GhiChu;
                }
                dataSource.Add(hhct);

                // Moves the selection to column 4 of the newly added last row.
                WList.Select(WList.Rows.Count - 1, 4);
            }
            TinhTong();
        }

        private void cmdDelHangHoa_Click(object sender, EventArgs e)
        {
            // Returns without asking when the grid has no data rows or the selection is on the
            // header row.
            if (WList.Rows.Count == 1) return;
            if (WList.Row <= 0) return;

            if (!ShowConfirm("Bạn có chắc muốn xóa dòng đang chọn ra khỏi danh sách?")) return;
            WList.RemoveItem(WList.Row);

            TinhTong();
        }
        #endregion

        #region Functions

        private void WList_BeforeEdit(object sender, RowColEventArgs e)
        {

        }

        private void WList_AfterEdit(object sender, RowColEventArgs e)
        {
            if (WList.Rows.Count == 1) return;
            if (WList.Row <= 0) return;

            string ColumnName = "";
            try
            {
                ColumnName = WList.Cols[e.Col].Name;
            }
            catch
            {
                // ignored
            }
            TinhTong();
        }

        #endregion

        #region Event controls Save, UnSave
        private void cmdUnSave_Click(object sender, EventArgs e)
        {
            if (!ShowConfirm("Bạn có chắc muốn thoát, dữ liệu đang thao tác sẽ không được lưu ?")) return;
            // Dispose closes the form and discards the rows that were not saved.
            Dispose();
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            // A toolbar button takes no focus, so the open cell edit is ended here and the typed
            // value is in the row before the checks below read it.
            WList.FinishEditing();
            if (WList.Rows.Count <= 1)
            {
                ShowWarning("Chưa nhập dữ liệu.");
                return;
            }
            if (!ShowConfirm("Bạn có chắc muốn lưu dữ liệu này?")) return;
            // All rows are validated before any insert, so a missing value stops the save with
            // nothing stored.
            for (int i = 1; i <= WList.Rows.Count - 1; i++)
            {
                Row rw = WList.Rows[i];
                if (rw["NgayChungTu"] == null || rw["NgayChungTu"].ToString() == "")
                {
                    ShowWarning("Chưa chọn đầy đủ ngày tháng cho dữ liệu nhập.");
                    return;
                }
                if (rw["NhanVien_Id"] == null || rw["NhanVien_Id"].ToString() == "")
                {
                    ShowWarning("Chưa chọn đầy đủ nhân viên cho dữ liệu nhập.");
                    return;
                }
                // The day count must parse as a decimal greater than zero.
                if (rw["SoNgayNghi"] == null || decimal.Parse(rw["SoNgayNghi"].ToString()) <= 0)
                {
                    ShowWarning("Chưa chọn đầy đủ hoặc nhập sai số ngày nghỉ cho dữ liệu nhập.");
                    return;
                }

            }
            for (int i = 1; i <= WList.Rows.Count - 1; i++)
            {
                Row row = WList.Rows[i];
                // Rows that pass validation are assumed to hold a DateTime, an integer id and a
                // bool in these cells, because the casts and parses below depend on it.
                DateTime ngaychungtu = (DateTime)row["NgayChungTu"];
                NghiKhongPhep PhuCapLuong = new NghiKhongPhep()
                {
                    ChiNhanh_Id = currentChiNhanhId,
                    Id = Guid.NewGuid(),
                    SoChungTu = TaoSoChungTu(ngaychungtu),
                    NgayChungTu = ngaychungtu,
                    NhanVien_Id = int.Parse(row["NhanVien_Id"].ToString()),
                    GhiChu = row["GhiChu"].ToString().Trim(),
                    SoNgayNghi = decimal.Parse(row["SoNgayNghi"].ToString()),
                    IsCoPhep = (bool)row["IsCoPhep"],
                    NgayTao = DateTime.Now,
                    NgaySua = DateTime.Now,
                    NguoiTao_Id = currentNguoiDungId,
                    NguoiSua_Id = currentNguoiDungId,
                };
                var result = _QuanLyLuongService.InsertNghiKhongPhep(PhuCapLuong);
                if (!CheckResultIsSuccess(result))
                {
                    ShowWarning(result.Description);
                    // Rows already stored leave the grid, so saving again only stores the rest.
                    for (int j = i - 1; j >= 1; j--)
                        WList.RemoveItem(j);
                    return;
                }
			}
            ShowInfo("Đã thêm mới xong!");
            Dispose();
        }
        /// <summary>
        /// Builds "NKL-" plus the date as yyMMdd plus "-" plus a five-digit sequence number, one
        /// more than the value the service returns for that date.
        /// </summary>
        private string TaoSoChungTu(DateTime NgayChungTu)
        {
            var SoChungTu = "";
            SoChungTu = "NKL-" + NgayChungTu.ToString("yyMMdd") + "-";

            var SoChungTuLast = _QuanLyLuongService.SelectSoChungTuNghiKhongPhepMax(NgayChungTu);
            // If the lookup fails, an empty number is returned and the save continues with it.
            if (!CheckResultIsSuccess(SoChungTuLast))
                return "";
            int Stt = SoChungTuLast.ObjectValue + 1;
            // Zero-pads the number and keeps its last five characters, so a value of 42 becomes
            // 00042 and a value of 123456 becomes 23456.
            string SoCt = "00000" + Stt.ToString();
            SoCt = SoCt.Substring(SoCt.Length - 5);
            SoChungTu = SoChungTu + SoCt;
            return SoChungTu;
        }
        #endregion

        #region Cell Click Event

        private void WList_CellButtonClick(object sender, RowColEventArgs e)
        {
            // Uses the same guard as delete, so a button click with no data row selected is
            // ignored.
            if (WList.Rows.Count == 1) return;
            if (WList.Row <= 0) return;

            switch (WList.Cols[e.Col].Name)
            {
                case "MaNhanVien":
                    Frm_ChonDoiTuong frm = new Frm_ChonDoiTuong();
                    frm.pLoaiDoiTuong = LoaiDoiTuong.NhanVien;
                    DialogResult res = frm.ShowDialog();
                    if (res == DialogResult.OK)
                    {
                        ViewNhanVien nv = frm.pReturnValue as ViewNhanVien;
                        // Cell writes go through to the bound row, so the hidden id, the code and
                        // the name all change together.
                        WList[WList.Row, "NhanVien_Id"] = nv.Id;
                        WList[WList.Row, "MaNhanVien"] = nv.MaNhanVien;
                        WList[WList.Row, "TenNhanVien"] = nv.TenNhanVien;

                        WList.Select(WList.Row, 4);
                    }
                    break;
            }
            TinhTong();
        }
        #endregion




    }
}
