/*
 * Data class whose NgayTao and NgaySua are non-nullable and read DateTime.MinValue when unset,
 * unlike the nullable dates in KhoHang.
 */
using System;

namespace WIN_PROJECT.Models.Base
{
    public class LoaiGhiChuCongViec
    {
        public int Id { get; set; }
        public string Ten { get; set; }
        public int NguoiTao_Id { get; set; }
        public DateTime NgayTao { get; set; }
        public int NguoiSua_Id { get; set; }
        public DateTime NgaySua { get; set; }
    }
}
