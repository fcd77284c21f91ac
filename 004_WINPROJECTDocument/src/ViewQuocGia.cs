/*
 * An Id/Ten pair for a grid, with header text only on Ten.
 */
using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    public class ViewQuocGia
    {
        public int Id { get; set; }
        [DisplayName("Tên quốc gia")]
        public string Ten { get; set; }
    }
}
