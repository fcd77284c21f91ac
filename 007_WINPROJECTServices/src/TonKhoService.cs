/*
 * Builds stock-balance update requests from goods-receipt and goods-issue detail lines, copying
 * branch, document date, goods, warehouse, KhoIn and length, then filling the inward and outward
 * quantity and value fields.
 */
using System;
using WIN_PROJECT.Document;
using WIN_PROJECT.Models.Base;

namespace WIN_PROJECT.Services
{
    public partial class TonKhoService
    {
        //nhập kho
        public RequestUpdateTonKho CreateRequestTonKho(NhapKhoChiTiet q, string type)
        {
            // A receipt line only adds stock, so its quantity and TienHang go to the inward side
            // and both outward fields are zero.
            return new RequestUpdateTonKho
            {
                ChiNhanh_Id = q.ChiNhanh_Id.Value,
                NgayChungTu = q.NgayThang,
                Type = type,
                HangHoa_Id = q.HangHoa_Id,
                KhoHang_Id = q.KhoHang_Id,
                KhoIn = q.KhoIn,
                ChieuDai = q.ChieuDai,
                SoLuongNhap = q.SoLuong,
                TriGiaNhap = q.TienHang,
                SoLuongXuat = 0,
                TriGiaXuat = 0,
            };
        }
        //xuất kho
        public RequestUpdateTonKho CreateRequestTonKho(XuatKhoChiTiet q, string type)
        {
            // An issue line may carry both quantities; TienVon goes to each side whose quantity is
            // non-zero, e.g. SoLuongXuat 5 and SoLuongNhap 0 give TriGiaXuat = TienVon and
            // TriGiaNhap = 0.
            return new RequestUpdateTonKho
            {
                ChiNhanh_Id = q.ChiNhanh_Id.Value,
                NgayChungTu = q.NgayThang,
                Type = type,
                HangHoa_Id = q.HangHoa_Id,
                KhoHang_Id = q.KhoHang_Id,
                KhoIn = q.KhoIn,
                ChieuDai = q.ChieuDai,


                SoLuongNhap = q.SoLuongNhap,
                TriGiaNhap = q.SoLuongNhap != 0 ? q.TienVon : 0,

                SoLuongXuat = q.SoLuongXuat,
                TriGiaXuat = q.SoLuongXuat != 0 ? q.TienVon : 0
            };
        }
    }
}
