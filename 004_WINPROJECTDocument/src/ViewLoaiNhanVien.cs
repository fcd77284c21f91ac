/*
 * Holds one lookup entry: an integer Id, its Ten, and seven decimal amounts, including three
 * numbered DonGiaTangCa levels. The class only stores these amounts and applies none of them to
 * any hours or days.
 */
using System.ComponentModel;

namespace WIN_PROJECT.Document
{
    public class ViewLoaiNhanVien
    {
        public int Id { get; set; }

        [DisplayName("Tên loại nhân viên")]
        public string Ten { get; set; }      

        /// <summary>
        /// The first level has no numeric suffix, unlike DonGiaTangCa2 and DonGiaTangCa3.
        /// </summary>
        [DisplayName("Đơn giá tăng ca 1")]
        public decimal DonGiaTangCa { get; set; }

        [DisplayName("Đơn giá tăng ca 2")]
        public decimal DonGiaTangCa2 { get; set; }

        [DisplayName("Đơn giá tăng ca 3")]
        public decimal DonGiaTangCa3 { get; set; }

        [DisplayName("Hỗ trợ tiền ăn")]
        public decimal HoTroTienAn { get; set; }

        [DisplayName("Đơn giá tăng ca CN")]
        public decimal DonGiaTangCaChuNhat { get; set; }

        [DisplayName("Đơn giá đi trễ")]
        public decimal DonGiaDiTre { get; set; }

        [DisplayName("Tiền chuyên cần")]
        public decimal TienChuyenCan { get; set; }
    }  
}
