/*
 * Carries one int-keyed row; BaoGiaChiTiet.ChatLieu_Id is typed to hold its Id. NhomChatLieu_Id is
 * a non-nullable int, so it reads 0 until set.
 */
namespace WIN_PROJECT.Models.Base
{
    using System;
    
    public partial class ChatLieu
    {
        public int Id { get; set; }
        public string Ten { get; set; }
        /// <summary>
        /// Non-nullable bool, false until set.
        /// </summary>
        public bool HienThi { get; set; }
        public Nullable<System.DateTime> NgayTao { get; set; }
        public Nullable<System.DateTime> NgaySua { get; set; }
        public Nullable<int> NguoiTao_Id { get; set; }
        public Nullable<int> NguoiSua_Id { get; set; }
        public int NhomChatLieu_Id { get; set; }
        public string Ma { get; set; }
        public Nullable<bool> TinhDonGiaTheoM2 { get; set; }
        public Nullable<decimal> DonGia { get; set; }
    }
}
