/*
 * Plain data holder for one line, tied to its header by ChungTuQuy_Id.
 */
using System;

namespace WIN_PROJECT.Models.Base
{
    public class ChungTuQuyChiTiet
    {
        public Guid Id { get; set; }
        public Guid ChungTuQuy_Id { get; set; }
        public DateTime NgayThang { get; set; }
        public int DoiTuong_Id { get; set; }
        /// <summary>
        /// LoaiThuChi_Id is a string, unlike the int ids beside it.
        /// </summary>
        public string LoaiThuChi_Id { get; set; }
        public int LoaiGhiChuThuChi_Id { get; set; }
        public decimal SoTien { get; set; }
        public Guid? ThamChieu_Id { get; set; }
        public string DienGiai { get; set; }
        public int? ChiNhanh_Id { get; set; }
    }
}
