/*
 * Auto-property data class keyed by a Guid. Every member except Id is nullable, including
 * KhachThanhToan_Id and XuatKho_Id, so each can be left unset.
 */
using System;

namespace WIN_PROJECT.Models.Base
{
    public class KhachThanhToanChiTiet
    {
        public Guid Id { get; set; }
        public DateTime? NgayThang { get; set; }
        public Guid? KhachThanhToan_Id { get; set; }
        public Guid? XuatKho_Id { get; set; }
        public decimal? ThanhToan { get; set; }
        public int? ChiNhanh_Id { get; set; }
    }
}
