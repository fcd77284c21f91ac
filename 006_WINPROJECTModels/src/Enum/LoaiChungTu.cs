using System;

namespace WIN_PROJECT.Models.Enum {
    /// <summary>
    /// Voucher kind, with zero reserved for Unknown.
    /// </summary>
    public enum LoaiChungTu {

        Unknown = 0,
        PhieuDeNghi = 1,
        PhieuXuatKho = 2,


    }
}
