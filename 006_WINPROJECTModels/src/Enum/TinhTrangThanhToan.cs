/*
 * TatCa is 0, so a default-valued field selects it.
 */
using System;

namespace WIN_PROJECT.Models.Enum {
    public enum TinhTrangThanhToan {
        TatCa = 0,
        DaThanhToanHet = 1,
        ChuaThanhToanXong = 2,
    }
}
