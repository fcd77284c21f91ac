/*
 * Fetches every party of the chosen type once into listAll, mapping each service row to its view
 * type, then filters that list in memory as the search text changes. GetListDoiTuong sets listAll,
 * colMa, colTen and the title; LocDanhSach builds dataSource from them and binds it; cmdChon_Click
 * maps the grid row back into dataSource. isLoaded is cleared during a fetch, so the combo and
 * search handlers wait for it to end. Callers set pLoaiDoiTuong and IsAllowSelectChiNhanh before
 * showing the form, and read pReturnValue after OK.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WIN_PROJECT.Common.List;
using WIN_PROJECT.Document;
using WIN_PROJECT.Models.Enum;
using WIN_PROJECT.Services;
using WIN_PROJECT.Untils;

namespace WIN_PROJECT.DoiTuongs
{
    /// <summary>
    /// Picks one party of type pLoaiDoiTuong. On OK, pReturnValue holds the chosen row as
    /// ViewKhachHang, ViewNhaCungCap, ViewNhanVien or ViewNganHang. Staff are listed by the branch
    /// combo, which only IsAllowSelectChiNhanh lets the user change.
    /// </summary>
    public partial class Frm_ChonDoiTuong : BaseForm
    {
        private readonly DoiTuongService _DoiTuongService;
        public LoaiDoiTuong pLoaiDoiTuong = LoaiDoiTuong.KhachHang;
        public bool IsAllowSelectChiNhanh = false;
        /// <summary>
        /// Null until a row is picked, then the same object that sits in dataSource.
        /// </summary>
        public object pReturnValue = null;

        /// <summary>
        /// Every party of the type, unfiltered, typed as IList so that one field can hold a list of
        /// any of the four view types.
        /// </summary>
        private IList listAll;
        /// <summary>
        /// A grid sort reorders this list itself, so grid row r always matches item r minus
        /// Rows.Fixed.
        /// </summary>
        private IList dataSource;
        /// <summary>
        /// Property names of the code and name for the current type; the search and the column
        /// widths both use them.
        /// </summary>
        private string colMa, colTen;

        public Frm_ChonDoiTuong()
        {
            InitializeComponent();
            _DoiTuongService = new DoiTuongService();
        }

        private void Frm_ChonDoiTuong_Load(object sender, EventArgs e)
        {
            BuildComboChiNhanhWithAll(cboChiNhanh);
            cboChiNhanh.Enabled = IsAllowSelectChiNhanh;
            // Only staff are read by branch, so the combo and its label show only for NhanVien.
            lblChiNhanh.Visible = cboChiNhanh.Visible = pLoaiDoiTuong == LoaiDoiTuong.NhanVien;
            GetListDoiTuong();
        }

        private void cboChiNhanh_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skipped while GetListDoiTuong runs, because it clears isLoaded for that time.
            if (!isLoaded) return;
            GetListDoiTuong();
        }

        private void txtTimKiem_TextChanged(object sender, EventArgs e)
        {
            if (!isLoaded) return;
            LocDanhSach();
        }

        private void WList_DoubleClick(object sender, EventArgs e)
        {
            cmdChon_Click(sender, e);
        }

        /// <summary>
        /// Grid rows are one ahead of dataSource indexes because of the header row.
        /// </summary>
        private void cmdChon_Click(object sender, EventArgs e)
        {
            // A Row below Rows.Fixed means the header or no row; e.g. with Fixed 1, grid row 3
            // picks dataSource[2].
            if (dataSource == null || WList.Row < WList.Rows.Fixed) return;
            pReturnValue = dataSource[WList.Row - WList.Rows.Fixed];
            // Setting DialogResult closes the modal form, and ShowDialog returns OK.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Enter picks the current row, even while the grid has the focus.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Enter)
            {
                cmdChon_Click(this, EventArgs.Empty);
                // Returning true marks Enter as handled; every other key goes to the base, so
                // Escape still reaches the cancel button.
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #region Functions

        private void GetListDoiTuong()
        {
            // The finally block sets this back even after an early return on a failed result or
            // after an exception.
            isLoaded = false;
            try
            {
                switch (pLoaiDoiTuong)
                {
                    case LoaiDoiTuong.KhachHang:
                        // Customers without a type count as type 0, so 0 is asked for as well.
                        var loaiKH = _DoiTuongService.GetListLoaiKhachHang().ObjectValue ?? new List<ViewLoaiKhachHang>();
                        // When the type list comes back null, an empty list stands in, so only
                        // type 0 is asked for.
                        var kh = _DoiTuongService.GetListKhachHang(loaiKH.Select(x => x.Id).Concat(new[] { 0 }).ToList());
                        if (!CheckResultIsSuccess(kh)) { ShowWarning(kh.Description); return; }
                        // LoaiKhachHang gets the name of the matching type, or null when none
                        // matches, and a null type becomes IdLoaiKhachHang 0.
                        listAll = kh.ObjectValue.Select(p => new ViewKhachHang
                        {
                            Id = p.Id,
                            IdLoaiKhachHang = p.LoaiKhachHang ?? 0,
                            LoaiKhachHang = loaiKH.Where(x => x.Id == p.LoaiKhachHang).Select(x => x.Ten).FirstOrDefault(),
                            MaKhachHang = p.MaDoiTuong,
                            TenKhachHang = p.Ten,
                            DienThoai = p.DienThoai,
                            DienThoai2 = p.DienThoai2,
                            Email = p.Email,
                            DiaChi = p.DiaChi
                        }).ToList();
                        colMa = "MaKhachHang"; colTen = "TenKhachHang";
                        Text = "CHỌN KHÁCH HÀNG";
                        break;
                    case LoaiDoiTuong.NhaCungCap:
                        var ncc = _DoiTuongService.GetListNhaCungCap();
                        if (!CheckResultIsSuccess(ncc)) { ShowWarning(ncc.Description); return; }
                        listAll = ncc.ObjectValue.Select(p => new ViewNhaCungCap
                        {
                            Id = p.Id,
                            MaNhaCungCap = p.MaDoiTuong,
                            TenNhaCungCap = p.Ten,
                            DienThoai = p.DienThoai,
                            Fax = p.Fax,
                            CMND = p.CMND,
                            DiaChi = p.DiaChi,
                            Email = p.Email
                        }).ToList();
                        colMa = "MaNhaCungCap"; colTen = "TenNhaCungCap";
                        Text = "CHỌN NHÀ CUNG CẤP";
                        break;
                    case LoaiDoiTuong.NhanVien:
                        // Staff are read for the branch in the combo, so each branch change
                        // fetches again.
                        var nv = _DoiTuongService.GetListNhanVien(GetValueComboChiNhanh(cboChiNhanh));
                        if (!CheckResultIsSuccess(nv)) { ShowWarning(nv.Description); return; }
                        listAll = nv.ObjectValue.Select(p => new ViewNhanVien
                        {
                            Id = p.Id,
                            MaNhanVien = p.MaDoiTuong,
                            TenNhanVien = p.Ten,
                            NgaySinh = p.NgaySinh,
                            DienThoai = p.DienThoai,
                            CMND = p.CMND,
                            Email = p.Email,
                            DiaChi = p.DiaChi,
                            ChucDanh = p.ChucDanh,
                            SoTaiKhoan = p.SoTaiKhoan,
                            IsNVKD = p.IsNVKD ?? false
                        }).ToList();
                        colMa = "MaNhanVien"; colTen = "TenNhanVien";
                        Text = "CHỌN NHÂN VIÊN";
                        break;
                    case LoaiDoiTuong.NganHang:
                        var nh = _DoiTuongService.GetListNganHang();
                        if (!CheckResultIsSuccess(nh)) { ShowWarning(nh.Description); return; }
                        listAll = nh.ObjectValue.Select(p => new ViewNganHang
                        {
                            Id = p.Id,
                            MaNganHang = p.MaDoiTuong,
                            TenNganHang = p.Ten,
                            DienThoai = p.DienThoai,
                            Fax = p.Fax,
                            Email = p.Email,
                            DiaChi = p.DiaChi
                        }).ToList();
                        colMa = "MaNganHang"; colTen = "TenNganHang";
                        Text = "CHỌN NGÂN HÀNG";
                        break;
                }
                // The current search text is applied again to the new list.
                LocDanhSach();
            }
            catch (Exception ex)
            {
                ShowWarning(ex.Message);
            }
            finally
            {
                isLoaded = true;
            }
        }

        /// <summary>
        /// Binds the rows whose code or name holds the search text, ignoring case.
        /// </summary>
        private void LocDanhSach()
        {
            // Nothing is bound before the first successful fetch.
            if (listAll == null) return;
            // Both sides are upper-cased for a case-blind substring match, e.g. "kh0" finds code
            // "KH01".
            string timKiem = txtTimKiem.Text.Trim().ToUpper();
            // The new list takes the element type of listAll, e.g. ViewNhanVien, so the grid
            // builds its columns from that type and can sort them.
            dataSource = (IList)Activator.CreateInstance(typeof(SortableBindingList<>).MakeGenericType(listAll.GetType().GetGenericArguments()[0]));
            foreach (var item in listAll)
            {
                // Convert.ToString turns a null code or name into an empty string, so a null value
                // never matches a non-empty search.
                if (timKiem == ""
                    || Convert.ToString(GetValueOfProperty(item, colMa)).ToUpper().Contains(timKiem)
                    || Convert.ToString(GetValueOfProperty(item, colTen)).ToUpper().Contains(timKiem))
                    dataSource.Add(item);
            }
            WList.DataSource = dataSource;
            // Runs after every bind, so each new list gets the same column layout.
            FormatGrid();
        }

        private void FormatGrid()
        {
            WList.Cols["Id"].Visible = false;
            WList.Cols[colMa].Width = 100;
            WList.Cols[colTen].Width = 250;
            // IdLoaiKhachHang exists only on ViewKhachHang and NgaySinh only on ViewNhanVien,
            // hence the type checks.
            if (pLoaiDoiTuong == LoaiDoiTuong.KhachHang)
                WList.Cols["IdLoaiKhachHang"].Visible = false;
            if (pLoaiDoiTuong == LoaiDoiTuong.NhanVien)
                WList.Cols["NgaySinh"].Format = "dd/MM/yyyy";
        }

        #endregion
    }
}
