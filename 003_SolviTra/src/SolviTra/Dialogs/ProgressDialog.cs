using System;
using System.Windows.Forms;
using SolviTra.Classes;

namespace SolviTra.Dialogs
{
    /// <summary>
    /// A modeless progress bar for a long job; Cancel sets DialogResult, which the job polls.
    /// </summary>
    public partial class ProgressDialog : Form
    {
        public ProgressDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Show the part done, 0 to 1; the job is aborted once the dialog has been closed.
        /// </summary>
        public void SetProgress(float progress)
        {
            if (IsDisposed)
            {
                throw new ProgressDialogException(ProgressDialogException.ErrorCodes.OperatorAbort);
            }
            prgProgress.Value = (int)Math.Round(Math.Max(0, Math.Min(1, progress)) * prgProgress.Maximum);
        }
    }
}
