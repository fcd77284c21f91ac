using System.Windows.Forms;

namespace WIN_PROJECT.Common
{
    /// <summary>
    /// The base of the program's user controls, as BaseForm is of its forms: the isLoaded flag that
    /// handlers check while a list is rebuilt, and the warning box.
    /// </summary>
    public class BaseUserControl : UserControl
    {
        public bool isLoaded = false;

        public void ShowWarning(string message)
        {
            MessageBox.Show(message, "WIN - Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning,
                           MessageBoxDefaultButton.Button1);
        }
    }
}
