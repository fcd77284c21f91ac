/*
 * An Id/Ten pair for a grid, where only Ten carries header text.
 */
using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    public class ViewDonViTinh
    {
        public int Id { get; set; }
        [DisplayName("Tên đơn vị tính")]
        public string Ten { get; set; }
    }
}
