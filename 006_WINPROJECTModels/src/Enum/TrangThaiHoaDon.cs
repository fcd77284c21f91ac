/*
 * Values are spaced apart and DaHuy is negative. LuuTam, being 0, is the default.
 */
using System;

namespace WIN_PROJECT.Models.Enum {
    public enum TrangThaiHoaDon {
        LuuTam = 0,
        DangGui = 1,

        DaThanhToan = 100,
        DaHuy = -10,
    }
}
