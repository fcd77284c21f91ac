using System;
using System.Globalization;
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

        /// <summary>
        /// On OK the typed quantity becomes the box's value, also when the box has not taken the
        /// text yet (Mono's NumericUpDown reads its value without doing so).
        /// </summary>
        private void Frm_XuLyDeNghi_CheckSoLuong_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK && decimal.TryParse(txtSoLuong.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out decimal soLuong))
                txtSoLuong.Value = Math.Max(txtSoLuong.Minimum, Math.Min(txtSoLuong.Maximum, soLuong));
        }
    }
}
