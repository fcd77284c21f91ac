using System;

namespace WIN_PROJECT.Models.Enum {
    /// <summary>
    /// Voucher kind, with zero reserved for Unknown.
    /// </summary>
    public enum LoaiChungTu {

        Unknown = 0,
        PhieuDeNghi = 1,
        PhieuXuatKho = 2,
        PHIEU_XUAT_BAN = PhieuXuatKho,
        PHIEU_BAO_GIA_BAN = 3,
        // ToString() of these two is written to LoaiThuChi_Id, so they keep values of their own.
        THU_CONGNO = 4,
        CHI_CONGNO = 5,


    }
}
