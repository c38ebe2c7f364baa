using System.Windows.Forms;

namespace SolviTra
{
    /// <summary>
    /// Chooses what a video layer does when the video is shorter than the layer.
    /// </summary>
    public partial class VideoTiming : Form
    {
        public VideoTiming()
        {
            InitializeComponent();
        }

        public VideoOptions VideoOption
        {
            get
            {
                if (rbnFreeze.Checked) return VideoOptions.Freeze;
                if (rbnAdjust.Checked) return VideoOptions.Adjust;
                return VideoOptions.Repeat;
            }
            set
            {
                rbnRepeat.Checked = value == VideoOptions.Repeat;
                rbnFreeze.Checked = value == VideoOptions.Freeze;
                rbnAdjust.Checked = value == VideoOptions.Adjust;
            }
        }
    }
}
