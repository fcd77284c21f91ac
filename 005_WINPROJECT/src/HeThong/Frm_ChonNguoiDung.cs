using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using WIN_PROJECT.Common.List;
using WIN_PROJECT.Document;
using WIN_PROJECT.Services.HETHONG;
using WIN_PROJECT.Untils;

namespace WIN_PROJECT.HeThong
{
    /// <summary>
    /// Picks one user from UserService.GetListNguoiDung. On OK, pReturn holds the chosen row.
    /// </summary>
    public partial class Frm_ChonNguoiDung : BaseForm
    {
        private readonly UserService _UserService;
        public ViewNguoiDung pReturn = null;

        private List<ViewNguoiDung> listAll = new List<ViewNguoiDung>();
        private BindingList<ViewNguoiDung> dataSource = new SortableBindingList<ViewNguoiDung>();

        public Frm_ChonNguoiDung()
        {
            InitializeComponent();
            _UserService = new UserService();
        }

        private void Frm_ChonNguoiDung_Load(object sender, EventArgs e)
        {
            var result = _UserService.GetListNguoiDung();
            if (!CheckResultIsSuccess(result))
            {
                ShowWarning(result.Description);
                return;
            }
            listAll = result.ObjectValue;
            LocDanhSach();
        }

        private void txtTimKiem_TextChanged(object sender, EventArgs e)
        {
            LocDanhSach();
        }

        private void WList_DoubleClick(object sender, EventArgs e)
        {
            cmdChon_Click(sender, e);
        }

        /// <summary>
        /// Grid rows are one ahead of dataSource indexes because of the header row.
        /// </summary>
        private void cmdChon_Click(object sender, EventArgs e)
        {
            if (WList.Row < WList.Rows.Fixed) return;
            pReturn = dataSource[WList.Row - WList.Rows.Fixed];
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Enter picks the current row, even while the grid has the focus.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Enter)
            {
                cmdChon_Click(this, EventArgs.Empty);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Binds the users whose login or staff name holds the search text, ignoring case.
        /// </summary>
        private void LocDanhSach()
        {
            string timKiem = txtTimKiem.Text.Trim().ToUpper();
            dataSource = new SortableBindingList<ViewNguoiDung>(listAll.Where(p => timKiem == ""
                || (p.TenDangNhap ?? "").ToUpper().Contains(timKiem)
                || (p.TenNhanVien ?? "").ToUpper().Contains(timKiem)).ToList());
            WList.DataSource = dataSource;
            WList.Cols["Id"].Visible = false;
            WList.Cols["TenDangNhap"].Width = 150;
            WList.Cols["TenNhomNguoiDung"].Width = 200;
            WList.Cols["TenNhanVien"].Width = 200;
        }
    }
}
