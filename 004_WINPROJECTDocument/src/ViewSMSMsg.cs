/*
 * Holds one SMS message record for listing: branch, Type, BrandName, send date, phone, sent text,
 * ESMSID, error message, creator and creation date, and the PGH and PDN document numbers.
 * ViewSMSMsgChiTiet rows point back to it through SMSMsg_Id.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace WIN_PROJECT.Document
{
    public class ViewSMSMsg
    {
        public Guid Id { get; set; }
        [DisplayName("DLCN")]
        public string MaChiNhanh { get; set; }
        [DisplayName("Type")]
        public int Type { get; set; }
        [DisplayName("Brand Name")]
        public string BrandName { get; set; }
        /// <summary>
        /// NgayGui and NgayTao are non-nullable, so an unset value reads as DateTime.MinValue, not
        /// null.
        /// </summary>
        [DisplayName("Ngày gửi")]
        public DateTime NgayGui { get; set; }
        [DisplayName("Số điện thoại")]
        public string Phone { get; set; }
        [DisplayName("Nội dung gửi")]
        public string NoiDungChiTiet { get; set; }
        [DisplayName("ESMSID")]
        public string ESMSID { get; set; }
        [DisplayName("Thông báo lỗi")]
        public string ThongBaoLoi { get; set; }
        [DisplayName("Ngày tạo")]
        public DateTime NgayTao { get; set; }
        public int NguoiTao_Id { get; set; }
        [DisplayName("Người tạo")]
        public string NguoiTao { get; set; }
        [DisplayName("PGH")]
        public string PhieuGiaoHang { get; set; }
        [DisplayName("PDN")]
        public string PhieuDeNghi { get; set; }
      
    }
}
