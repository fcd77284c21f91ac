/*
 * This type carries a customer id, a material id and a unit price, with no captions and no logic.
 */
namespace WIN_PROJECT.Document
{
    public class ViewGiaBanGanNhat
    {
        public int KhachHangId { get; set; }
        public int ChatLieuId { get; set; }
        public decimal DonGia { get; set; }
    }
}
