/*
 * Holds a Guid Id and a KhachHang_Id that, unlike in DeNghi and GiaoHang, is not nullable.
 */
using System;

namespace WIN_PROJECT.Models.Base
{
    public class HoaDonBanLe
    {
        public Guid Id { get; set; }
        public int KhachHang_Id { get; set; }
    }
}
