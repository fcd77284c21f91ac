/*
 * Holds one lookup entry with an integer Id, a short Ma code, its Ten and a DienGiai text.
 */
using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    public class ViewLoaiTangGiamLuong
    {
        public int Id { get; set; }

        [DisplayName("Mã")]
        public string Ma { get; set; }

        [DisplayName("Tên loại tăng giảm lương")]
        public string Ten { get; set; }

        [DisplayName("Diễn giải")]
        public string DienGiai { get; set; }
    }  
}
