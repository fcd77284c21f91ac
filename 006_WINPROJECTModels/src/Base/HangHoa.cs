/*
 * Plain data holder with an int Id, code, name, type and audit fields.
 */
using System;

namespace WIN_PROJECT.Models.Base
{
    public class HangHoa
    {
        public int Id { get; set; }
        public string Ma { get; set; }
        public string Ten { get; set; }
        public int Loai { get; set; }
        public int? NhomHangHoa_Id { get; set; }
        public int? DonViTinh_Id { get; set; }
        /// <summary>
        /// Nullable bools, so null is a third state apart from false; TonDinhMuc is also null until
        /// set.
        /// </summary>
        public bool? TinhDonGiaTheoM2 { get; set; }
        public bool? IsTinhTonKho { get; set; }
        public decimal? TonDinhMuc { get; set; }
        public bool HienThi { get; set; }
        public DateTime? NgayTao { get; set; }
        public DateTime? NgaySua { get; set; }
        public int NguoiTao_Id { get; set; }
        public int NguoiSua_Id { get; set; }
    }
}
