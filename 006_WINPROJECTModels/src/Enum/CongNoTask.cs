/*
 * Names 0, 1 and 2, and Unknown, being 0, is the default.
 */
using System;

namespace WIN_PROJECT.Models.Enum {
    public enum CongNoTask {

        Unknown = 0,
        NhapKho = 1,
        XuatKho = 2,


    }
}
