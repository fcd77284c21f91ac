/*
 * Holds one product category row: an Id with no display name, plus OrderNo and Name, whose
 * DisplayName attributes supply their column captions.
 */
using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    public class ViewProductCategory
    {
        public int Id { get; set; }

        /// <summary>
        /// Thứ tự
        /// </summary>
        [DisplayName("Thứ tự")]
        public int OrderNo { get; set; }

        /// <summary>
        /// Name
        /// </summary>
        [DisplayName("Tên nhóm sản phẩm cha")]
        public string Name { get; set; }
    }
}
