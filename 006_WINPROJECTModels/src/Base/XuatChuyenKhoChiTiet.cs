/*
 * Data class keyed by an int, unlike the Guid Id of XuatChuyenKho, with every other value member
 * nullable. It repeats KhoXuat_Id and KhoNhap_Id with no check against XuatChuyenKho.
 */
using System;

namespace WIN_PROJECT.Models.Base
{
    public class XuatChuyenKhoChiTiet
    {
        public int Id { get; set; }
        public DateTime? NgayThang { get; set; }
        public Guid? XuatChuyenKho_Id { get; set; }
        public int? KhoXuat_Id { get; set; }
        public int? KhoNhap_Id { get; set; }
        public int? HangHoa_Id { get; set; }
        public int? DonViTinh_Id { get; set; }
        public int? HeSo { get; set; }
        public decimal? SoLuong { get; set; }
        public int? ChiNhanh_Id { get; set; }
    }
}
