using System;

namespace WIN_PROJECT.Models.Base
{
    /// <summary>
    /// Customer type. The dates are nullable, but the creator and editor ids are not.
    /// </summary>
    public class LoaiKhachHang
    {
        public int Id { get; set; }
        public string Ten { get; set; }
        public DateTime? NgayTao { get; set; }
        public DateTime? NgaySua { get; set; }
        /// <summary>
        /// These ids default to 0 when not assigned.
        /// </summary>
        public int NguoiTao_Id { get; set; }
        public int NguoiSua_Id { get; set; }

        /// <summary>
        /// Ids of the three customer types that the debt report lets the user pick.
        /// </summary>
        public const int KhachLe = 1;
        public const int KhachCongNo = 2;
        public const int KhachNoXau = 3;
    }
}
