/*
 * Data class with no Id of its own that pairs NguoiDung_Id with ChucNang_Id. Its five bool? flags
 * can each be true, false or null.
 */
namespace WIN_PROJECT.Models.Base
{
    public class NguoiDungChucNang
    {
        public int NguoiDung_Id { get; set; }
        public int ChucNang_Id { get; set; }
        public bool? Xem { get; set; }
        public bool? Them { get; set; }
        public bool? Sua { get; set; }
        public bool? Xoa { get; set; }
        public bool? XuatExcel { get; set; }
    }
}
