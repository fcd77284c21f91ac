/*
 * One row of a sub-category grid: Id, OrderNo, Name and CatParentName, where the parent is shown
 * by name only and not by id.
 */
using System.ComponentModel;

namespace WIN_PROJECT.Document.WEB
{
    public class SubCategoryView
    {
        public int Id { get; set; }
        [DisplayName("Thứ tự")]
        public int OrderNo { get; set; }
        [DisplayName("Nhóm sản phẩm con")]
        public string Name { get; set; }
        [DisplayName("Thuộc nhóm sản phẩm cha")]
        public string CatParentName { get; set; }
    }
}
