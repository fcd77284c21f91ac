/*
 * Collects several PhuCapTangLuong records in an editable grid and inserts them one at a time
 * through QuanLyLuongService. Rows come from a preset employee list chosen by the public Default_
 * fields at load, from an employee picker, from a template workbook or from an attendance
 * workbook. Each row becomes a ViewPhuCapTangCaAddMulti in the BindingList bound to WList. For
 * LoaiPhuCap 0 the rates come from the branch, possibly replaced by the employee type's, and
 * TinhSoTien derives TienTangCa, TienAn, TienTre and SoTien; other types keep the entered SoTien
 * with rate fields zeroed. Save checks every row before the first insert.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using WIN_PROJECT.Untils;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Common;
using WIN_PROJECT.Document;
using WIN_PROJECT.Services;
using System.IO;
using Aspose.Cells;
using System.Diagnostics;
using System.Linq;
using System.ComponentModel;
using WIN_PROJECT.Common.Response;
using C1.Win.C1FlexGrid;
using C1.Win.C1Input;
using Row = C1.Win.C1FlexGrid.Row;

namespace WIN_PROJECT.QuanLyLuong
{
    /// <summary>
    /// Form whose grid holds the rows of one batch; every action is driven by the grid and button
    /// events wired in InitializeComponent, and most of them end by refreshing the total through
    /// TinhTong.
    /// </summary>
    public class Frm_PhuCapTangCa_AddMulti : BaseForm
    {
        /// <summary>
        /// Id of the LoaiPhuCap given to every preset row added at load; if GetLoaiPhuCapById
        /// returns no object, those rows get LoaiPhuCap -1, which save rejects until a type is
        /// picked.
        /// </summary>
        public int Default_LoaiPhuCapId = 0;
        /// <summary>
        /// Chooses the preset rows built at load: "All" adds every employee of the current branch
        /// with HienThi true, "SinhNhat" adds only those whose NgaySinh month equals
        /// Default_ThangSinhNhat, and any other value, including the initial "None", leaves the
        /// grid empty.
        /// </summary>
        public string Default_ListNhanVien = "None";
        /// <summary>
        /// Copied into SoTien and DienGiai of each preset row; for type 0 rows SoTien is then
        /// recomputed from rates and hours, which are all zero at load, so it becomes 0.
        /// </summary>
        public decimal Default_SoTien = 0;
        public string Default_DienGiai = "";
        /// <summary>
        /// Gender filter for the preset list: 0 lets every employee through, and any other value
        /// must equal IsGioiTinh.
        /// </summary>
        public int Default_GioiTinh = 0; // 0 Nam 1 Nu
        /// <summary>
        /// Month compared with NgaySinh.Value.Month in the "SinhNhat" case; employees without
        /// NgaySinh are left out.
        /// </summary>
        public int Default_ThangSinhNhat = 0;

        QuanLyLuongService _QuanLyLuongService;
        DoiTuongService _DoiTuongService;

        /// <summary>
        /// Bound to WList as its DataSource, so the grid's columns are the properties of
        /// ViewPhuCapTangCaAddMulti. Row 0 is the fixed header, which is why Rows.Count == 1 means
        /// an empty list and Rows.Count - 1 is the row of the item just added.
        /// </summary>
        BindingList<ViewPhuCapTangCaAddMulti> dataSource = new BindingList<ViewPhuCapTangCaAddMulti>();

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStrip toolStripMenu;
        private System.Windows.Forms.ToolStripButton cmdSave;
        private System.Windows.Forms.ToolStripSeparator sepSave;
        private System.Windows.Forms.ToolStripButton cmdUnSave;
        private System.Windows.Forms.Panel panel2;
        internal System.Windows.Forms.Button cmdAddHangHoa;
        internal System.Windows.Forms.Button cmdDelHangHoa;
        private C1.Win.C1FlexGrid.C1FlexGrid WList;
        private System.Windows.Forms.Panel panel1;
        private C1.Win.C1Input.C1NumericEdit txtTongLuong;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cboLoaiPhuCap;
        internal System.Windows.Forms.Button cmdLoadExcel;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.LinkLabel linkLabel1;
        internal System.Windows.Forms.Button cmdLoadChamCong;

        /// <summary>
        /// Creates the two services that the load, rate and save paths share; the other services
        /// are created where they are used.
        /// </summary>
        public Frm_PhuCapTangCa_AddMulti()
        {
            InitializeComponent();
            // KeyPreview lets the form receive key events before the focused control, including
            // while the grid has focus.
            KeyPreview = true;
            _DoiTuongService = new DoiTuongService();
            _QuanLyLuongService = new QuanLyLuongService();
        }
        #region ====  FORM EVENTS  ====
        /// <summary>
        /// Order matters here. The combo is bound before FormatGird hands it to the TenLoaiPhuCap
        /// column as editor, and the grid is bound before FormatGird looks columns up by name,
        /// because those columns exist only once the BindingList is attached.
        /// </summary>
        private void Frm_PhuCapTangCa_AddMulti_Load(object sender, EventArgs e)
        {
            GetListLoaiPhuCap();

            dataSource = new BindingList<ViewPhuCapTangCaAddMulti>();
            WList.DataSource = dataSource;

            FormatGird();

            List<DoiTuong> listDT = new List<DoiTuong>();

            // Both branches ask for the employees of the current branch only and drop those with
            // HienThi false; the gender test is skipped when Default_GioiTinh is 0.
            if(Default_ListNhanVien == "All")
            {
                listDT = _DoiTuongService.GetListNhanVien(new List<int> { currentChiNhanhId }).ObjectValue
                    .Where(x => x.HienThi == true && (Default_GioiTinh == 0 || x.IsGioiTinh == Default_GioiTinh)).ToList();
            } else if(Default_ListNhanVien == "SinhNhat")
            {
                listDT = _DoiTuongService.GetListNhanVien(new List<int> { currentChiNhanhId }).ObjectValue
                    .Where(x => x.HienThi == true && x.NgaySinh != null && x.NgaySinh.Value.Month == Default_ThangSinhNhat &&
                        (Default_GioiTinh == 0 || x.IsGioiTinh == Default_GioiTinh)).ToList();
            }


            // With an empty list no LoaiPhuCap lookup is made, and the total stays as FormatGird
            // left it.
            if (listDT.Any())
            {
                //add DEFAULT
                LoaiPhuCap lpc = _QuanLyLuongService.GetLoaiPhuCapById(Default_LoaiPhuCapId).ObjectValue;
                // One row per employee, all dated today; for type 0 each row also triggers
                // SetDefaultDonGia, which makes branch, employee and employee-type lookups for
                // that row.
                foreach (DoiTuong x in listDT)
                {
                    // Thu holds the English DayOfWeek name of the date, and HeSoTangCa starts at 1
                    // so it leaves products unchanged until rates are loaded.
                    ViewPhuCapTangCaAddMulti vPTCAM = new ViewPhuCapTangCaAddMulti()
                    {
                        NgayChungTu = DateTime.Now.Date,
                        Thu = DateTime.Now.Date.DayOfWeek.ToString(),
                        NhanVien_Id = x.Id,
                        MaNhanVien = x.MaDoiTuong,
                        TenNhanVien = x.Ten,
                        LoaiPhuCap = lpc != null ? lpc.Id : -1,
                        TenLoaiPhuCap = lpc != null ? lpc.Ten : "",
                        GioVao = "",
                        GioRa = "",
                        CongHanhChinh = 0,
                        CongHanhChinhChuNhat = 0,
                        HeSoTangCa = 1,
                        DonGiaTangCa = 0,
                        DonGiaTangCa2 = 0,
                        DonGiaTangCa3 = 0,
                        SoGioTangCa = 0,
                        SoGioTangCa2 = 0,
                        SoGioTangCa3 = 0,
                        TienTangCa = 0,
                        TienTangCa2 = 0,
                        TienTangCa3 = 0,
                        HoTroTienAn = 0,
                        TienAn = 0,
                        DonGiaTre = 0,
                        SoPhutTre = 0,
                        SoPhutVeSom = 0,
                        TienTre = 0,
                        SoTien = Default_SoTien,
                        DienGiai = Default_DienGiai
                    };
                    // Adding to the bound list appends a grid row at once, so Rows.Count - 1 below
                    // is this employee's row.
                    dataSource.Add(vPTCAM);

                    // Type Id 0 is the only type whose money fields are derived. SetDefaultDonGia
                    // fills its rates and recomputes SoTien, and with zero hours and zero late
                    // minutes that turns Default_SoTien into 0.
                    if(lpc != null && lpc.Id == 0)
                    {
                        SetDefaultDonGia(WList.Rows.Count - 1);
                    }
                }

                // Called once after the loop rather than for each row.
                TinhTong();
            }
        }
        #endregion

        #region ====  METHOD  ====

        #region ====  Format Grid  ====

        /// <summary>
        /// Fills cboLoaiPhuCap with every LoaiPhuCap, showing Ten and carrying Id as the value;
        /// WList_AfterEdit later reads SelectedValue and Text back from it. Failures are only
        /// reported and leave the combo unbound.
        /// </summary>
        private void GetListLoaiPhuCap()
        {
            // The isLoaded flag is false while the combo is being bound and is set back to true at
            // the end.
            isLoaded = false;
            try
            {
                ServiceObjectRepsonse<List<LoaiPhuCap>> response = _QuanLyLuongService.GetListLoaiPhuCap();
                if (!CheckResultIsSuccess(response))
                {
                    ShowWarning(response.Description);
                    return;
                }
                // This local hides the dataSource field, so the grid's list is not touched.
                var dataSource = response.ObjectValue;
                cboLoaiPhuCap.DataSource = dataSource;
                this.cboLoaiPhuCap.DisplayMember = "Ten";
                this.cboLoaiPhuCap.ValueMember = "Id";
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
            }
            isLoaded = true;
        }

        /// <summary>
        /// Đinh dang grid
        /// </summary>
        private void FormatGird()
        {
            // Columns are found by the ViewPhuCapTangCaAddMulti property names that the binding
            // produced, so renaming a property breaks the matching lookup here.
            WList.Cols["NgayChungTu"].Width = 100;
            WList.Cols["NgayChungTu"].AllowEditing = true;

            // NhanVien_Id and LoaiPhuCap stay bound but hidden; they carry the ids that save and
            // TinhSoTien parse, while the visible MaNhanVien and TenLoaiPhuCap cells show code and
            // name.
            WList.Cols["NhanVien_Id"].Visible = false;

            WList.Cols["MaNhanVien"].Width = 100;
            WList.Cols["MaNhanVien"].AllowEditing = true;
            // "..." gives the cell an ellipsis button. Clicking it raises CellButtonClick, and
            // WList_CellButtonClick opens the employee picker.
            WList.Cols["MaNhanVien"].ComboList = "...";

            WList.Cols["TenNhanVien"].Width = 200;
            WList.Cols["TenNhanVien"].AllowEditing = false;

            WList.Cols["LoaiPhuCap"].Visible = false;

            WList.Cols["TenLoaiPhuCap"].Width = 100;
            WList.Cols["TenLoaiPhuCap"].AllowEditing = true;
            // The form-level cboLoaiPhuCap becomes this column's editor, so the chosen item stays
            // selected in the combo and WList_AfterEdit copies its Id and Ten into the row.
            WList.Cols["TenLoaiPhuCap"].Editor = cboLoaiPhuCap;

            WList.Cols["CongHanhChinh"].Width = 100;
            WList.Cols["CongHanhChinh"].AllowEditing = true;
            WList.Cols["CongHanhChinh"].Format = "###,###,##0.##";

            WList.Cols["CongHanhChinhChuNhat"].Width = 100;
            // Read-only because SetDefaultDonGia and the attendance import derive it from
            // CongHanhChinh on Sundays.
            WList.Cols["CongHanhChinhChuNhat"].AllowEditing = false;
            WList.Cols["CongHanhChinhChuNhat"].Format = "###,###,##0.##";

            WList.Cols["HeSoTangCa"].Width = 100;
            WList.Cols["HeSoTangCa"].AllowEditing = true;
            WList.Cols["HeSoTangCa"].Format = "###,###,##0.#";

            WList.Cols["SoGioTangCa"].Width = 100;
            WList.Cols["SoGioTangCa"].AllowEditing = true;
            WList.Cols["SoGioTangCa"].Format = "###,###,##0.##";

            WList.Cols["SoGioTangCa2"].Width = 100;
            WList.Cols["SoGioTangCa2"].AllowEditing = true;
            WList.Cols["SoGioTangCa2"].Format = "###,###,##0.##";

            WList.Cols["SoGioTangCa3"].Width = 100;
            WList.Cols["SoGioTangCa3"].AllowEditing = true;
            WList.Cols["SoGioTangCa3"].Format = "###,###,##0.##";

            WList.Cols["DonGiaTangCa"].Width = 100;
            WList.Cols["DonGiaTangCa"].AllowEditing = true;
            WList.Cols["DonGiaTangCa"].Format = "###,###,##0";

            WList.Cols["DonGiaTangCa2"].Width = 100;
            WList.Cols["DonGiaTangCa2"].AllowEditing = true;
            WList.Cols["DonGiaTangCa2"].Format = "###,###,##0";

            WList.Cols["DonGiaTangCa3"].Width = 100;
            WList.Cols["DonGiaTangCa3"].AllowEditing = true;
            WList.Cols["DonGiaTangCa3"].Format = "###,###,##0";

            WList.Cols["TienTangCa"].Width = 100;
            WList.Cols["TienTangCa"].AllowEditing = true;
            WList.Cols["TienTangCa"].Format = "###,###,##0";

            WList.Cols["TienTangCa2"].Width = 100;
            WList.Cols["TienTangCa2"].AllowEditing = true;
            WList.Cols["TienTangCa2"].Format = "###,###,##0";

            WList.Cols["TienTangCa3"].Width = 100;
            WList.Cols["TienTangCa3"].AllowEditing = true;
            WList.Cols["TienTangCa3"].Format = "###,###,##0";

            WList.Cols["HoTroTienAn"].Width = 100;
            WList.Cols["HoTroTienAn"].AllowEditing = true;
            WList.Cols["HoTroTienAn"].Format = "###,###,##0";

            WList.Cols["TienAn"].Width = 100;
            WList.Cols["TienAn"].AllowEditing = true;
            WList.Cols["TienAn"].Format = "###,###,##0";

            WList.Cols["SoPhutTre"].Width = 100;
            WList.Cols["SoPhutTre"].AllowEditing = true;
            WList.Cols["SoPhutTre"].Format = "###,###,##0.##";

            WList.Cols["SoPhutVeSom"].Width = 100;
            WList.Cols["SoPhutVeSom"].AllowEditing = true;
            WList.Cols["SoPhutVeSom"].Format = "###,###,##0.##";

            WList.Cols["DonGiaTre"].Width = 100;
            WList.Cols["DonGiaTre"].AllowEditing = true;
            WList.Cols["DonGiaTre"].Format = "###,###,##0";

            WList.Cols["TienTre"].Width = 100;
            WList.Cols["TienTre"].AllowEditing = true;
            WList.Cols["TienTre"].Format = "###,###,##0";

            WList.Cols["SoTien"].Width = 100;
            WList.Cols["SoTien"].AllowEditing = true;
            WList.Cols["SoTien"].Format = "###,###,##0";

            WList.Cols["DienGiai"].Width = 200;
            WList.Cols["DienGiai"].AllowEditing = true;

            // With the grid still empty at load, this sets the total to 0.
            TinhTong();
        }

        /// <summary>
        /// Tính tổng tiền
        /// </summary>
        private void TinhTong()
        {
            // SumColGrid adds up the SoTien column. Math.Round on a decimal with 0 digits rounds
            // halves to even, so 1234.5 shows as 1234 and 1235.5 as 1236.
            txtTongLuong.Value = Math.Round(SumColGrid(WList, "SoTien"), 0);
        }

        /// <summary>
        /// Adds one row for an employee picked in Frm_ChonDoiTuong. Nothing is added when the
        /// dialog is cancelled, though the total is refreshed either way.
        /// </summary>
        private void cmdAddHangHoa_Click(object sender, EventArgs e)
        {
            DoiTuongs.Frm_ChonDoiTuong frm = new DoiTuongs.Frm_ChonDoiTuong();
            frm.pLoaiDoiTuong = Models.Enum.LoaiDoiTuong.NhanVien;
            DialogResult result = frm.ShowDialog();
            if (result == DialogResult.OK)
            {
                ViewNhanVien dt = frm.pReturnValue as ViewNhanVien;

                ViewPhuCapTangCaAddMulti vPTCAM = new ViewPhuCapTangCaAddMulti()
                {
                    NgayChungTu = DateTime.Now.Date,
                    Thu = DateTime.Now.Date.DayOfWeek.ToString(),
                    NhanVien_Id = dt.Id,
                    MaNhanVien = dt.MaNhanVien,
                    TenNhanVien = dt.TenNhanVien,
                    LoaiPhuCap = -1,
                    TenLoaiPhuCap = "",
                    GioVao = "",
                    GioRa = "",
                    CongHanhChinh = 0,
                    CongHanhChinhChuNhat = 0,
                    HeSoTangCa = 1,
                    DonGiaTangCa = 0,
                    DonGiaTangCa2 = 0,
                    DonGiaTangCa3 = 0,
                    SoGioTangCa = 0,
                    SoGioTangCa2 = 0,
                    SoGioTangCa3 = 0,
                    TienTangCa = 0,
                    TienTangCa2 = 0,
                    TienTangCa3 = 0,
                    HoTroTienAn = 0,
                    TienAn = 0,
                    DonGiaTre = 0,
                    SoPhutTre = 0,
                    SoPhutVeSom = 0,
                    TienTre = 0,
                    SoTien = 0,
                    DienGiai = "",
                };

                // A new row inherits date, type, SoTien and DienGiai from the last row of the
                // list, so a batch for one date and type needs only the employee chosen each time.
                if (dataSource.Count > 0)
                {
                    ViewPhuCapTangCaAddMulti vDefault = dataSource[dataSource.Count - 1];
                    vPTCAM.NgayChungTu = vDefault.NgayChungTu;
                    vPTCAM.LoaiPhuCap = vDefault.LoaiPhuCap;
                    vPTCAM.TenLoaiPhuCap = vDefault.TenLoaiPhuCap;
                    vPTCAM.SoTien = vDefault.SoTien;
                    vPTCAM.DienGiai = vDefault.DienGiai;
                    // Selecting the same type in the combo prepares the simulated edit below; when
                    // the last row has no type (-1), the combo keeps whatever it currently shows.
                    if (vDefault.LoaiPhuCap != -1)
                        cboLoaiPhuCap.SelectedValue = vDefault.LoaiPhuCap;
                }
                dataSource.Add(vPTCAM);
                // Runs the same path as a user edit of the TenLoaiPhuCap cell on the new row: the
                // combo's current item is written into LoaiPhuCap and TenLoaiPhuCap, rates are
                // loaded for type 0 or cleared otherwise, and the amounts are recomputed. The
                // inherited SoTien survives only for types other than 0.
                WList_AfterEdit(WList, new RowColEventArgs(WList.Rows.Count - 1, WList.Cols["TenLoaiPhuCap"].Index));
                // Moves the cursor to the new row so the next edit or delete acts on it.
                WList.Select(WList.Rows.Count - 1, 4);
            }
            TinhTong();
        }

        /// <summary>
        /// Removes the grid row under the cursor after a confirmation.
        /// </summary>
        private void cmdDelHangHoa_Click(object sender, EventArgs e)
        {
            // A count of 1 means only the header row is left, and a WList.Row of 0 or below means
            // the cursor is on the header or on no row, so there is nothing to delete.
            if (WList.Rows.Count == 1)
                return;

            if (WList.Row <= 0)
                return;

            if (!ShowConfirm("Bạn có chắc muốn xóa dòng đang chọn ra khỏi danh sách?"))
                return;

            WList.RemoveItem(WList.Row);
            TinhTong();
        }

        /// <summary>
        /// Recomputes the derived money fields of one grid row in place from its rates, hours,
        /// coefficient and late minutes. Each cell is unboxed with (decimal), so these properties
        /// must hold decimal values; WList_AfterEdit wraps its call in a try that swallows such
        /// failures.
        /// </summary>
        private void TinhSoTien(int indexRow)
        {
            // A LoaiPhuCap of -1, the value of a row without a type, parses fine and takes the
            // else branch like any type other than 0.
            int LoaiPhuCap = Int32.Parse(WList.Rows[indexRow]["LoaiPhuCap"].ToString());
            // Worked example: DonGiaTangCa 30000, SoGioTangCa 1.5 and HeSoTangCa 1.5 give
            // TienTangCa 67500; DonGiaTre 1000 and SoPhutTre 10 give TienTre 10000. Total hours of
            // 1.5 stay under 2, so TienAn is 0, and SoTien = 67500 - 10000 = 57500. The one
            // coefficient applies to all three hour bands alike.
            if (LoaiPhuCap == 0)
            {
                WList.Rows[indexRow]["TienTre"] = Math.Round((decimal)WList.Rows[indexRow]["DonGiaTre"] * (decimal)WList.Rows[indexRow]["SoPhutTre"]);
                WList.Rows[indexRow]["TienTangCa"] = Math.Round((decimal)WList.Rows[indexRow]["DonGiaTangCa"] * (decimal)WList.Rows[indexRow]["SoGioTangCa"] * (decimal)WList.Rows[indexRow]["HeSoTangCa"]);
                WList.Rows[indexRow]["TienTangCa2"] = Math.Round((decimal)WList.Rows[indexRow]["DonGiaTangCa2"] * (decimal)WList.Rows[indexRow]["SoGioTangCa2"] * (decimal)WList.Rows[indexRow]["HeSoTangCa"]);
                WList.Rows[indexRow]["TienTangCa3"] = Math.Round((decimal)WList.Rows[indexRow]["DonGiaTangCa3"] * (decimal)WList.Rows[indexRow]["SoGioTangCa3"] * (decimal)WList.Rows[indexRow]["HeSoTangCa"]);

                // The meal amount is all or nothing: the three hour columns are summed, and
                // HoTroTienAn is paid in full at 2 hours or more. For example, 1.5 + 0.5 pays it,
                // while 1.9 pays 0.
                if (((decimal)WList.Rows[indexRow]["SoGioTangCa"] + (decimal)WList.Rows[indexRow]["SoGioTangCa2"] + (decimal)WList.Rows[indexRow]["SoGioTangCa3"]) >= 2)
                    WList.Rows[indexRow]["TienAn"] = (decimal)WList.Rows[indexRow]["HoTroTienAn"];
                else
                    WList.Rows[indexRow]["TienAn"] = 0;

                // SoTien is overwritten on every recalculation of a type 0 row, so a value typed
                // into SoTien for such a row is lost at the next AfterEdit.
                WList.Rows[indexRow]["SoTien"] = (decimal)WList.Rows[indexRow]["TienTangCa"] + (decimal)WList.Rows[indexRow]["TienTangCa2"] + (decimal)WList.Rows[indexRow]["TienTangCa3"] + (decimal)WList.Rows[indexRow]["TienAn"] - (decimal)WList.Rows[indexRow]["TienTre"];
            }
            else
            {
                // Other types keep their entered SoTien; every rate, hour and derived amount is
                // zeroed, so a row that switched away from type 0 carries no overtime figures.
                // CongHanhChinh, CongHanhChinhChuNhat, HeSoTangCa and SoPhutVeSom are left as they
                // are.
                WList.Rows[indexRow]["SoGioTangCa"] = 0;
                WList.Rows[indexRow]["SoGioTangCa2"] = 0;
                WList.Rows[indexRow]["SoGioTangCa3"] = 0;
                WList.Rows[indexRow]["DonGiaTangCa"] = 0;
                WList.Rows[indexRow]["DonGiaTangCa2"] = 0;
                WList.Rows[indexRow]["DonGiaTangCa3"] = 0;
                WList.Rows[indexRow]["TienTangCa"] = 0;
                WList.Rows[indexRow]["TienTangCa2"] = 0;
                WList.Rows[indexRow]["TienTangCa3"] = 0;
                WList.Rows[indexRow]["HoTroTienAn"] = 0;
                WList.Rows[indexRow]["TienAn"] = 0;
                WList.Rows[indexRow]["SoPhutTre"] = 0;
                WList.Rows[indexRow]["DonGiaTre"] = 0;
                WList.Rows[indexRow]["TienTre"] = 0;
            }
        }

        private void WList_BeforeEdit(object sender, RowColEventArgs e)
        {

        }

        /// <summary>
        /// Loads the rates for one grid row and then recomputes it with TinhSoTien. Branch settings
        /// come first; the employee's LoaiNhanVien, when set and found, replaces the three overtime
        /// rates, DonGiaTre and HoTroTienAn, but never the coefficient.
        /// </summary>
        private void SetDefaultDonGia(int row)
        {
            // The branch is fetched on every call, so the load path and each picker action make a
            // fresh request for each row.
            ServiceObjectRepsonse<ChiNhanh> rpcn = new ClientService().GetChiNhanhById(currentChiNhanhId);
            ChiNhanh cn = rpcn.ObjectValue;

            // On a Sunday the row's CongHanhChinh is mirrored into CongHanhChinhChuNhat and the
            // Sunday coefficient is used; on other days CongHanhChinhChuNhat is 0. A missing
            // coefficient counts as 1 and a missing rate as 0.
            if(((DateTime)WList.Rows[row]["NgayChungTu"]).DayOfWeek == DayOfWeek.Sunday)
            {
                WList.Rows[row]["CongHanhChinhChuNhat"] = (decimal)WList.Rows[row]["CongHanhChinh"];
                WList.Rows[row]["HeSoTangCa"] = cn.HeSoTangCaChuNhat ?? 1; 
            }
            else
            {
                WList.Rows[row]["CongHanhChinhChuNhat"] = 0;
                WList.Rows[row]["HeSoTangCa"] = cn.HeSoTangCa ?? 1; 
            }

            WList.Rows[row]["DonGiaTangCa"] = cn.DonGiaTangCa ?? 0;
            WList.Rows[row]["DonGiaTangCa2"] = cn.DonGiaTangCa2 ?? 0;
            WList.Rows[row]["DonGiaTangCa3"] = cn.DonGiaTangCa3 ?? 0;

            WList.Rows[row]["DonGiaTre"] = cn.DonGiaDiTre ?? 0;
            WList.Rows[row]["HoTroTienAn"] = cn.HoTroTienAn ?? 0;

            // The employee lookup needs an id in the row; a row without one keeps the branch
            // rates.
            if(WList.Rows[row]["NhanVien_Id"] != null && WList.Rows[row]["NhanVien_Id"].ToString() != "")
            {
                DoiTuong dt = _DoiTuongService.GetNhanVienById(Int32.Parse(WList.Rows[row]["NhanVien_Id"].ToString())).ObjectValue;

                if(dt != null && (dt.LoaiNhanVien_Id ?? 0) != 0)
                {
                    LookupService ls = new LookupService();
                    LoaiNhanVien lnv = ls.GetLoaiNhanVienById((int) dt.LoaiNhanVien_Id).ObjectValue;
                    if (lnv != null)
                    {
                        // A null rate on the employee type becomes 0 here rather than falling back
                        // to the branch value, so branch DonGiaTangCa 25000 with a type whose
                        // DonGiaTangCa is null gives 0.
                        WList.Rows[row]["DonGiaTangCa"] = lnv.DonGiaTangCa ?? 0;
                        WList.Rows[row]["DonGiaTangCa2"] = lnv.DonGiaTangCa2 ?? 0;
                        WList.Rows[row]["DonGiaTangCa3"] = lnv.DonGiaTangCa3 ?? 0;
                        WList.Rows[row]["DonGiaTre"] = lnv.DonGiaDiTre ?? 0;
                        WList.Rows[row]["HoTroTienAn"] = lnv.HoTroTienAn ?? 0;
                    }
                }
            }

            // For a type other than 0, TinhSoTien zeroes the rates just written, so calling this
            // on such a row changes only the day-dependent CongHanhChinhChuNhat and HeSoTangCa.
            TinhSoTien(row);
        }

        /// <summary>
        /// Runs after every committed cell edit, and also from cmdAddHangHoa_Click with a synthetic
        /// event; it recalculates row e.Row and refreshes the total. The guards test the cursor row
        /// WList.Row, not e.Row.
        /// </summary>
        private void WList_AfterEdit(object sender, RowColEventArgs e)
        {
            if (WList.Rows.Count == 1)
                return;

            if (WList.Row <= 0)
                return;
            try
            {
                // Only a type or date edit reloads rates; for any other column, such as hours or
                // late minutes, the row is simply recomputed with the values it already holds.
                switch (WList.Cols[e.Col].Name)
                {
                    case "TenLoaiPhuCap":
                    case "NgayChungTu":
                        {
                            // Both columns copy the combo's current item into the row. For a date
                            // edit the reload matters because SetDefaultDonGia picks the Sunday or
                            // weekday coefficient from NgayChungTu.
                            WList[e.Row, "LoaiPhuCap"] = Int32.Parse(cboLoaiPhuCap.SelectedValue.ToString());
                            WList[e.Row, "TenLoaiPhuCap"] = cboLoaiPhuCap.Text.Trim();

                            int LoaiPhuCap = Int32.Parse(WList.Rows[e.Row]["LoaiPhuCap"].ToString());
                            if (LoaiPhuCap == 0)
                            {
                                SetDefaultDonGia(e.Row);
                            }
                            else
                            {
                                // Rates are cleared for other types, and TinhSoTien then zeroes
                                // the hours and amounts.
                                WList.Rows[e.Row]["DonGiaTangCa"] = 0;
                                WList.Rows[e.Row]["DonGiaTangCa2"] = 0;
                                WList.Rows[e.Row]["DonGiaTangCa3"] = 0;
                                WList.Rows[e.Row]["DonGiaTre"] = 0;
                                WList.Rows[e.Row]["HoTroTienAn"] = 0;
                            }

                            break;
                        }
                }
                // Any parse or cast failure in this block is swallowed by the empty catch, which
                // leaves the row as edited, and the total below is still refreshed.
                TinhSoTien(e.Row);
            }
            catch { }
            TinhTong();
        }

        /// <summary>
        /// Closes the form after a confirmation and discards every row; this path writes nothing.
        /// </summary>
        private void cmdUnSave_Click(object sender, EventArgs e)
        {
            if (!ShowConfirm("Bạn có chắc muốn thoát, dữ liệu đang thao tác sẽ không được lưu ?"))
                return;
            Dispose();
        }

        /// <summary>
        /// Validates every row first, then inserts each one with its own Guid and document number,
        /// removing stored rows from the grid if an insert fails.
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            // A toolbar button takes no focus, so the open cell edit is ended here and the value being
            // typed reaches the row before it is read.
            WList.FinishEditing();

            // A grid holding only the header row has nothing to save.
            if (WList.Rows.Count <= 1)
            {
                ShowWarning("Chưa nhập dữ liệu.");
                return;
            }

            if (!ShowConfirm("Bạn có chắc muốn lưu dữ liệu này?"))
                return;

            // Validation covers all rows before the first insert, so an incomplete row anywhere
            // stops the save with nothing stored.
            for (int i = 1; i <= WList.Rows.Count - 1; i++)
            {
                Row r = WList.Rows[i];
                if (r["NgayChungTu"] == null || r["NgayChungTu"].ToString() == "")
                {
                    ShowWarning("Chưa chọn đầy đủ ngày tháng cho dữ liệu nhập.");
                    return;
                }
                // An id of 0 comes from workbook rows whose employee code was not found, so those
                // rows block the save.
                if (r["NhanVien_Id"] == null || r["NhanVien_Id"].ToString() == "" || r["NhanVien_Id"].ToString() == "0")
                {
                    ShowWarning("Chưa chọn đầy đủ nhân viên cho dữ liệu nhập.");
                    return;
                }
                // -1 marks a row whose type was never chosen.
                if (r["LoaiPhuCap"] == null || int.Parse(r["LoaiPhuCap"].ToString()) == -1)
                {
                    ShowWarning("Chưa chọn đầy đủ Loại phụ cấp cho dữ liệu nhập.");
                    return;
                }
            }

            #region ====  SAVE DATA  ====
            // Rows are inserted one at a time in grid order, and each insert completes before the
            // next document number is requested.
            for (int i = 1; i <= WList.Rows.Count - 1; i++)
            {
                Row r = WList.Rows[i];
                DateTime NgayChungTu = (DateTime)r["NgayChungTu"];

                // Thu is recomputed from the stored date rather than read from the row; creator
                // and editor are both the current user, each stamped with DateTime.Now.
                PhuCapTangLuong PCTL = new PhuCapTangLuong
                {
                    ChiNhanh_Id = currentChiNhanhId,
                    Id = Guid.NewGuid(),
                    SoChungTu = TaoSoChungTu(NgayChungTu),
                    NgayChungTu = NgayChungTu,
                    NhanVien_Id = Int32.Parse(r["NhanVien_Id"].ToString()),
                    DienGiai = r["DienGiai"].ToString().Trim(),
                    LoaiPhuCap = Int32.Parse(r["LoaiPhuCap"].ToString()),
                    Thu = NgayChungTu.DayOfWeek.ToString(),
                    GioVao = r["GioVao"].ToString(),
                    GioRa = r["GioRa"].ToString(),
                    CongHanhChinh = (decimal)r["CongHanhChinh"],
                    CongHanhChinhChuNhat = (decimal)r["CongHanhChinhChuNhat"],
                    HeSoTangCa = (decimal)r["HeSoTangCa"],
                    SoGioTangCa = (decimal)r["SoGioTangCa"],
                    SoGioTangCa2 = (decimal)r["SoGioTangCa2"],
                    SoGioTangCa3 = (decimal)r["SoGioTangCa3"],
                    DonGiaTangCa = (decimal)r["DonGiaTangCa"],
                    DonGiaTangCa2 = (decimal)r["DonGiaTangCa2"],
                    DonGiaTangCa3 = (decimal)r["DonGiaTangCa3"],
                    TienTangCa = (decimal)r["TienTangCa"],
                    TienTangCa2 = (decimal)r["TienTangCa2"],
                    TienTangCa3 = (decimal)r["TienTangCa3"],
                    HoTroTienAn = (decimal)r["HoTroTienAn"],
                    TienAn = (decimal)r["TienAn"],
                    SoPhutTre = (decimal)r["SoPhutTre"],
                    SoPhutVeSom = (decimal)r["SoPhutVeSom"],
                    DonGiaTre = (decimal)r["DonGiaTre"],
                    TienTre = (decimal)r["TienTre"],
                    SoTien = (decimal)r["SoTien"],

                    NgayTao = DateTime.Now,
                    NgaySua = DateTime.Now,
                    NguoiTao_Id = currentNguoiDungId,
                    NguoiSua_Id = currentNguoiDungId,
                };
                // A failed response stops the loop at this row.
                ServiceObjectRepsonse<PhuCapTangLuong> response = _QuanLyLuongService.InsertPhuCapTangLuong(PCTL);
                if (!CheckResultIsSuccess(response))
                {
                    // The warning comes first. The loop below then removes rows i - 1 down to 1,
                    // working bottom up so each remaining index still points at the same row, and
                    // the failed row becomes grid row 1.
                    ShowWarning(response.Description);
                    // Rows already stored leave the grid, so saving again only stores the rest.
                    for (int j = i - 1; j >= 1; j--)
                        WList.RemoveItem(j);
                    TinhTong();
                    return;
                }
            }
            #endregion

            ShowInfo("Đã thêm mới xong!");
            // Each row has been sent by the time this runs. The form closes only after every
            // insert succeeded.
            Dispose();
        }

        /// <summary>
        /// Builds a number of the form "PCTC-yyMMdd-NNNNN" from the date and from the value that
        /// SelectSoChungTuPhuCapMax returns for that date, plus one. If the lookup fails, it
        /// returns an empty string and the record is inserted with that.
        /// </summary>
        private string TaoSoChungTu(DateTime NgayChungTu)
        {
            string _soChungTu = "";
            _soChungTu = "PCTC-" + NgayChungTu.ToString("yyMMdd") + "-";

            ServiceValueResponse<int> response = _QuanLyLuongService.SelectSoChungTuPhuCapMax(NgayChungTu);

            if (!CheckResultIsSuccess(response))
            {
                return "";
            }
            else
            {
                int id = response.ObjectValue + 1;

                // Padding with five zeros and keeping the last five characters gives a fixed
                // width: 42 becomes "0000042" and then "00042". Above 99999 only the last five
                // digits remain, so 123456 becomes "23456".
                string number = "00000" + id.ToString();

                number = number.Substring(number.Length - 5);

                _soChungTu += number;

                return _soChungTu;
            }
        }

        #endregion

        #region ====  GRID EVENT  ====
        /// <summary>
        /// Handles the ellipsis button of the MaNhanVien column: the picked employee replaces the
        /// id, code and name of the cursor row, and its rates are reloaded.
        /// </summary>
        private void WList_CellButtonClick(object sender, RowColEventArgs e)
        {
            if (WList.Rows.Count == 1)
                return;

            if (WList.Row <= 0)
                return;

            switch (WList.Cols[e.Col].Name)
            {

                case "MaNhanVien":
                    {
                        DoiTuongs.Frm_ChonDoiTuong frm = new DoiTuongs.Frm_ChonDoiTuong();
                        frm.pLoaiDoiTuong = Models.Enum.LoaiDoiTuong.NhanVien;
                        DialogResult result = frm.ShowDialog();
                        if (result == DialogResult.OK)
                        {
                            ViewNhanVien dt = frm.pReturnValue as ViewNhanVien;
                            WList[WList.Row, "NhanVien_Id"] = dt.Id;
                            WList[WList.Row, "MaNhanVien"] = dt.MaNhanVien;
                            WList[WList.Row, "TenNhanVien"] = dt.TenNhanVien;
                            // SetDefaultDonGia runs whatever the row's type is; for types other
                            // than 0, TinhSoTien zeroes the loaded rates again.
                            SetDefaultDonGia(WList.Row);
                            WList.Select(WList.Row, 4);
                        }
                        break;
                    }
            }
            TinhTong();
        }
        #endregion

        #region ====  Load Excel  ====
        /// <summary>
        /// Appends one row per data line of the first sheet of a template workbook, and existing
        /// rows stay. Columns read: 0 employee code, 2 date, 3 GioVao, 4 GioRa, 5 SoPhutTre, 6 to 8
        /// SoGioTangCa to SoGioTangCa3, 9 type id, 10 SoTien.
        /// </summary>
        private void cmdLoadExcel_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                Workbook excelfile = new Workbook();
                excelfile.Open(openFileDialog1.FileName.ToString());
                Worksheet excelsheet = excelfile.Worksheets[0];
                Cells cellsData = excelsheet.Cells;

                var provider = System.Globalization.CultureInfo.InvariantCulture;
                DoiTuongService DoiTuongService = new DoiTuongService();
                QuanLyLuongService QuanLyLuongService = new QuanLyLuongService();

                // Indexes 0 and 1 are skipped, so data starts on the third sheet row. Each line
                // sits in its own try: a line with an unparsable cell, or with an empty code, date
                // or type cell, is dropped silently and the next one is read.
                for (int i = 2; i <= excelsheet.Cells.Rows.Count - 1; i++)
                {
                    try
                    {
                        // The cell's text must be exactly dd/MM/yyyy under the invariant culture;
                        // anything else makes ParseExact throw and the line is skipped.
                        // Decimal.Parse below uses the current culture.
                        DateTime NgayChungTu = DateTime.ParseExact(cellsData[i, 2].Value.ToString(), "dd/MM/yyyy", provider);

                        // When the code lookup returns no object, NhanVien_Id is 0 and code and
                        // name are empty, which save refuses. A type id with no match gives
                        // LoaiPhuCap 0 with an empty TenLoaiPhuCap.
                        ServiceObjectRepsonse<DoiTuong> rpdt = DoiTuongService.GetNhanVienByCode(cellsData[i, 0].Value.ToString());
                        ServiceObjectRepsonse<LoaiPhuCap> rplpc = QuanLyLuongService.GetLoaiPhuCapById(Int32.Parse(cellsData[i, 9].Value.ToString()));

                        ViewPhuCapTangCaAddMulti vView = new ViewPhuCapTangCaAddMulti
                        {
                            NgayChungTu = NgayChungTu,
                            Thu = NgayChungTu.DayOfWeek.ToString(),
                            NhanVien_Id = rpdt.ObjectValue != null ? rpdt.ObjectValue.Id : 0,
                            MaNhanVien = rpdt.ObjectValue != null ? rpdt.ObjectValue.MaDoiTuong : "",
                            TenNhanVien = rpdt.ObjectValue != null ? rpdt.ObjectValue.Ten : "",
                            GioVao = cellsData[i, 3].Value != null ? cellsData[i, 3].Value.ToString() : "",
                            GioRa = cellsData[i, 4].Value != null ? cellsData[i, 4].Value.ToString() : "",
                            SoPhutTre = cellsData[i, 5].Value != null ? Decimal.Parse(cellsData[i, 5].Value.ToString()) : 0,
                            SoPhutVeSom = 0,
                            SoGioTangCa = cellsData[i, 6].Value != null ? Decimal.Parse(cellsData[i, 6].Value.ToString()) : 0,
                            SoGioTangCa2 = cellsData[i, 7].Value != null ? Decimal.Parse(cellsData[i, 7].Value.ToString()) : 0,
                            SoGioTangCa3 = cellsData[i, 8].Value != null ? Decimal.Parse(cellsData[i, 8].Value.ToString()) : 0,
                            LoaiPhuCap = rplpc.ObjectValue != null ? rplpc.ObjectValue.Id : 0,
                            TenLoaiPhuCap = rplpc.ObjectValue != null ? rplpc.ObjectValue.Ten : "",
                            SoTien = cellsData[i, 10].Value != null ? Decimal.Parse(cellsData[i, 10].Value.ToString()) : 0,
                            DonGiaTre = 0,
                            DonGiaTangCa = 0,
                            DonGiaTangCa2 = 0,
                            DonGiaTangCa3 = 0,
                            TienTangCa = 0,
                            TienTangCa2 = 0,
                            TienTangCa3 = 0,
                            HoTroTienAn = 0,
                            TienAn = 0,
                            DienGiai = ""
                        };

                        // Type 0 repeats the work of SetDefaultDonGia and TinhSoTien on the view
                        // object before it is added, fetching the branch for each line; the SoTien
                        // from column 10 is replaced by the computed amount.
                        if(rplpc.ObjectValue != null && rplpc.ObjectValue.Id == 0)
                        {
                            ServiceObjectRepsonse<ChiNhanh> rpcn = new ClientService().GetChiNhanhById(currentChiNhanhId);
                            ChiNhanh cn = rpcn.ObjectValue;
                            vView.DonGiaTangCa = cn.DonGiaTangCa ?? 0;
                            vView.DonGiaTangCa2 = cn.DonGiaTangCa2 ?? 0;
                            vView.DonGiaTangCa3 = cn.DonGiaTangCa3 ?? 0;
                            vView.DonGiaTre = cn.DonGiaDiTre ?? 0;
                            vView.HoTroTienAn = cn.HoTroTienAn ?? 0;

                            DoiTuong dt = rpdt.ObjectValue;

                            if (dt != null && (dt.LoaiNhanVien_Id ?? 0) != 0)
                            {
                                LookupService ls = new LookupService();
                                LoaiNhanVien lnv = ls.GetLoaiNhanVienById((int)dt.LoaiNhanVien_Id).ObjectValue;
                                if (lnv != null)
                                {
                                    vView.DonGiaTangCa = lnv.DonGiaTangCa ?? 0;
                                    vView.DonGiaTangCa2 = lnv.DonGiaTangCa2 ?? 0;
                                    vView.DonGiaTangCa3 = lnv.DonGiaTangCa3 ?? 0;
                                    vView.DonGiaTre = lnv.DonGiaDiTre ?? 0;
                                    vView.HoTroTienAn = lnv.HoTroTienAn ?? 0;
                                }
                            }

                            // Lateness is rate × minutes, rounded to a whole amount with halves
                            // going to even.
                            vView.TienTre = Math.Round(vView.DonGiaTre * vView.SoPhutTre);

                            // In this import the overtime amounts are rate × hours × HeSoTangCa,
                            // with the Sunday coefficient on Sundays.
                            vView.HeSoTangCa = NgayChungTu.DayOfWeek == DayOfWeek.Sunday ? (cn.HeSoTangCaChuNhat ?? 1) : (cn.HeSoTangCa ?? 1);
                            vView.TienTangCa = Math.Round(vView.DonGiaTangCa * vView.SoGioTangCa * vView.HeSoTangCa);
                            vView.TienTangCa2 = Math.Round(vView.DonGiaTangCa2 * vView.SoGioTangCa2 * vView.HeSoTangCa);
                            vView.TienTangCa3 = Math.Round(vView.DonGiaTangCa3 * vView.SoGioTangCa3 * vView.HeSoTangCa);
                            if((vView.SoGioTangCa + vView.SoGioTangCa2 + vView.SoGioTangCa3) >= 2)
                                vView.TienAn = vView.HoTroTienAn;
                            else
                                vView.TienAn = 0;

                            vView.SoTien = vView.TienTangCa + vView.TienTangCa2 + vView.TienTangCa3 + vView.TienAn - vView.TienTre;
                        }
                        else
                        {
                            // For other types the file's SoTien is kept, and the hours read from
                            // columns 6 to 8 are discarded.
                            vView.DonGiaTangCa = 0;
                            vView.DonGiaTangCa2 = 0;
                            vView.DonGiaTangCa3 = 0;
                            vView.HoTroTienAn = 0;
                            vView.SoGioTangCa = 0;
                            vView.SoGioTangCa2 = 0;
                            vView.SoGioTangCa3 = 0;
                            vView.TienTangCa = 0;
                            vView.TienTangCa2 = 0;
                            vView.TienTangCa3 = 0;
                            vView.TienTre = 0;
                            vView.TienAn = 0;
                        }

                        // Appending to the bound list shows the row immediately; nothing is stored
                        // until save.
                        dataSource.Add(vView);
                    }
                    catch (Exception) { }
                }
                WList.Select(WList.Rows.Count - 1, 4);
                TinhTong();
            }
        }

        /// <summary>
        /// Opens the sample import workbook by handing its web address to the shell, which starts
        /// the default handler.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("http://update.vendor.example/ZALVINOR/SOURCE/NhapLieuMau_TangCa_PhuCap_Thuong.xls");
        }
        #endregion

        /// <summary>
        /// Appends rows from an attendance workbook, each as type 0 with branch rates. Data starts
        /// at index 3; columns read are 0 employee code, 4 date, 6 GioVao, 7 GioRa, 8
        /// CongHanhChinh, 12 SoPhutTre, 13 SoPhutVeSom and 14 to 16 hours. Unlike the template
        /// import, this path does not apply employee-type rates.
        /// </summary>
        private void cmdLoadChamCong_Click(object sender, EventArgs e)
        {
            #region File Excel

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                Workbook excelfile = new Workbook();
                excelfile.Open(openFileDialog1.FileName.ToString());
                Worksheet excelsheet = excelfile.Worksheets[0];
                Cells cellsData = excelsheet.Cells;

                var provider = System.Globalization.CultureInfo.InvariantCulture;
                DoiTuongService DoiTuongService = new DoiTuongService();
                QuanLyLuongService QuanLyLuongService = new QuanLyLuongService();

                // The branch is fetched once for the whole file here, not once per line.
                ServiceObjectRepsonse<ChiNhanh> rpcn = new ClientService().GetChiNhanhById(currentChiNhanhId);
                ChiNhanh cn = rpcn.ObjectValue;

                for (int i = 3; i <= excelsheet.Cells.Rows.Count - 1; i++)
                {
                    try
                    {
                        // The date cell is unboxed as DateTime, so it must hold a real date value;
                        // a text date throws and the line is skipped.
                        DateTime NgayChungTu = (DateTime)cellsData[i, 4].Value;

                        ServiceObjectRepsonse<DoiTuong> rpdt = DoiTuongService.GetNhanVienByCode(cellsData[i, 0].Value.ToString());
                        // The type is always looked up as Id 0, so every line takes the computed
                        // branch when that type exists. If it is missing, LoaiPhuCap is still 0,
                        // but the else branch zeroes all overtime fields.
                        ServiceObjectRepsonse<LoaiPhuCap> rplpc = QuanLyLuongService.GetLoaiPhuCapById(0);

                        ViewPhuCapTangCaAddMulti vView = new ViewPhuCapTangCaAddMulti
                        {
                            NgayChungTu = NgayChungTu,
                            Thu = NgayChungTu.DayOfWeek.ToString(),
                            NhanVien_Id = rpdt.ObjectValue != null ? rpdt.ObjectValue.Id : 0,
                            MaNhanVien = rpdt.ObjectValue != null ? rpdt.ObjectValue.MaDoiTuong : "",
                            TenNhanVien = rpdt.ObjectValue != null ? rpdt.ObjectValue.Ten : "",
                            GioVao = cellsData[i, 6].Value != null ? cellsData[i, 6].Value.ToString() : "",
                            GioRa = cellsData[i, 7].Value != null ? cellsData[i, 7].Value.ToString() : "",
                            CongHanhChinh = cellsData[i, 8].Value != null ? Decimal.Parse(cellsData[i, 8].Value.ToString()) : 0,
                            CongHanhChinhChuNhat = 0,
                            HeSoTangCa = 1,
                            SoPhutTre = cellsData[i, 12].Value != null ? Decimal.Parse(cellsData[i, 12].Value.ToString()) : 0,
                            SoPhutVeSom = cellsData[i, 13].Value != null ? Decimal.Parse(cellsData[i, 13].Value.ToString()) : 0,
                            SoGioTangCa = cellsData[i, 14].Value != null ? Decimal.Parse(cellsData[i, 14].Value.ToString()) : 0,
                            SoGioTangCa2 = cellsData[i, 15].Value != null ? Decimal.Parse(cellsData[i, 15].Value.ToString()) : 0,
                            SoGioTangCa3 = cellsData[i, 16].Value != null ? Decimal.Parse(cellsData[i, 16].Value.ToString()) : 0,
                            LoaiPhuCap = rplpc.ObjectValue != null ? rplpc.ObjectValue.Id : 0,
                            TenLoaiPhuCap = rplpc.ObjectValue != null ? rplpc.ObjectValue.Ten : "",
                            SoTien = 0,
                            DonGiaTre = 0,
                            DonGiaTangCa = 0,
                            DonGiaTangCa2 = 0,
                            DonGiaTangCa3 = 0,
                            TienTangCa = 0,
                            TienTangCa2 = 0,
                            TienTangCa3 = 0,
                            HoTroTienAn = 0,
                            TienAn = 0,
                            DienGiai = ""
                        };

                        // Rounded to two decimals with halves going away from zero: 7.125 becomes
                        // 7.13, where the default rounding would give 7.12.
                        vView.CongHanhChinh = Math.Round(vView.CongHanhChinh, 2, MidpointRounding.AwayFromZero);

                        if (rplpc.ObjectValue != null && rplpc.ObjectValue.Id == 0)
                        {
                            if (vView.NgayChungTu.Value.DayOfWeek == DayOfWeek.Sunday)
                            {
                                vView.CongHanhChinhChuNhat = vView.CongHanhChinh;
                                vView.HeSoTangCa = cn.HeSoTangCaChuNhat ?? 1;
                            }
                            else
                            {
                                vView.CongHanhChinhChuNhat = 0;
                                vView.HeSoTangCa = cn.HeSoTangCa ?? 1;
                            }

                            vView.DonGiaTangCa = cn.DonGiaTangCa ?? 0;
                            vView.DonGiaTangCa2 = cn.DonGiaTangCa2 ?? 0;
                            vView.DonGiaTangCa3 = cn.DonGiaTangCa3 ?? 0;
                            vView.DonGiaTre = cn.DonGiaDiTre ?? 0;
                            vView.HoTroTienAn = cn.HoTroTienAn ?? 0;

                            // Same formulas as TinhSoTien; on a Sunday, the Sunday coefficient set
                            // above multiplies all three hour bands.
                            vView.TienTre = Math.Round(vView.DonGiaTre * vView.SoPhutTre);
                            vView.TienTangCa = Math.Round(vView.DonGiaTangCa * vView.SoGioTangCa * vView.HeSoTangCa);
                            vView.TienTangCa2 = Math.Round(vView.DonGiaTangCa2 * vView.SoGioTangCa2 * vView.HeSoTangCa);
                            vView.TienTangCa3 = Math.Round(vView.DonGiaTangCa3 * vView.SoGioTangCa3 * vView.HeSoTangCa);
                            if((vView.SoGioTangCa + vView.SoGioTangCa2 + vView.SoGioTangCa3) >= 2)
                                vView.TienAn = vView.HoTroTienAn;
                            else    
                                vView.TienAn = 0;

                            vView.SoTien = vView.TienTangCa + vView.TienTangCa2 + vView.TienTangCa3 + vView.TienAn - vView.TienTre;
                        }
                        else
                        {
                            vView.DonGiaTangCa = 0;
                            vView.DonGiaTangCa2 = 0;
                            vView.DonGiaTangCa3 = 0;
                            vView.HoTroTienAn = 0;
                            vView.SoGioTangCa = 0;
                            vView.SoGioTangCa2 = 0;
                            vView.SoGioTangCa3 = 0;
                            vView.TienTangCa = 0;
                            vView.TienTangCa2 = 0;
                            vView.TienTangCa3 = 0;
                            vView.TienTre = 0;
                            vView.TienAn = 0;
                        }

                        dataSource.Add(vView);
                    }
                    catch (Exception) { }
                }
                WList.Select(WList.Rows.Count - 1, 4);
                TinhTong();

                #endregion
            }

        }
        #endregion

        /// <summary>
        /// Disposes the designer container when called with disposing true, then lets the base form
        /// release itself; cmdUnSave_Click and cmdSave_Click close the form through Dispose().
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout: a toolbar with save and discard, the grid filling the middle, and
        /// a bottom panel with the add, delete and two import buttons, the template link and the
        /// read-only total. Every event handler is wired here, and cboLoaiPhuCap is added straight
        /// to the form so the grid can use it as the TenLoaiPhuCap editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_PhuCapTangCa_AddMulti));
            this.toolStripMenu = new System.Windows.Forms.ToolStrip();
            this.cmdSave = new System.Windows.Forms.ToolStripButton();
            this.sepSave = new System.Windows.Forms.ToolStripSeparator();
            this.cmdUnSave = new System.Windows.Forms.ToolStripButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.cmdLoadChamCong = new System.Windows.Forms.Button();
            this.cmdLoadExcel = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtTongLuong = new C1.Win.C1Input.C1NumericEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.cmdAddHangHoa = new System.Windows.Forms.Button();
            this.cmdDelHangHoa = new System.Windows.Forms.Button();
            this.WList = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.cboLoaiPhuCap = new System.Windows.Forms.ComboBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.toolStripMenu.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongLuong)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WList)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStripMenu
            // 
            this.toolStripMenu.BackColor = System.Drawing.Color.Gainsboro;
            this.toolStripMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdSave,
            this.sepSave,
            this.cmdUnSave});
            this.toolStripMenu.Location = new System.Drawing.Point(0, 0);
            this.toolStripMenu.Name = "toolStripMenu";
            this.toolStripMenu.Size = new System.Drawing.Size(911, 25);
            this.toolStripMenu.TabIndex = 1;
            this.toolStripMenu.Text = "toolStrip1";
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
            // sepSave
            // 
            this.sepSave.Name = "sepSave";
            this.sepSave.Size = new System.Drawing.Size(6, 25);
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
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(243)))), ((int)(((byte)(247)))));
            this.panel2.Controls.Add(this.linkLabel1);
            this.panel2.Controls.Add(this.cmdLoadChamCong);
            this.panel2.Controls.Add(this.cmdLoadExcel);
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Controls.Add(this.cmdAddHangHoa);
            this.panel2.Controls.Add(this.cmdDelHangHoa);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 458);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(911, 61);
            this.panel2.TabIndex = 24;
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(361, 36);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(61, 13);
            this.linkLabel1.TabIndex = 11;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Tải file mẫu";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // cmdLoadChamCong
            // 
            this.cmdLoadChamCong.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdLoadChamCong.Image = ((System.Drawing.Image)(resources.GetObject("cmdLoadChamCong.Image")));
            this.cmdLoadChamCong.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdLoadChamCong.Location = new System.Drawing.Point(542, 9);
            this.cmdLoadChamCong.Name = "cmdLoadChamCong";
            this.cmdLoadChamCong.Size = new System.Drawing.Size(163, 24);
            this.cmdLoadChamCong.TabIndex = 10;
            this.cmdLoadChamCong.Text = "&4. Thêm từ file Chấm công";
            this.cmdLoadChamCong.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdLoadChamCong.UseVisualStyleBackColor = true;
            this.cmdLoadChamCong.Click += new System.EventHandler(this.cmdLoadChamCong_Click);
            // 
            // cmdLoadExcel
            // 
            this.cmdLoadExcel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdLoadExcel.Image = ((System.Drawing.Image)(resources.GetObject("cmdLoadExcel.Image")));
            this.cmdLoadExcel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdLoadExcel.Location = new System.Drawing.Point(364, 9);
            this.cmdLoadExcel.Name = "cmdLoadExcel";
            this.cmdLoadExcel.Size = new System.Drawing.Size(154, 24);
            this.cmdLoadExcel.TabIndex = 10;
            this.cmdLoadExcel.Text = "&3. Thêm từ file Excel";
            this.cmdLoadExcel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdLoadExcel.UseVisualStyleBackColor = true;
            this.cmdLoadExcel.Click += new System.EventHandler(this.cmdLoadExcel_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtTongLuong);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(711, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(200, 61);
            this.panel1.TabIndex = 9;
            // 
            // txtTongLuong
            // 
            this.txtTongLuong.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtTongLuong.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTongLuong.CustomFormat = "###,###,##0";
            this.txtTongLuong.FormatType = C1.Win.C1Input.FormatTypeEnum.CustomFormat;
            this.txtTongLuong.Location = new System.Drawing.Point(76, 9);
            this.txtTongLuong.Name = "txtTongLuong";
            this.txtTongLuong.ReadOnly = true;
            this.txtTongLuong.Size = new System.Drawing.Size(118, 18);
            this.txtTongLuong.TabIndex = 11;
            this.txtTongLuong.Tag = null;
            this.txtTongLuong.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTongLuong.VisibleButtons = C1.Win.C1Input.DropDownControlButtonFlags.None;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 11);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(52, 13);
            this.label2.TabIndex = 12;
            this.label2.Text = "Tổng tiền";
            // 
            // cmdAddHangHoa
            // 
            this.cmdAddHangHoa.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdAddHangHoa.Image = ((System.Drawing.Image)(resources.GetObject("cmdAddHangHoa.Image")));
            this.cmdAddHangHoa.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdAddHangHoa.Location = new System.Drawing.Point(4, 6);
            this.cmdAddHangHoa.Name = "cmdAddHangHoa";
            this.cmdAddHangHoa.Size = new System.Drawing.Size(106, 24);
            this.cmdAddHangHoa.TabIndex = 7;
            this.cmdAddHangHoa.Text = "&1. Thêm";
            this.cmdAddHangHoa.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdAddHangHoa.UseVisualStyleBackColor = true;
            this.cmdAddHangHoa.Click += new System.EventHandler(this.cmdAddHangHoa_Click);
            // 
            // cmdDelHangHoa
            // 
            this.cmdDelHangHoa.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdDelHangHoa.Image = ((System.Drawing.Image)(resources.GetObject("cmdDelHangHoa.Image")));
            this.cmdDelHangHoa.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdDelHangHoa.Location = new System.Drawing.Point(116, 6);
            this.cmdDelHangHoa.Name = "cmdDelHangHoa";
            this.cmdDelHangHoa.Size = new System.Drawing.Size(106, 25);
            this.cmdDelHangHoa.TabIndex = 8;
            this.cmdDelHangHoa.Text = "&2. Xóa";
            this.cmdDelHangHoa.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdDelHangHoa.UseVisualStyleBackColor = true;
            this.cmdDelHangHoa.Click += new System.EventHandler(this.cmdDelHangHoa_Click);
            // 
            // WList
            // 
            this.WList.AllowFiltering = true;
            this.WList.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
            this.WList.ColumnInfo = "2,0,0,35,0,95,Columns:";
            this.WList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WList.ExtendLastCol = true;
            this.WList.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Solid;
            this.WList.Location = new System.Drawing.Point(0, 25);
            this.WList.Name = "WList";
            this.WList.Rows.DefaultSize = 19;
            this.WList.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.WList.Size = new System.Drawing.Size(911, 433);
            this.WList.StyleInfo = resources.GetString("WList.StyleInfo");
            this.WList.TabIndex = 25;
            this.WList.BeforeEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.WList_BeforeEdit);
            this.WList.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.WList_AfterEdit);
            this.WList.CellButtonClick += new C1.Win.C1FlexGrid.RowColEventHandler(this.WList_CellButtonClick);
            // 
            // cboLoaiPhuCap
            // 
            this.cboLoaiPhuCap.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLoaiPhuCap.FormattingEnabled = true;
            this.cboLoaiPhuCap.Location = new System.Drawing.Point(414, 135);
            this.cboLoaiPhuCap.Name = "cboLoaiPhuCap";
            this.cboLoaiPhuCap.Size = new System.Drawing.Size(121, 21);
            this.cboLoaiPhuCap.TabIndex = 26;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            this.openFileDialog1.Filter = "Excel Files(.xls)|*.xls| Excel Files(.xlsx)|*.xlsx";
            // 
            // Frm_PhuCapTangCa_AddMulti
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(911, 519);
            this.Controls.Add(this.WList);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.toolStripMenu);
            this.Controls.Add(this.cboLoaiPhuCap);
            this.Name = "Frm_PhuCapTangCa_AddMulti";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CẬP NHẬT PHỤ CẤP, THƯỞNG, TĂNG CA";
            this.Load += new System.EventHandler(this.Frm_PhuCapTangCa_AddMulti_Load);
            this.toolStripMenu.ResumeLayout(false);
            this.toolStripMenu.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTongLuong)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
