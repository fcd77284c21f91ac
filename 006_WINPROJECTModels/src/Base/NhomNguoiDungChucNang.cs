/*
 * Same shape as NguoiDungChucNang, but paired on NhomNguoiDung_Id. Its five bool? flags each allow
 * true, false or null.
 */
namespace WIN_PROJECT.Models.Base
{
    public class NhomNguoiDungChucNang
    {
        public int NhomNguoiDung_Id { get; set; }
        public int ChucNang_Id { get; set; }
        public bool? Xem { get; set; }
        public bool? Them { get; set; }
        public bool? Sua { get; set; }
        public bool? Xoa { get; set; }
        public bool? XuatExcel { get; set; }
    }
}
