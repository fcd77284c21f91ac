/*
 * Same numbering as CongNoTask, with Unknown as 0 and the default.
 */
using System;

namespace WIN_PROJECT.Models.Enum {
    public enum KhoTask {

        Unknown = 0,
        NhapKho = 1,
        XuatKho = 2,

    }
}
