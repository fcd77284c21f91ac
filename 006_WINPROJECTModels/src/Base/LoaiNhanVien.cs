/*
 * Data class with an int Id and seven nullable decimal fields. Nothing here computes with them or
 * fills a default, so each may be null.
 */
using System;

namespace WIN_PROJECT.Models.Base
{
    public class LoaiNhanVien
    {
        public int Id { get; set; }
        public string Ten { get; set; }
        public DateTime? NgayTao { get; set; }
        public DateTime? NgaySua { get; set; }
        public int? NguoiTao_Id { get; set; }
        public int? NguoiSua_Id { get; set; }
        /// <summary>
        /// PhuCapTangLuong has DonGiaTangCa, DonGiaTangCa2, DonGiaTangCa3 and HoTroTienAn fields of
        /// the same name and type; no code here copies between them.
        /// </summary>
        public decimal? DonGiaTangCa { get; set; }
        public decimal? HoTroTienAn { get; set; }
        public decimal? DonGiaTangCaChuNhat { get; set; }
        public decimal? DonGiaDiTre { get; set; }
        public decimal? DonGiaTangCa2 { get; set; }
        public decimal? DonGiaTangCa3 { get; set; }
        public decimal? TienChuyenCan { get; set; }
    }
}
