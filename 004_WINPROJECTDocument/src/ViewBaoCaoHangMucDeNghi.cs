/*
 * Each instance is one material line of a report. It holds the material's id, code and name with
 * an area and a quantity, both stored decimals.
 */
using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    public class ViewBaoCaoHangMucDeNghi
    {
        /// <summary>
        /// These two properties have no DisplayName, so bound views fall back to their property
        /// names.
        /// </summary>
        public int ChatLieu_Id { get; set; }
        public string MaChatLieu { get; set; }
        [DisplayName("Chất liệu")]
        public string TenChatLieu { get; set; }
        [DisplayName("Diện tích")]
        public decimal SoM2 { get; set; }
        [DisplayName("Số lượng")]
        public decimal SoLuong { get; set; }
        [DisplayName(".")]
        public string GhiChu { get; set; }
    }
}
