using System.Windows.Forms;

namespace WIN_PROJECT
{
    /// <summary>
    /// Helpers for the forms that look for an already open window before opening a new one.
    /// </summary>
    public static class Utilities
    {
        /// <summary>
        /// Brings an open form back to the user: restored if it was minimised, then activated.
        /// </summary>
        public static void Restore(Form frm)
        {
            if (frm.WindowState == FormWindowState.Minimized) frm.WindowState = FormWindowState.Normal;
            frm.Activate();
        }
    }
}
