/*
 * Has the same members and types as NhomChatLieu: an int Id, Ten, HienThi, and nullable date and
 * user fields.
 */
using System;

namespace WIN_PROJECT.Models.Base
{
    public class NhomHangHoa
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
