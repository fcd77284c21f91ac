/*
 * Data class whose Id is a string rather than a number, alongside Ten, ThuTu and Active.
 */
namespace WIN_PROJECT.Models.Base
{
    public class LoaiThuChi
    {
        public string Id { get; set; }
        public string Ten { get; set; }
        public int ThuTu { get; set; }
        public bool Active { get; set; }
    }
}
