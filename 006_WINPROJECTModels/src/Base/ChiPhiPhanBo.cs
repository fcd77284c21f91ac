/*
 * Carries one int-keyed ChiPhiPhanBo row, whose Id ChiPhiPhanBoChiTiet rows hold in a nullable
 * ChiPhiPhanBo_Id.
 */
namespace WIN_PROJECT.Models.Base
{
    using System;
    
    public partial class ChiPhiPhanBo
    {
        public int Id { get; set; }
        public Nullable<int> ChiNhanh_Id { get; set; }
        public string Ma { get; set; }
        public string Ten { get; set; }
        public string DienGiai { get; set; }
        public Nullable<System.DateTime> NgayTao { get; set; }
        public Nullable<System.DateTime> NgaySua { get; set; }
        public Nullable<int> NguoiTao_Id { get; set; }
        public Nullable<int> NguoiSua_Id { get; set; }
        public Nullable<decimal> NguyenGia { get; set; }
        /// <summary>
        /// NguyenGia, SoThangPhanBo and NgayBatDau are stored separately; nothing here derives
        /// ChiPhiPhanBoChiTiet rows from them.
        /// </summary>
        public Nullable<int> SoThangPhanBo { get; set; }
        public Nullable<System.DateTime> NgayBatDau { get; set; }
    }
}
