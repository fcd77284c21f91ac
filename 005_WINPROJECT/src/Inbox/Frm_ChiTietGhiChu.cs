using System;
using System.Linq;
using WIN_PROJECT.Models.Base;
using WIN_PROJECT.Untils;

namespace WIN_PROJECT.Inbox
{
    /// <summary>
    /// One work note in full, read only: its type, title, sender, receiver, and when it was sent,
    /// seen, processed (with the result) and cancelled. Opened from the sent notes list.
    /// </summary>
    public partial class Frm_ChiTietGhiChu : BaseForm
    {
        public int GhiChuCongViec_Id;

        public Frm_ChiTietGhiChu()
        {
            InitializeComponent();
        }

        private void Frm_ChiTietGhiChu_Load(object sender, EventArgs e)
        {
            using (QUARIRELEntities db = new QUARIRELEntities())
            {
                GhiChuCongViec model = db.GhiChuCongViecs.Find(GhiChuCongViec_Id);
                txtLoaiGhiChu.Text = db.LoaiGhiChuCongViecs.Where(x => x.Id == model.LoaiGhiChuCongViec_Id).Select(x => x.Ten).FirstOrDefault();
                txtTieuDeGhiChu.Text = model.TieuDeGhiChu;
                txtNguoiGui.Text = db.DoiTuongs.Where(x => x.Id == model.NguoiGui_Id).Select(x => x.Ten).FirstOrDefault();
                txtNguoiNhan.Text = db.DoiTuongs.Where(x => x.Id == model.NguoiNhan_Id).Select(x => x.Ten).FirstOrDefault();
                txtNgayGui.Text = Ngay(model.NgayGui);
                chkIsDaXem.Checked = model.IsDaXem;
                txtNgayXem.Text = Ngay(model.NgayXem);
                // A note not yet processed has result 0, as the sent notes list shows it.
                txtKetQuaXuLy.Text = model.KetQuaXuLy_Id == 0 ? "Chưa xử lý"
                    : db.KetQuaXuLies.Where(x => x.Id == model.KetQuaXuLy_Id).Select(x => x.Ten).FirstOrDefault();
                txtNgayXuLy.Text = Ngay(model.NgayXuLy);
                chkIsHuy.Checked = model.IsHuy;
                txtNgayHuy.Text = Ngay(model.NgayHuy);
            }
        }

        static string Ngay(DateTime? value)
        {
            return value.HasValue ? value.Value.ToString("dd/MM/yyyy HH:mm:ss") : "";
        }

        private void cmdQuit_Click(object sender, EventArgs e)
        {
            // Close, not Dispose: the form is a dialog (ShowDialog), and Close ends its modal loop.
            this.Close();
        }
    }
}
