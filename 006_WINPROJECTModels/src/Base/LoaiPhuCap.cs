/*
 * Minimal data class holding an int Id, a string Ten and an int ThuTu.
 */
namespace WIN_PROJECT.Models.Base
{
    public class LoaiPhuCap
    {
        public int Id { get; set; }
        public string Ten { get; set; }
        public int ThuTu { get; set; }
    }
}
