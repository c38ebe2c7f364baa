using System.Windows.Forms;

namespace SolviTra
{
    /// <summary>
    /// Chooses the ticker speed of a text layer: index 0 is no ticker, 1 and up the ticker rates.
    /// </summary>
    public partial class TickerTiming : Form
    {
        public TickerTiming()
        {
            InitializeComponent();
            cboSpeed.Items.Add("No ticker");
            foreach (double rate in ContentTextBase.TickerRates)
            {
                cboSpeed.Items.Add(string.Format("{0:0.##} pixels per frame", rate));
            }
            cboSpeed.SelectedIndex = 0;
        }

        public int TickerIndex
        {
            get { return cboSpeed.SelectedIndex; }
            set { cboSpeed.SelectedIndex = (value > 0 && value < cboSpeed.Items.Count) ? value : 0; }
        }
    }
}
