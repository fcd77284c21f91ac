/*
 * Two kinds, and NhapTuNhaCungCap, being 0, is the default.
 */
using System;

namespace WIN_PROJECT.Models.Enum {
    public enum LoaiNhap {

        NhapTuNhaCungCap = 0,
        NhapNoiBo = 1,
    }
}
