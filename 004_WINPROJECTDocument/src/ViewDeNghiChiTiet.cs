/*
 * Declares the view models and request objects that grids, reports and update calls pass around
 * for requests, deliveries, debts, addresses, carriers and user rights. ViewDeNghiChiTiet is one
 * request line with a block of text and flag fields, and ViewDeNghi is the request header. The
 * ViewBaoCao classes are report rows whose totals are filled by the code that builds them.
 * ViewBaoCaoTongHopCongNoKhachHang nests its goods lines in a list, while the other rows are flat.
 * Constructors only set starting values, and the Equals override on ViewDeNghi decides how header
 * rows are matched.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;

namespace WIN_PROJECT.Document
{
    /// <summary>
    /// Like RequestUpdateTinhTrangDonHang but without a data context: it names one request and one
    /// of its lines by Guid, a material by int id and a quantity, and leaves Type for the consumer
    /// to interpret.
    /// </summary>
    public class RequestUpdateDeNghiChiTiet
    {
        public string Type { get; set; }
        public Guid DeNghi_Id { get; set; }
        public Guid DeNghiChiTiet_Id { get; set; }
        public int ChatLieu_Id { get; set; }
        public decimal SoLuongGiaoHang { get; set; }
    }

    /// <summary>
    /// Holds one request line: material, size, quantity and money fields, print and check status,
    /// and a group of LSX_ text and flag fields.
    /// </summary>
    public class ViewDeNghiChiTiet
    {
        public ViewDeNghiChiTiet()
        {
            // The string properties start as empty strings instead of null, so code that reads or
            // concatenates them gets "" for a value never set; SoThuTu and the bool properties get
            // 0 and false, which equal their C# defaults.
            SoThuTu = 0;
            LSX_SoLuong = "";
            LSX_BuHao = "";
            LSX_KhoIn = "";
            LSX_LoaiGiay = "";
            LSX_TuTro = false;
            LSX_TroNhip = false;
            LSX_InAB = false;
            LSX_SoMau = "";
            LSX_CMYK = false;
            LSX_MauFa = false;
            LSX_TheoMau = false;
            LSX_DuMuc = false;
            LSX_XemBai = false;
            LSX_KemGhi = false;
            LSX_KemPhoi = false;
            LSX_MangBong = false;
            LSX_MangMo = false;
            LSX_CanKeo = false;
            LSX_Cat = false;
            LSX_Be = false;
            LSX_Can = false;
            LSX_BeDoMi = false;
            LSX_Dan = false;
            LSX_KH_CoSan = false;
            LSX_KH_CuaKhach = false;
            LSX_KH_Moi = false;
            // Only the LSX_ strings get this treatment; NoiDungIn, GiaCong, TenChatLieu, GhiChu
            // and the other strings outside the block stay null until assigned.
            LSX_GhiChu = "";
        }

        #region DNCT
        /// <summary>
        /// LineNo and Id have no DisplayName, so a grid that lists every property shows them under
        /// their property names unless it hides them; SoThuTu is a separate property, and nothing
        /// here ties its value to LineNo.
        /// </summary>
        public int LineNo { get; set; }
        public Guid Id { get; set; }
        [DisplayName("STT")]
        public int SoThuTu { get; set; }


        [DisplayName("Nội dung in")]
        public string NoiDungIn { get; set; }
        [DisplayName("Gia công")]
        public string GiaCong { get; set; }
        public int ChatLieu_Id { get; set; }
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
        /// TinhDonGiaTheoM2 is a bool flag captioned as unit price per m2; this type stores it
        /// beside SoM2 and DonGia but computes nothing from it.
        /// </summary>
        [DisplayName("Đgiá/m2")]
        public bool TinhDonGiaTheoM2 { get; set; }
        [DisplayName("Số m2")]
        public decimal SoM2 { get; set; }
        [DisplayName("Đơn giá")]
        public decimal DonGia { get; set; }
        /// <summary>
        /// TienHang, TienThue and ThanhTien are stored values, as are SoLuongXuatKho and
        /// SoLuongConLai below; the type derives none of them from the others, from TyLeThue or
        /// from SoLuong, so whoever fills the line must keep them consistent.
        /// </summary>
        [DisplayName("Tiền hàng")]
        public decimal TienHang { get; set; }
        [DisplayName("% thuế")]
        public decimal TyLeThue { get; set; }
        [DisplayName("Tiền thuế")]
        public decimal TienThue { get; set; }
        [DisplayName("Thành tiền")]
        public decimal ThanhTien { get; set; }
        [DisplayName("SL đã xuất")]
        public decimal SoLuongXuatKho { get; set; }
        [DisplayName("SL còn lại")]
        public decimal SoLuongConLai { get; set; }



        public int LoaiMayIn_Id { get; set; }
        [DisplayName("Máy in")]
        public string TenLoaiMayIn { get; set; }
        [DisplayName("In hoàn tất")]
        public bool IsInHoanTat { get; set; }
        public int NhanVienHoanTat_Id { get; set; }
        [DisplayName("NV hoàn tất")]
        public string TenNhanVienHoanTat { get; set; }
        [DisplayName("Thời gian hoàn tất")]
        public DateTime? ThoiGianHoanTat { get; set; }
        [DisplayName("Đã kiểm hàng")]
        public bool IsDaKiemHang { get; set; }
        public int NhanVienKiemHang_Id { get; set; }
        [DisplayName("NV kiểm hàng")]
        public string TenNhanVienKiemHang { get; set; }
        [DisplayName("Thời gian kiểm hàng")]
        public DateTime? ThoiGianKiemHang { get; set; }

        [DisplayName("Ghi chú")]
        public string GhiChu { get; set; }


        //-- Thông tin lệnh sản xuất --------------------
        public string LSX_SoLuong { get; set; }
        public string LSX_BuHao { get; set; }
        /// <summary>
        /// LSX_KhoIn, like LSX_SoLuong and LSX_BuHao, is a string, unlike the decimal KhoIn and
        /// SoLuong above, so it holds whatever text was entered and is never parsed in this type.
        /// </summary>
        public string LSX_KhoIn { get; set; }
        public string LSX_LoaiGiay { get; set; }
        public bool LSX_TuTro { get; set; }
        public bool LSX_TroNhip { get; set; }
        public bool LSX_InAB { get; set; }
        public string LSX_SoMau { get; set; }
        public bool LSX_CMYK { get; set; }
        public bool LSX_MauFa { get; set; }
        public bool LSX_TheoMau { get; set; }
        public bool LSX_DuMuc { get; set; }
        public bool LSX_XemBai { get; set; }
        public bool LSX_KemGhi { get; set; }
        public bool LSX_KemPhoi { get; set; }
        public bool LSX_MangBong { get; set; }
        public bool LSX_MangMo { get; set; }
        public bool LSX_CanKeo { get; set; }
        public bool LSX_BeDoMi { get; set; }
        public bool LSX_Cat { get; set; }
        public bool LSX_Be { get; set; }
        public bool LSX_Can { get; set; }
        public bool LSX_Dan { get; set; }
        /// <summary>
        /// LSX_KH_CoSan, LSX_KH_CuaKhach and LSX_KH_Moi are three independent bools; nothing here
        /// stops more than one from being true at once.
        /// </summary>
        public bool LSX_KH_CoSan { get; set; }
        public bool LSX_KH_CuaKhach { get; set; }
        public bool LSX_KH_Moi { get; set; }
        public string LSX_GhiChu { get; set; }
        // ---------------------------------------------
        
        #endregion
        
    }

    public class ViewDeNghi
    {

        public Guid Id { get; set; }
        [DisplayName("DLCN")]
        public string MaChiNhanh { get; set; }
        public int KhachHang_Id { get; set; }
        [DisplayName("SMS ?")]
        public bool IsSendSMS { get; set; }
        [DisplayName("Số chứng từ")]
        public string SoChungTu { get; set; }
        [DisplayName("Ngày chứng từ")]
        public DateTime? NgayChungTu { get; set; }
        [DisplayName("Loại khách hàng")]
        public string LoaiKhachHang { get; set; }
        [DisplayName("Tên khách hàng")]
        public string TenKhachHang { get; set; }
        [DisplayName("Nhân viên")]
        public string TenNhanVien { get; set; }
        [DisplayName("Tiền hàng")]
        public decimal TienHang { get; set; }
        [DisplayName("Tiền thuế")]
        public decimal TienThue { get; set; }
        [DisplayName("Thành tiền")]
        public decimal ThanhTien { get; set; }
        /// <summary>
        /// DatCoc is an amount and DatCocTMCK a free string beside it; the accepted values of that
        /// string are not defined here.
        /// </summary>
        [DisplayName("Khách đặt cọc")]
        public decimal DatCoc { get; set; }
        [DisplayName("HT đặt cọc")]
        public string DatCocTMCK { get; set; }
        [DisplayName("XHĐ ?")]
        public bool XuatHoaDon { get; set; }
        [DisplayName("Tình trạng")]
        public int TinhTrang { get; set; }
        [DisplayName("Người đặt hàng")]
        public string NguoiDatHang { get; set; }
        [DisplayName("Thời gian giao hàng")]
        public string ThoiGianGiaoHang { get; set; }
        [DisplayName("Diễn giải")]
        public string DienGiai { get; set; }

        /// <summary>
        /// Two ViewDeNghi rows are equal when their Id values match, whatever the other fields
        /// hold, so a refreshed copy of a request matches its older copy in a list search. For
        /// example, two rows with the same Id and TienHang of 100 and 200 compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            ViewDeNghi donHang = obj as ViewDeNghi;
            // A null argument or an object of another type fails the as cast and gives false
            // rather than throwing.
            if (donHang == null) return false;
            else return Id == donHang.Id;
        }
    }

    /// <summary>
    /// ViewChanhXeKhachHang and ViewDiaChiKhachHang share one shape: an int Id, the owning
    /// customer's KhachHangId and one captioned text value; nothing here limits how many rows share
    /// a KhachHangId.
    /// </summary>
    public class ViewChanhXeKhachHang
    {
        public int Id { get; set; }
        public int KhachHangId { get; set; }
        [DisplayName("Chành xe")]
        public string ChanhXe { get; set; }
    }

    /// <summary>
    /// Report row for one goods line, with the returned and paid quantities and amounts next to the
    /// billed ones; ConNo is stored as given, not computed from them.
    /// </summary>
    public class ViewBaoCaoChiTietGiaoHangChuaThanhToan
    {
        [DisplayName("DLCN")]
        public string MaChiNhanh { get; set; }
        public Guid Id { get; set; }
        [DisplayName("Ngày chứng từ")]
        public DateTime NgayThang { get; set; }
        [DisplayName("Số chứng từ")]
        public string SoChungTu { get; set; }
        [DisplayName("Mã khách hàng")]
        public string MaKhachHang { get; set; }
        [DisplayName("Tên khách hàng")]
        public string TenKhachHang { get; set; }
        [DisplayName("Chất liệu")]
        public string TenChatLieu { get; set; }
        [DisplayName("Khổ")]
        public decimal QuyCachKhoIn { get; set; }
        [DisplayName("Chiều dài")]
        public decimal ChieuDai { get; set; }
        [DisplayName("Số lượng")]
        public decimal SoLuong { get; set; }
        [DisplayName("Số lượng đã trả")]
        public decimal SoLuongDaTraLai { get; set; }
        [DisplayName("Đơn giá")]
        public decimal DonGia { get; set; }
        [DisplayName("Tiền hàng")]
        public decimal TienHang { get; set; }
        [DisplayName("Trị giá trả lại")]
        public decimal TienHangDaTraLai { get; set; }
        [DisplayName("Thành tiền")]
        public decimal ThanhTien { get; set; }
        [DisplayName("Đã thanh toán")]
        public decimal DaThanhToan { get; set; }
        [DisplayName("Còn nợ")]
        public decimal ConNo { get; set; }
        [DisplayName("...")]
        public string GhiChu { get; set; }
    }

    /// <summary>
    /// The header-level counterpart of the row above: one row per document, with total, returned,
    /// paid and owed amounts, all stored as given.
    /// </summary>
    public class ViewBaoCaoGiaoHangChuaThanhToan
    {

        [DisplayName("DLCN")]
        public string MaChiNhanh { get; set; }
        public Guid Id { get; set; }

        [DisplayName("Ngày chứng từ")]
        public DateTime NgayThang { get; set; }
        [DisplayName("Số chứng từ")]
        public string SoChungTu { get; set; }
        [DisplayName("Mã khách hàng")]
        public string MaKhachHang { get; set; }
        [DisplayName("Tên khách hàng")]
        public string TenKhachHang { get; set; }
        [DisplayName("Thành tiền")]
        public decimal ThanhTien { get; set; }
        [DisplayName("Đã trả hàng")]
        public decimal DaTraHang { get; set; }
        [DisplayName("Đã thanh toán")]
        public decimal DaThanhToan { get; set; }
        [DisplayName("Còn nợ")]
        public decimal ConNo { get; set; }
        [DisplayName("...")]
        public string GhiChu { get; set; }
    }
    


    /// <summary>
    /// Groups a document's debt totals with its goods lines in HangHoaList, which the constructor
    /// creates empty so lines can be added at once without a null check; assigning the property can
    /// still replace the list or set it to null.
    /// </summary>
    public class ViewBaoCaoTongHopCongNoKhachHang
    {
        public ViewBaoCaoTongHopCongNoKhachHang()
        {
            HangHoaList = new List<ViewBaoCaoTongHopCongNoKhachHangDetails>();
        }
        

        public Guid Id { get; set; }
        public string MaChiNhanh { get; set; }
        public string LoaiKhachHang { get; set; }
        public String MaKhachHang { get; set; }
        public string TenKhanhHang { get; set; }
        
        public DateTime NgayThang { get; set; }
        public string SoChungTu { get; set; }
        public decimal TongThanhTien { get; set; }
        public decimal TongTraHang { get; set; }
        public decimal TongThanhToan { get; set; }
        /// <summary>
        /// ConNo, like the Tong* totals, is stored as given and is not derived here from
        /// TongThanhTien, TongTraHang and TongThanhToan.
        /// </summary>
        public decimal ConNo { get; set; }
        public string TenNguoiDat { get; set; }
        public string MaChuongTrinh { get; set; }
        public List<ViewBaoCaoTongHopCongNoKhachHangDetails> HangHoaList { get; set; }
    }

    /// <summary>
    /// One goods line of the grouped debt report; it has no key and no Equals override, so lines
    /// compare by reference only.
    /// </summary>
    public class ViewBaoCaoTongHopCongNoKhachHangDetails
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
        public decimal SoLuongTraHang { get; set; }
        public decimal TriGiaTraHang { get; set; }
        public string NoiDungIn { get; set; }
        public string GiaCong { get; set; }
        public string GhiChu { get; set; }
    }

    public class ViewDiaChiKhachHang
    {
        public int Id { get; set; }
        public int KhachHangId { get; set; }
        [DisplayName("Địa chỉ")]
        public string DiaChi { get; set; }
    }

    /// <summary>
    /// One row of user rights for a function: each bool grants one action, and ChucNangId links the
    /// row to the function it describes.
    /// </summary>
    public class ViewQuyenSuDung
    {
        public int ChucNangId { get; set; }
        [DisplayName("Chức năng")]
        public string TenChucNang { get; set; }
        [DisplayName("Xem")]
        public bool Xem { get; set; }
        [DisplayName("Thêm")]
        public bool Them { get; set; }
        [DisplayName("Sửa")]
        public bool Sua { get; set; }
        [DisplayName("Xóa")]
        public bool Xoa { get; set; }
        [DisplayName("Xuất Excel")]
        public bool XuatExcel { get; set; }
        [DisplayName(".")]
        public string DienGiai { get; set; }
    }
    /// <summary>
    /// Report row for a return slip, flat like ViewReportPhieuDeNghi, with a non-nullable date and
    /// no captions.
    /// </summary>
    public class ViewReportPhieuTraHang
    {
        public string SoChungTu { get; set; }
        public DateTime NgayChungTu { get; set; }
        public string TenKhachHang { get; set; }
        public string DienThoaiKhachHang { get; set; }
        public string DiaChiKhachHang { get; set; }
        public string DienGiai { get; set; }
        public string TenHangHoa { get; set; }
        public string TenDVT { get; set; }

        public decimal QuyCachKhoIn { get; set; }
        public decimal ChieuDai { get; set; }
        public decimal SoM2 { get; set; }
        public decimal SoLuong { get; set; }
        public decimal DonGia { get; set; }
        public decimal ThanhTien { get; set; }
    }

    public class ViewBaoCaoCongNoChiTiet
    {
        /// <summary>
        /// Only GhiChu gets a starting value of ""; the other string properties of this row stay
        /// null until set.
        /// </summary>
        public ViewBaoCaoCongNoChiTiet()
        {
            GhiChu = "";

        }
        [DisplayName("DLCN")]
        public string MaChiNhanh { get; set; }
        public int ChiNhanh_Id { get; set; }
        public Guid ChungTu_Id { get; set; }

        [DisplayName("Ngày chứng từ")]
        public DateTime NgayChungTu { get; set; }
        [DisplayName("Số chứng từ")]
        public string SoChungTu { get; set; }
        [DisplayName("Diễn giải")]
        public string DienGiai { get; set; }

        [DisplayName("Tồn đầu kỳ")]
        public decimal TonDauKy { get; set; }
        [DisplayName("Mua hàng")]
        public decimal MuaHang { get; set; }
        [DisplayName("Trả hàng")]
        public decimal TraHang { get; set; }
        [DisplayName("Thanh toán")]
        public decimal ThanhToan { get; set; }
        [DisplayName("Hoa hồng")]
        public decimal HoaHong { get; set; }
        [DisplayName("Hoa hồng đã nhận")]
        public decimal HoaHongDaChi { get; set; }
        [DisplayName("Tồn cuối kỳ")]
        public decimal TonCuoiKy { get; set; }

        [DisplayName("LCT")]
        public string LoaiChungTu { get; set; }
        [DisplayName("PGH Còn Nợ")]
        public decimal PGH_ConNo { get; set; }
        [DisplayName("TT Không tham chiếu")]
        public decimal PT_KhongThamChieu { get; set; }
        [DisplayName("PNK Còn Nợ")]
        public decimal PNK_ConNo { get; set; }
        /// <summary>
        /// PT_KhongThamChieu and PC_KhongThamChieu share the caption "TT Không tham chiếu", so a
        /// grid shows two columns with the same header, and only the property names tell them
        /// apart.
        /// </summary>
        [DisplayName("TT Không tham chiếu")]
        public decimal PC_KhongThamChieu { get; set; }
        [DisplayName("...")]
        public string GhiChu { get; set; }
    }

    public class ViewBaoCaoCongNoNhanVienChiTiet
    {
        /// <summary>
        /// Sets GhiChu to "" as ViewBaoCaoCongNoChiTiet does; the rest of the row mirrors that
        /// class, with salary, advance and paid columns in place of purchase, return and payment
        /// ones.
        /// </summary>
        public ViewBaoCaoCongNoNhanVienChiTiet()
        {
            GhiChu = "";

        }
        public int ChiNhanh_Id { get; set; }
        [DisplayName("DLCN")]
        public string MaChiNhanh { get; set; }
        public Guid ChungTu_Id { get; set; }

        [DisplayName("Ngày chứng từ")]
        public DateTime NgayChungTu { get; set; }
        [DisplayName("Số chứng từ")]
        public string SoChungTu { get; set; }
        [DisplayName("Diễn giải")]
        public string DienGiai { get; set; }

        [DisplayName("Tồn đầu kỳ")]
        public decimal TonDauKy { get; set; }
        [DisplayName("Lương phát sinh")]
        public decimal LuongPhaiTra { get; set; }
        [DisplayName("Tạm ứng")]
        public decimal TamUng { get; set; }
        [DisplayName("Lương đã chi")]
        public decimal LuongDaChi { get; set; }
        [DisplayName("Tồn cuối kỳ")]
        public decimal TonCuoiKy { get; set; }
        
        [DisplayName("...")]
        public string GhiChu { get; set; }
    }
}
