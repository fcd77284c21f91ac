/*
 * Three kinds from 0 to 2, and XuatTraNCC, being 0, is the default.
 */
using System;

namespace WIN_PROJECT.Models.Enum {
    public enum LoaiXuat {

        XuatTraNCC = 0,
        XuatNoiBo = 1,
        XuatDieuChinh = 2,
    }
}
