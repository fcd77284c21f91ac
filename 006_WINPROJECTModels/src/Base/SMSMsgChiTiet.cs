/*
 * Data class keyed by a Guid, with a non-nullable SMSMsg_Id typed to match SMSMsg.Id. GiaoHang_Id
 * and DeNghi_Id are nullable.
 */
using System;

namespace WIN_PROJECT.Models.Base
{
    public class SMSMsgChiTiet
    {
        public Guid Id { get; set; }
        public int LineIndex { get; set; }
        public Guid SMSMsg_Id { get; set; }
        public int ChiNhanh_Id { get; set; }
        public string Phone { get; set; }
        public string NoiDungTemplate { get; set; }
        public string NoiDungChiTiet { get; set; }
        public Guid? GiaoHang_Id { get; set; }
        public Guid? DeNghi_Id { get; set; }
        /// <summary>
        /// Five separate strings; nothing here merges them into NoiDungTemplate or NoiDungChiTiet.
        /// </summary>
        public string ThamSo1 { get; set; }
        public string ThamSo2 { get; set; }
        public string ThamSo3 { get; set; }
        public string ThamSo4 { get; set; }
        public string ThamSo5 { get; set; }
    }
}
