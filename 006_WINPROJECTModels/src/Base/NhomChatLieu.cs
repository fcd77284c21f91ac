/*
 * Data class with an int Id, a string Ten and a bool HienThi. Its date and user fields are
 * nullable.
 */
using System;

namespace WIN_PROJECT.Models.Base
{
    public class NhomChatLieu
    {
        public int Id { get; set; }
        public string Ten { get; set; }
        public bool HienThi { get; set; }
        public DateTime? NgayTao { get; set; }
        public DateTime? NgaySua { get; set; }
        public int? NguoiTao_Id { get; set; }
        public int? NguoiSua_Id { get; set; }
    }
}
