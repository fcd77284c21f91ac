/*
 * Declares plain row classes whose auto-properties carry data for grids and reports.
 * DisplayNameAttribute from System.ComponentModel supplies a column caption wherever a property
 * should appear under a label other than its own name. The classes hold no logic apart from
 * constructors that set starting values and three Equals overrides that decide which rows count as
 * the same. Totals such as ConNo, CuoiKy, TongCong or SoM2 are stored fields, never computed here,
 * so the code that fills an instance must keep them consistent with the amounts beside them. The
 * classes share no state and need no order of calls.
 */
using System;
using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    /// <summary>
    /// Grid row for a print job request line. Id names the request and IdDetails together with
    /// LineNo names the line within it, so a request with several lines gives several rows sharing
    /// one Id. Equals tells those rows apart by IdDetails and LineNo.
    /// </summary>
    public class ViewXuLyDeNghi
    {
        /// <summary>
        /// Chon starts false and is not part of Equals, so ticking or clearing it never changes
        /// which list entries a row matches.
        /// </summary>
        public bool Chon { get; set; }

        public Guid Id { get; set; }

        public int LoaiPhieu { get; set; }

        /// <summary>
        /// Binding that reads property descriptors shows the caption from DisplayName instead of
        /// the property name. Properties without the attribute, such as Id, LineNo or
        /// DuongDanThuMuc here, appear under their own names if columns are generated
        /// automatically.
        /// </summary>
        [DisplayName("DLCN")]
        public string MaChiNhanh { get; set; }

        /// <summary>
        /// LineNo is one of the three Equals keys, so changing it while the row sits in a list
        /// changes what Contains, IndexOf or Remove find for it.
        /// </summary>
        public int LineNo { get; set; }

        public Guid IdDetails { get; set; }

        public int ChatLieu_Id { get; set; }

        [DisplayName("Số chứng từ")]
        public string SoChungTu { get; set; }

        [DisplayName("Ngày chứng từ")]
        public DateTime? NgayChungTu { get; set; }

        [DisplayName("Tên khách hàng")]
        public string TenKhachHang { get; set; }

        [DisplayName("Địa chỉ GH/Chi nhánh")]
        public string DiaChiGiaoHang { get; set; }

        [DisplayName("Người xuất phiếu")]
        public string TenNhanVienLap { get; set; }

        [DisplayName("Nội dung in")]
        public string NoiDungIn { get; set; }

        [DisplayName("Gia công")]
        public string GiaCong { get; set; }

        public string MaChatLieu { get; set; }

        [DisplayName("Chất liệu")]
        public string TenChatLieu { get; set; }

        [DisplayName("Kích thước")]
        public decimal KhoIn { get; set; }

        [DisplayName("...")]
        public decimal ChieuDai { get; set; }

        [DisplayName("Số lượng")]
        public decimal SoLuong { get; set; }

        /// <summary>
        /// SoM2 is stored, not derived from KhoIn, ChieuDai and SoLuong, so changing any of those
        /// leaves SoM2 as it was until the filling code sets it again.
        /// </summary>
        [DisplayName("Diện tích")]
        public decimal SoM2 { get; set; }

        [DisplayName("Loại máy in")]
        public string TenLoaiMayIn { get; set; }

        [DisplayName("Người đặt hàng")]
        public string NguoiDatHang { get; set; }

        [DisplayName("Thời gian giao hàng")]
        public string ThoiGianGiaoHang { get; set; }

        [DisplayName("Ghi chú")]
        public string GhiChu { get; set; }

        public string DuongDanThuMuc { get; set; }

        public override bool Equals(object obj)
        {
            // The as cast gives null both for a null argument and for an object of another type,
            // and the next line turns both cases into false instead of throwing. An instance of a
            // derived class passes the cast and is compared by the same three keys.
            var o = obj as ViewXuLyDeNghi;
            if (o == null) return false;
            // Equality is by Id, IdDetails and LineNo, so two rows with the same Id but different
            // detail lines count as different rows, for example in list Contains, IndexOf or Remove.
            // GetHashCode is not overridden, so hash-based collections do not follow this rule.
            return Id == o.Id && IdDetails == o.IdDetails && LineNo == o.LineNo;
        }
    }

    public class ViewBoPhanKhachHang
    {
        public int Id { get; set; }
        public int KhachHang_Id { get; set; }
        public int DiaChi_Id { get; set; }

        [DisplayName("Bộ phận")]
        public string TenBoPhan { get; set; }
    }

    public class ViewLoaiGhiChuThuChi
    {
        public int Id { get; set; }

        [DisplayName("Tên ghi chú")]
        public string Ten { get; set; }
    }

    /// <summary>
    /// Header row whose identity is its Id alone, unlike the line-level ViewXuLyDeNghi above.
    /// </summary>
    public class ViewXuatHoaDon
    {
        public Guid Id { get; set; }

        [DisplayName("DLCN")]
        public string MaChiNhanh { get; set; }

        [DisplayName("Số chứng từ")]
        public string SoChungTu { get; set; }

        [DisplayName("Ngày chứng từ")]
        public DateTime? NgayChungTu { get; set; }

        [DisplayName("Số hóa đơn")]
        public string SoHoaDon { get; set; }

        [DisplayName("Số seri")]
        public string SoSeri { get; set; }

        [DisplayName("Ngày xuất")]
        public DateTime? NgayHoaDon { get; set; }

        [DisplayName("Người mua hàng")]
        public string NguoiMuaHang { get; set; }

        [DisplayName("Tên đơn vị")]
        public string TenDoiTuong { get; set; }

        /// <summary>
        /// TienHang, TienThue and TongCong are three independent stored values; nothing here makes
        /// TongCong follow the other two when they change.
        /// </summary>
        [DisplayName("Tiền hàng")]
        public decimal TienHang { get; set; }

        [DisplayName("Tiền thuế")]
        public decimal TienThue { get; set; }

        [DisplayName("Tổng cộng")]
        public decimal TongCong { get; set; }

        /// <summary>
        /// ThangCongNo and NgayThanhToan are strings, unlike the DateTime? fields above, so they
        /// are shown exactly as given, and any ordering on them is text ordering rather than date
        /// ordering.
        /// </summary>
        [DisplayName("Tháng công nợ")]
        public string ThangCongNo { get; set; }

        [DisplayName("Ngày thanh toán")]
        public string NgayThanhToan { get; set; }

        [DisplayName("Ghi chú")]
        public string GhiChu { get; set; }

        /// <summary>
        /// Two rows with equal Id match even when every other field differs, so a freshly loaded
        /// copy of an invoice row finds the older instance in List.Contains, IndexOf or Remove.
        /// </summary>
        public override bool Equals(object obj)
        {
            var o = obj as ViewXuatHoaDon;
            if (o == null) return false;
            return Id == o.Id;
        }
    }

    /// <summary>
    /// Declares no Equals override, so list lookups on these detail rows compare object references,
    /// and two rows with identical values still count as different.
    /// </summary>
    public class ViewXuatHoaDonChiTiet
    {
        public int RowIndex { get; set; }
        public Guid Id { get; set; }

        /// <summary>
        /// STT is a string rather than a number, so it can hold any text and sorts as text.
        /// </summary>
        [DisplayName("STT")]
        public string STT { get; set; }

        [DisplayName("Tên hàng")]
        public string TenHangHoa { get; set; }

        [DisplayName("ĐVT")]
        public string TenDVT { get; set; }

        [DisplayName("Số lượng")]
        public decimal SoLuong { get; set; }

        [DisplayName("Đơn giá")]
        public decimal DonGia { get; set; }

        [DisplayName("Thành tiền")]
        public decimal ThanhTien { get; set; }

        [DisplayName("Giảm trừ")]
        public bool IsGiamTru { get; set; }
    }

    /// <summary>
    /// Header row of a nested report in which each instance owns its own list of detail lines.
    /// </summary>
    public class ViewBaoCaoTongHopCongNoNhaCungCap
    {
        public ViewBaoCaoTongHopCongNoNhaCungCap()
        {
            // HangHoaList starts as an empty list rather than null, so callers can Add detail
            // lines straight after construction. The public setter can still replace the list or
            // set it to null.
            HangHoaList = new System.Collections.Generic.List<ViewBaoCaoTongHopCongNoNhaCungCapDetails>();
        }

        public Guid Id { get; set; }
        public string MaChiNhanh { get; set; }
        public string MaNCC { get; set; }
        public string TenNCC { get; set; }
        /// <summary>
        /// NgayThang is a non-nullable DateTime, so an instance whose date is never set holds
        /// DateTime.MinValue rather than null.
        /// </summary>
        public DateTime NgayThang { get; set; }
        public string SoChungTu { get; set; }
        public decimal TongThanhTien { get; set; }
        public decimal TongTraHang { get; set; }
        public decimal TongThanhToan { get; set; }
        /// <summary>
        /// ConNo is set by the filling code and is not recomputed when TongThanhTien, TongTraHang
        /// or TongThanhToan change.
        /// </summary>
        public decimal ConNo { get; set; }
        public System.Collections.Generic.List<ViewBaoCaoTongHopCongNoNhaCungCapDetails> HangHoaList { get; set; }
    }

    /// <summary>
    /// Carries no DisplayName attributes, so any binding that generates columns for it shows the
    /// raw property names.
    /// </summary>
    public class ViewBaoCaoTongHopCongNoNhaCungCapDetails
    {
        public string MaHang { get; set; }
        public string TenHang { get; set; }
        public decimal KhoIn { get; set; }
        public decimal ChieuDai { get; set; }
        public string DVT { get; set; }
        public decimal SoLuong { get; set; }
        public decimal SoM2 { get; set; }
        public decimal DonGia { get; set; }
        public decimal ThanhTien { get; set; }

        /// <summary>
        /// The returned quantity and value are kept beside SoLuong and ThanhTien, not subtracted
        /// from them, so both figures stay available on one line.
        /// </summary>
        public decimal SoLuongTraHang { get; set; }
        public decimal TriGiaTraHang { get; set; }
    }

    public class ViewSoDuDauKyCongNo
    {
        /// <summary>
        /// NamThang is plain text; nothing in this class checks its format, and rows compare on it
        /// only as strings.
        /// </summary>
        public string NamThang { get; set; }

        public int DoiTuong_Id { get; set; }

        [DisplayName("Đối tượng")]
        public string TenDoiTuong { get; set; }

        [DisplayName("Công nợ")]
        public decimal SoTien { get; set; }

        [DisplayName("...")]
        public string GhiChu { get; set; }
    }

    /// <summary>
    /// Chon carries a caption here, so this row type shows a labelled selection column, unlike
    /// ViewXuLyDeNghi.
    /// </summary>
    public class ViewNhapKhoChuaThanhToan
    {
        public Guid Id { get; set; }

        [DisplayName("Chọn")]
        public bool Chon { get; set; }

        [DisplayName("Số chứng từ")]
        public string SoChungTu { get; set; }

        [DisplayName("Ngày chứng từ")]
        public DateTime? NgayChungTu { get; set; }

        [DisplayName("Nhân viên nhập")]
        public string TenNhanVien { get; set; }

        [DisplayName("Thành tiền")]
        public decimal ThanhTien { get; set; }

        [DisplayName("Đã trả hàng")]
        public decimal DaTraHang { get; set; }

        [DisplayName("Đã thanh toán")]
        public decimal DaThanhToan { get; set; }

        /// <summary>
        /// ConNo is not recomputed from ThanhTien, DaTraHang and DaThanhToan; after changing any of
        /// them, the caller must update ConNo itself.
        /// </summary>
        [DisplayName("Còn nợ")]
        public decimal ConNo { get; set; }

        [DisplayName("Diễn giải")]
        public string DienGiai { get; set; }
    }

    public class ViewTonKhoChiTiet
    {
        public ViewTonKhoChiTiet()
        {
            // Strings start empty rather than null so that cells and string joins receive text.
            // SoChungTu and DienGiai are not set here and stay null until assigned, and
            // NgayThamChieu stays null.
            LoaiChungTu = "";
            GhiChu = "";
            SoChungTuThamChieu = "";
            // Decimal properties already default to 0, so these assignments only make the starting
            // balances explicit; removing them changes nothing.
            KhoIn = 0;
            ChieuDai = 0;
            SoLuongTonDau = 0;
            SoLuongNhap = 0;
            SoLuongXuat = 0;
            SoLuongTonCuoi = 0;
            TriGiaTonDau = 0;
            TriGiaNhap = 0;
            TriGiaXuat = 0;
            TriGiaTonCuoi = 0;
        }

        /// <summary>
        /// ChungTu_Id has no caption and is not nullable, so every row carries a Guid whether or
        /// not it is shown.
        /// </summary>
        public Guid ChungTu_Id { get; set; }

        [DisplayName("Ngày chứng từ")]
        public DateTime NgayChungTu { get; set; }

        [DisplayName("Số chứng từ")]
        public string SoChungTu { get; set; }

        [DisplayName("Diễn giải")]
        public string DienGiai { get; set; }

        [DisplayName("Khổ in")]
        public decimal KhoIn { get; set; }

        [DisplayName("Chiều dài")]
        public decimal ChieuDai { get; set; }

        [DisplayName("Tồn đầu")]
        public decimal SoLuongTonDau { get; set; }

        [DisplayName("TG tồn đầu")]
        public decimal TriGiaTonDau { get; set; }

        [DisplayName("Nhập")]
        public decimal SoLuongNhap { get; set; }

        [DisplayName("TG nhập")]
        public decimal TriGiaNhap { get; set; }

        [DisplayName("Xuất")]
        public decimal SoLuongXuat { get; set; }

        [DisplayName("TG xuất")]
        public decimal TriGiaXuat { get; set; }

        [DisplayName("Tồn cuối")]
        public decimal SoLuongTonCuoi { get; set; }

        [DisplayName("TG tồn cuối")]
        public decimal TriGiaTonCuoi { get; set; }

        [DisplayName("Số CTTC")]
        public string SoChungTuThamChieu { get; set; }

        [DisplayName("Ngày CTTC")]
        public DateTime? NgayThamChieu { get; set; }

        [DisplayName("Loại")]
        public string LoaiChungTu { get; set; }

        [DisplayName("...")]
        public string GhiChu { get; set; }
    }

    /// <summary>
    /// Selectable line for a return; Chon has no effect inside this class and is read only by code
    /// that consumes the rows.
    /// </summary>
    public class ViewNKCTChonTraLai
    {
        [DisplayName("Chọn")]
        public bool Chon { get; set; }

        public Guid Id { get; set; }

        public Guid NhapKho_Id { get; set; }

        [DisplayName("Phiếu NK")]
        public string SoChungTuNhapKho { get; set; }

        public int KhoHang_Id { get; set; }

        [DisplayName("Kho hàng")]
        public string TenKhoHang { get; set; }

        public int HangHoa_Id { get; set; }

        [DisplayName("Mã hàng")]
        public string MaHangHoa { get; set; }

        [DisplayName("Tên hàng hóa")]
        public string TenHangHoa { get; set; }

        public int DonViTinh_Id { get; set; }

        [DisplayName("ĐVT")]
        public string TenDonViTinh { get; set; }

        /// <summary>
        /// HeSo is decimal here but int in ViewXuatKhoChiTiet, so copying it across needs an
        /// explicit conversion. A cast from decimal to int drops any fractional part, for example
        /// 2.5 becomes 2.
        /// </summary>
        [DisplayName("Hệ số")]
        public decimal HeSo { get; set; }

        [DisplayName("Kích thước")]
        public decimal KhoIn { get; set; }

        [DisplayName("...")]
        public decimal ChieuDai { get; set; }

        [DisplayName("Đgiá/m2")]
        public bool TinhDonGiaTheoM2 { get; set; }

        [DisplayName("Số m2")]
        public decimal SoM2 { get; set; }

        [DisplayName("SL còn")]
        public decimal SoLuong { get; set; }

        [DisplayName("Đơn giá")]
        public decimal DonGia { get; set; }

        [DisplayName("Ghi chú")]
        public string GhiChu { get; set; }
    }

    /// <summary>
    /// NhapKho_Id and NhapKhoChiTiet_Id are nullable, so a line can exist with no link to a
    /// receipt, while Id is always a value.
    /// </summary>
    public class ViewXuatKhoChiTiet
    {
        public Guid Id { get; set; }

        public Guid? NhapKho_Id { get; set; }

        public Guid? NhapKhoChiTiet_Id { get; set; }

        [DisplayName("Phiếu NK")]
        public string SoChungTuNhapKho { get; set; }

        public int KhoHang_Id { get; set; }

        [DisplayName("Kho hàng")]
        public string TenKhoHang { get; set; }

        public int HangHoa_Id { get; set; }

        [DisplayName("Mã hàng")]
        public string MaHangHoa { get; set; }

        [DisplayName("Tên hàng")]
        public string TenHangHoa { get; set; }

        public int DonViTinh_Id { get; set; }

        [DisplayName("ĐVT")]
        public string TenDonViTinh { get; set; }

        [DisplayName("Hệ số")]
        public int HeSo { get; set; }

        public bool TinhDonGiaTheoM2 { get; set; }

        [DisplayName("Khổ")]
        public decimal KhoIn { get; set; }

        [DisplayName("Chiều dài")]
        public decimal ChieuDai { get; set; }

        [DisplayName("Số M2")]
        public decimal SoM2 { get; set; }

        [DisplayName("SL nhập")]
        public decimal SoLuongNhap { get; set; }

        [DisplayName("SL xuất")]
        public decimal SoLuongXuat { get; set; }

        [DisplayName("Đơn giá")]
        public decimal DonGia { get; set; }

        /// <summary>
        /// TienHang, ThanhTien, GiaVon and TienVon are separate stored amounts; none is derived
        /// from SoLuongXuat, DonGia or each other inside this class.
        /// </summary>
        [DisplayName("Tiền hàng")]
        public decimal TienHang { get; set; }

        [DisplayName("Thành tiền")]
        public decimal ThanhTien { get; set; }

        [DisplayName("Giá vốn")]
        public decimal GiaVon { get; set; }

        [DisplayName("Tiền vốn")]
        public decimal TienVon { get; set; }

        [DisplayName("Ghi chú")]
        public string GhiChu { get; set; }
    }

    /// <summary>
    /// Header row with no Equals override, so instances compare by reference, unlike ViewXuatHoaDon
    /// and ViewChungTuQuy.
    /// </summary>
    public class ViewXuatKho
    {
        public Guid Id { get; set; }

        public int KhoHang_Id { get; set; }

        [DisplayName("DLCN")]
        public string MaChiNhanh { get; set; }

        [DisplayName("Số chứng từ")]
        public string SoChungTu { get; set; }

        [DisplayName("Ngày chứng từ")]
        public DateTime? NgayChungTu { get; set; }

        [DisplayName("Kho hàng")]
        public string TenKhoHang { get; set; }

        [DisplayName("Nhà cung cấp")]
        public string TenNCC { get; set; }

        [DisplayName("Nhân viên xuất")]
        public string TenNhanVien { get; set; }

        [DisplayName("Thành tiền")]
        public decimal ThanhTien { get; set; }

        [DisplayName("Tiền vốn")]
        public decimal TienVon { get; set; }

        [DisplayName("Diễn giải")]
        public string DienGiai { get; set; }
    }

    /// <summary>
    /// The boolean flags default to false, so an instance built without setting them reads as not
    /// priced by area, not tracking stock and not active.
    /// </summary>
    public class ViewHangHoa
    {
        public int Id { get; set; }

        [DisplayName("Mã")]
        public string Ma { get; set; }

        [DisplayName("Tên hàng hóa")]
        public string Ten { get; set; }

        public int DonViTinh_Id { get; set; }

        [DisplayName("ĐVT")]
        public string TenDonViTinh { get; set; }

        public int NhomHangHoa_Id { get; set; }

        [DisplayName("Thuộc nhóm")]
        public string TenNhomHangHoa { get; set; }

        [DisplayName("Giá theo m2")]
        public bool TinhDonGiaTheoM2 { get; set; }

        [DisplayName("Theo dõi tồn kho")]
        public bool IsTinhTonKho { get; set; }

        [DisplayName("Tồn định mức")]
        public decimal TonDinhMuc { get; set; }

        [DisplayName("Kích hoạt")]
        public bool HienThi { get; set; }
    }

    /// <summary>
    /// LoaiTaiKhoan is an int here, while ViewTonQuy, ViewQuetTonQuy and ViewTonQuyTongHop use the
    /// LoaiTaiKhoanQuy type, so moving the value between them needs a conversion.
    /// </summary>
    public class ViewSoDuDauKyTonQuy
    {
        public string NamThang { get; set; }

        public int LoaiTaiKhoan { get; set; }

        [DisplayName("Loại tài khoản quỹ")]
        public string TenLoaiTaiKhoan { get; set; }

        public int NganHang_Id { get; set; }

        [DisplayName("Ngân hàng")]
        public string TenNganHang { get; set; }

        [DisplayName("Tồn đầu")]
        public decimal SoTien { get; set; }

        [DisplayName("...")]
        public string GhiChu { get; set; }
    }

    public class ViewTonQuyChiTiet
    {
        public ViewTonQuyChiTiet()
        {
            // Only GhiChu and SoChungTuThamChieu get empty strings; MaChiNhanh, SoChungTu,
            // DienGiai and LoaiThuChi stay null until set.
            GhiChu = "";
            SoChungTuThamChieu = "";
        }

        public int ChiNhanh_Id { get; set; }
        public string MaChiNhanh { get; set; }

        public Guid ChungTu_Id { get; set; }

        [DisplayName("Ngày chứng từ")]
        public DateTime NgayChungTu { get; set; }

        [DisplayName("Số chứng từ")]
        public string SoChungTu { get; set; }

        [DisplayName("Diễn giải")]
        public string DienGiai { get; set; }

        [DisplayName("Đầu kỳ")]
        public decimal DauKy { get; set; }

        [DisplayName("Thu")]
        public decimal Thu { get; set; }

        [DisplayName("Chi")]
        public decimal Chi { get; set; }

        /// <summary>
        /// CuoiKy is stored, not worked out from DauKy, Thu and Chi, so the filling code must set
        /// it after it changes those amounts.
        /// </summary>
        [DisplayName("Cuối kỳ")]
        public decimal CuoiKy { get; set; }

        [DisplayName("Số CTTC")]
        public string SoChungTuThamChieu { get; set; }

        [DisplayName("Ngày CTTC")]
        public DateTime? NgayThamChieu { get; set; }

        [DisplayName("Loại thu chi")]
        public string LoaiThuChi { get; set; }

        [DisplayName("...")]
        public string GhiChu { get; set; }
    }

    /// <summary>
    /// Holds a balance keyed by LoaiTaiKhoan, ChiNhanh_Id and NganHang_Id, with DauKy, Thu and Chi
    /// starting at zero; it has no closing-balance field of its own.
    /// </summary>
    public class ViewTonQuy
    {
        public ViewTonQuy()
        {
            DauKy = 0;
            Thu = 0;
            Chi = 0;
        }

        public LoaiTaiKhoanQuy LoaiTaiKhoan { get; set; }

        public int ChiNhanh_Id { get; set; }

        public int NganHang_Id { get; set; }

        public decimal DauKy { get; set; }

        public decimal Thu { get; set; }

        public decimal Chi { get; set; }
    }

    /// <summary>
    /// Has no parameterless constructor, so every instance must be given its key values when it is
    /// created; an object initializer alone cannot build one.
    /// </summary>
    public class ViewQuetTonQuy
    {
        public ViewQuetTonQuy(LoaiTaiKhoanQuy LoaiTaiKhoan, string NamThang, int NganHang_Id, int ChiNhanh_Id)
        {
            // The parameters share the property names, so this. is what makes each line write the
            // property. Without it, the parameter would be assigned to itself and the property
            // would keep its default.
            this.NamThang = NamThang;
            this.LoaiTaiKhoan = LoaiTaiKhoan;
            this.NganHang_Id = NganHang_Id;
            this.ChiNhanh_Id = ChiNhanh_Id;

            // The three totals begin at zero so that amounts can be added to them straight away;
            // decimal would default to zero anyway.
            DauKy = 0;
            Thu = 0;
            Chi = 0;
        }

        public string NamThang { get; set; }

        public LoaiTaiKhoanQuy LoaiTaiKhoan { get; set; }

        public int NganHang_Id { get; set; }

        public int ChiNhanh_Id { get; set; }

        public decimal DauKy { get; set; }

        public decimal Thu { get; set; }

        public decimal Chi { get; set; }
    }

    public class ViewChungTuQuyChiTiet
    {
        public Guid Id { get; set; }

        public Guid ChungTuQuy_Id { get; set; }

        /// <summary>
        /// LoaiThuChi_Id is a string while the other _Id fields here are int or Guid, so it cannot
        /// be matched against numeric keys without conversion.
        /// </summary>
        public string LoaiThuChi_Id { get; set; }

        [DisplayName("Loại")]
        public string TenLoaiThuChi { get; set; }

        public int DoiTuong_Id { get; set; }

        [DisplayName("Mã ĐT")]
        public string MaDoiTuong { get; set; }

        [DisplayName("Đối tượng")]
        public string TenDoiTuong { get; set; }

        /// <summary>
        /// ThamChieu_Id is nullable, so a line may carry no reference; SoChungTuThamChieu,
        /// NgayThamChieu and ThamChieuConNo are separate copies and are not kept in step with it
        /// here.
        /// </summary>
        public Guid? ThamChieu_Id { get; set; }

        [DisplayName("Chứng từ tham chiếu")]
        public string SoChungTuThamChieu { get; set; }

        [DisplayName("Ngày CTTC")]
        public DateTime? NgayThamChieu { get; set; }

        [DisplayName("CTTC còn nợ")]
        public decimal ThamChieuConNo { get; set; }

        [DisplayName("Số tiền")]
        public decimal SoTien { get; set; }

        public int LoaiGhiChuThuChi_Id { get; set; }

        [DisplayName("Ghi chú")]
        public string TenLoaiGhiChuThuChi { get; set; }

        [DisplayName("Diễn giải chi tiết")]
        public string DienGiai { get; set; }
    }

    public class ViewChungTuQuy
    {
        public Guid Id { get; set; }

        public int LoaiChungTuQuy { get; set; }

        [DisplayName("DLCN")]
        public string MaChiNhanh { get; set; }

        [DisplayName("Số chứng từ")]
        public string SoChungTu { get; set; }

        /// <summary>
        /// NgayChungTu is a non-nullable DateTime here, unlike the DateTime? dates on most other
        /// header rows, so an unset date reads as DateTime.MinValue.
        /// </summary>
        [DisplayName("Ngày chứng từ")]
        public DateTime NgayChungTu { get; set; }

        [DisplayName("Loại thu chi")]
        public string LoaiThuChi { get; set; }

        [DisplayName("Nhân viên lập")]
        public string TenNhanVien { get; set; }

        [DisplayName("Ngân hàng")]
        public string TenNganHang { get; set; }

        [DisplayName("Người đại diện")]
        public string NguoiDaiDien { get; set; }

        [DisplayName("Đối tượng")]
        public string TenDoiTuong { get; set; }

        [DisplayName("Chứng từ tham chiếu")]
        public string SoChungTuThamChieu { get; set; }

        [DisplayName("Số tiền")]
        public decimal SoTien { get; set; }

        [DisplayName("Ghi chú")]
        public string GhiChu { get; set; }

        [DisplayName("Diễn giải")]
        public string DienGiai { get; set; }

        /// <summary>
        /// Identity is Id alone, so a reloaded copy of the same voucher matches the instance
        /// already held in a list, whatever its other fields say.
        /// </summary>
        public override bool Equals(object obj)
        {
            var o = obj as ViewChungTuQuy;
            if (o == null) return false;
            return Id == o.Id;
        }
    }

    public class ViewNhomHangHoa
    {
        public int Id { get; set; }

        [DisplayName("Tên nhóm hàng hóa")]
        public string Ten { get; set; }
    }

    public class ViewNganHang
    {
        public int Id { get; set; }

        [DisplayName("Mã NH")]
        public string MaNganHang { get; set; }

        [DisplayName("Tên ngân hàng")]
        public string TenNganHang { get; set; }

        [DisplayName("Điện thoại")]
        public string DienThoai { get; set; }

        [DisplayName("Fax")]
        public string Fax { get; set; }

        [DisplayName("Email")]
        public string Email { get; set; }

        [DisplayName("Địa chỉ")]
        public string DiaChi { get; set; }
    }

    /// <summary>
    /// Chon and KichHoat are separate flags, so selecting a row for an action does not change
    /// whether it is marked active.
    /// </summary>
    public class ViewLoaiMayIn
    {
        public int Id { get; set; }

        [DisplayName("")]
        public bool Chon { get; set; }

        [DisplayName("Kích hoạt")]
        public bool KichHoat { get; set; }

        [DisplayName("DLCN")]
        public string MaChiNhanh { get; set; }

        [DisplayName("Tên loại máy in")]
        public string Ten { get; set; }
    }

    /// <summary>
    /// Short lookup row pairing an int Id with a selectable flag and a captioned code.
    /// </summary>
    public class ViewChiNhanh
    {
        public int Id { get; set; }

        [DisplayName("")]
        public bool Chon { get; set; }

        [DisplayName("Chi nhánh")]
        public string Ma { get; set; }
    }

    public class ViewLoaiKhachHang
    {
        public int Id { get; set; }

        [DisplayName("Loại khách hàng")]
        public string Ten { get; set; }
    }

    /// <summary>
    /// Summary row in which DauKy, Thu, Chi and CuoiKy are all stored fields; CuoiKy is not
    /// computed from the other three here.
    /// </summary>
    public class ViewTonQuyTongHop
    {
        public LoaiTaiKhoanQuy LoaiTaiKhoan { get; set; }

        [DisplayName("DLCN")]
        public string MaChiNhanh { get; set; }

        [DisplayName("Tài khoản")]
        public string TenLoaiTaiKhoan { get; set; }

        public int NganHang_Id { get; set; }

        [DisplayName("Mã NH")]
        public string MaNganHang { get; set; }

        [DisplayName("Tên ngân hàng")]
        public string TenNganHang { get; set; }

        [DisplayName("Đầu kỳ")]
        public decimal DauKy { get; set; }

        [DisplayName("Thu")]
        public decimal Thu { get; set; }

        [DisplayName("Chi")]
        public decimal Chi { get; set; }

        [DisplayName("Cuối kỳ")]
        public decimal CuoiKy { get; set; }

        [DisplayName(".")]
        public string GhiChu { get; set; }
    }
}
