using System;
using System.Windows.Forms;
using WIN_PROJECT.HeThong;

namespace WIN_PROJECT
{
    static class Program
    {
        /// <summary>
        /// Login first (it fills Session before any other form is built), then the main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            using (Frm_DangNhap frm = new Frm_DangNhap())
            {
                if (frm.ShowDialog() != DialogResult.OK) return;
            }
            Application.Run(new Frm_Main());
        }
    }
}
