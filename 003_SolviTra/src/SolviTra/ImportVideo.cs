using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

namespace SolviTra
{
  /// <summary>
  /// Dialog to import video frames
  /// </summary>
  public partial class ImportVideo : Form
  {
    // Public class variables

    public ContentVideo ContentVideo
    {
      get
      {
        // This is built once on first use from SavedContent, so SavedContent must be set before
        // the first access.
        if (m_ContentVideo == null)
        {
          if (SavedContent is ContentVideo)
          {
            m_ContentVideo = new ContentVideo((ContentVideo)SavedContent);
          }
          else
          {
            m_ContentVideo = new ContentVideo(SavedContent);
          }
        }
        return m_ContentVideo;
      }
      set
      { 
        m_ContentVideo = value; 
      }
    }

    public LayerContent SavedContent
    {
      set
      {
        m_SavedContent = value;
      }
      get
      {
        return m_SavedContent;
      }
    }
    
    // Private class variables

    private string m_Caption;
    private DragMode m_DragMode;
    private FrameLimits m_FrameLimits;
    private MouseButtons m_MouseButton;
    private Point m_MouseOrigin;
    private bool m_VideoPlaying;
    private bool m_VideoStopped;
    private DragRect m_WindowRect;

    private ContentVideo m_ContentVideo = null;
    private LayerContent m_SavedContent;

    private bool cbxShapeLock_CheckedChanged_Busy = false;

    #region Windows code
    /// <summary>
    /// Constructor - create the form
    /// </summary>
    public ImportVideo()
    {
      InitializeComponent();
    }
    
    /// <summary>
    /// Event handler for redrawing requests
    /// </summary>
    public event EventHandler Redraw = null;

    /// <summary>
    /// Called when the form is loaded
    /// </summary>
    /// <param name="sender">Event source</param>
    /// <param name="e">Event arguments</param>
    private void ImportVideo_Load(object sender, EventArgs e)
    {
      // This must come first because the ContentVideo getter below reads SavedContent.
      SavedContent = Global.MessageLayer.LayerContent;
      m_Caption = Text;

      m_FrameLimits = new FrameLimits();
      m_FrameLimits.SetFirst += new EventHandler(m_FrameLimits_SetFirst);
      m_FrameLimits.SetLast += new EventHandler(m_FrameLimits_SetLast);
      m_FrameLimits.VisibleChanged += new EventHandler(m_FrameLimits_VisibleChanged);

      DrawBackground();

      // With no bitmap the file dialog is shown; otherwise the existing video is redisplayed.
      if (ContentVideo.Bitmap == null)
      {
        LoadVideoFile();
      }
      else
      {
        LoadVideoFile(null);
      }


      // The busy flag stops the handler from writing LockShape back or resetting the window while
      // the box only mirrors the content.
      cbxShapeLock_CheckedChanged_Busy = true;
      cbxShapeLock.Checked = ContentVideo.LockShape;
      cbxShapeLock_CheckedChanged_Busy = false;

      StopVideoPlay();

      SetControlStates();
      SetStatusLine();
    }

    /// <summary>
    /// Called when the form is going to be closed
    /// but available to cancel the action
    /// </summary>
    /// <param name="sender">Event source</param>
    /// <param name="e">Event arguments</param>
    private void ImportVideo_FormClosing(object sender, FormClosingEventArgs e)
    {
      if (DialogResult == DialogResult.OK)
      {
        // Only OK commits the edited content to the message layer.
        Global.MessageLayer.LayerContent = ContentVideo;
      }
      else
      {
        // Closing is refused while the play loop is still running, since that loop keeps using the
        // form's controls.
        e.Cancel = m_VideoPlaying;
      }
    }

    /// <summary>
    /// Event handler for setting first video frame with limit form
    /// </summary>
    /// <param name="sender">Event source</param>
    /// <param name="e">Event arguments</param>
    void m_FrameLimits_SetFirst(object sender, EventArgs e)
    {
      // The limits form uses 1-based frames, so frame 5 is track value 4.
      tkbFrame.Value = m_FrameLimits.FrameFirst - 1;
    }

    /// <summary>
    /// Event handler for setting last video frame with limit form
    /// </summary>
    /// <param name="sender">Event source</param>
    /// <param name="e">Event arguments</param>
    void m_FrameLimits_SetLast(object sender, EventArgs e)
    {
      tkbFrame.Value = m_FrameLimits.FrameLast - 1;
    }

    /// <summary>
    /// Event handler for frame limit form visibility changed
    /// </summary>
    /// <param name="sender">Event source</param>
    /// <param name="e">Event arguments</param>
    void m_FrameLimits_VisibleChanged(object sender, EventArgs e)
    {
      // This keeps the checkbox in step when the limits form hides itself.
      cbxFrameLimits.Checked = m_FrameLimits.Visible;

      if (m_FrameLimits.Visible)
      {
        m_FrameLimits.FrameRate =  (int)ContentVideo.VideoRate;
        m_FrameLimits.FrameCount = ContentVideo.VideoFrames;
        m_FrameLimits.FrameCurrent = ContentVideo.VideoFrame;
        m_FrameLimits.FrameFirst = ContentVideo.FrameFirst;
        m_FrameLimits.FrameLast = ContentVideo.FrameLast;

        TrackBarFrame = m_FrameLimits.FrameFirst;
      }
      else if (m_FrameLimits.DialogResult == DialogResult.OK)
      {
        // Limits are copied back only when the limits form was closed with OK.
        ContentVideo.FrameFirst = m_FrameLimits.FrameFirst;
        ContentVideo.FrameLast = m_FrameLimits.FrameLast;

        TrackBarFrame = m_FrameLimits.FrameFirst;

        SetStatusFrames();
      }
    }

    /// <summary>
    /// Event handler for load video button
    /// </summary>
    /// <param name="sender">Event source</param>
    /// <param name="e">Event arguments</param>
    private void btnLoadVideo_Click(object sender, EventArgs e)
    {
      m_FrameLimits.Hide();
      // This lets the limits form disappear before the modal file dialog opens.
      Application.DoEvents();

      LoadVideoFile();
    }

    /// <summary>
    /// Event handler for play button
    /// </summary>
    /// <param name="sender">Event source</param>
    /// <param name="e">Event arguments</param>
    private void btnPlay_Click(object sender, EventArgs e)
    {
      // Image index 0 is the play icon, meaning nothing is playing. Playback is started from the
      // timer tick so this handler returns first.
      if (btnPlay.ImageIndex == 0)
      {
        tmrVideoPlay.Start();
      }
      else
      {
        // Showing the play icon again makes the running loop in StartVideoPlay exit.
        btnPlay.ImageIndex = 0;
      }
      Application.DoEvents();
    }

    /// <summary>
    /// Event handler for stop button
    /// </summary>
    /// <param name="sender">Event source</param>
    /// <param name="e">Event arguments</param>
    private void btnStop_Click(object sender, EventArgs e)
    {
      StopVideoPlay();
    }

    /// <summary>
    /// Event handler for mouse down on Try Image button
    /// </summary>
    /// <param name="sender">Event source</param>
    /// <param name="e">Event arguments</param>
    private void btnTryImage_MouseDown(object sender, MouseEventArgs e)
    {
      TryNewContent(true);
    }

    /// <summary>
    /// Event handler for mouse up on Try Image button
    /// </summary>
    /// <param name="sender">Event source</param>
    /// <param name="e">Event arguments</param>
    private void btnTryImage_MouseUp(object sender, MouseEventArgs e)
    {
      TryNewContent(false);
    }

    /// <summary>
    /// Event handler for frame limits checkbox
    /// </summary>
    /// <param name="sender">Event source</param>
    /// <param name="e">Event arguments</param>
    private void cbxFrameLimits_CheckedChanged(object sender, EventArgs e)
    {
      if (cbxFrameLimits.Checked)
      {
        m_FrameLimits.Left = Left + (Width - m_FrameLimits.Width) / 2;
        m_FrameLimits.Top = Top + (Height - m_FrameLimits.Height) / 2;
        m_FrameLimits.Show(this);
      }
      else
      {
        m_FrameLimits.Hide();
      }
    }


    /// <summary>
    /// Event handler for image shape lock checkbox
    /// </summary>
    /// <param name="sender">Event source</param>
    /// <param name="e">Event arguments</param>
    private void cbxShapeLock_CheckedChanged(object sender, EventArgs e)
    {
      // InitWindowRect sets this checkbox again, which would re-enter this handler without the
      // flag.
      if (!cbxShapeLock_CheckedChanged_Busy)
      {
        cbxShapeLock_CheckedChanged_Busy = true;
        ContentVideo.LockShape = cbxShapeLock.Checked;
        if (cbxShapeLock.Checked)
        {
          InitWindowRect();
        }
        DrawVideoFrame();
        cbxShapeLock_CheckedChanged_Busy = false;
      }
      SetStatusLine();
    }

    /// <summary>
    /// Event handler for video loop checkbox
    /// </summary>
    /// <param name="sender">Event source</param>
    /// <param name="e">Event arguments</param>
    private void cbxLoop_CheckedChanged(object sender, EventArgs e)
    {
      SetStatusLine();
    }

    /// <summary>
    /// Event handler for use sign filter checkbox
    /// </summary>
    /// <param name="sender">Event source</param>
    /// <param name="e">Event arguments</param>
    private void cbxSignFilter_CheckedChanged(object sender, EventArgs e)
    {
      DrawVideoFrame();
    }

    /// <summary>
    /// Event handler for mouse down in the picture box
    /// </summary>
    /// <param name="sender">Event source</param>
    /// <param name="e">Event arguments</param>
    private void pbxImage_MouseDown(object sender, MouseEventArgs e)
    {
      m_MouseButton = e.Button;
      // Drags are measured from this origin against a snapshot of the window, so offsets do not
      // accumulate between moves.
      m_MouseOrigin = new Point(e.X, e.Y);
      m_WindowRect = new DragRect(ContentVideo.WindowRect, pbxImage.Bounds);
    }

    /// <summary>
    /// Event handler for mouse leaving the picture box
    /// </summary>
    /// <param name="sender">Event source</param>
    /// <param name="e">Event arguments</param>
    private void pbxImage_MouseLeave(object sender, EventArgs e)
    {
      Cursor = Cursors.Default;
    }

    /// <summary>
    /// Event handler for mouse move in the picture box
    /// </summary>
    /// <param name="sender">Event source</param>
    /// <param name="e">Event arguments</param>
    private void pbxImage_MouseMove(object sender, MouseEventArgs e)
    {
      int x, y;

      switch (m_MouseButton)
      {
        case MouseButtons.Left:
          if (m_WindowRect != null && Global.LayerContent != null)
          {
            x = e.X - m_MouseOrigin.X;
            y = e.Y - m_MouseOrigin.Y;

            // Limits inside image area
            ContentVideo.WindowRect = m_WindowRect.Drag(m_DragMode, x, y, ContentVideo.LockShape);

            DrawVideoFrame();
          }
          break;

        default:
          // With no button held, the hit position sets both the cursor and the drag mode used by
          // the next drag.
          Cursor = DragRect.GetCursor(out m_DragMode, ContentVideo.WindowRect, e.X, e.Y);
          break;
      }
    }

    /// <summary>
    /// Event handler for mouse up in the picture box
    /// </summary>
    /// <param name="sender">Event source</param>
    /// <param name="e">Event arguments</param>
    private void pbxImage_MouseUp(object sender, MouseEventArgs e)
    {
      // Clearing the button returns mouse moves to hover mode.
      m_MouseButton = MouseButtons.None;
    }

    /// <summary>
    /// Event handler for image size change
    /// </summary>
    /// <param name="sender">Event source</param>
    /// <param name="e">Event arguments</param>
    private void pbxImage_SizeChanged(object sender, EventArgs e)
    {
      DrawBackground();

      // These sizes keep a 4 pixel margin and room for the single border. A 600 x 360 image gives
      // 602 x 362 and 610 x 370.
      pnlImage2.Width = pbxImage.Width + 10;
      pnlImage2.Height = pbxImage.Height + 10;
      pnlImage1.Width = pbxImage.Width + 2;
      pnlImage1.Height = pbxImage.Height + 2;
    }

    /// <summary>
    /// Event handler for frame track bar change
    /// </summary>
    /// <param name="sender">Event source</param>
    /// <param name="e">Event arguments</param>
    private void tkbFrame_ValueChanged(object sender, EventArgs e)
    {
      ContentVideo.VideoFrame = tkbFrame.Value + 1;
      if (m_FrameLimits.Visible)
      {
        m_FrameLimits.FrameCurrent = ContentVideo.VideoFrame;
      }
      SetStatusFrames();
      if (!m_VideoPlaying)
      {
        DrawVideoFrame();
      }
    }

    /// <summary>
    /// Event handler for video player timer tick
    /// </summary>
    /// <param name="sender">Event source</param>
    /// <param name="e">Event arguments</param>
    private void tmrVideoPlay_Tick(object sender, EventArgs e)
    {
      // The timer is stopped first. Otherwise the DoEvents calls inside the play loop would
      // process further ticks and start the loop again.
      tmrVideoPlay.Stop();
      StartVideoPlay();
    }

    #endregion

    /// <summary>
    /// Draw an image to indicate transparency
    /// </summary>
    public void DrawBackground()
    {
      Bitmap bitmap = new Bitmap(pbxImage.Width, pbxImage.Height);
      if (pbxImage.BackgroundImage != null)
      {
        // The old background is disposed before it is replaced so each resize does not leak a
        // bitmap.
        pbxImage.BackgroundImage.Dispose();
      }
      pbxImage.BackgroundImage = bitmap;
      HatchBrush hatchBrush = new HatchBrush(HatchStyle.LargeCheckerBoard, Color.White, Color.Silver);

      Graphics g = Graphics.FromImage(bitmap);
      g.FillRectangle(hatchBrush, new Rectangle(Point.Empty, pbxImage.Size));
      g.Dispose();

      hatchBrush.Dispose();
    }
   
    /// <summary>
    /// Draw the current video frame in the picture box
    /// </summary>
    private void DrawVideoFrame()
    {
      Text = m_Caption + " \"" + ContentVideo.Name + "\"";
      DrawVideoFrame(ContentVideo.Bitmap);

      pnlImage2.Show();
    }

    /// <summary>
    /// Draw video frame in the picture box
    /// </summary>
    /// <param name="bitmap">to draw</param>
    private void DrawVideoFrame(Bitmap bitmap)
    {
      BitmapArray bitmapArray;
      Rectangle rectNew, rect;

      if (pbxImage.Image != null)
      {
        pbxImage.Image.Dispose();
      }
      if (Global.SignProfile.SignColor == SignColors.RGB || !cbxSignFilter.Checked)
      {
        // A new bitmap is drawn on, so the outline is not painted into the bitmap passed in.
        pbxImage.Image = new Bitmap(bitmap);
      }
      else
      {
        bitmapArray = new BitmapArray(bitmap);
        pbxImage.Image = bitmapArray.Monochrome(Global.SignProfile.SignColor);
      }

      // add a dashed outline
      rect = ContentVideo.WindowRect;
      // An empty rect marks a freshly loaded video, so a default window is chosen here.
      if (rect.IsEmpty)
      {
        InitWindowRect();
      }

      rect = ContentVideo.WindowRect;

      rectNew = rect;
      // DrawRectangle covers Width + 1 pixels, so shrinking by one keeps the right and bottom
      // edges on the image. A 100 x 50 rect is outlined over pixels 0..99 and 0..49.
      rectNew.Width -= 1;
      rectNew.Height -= 1;      

      Graphics g = Graphics.FromImage(pbxImage.Image);
      Pen penWhite = new Pen(Color.Black, 2);
      // A solid black line under a white dashed one keeps the outline visible on both light and
      // dark frames.
      g.DrawRectangle(penWhite, rectNew);
      penWhite.Color = Color.White;
      penWhite.DashPattern = new float[] { 3, 3 };
      g.DrawRectangle(penWhite, rectNew);

      penWhite.Dispose();
      g.Dispose();

      pbxImage.Refresh();
      SetControlStates();
      SetStatusLine();
    }

    /// <summary>
    /// Get a default window size based on image size
    /// </summary>
    private void InitWindowRect()
    {
      // Any new default window turns shape lock on. Unless the busy flag is set, this raises
      // cbxShapeLock_CheckedChanged, which stores LockShape and redraws.
      cbxShapeLock.Checked = true;
      Size size = ContentVideo.Bitmap.Size;
      Rectangle newRect = new Rectangle(Point.Empty, size);
      Rectangle drawRect = ContentVideo.DrawWindow;
      float newRatio = Common.RectHeightRatio(newRect);
      float drawRatio = Common.RectHeightRatio(drawRect);

      // Make fill winRect to image, but maintain draw window aspect ratio
      if ( drawRatio > newRatio )
      {
        newRect.Width = (int)Math.Round(newRect.Height / drawRatio);
      }
      else
      {
        newRect.Height = (int)Math.Round(newRect.Width * drawRatio);
      }

      // Limit winRect to image dimensions
      if ( newRect.Width > size.Width )
      {
        newRect.Width = size.Width;
      }
      if ( newRect.Height > size.Height )
      {
        newRect.Height = size.Height;
      }

      ContentVideo.WindowRect = newRect;
    }

    /// <summary>
    /// Load the selected file
    /// </summary>
    private void LoadVideoFile()
    {
      try
      {
        string filePath = SolviTra.Properties.Settings.Default.VideoPath;
        // With no saved folder, the dialog starts in the user's documents folder.
        if ( filePath == "" || filePath == null )
        {
          filePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        }

        OpenFileDialog openFileDialog = new OpenFileDialog
          {
            RestoreDirectory = true,
            Title = "Load Video File",
            Filter = "Video Files (*.avi)|*.avi",
            InitialDirectory = filePath
          };

        if (openFileDialog.ShowDialog(this) == DialogResult.OK)
        {
          Application.DoEvents();
          SolviTra.Properties.Settings.Default.VideoPath = Path.GetDirectoryName(openFileDialog.FileName);

          LoadVideoFile(openFileDialog.FileName);
        }
        openFileDialog.Dispose();

        SetControlStates();
      }
      catch (Exception ex)
      {
        MessageBox.Show("Error importing video " + ex.Message);
        // Any failure while choosing or loading a file closes the dialog.
        Close();
      }
    }

    /// <summary>
    /// Load the selected file
    /// </summary>
    private void LoadVideoFile(string filePath)
    {
      // Hiding the image panel also disables the controls, since SetControlStates treats its
      // visibility as a frame being shown.
      pnlImage2.Hide();
      Show();

      if (filePath != null)
      {
        Application.DoEvents();
        Cursor = Cursors.WaitCursor;        
        ContentVideo.MakeResource(filePath);
        // A new file resets the range and window. The empty window makes DrawVideoFrame choose a
        // default one.
        ContentVideo.VideoFrame = 1;
        ContentVideo.FrameFirst = 0;
        ContentVideo.FrameLast = 0;
        ContentVideo.WindowRect = Rectangle.Empty;
        Cursor = Cursors.Default;
      }

      if (ContentVideo.Bitmap != null)
      {
        TrackBarFrame = ContentVideo.FrameFirst;
        tkbFrame.Maximum = ContentVideo.VideoFrames - 1;
        DrawVideoFrame();
      }
      else
      {
        string msg = "Error opening \"" + Path.GetFileName(filePath) + "\"";
        if (ContentVideo.AviError != null)
        {
          msg += "\r\n\r\n" + ContentVideo.AviError;
        }

        // Setting DialogResult closes the modal dialog as cancelled.
        DialogResult = DialogResult.Cancel;
        Hide();
        Common.ShowErrorMessage(this, msg);
      }
    }

    /// <summary>
    /// Set the state of all the controls
    /// </summary>
    private void SetControlStates()
    {
      bool state = pnlImage2.Visible;

      cbxSignFilter.Enabled = state && !(Global.SignProfile.SignColor == SignColors.RGB);
      // Most controls are locked during playback because the play loop keeps pumping input.
      cbxShapeLock.Enabled = state && !m_VideoPlaying;
      cbxFrameLimits.Enabled = state && !m_VideoPlaying;

      btnLoadVideo.Enabled = state && !m_VideoPlaying;
      btnTryVideo.Enabled = state && !m_VideoPlaying;
      btnOk.Enabled = state && !m_VideoPlaying;
      btnCancel.Enabled = state && !m_VideoPlaying;
    }

    /// <summary>
    /// Set the status line video frame information
    /// </summary>
    private void SetStatusFrames()
    {
      string video = "";
      string frame = "";
      string time = "";

      if (ContentVideo.Bitmap != null)
      {
        // Frames and times are relative to FrameFirst. With first 11, last 60, current 20 and 25
        // FPS, this shows 10 / 50 frames and 0.4 / 2.0 seconds.
        double frames = TrackBarFrame - ContentVideo.FrameFirst + 1;
        double framesMax = ContentVideo.FrameLast - ContentVideo.FrameFirst + 1;
        double tfcur = Math.Round(frames / ContentVideo.VideoRate, 1);
        double tfmax = Math.Round(framesMax / ContentVideo.VideoRate, 1);

        video = "FPS: " + ContentVideo.VideoRate.ToString();
        frame = "Frame: " + frames.ToString() + " / " + framesMax.ToString();
        time  = "Time: " + tfcur.ToString("#0.0") + " / " + tfmax.ToString("#0.0");
      }

      stlFrameRate.Text = video;
      stlFrames.Text = frame;
      stlSeconds.Text = time;
    }

    /// <summary>
    /// Set the status line text
    /// </summary>
    private void SetStatusLine()
    {
      string imageSize = "";
      string selectSize = "";
      string offset = "";

      if (pbxImage.Image != null)
      {
        imageSize = "Image Size: " + pbxImage.Image.Width.ToString() +
            " x " + pbxImage.Image.Height.ToString();
        selectSize = "Selection: " + ContentVideo.WindowRect.Width.ToString() +
          " x " + ContentVideo.WindowRect.Height.ToString();
        offset = "Offset: " + ContentVideo.WindowRect.Left.ToString() +
            " x " + ContentVideo.WindowRect.Top.ToString();
      }

      stlShapeLock.Text = "Shape Lock: " + (ContentVideo.LockShape ? "On" : "Off");
      stlImageSize.Text = imageSize;
      stlSelection.Text = selectSize;
      stlOffset.Text = offset;

      SetStatusFrames();
    }

    /// <summary>
    /// Start video play
    /// </summary>
    private void StartVideoPlay()
    {
      m_VideoPlaying = true;
      m_VideoStopped = false;

      m_FrameLimits.Hide();
      SetControlStates();

      btnPlay.ImageIndex = 1;

      // Video range may have been changed using limit form
      if ( TrackBarFrame < ContentVideo.FrameFirst || TrackBarFrame > ContentVideo.FrameLast )
      {
        TrackBarFrame = ContentVideo.FrameFirst;
      }

      Bitmap bitmap = ContentVideo.Bitmap;
      // Playback runs on the UI thread. The loop ends when the play button is set back to its play
      // icon (pause or end of range) or when StopVideoPlay sets m_VideoStopped.
      while (btnPlay.ImageIndex == 1 && !m_VideoStopped)
      {
        // The delay starts before drawing, so drawing time counts against the frame time.
        TimeDelay delay = new TimeDelay(ContentVideo.FrameTimeMS);
        DrawVideoFrame(bitmap);

        if (TrackBarFrame < ContentVideo.FrameLast)
        {
          if (tkbFrame.Value < tkbFrame.Maximum)
          {
            // While m_VideoPlaying is set, tkbFrame_ValueChanged only updates VideoFrame and the
            // status. The loop draws the new frame itself on the next pass.
            tkbFrame.Value += 1;
          }
        }
        else
        {
          // At FrameLast playback wraps to FrameFirst. Without Loop, the play icon is restored,
          // which ends the loop after this frame.
          TrackBarFrame = ContentVideo.FrameFirst;
          if ( !cbxLoop.Checked )
          {
            btnPlay.ImageIndex = 0;
          }
        }

        // The bitmap is read after the track bar moved, so it is the frame drawn on the next pass.
        bitmap = ContentVideo.Bitmap;
        do
        {
          // Input is pumped while waiting so Pause, Stop and the track bar stay responsive during
          // playback.
          Application.DoEvents();
        } while (!delay.Expired);
      }
      btnPlay.ImageIndex = 0;
      // Only Stop rewinds; a pause leaves the current frame shown.
      if (m_VideoStopped)
      {
        TrackBarFrame = ContentVideo.FrameFirst;
      }
      SetStatusFrames();
      // This is cleared before the final draw so SetControlStates re-enables the controls.
      m_VideoPlaying = false;
      DrawVideoFrame();

      SetControlStates();
    }

    /// <summary>
    /// Stop the video play
    /// </summary>
    private void StopVideoPlay()
    {
      if (m_VideoPlaying)
      {
        // The running loop does the rewind itself once it sees this flag.
        m_VideoStopped = true;
      }
      else
      {
        TrackBarFrame = ContentVideo.FrameFirst;
      }
    }

    /// <summary>
    /// Set main form image display
    /// </summary>
    /// <param name="change">if true, switch to this image, otherwise revert to what was selected on this form</param>
    private void TryNewContent(bool change)
    {
      if (change)
      {
        // Pressing Try Video previews the edited content; releasing it restores the saved content.
        Global.MessageLayer.LayerContent = ContentVideo;
      }
      else
      {
        Global.MessageLayer.LayerContent = SavedContent;
      }

      if (Redraw != null)
      {
        Redraw(this, EventArgs.Empty);
      }
    }

    /// <summary>
    /// Handle displaing the actual trackbar position, which can be edited
    /// </summary>
    private int TrackBarFrame
    {
      // The track bar is 0-based while frame numbers here are 1-based, so frame 1 is track value
      // 0.
      get
      {
        return tkbFrame.Value + 1;
      }
      set
      {
        // Out-of-range frames are clamped rather than rejected. With a maximum of 99, frame 0
        // becomes value 0 and frame 150 becomes value 99, so the reset FrameFirst of 0 shows the
        // first frame.
        int val = value - 1;
        if (val < 0)
        {
          val = 0;
        }
        if (val > tkbFrame.Maximum)
        {
          val = tkbFrame.Maximum;
        }
        tkbFrame.Value = val;
      }
    }
  }
}
