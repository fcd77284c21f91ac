/*
 * On load the form asks LookupService for the printer types of the session's current branch, keeps
 * only the active ones, and binds them to the grid with Id and the flag columns hidden. Chọn, or a
 * double-click on a row, maps the grid row back to the bound list, stores that item and closes the
 * dialog with OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WIN_PROJECT.Common.List;
using WIN_PROJECT.Common.Sercuritys;
using WIN_PROJECT.Document;
using WIN_PROJECT.Services;
using WIN_PROJECT.Untils;

namespace WIN_PROJECT.HangHoa
{
    /// <summary>
    /// Picks one of the active printer types of the session's branch; on OK valueReturn holds it.
    /// </summary>
    public partial class Frm_ChonMayIn : BaseForm
    {
        public ViewLoaiMayIn valueReturn;

        private readonly LookupService _LookupService = new LookupService();
        private SortableBindingList<ViewLoaiMayIn> dataSource = new SortableBindingList<ViewLoaiMayIn>();

        public Frm_ChonMayIn()
        {
            InitializeComponent();
        }

        private void Frm_ChonMayIn_Load(object sender, EventArgs e)
        {
            var response = _LookupService.GetListLoaiMayIn(new List<int> { Session.currentChiNhanh.Id });
            if (!CheckResultIsSuccess(response))
            {
                ShowWarning(response.Description);
                return;
            }
            // Each row is built anew rather than reused, so KichHoat is always true and MaChiNhanh
            // is the session branch's Ma, whatever the service returned.
            dataSource = new SortableBindingList<ViewLoaiMayIn>(response.ObjectValue.Where(p => p.KichHoat == true)
                .Select(p => new ViewLoaiMayIn { Id = p.Id, Ten = p.Ten, KichHoat = true, MaChiNhanh = Session.currentChiNhanh.Ma }).ToList());
            WList.DataSource = dataSource;
            WList.Cols["Id"].Visible = false;
            WList.Cols["Chon"].Visible = false;
            WList.Cols["KichHoat"].Visible = false;
            WList.Cols["Ten"].Width = 250;
        }

        private void cmdChon_Click(object sender, EventArgs e)
        {
            // Grid rows before Rows.Fixed are headers, so the list index is the grid row minus
            // Rows.Fixed; with one fixed row, grid row 3 gives dataSource[2]. A header row or a
            // row past the list leaves the dialog open with valueReturn unchanged.
            if (WList.Row < WList.Rows.Fixed || WList.Row - WList.Rows.Fixed >= dataSource.Count) return;
            valueReturn = dataSource[WList.Row - WList.Rows.Fixed];
            DialogResult = DialogResult.OK;
        }

        private void WList_DoubleClick(object sender, EventArgs e)
        {
            // The same bounds check runs here, so double-clicking the header row does nothing.
            cmdChon_Click(sender, e);
        }
    }
}
