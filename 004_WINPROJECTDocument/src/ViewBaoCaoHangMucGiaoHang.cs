/*
 * Each instance is one material line of a delivery report. It has the same shape as
 * ViewBaoCaoHangMucDeNghi: id, code, name, area and quantity.
 */
using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    public class ViewBaoCaoHangMucGiaoHang
    {
        /// <summary>
        /// Without DisplayName, these show under their raw property names when bound.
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
