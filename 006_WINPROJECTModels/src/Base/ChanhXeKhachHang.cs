/*
 * Carries one int-keyed row with a nullable KhachHangId and a ChanhXe string. KhachHangId is
 * spelled without the underscore that KhachHang_Id has in the other classes.
 */
namespace WIN_PROJECT.Models.Base
{
    using System;
    
    public partial class ChanhXeKhachHang
    {
        public int Id { get; set; }
        public Nullable<int> KhachHangId { get; set; }
        public string ChanhXe { get; set; }
        public Nullable<System.DateTime> NgayTao { get; set; }
        public Nullable<System.DateTime> NgaySua { get; set; }
        public int NguoiTao_Id { get; set; }
        public int NguoiSua_Id { get; set; }
    }
}
