using System;
using System.Globalization;

namespace WIN_PROJECT.Common.Helper
{
    public static class DateTimeHelper
    {
        /// <summary>
        /// Reads a document date written in vi-VN order (day/month/year), so "05/03/2024" is
        /// 5 March 2024. A text with no time gives midnight.
        /// </summary>
        public static DateTime StandardNgayChungTu(string ngayChungTu)
        {
            return DateTime.Parse(ngayChungTu, new CultureInfo("vi-VN"), DateTimeStyles.NoCurrentDateDefault);
        }
    }
}
