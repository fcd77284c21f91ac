/*
 * Has the same members and types as SoDuDauKyCongNo; nothing here links the two classes.
 */
using System;

namespace WIN_PROJECT.Models.Base
{
    public class SoDuDauKyLuongNhanVien
    {
        public int Id { get; set; }
        public string NamThang { get; set; }
        public int DoiTuong_Id { get; set; }
        public Nullable<decimal> SoTien { get; set; }
        public Nullable<int> ChiNhanh_Id { get; set; }
    }
}
