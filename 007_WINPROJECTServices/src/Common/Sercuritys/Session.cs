using System.Collections.Generic;
using WIN_PROJECT.Models.Base;

namespace WIN_PROJECT.Common.Sercuritys
{
    /// <summary>
    /// Who is signed in and where: filled by the start-up after login, before any form is built.
    /// currentListChiNhanh holds the branches to choose from, with an Id 0 entry for "all".
    /// </summary>
    public static class Session
    {
        public static NguoiDung currentNguoiDung;
        public static ChiNhanh currentChiNhanh;
        public static DonVi currentDonVi;
        public static DoiTuong currentNhanVien;
        public static List<ChiNhanh> currentListChiNhanh;
    }
}
