using System.Windows.Forms;

namespace SolviTra
{
    /// <summary>
    /// Asks for the frame count of one phase of a layer.
    /// </summary>
    public partial class FramePrompt : Form
    {
        public FramePrompt()
        {
            InitializeComponent();
        }

        public int Frames
        {
            get { return (int)nudFrames.Value; }
            set { nudFrames.Value = value; }
        }
    }
}
