/*
 * Plain data holder with an int Id, Ten, a HienThi flag and audit fields; the two user ids read 0
 * until set.
 */
using System;

namespace WIN_PROJECT.Models.Base
{
    public class DonViTinh
    {
        public int Id { get; set; }
        public string Ten { get; set; }
        public bool HienThi { get; set; }
        public DateTime? NgayTao { get; set; }
        public DateTime? NgaySua { get; set; }
        public int NguoiTao_Id { get; set; }
        public int NguoiSua_Id { get; set; }
    }
}
