/*
 * Data class with an int Id and three string fields. ChiNhanh_Id, DonVi_Id and the date and user
 * fields are all nullable.
 */
using System;

namespace WIN_PROJECT.Models.Base
{
    public class POSClient
    {
        public int Id { get; set; }
        public string MaPOS { get; set; }
        public string TenPOS { get; set; }
        public string ViTri { get; set; }
        public int? ChiNhanh_Id { get; set; }
        public int? DonVi_Id { get; set; }
        public DateTime? NgayTao { get; set; }
        public DateTime? NgaySua { get; set; }
        public int? NguoiTao_Id { get; set; }
        public int? NguoiSua_Id { get; set; }
    }
}
