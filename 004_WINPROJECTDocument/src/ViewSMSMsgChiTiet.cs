/*
 * Holds one recipient line of an SMS message: phone, template text, up to five parameters and the
 * resulting text. SMSMsg_Id ties it to a ViewSMSMsg, while GiaoHang_Id and DeNghi_Id are nullable,
 * so a line may reference either, both or neither.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace WIN_PROJECT.Document
{
    public class ViewSMSMsgChiTiet
    {
        public Guid Id { get; set; }
        public int LineIndex { get; set; }
        public Guid SMSMsg_Id { get; set; }
        public Guid? GiaoHang_Id { get; set; }
        public Guid? DeNghi_Id { get; set; }
        [DisplayName("Số điện thoại")]
        public string Phone { get; set; }
        [DisplayName("Nội dung mẫu")]
        public string NoiDungTemplate { get; set; }
        /// <summary>
        /// Captions label ThamSo1 to ThamSo5 as {0} to {4}, the placeholders of composite
        /// formatting; nothing here substitutes them into NoiDungTemplate to build NoiDungChiTiet.
        /// </summary>
        [DisplayName("Tham số {0}")]
        public string ThamSo1 { get; set; }
        [DisplayName("Tham số {1}")]
        public string ThamSo2 { get; set; }
        [DisplayName("Tham số {2}")]
        public string ThamSo3 { get; set; }
        [DisplayName("Tham số {3}")]
        public string ThamSo4 { get; set; }
        [DisplayName("Tham số {4}")]
        public string ThamSo5 { get; set; }
        [DisplayName("Nội dung gửi")]
        public string NoiDungChiTiet { get; set; }
        [DisplayName("PGH")]
        public string PhieuGiaoHang { get; set; }
        [DisplayName("PDN")]
        public string PhieuDeNghi { get; set; }

    }
}
