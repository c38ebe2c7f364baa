/*
 * Edits a first and a last frame number in two spinners that are kept in order. After each change
 * it raises SetFirst or SetLast, so the owner can show that frame, and it rewrites a status line
 * with the current frame, the frame count and the length of the span. OK, Cancel and the user
 * closing the window all only hide the form with that result, so the same instance can be shown
 * again; each showing resets the result to None.
 */
using System;
using System.Windows.Forms;

namespace SolviTra
{
    /// <summary>
    /// Sets the first and last frame of a video, beside its owner, which shows each limit as it is set
    /// (SetFirst, SetLast). OK or Cancel hides the form with that DialogResult; the owner reads the limits.
    /// </summary>
    public partial class FrameLimits : Form
    {
        private int m_FrameRate;
        private int m_FrameCount;
        private int m_FrameCurrent;

        public event EventHandler SetFirst;
        public event EventHandler SetLast;

        public FrameLimits()
        {
            InitializeComponent();
        }

        public int FrameRate
        {
            get { return m_FrameRate; }
            set { m_FrameRate = value; UpdateStatus(); }
        }

        public int FrameCount
        {
            get { return m_FrameCount; }
            set
            {
                m_FrameCount = value;
                // Both spinners take the count as their maximum, and at least 1 even when the
                // count is 0.
                nudFirst.Maximum = nudLast.Maximum = Math.Max(1, value);
                UpdateStatus();
            }
        }

        public int FrameCurrent
        {
            get { return m_FrameCurrent; }
            set { m_FrameCurrent = value; UpdateStatus(); }
        }

        public int FrameFirst
        {
            get { return (int)nudFirst.Value; }
            set { nudFirst.Value = value; }
        }

        public int FrameLast
        {
            get { return (int)nudLast.Value; }
            set { nudLast.Value = value; }
        }

        private void UpdateStatus()
        {
            // The span counts both ends: first 10 and last 34 give 25 frames, which at a rate of
            // 25 shows as 1.0 s. A rate of 0 or less leaves the seconds out.
            int frames = FrameLast - FrameFirst + 1;
            lblStatus.Text = string.Format("Frame {0} of {1}; {2} frames", m_FrameCurrent, m_FrameCount, frames) +
                (m_FrameRate > 0 ? string.Format(" = {0:0.0} s", (double)frames / m_FrameRate) : "");
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            if (Visible)
            {
                DialogResult = DialogResult.None;
            }
            base.OnVisibleChanged(e);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Closing the window cancels, and keeps the form for the next time.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                btnCancel_Click(this, EventArgs.Empty);
            }
            base.OnFormClosing(e);
        }

        private void nudFirst_ValueChanged(object sender, EventArgs e)
        {
            // When first passes last, last is raised to match. That runs nudLast_ValueChanged at
            // once, so SetLast fires before SetFirst. The handler for last mirrors this.
            nudLast.Value = Math.Max(nudLast.Value, nudFirst.Value);
            UpdateStatus();
            if (SetFirst != null)
            {
                SetFirst(this, EventArgs.Empty);
            }
        }

        private void nudLast_ValueChanged(object sender, EventArgs e)
        {
            nudFirst.Value = Math.Min(nudFirst.Value, nudLast.Value);
            UpdateStatus();
            if (SetLast != null)
            {
                SetLast(this, EventArgs.Empty);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Hide();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Hide();
        }
    }
}
