/*
 * Plays video as layer content and provides DragRect, which moves or resizes a rectangle for mouse
 * dragging. ContentVideo reads frames either from numbered .bmp files in a resource folder (bitmap
 * mode, set by the parameterless and LayerContent constructors) or from an AVI stream opened
 * through AviFile. Draw maps each layer frame to a video frame number and stores it in VideoFrame,
 * then lets ContentMedia.Draw read the Bitmap for that number, so VideoFrame must be set before
 * the bitmap is read. DragRect always works from a fixed original rectangle and keeps the result
 * inside optional bounds.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

using AviFile;

namespace SolviTra
{
    public class ContentVideo : ContentMedia
    {
        bool m_BitmapMode;

        string m_AviError;
         BitmapArray[] m_AviFrames;
         int m_FrameFirst;
         int m_FrameLast;
         int m_VideoFrame;
         int m_VideoFrames;
         VideoOptions m_VideoOption;
         double m_VideoRate; //frames per second

        AviFile.AviManager aviManager;
        AviFile.VideoStream vidStream;

        public ContentVideo()
            : base() 
        {
            m_BitmapMode = true;
        }

        public ContentVideo(LayerContent layerContent) :
            base(layerContent) 
        {
            m_BitmapMode = true;
        }

        public ContentVideo(XmlElement xmlElement) 
            : base(xmlElement)
        {
            this.FrameFirst = this.Attributes.GetValue("FrameFirst", 0);
            this.FrameLast = this.Attributes.GetValue("FrameLast", 0);
            VideoOption = (VideoOptions)this.Attributes.GetValue("VideoOption", VideoOptions.Repeat);
            this.VideoRate = this.Attributes.GetValue("VideoRate", 30d);
            this.VideoFrames = this.Attributes.GetValue("VideoFrames", 1);
            // BitmapMode defaults to false. In AVI mode LoadAviFrames overwrites VideoFrames and
            // VideoRate from the stream, so those two attributes only take effect in bitmap mode.
            m_BitmapMode = this.Attributes.GetValue("BitmapMode", false);

            if (!m_BitmapMode) { LoadAviFrames(); }
        }

        public string AviError
        {
            get { return m_AviError; }
            set { m_AviError = value; }
        }

        private BitmapArray[] AviFrames
        {
            get { return m_AviFrames; }
            set { m_AviFrames = value; }
        }

        public override Bitmap Bitmap
        {
            get
            {
                // Bitmap mode loads "<VideoFrame>.bmp" from the Resource folder and creates a new
                // Bitmap on each access; VideoFrame 12 reads 12.bmp.
                if (m_BitmapMode)
                {
                    string filePath = Path.Combine(this.Resource, VideoFrame + ".bmp");
                    return new Bitmap(filePath);
                }
  
                Bitmap bitmap = null;

                // VideoFrame counts from 1 and the stream from 0, hence VideoFrame - 1. With no
                // stream, or a frame out of range, the result is null.
                if (vidStream != null && VideoFrame > 0 && VideoFrame <= VideoFrames) {
                    vidStream.GetFrameOpen();
                    bitmap = vidStream.GetBitmap(VideoFrame - 1);
                    vidStream.GetFrameClose();
                }

                return bitmap;
            }
        }

        public override Elements Element
        {
            get { return Elements.ContentVideo; }
        }
        public int FrameFirst
        {
            // 0 stands for the default first frame, so a stored 0 and a set value of 1 both read
            // as 1.
            get { return m_FrameFirst == 0 ? 1 : m_FrameFirst; }
            set
            {
                m_FrameFirst = value == 1 ? 0 : value;
            }
        }
        public int FrameLast
        {
            // 0 stands for the last frame, so FrameLast follows VideoFrames when it changes, for
            // example after LoadAviFrames. A value equal to VideoFrames at the moment it is set is
            // stored as 0.
            get { return m_FrameLast == 0 ? VideoFrames : m_FrameLast; }
            set
            {
                m_FrameLast = value == VideoFrames ? 0 : value;
            }
        }


        private double FrameRatio
        {
            get
            {
                // Layer frames per video frame: a 30 fps profile with 15 fps video gives 2, so
                // each video frame is held for two layer frames.
                return Global.SignProfile.FrameRate / VideoRate;
            }
        }

        public int FrameTimeMS
        {
            get
            {
                if (VideoRate > 0)
                {
                    // Milliseconds per video frame: 25 fps gives 40. A rate of zero or less gives
                    // 0.
                    return Common.DivideRounded(1000d, VideoRate);
                }

                return 0;
            }
        }

        public int LayerFrames
        {
            get
            {
                // Length of the chosen clip in layer frames: FrameFirst 1 to FrameLast 10 at ratio
                // 2 gives 20.
                int aviFrames = FrameLast - FrameFirst + 1;
                return (int)Math.Round(aviFrames * FrameRatio);
            }
        }

        public int VideoFrame
        {
            get
            {
                // A stored 0 is read, and kept, as 1, so the first frame is the default.
                if (m_VideoFrame == 0) { m_VideoFrame = 1; }

                return m_VideoFrame;
            }
            set { m_VideoFrame = value; }
        }
        public int VideoFrames
        {
            get
            {
                return m_VideoFrames;
            }
            set { m_VideoFrames = value; }
        }
        public VideoOptions VideoOption
        {
            get { return m_VideoOption; }
            set { m_VideoOption = value; }
        }

        public double VideoRate
        {
            get
            {
                return m_VideoRate;
            }
            set { m_VideoRate = value; }
        }

        public override void Draw(Bitmap bitmap, Phases phase, int frame)
        {
            // Show and Exit frames are shifted by the frames of the earlier phases, so the video
            // continues across phases instead of restarting. base.Draw still receives the
            // unshifted frame.
            int newFrame = frame;

            switch (phase)
            {
                case Phases.Show:
                    newFrame += LoadFrames;
                    break;
                case Phases.Exit:
                    newFrame += LoadFrames + ShowFrames;
                    break;
            }

            switch (phase)
            {
                case Phases.Design:
                    // Design shows the first frame of the clip.
                    this.VideoFrame = FrameFirst;
                    base.Draw(bitmap, phase, newFrame);
                    break;
                case Phases.Load:
                case Phases.Show:
                case Phases.Exit:
                    int frameFirst = FrameFirst - 1;
                    // With FrameFirst 1, ratio 2 and LayerFrames 20, newFrame 5 gives frameAvi 4,
                    // offset 2 and VideoFrame 3. With Repeat, newFrame 25 wraps to frameAvi 4
                    // again.
                    int frameAvi = (newFrame - 1) % LayerFrames;
                    int frameOffset = Common.DivideRounded(frameAvi, FrameRatio);

                    // Options other than Repeat hold the last frame once the clip has run its full
                    // length.
                    if (newFrame > LayerFrames && VideoOption != VideoOptions.Repeat)
                    {
                        VideoFrame = FrameLast;
                    }
                    else
                    {
                        VideoFrame = frameFirst + frameOffset + 1;
                    }
                    // Clamped to the range 1 to FrameLast, with the lower bound applied last.
                    VideoFrame = Math.Min(VideoFrame, FrameLast);
                    VideoFrame = Math.Max(1, VideoFrame);
                    base.Draw(bitmap, phase, frame);

                    break;
            }
        }

        void LoadAviFrames()
        {
            // Opens the AVI at ResourcePath and takes the frame count and frame rate from its
            // video stream.
            aviManager = new AviFile.AviManager(this.ResourcePath, true);
            vidStream = aviManager.GetVideoStream();
            VideoFrames = vidStream.CountFrames;
            VideoRate = vidStream.FrameRate;
        }

        /// <summary>
        /// Creates a new GUID-named folder under the database Resources folder and points Resource
        /// at it. It returns the path so the caller can fill it with frame bitmaps, and it resets
        /// WindowRect.
        /// </summary>
        public string MakeDirectoryResource(string displayName)
        {
            string bitmapFolder;
            string resourceDir = Guid.NewGuid().ToString();
            bitmapFolder = Common.DatabasePath("Resources", resourceDir);
            Directory.CreateDirectory(bitmapFolder);

            Resource = bitmapFolder;
            Name = displayName;
            WindowRect = Rectangle.Empty;

            return bitmapFolder;
        }

        public void MakeAVIResource(string filePath)
        {
            // Resource becomes a new GUID name with the source's extension, and the file is moved,
            // not copied, to ResourcePath. Name keeps the original file name for display.
            string resourceFile = Guid.NewGuid().ToString();
            string resource = Path.ChangeExtension(resourceFile, Path.GetExtension(filePath));
            Resource = resource;
            File.Move(filePath, this.ResourcePath);

            Name = Path.GetFileName(filePath);
            WindowRect = Rectangle.Empty;

            LoadAviFrames();
        }

        public override string ToString()
        {
            if (Caption != "") { return Caption; }

            string display = "Video Fill " + "\"" + Name + "\"";
            return display;
        }

        public override void WriteAttributes(XmlTextWriter writer)
        {
            base.WriteAttributes(writer);
            // FrameFirst, FrameLast and VideoOption are written only when they differ from the
            // defaults the XML constructor uses. VideoRate and VideoFrames are always written, and
            // BitmapMode only when true.
            if(this.FrameFirst > 1)
            {
                Attributes.SetValue(writer,"FrameFirst", this.FrameFirst);
            }
            if(FrameLast < this.VideoFrames)
            {
                Attributes.SetValue(writer,"FrameLast", this.FrameLast);
            }
            if (VideoOption != VideoOptions.Repeat)
            {
                Attributes.SetValue(writer,"VideoOption", VideoOption.ToString());
            }
            Attributes.SetValue(writer,"VideoRate", this.VideoRate);
            Attributes.SetValue(writer,"VideoFrames", this.VideoFrames);
            Attributes.SetValueIfTrue(writer, "BitmapMode", m_BitmapMode);
        }

    }
    
    public class DragRect
    {
        Rectangle m_Bounds;
        float m_HWRatio;
        Rectangle m_Original;

        public DragRect(Rectangle original, Rectangle bounds)
        {
            m_Original = original;
            m_Bounds = bounds;
            // Height over width of the original rectangle, used to keep its proportions: 200 wide
            // by 100 high gives 0.5.
            m_HWRatio = (float)m_Original.Height / (float)m_Original.Width;
        }

        /// <summary>
        /// Returns a new rectangle for a drag of (dx, dy). Each call starts again from the original
        /// rectangle, so dx and dy are totals for the drag, not increments.
        /// </summary>
        public Rectangle Drag(DragMode dragMode, int dx, int dy, bool lockRatio)
        {
            int x = dx;
            int y = dy;
            int rx = m_Original.X + m_Original.Width / 2;
            int ry = m_Original.Y + m_Original.Height / 2;
            Rectangle resized = m_Original;
            switch (dragMode)
            {
                case DragMode.Left:
                    // An empty bounds rectangle means no limit. Edges are clamped to the bounds,
                    // and the size never falls below 8: X 100, width 50 and dx 60 give dx 42, X
                    // 142 and width 8.
                    if (!m_Bounds.IsEmpty && x < m_Bounds.X - resized.X) { x = m_Bounds.X - resized.X; }
                    if (x > resized.Width - 8) { x = resized.Width - 8; }
                    resized.X += x;
                    resized.Width -= x;
                    break;
                case DragMode.Right:
                    if (!m_Bounds.IsEmpty && x > m_Bounds.Right - resized.Right) { x = m_Bounds.Right - resized.Right; }
                    if (x < 8 - resized.Width) { x = 8 - resized.Width; }
                    resized.Width += x;
                    break;
                case DragMode.Upper:
                    if (!m_Bounds.IsEmpty && y < m_Bounds.Y - resized.Y) { y = m_Bounds.Y - resized.Y; }
                    if (y > resized.Height - 8) { y = resized.Height - 8; }
                    resized.Y += y;
                    resized.Height -= y;
                    break;
                case DragMode.Lower:
                    if (!m_Bounds.IsEmpty && y > m_Bounds.Bottom - resized.Bottom) { y = m_Bounds.Bottom - resized.Bottom; }
                    if (y < 8 - resized.Height) { y = 8 - resized.Height; }
                    resized.Height += y;
                    break;
                case DragMode.Move:
                    // Move clamps the offset so the whole rectangle stays inside the bounds while
                    // keeping its size.
                    if (!m_Bounds.IsEmpty)
                    {
                        if (x < m_Bounds.X - resized.X) { x = m_Bounds.X - resized.X; }
                        if (x > m_Bounds.Right - resized.Right) { x = m_Bounds.Right - resized.Right; }
                        if (y < m_Bounds.Y - resized.Y) { y = m_Bounds.Y - resized.Y; }
                        if (y > m_Bounds.Bottom - resized.Bottom) { y = m_Bounds.Bottom - resized.Bottom; }
                    }
                    resized.X += x;
                    resized.Y += y;
                    break;
            }

            // With lockRatio, a side drag centres the other dimension on the original centre,
            // refits it within the bounds, then recomputes the dragged dimension from the result
            // so the height-to-width ratio holds. Left and Upper drags keep the opposite edge
            // fixed.
            if (lockRatio)
            {
                Rectangle saved = resized;
                if (dragMode == DragMode.Left || dragMode == DragMode.Right)
                {
                    int newHeight = (int)Math.Round(resized.Width * m_HWRatio);
                    resized.Height = newHeight;
                    resized.Y = ry - (int)Math.Round(newHeight / 2f);
                    if (!m_Bounds.IsEmpty)
                    {
                        if (resized.Top < m_Bounds.Top)
                        {
                            resized.Y = m_Bounds.Top;
                            resized.Height = ry * 2;
                        }

                        if (resized.Bottom > m_Bounds.Bottom)
                        {
                            resized.Height = (m_Bounds.Height - ry) * 2;
                            resized.Y = m_Bounds.Height - resized.Height;
                        }
                    }
                    resized.Width = (int)Math.Round(resized.Height / m_HWRatio);
                    if (dragMode == DragMode.Left)
                    { resized.X = saved.Right - resized.Width; }
                }

                if (dragMode == DragMode.Upper || dragMode == DragMode.Lower)
                {
                    int newWidth = (int)Math.Round(resized.Height / m_HWRatio);
                    resized.Width = newWidth;
                    resized.X = rx - (int)Math.Round(newWidth / 2f);
                    if (!m_Bounds.IsEmpty)
                    {
                        if (resized.Left < m_Bounds.Left)
                        {
                            resized.X = m_Bounds.Left;
                            resized.Width = rx * 2;
                        }

                        if (resized.Right > m_Bounds.Right)
                        {
                            resized.Width = (m_Bounds.Width - rx) * 2;
                            resized.X = m_Bounds.Width - resized.Width;
                        }
                    }
                    resized.Height = (int)Math.Round(resized.Width * m_HWRatio);
                    if (dragMode == DragMode.Upper)
                    { resized.Y = saved.Bottom - resized.Height; }
                }
            }

            return resized;
        }

        /// <summary>
        /// Returns the cursor for point (x, y) and sets the matching DragMode. Each edge is a
        /// 4-pixel band inside the rectangle, and the top and bottom bands need x strictly between
        /// left and right. For a rectangle (10, 10, 100, 50), the point (50, 12) gives Upper, (11,
        /// 30) gives Left, (50, 30) gives Move, and (5, 5) gives the default cursor.
        /// </summary>
        public static Cursor GetCursor(out DragMode dragMode, Rectangle windowRect, int x, int y)
        {
            dragMode = DragMode.None;

            // borders
            if ((x > windowRect.Left && x < windowRect.Right))
            {
                if (y >= windowRect.Top && y < (windowRect.Top + 4))
                {
                    dragMode = DragMode.Upper;
                    return Cursors.SizeNS;
                }
                else if (y <= windowRect.Bottom && y > (windowRect.Bottom - 4))
                {
                    dragMode = DragMode.Lower;
                    return Cursors.SizeNS;
                }
            }
            if ((y > windowRect.Top && y < windowRect.Bottom))
            {
                if (x >= windowRect.Left && x < windowRect.Left + 4)
                {
                    dragMode = DragMode.Left;
                    return Cursors.SizeWE;
                }
                else if (x <= windowRect.Right && x > (windowRect.Right - 4))
                {
                    dragMode = DragMode.Right;
                    return Cursors.SizeWE;
                }
            }
            if (windowRect.Contains(x, y))
            {
                dragMode = DragMode.Move;
                return Cursors.SizeAll;
            }

            return Cursors.Default;
        }
    }
}
