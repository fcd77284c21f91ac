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

        // Paying out an advance: a cash payment voucher or a bank debit note.
        Chi_ThanhToanTamUng_TienMat = PhieuChi,
        Chi_ThanhToanTamUng_NganHang = BaoNo,
    }
}
