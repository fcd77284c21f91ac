/*
 * Holds one lookup entry: an integer Id and its Ten caption.
 */
using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    public class ViewLoaiGhiChuCongViec
    {
        public int Id { get; set; }

        [DisplayName("Tên ghi chú")]
        public string Ten { get; set; }
    }  
}
