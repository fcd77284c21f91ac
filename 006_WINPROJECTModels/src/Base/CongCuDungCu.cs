/*
 * Mutable record of auto-properties with no logic or validation. Apart from the string Ten, only
 * NgayTao and NgaySua can hold null, and the int fields default to 0.
 */
using System;

namespace WIN_PROJECT.Models.Base
{
    public class CongCuDungCu
    {
        public int Id { get; set; }
        public int Ma { get; set; }
        public string Ten { get; set; }
        public int ThuTu { get; set; }
        public bool HienThi { get; set; }
        public DateTime? NgayTao { get; set; }
        public DateTime? NgaySua { get; set; }
        public int NguoiTao_Id { get; set; }
        public int NguoiSua_Id { get; set; }
        public int ImgTreeIndex { get; set; }
    }
}
