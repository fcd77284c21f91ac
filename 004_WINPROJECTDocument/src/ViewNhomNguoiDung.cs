using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    /// <summary>
    /// User group row. Ma is the code and Ten is the display name.
    /// </summary>
    public class ViewNhomNguoiDung
    {
        public int Id { get; set; }

        /// <summary>
        /// Mã nhóm người dùng
        /// </summary>
        [DisplayName("Mã nhóm người dùng")]
        public string Ma { get; set; }

        /// <summary>
        /// Tên nhóm người dùng
        /// </summary>
        [DisplayName("Tên nhóm người dùng")]
        public string Ten { get; set; }
    }
}
