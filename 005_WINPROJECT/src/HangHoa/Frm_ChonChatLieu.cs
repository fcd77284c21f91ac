using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WIN_PROJECT.Common.List;
using WIN_PROJECT.Document;
using WIN_PROJECT.Services;
using WIN_PROJECT.Untils;

namespace WIN_PROJECT.HangHoa
{
    /// <summary>
    /// Picks a material by its code, the barcode that the documents look materials up by. The code
    /// and name filters open as the caller left them and go back in pFilterCode and pFilterName.
    /// "Chọn" returns the code in pReturnValue with OK. When the caller sets objAddItemCode,
    /// "Thêm" hands the code to it and the picker stays open for the next material.
    /// </summary>
    public partial class Frm_ChonChatLieu : BaseForm
    {
        public Action<string, int> objAddItemCode;
        public string pFilterCode = "";
        public string pFilterName = "";
        public string pReturnValue = "";

        private readonly ChatLieuService _ChatLieuService = new ChatLieuService();
        private List<ViewChatLieu> listAll = new List<ViewChatLieu>();
        private SortableBindingList<ViewChatLieu> dataSource = new SortableBindingList<ViewChatLieu>();

        public Frm_ChonChatLieu()
        {
            InitializeComponent();
        }

        public Frm_ChonChatLieu(string filterCode, string filterName) : this()
        {
            pFilterCode = filterCode ?? "";
            pFilterName = filterName ?? "";
        }

        private void Frm_ChonChatLieu_Load(object sender, EventArgs e)
        {
            cmdThem.Visible = objAddItemCode != null;
            txtMa.Text = pFilterCode;
            txtTen.Text = pFilterName;
            var response = _ChatLieuService.GetListFormChonChatLieu();
            if (!CheckResultIsSuccess(response))
            {
                ShowWarning(response.Description);
                return;
            }
            listAll = response.ObjectValue;
            isLoaded = true;
            LocDanhSach();
        }

        private void txtLoc_TextChanged(object sender, EventArgs e)
        {
            pFilterCode = txtMa.Text;
            pFilterName = txtTen.Text;
            if (isLoaded) LocDanhSach();
        }

        /// <summary>
        /// Binds the materials whose code holds the code filter and whose name holds the name
        /// filter, ignoring case.
        /// </summary>
        private void LocDanhSach()
        {
            string ma = txtMa.Text.Trim().ToUpper(), ten = txtTen.Text.Trim().ToUpper();
            dataSource = new SortableBindingList<ViewChatLieu>(listAll
                .Where(p => (p.Ma ?? "").ToUpper().Contains(ma) && (p.Ten ?? "").ToUpper().Contains(ten)).ToList());
            WList.DataSource = dataSource;
            WList.Cols["Id"].Visible = false;
            WList.Cols["DonGia"].Visible = false;
            WList.Cols["Ma"].Width = 100;
            WList.Cols["Ten"].Width = 300;
        }

        private ViewChatLieu ChatLieuDangChon()
        {
            if (WList.Row < WList.Rows.Fixed || WList.Row - WList.Rows.Fixed >= dataSource.Count) return null;
            return dataSource[WList.Row - WList.Rows.Fixed];
        }

        private void cmdChon_Click(object sender, EventArgs e)
        {
            var chatLieu = ChatLieuDangChon();
            if (chatLieu == null) return;
            pReturnValue = chatLieu.Ma;
            DialogResult = DialogResult.OK;
        }

        private void cmdThem_Click(object sender, EventArgs e)
        {
            var chatLieu = ChatLieuDangChon();
            if (chatLieu == null) return;
            objAddItemCode(chatLieu.Ma, -1);
        }

        private void WList_DoubleClick(object sender, EventArgs e)
        {
            cmdChon_Click(sender, e);
        }
    }
}
