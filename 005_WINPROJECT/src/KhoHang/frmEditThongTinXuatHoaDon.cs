using System.Windows.Forms;

namespace WIN_PROJECT.KhoHang
{
    /// <summary>
    /// Edits a delivery note's invoice details: whether an invoice is to be issued and what to put
    /// on it. The caller fills both controls, shows the dialog and reads them back unless it was
    /// cancelled.
    /// </summary>
    public partial class frmEditThongTinXuatHoaDon : Form
    {
        public frmEditThongTinXuatHoaDon()
        {
            InitializeComponent();
        }
    }
}
