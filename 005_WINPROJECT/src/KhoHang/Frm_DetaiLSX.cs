/*
 * Fills a two-column label/value list view with one request line's production details when the
 * form loads. Load fetches the line by DeNghiChiTiet_Id, then its parent request, re-reads the
 * line from that request's list of lines, and looks up the customer. Ticked production options and
 * mould choices are shown as comma-separated names.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using WIN_PROJECT.Services;
using WIN_PROJECT.Untils;

namespace WIN_PROJECT.KhoHang
{
    /// <summary>
    /// The production detail of one request line (DeNghiChiTiet_Id): its request, material, size,
    /// quantity, print content and finishing, printer type, and the production-order (LSX) fields,
    /// the ticked options listed by name.
    /// </summary>
    public partial class Frm_DetaiLSX : BaseForm
    {
        /// <summary>
        /// Load reads this id, so the caller must set it before the form is shown.
        /// </summary>
        public Guid DeNghiChiTiet_Id;

        private readonly DeNghiService _DeNghiService = new DeNghiService();

        public Frm_DetaiLSX()
        {
            InitializeComponent();
        }

        private void Frm_DetaiLSX_Load(object sender, EventArgs e)
        {
            var chiTiet = _DeNghiService.GetDeNghiChiTietById(DeNghiChiTiet_Id);
            // On a failed lookup a warning is shown and the list stays empty.
            if (!CheckResultIsSuccess(chiTiet))
            {
                ShowWarning("Không tìm thấy đề nghị chi tiết này!");
                return;
            }
            var deNghi = _DeNghiService.GetDeNghiById(chiTiet.ObjectValue.DeNghi_Id.Value).ObjectValue;
            // Single requires exactly one line in the parent's list to carry this id, and throws
            // on zero or several.
            var x = _DeNghiService.GetListDeNghiChiTiet(deNghi.Id).ObjectValue.Single(p => p.Id == DeNghiChiTiet_Id);
            // A request with no customer id is looked up as 0. A null customer shows an empty name
            // through the ?. on the customer row.
            var khachHang = new DoiTuongService().GetKhachHangById(deNghi.KhachHang_Id ?? 0).ObjectValue;
            // Each pair is a flag and its display name. Only true flags are joined, in this order,
            // so ticking CMYK and Cắt gives "CMYK, Cắt".
            var tuyChon = new[]
            {
                (x.LSX_TuTro, "Tự trở"), (x.LSX_TroNhip, "Trở nhíp"), (x.LSX_InAB, "In AB"), (x.LSX_CMYK, "CMYK"),
                (x.LSX_MauFa, "Màu pha"), (x.LSX_TheoMau, "Theo mẫu"), (x.LSX_DuMuc, "Đủ mực"), (x.LSX_XemBai, "Xem bài"),
                (x.LSX_KemGhi, "Kẽm ghi"), (x.LSX_KemPhoi, "Kẽm phơi"), (x.LSX_MangBong, "Màng bóng"), (x.LSX_MangMo, "Màng mờ"),
                (x.LSX_CanKeo, "Cán keo"), (x.LSX_BeDoMi, "Bế đồ mi"), (x.LSX_Cat, "Cắt"), (x.LSX_Be, "Bế"), (x.LSX_Can, "Cán"),
                (x.LSX_Dan, "Dán")
            };
            // A mould row with no flags ticked shows as an empty string.
            var khuon = new[] { (x.LSX_KH_CoSan, "Có sẵn"), (x.LSX_KH_CuaKhach, "Của khách"), (x.LSX_KH_Moi, "Mới") };
            Text = "LỆNH SẢN XUẤT - " + deNghi.SoChungTu;
            lvChiTiet.Items.Clear();
            // Null values become "" so every row has two cells. "#,##0.###" keeps at most three
            // decimals, so 1234.5 shows as 1,234.5 under the current culture's separators.
            foreach (var dong in new[]
            {
                ("Số đề nghị", deNghi.SoChungTu + " - " + deNghi.NgayChungTu.Value.ToString("dd/MM/yyyy")),
                ("Khách hàng", khachHang?.Ten),
                ("Địa chỉ giao hàng", deNghi.DiaChiGiaoHang),
                ("Thời gian giao hàng", deNghi.ThoiGianGiaoHang),
                ("Chất liệu", x.TenChatLieu),
                ("Kích thước", x.KhoIn.ToString("#,##0.###") + " x " + x.ChieuDai.ToString("#,##0.###")),
                ("Số lượng", x.SoLuong.ToString("#,##0.###")),
                ("Nội dung in", x.NoiDungIn),
                ("Gia công", x.GiaCong),
                ("Máy in", x.TenLoaiMayIn),
                ("Ghi chú", x.GhiChu),
                ("Số lượng in", x.LSX_SoLuong),
                ("Bù hao", x.LSX_BuHao),
                ("Khổ in", x.LSX_KhoIn),
                ("Loại giấy", x.LSX_LoaiGiay),
                ("Số màu", x.LSX_SoMau),
                ("Tùy chọn", string.Join(", ", tuyChon.Where(t => t.Item1).Select(t => t.Item2))),
                ("Khuôn", string.Join(", ", khuon.Where(t => t.Item1).Select(t => t.Item2))),
                ("Ghi chú sản xuất", x.LSX_GhiChu)
            })
                lvChiTiet.Items.Add(new ListViewItem(new[] { dong.Item1, dong.Item2 ?? "" }));
        }
    }
}
