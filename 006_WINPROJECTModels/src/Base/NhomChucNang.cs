/*
 * Data class with an int Id. PhanHe_Id is typed to match PhanHe.Id, and ThuTu and ImgMenuIndex are
 * plain ints with no range checks.
 */
using System;

namespace WIN_PROJECT.Models.Base
{
    public class NhomChucNang
    {
        public int Id { get; set; }
        public string Ten { get; set; }
        public int ThuTu { get; set; }
        public bool HienThi { get; set; }
        public DateTime? NgayTao { get; set; }
        public DateTime? NgaySua { get; set; }
        public int PhanHe_Id { get; set; }
        public int ImgMenuIndex { get; set; }
        public int NguoiTao_Id { get; set; }
        public int NguoiSua_Id { get; set; }
    }
}
