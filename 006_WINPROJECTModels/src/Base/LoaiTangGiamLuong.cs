/*
 * Data class with an int Id and three string fields, each of which may be null.
 */
namespace WIN_PROJECT.Models.Base
{
    public class LoaiTangGiamLuong
    {
        public int Id { get; set; }
        public string Ma { get; set; }
        public string Ten { get; set; }
        public string DienGiai { get; set; }
    }
}
