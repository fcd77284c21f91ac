/*
 * Holds a Guid Id, SoChungTu text and an optional NgayLap date.
 */
using System;

namespace WIN_PROJECT.Models.Base
{
    public class CongViec
    {
        public Guid Id { get; set; }
        public string SoChungTu { get; set; }
        public DateTime? NgayLap { get; set; }
    }
}
