using WIN_PROJECT.Models.Base;

namespace WIN_PROJECT.Document
{
    /// <summary>
    /// Groups the models loaded for a signed-in user; none are loaded here, so each may be null.
    /// </summary>
    public class NguoiDungSummary
    {
        public NguoiDung NguoiDung { get; set; }
        public NhomNguoiDung NhomNguoiDung { get; set; }
        public DoiTuong DoiTuong { get; set; }
        public ChiNhanh ChiNhanh { get; set; }
        public DonVi DonVi { get; set; }
    }
}
