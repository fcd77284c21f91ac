/*
 * Plain data holder with an int Id, a title, sender and receiver ids, and paired state fields.
 */
using System;

namespace WIN_PROJECT.Models.Base
{
    public class GhiChuCongViec
    {
        public int Id { get; set; }
        public int LoaiGhiChuCongViec_Id { get; set; }
        public string TieuDeGhiChu { get; set; }
        public int NguoiGui_Id { get; set; }
        /// <summary>
        /// NgayGui is non-nullable, while NgayXem, NgayXuLy and NgayHuy are nullable, each next to
        /// its own bool or int field.
        /// </summary>
        public DateTime NgayGui { get; set; }
        public int NguoiNhan_Id { get; set; }
        public bool IsDaXem { get; set; }
        public DateTime? NgayXem { get; set; }
        public int KetQuaXuLy_Id { get; set; }
        public DateTime? NgayXuLy { get; set; }
        public bool IsHuy { get; set; }
        public DateTime? NgayHuy { get; set; }
    }
}
