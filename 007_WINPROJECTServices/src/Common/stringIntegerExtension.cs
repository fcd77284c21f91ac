using System.Collections.Generic;
using WIN_PROJECT.Models;

namespace WIN_PROJECT.Common
{
    public static class stringIntegerExtension
    {
        /// <summary>
        /// The item kinds (HangHoa.Loai) that are assembled from other items (LapRap).
        /// </summary>
        public static List<int> ListIntegerID_LoaiHangHoaLP = new List<int> { (int)LoaiHangHoaTypeEnum.LapRap };

        /// <summary>
        /// A money amount rounded to a whole number (VND has no smaller unit in use).
        /// </summary>
        public static decimal GetRoundNumber(this decimal value)
        {
            return System.Math.Round(value, 0);
        }
    }
}
