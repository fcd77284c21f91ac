/*
 * The Id, MaChiNhanh (headed DLCN) and TenKhoHang of one KhoHang, for listing in a grid.
 */
using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    public class ViewKhoHang
    {
        public int Id { get; set; }
        [DisplayName("DLCN")]
        public string MaChiNhanh { get; set; }
        [DisplayName("Tên kho hàng")]
        public string TenKhoHang { get; set; }
    }
}
