/*
 * Carries one int-keyed row with a nullable KhachHang_Id, a nullable DiaChi_Id and a name string.
 */
namespace WIN_PROJECT.Models.Base
{
    using System;
    
    public partial class BoPhanKhachHang
    {
        public int Id { get; set; }
        public Nullable<int> KhachHang_Id { get; set; }
        public Nullable<int> DiaChi_Id { get; set; }
        public string TenBoPhan { get; set; }
        public Nullable<System.DateTime> NgayTao { get; set; }
        public Nullable<System.DateTime> NgaySua { get; set; }
        /// <summary>
        /// NguoiTao_Id and NguoiSua_Id are non-nullable, so they read 0 until set.
        /// </summary>
        public int NguoiTao_Id { get; set; }
        public int NguoiSua_Id { get; set; }
    }
}
