/*
 * Carries one row under a CauHinhLuong. Both of its Guid links are non-nullable, unlike the
 * nullable links in the BangLuong detail classes.
 */
namespace WIN_PROJECT.Models.Base
{
    using System;
    
    public partial class CauHinhLuongChiTiet
    {
        public int LineNo { get; set; }
        public System.Guid Id { get; set; }
        public System.Guid CauHinhLuong_Id { get; set; }
        public System.Guid LoaiTangGiamLuong_Id { get; set; }
        public string GhiChu { get; set; }
    }
}
