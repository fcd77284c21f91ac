/*
 * Carries one int-keyed row that pairs MucDoanhSo with TyLeThuong. Every column except GhiChu is
 * non-nullable, so none of them can hold null.
 */
namespace WIN_PROJECT.Models.Base
{
    using System;
    
    public partial class CauHinhThuongDoanhSo
    {
        public int Id { get; set; }
        public decimal MucDoanhSo { get; set; }
        public decimal TyLeThuong { get; set; }
        public System.DateTime NgaySua { get; set; }
        public int NguoiSua_Id { get; set; }
        public string GhiChu { get; set; }
    }
}
