using System;

namespace WIN_PROJECT.Models.Enum {
    /// <summary>
    /// Cash and bank voucher kind; starts at zero with no Unknown member.
    /// </summary>
    public enum LoaiCTQ {

        PhieuThu = 0,
        PhieuChi = 1,

        BaoCo = 2,
        BaoNo = 3,
    }
}
