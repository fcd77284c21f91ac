/*
 * Plain data record with a Guid key and settable properties but no logic. Every value-type
 * property except Id is nullable, so an unset number or date stays null rather than reading as
 * zero.
 */
using System;

namespace WIN_PROJECT.Models.Base {
    public class XuatHoaDon {
        public Guid Id { get; set; }

        public string SoChungTu { get; set; }
        public DateTime? NgayChungTu { get; set; }
        public int? KhoaDoiTuong { get; set; }
        public int? ThueSuat { get; set; }


        public string SoHoaDon { get; set; }
        public DateTime? NgayHoaDon { get; set; }
        public string SoSeri { get; set; }

        public decimal? TienHang { get; set; }
        public decimal? TienThue { get; set; }
        /// <summary>
        /// No property is derived from another: TongCong is stored as set, not computed from
        /// TienHang and TienThue.
        /// </summary>
        public decimal? TongCong { get; set; }

        public string DienGiai { get; set; }
        public string NguoiMuaHang { get; set; }
        public string TenDoiTuong { get; set; }
        public string MaSoThue { get; set; }
        public string DiaChi { get; set; }
        public string DienThoai { get; set; }

        public string PTTT { get; set; }
        public string SoTaiKhoan { get; set; }

        public string ThangCongNo { get; set; }
        /// <summary>
        /// NgayThanhToan is a string, unlike the DateTime? dates above, so no date parsing or
        /// checking happens here.
        /// </summary>
        public string NgayThanhToan { get; set; }
        public string GhiChu { get; set; }
        public int? ChiNhanh_Id { get; set; }
    }
}
