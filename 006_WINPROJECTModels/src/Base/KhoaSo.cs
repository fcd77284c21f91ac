/*
 * Data class with no Id property. NamThang is a free-form string and every other member is
 * non-nullable.
 */
using System;

namespace WIN_PROJECT.Models.Base
{
    public class KhoaSo
    {
        public string NamThang { get; set; }
        public int ChiNhanh_Id { get; set; }
        public bool IsKhoaSo { get; set; }
        public DateTime NgayCapNhat { get; set; }
        public int NguoiCapNhat { get; set; }
    }
}
