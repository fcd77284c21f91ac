/*
 * Has the same members as LoaiGhiChuCongViec plus the bool IsGiamDoanhThu. Its two dates are
 * non-nullable and default to DateTime.MinValue.
 */
using System;

namespace WIN_PROJECT.Models.Base
{
    public class LoaiGhiChuThuChi
    {
        public int Id { get; set; }
        public string Ten { get; set; }
        public int NguoiTao_Id { get; set; }
        public DateTime NgayTao { get; set; }
        public int NguoiSua_Id { get; set; }
        public DateTime NgaySua { get; set; }
        public bool IsGiamDoanhThu { get; set; }
    }
}
