/*
 * Two sort orders, 1 and 2, each with an alias. The value 0 names no member.
 */
using System;

namespace WIN_PROJECT.Models.Enum {
    public enum SapXep {
        CongNoCuoiKy_ThapDenCao = 1,
        CongNoCuoiKy_CaoDenThap = 2,
        ConNoCuoiKy_Asc = CongNoCuoiKy_ThapDenCao,
        ConNoCuoiKy_Desc = CongNoCuoiKy_CaoDenThap,
    }
}
