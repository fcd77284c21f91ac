/*
 * Data class with an int Id. The four bool? flags can each be true, false or null, and the string
 * fields are stored as given.
 */
using System;

namespace WIN_PROJECT.Models.Base
{
    public class NguoiDung
    {
        public int Id { get; set; }
        public string TenDangNhap { get; set; }
        public string MatKhau { get; set; }
        public DateTime? NgayTao { get; set; }
        public DateTime? NgaySua { get; set; }
        public int NhomNguoiDung_Id { get; set; }
        public int DoiTuong_Id { get; set; }
        public int NguoiTao_Id { get; set; }
        public int NguoiSua_Id { get; set; }
        /// <summary>
        /// A single string; nothing here splits or parses it.
        /// </summary>
        public string PhuTrachMayIn { get; set; }

        public bool? XemTongTienPDN { get; set; }
        public bool? XemTongTienPGH { get; set; }
        public bool? InPDNCoDonGia { get; set; }
        public bool? XemDashboard { get; set; }

        public string ChiNhanhDangNhap { get; set; }
    }
}
