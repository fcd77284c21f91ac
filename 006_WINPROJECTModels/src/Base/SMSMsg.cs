/*
 * Data class keyed by a Guid, which SMSMsgChiTiet.SMSMsg_Id matches. Every member except the
 * strings is non-nullable, so NgayGui reads DateTime.MinValue when unset.
 */
using System;

namespace WIN_PROJECT.Models.Base
{
    public class SMSMsg
    {
        public Guid Id { get; set; }
        public int LineIndex { get; set; }
        public int ChiNhanh_Id { get; set; }
        public string ESMSID { get; set; }
        public int Type { get; set; }
        public string BrandName { get; set; }
        public string NoiDungGoc { get; set; }
        public DateTime NgayTao { get; set; }
        public int NguoiTao_Id { get; set; }
        public bool IsGuiNgay { get; set; }
        public DateTime NgayGui { get; set; }
        public string ThongBaoLoi { get; set; }
    }
}
