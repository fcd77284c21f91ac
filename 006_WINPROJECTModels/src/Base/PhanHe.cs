/*
 * Data class with an int Id, matched by NhomChucNang.PhanHe_Id. ThuTu, ImgToolStripIndex and
 * ImgMenuIndex are plain ints with no range checks.
 */
using System;

namespace WIN_PROJECT.Models.Base
{
    public class PhanHe
    {
        public int Id { get; set; }
        public string Ten { get; set; }
        public int ThuTu { get; set; }
        public bool HienThi { get; set; }
        public DateTime? NgayTao { get; set; }
        public DateTime? NgaySua { get; set; }
        public int ImgToolStripIndex { get; set; }
        public int ImgMenuIndex { get; set; }
        public int NguoiTao_Id { get; set; }
        public int NguoiSua_Id { get; set; }
    }
}
