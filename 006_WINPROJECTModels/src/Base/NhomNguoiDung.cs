/*
 * Data class with an int Id, matched in type by NguoiDung.NhomNguoiDung_Id, plus the strings Ma
 * and Ten. Its user fields are non-nullable.
 */
using System;

namespace WIN_PROJECT.Models.Base
{
    public class NhomNguoiDung
    {
        public int Id { get; set; }
        public string Ma { get; set; }
        public string Ten { get; set; }
        public DateTime? NgayTao { get; set; }
        public DateTime? NgaySua { get; set; }
        public int NguoiTao_Id { get; set; }
        public int NguoiSua_Id { get; set; }
    }
}
