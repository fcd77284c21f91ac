using System;
using WIN_PROJECT.Models.Base;

namespace WIN_PROJECT.Common.Helper
{
    public class VungMienHelper
    {
        /// <summary>
        /// The region (VungMien) that a document dated ngayChungTu belongs to. The schema keeps no
        /// regions, so every date gives Id 0, which, like the other Id 0 choices of the program,
        /// stands for all regions.
        /// </summary>
        public VungMien GetVungMien(DateTime ngayChungTu)
        {
            return new VungMien { Id = 0 };
        }
    }
}
