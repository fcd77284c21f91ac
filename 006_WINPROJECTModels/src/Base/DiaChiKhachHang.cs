/*
 * Holds an int Id, an optional KhachHangId and the DiaChi text.
 */
using System;

namespace WIN_PROJECT.Models.Base
{
    public class DiaChiKhachHang
    {
        public int Id { get; set; }
        public int? KhachHangId { get; set; }
        public string DiaChi { get; set; }
    }
}
