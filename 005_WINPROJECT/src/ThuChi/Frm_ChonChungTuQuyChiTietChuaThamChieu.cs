using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using WIN_PROJECT.Common.List;
using WIN_PROJECT.Document;
using WIN_PROJECT.Services;
using WIN_PROJECT.Untils;

namespace WIN_PROJECT.ThuChi
{
    /// <summary>
    /// Picks the customer's receipt lines of the current branch that reference no document yet,
    /// for the caller to link them to one (a delivery note). The caller sets cFrm_KhachHang_Id;
    /// cFrm_ValueReturn stays null unless lines are ticked and chosen.
    /// </summary>
    public partial class Frm_ChonChungTuQuyChiTietChuaThamChieu : BaseForm
    {
        private readonly ChungTuQuyService _ChungTuQuyService;
        private readonly DoiTuongService _DoiTuongService;
        private SortableBindingList<ViewChungTuQuyChiTietChuaThamChieu> dataSource = new SortableBindingList<ViewChungTuQuyChiTietChuaThamChieu>();

        public int cFrm_KhachHang_Id = 0;
        public List<ViewChungTuQuyChiTietChuaThamChieu> cFrm_ValueReturn = null;

        public Frm_ChonChungTuQuyChiTietChuaThamChieu()
        {
            InitializeComponent();
            _ChungTuQuyService = new ChungTuQuyService();
            _DoiTuongService = new DoiTuongService();
        }

        private void Frm_ChonChungTuQuyChiTietChuaThamChieu_Load(object sender, EventArgs e)
        {
            var kh = _DoiTuongService.GetKhachHangById(cFrm_KhachHang_Id);
            if (CheckResultIsSuccess(kh))
            {
                txtMaKH.Text = kh.ObjectValue.MaDoiTuong;
                txtTenKH.Text = kh.ObjectValue.Ten;
            }
            var result = _ChungTuQuyService.GetListChungTuQuyChiTietChuaThamChieu(currentChiNhanhId, cFrm_KhachHang_Id);
            if (!CheckResultIsSuccess(result))
            {
                ShowWarning(result.Description);
                return;
            }
            dataSource = new SortableBindingList<ViewChungTuQuyChiTietChuaThamChieu>(result.ObjectValue);
            WList.DataSource = dataSource;
            WList.Cols["ChungTuQuy_Id"].Visible = false;
            WList.Cols["ChungTuQuyChiTiet_Id"].Visible = false;
            WList.Cols["Chon"].Width = 40;
            WList.Cols["MaChiNhanh"].Width = 50;
            WList.Cols["SoChungTu"].Width = 120;
            WList.Cols["NgayChungTu"].Width = 100;
            WList.Cols["NgayChungTu"].Format = "dd/MM/yyyy";
            WList.Cols["SoTien"].Width = 100;
            WList.Cols["SoTien"].Format = "###,###,##0";
            WList.Cols["DienGiai"].Width = 300;
        }

        private void WList_BeforeEdit(object sender, RowColEventArgs e)
        {
            // Only the tick column is editable.
            if (WList.Cols[e.Col].Name != "Chon") e.Cancel = true;
        }

        private void cmdChon_Click(object sender, EventArgs e)
        {
            var chon = dataSource.Where(x => x.Chon).ToList();
            if (chon.Count == 0)
            {
                ShowWarning("Chưa chọn phiếu thu nào để tham chiếu!");
                return;
            }
            cFrm_ValueReturn = chon;
            Close();
        }

        private void cmdQuit_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
