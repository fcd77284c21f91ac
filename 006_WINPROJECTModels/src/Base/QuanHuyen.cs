/*
 * Data class with an int Id. TinhThanh_Id is non-nullable, typed to match TinhThanh.Id, and reads
 * 0 when unset.
 */
using System;

namespace WIN_PROJECT.Models.Base
{
    public class QuanHuyen
    {
        public int Id { get; set; }
        public string Ten { get; set; }
        public DateTime? NgayTao { get; set; }
        public DateTime? NgaySua { get; set; }
        public int TinhThanh_Id { get; set; }
        public int NguoiTao_Id { get; set; }
        public int NguoiSua_Id { get; set; }
    }
}
