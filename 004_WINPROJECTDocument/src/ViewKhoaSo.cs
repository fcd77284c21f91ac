/*
 * Holds one row per branch and period with the IsKhoaSo flag. NamThang is plain text, so ordering
 * or parsing it as a date is left to the caller, and NgayCapNhat stays null until set.
 */
using System;
using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    public class ViewKhoaSo
    {
        public int ChiNhanh_Id { get; set; }

        [DisplayName("DLCN")]
        public string MaChiNhanh { get; set; }

        [DisplayName("Năm tháng")]
        public string NamThang { get; set; }

        [DisplayName("Khóa sổ")]
        public bool IsKhoaSo { get; set; }

        [DisplayName("Người cập nhật")]
        public string NguoiCapNhat { get; set; }

        [DisplayName("Ngày cập nhật")]
        public Nullable<System.DateTime> NgayCapNhat { get; set; }
    }  
}
