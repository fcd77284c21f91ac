/*
 * Carries a barcode string paired with its decimal GiaBan value.
 */
namespace WIN_PROJECT.Document
{
    public class BarcodeGiaBanResponse
    {
        public string Barcode { get; set; }
        public decimal GiaBan { get; set; }
    }
}
