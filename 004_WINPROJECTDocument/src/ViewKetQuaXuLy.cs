/*
 * Holds one lookup entry with an integer Id, its Ten, and the IsKetThucXuLy bool flag.
 */
using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    public class ViewKetQuaXuLy
    {
        public int Id { get; set; }

        [DisplayName("Là KQ kết thúc")]
        public bool IsKetThucXuLy { get; set; }

        [DisplayName("Loại kết quả xử lý")]
        public string Ten { get; set; }
    }  
}
