using System;
using WIN_PROJECT.Services;
using WIN_PROJECT.Untils;

namespace WIN_PROJECT.QuanLyLuong
{
    /// <summary>
    /// The choices of the bulk allowance entry, read by Frm_PhuCapTangCaList when the dialog closes with OK: the
    /// allowance type, whose lines to start with (none, every employee, or those whose birthday is in cboThang's month,
    /// of the gender in cboNamNu, index 0 for both), the amount and the description of each line.
    /// </summary>
    public partial class Frm_PhuCapTangCa_AddMultiOption : BaseForm
    {
        public Frm_PhuCapTangCa_AddMultiOption()
        {
            InitializeComponent();
        }

        private void Frm_PhuCapTangCa_AddMultiOption_Load(object sender, EventArgs e)
        {
            cboLoaiPhuCap.DataSource = new QuanLyLuongService().GetListLoaiPhuCap().ObjectValue;
            cboLoaiPhuCap.DisplayMember = "Ten";
            cboLoaiPhuCap.ValueMember = "Id";
            cboNamNu.SelectedIndex = 0;
            cboThang.SelectedIndex = DateTime.Now.Month - 1;
        }
    }
}
