using System;
using System.Linq;
using System.Windows.Forms;
using WIN_PROJECT.BaoCao;
using WIN_PROJECT.Common.Sercuritys;
using WIN_PROJECT.DoiTuongs;
using WIN_PROJECT.DungChung;
using WIN_PROJECT.HangHoa;
using WIN_PROJECT.HeThong;
using WIN_PROJECT.HoaHong;
using WIN_PROJECT.KhoHang;
using WIN_PROJECT.Inbox;
using WIN_PROJECT.KhoHang;
using WIN_PROJECT.QuanLyLuong;
using WIN_PROJECT.QuanLyLuongNew;
using WIN_PROJECT.ThuChi;

namespace WIN_PROJECT
{
    /// <summary>
    /// The main window: a menu, grouped like the folders, that opens each form the user works
    /// from. Each form checks the user's rights in its own Load.
    /// </summary>
    public class Frm_Main : Form
    {
        public Frm_Main()
        {
            InitializeComponent();
            this.Text = "WIN_PROJECT - " + Session.currentNguoiDung.TenDangNhap + " - " + Session.currentChiNhanh.Ten;

            mnuDanhMuc.DropDownItems.Add("Quốc gia", null, (s, e) => Open(new Frm_QuocGia()));
            mnuDanhMuc.DropDownItems.Add("Ngân hàng", null, (s, e) => Open(new Frm_NganHang()));
            mnuDanhMuc.DropDownItems.Add("Khách hàng", null, (s, e) => Open(new Frm_KhachHang()));

            mnuHangHoa.DropDownItems.Add("Hàng hóa", null, (s, e) => Open(new Frm_HangHoa()));
            mnuHangHoa.DropDownItems.Add("Nhóm chất liệu", null, (s, e) => Open(new Frm_NhomHangHoa()));
            mnuHangHoa.DropDownItems.Add("Đơn vị tính", null, (s, e) => Open(new Frm_DonViTinh()));
            mnuHangHoa.DropDownItems.Add("Kho hàng", null, (s, e) => Open(new Frm_KhoHang()));
            mnuHangHoa.DropDownItems.Add("Kết quả xử lý", null, (s, e) => Open(new Frm_KetQuaXuLy()));
            mnuHangHoa.DropDownItems.Add("Loại ghi chú công việc", null, (s, e) => Open(new Frm_LoaiGhiChuCongViec()));
            mnuHangHoa.DropDownItems.Add("Loại ghi chú thu chi", null, (s, e) => Open(new Frm_LoaiGhiChuThuChi()));
            mnuHangHoa.DropDownItems.Add("Loại máy in", null, (s, e) => Open(new Frm_LoaiMayIn()));
            mnuHangHoa.DropDownItems.Add("Loại nhân viên", null, (s, e) => Open(new Frm_LoaiNhanVien()));
            mnuHangHoa.DropDownItems.Add("Phiếu giao hàng", null, (s, e) => Open(new Frm_GiaoHangList()));
            mnuHangHoa.DropDownItems.Add("Danh sách giao hàng chi tiết", null, (s, e) => Open(new Frm_DanhSachGiaoHangChiTiet()));
            mnuHangHoa.DropDownItems.Add("Khách trả hàng", null, (s, e) => Open(new Frm_KhachTraHang()));

            mnuKhoHang.DropDownItems.Add("Đề nghị", null, (s, e) => Open(new Frm_DeNghiList()));
            mnuKhoHang.DropDownItems.Add("Xử lý đề nghị", null, (s, e) => Open(new Frm_XuLyDeNghi()));
            mnuKhoHang.DropDownItems.Add("Xuất hóa đơn", null, (s, e) => Open(new XuatHD.Frm_XuatHoaDonList()));

            mnuThuChi.DropDownItems.Add("Phiếu thu, chi, báo có, báo nợ", null, (s, e) => Open(new Frm_ChungTuQuy()));
            mnuThuChi.DropDownItems.Add("Số dư đầu kỳ công nợ khách hàng", null, (s, e) => Open(new Frm_SoDuDauKyCongNoKhachHang()));
            mnuThuChi.DropDownItems.Add("Số dư đầu kỳ công nợ nhà cung cấp", null, (s, e) => Open(new Frm_SoDuDauKyCongNoNhaCungCap()));
            mnuThuChi.DropDownItems.Add("Số dư đầu kỳ nợ lương nhân viên", null, (s, e) => Open(new Frm_SoDuDauKyCongNoNhanVien()));

            mnuBaoCao.DropDownItems.Add("Công nợ khách hàng chi tiết", null, (s, e) => Open(new Frm_BaoCaoCongNoKhachHang_ChiTiet()));
            mnuBaoCao.DropDownItems.Add("Công nợ khách hàng tổng hợp", null, (s, e) => Open(new Frm_BaoCaoCongNoKhachHang_TongHop()));
            mnuBaoCao.DropDownItems.Add("Công nợ nhà cung cấp chi tiết", null, (s, e) => Open(new Frm_BaoCaoCongNoNhaCungCap_ChiTiet()));
            mnuBaoCao.DropDownItems.Add("Công nợ nhà cung cấp tổng hợp", null, (s, e) => Open(new Frm_BaoCaoCongNoNhaCungCap_TongHop()));

            mnuLuong.DropDownItems.Add("Loại tăng giảm lương", null, (s, e) => Open(new Frm_LoaiTangGiamLuong()));
            mnuLuong.DropDownItems.Add("Lương cơ bản", null, (s, e) => Open(new Frm_LuongCoBan()));
            mnuLuong.DropDownItems.Add("Nghỉ, vắng", null, (s, e) => Open(new Frm_NghiKhongPhep()));
            mnuLuong.DropDownItems.Add("Phụ cấp, tăng ca", null, (s, e) => Open(new Frm_PhuCapTangCaList()));
            mnuLuong.DropDownItems.Add("Tạm ứng", null, (s, e) => Open(new Frm_TamUng()));
            mnuLuong.DropDownItems.Add("Bảng lương", null, (s, e) => Open(new Frm_BangLuongList()));

            mnuHoaHong.DropDownItems.Add("Cấu hình doanh số thưởng", null, (s, e) => Open(new Frm_CauHinhDoanhSo()));

            ToolStripMenuItem mnuInbox = new ToolStripMenuItem("Hộp thư");
            menuStrip1.Items.Insert(menuStrip1.Items.IndexOf(mnuHeThong), mnuInbox);
            mnuInbox.DropDownItems.Add("Công việc đã gửi", null, (s, e) => ShowControl(new ctrCongViecDaGui()));

            mnuHeThong.DropDownItems.Add("Nhóm người dùng", null, (s, e) => Open(new Frm_NhomNguoiDung()));
            mnuHeThong.DropDownItems.Add("Phân quyền người dùng", null, (s, e) => Open(new Frm_PhanQuyenNguoiDung()));
            mnuHeThong.DropDownItems.Add("Phân quyền nhóm người dùng", null, (s, e) => Open(new Frm_PhanQuyenNhomNguoiDung()));
            mnuHeThong.DropDownItems.Add("Thoát", null, (s, e) => Close());
        }

        /// <summary>
        /// Shows the form. A form the user has no view right on warns and disposes itself in its Load;
        /// Mono's Show then throws ObjectDisposedException for a form that starts maximised.
        /// </summary>
        private static void Open(Form frm)
        {
            try { frm.Show(); }
            catch (ObjectDisposedException) when (frm.IsDisposed) { }
        }

        /// <summary>
        /// Fills the main window with a user control (the inbox lists), in place of the one shown before.
        /// </summary>
        private void ShowControl(UserControl ctr)
        {
            foreach (UserControl old in Controls.OfType<UserControl>().ToList()) old.Dispose();
            ctr.Dock = DockStyle.Fill;
            Controls.Add(ctr);
            ctr.BringToFront();
        }

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnuDanhMuc;
        private System.Windows.Forms.ToolStripMenuItem mnuHangHoa;
        private System.Windows.Forms.ToolStripMenuItem mnuKhoHang;
        private System.Windows.Forms.ToolStripMenuItem mnuThuChi;
        private System.Windows.Forms.ToolStripMenuItem mnuBaoCao;
        private System.Windows.Forms.ToolStripMenuItem mnuLuong;
        private System.Windows.Forms.ToolStripMenuItem mnuHoaHong;
        private System.Windows.Forms.ToolStripMenuItem mnuHeThong;

        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mnuDanhMuc = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHangHoa = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuKhoHang = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuThuChi = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBaoCao = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLuong = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHoaHong = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHeThong = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.mnuDanhMuc,
                this.mnuHangHoa,
                this.mnuKhoHang,
                this.mnuThuChi,
                this.mnuBaoCao,
                this.mnuLuong,
                this.mnuHoaHong,
                this.mnuHeThong});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(800, 24);
            // 
            // mnuDanhMuc
            // 
            this.mnuDanhMuc.Name = "mnuDanhMuc";
            this.mnuDanhMuc.Text = "Danh mục";
            // 
            // mnuHangHoa
            // 
            this.mnuHangHoa.Name = "mnuHangHoa";
            this.mnuHangHoa.Text = "Hàng hóa";
            // 
            // mnuKhoHang
            // 
            this.mnuKhoHang.Name = "mnuKhoHang";
            this.mnuKhoHang.Text = "Kho hàng";
            // 
            // mnuThuChi
            // 
            this.mnuThuChi.Name = "mnuThuChi";
            this.mnuThuChi.Text = "Thu chi";
            // 
            // mnuBaoCao
            // 
            this.mnuBaoCao.Name = "mnuBaoCao";
            this.mnuBaoCao.Text = "Báo cáo";
            // 
            // mnuLuong
            // 
            this.mnuLuong.Name = "mnuLuong";
            this.mnuLuong.Text = "Lương";
            // 
            // mnuHoaHong
            // 
            this.mnuHoaHong.Name = "mnuHoaHong";
            this.mnuHoaHong.Text = "Hoa hồng";
            // 
            // mnuHeThong
            // 
            this.mnuHeThong.Name = "mnuHeThong";
            this.mnuHeThong.Text = "Hệ thống";
            // 
            // Frm_Main
            // 
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Frm_Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
