/*
 * Data class with an int Id and a string NamThang. SoTien and ChiNhanh_Id are nullable, written
 * out in Nullable<T> form.
 */
using System;

namespace WIN_PROJECT.Models.Base
{
    public class SoDuDauKyCongNo
    {
        public int Id { get; set; }
        public string NamThang { get; set; }
        public int DoiTuong_Id { get; set; }
        public Nullable<decimal> SoTien { get; set; }
        public Nullable<int> ChiNhanh_Id { get; set; }
    }
}
