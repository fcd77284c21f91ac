/*
 * This object holds four decimal figures for a debt limit, the closing debt, the amount still
 * available and the excess. The constructor zeroes all four.
 */
namespace WIN_PROJECT.Document
{
    public class ViewCongNoHanMuc
    {
        /// <summary>
        /// Assigning 0 gives the same value as the decimal default. ConDuocNo and DaVuotQua are
        /// never derived from the other two here.
        /// </summary>
        public ViewCongNoHanMuc()
        {
            HanMucNo = 0;
            NoCuoiKy = 0;
            ConDuocNo = 0;
            DaVuotQua = 0;
        }
        public decimal HanMucNo { get; set; }
        public decimal NoCuoiKy { get; set; }
        public decimal ConDuocNo { get; set; }
        public decimal DaVuotQua { get; set; }
    }
}
