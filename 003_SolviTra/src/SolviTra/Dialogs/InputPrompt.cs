using System;
using System.Windows.Forms;

namespace SolviTra
{
    /// <summary>
    /// Asks for one line of text; when the input is required, OK waits for some.
    /// </summary>
    public partial class InputPrompt : Form
    {
        private bool m_Required;

        public InputPrompt(string prompt, bool required)
        {
            InitializeComponent();
            lblPrompt.Text = prompt;
            m_Required = required;
            tbxInput_TextChanged(this, EventArgs.Empty);
        }

        public string Input
        {
            get { return tbxInput.Text.Trim(); }
            set { tbxInput.Text = value; }
        }

        private void tbxInput_TextChanged(object sender, EventArgs e)
        {
            btnOk.Enabled = !m_Required || Input.Length > 0;
        }
    }
}
