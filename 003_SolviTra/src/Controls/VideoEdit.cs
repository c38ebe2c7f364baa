/*
 * A user control for choosing part of a video file and importing it. The file comes from the File
 * button, a drop or a paste, and SetVideo starts playback. Playback fires the Playing event, which
 * calls RecomputeNumFrames; the first call after a new file sets the frame ranges and reads the
 * video size (UpdateVideoSize). That size sets the on-screen selection boundary, the maximized
 * selection box and the list of import sizes. Frame position is kept in step across the player,
 * track bar and frame spinners by converting between frames and VLC's 0..1 position. ImportVideo
 * converts the chosen frame range at the chosen size, builds a ContentVideo whose window is the
 * selection rectangle, and raises VideoImported.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using SolviTra.Classes;

using Vlc.DotNet.Core;
using Vlc.DotNet.Core.Interops.Signatures.LibVlc.Media;
using Vlc.DotNet.Core.Medias;
using Vlc.DotNet.Forms;

namespace SolviTra.Controls
{
    public partial class VideoEdit : UserControl
    {
        /// <summary>
        /// Paste entry of the context menu; its Enabled state is refreshed on each popup from
        /// CanPasteVideo.
        /// </summary>
        private MenuItem mnuItemPaste;

        /// <summary>
        /// Carries the ContentVideo built by ImportVideo to VideoImported subscribers.
        /// </summary>
        public class VideoImportedEventArgs : EventArgs
        {
            // Properties.
            public ContentVideo videoLayer { get; set; }
        }

        public delegate void VideoImportedEventHandler(VideoEdit sender, VideoImportedEventArgs e);

        /// <summary>
        /// Raised at the end of a successful ImportVideo; it is a plain delegate field, so callers
        /// can assign it directly as well as add to it.
        /// </summary>
        public VideoImportedEventHandler VideoImported;

        private readonly MainForm m_MainForm;

        /// <summary>
        /// Child control drawn over the player; its location and size, relative to
        /// m_SelectionBoundary, define the video region that gets imported.
        /// </summary>
        private SelectionBox m_SelectionBox;
        private TimeSpan m_Duration;
        private double m_FramesPerSecond;
        /// <summary>
        /// When true, the next RecomputeNumFrames resets the start and end frames to the full clip
        /// and re-reads the video size; set by Reset, SetVideo and the FramesPerSecond setter,
        /// cleared once that work is done.
        /// </summary>
        private bool m_ResetVideoBoundary;
        private int m_NumFrames;

        /// <summary>
        /// Selection size produced by MaximizeSelection; GetSelectedVideoRetangle2 measures the
        /// current selection against it.
        /// </summary>
        private Size m_MaxSelectionSize;

        private string TimeFormatString;
        /// <summary>
        /// Pixel size of the video track as reported by VLC; Size.Empty until UpdateVideoSize has
        /// run.
        /// </summary>
        private Size m_VideoSize;
        private string m_VideoCodec;
        /// <summary>
        /// Size the video is converted to on import; chosen by FindOptimalVideoSize or by the user
        /// through comboBoxVideoSize.
        /// </summary>
        private Size m_InputVideoSize;
        /// <summary>
        /// Area inside the player where the video image is actually drawn, in this control's
        /// coordinates; the selection box is kept within it.
        /// </summary>
        private Rectangle m_SelectionBoundary;
        private Size m_ScaledSignSize;
        /// <summary>
        /// Lower limit, in pixels, for both dimensions of any import size offered; set to 128 in
        /// the constructor.
        /// </summary>
        public readonly int MinimumVideoDimension;

        /// <summary>
        /// The size combo box and its label are hidden here, so the import size is normally chosen
        /// only by FindOptimalVideoSize. Reset must run after the selection box exists, since it
        /// positions that box.
        /// </summary>
        public VideoEdit(MainForm mainForm)
        {
            InitializeComponent();

            comboBoxVideoSize.Hide();
            labelImportSize.Hide();
            MinimumVideoDimension = 128;
            
            // Set reference to main form.
            m_MainForm = mainForm;

            // Create selection box.
            m_SelectionBox = new SelectionBox(vlcControl);
            // The selection box is added as a child of this control, not of the player, so its
            // Location uses the same coordinates as vlcControl.Location.
            this.Controls.Add(m_SelectionBox);

            this.Reset();

            // Context menu with one Paste item; Ctrl+V is bound to the item through its Shortcut.
            var menu = new ContextMenu();
            menu.Popup += mnuContextMenu_Popup;
            this.ContextMenu = menu;

            mnuItemPaste = new MenuItem();
            mnuItemPaste.Text = "Paste";
            mnuItemPaste.Click += mnuItemPaste_Click;
            mnuItemPaste.Shortcut = Shortcut.CtrlV;
            menu.MenuItems.Add(mnuItemPaste);
        }

        private void mnuItemPaste_Click(object sender, EventArgs e)
        {
            PasteVideo();
        }

        private void mnuContextMenu_Popup(object sender, EventArgs e)
        {
            mnuItemPaste.Enabled = CanPasteVideo();
        }

        /// <summary>
        /// Returns the control to the no-video state: default 30 fps, zero frames, empty size,
        /// player stopped and disabled, file name cleared, and the selection box filling the whole
        /// player area.
        /// </summary>
        public void Reset()
        {
            TimeFormatString = @"mm\:ss";

            m_FramesPerSecond = 30.0;
            m_NumFrames = 0;
            m_ResetVideoBoundary = true;

            // Clear player properties.
            m_Duration = new TimeSpan();
            m_VideoSize = Size.Empty;

            // Set video control mouse events.
            this.MouseMove += new MouseEventHandler(VideoEdit_MouseMove);
            // Mouse events on this control are passed on to the selection box, so dragging works
            // even when the cursor is outside the box.
            this.MouseDown += new MouseEventHandler(VideoEdit_MouseDown);
            this.MouseUp += new MouseEventHandler(VideoEdit_MouseUp);

            // Stop and disable the video control.
            vlcControl.Stop();
            vlcControl.Enabled = false;
            // Clear video file name.
            textBoxVideoFileName.Text = "";

            // The aspect lock is released while the box is resized to the boundary, then restored
            // from the check box.
            m_SelectionBox.LockAspect = false;

            // Compute the video boundary.
            ComputeSelectionBoundary();
            
            m_SelectionBox.Location = m_SelectionBoundary.Location;
            m_SelectionBox.Size = m_SelectionBoundary.Size;
            m_SelectionBox.BringToFront();

            m_SelectionBox.LockAspect = checkBoxLockAspect.Checked;
        }

        /// <summary>
        /// Maps a point in this control's client coordinates to the selection box's client
        /// coordinates by going through screen coordinates.
        /// </summary>
        private Point ConvertMouseCoordinates(Point mouseLocation)
        {
            // Convert to screen coordinates.
            var screenCoordinates = this.PointToScreen(mouseLocation);
            // Convert to selection box client coordinates.
            var clientCoordinates = m_SelectionBox.PointToClient(screenCoordinates);

            return clientCoordinates;
        }

        /// <summary>
        /// Builds a copy of the mouse event with the same button, click count and wheel delta, but
        /// with its location in selection box coordinates.
        /// </summary>
        private MouseEventArgs CreateConvertedMouseEvent(MouseEventArgs e)
        {
            // Convert to client coordinates.
            var clientCoordinates = e.Location;
            clientCoordinates = ConvertMouseCoordinates(clientCoordinates);

            var mouseEvent = new MouseEventArgs(e.Button, e.Clicks, clientCoordinates.X, clientCoordinates.Y, e.Delta);

            return mouseEvent;
        }

        private void VideoEdit_MouseUp(object sender, MouseEventArgs e)
        {
            m_SelectionBox.SelectionBox_OnMouseUp(sender, CreateConvertedMouseEvent(e));
        }

        private void VideoEdit_MouseDown(object sender, MouseEventArgs e)
        {
            m_SelectionBox.SelectionBox_OnMouseDown(sender, CreateConvertedMouseEvent(e));
        }

        private void VideoEdit_MouseMove(object sender, MouseEventArgs e)
        {
            m_SelectionBox.SelectionBox_OnMouseMove(sender, CreateConvertedMouseEvent(e));
        }
        
        /// <summary>
        /// Setting this flags a boundary reset and recomputes the frame count. RecomputeNumFrames
        /// replaces the assigned value with the player's own rate (or 30 when that is zero), so the
        /// value given here is not kept.
        /// </summary>
        public double FramesPerSecond
        {
            get
            {
                return m_FramesPerSecond;
            }
            set
            {
                m_FramesPerSecond = value;
                m_ResetVideoBoundary = true;
                RecomputeNumFrames();
            }
        }

        private int NumFrames
        {
            get
            {
                return m_NumFrames;
            }
        }

        public void ReloadVideo()
        {
            SetVideo(textBoxVideoFileName.Text);
        }

        /// <summary>
        /// Returns false, leaving everything as it was, when the file does not exist. Otherwise it
        /// loads the file as the player's only media and starts playback; the Playing event that
        /// follows drives RecomputeNumFrames, which needs the playing media to read track info and
        /// duration.
        /// </summary>
        public bool SetVideo(string videoFileName)
        {
            bool result = false;

            if (File.Exists(videoFileName))
            {
                textBoxVideoFileName.Text = videoFileName;

                var media = new PathMedia(videoFileName);
                vlcControl.Medias.Clear();
				for(int i=0; i<vlcControl.Medias.Count; i++)
				{
					vlcControl.Medias.RemoveAt(i);
				}
				
                vlcControl.Media = media;

                result = true;

                // Flagging the reset makes the first Playing event reset the frame range and read
                // the new video's size.
                m_ResetVideoBoundary = true;
                m_VideoCodec = "UNKNOWN";

                // Play... so that we can determine the video codec.
                vlcControl.Play();
            }

            return result;
        }

        /// <summary>
        /// Fits the video's pixel size into the player area keeping its aspect, centres it, and
        /// makes that rectangle both the selection boundary and the selection box's size. Example:
        /// player 399x184 at (3,26), video 640x480; the width ratio gives 399x299, which is too
        /// tall, so the height ratio 0.3833 gives 245x184, and the left edge moves by (399-245)/2 =
        /// 77 to (80,26).
        /// </summary>
        private void ComputeSelectionBoundary()
        {
            // Compute ratio of video media to its physical size.
            double widthRatio = 1.0;
            if (m_VideoSize.Width != 0)
            {
                widthRatio = ((double)(vlcControl.Size.Width)) / ((double)(m_VideoSize.Width));
            }

            double heightRatio = 1.0;
            if (m_VideoSize.Height != 0)
            {
                heightRatio = ((double)(vlcControl.Size.Height)) / ((double)(m_VideoSize.Height));
            }

            // Both dimensions are scaled by the same ratio, so the video's aspect is kept; the
            // width fit is tried first.
            Size adjustedVideoSize = new Size((int)Math.Round(m_VideoSize.Width * widthRatio), (int)Math.Round(m_VideoSize.Height * widthRatio));
            if (adjustedVideoSize.Height > vlcControl.Size.Height)
            {
                adjustedVideoSize = new Size((int)Math.Round(m_VideoSize.Width * heightRatio), (int)Math.Round(m_VideoSize.Height * heightRatio));
            }

            // With no video size known both ratios stay 1 and the size is 0x0, so the whole player
            // client area is used.
            if ((adjustedVideoSize.Width == 0) || (adjustedVideoSize.Height == 0))
            {
                adjustedVideoSize = vlcControl.ClientSize;
            }

            Point boundaryLocation = vlcControl.Location;
            boundaryLocation.X += (vlcControl.Size.Width - adjustedVideoSize.Width) / 2;
            boundaryLocation.Y += (vlcControl.Size.Height - adjustedVideoSize.Height) / 2;
            
            // Compute the selection boundary.
            m_SelectionBoundary = new Rectangle(boundaryLocation, adjustedVideoSize);

            // Set selection box location and size.
            m_SelectionBox.Location = m_SelectionBoundary.Location;
            m_SelectionBox.Size = adjustedVideoSize;            
            m_SelectionBox.Boundary = m_SelectionBoundary;
        }

        /// <summary>
        /// Fits the largest rectangle with the sign's aspect inside the selection boundary, places
        /// it at the boundary's top-left, and stores it as the maximum selection. Example: boundary
        /// 399x184 and sign aspect 3.0; 399/3 = 133 is less than 184, so the height becomes 133 and
        /// the selection is 399x133.
        /// </summary>
        public void MaximizeSelection()
        {
            // Compute video aspect ratio.
            double videoAspectRatio = ((double)(m_VideoSize.Width)) / ((double)(m_VideoSize.Height));

            // Compute sign aspect ratio.
            double signAspectRatio = ((double)(Global.SignProfile.PixelWidth)) / ((double)(Global.SignProfile.PixelHeight));

            Size selectionSize = m_SelectionBoundary.Size;
            if (signAspectRatio != 0.0)
            {
                // Despite its name, newWidth is the height matching the boundary's full width, and
                // newHeight is the width matching its full height.
                int newWidth = (int)Math.Round((double)(selectionSize.Width) / signAspectRatio);
                int newHeight = (int)Math.Round((double)(selectionSize.Height) * signAspectRatio);
                // Whichever fit stays inside the boundary is kept: the height is shortened when
                // the full-width fit is short enough, otherwise the width is narrowed.
                if (newWidth < selectionSize.Height)
                {
                    selectionSize.Height = newWidth;
                }
                else
                {
                    selectionSize.Width = newHeight;
                }
            }

            m_SelectionBox.SetAspectRatio(selectionSize.Width, selectionSize.Height);

            m_SelectionBox.Location = m_SelectionBoundary.Location;
            m_SelectionBox.Size = selectionSize;

            m_MaxSelectionSize = selectionSize;
        }

        private Size GetAspectRatio()
        {
            Size ratio = Size.Empty;

            if ((m_VideoSize.Height >= 0) && (m_VideoSize.Width >= 0))
            {
                double videoAspectRatio = ((double)m_VideoSize.Width) / ((double)m_VideoSize.Height);
            }

            return ratio;
            
        }

        /// <summary>
        /// Fills the size combo box with sizes that keep the video's aspect, stepping the width by
        /// the GCD value. The list starts at the first size that is at least the sign size and at
        /// least MinimumVideoDimension in both dimensions, and ends at the first size that reaches
        /// the full video size. Example: 640x480 with a GCD of 160 (4:3) and a 96x48 sign gives
        /// 160x120 (too small), then 320x240, 480x360 and 640x480.
        /// </summary>
        private void UpdatePossibleConversionSizes()
        {
            int gcd = MathUtility.GCD(m_VideoSize.Width, m_VideoSize.Height);
            int lastVideoWidth = gcd;

            // Remove all items
            comboBoxVideoSize.Items.Clear();

            // A GCD of zero (as with an empty video size) leaves the list empty.
            if (gcd > 0)
            {
                Size videoAspectRatio = Size.Empty;

                // Compute video aspect ratio.
                videoAspectRatio.Width = m_VideoSize.Width / gcd;
                videoAspectRatio.Height = m_VideoSize.Height / gcd;

                // The height is derived from the width through the reduced aspect and rounded to
                // whole pixels.
                int videoHeight = (int)Math.Round(((double)(lastVideoWidth)) * ((double)videoAspectRatio.Height) / ((double)videoAspectRatio.Width));

                // Get sign size.
                int signWidth = Global.SignProfile.PixelWidth;
                int signHeight = Global.SignProfile.PixelHeight;

                // Get first size.
                while ((lastVideoWidth < signWidth) || (lastVideoWidth < MinimumVideoDimension) ||
                       (videoHeight < signHeight) || (videoHeight < MinimumVideoDimension))
                {
                    lastVideoWidth += gcd;
                    videoHeight = (int)Math.Round(((double)(lastVideoWidth)) * ((double)videoAspectRatio.Height) / ((double)videoAspectRatio.Width));
                }

                // Add first size.
                comboBoxVideoSize.Items.Add(new Size(lastVideoWidth, videoHeight));

                // Get all suitable sizes.
                while ((lastVideoWidth < m_VideoSize.Width) || (videoHeight < m_VideoSize.Height))
                {
                    lastVideoWidth += gcd;
                    videoHeight = (int)Math.Round(((double)(lastVideoWidth)) * ((double)videoAspectRatio.Height) / ((double)videoAspectRatio.Width));

                    comboBoxVideoSize.Items.Add(new Size(lastVideoWidth, videoHeight));
                }
            }

        }

        /// <summary>
        /// Sets m_InputVideoSize to the smallest usable size, found with the same search
        /// UpdatePossibleConversionSizes uses, and selects the matching combo box entry. That size
        /// is always the list's first entry, since both searches use the same start, step and
        /// limits.
        /// </summary>
        private void FindOptimalVideoSize()
        {
            int gcd = MathUtility.GCD(m_VideoSize.Width, m_VideoSize.Height);
            if (gcd > 0)
            {
                // Re-populate possible video resize ratios.
                UpdatePossibleConversionSizes();

                // Get sign size.
                int signWidth = Global.SignProfile.PixelWidth;
                int signHeight = Global.SignProfile.PixelHeight;

                Size videoAspectRatio = Size.Empty;

                // Compute video aspect ratio.
                videoAspectRatio.Width = m_VideoSize.Width / gcd;
                videoAspectRatio.Height = m_VideoSize.Height / gcd;

                int lastVideoWidth = gcd;
                int videoHeight = (int)Math.Round(((double)(lastVideoWidth)) * ((double)videoAspectRatio.Height) / ((double)videoAspectRatio.Width));

                // Get first size.
                while ((lastVideoWidth < signWidth) || (lastVideoWidth < MinimumVideoDimension) ||
                       (videoHeight < signHeight) || (videoHeight < MinimumVideoDimension))
                {
                    lastVideoWidth += gcd;
                    videoHeight = (int)Math.Round(((double)(lastVideoWidth)) * ((double)videoAspectRatio.Height) / ((double)videoAspectRatio.Width));
                }

                m_InputVideoSize = new Size(lastVideoWidth, videoHeight);

                // Select the first "good" input size from combo box.
                int currentSelectionIndex = 0;
                foreach (Object item in comboBoxVideoSize.Items)
                {
                    var size = (Size)item;
                    if (size == m_InputVideoSize)
                    {
                        // Setting SelectedIndex raises SelectedIndexChanged, which assigns the
                        // same size back to m_InputVideoSize.
                        comboBoxVideoSize.SelectedIndex = currentSelectionIndex;
                    }
                    currentSelectionIndex++;
                }
            }
        }
        
        /// <summary>
        /// Reads the video track's size and codec from the playing media, then rebuilds the
        /// boundary, the maximized selection and the import size. The order matters: the boundary
        /// depends on m_VideoSize, MaximizeSelection depends on the boundary, and
        /// FindOptimalVideoSize replaces the full-size default set just before it.
        /// </summary>
        private void UpdateVideoSize()
        {
            // Get the actual size of the video.
            foreach (var trackInfo in vlcControl.Media.TrackInfos)
            {
                if (trackInfo.Type == TrackTypes.Video)
                {
                    // Math.Abs turns any negative reported dimension positive; if there are
                    // several video tracks, the last one wins.
                    m_VideoSize = new Size(Math.Abs((int)trackInfo.Video.Width), Math.Abs((int)trackInfo.Video.Height));
                    m_VideoCodec = trackInfo.CodecName;
                }
            }

            // Initial values.
            m_SelectionBox.LockAspect = false;

            // Compute the video boundary.
            ComputeSelectionBoundary();

            // Maximize the video selection after we get the video size.
            MaximizeSelection();

            // Initial values.
            m_SelectionBox.LockAspect = true;

            // The selection is measured against the sign size in GetSelectedVideoRetangle2.
            m_ScaledSignSize = new Size(Global.SignProfile.PixelWidth, Global.SignProfile.PixelHeight);

            // Make sure input video size is maximized.
            m_InputVideoSize = m_VideoSize;

            // Find the smallest optimal video size.
            FindOptimalVideoSize();

            // Re-draw the selection box.
            m_SelectionBox.Refresh();
        }

        /// <summary>
        /// Takes the rate from the player (30 when it reports zero) and sets the frame count to the
        /// truncated duration times that rate, e.g. 10.5 s at 29.97 fps gives 314.685, so 314
        /// frames. Every frame control and the track bar get the range 0..count. Only on the first
        /// call after a reset flag are the start and end set to the full clip, the video size read
        /// and m_Duration stored.
        /// </summary>
        private void RecomputeNumFrames()
        {
            m_FramesPerSecond = vlcControl.FPS;
            if (m_FramesPerSecond == 0)
            {
                m_FramesPerSecond = 30.0;
            }

            m_NumFrames = (int)(vlcControl.Duration.TotalSeconds * m_FramesPerSecond);

            // Set track bar range (in seconds).
            trackVideoPosition.SetRange(0, m_NumFrames);

            // Set frame controls range.
            numericUpDownNumFrames.Minimum = 0;
            numericUpDownNumFrames.Maximum = m_NumFrames;

            numericUpDownCurrentFrame.Minimum = 0;
            numericUpDownCurrentFrame.Maximum = m_NumFrames;

            numericUpDownStartFrame.Minimum = 0;
            numericUpDownStartFrame.Maximum = m_NumFrames;

            numericUpDownEndFrame.Minimum = 0;
            numericUpDownEndFrame.Maximum = m_NumFrames;

            numericUpDownNumFrames.Value = m_NumFrames;

            if (m_ResetVideoBoundary == true)
            {
                // Initialize the range of values.
                numericUpDownStartFrame.Value = 0;
                numericUpDownEndFrame.Value = m_NumFrames;

                m_ResetVideoBoundary = false;

                UpdateVideoSize();
                 
                m_Duration = vlcControl.Duration;
            }

        }

        /// <summary>
        /// Converts VLC's 0..1 position to a frame number, rounded and clamped to 0..m_NumFrames;
        /// e.g. 0.5 with 300 frames gives 150.
        /// </summary>
        private int PositionToFrame(float position)
        {
            int frame = 0;

            frame = (int)Math.Round((position * m_NumFrames));

            frame = Math.Max(frame, 0);
            frame = Math.Min(frame, m_NumFrames);

            return frame;
        }

        /// <summary>
        /// Inverse of PositionToFrame: frame / total, clamped to 0..1, and 0 when there are no
        /// frames, so nothing divides by zero.
        /// </summary>
        private float FrameToPosition(int frame)
        {
            float position = 0.0f;

            if (m_NumFrames > 0)
            {
                position = (float)frame / (float)m_NumFrames;
            }

            position = Math.Min(position, 1.0f);
            position = Math.Max(0.0f, position);

            return position;
        }

        /// <summary>
        /// Mirrors playback into the spinner and track bar, held within start..end. On reaching the
        /// end frame it seeks back to the start, shows the start time and pauses, so playback never
        /// runs past the chosen range. The current-frame spinner's handler ignores these updates
        /// while the video plays.
        /// </summary>
        private void vlcControl_PositionChanged(VlcControl sender, EventArgs e)
        {
            float position = sender.Position;
            int frame = PositionToFrame(position);

            int constrainedFrame = ConstrainFrame(frame);
            numericUpDownCurrentFrame.Value = constrainedFrame;

            trackVideoPosition.Value = constrainedFrame;

            // The check uses the raw frame, not the constrained one, and only applies once a frame
            // count is known.
            if (((decimal)frame >= numericUpDownEndFrame.Value) && (numericUpDownNumFrames.Value > 0))
            {
                // Reset video to start position.
                int StartFrame = (int)numericUpDownStartFrame.Value;
                UpdatePosition(StartFrame);

                TimeSpan time = TimeSpan.FromSeconds(vlcControl.Duration.TotalSeconds * FrameToPosition(StartFrame));
                labelPosition.Text = time.ToString(TimeFormatString);

                sender.Pause();
                trackVideoPosition.Value = StartFrame;
                numericUpDownCurrentFrame.Value = StartFrame;
            }
        }

        /// <summary>
        /// Starts playback, then seeks to the current frame, retrying every 10 ms up to 100 times
        /// (about one second) until the player is within one frame of it. A message box reports if
        /// the seek still fails.
        /// </summary>
        public void Play()
        {
            if (m_FramesPerSecond == 0)
            {
                RecomputeNumFrames();
            }

            int endFrame = (int)numericUpDownCurrentFrame.Value;
            endFrame = ConstrainFrame(endFrame);
            
            float position = FrameToPosition(endFrame);

            // Bah... temporary hack.
            vlcControl.Play();

            int retryCount = 0;
            do
            {
                vlcControl.Position = position;

                retryCount++;
                Thread.Sleep(10);
            }
            while (Math.Abs(vlcControl.Position - position) > FrameToPosition(1) && retryCount < 100);

            if (Math.Abs(vlcControl.Position - position) > FrameToPosition(1))
            {
                MessageBox.Show("Error playing video");
            }

        }

        private void vlcControl_LengthChanged(VlcControl sender, EventArgs e)
        {
            labelDuration.Text = sender.Duration.ToString(TimeFormatString);
        }

        private void vlcControl_Paused(VlcControl sender, EventArgs e)
        {
            buttonPlay.ImageIndex = 1;
        }

        /// <summary>
        /// The play button shows the pause image while playing; each Playing event also recomputes
        /// the frame count, and the first one after a new file finishes loading it.
        /// </summary>
        private void vlcControl_Playing(VlcControl sender, EventArgs e)
        {
            buttonPlay.ImageIndex = 2;

            RecomputeNumFrames();
        }

        private void vlcControl_TimeChanged(VlcControl sender, EventArgs e)
        {
            labelPosition.Text = sender.Time.ToString(TimeFormatString);
        }

        private void vlcControl_Stopped(VlcControl sender, EventArgs e)
        {
            buttonPlay.ImageIndex = 1;
        }

        /// <summary>
        /// The control is disabled and Stop runs from a 500 ms timer tick instead of here.
        /// </summary>
        private void vlcControl_EndReached(VlcControl sender, EventArgs e)
        {
            this.Enabled = false;
            m_StopTimer.Tick += new System.EventHandler(this.m_StopTimer_Tick);
            m_StopTimer.Start();
        }

        private void m_StopTimer_Tick(object sender, EventArgs e)
        {
            // The handler removes itself on the first tick, so later ticks of the still-running
            // timer do not call Stop again.
            m_StopTimer.Tick -= new System.EventHandler(this.m_StopTimer_Tick);
            Stop();
            this.Enabled = true;
        }

        /// <summary>
        /// The play button toggles between pause and Play.
        /// </summary>
        private void buttonPlay_Click(object sender, EventArgs e)
        {
            if (vlcControl.IsPlaying)
            {
                vlcControl.Pause();
            }
            else
            {
                Play();
            }
        }

        private void buttonFileLoad_Click(object sender, EventArgs e)
        {
			// Playback is paused before the dialog opens.
			if(vlcControl.IsPlaying)
			{
				vlcControl.Pause();
			}
            // Show load image dialog.
            var dialog = new OpenFileDialog();

            // Set initial directory path.
            String path = Properties.Settings.Default.VideoPath;
            // With no saved folder, the dialog opens in the user's Personal folder.
            if ((path == "") || (path == null))
            {
                path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
            dialog.InitialDirectory = path;

            dialog.Title = "Load Video File";

            // Set video file name.
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Save path of file.
                Properties.Settings.Default.VideoPath = Path.GetDirectoryName(dialog.FileName);

                SetVideo(dialog.FileName);
            }
            dialog.Dispose();
        }
        
        /// <summary>
        /// Seeks back to the start frame, updates the position label, track bar and spinner, resets
        /// the play image, then stops the player.
        /// </summary>
        private void Stop()
        {
            // Reset sign and video to start position.
            int startFrame = (int)numericUpDownStartFrame.Value;
            UpdatePosition(startFrame);

            // Update track bar & frame controls.
            trackVideoPosition.Value = startFrame;
            numericUpDownCurrentFrame.Value = startFrame;

            // Set state.
            buttonPlay.ImageIndex = 1;

            vlcControl.Stop();
        }

        private void buttonStop_Click(object sender, EventArgs e)
        {
            Stop();
        }

        /// <summary>
        /// Seeks the player to a frame and shows the matching time, the duration times the frame's
        /// position; e.g. frame 150 of 300 in a 60 s clip shows 00:30.
        /// </summary>
        private void UpdatePosition(int frame)
        {
            // Convert position to time code.
            float position = FrameToPosition(frame);
            TimeSpan time = TimeSpan.FromSeconds(vlcControl.Duration.TotalSeconds * position);

            labelPosition.Text = time.ToString(TimeFormatString);

            vlcControl.Position = position;
        }

        /// <summary>
        /// Clamps a frame to start..end; when the frame count is zero, the frame is returned
        /// unchanged.
        /// </summary>
        private int ConstrainFrame(int frame)
        {
            if (numericUpDownNumFrames.Value > 0)
            {
                if (frame < (int)numericUpDownStartFrame.Value)
                {
                    frame = (int)numericUpDownStartFrame.Value;
                }
                if (frame > (int)numericUpDownEndFrame.Value)
                {
                    frame = (int)numericUpDownEndFrame.Value;
                }
            }

            return frame;
        }

        /// <summary>
        /// A drag of the track bar is held within the start..end range, then the player and spinner
        /// follow it.
        /// </summary>
        private void trackVideoPosition_Scroll(object sender, EventArgs e)
        {
            int frame = trackVideoPosition.Value;

            // Make sure current frame is between start & end ranges.
            frame = ConstrainFrame(frame);

            trackVideoPosition.Value = frame;

            UpdatePosition(frame);
            numericUpDownCurrentFrame.Value = frame;
        }

        /// <summary>
        /// VLC event handlers are attached when the control loads, not in the constructor. Audio is
        /// muted and the selection box first covers the whole player.
        /// </summary>
        private void VideoEdit_Load(object sender, EventArgs e)
        {
            // Set event handlers for the video player.
            vlcControl.TimeChanged += new VlcEventHandler<VlcControl, TimeSpan>(vlcControl_TimeChanged);
            vlcControl.LengthChanged += new VlcEventHandler<VlcControl, long>(vlcControl_LengthChanged);
            vlcControl.Playing += new VlcEventHandler<VlcControl, EventArgs>(vlcControl_Playing);
            vlcControl.Paused += new VlcEventHandler<VlcControl, EventArgs>(vlcControl_Paused);
            vlcControl.Stopped += new VlcEventHandler<VlcControl, EventArgs>(vlcControl_Stopped);

            vlcControl.PositionChanged += new VlcEventHandler<VlcControl, float>(vlcControl_PositionChanged);
            vlcControl.EndReached += new VlcEventHandler<VlcControl, EventArgs>(vlcControl_EndReached);

            vlcControl.AudioProperties.IsMute = true;
            vlcControl.AudioProperties.Volume = 0;

            m_SelectionBox.Size = vlcControl.Size;
            m_SelectionBox.Location = vlcControl.Location;
        }

        /// <summary>
        /// Typing a frame only seeks when paused or stopped; during playback the spinner is driven
        /// by PositionChanged.
        /// </summary>
        private void numericUpDownCurrentFrame_ValueChanged(object sender, EventArgs e)
        {
            // Only accept input from controls if the video isn't playing.
            if (vlcControl.IsPlaying == false)
            {
                numericUpDownCurrentFrame.Value = ConstrainFrame((int)numericUpDownCurrentFrame.Value);
                UpdatePosition((int)numericUpDownCurrentFrame.Value);
                trackVideoPosition.Value = (int)numericUpDownCurrentFrame.Value;
            }
        }

        /// <summary>
        /// Pulls the track bar and current-frame spinner back inside start..end after either limit
        /// moves.
        /// </summary>
        private void LimitTrackBar()
        {
            // Make sure that the current position does not exceed the frame range.
            int constrainedFrame = ConstrainFrame(trackVideoPosition.Value);

            trackVideoPosition.Value = constrainedFrame;
            numericUpDownCurrentFrame.Value = constrainedFrame;
        }

        /// <summary>
        /// Sets the start and raises the end if needed, so start never exceeds end. Setting Value
        /// raises ValueChanged, which calls back in with the same value; the call stops there
        /// because NumericUpDown does not raise ValueChanged when the value does not change.
        /// </summary>
        private void SetStartFrameValue(decimal value)
        {
            // Set start frame.
            numericUpDownStartFrame.Value = value;

            // Make sure that end frame doesn't clip start frame.
            if (numericUpDownEndFrame.Value < numericUpDownStartFrame.Value)
            {
                numericUpDownEndFrame.Value = numericUpDownStartFrame.Value;
            }

            // Make sure current position is in bounds.
            LimitTrackBar();
        }

        /// <summary>
        /// Mirror of SetStartFrameValue: sets the end and lowers the start if needed, then keeps
        /// the current frame in range.
        /// </summary>
        private void SetEndFrameValue(decimal value)
        {
            // Set end frame.
            numericUpDownEndFrame.Value = value;

            // Make sure that start frame doesn't clip end frame.
            if (numericUpDownStartFrame.Value > numericUpDownEndFrame.Value)
            {
                numericUpDownStartFrame.Value = numericUpDownEndFrame.Value;
            }

            // Make sure current position is in bounds.
            LimitTrackBar();
        }

        private void buttonSetStart_Click(object sender, EventArgs e)
        {
            SetStartFrameValue(numericUpDownCurrentFrame.Value);
        }

        private void buttonSetEnd_Click(object sender, EventArgs e)
        {
            SetEndFrameValue(numericUpDownCurrentFrame.Value);
        }

        private void numericUpDownStartFrame_ValueChanged(object sender, EventArgs e)
        {
            SetStartFrameValue(numericUpDownStartFrame.Value);
        }

        private void numericUpDownEndFrame_ValueChanged(object sender, EventArgs e)
        {
            SetEndFrameValue(numericUpDownEndFrame.Value);
        }

        /// <summary>
        /// Maps the selection to a rectangle whose position is in input video pixels and whose size
        /// is in sign pixels. The position is the selection's offset divided by the boundary size,
        /// times the input size. The size is the selection divided by the maximum selection, times
        /// the sign size. Example: a selection at half the maximum width with a 192-pixel-wide sign
        /// gives a width of 96.
        /// </summary>
        public Rectangle GetSelectedVideoRetangle2()
        {
            // Get size of selection.
            var size = m_SelectionBox.Size;

            // Get position of selection.
            var position = m_SelectionBox.Location;
            
            var finalSize = Rectangle.Empty;

            var widthRatio = 1.0;
            var heightRatio = 1.0;

            var xRatio = 1.0;
            var yRatio = 1.0;

            // Offset position to boundary.
            position.X -= m_SelectionBoundary.X;
            position.Y -= m_SelectionBoundary.Y;

            if (m_SelectionBox.Size.Width > 0)
            {
                widthRatio = m_SelectionBox.Size.Width / (double)m_MaxSelectionSize.Width;
                xRatio = position.X / (double)m_SelectionBoundary.Width;
            }

            if (m_SelectionBox.Size.Height > 0)
            {
                heightRatio = m_SelectionBox.Size.Height / (double)m_MaxSelectionSize.Height;
                yRatio = position.Y / (double)m_SelectionBoundary.Height;
            }

            finalSize = new Rectangle((int)Math.Round(m_InputVideoSize.Width * xRatio),
                                      (int)Math.Round(m_InputVideoSize.Height * yRatio),                                      
                                      (int)Math.Round(m_ScaledSignSize.Width * widthRatio),
                                      (int)Math.Round(m_ScaledSignSize.Height * heightRatio));

            return finalSize;
        }

        /// <summary>
        /// Maps the selection box from screen pixels to input video pixels using one scale, input
        /// width divided by boundary width. Example: boundary 399 wide, input 320 wide, ratio
        /// 0.802; a box 50 px from the boundary's left and 200 px wide becomes x 40, width 160.
        /// </summary>
        public Rectangle GetSelectedVideoRetangle()
        {
            var finalSize = Rectangle.Empty;

            // Get position of selection.
            var position = m_SelectionBox.Location;

            position.X -= m_SelectionBoundary.X;
            position.Y -= m_SelectionBoundary.Y;

            var ratio = m_InputVideoSize.Width / (double)m_SelectionBoundary.Width;
            finalSize.X = (int)Math.Round(position.X * ratio);
            finalSize.Y = (int)Math.Round(position.Y * ratio);

            finalSize.Width = (int)Math.Round(m_SelectionBox.Width * ratio);
            finalSize.Height = (int)Math.Round(m_SelectionBox.Height * ratio);

            return finalSize;
        }

        /// <summary>
        /// Converts the start..end range of the file into frames at m_FramesPerSecond and
        /// m_InputVideoSize, in a new directory resource, then builds a ContentVideo and raises
        /// VideoImported. The main form is disabled during the await. Because every exception is
        /// caught, the clean-up and re-enabling that follow always run. The method is async void,
        /// so the caller returns at the first await.
        /// </summary>
        public async void ImportVideo()
        {
            // Get start/stop times.
            TimeSpan startTime = TimeSpan.FromSeconds(m_Duration.TotalSeconds * FrameToPosition((int)numericUpDownStartFrame.Value));
            TimeSpan endTime = TimeSpan.FromSeconds(m_Duration.TotalSeconds * FrameToPosition((int)numericUpDownEndFrame.Value));
            
            Size videoSize = Size.Empty;
            videoSize = m_InputVideoSize;


            Stop();

            m_MainForm.Enabled = false;

            try
            {
                var videoLayer = new ContentVideo();
                String outputDirectory = videoLayer.MakeDirectoryResource(Path.GetFileName(textBoxVideoFileName.Text));
                await VideoConverter.ConvertVideo(textBoxVideoFileName.Text, outputDirectory, m_FramesPerSecond, videoSize, startTime, endTime);

                m_MainForm.BringToFront();
                
                videoLayer.VideoRate = m_FramesPerSecond;
                // The frame count is taken from the number of files the converter wrote, not from
                // the frame range.
                videoLayer.VideoFrames = Directory.GetFiles(outputDirectory).Length;
                videoLayer.VideoFrame = 1;
                // FrameFirst is 1-based, so start frame 0 becomes 1; FrameLast is capped at the
                // number of frames written.
                videoLayer.FrameFirst = (int)numericUpDownStartFrame.Value + 1;
                videoLayer.FrameLast = Math.Min((int)numericUpDownEndFrame.Value, videoLayer.VideoFrames);
                videoLayer.WindowRect = GetSelectedVideoRetangle();
                videoLayer.VideoOption = VideoOptions.Adjust;

                var args = new VideoImportedEventArgs();
                args.videoLayer = videoLayer;
                if (VideoImported != null)
                {
                    VideoImported(this, args);
                }
            }
            catch (Exception ex)
            {
                // VideoConverterException gets no message box here; any other exception shows a
                // generic import error.
                if (!(ex is VideoConverterException))
                {
                    MessageBox.Show("Error importing video file: " + textBoxVideoFileName.Text);
                }
            }

            m_MainForm.BringToFront();
            m_MainForm.CleanupResources();

            m_MainForm.Enabled = true;

            m_MainForm.BringToFront();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            ImportVideo();
        }


        /// <summary>
        /// The lock follows the check box, and the current size is assigned back so the box's Size
        /// setter runs again with the new lock state.
        /// </summary>
        private void checkBoxLockAspect_CheckedChanged(object sender, EventArgs e)
        {
            var box = (CheckBox)sender;
            m_SelectionBox.LockAspect = box.Checked;
            m_SelectionBox.Size = m_SelectionBox.Size;

        }

        /// <summary>
        /// A size picked by the user replaces the one chosen by FindOptimalVideoSize.
        /// </summary>
        private void comboBoxVideoSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_InputVideoSize = (Size)comboBoxVideoSize.SelectedItem;
        }

        /// <summary>
        /// A drop loads the file only when exactly one file with a video extension is dropped;
        /// anything else is ignored.
        /// </summary>
        private void VideoEdit_DragDrop(object sender, DragEventArgs e)
        {
            // Ensure that the list item index is contained in the data.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // Extract the data from the DataObject container.
                var data = (string[])e.Data.GetData(DataFormats.FileDrop);

                // Count and make sure there is only 1 item.
                if (data.Count() == 1)
                {
                    // Check extension.
                    String path = data[0];
                    if (IsVideoFile(path))
                    {
                        SetVideo(path);
                    }
                }
            }
        }

        /// <summary>
        /// Shows the Copy cursor only for a single dropped file with a video extension, the same
        /// test that VideoEdit_DragDrop applies.
        /// </summary>
        public void VideoEdit_DragEnter(object sender, DragEventArgs e)
        {            
            bool acceptable = false;
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // Extract the data from the DataObject container.
                var data = (string[])e.Data.GetData(DataFormats.FileDrop);

                // Count and make sure there is only 1 item.
                if (data.Count() == 1)
                {
                    // Check extension.
                    String path = data[0];
                    if (IsVideoFile(path))
                    {
                        acceptable = true;
                    }
                }
            }

            if (acceptable == true)
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Case-insensitive test of the extension against a fixed list: AVI, MOV, MP4, FLV, MPG,
        /// MPEG and WMV.
        /// </summary>
        public static bool IsVideoFile(string fileName)
        {            
            var extention = Path.GetExtension(fileName).ToUpper();

            return (extention == ".AVI" || extention == ".MOV" || extention == ".MP4" || extention == ".FLV" || extention == ".MPG" || extention == ".MPEG" || extention == ".WMV");
        }

        /// <summary>
        /// True only when the clipboard holds a file list of exactly one file with a video
        /// extension.
        /// </summary>
        public static bool CanPasteVideo()
        {
            bool result = Clipboard.ContainsFileDropList();
            if (result == true)
            {
                // Get file drop list.
                var fileDropList = Clipboard.GetFileDropList();

                if (fileDropList.Count == 1)
                {
                    result = IsVideoFile(fileDropList[0]);
                }
                else
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Loads the clipboard's single video file through SetVideo; nothing happens when
        /// CanPasteVideo is false.
        /// </summary>
        public void PasteVideo()
        {
            if (CanPasteVideo() == true)
            {
                // Check that there's a file in the clipboard.
                if (Clipboard.ContainsFileDropList())
                {
                    // Check file count and extension.
                    var fileDropList = Clipboard.GetFileDropList();

                    if (fileDropList.Count == 1)
                    {
                        // Check extension.
                        var path = fileDropList[0];
                        if (IsVideoFile(path))
                        {
                            // Set video file name.
                            SetVideo(path);
                        }
                    }
                }
            }
        }
    }
}
