/*
 * Carries one Guid-keyed ChietKhauHangHoa header, whose Id ChietKhauHangHoaChiTiet rows hold in a
 * nullable ChietKhauHangHoa_Id. The header and each detail row have their own TuNgay, DenNgay and
 * IsHieuLuc.
 */
namespace WIN_PROJECT.Models.Base
{
    using System;
    
    public partial class ChietKhauHangHoa
    {
        public System.Guid Id { get; set; }
        public string Ten { get; set; }
        public string DienGiai { get; set; }
        public Nullable<System.DateTime> TuNgay { get; set; }
        public Nullable<System.DateTime> DenNgay { get; set; }
        public Nullable<bool> IsHieuLuc { get; set; }
        /// <summary>
        /// Nullable flag stored beside TriGiaAll; no logic here links the two.
        /// </summary>
        public Nullable<bool> IsDiscountAll { get; set; }
        public Nullable<System.DateTime> NgayTao { get; set; }
        public Nullable<System.DateTime> NgaySua { get; set; }
        public int NguoiTao_Id { get; set; }
        public int NguoiSua_Id { get; set; }
        public Nullable<decimal> TriGiaAll { get; set; }
    }
}
