/*
 * Result codes read into CodeResponse or CodeResult; Json.NET matches the number in a reply to the
 * member with that value, and a number with no member still loads as an unnamed value.
 */
namespace PELTETO.Helper.Rsp
{
    public enum CodeResultRsp
    {
        Request_Thanh_Cong = 100,
        Brandname_Khong_Ton_Tai_Hoac_Da_Huy =104,
        Loai_Tin_Nhan_Khong_Hop_Le=118,
        Brandname_QC_Khong_Du_20_SDT=119,
        Tin_Nhan_Brandname_Do_Dai_Toi_Da_422_Ky_Tu=131,
        Khong_Co_Quyen_Gui_Tin_Nhan_Dau_So_Co_Dinh_8755 =132,
        Loi_Khong_Xac_Dinh_Thu_Lai_Sau = 99,
        Dang_Nhap_That_Bai=101,
        Tai_Khoan_Bi_Khoa=102,
        So_Du_Tai_Khoan_Khong_Du=103,
        Thoi_Gian_Khong_Hop_Le=140
    }
}
