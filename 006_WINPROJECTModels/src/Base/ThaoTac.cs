/*
 * Data class with an int Id, matched by ThaoTacChucNang.ThaoTac_Id, plus a string Ten and nullable
 * dates.
 */
using System;

namespace WIN_PROJECT.Models.Base
{
    public class ThaoTac
    {
        public int Id { get; set; }
        public string Ten { get; set; }
        public DateTime? NgayTao { get; set; }
        public DateTime? NgaySua { get; set; }
        public int NguoiTao_Id { get; set; }
        public int NguoiSua_Id { get; set; }
    }
}
