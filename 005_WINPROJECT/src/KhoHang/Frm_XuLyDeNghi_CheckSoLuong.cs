using System.Windows.Forms;

namespace WIN_PROJECT.KhoHang
{
    /// <summary>
    /// Asks the quantity actually printed before a request line is marked complete; the production
    /// desk compares it with the line's quantity.
    /// </summary>
    public partial class Frm_XuLyDeNghi_CheckSoLuong : Form
    {
        public Frm_XuLyDeNghi_CheckSoLuong()
        {
            InitializeComponent();
        }
    }
}
