/*
 * An Id/Ten pair for a grid; only Ten gets header text.
 */
using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    public class ViewNhomChatLieu
    {
        public int Id { get; set; }
        [DisplayName("Tên nhóm chất liệu")]
        public string Ten { get; set; }
    }
}
