/*
 * Carries one int-keyed row under a ChietKhauHangHoa, naming a HangHoa_Id with its own TriGia and
 * date range. Nothing here checks that range against the header's range.
 */
namespace WIN_PROJECT.Models.Base
{
    using System;
    
    public partial class ChietKhauHangHoaChiTiet
    {
        public int Id { get; set; }
        public Nullable<System.Guid> ChietKhauHangHoa_Id { get; set; }
        public Nullable<int> HangHoa_Id { get; set; }
        public Nullable<decimal> TriGia { get; set; }
        public Nullable<System.DateTime> TuNgay { get; set; }
        public Nullable<System.DateTime> DenNgay { get; set; }
        public Nullable<bool> IsHieuLuc { get; set; }
    }
}
