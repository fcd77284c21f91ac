/*
 * Plain data record for one line item, with no logic. XuatHoaDon_Id has the same Guid type as
 * XuatHoaDon.Id, and RowIndex is a non-nullable int that defaults to 0.
 */
using System;
namespace WIN_PROJECT.Models.Base {
    public class XuatHoaDonChiTiet {
        public Guid Id { get; set; }
        public Guid XuatHoaDon_Id { get; set; }
        public int RowIndex { get; set; }

        public string STT { get; set; }
        public string TenHangHoa { get; set; }
        public string TenDVT { get; set; }

        public decimal? SoLuong { get; set; }
        public decimal? DonGia { get; set; }
        public decimal? ThanhTien { get; set; }

        public bool? IsGiamTru { get; set; }

        public int? ChiNhanh_Id { get; set; }
    }
}
