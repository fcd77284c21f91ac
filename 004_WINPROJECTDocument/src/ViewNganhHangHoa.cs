/*
 * An Id/Ten pair for a grid, where only Ten is given header text.
 */
using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    public class ViewNganhHangHoa
    {
        public int Id { get; set; }
        [DisplayName("Tên ngành hàng hóa")]
        public string Ten { get; set; }
    }
}
