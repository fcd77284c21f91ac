/*
 * Data class with both an int Id and a separate int MaSo, and nothing here keeps the two related.
 * The user and date fields are nullable.
 */
using System;

namespace WIN_PROJECT.Models.Base
{
    public class NganhHangHoa
    {
        public int Id { get; set; }
        public string Ten { get; set; }
        public int MaSo { get; set; }
        public bool HienThi { get; set; }
        public DateTime? NgayTao { get; set; }
        public DateTime? NgaySua { get; set; }
        public int? NguoiTao_Id { get; set; }
        public int? NguoiSua_Id { get; set; }
    }
}
