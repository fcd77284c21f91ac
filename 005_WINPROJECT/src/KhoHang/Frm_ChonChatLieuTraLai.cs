/*
 * Lets the user pick a delivery note, lists its materials in the grid, and hands the ticked rows
 * back to the calling form. Load binds an empty list and sets up the columns. The note button
 * opens a picker and refills the same bound list with that note's materials. BeforeEdit allows
 * only the tick box to change. The confirm button collects ticked rows into cFrm_ValueReturn and
 * closes. The caller reads that field after the form closes; it stays null unless the confirm
 * button was clicked.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WIN_PROJECT.Untils;
using WIN_PROJECT.Services;
using WIN_PROJECT.Models.Enum;
using WIN_PROJECT.Document;
using WIN_PROJECT.Common.List;


namespace WIN_PROJECT.KhoHang
{
    public partial class Frm_ChonChatLieuTraLai : BaseForm
    {
        public Frm_KhachTraHang frmCall;
        readonly ChatLieuService _ChatLieuService;
        readonly KhoHangService _KhoHangService;

        /// <summary>
        /// Passed on to the delivery-note picker.
        /// </summary>
        public int cFrm_KhachHangId = 0;
        /// <summary>
        /// Set to the Id of the note last chosen in the picker.
        /// </summary>
        public Guid cFrm_HoaDonBanHangId = Guid.Empty;
        /// <summary>
        /// Bound to WList in Load; later loads clear and refill this same instance so the grid
        /// keeps its column setup.
        /// </summary>
        SortableBindingList<ViewChatLieuChonTraLai> dataSource = new SortableBindingList<ViewChatLieuChonTraLai>();
        public List<ViewChatLieuChonTraLai> cFrm_ValueReturn = null;


        public Frm_ChonChatLieuTraLai()
        {
            InitializeComponent();
            _KhoHangService = new KhoHangService();
            _ChatLieuService = new ChatLieuService();
        }

        private void Frm_ChonHangTraLai_Load(object sender, EventArgs e)
        {          

            List<ViewChatLieuChonTraLai> data = new List<ViewChatLieuChonTraLai>();

            // Binding the typed list, even when empty, gives the grid its named columns, which the
            // lookups below need.
            dataSource = new SortableBindingList<ViewChatLieuChonTraLai>(data);
            WList.DataSource = dataSource;

            WList.Cols["Id"].Visible = false;
            WList.Cols["GiaoHang_Id"].Visible = false;
            WList.Cols["ChatLieu_Id"].Visible = false;


            WList.Cols["Chon"].Width = 40;
            WList.Cols["SoChungTuGiaoHang"].Width = 100;
            WList.Cols["MaChatLieu"].Width = 80;
            WList.Cols["TenChatLieu"].Width = 350;
            WList.Cols["TenChatLieu"].AllowEditing = false;
            WList.Cols["KhoIn"].Width = 70;
            WList.Cols["KhoIn"].AllowEditing = false;
            WList.Cols["ChieuDai"].Width = 70;
            WList.Cols["ChieuDai"].AllowEditing = false;
            WList.Cols["TinhDonGiaTheoM2"].Width = 50;
            WList.Cols["TinhDonGiaTheoM2"].DataType = Type.GetType("System.Boolean");
            WList.Cols["TinhDonGiaTheoM2"].AllowEditing = false;
            WList.Cols["SoM2"].Width = 70;
            WList.Cols["SoM2"].AllowEditing = false;
            WList.Cols["SoLuong"].Width = 70;
            WList.Cols["DonGia"].Width = 80;
            // The first two columns stay in view when the grid scrolls sideways.
            WList.Cols.Frozen = 2;



            WList.Cols["Chon"].DataType = Type.GetType("System.Boolean");
            WList.Cols["Chon"].TextAlignFixed = C1.Win.C1FlexGrid.TextAlignEnum.CenterCenter;

            WList.Cols["KhoIn"].DataType = Type.GetType("System.Decimal");
            WList.Cols["KhoIn"].Format = "###,###,##0.###";

            WList.Cols["ChieuDai"].DataType = Type.GetType("System.Decimal");
            WList.Cols["ChieuDai"].Format = "###,###,##0.###";

            WList.Cols["SoM2"].DataType = Type.GetType("System.Decimal");
            WList.Cols["SoM2"].Format = "###,###,##0.###";

            WList.Cols["SoLuong"].DataType = Type.GetType("System.Decimal");
            WList.Cols["SoLuong"].Format = "###,###,##0.###";
            WList.Cols["DonGia"].DataType = Type.GetType("System.Decimal");

            WList.Cols["DonGia"].Format = "###,###,##0.###";
        }

        private void cmdChonHoaDon_Click(object sender, EventArgs e)
        {
            var frm = new Frm_GiaoHangList();
            frm.cFrm_KhachHangId = cFrm_KhachHangId;
            frm.cFrm_FormTask = FormTask.ADD;
            frm.ShowDialog();

            // A null result means the picker closed without a choice, so the current note and rows
            // are kept.
            if (frm.cFrm_ValueReturn != null)
            {
                txtSoChungTuHDBH.Text = frm.cFrm_ValueReturn.SoChungTu.Trim();
                cFrm_HoaDonBanHangId = frm.cFrm_ValueReturn.Id;
                LoadDanhSachHangHoa(frm.cFrm_ValueReturn.Id, frm.cFrm_ValueReturn.SoChungTu.Trim());
            }
        }

        private void LoadDanhSachHangHoa(Guid Id, string SoChungTuHDBH)
        {

            var serviceResult = _ChatLieuService.GetListChatLieuChonTraLai(Id, SoChungTuHDBH);
            // Clearing before checking the result means a failed load leaves the grid empty
            // instead of showing the previous note's rows.
            dataSource.Clear();
            if (CheckResultIsSuccess(serviceResult))
            {

                foreach (var item in serviceResult.ObjectValue)
                {
                    dataSource.Add(item);
                }
            }
        }

        private void WList_BeforeEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            string colName = WList.Cols[e.Col].Name;
            // Every column except the tick box is blocked here, including SoLuong and DonGia,
            // which Load leaves editable.
            if (colName != "Chon") e.Cancel = true;

        }

        private void cmdChon_Click(object sender, EventArgs e)
        {
            cFrm_ValueReturn = new List<ViewChatLieuChonTraLai>();

            foreach (ViewChatLieuChonTraLai item in dataSource)
            {
                if (item.Chon) cFrm_ValueReturn.Add(item);
            }

            // With nothing ticked, the form stays open and the list stays empty rather than null.
            if (cFrm_ValueReturn.Count == 0)
            {
                ShowWarning("Chưa chọn hàng hóa nào để trả lại!");
                return;
            }

            // Closing returns control to the caller, which then reads cFrm_ValueReturn.
            this.Close();
        }
    }
}
