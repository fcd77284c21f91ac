using System;

namespace WIN_PROJECT.Models {
    /// <summary>
    /// Item kind as stored in ViewTonKhoChiTiet.DinhMuc_Loai: a plain item, or an item assembled
    /// from others (LapRap), whose stock is counted in its norm unit.
    /// </summary>
    public enum LoaiHangHoaTypeEnum {
        Default = 0,
        LapRap = 1,
    }
}
