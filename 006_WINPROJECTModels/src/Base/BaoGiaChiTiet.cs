/*
 * Carries one detail row under a BaoGia through the nullable Guid BaoGia_Id. It also holds a
 * nullable ChatLieu_Id, typed to match the int ChatLieu.Id.
 */
namespace WIN_PROJECT.Models.Base
{
    using System;
    
    public partial class BaoGiaChiTiet
    {
        public int LineNo { get; set; }
        public Nullable<System.Guid> Id { get; set; }
        public Nullable<System.DateTime> NgayThang { get; set; }
        public Nullable<System.Guid> BaoGia_Id { get; set; }
        public Nullable<int> ChatLieu_Id { get; set; }
        public Nullable<decimal> SoLuong { get; set; }
        public Nullable<decimal> DonGia { get; set; }
        public Nullable<decimal> TienHang { get; set; }
        public Nullable<decimal> ThanhTien { get; set; }
        /// <summary>
        /// This is the same nullable bool as ChatLieu.TinhDonGiaTheoM2, kept per row so that a line
        /// can differ from its ChatLieu's value.
        /// </summary>
        public Nullable<bool> TinhDonGiaTheoM2 { get; set; }
        public Nullable<decimal> SoM2 { get; set; }
        public string Ghichu { get; set; }
        public string NoiDungIn { get; set; }
        public Nullable<decimal> KhoIn { get; set; }
        public Nullable<decimal> ChieuDai { get; set; }
        public string GiaCong { get; set; }
    }
}
