using System;
using System.Windows.Forms;

namespace WIN_PROJECT
{
    /// <summary>
    /// The "please wait" box. ShowDialog runs the work handed to InitBackgroundWorker, then its
    /// completion, and closes. The work hides, fills and shows the caller's controls, so both run on
    /// the UI thread once the box is on screen; SetText repaints the message between steps.
    /// </summary>
    public partial class frmLoading : Form
    {
        public delegate void WorkHandler(object[] args);

        private WorkHandler _work, _completed;

        public frmLoading()
        {
            InitializeComponent();
        }

        public void InitBackgroundWorker(WorkHandler work, WorkHandler completed)
        {
            _work = work;
            _completed = completed;
        }

        public void SetText(string text)
        {
            lblText.Text = text;
            lblText.Refresh();
        }

        private void frmLoading_Shown(object sender, EventArgs e)
        {
            try
            {
                _work?.Invoke(new object[0]);
                _completed?.Invoke(new object[0]);
            }
            finally
            {
                Close();
            }
        }
    }
}
