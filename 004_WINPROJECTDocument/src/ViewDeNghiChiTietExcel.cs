/*
 * Holds one row made of an STT text column, two more text columns and three decimal measurements;
 * because STT is a string, it keeps whatever ordinal text it is given.
 */
using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    public class ViewDeNghiChiTietExcel
    {
        [DisplayName("STT")]
        public string STT { get; set; }

        [DisplayName("Nội dung in")]
        public string NoiDungIn { get; set; }

        [DisplayName("Gia công")]
        public string GiaCong { get; set; }

        [DisplayName("Số lượng")]
        public decimal SoLuong { get; set; }

        [DisplayName("Khổ in")]
        public decimal KhoIn { get; set; }

        [DisplayName("Chiều dài")]
        public decimal ChieuDai { get; set; }
    }
}
