/*
 * A WinForms control draws the current sign message onto a scaled PictureBox bitmap and, in design
 * mode, lets the mouse move or resize either the selected layer's draw window or the selected
 * drawing frame. It reads shared state from Global (SignProfile, SignMessage, MessageLayer,
 * LayerContent). Initialize must run first, because it sizes the control and creates the bitmap
 * that DrawSignMessage scales into. DrawSignMessage then overlays the window outlines or the nine
 * grip rectangles, and the mouse handlers hit-test against those grips. MouseDown captures the
 * origin and a DragRect. MouseMove converts the pixel delta to sign pixels, applies it, and raises
 * RedrawViewer so the host calls DrawSignMessage again. MouseUp clears the drag state.
 */
namespace SolviTra
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class SignViewer : UserControl
    {
        private MouseEventHandler CreateShapeEvent;
        private EventHandler RedrawViewerEvent;
        private EventHandler SelectChangedEvent;
        /// <summary>
        /// Set by GetWindowCursor while hovering with no button held; the next left-button drag of
        /// the draw window uses this mode.
        /// </summary>
        private DragMode m_DragMode;
        /// <summary>
        /// Index 0 to 8 into m_DrawingHandles and m_DrawingCursors; 4 means the frame body (move)
        /// and -1 means no handle. MouseUp resets it to -1.
        /// </summary>
        private int m_DrawingHandle;
        /// <summary>
        /// Holds the frame rectangle as it was at MouseDown, so each move recomputes the frame from
        /// the original rectangle plus the total delta.
        /// </summary>
        private DragRect m_DrawingRect;
        private MouseButtons m_MouseButton;
        /// <summary>
        /// Viewer-pixel position at MouseDown; MouseMove measures deltas from here, not from the
        /// previous move.
        /// </summary>
        private Point m_MouseOrigin;
        /// <summary>
        /// Built at MouseDown from the layer's draw window, with the sign profile's window
        /// rectangle as its bounds.
        /// </summary>
        private DragRect m_WindowRect;
        private bool m_DesignMode;
        /// <summary>
        /// Nine grips indexed x*3+y (column-major); slot 4 (the centre) stays Rectangle.Empty. It
        /// is null when nothing is selected, which makes MouseMove skip frame dragging.
        /// </summary>
        private Rectangle[] m_DrawingHandles;
        private DrawingShapes m_DrawingShape;
        /// <summary>
        /// Viewer pixels per sign pixel; it must be set before Initialize, which multiplies the
        /// sign size by it.
        /// </summary>
        private int m_ScaleFactor;
        private bool m_ShowWindows;
        private Cursor[] m_DrawingCursors;
        private System.ComponentModel.IContainer components = null;
        private PictureBox pbxSignViewer;

        public SignViewer()
        {
            // Cursor order follows the handle index x*3+y: 0 top-left, 1 mid-left, 2 bottom-left,
            // 3 top-centre, 4 body, 5 bottom-centre, 6 top-right, 7 mid-right, 8 bottom-right.
            this.m_DrawingCursors = new Cursor[]
            { Cursors.SizeNWSE, Cursors.SizeWE, Cursors.SizeNESW,
              Cursors.SizeNS, Cursors.SizeAll, Cursors.SizeNS,
              Cursors.SizeNESW, Cursors.SizeWE, Cursors.SizeNWSE };
            InitializeComponent();
        }

        public event MouseEventHandler CreateShape
        {
            add { this.CreateShapeEvent += value; }
            remove { this.CreateShapeEvent -= value; }
        }

        public event EventHandler RedrawViewer
        {
            add { this.RedrawViewerEvent += value; }
            remove { this.RedrawViewerEvent -= value; }
        }

        public event EventHandler SelectChanged
        {
            add { this.SelectChangedEvent += value; }
            remove { this.SelectChangedEvent -= value; }
        }

        /// <summary>
        /// Creates a blank bitmap the size of the picture box when none exists yet.
        /// </summary>
        public Bitmap Bitmap
        {
            get
            {
                if (this.pbxSignViewer.Image == null)
                {
                    this.pbxSignViewer.Image =
                        new Bitmap(this.pbxSignViewer.Width, this.pbxSignViewer.Height);
                }
                return (Bitmap)this.pbxSignViewer.Image;
            }
        }

        /// <summary>
        /// Turning design mode off also clears ShowWindows, so the window overlay stops being
        /// drawn. MouseDown ignores clicks while this is false.
        /// </summary>
        public bool DesignMode
        {
            get { return this.m_DesignMode; }
            set
            {
                this.m_DesignMode = value;
                if (!this.m_DesignMode)
                {
                    this.ShowWindows = false;
                }
            }
        }

        public Rectangle[] DrawingHandles
        {
            get { return this.m_DrawingHandles; }
            set { this.m_DrawingHandles = value; }
        }

        public DrawingShapes DrawingShape
        {
            get { return this.m_DrawingShape; }
            set { this.m_DrawingShape = value; }
        }

        /// <summary>
        /// The current layer's draw window, converted to viewer pixels on every access;
        /// Rectangle.Empty when no layer content is selected.
        /// </summary>
        public Rectangle DrawWindow
        {
            get
            {
                if (Global.LayerContent != null)
                {
                    return Common.ScaledRect(Global.LayerContent.DrawWindow, this.ScaleFactor);
                }
                return Rectangle.Empty;
            }
        }

        public int ScaleFactor
        {
            get { return this.m_ScaleFactor; }
            set { this.m_ScaleFactor = value; }
        }

        /// <summary>
        /// Only ContentDraw content has frames; any other content, or none, yields null.
        /// </summary>
        public DrawingFrame SelectedFrame
        {
            get
            {
                if (Global.LayerContent is ContentDraw)
                {
                    return ((ContentDraw)Global.LayerContent).SelectedFrame;
                }
                return null;
            }
        }

        public bool ShowWindows 
        {
            get { return this.m_ShowWindows; } 
            set { this.m_ShowWindows = value; } 
        }

        public Rectangle ViewerBounds
        {
            get 
            {
                return new Rectangle(Point.Empty, this.pbxSignViewer.Size);
            }
        }

        private void DoRedrawViewer()
        {
            // Raise event for setup to handle redrawing the viewer bitmap.
            if (this.RedrawViewerEvent != null)
            { this.RedrawViewerEvent(this, EventArgs.Empty); }
        }

        private void DoSelectChanged()
        {
            // Raise event for setup to handle the selection change.
            if (this.SelectChangedEvent != null)
            { this.SelectChangedEvent(this, EventArgs.Empty); }
        }

        /// <summary>
        /// Maps the grabbed handle to a drag. Corner handles 0 and 2 drag as Left and corners 6 and
        /// 8 drag as Right, all keeping the aspect ratio. Edges 1 and 7 zero the vertical delta and
        /// edges 3 and 5 zero the horizontal delta. Handle 4, or any unmatched index, moves the
        /// whole frame. At scale 4, a 12-pixel rightward drag gives x = 3 sign pixels.
        /// </summary>
        private void DragDrawingFrame(int x, int y)
        {
            DragMode dragMode = DragMode.Move;
            bool sameRatio = false;
            int dragX = x;
            int dragY = y;

            switch (this.m_DrawingHandle)
            {
                case 0: dragMode = DragMode.Left; sameRatio = true; break;
                case 1: dragMode = DragMode.Left; dragY = 0; break;
                case 2: dragMode = DragMode.Left; sameRatio = true; break;
                case 3: dragMode = DragMode.Upper; dragX = 0; break;
                case 5: dragMode = DragMode.Lower; dragX = 0; break;
                case 6: dragMode = DragMode.Right; sameRatio = true; break;
                case 7: dragMode = DragMode.Right; dragY = 0; break;
                case 8: dragMode = DragMode.Right; sameRatio = true; break;
            }
            if (this.SelectedFrame is DrawingShape)
            {
                DrawingShape shape = (DrawingShape)this.SelectedFrame;
                // Circles and squares keep their aspect ratio whichever handle is dragged.
                if (shape.Shape == DrawingShapes.Circle ||
                    shape.Shape == DrawingShapes.Square)
                {
                    sameRatio = true;
                }
            }
            Rectangle frameRect =
                this.m_DrawingRect.Drag(dragMode, dragX, dragY, sameRatio);
            this.SelectedFrame.FrameRect = frameRect;
        }

        public void DrawRefresh()
        {
            this.pbxSignViewer.Refresh();
        }

        /// <summary>
        /// A negative frame leaves the sign black. Overlays are drawn after scaling, so grips and
        /// outlines sit at viewer resolution. The handle array is rebuilt or nulled here, and
        /// MouseMove relies on that.
        /// </summary>
        public void DrawSignMessage(int frame, bool refresh)
        {
            // Create a new sign bitmap and draw the sign message on it.
            SignProfile prof = Global.SignProfile;
            Bitmap bitmap = new Bitmap(prof.PixelWidth, prof.PixelHeight);
            Graphics graphics = Graphics.FromImage(bitmap);
            graphics.Clear(Color.Black);
            if (frame >= 0)
            {
                Global.SignMessage.Draw(graphics, frame, false, false);
            }
            graphics.Dispose();

            // Convert the sign bitmap to a monochrome bitmap if necessary.
            BitmapArray bitmapArray;
            // Non-RGB signs are reduced to the single sign colour before display.
            if (Global.SignProfile.SignColor != SignColors.RGB)
            {
                bitmapArray = new BitmapArray(bitmap);
                bitmap.Dispose();
                bitmap = bitmapArray.Monochrome(Global.SignProfile.SignColor);
            }

            // Copy (and optionally scale) the sign bitmap to the viewer bitmap.
            bitmapArray = new BitmapArray(bitmap);
            bitmap.Dispose();
            bitmapArray.DrawScaled((Bitmap)this.pbxSignViewer.Image, true);
            if (this.ShowWindows)
            {
                ShowDrawWindows();
            }
            else if (this.SelectedFrame != null)
            {
                ShowDrawingHandles();
            }
            else
            {
                m_DrawingHandles = null;
            }

            // Refresh the viewer picturebox.
            if (refresh) { this.pbxSignViewer.Refresh(); }
        }

        /// <summary>
        /// Returns the default cursor off every handle; MouseDown later treats that cursor as a
        /// selection click.
        /// </summary>
        private Cursor GetDrawingCursor(int x, int y)
        {
            int index = GetDrawingHandle(x, y);
            if (index >= 0 && index < this.m_DrawingCursors.Length)
            {
                return this.m_DrawingCursors[index];
            }
            return Cursors.Default;
        }

        /// <summary>
        /// Grips are tested before the body, so a grip overlapping the frame wins. The empty centre
        /// slot never contains a point. Expects m_DrawingHandles and SelectedFrame to be non-null.
        /// </summary>
        private int GetDrawingHandle(int x, int y)
        {
            for (int i = 0; i < this.m_DrawingHandles.Length; i++)
            {
                if (this.m_DrawingHandles[i].Contains(x, y))
                {
                     return i;
                }
            }
            if (this.ScaledRectOffset(this.SelectedFrame.FrameRect,
                this.ScaleFactor).Contains(x, y))
            {
                return 4;
            }
            return -1;
        }

        /// <summary>
        /// Hit-tests 4-pixel bands just inside each edge of the draw window. Top and bottom are
        /// checked first with x strictly between Left and Right, then the side bands, then the
        /// interior as Move. With Top = 20, y from 20 to 23 selects Upper. The drag mode is reset
        /// to None first, so a point outside the window leaves no stale mode.
        /// </summary>
        private Cursor GetWindowCursor(int x, int y)
        {
            m_DragMode = DragMode.None;
            if (this.ShowWindows)
            {
                if (x > this.DrawWindow.Left && x < this.DrawWindow.Right)
                {
                    if (y >= this.DrawWindow.Top && y < this.DrawWindow.Top + 4)
                    {
                        this.m_DragMode = DragMode.Upper;
                        return Cursors.SizeNS;
                    }
                    if (y <= this.DrawWindow.Bottom && y > this.DrawWindow.Bottom - 4)
                    {
                        this.m_DragMode = DragMode.Lower;
                        return Cursors.SizeNS;
                    }
                }
                if (y > this.DrawWindow.Top && y < this.DrawWindow.Bottom)
                {
                    if (x >= this.DrawWindow.Left && x < this.DrawWindow.Left + 4)
                    {
                        this.m_DragMode = DragMode.Left;
                        return Cursors.SizeWE;
                    }
                    if (x <= this.DrawWindow.Right && x > this.DrawWindow.Right - 4)
                    {
                        this.m_DragMode = DragMode.Right;
                        return Cursors.SizeWE;
                    }
                }
                if (this.DrawWindow.Contains(x, y))
                {
                    this.m_DragMode = DragMode.Move;
                    return Cursors.SizeAll;
                }
            }
            return Cursors.Default;
        }

        /// <summary>
        /// The control covers the whole sign, while the picture box is placed at the scaled profile
        /// window; for a 96x32 sign at scale 4 the control becomes 384x128. Any previous image is
        /// replaced with a blank one.
        /// </summary>
        public void Initialize()
        {
            // Set the viewer control's size to the sign size times the scale.
            this.Size = new Size(Global.SignProfile.PixelWidth * this.ScaleFactor,
                Global.SignProfile.PixelHeight * this.ScaleFactor);

            // Get the sign profile's window rectangle, and scale it.
            Rectangle signRect = Global.SignProfile.WindowRect;
            Rectangle windowRect = Common.ScaledRect(signRect, this.ScaleFactor);
            this.pbxSignViewer.Bounds = windowRect;
            this.pbxSignViewer.Image =
                new Bitmap(this.pbxSignViewer.Width, this.pbxSignViewer.Height);
        }
            
        /// <summary>
        /// Frame rectangles are relative to the draw window, so after scaling they are shifted by
        /// the window origin times the scale; a window Left of 10 at scale 4 adds 40.
        /// </summary>
        private Rectangle ScaledRectOffset(Rectangle rect, int scale)
        {
            Rectangle scaledRect = Common.ScaledRect(rect, scale);
            Rectangle drawWindow = Global.LayerContent.DrawWindow;
            scaledRect.Offset(drawWindow.Left * scale, 
                Global.LayerContent.DrawWindow.Top * scale);
            return scaledRect;
        }           

        private void ShowDrawingHandles()
        {
            Rectangle scaledRect = this.ScaledRectOffset(this.SelectedFrame.FrameRect,
                this.ScaleFactor);
            // Widening by one scale step makes the outline cover the full scaled cell of the
            // frame's last column and row.
            scaledRect.Width += this.ScaleFactor;
            scaledRect.Height += this.ScaleFactor;
            this.SelectedFrame.InflateOutline(ref scaledRect);

            // Draw grips in frame corners and border around frame.
            this.m_DrawingHandles = new Rectangle[9];
            Rectangle rect8 = new Rectangle(0, 0, 8, 8);
            int[] ihcoords = {
                scaledRect.Left,
                scaledRect.Left + scaledRect.Width / 2,
                scaledRect.Right
            };
            int[] ivcoords = {
                scaledRect.Top,
                scaledRect.Top + scaledRect.Height / 2,
                scaledRect.Bottom
            };

            for (int x = 0; x < 3; x++)
            {
                for (int y = 0; y < 3; y++)
                {
                    if (x != 1 || y != 1)
                    {
                        // Subtracting 4 centres each 8x8 grip on its corner or midpoint; the
                        // centre slot (x = 1, y = 1) is skipped.
                        rect8.X = ihcoords[x] - 4;
                        rect8.Y = ivcoords[y] - 4;
                        this.m_DrawingHandles[x * 3 + y] = rect8;
                    }
                }
            }

            Graphics graphics = Graphics.FromImage(this.pbxSignViewer.Image);
            graphics.FillRectangles(Brushes.LightGray, this.m_DrawingHandles);
            graphics.DrawRectangles(Pens.DarkGray, this.m_DrawingHandles);
            graphics.Dispose();
        }

        /// <summary>
        /// Shrinking by one pixel keeps the outline inside the window, since DrawRectangle covers
        /// Width+1 by Height+1 pixels.
        /// </summary>
        private void ShowDrawWindow(Graphics g, Pen pen, MessageLayer messageLayer)
        {
            Rectangle rect = messageLayer.LayerContent.DrawWindow;
            Rectangle scaledRect = Common.ScaledRect(rect, this.ScaleFactor);
            scaledRect.Width -= 1;
            scaledRect.Height -= 1;
            g.DrawRectangle(pen, scaledRect);
        }

        /// <summary>
        /// Other visible layers get a dashed gold outline. The selected layer is drawn last in
        /// solid yellow, so its outline lies on top.
        /// </summary>
        private void ShowDrawWindows()
        {
            Pen pen = new Pen(Color.Gold);
            pen.DashPattern = new float[] { 3, 3 };
            Graphics graphics = Graphics.FromImage(this.pbxSignViewer.Image);
            MessageLayer selected = Global.MessageLayer;
            foreach (MessageLayer messageLayer in Global.SignMessage.MessageLayers)
            {
                if (messageLayer != selected && messageLayer.IsVisible)
                {
                    ShowDrawWindow(graphics, pen, messageLayer);
                }
            }
            pen.Color = Color.Yellow;
            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            if (selected != null && selected.IsVisible)
            {
                ShowDrawWindow(graphics, pen, selected);
            }
            graphics.Dispose();
            pen.Dispose();
        }

        private void pbxSignViewer_Click(object sender, EventArgs e)
        {
            this.OnClick(EventArgs.Empty);
        }

        /// <summary>
        /// Does nothing outside design mode. x and y are the click in sign pixels relative to the
        /// draw window, which SelectFrame uses.
        /// </summary>
        private void pbxSignViewer_MouseDown(object sender, MouseEventArgs e)
        {
            if (!this.DesignMode) { return; }
            this.m_MouseButton = e.Button;
            this.m_MouseOrigin = new Point(e.X, e.Y);

            // Calculate coordinates within sign viewer window.
            int x = Common.DivideRounded(e.X - this.DrawWindow.X, this.ScaleFactor);
            int y = Common.DivideRounded(e.Y - this.DrawWindow.Y, this.ScaleFactor);

            // Check if mouse left button clicked on sign viewer window.
            if (this.ShowWindows)
            {
                if (Global.LayerContent != null)
                {
                    this.m_WindowRect = new DragRect(Global.LayerContent.DrawWindow,
                        Global.SignProfile.WindowRect);
                }
            }
            else if (Global.LayerContent is ContentDraw)
            {
                // Check if the cursor is the pointer => select a frame.
                ContentDraw content = (ContentDraw)Global.LayerContent;
                // The cursor set by the last MouseMove decides the action: the default cursor
                // selects a frame, Cross creates a shape, and any other cursor starts a drag.
                if (this.Cursor == Cursors.Default)
                {
                    content.SelectFrame(x, y);
                    // Raise event for setup to handle the selection change.
                    this.DoSelectChanged();
                    return;
                }
                // Check if the cursor is '+' (create shape) => raise event.
                if (this.Cursor == Cursors.Cross)
                {
                    if (e.Button == MouseButtons.Left && this.CreateShapeEvent != null)
                    {
                        this.CreateShapeEvent(this, e);
                    }
                    // Clearing the button keeps MouseMove from treating the rest of this press as
                    // a drag.
                    this.m_MouseButton = MouseButtons.None;
                    return;
                }
                // Otherwise, get the drawing handle index from the cursor.
                this.m_DrawingHandle = GetDrawingHandle(e.X, e.Y);
                // Empty bounds are passed here, unlike the window drag, which is bounded by the
                // sign window.
                this.m_DrawingRect = new DragRect(this.SelectedFrame.FrameRect,
                    Rectangle.Empty);
            }
        }

        private void pbxSignViewer_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Returns early, leaving the cursor unchanged, while the selected layer is hidden.
        /// Otherwise the cursor chosen here is applied at the end and steers the next MouseDown.
        /// </summary>
        private void pbxSignViewer_MouseMove(object sender, MouseEventArgs e)
        {
            // Don't display/drag windows if message layer not visible.
            if (Global.MessageLayer != null && !Global.MessageLayer.IsVisible) { return; }

            // Calculate distance moved in control coordinates.
            Cursor cursor = Cursors.Default;
            // The delta is converted to sign pixels by DivideRounded, so small movements below one
            // scale step may round to zero.
            int x = Common.DivideRounded(e.X - this.m_MouseOrigin.X, this.ScaleFactor);
            int y = Common.DivideRounded(e.Y - this.m_MouseOrigin.Y, this.ScaleFactor);

            if (this.ShowWindows)
            {
                switch (this.m_MouseButton)
                {
                    case MouseButtons.Left:
                        if (this.m_WindowRect != null && Global.LayerContent != null)
                        {
                            // The current cursor is kept during a window drag, and m_DragMode
                            // comes from the last hover.
                            cursor = this.Cursor;
                            Global.LayerContent.DrawWindow =
                                this.m_WindowRect.Drag(this.m_DragMode, x, y, false);
                            this.DoRedrawViewer();
                        }
                        break;
                    default:
                        cursor = GetWindowCursor(e.X, e.Y);
                        break;
                }
            }
            else if (this.m_DrawingHandles != null)
            {
                switch (this.m_MouseButton)
                {
                    case MouseButtons.Left:
                        if (this.m_DrawingHandle >= 0 &&
                            this.m_DrawingHandle < this.m_DrawingCursors.Length)
                        {
                            cursor = this.m_DrawingCursors[this.m_DrawingHandle];
                        }
                        // A drag runs only if MouseDown did not start as a selection click, which
                        // is signalled by a non-default cursor.
                        if (this.SelectedFrame != null && this.m_DrawingRect != null &&
                            this.Cursor != Cursors.Default)
                        {
                            this.DragDrawingFrame(x, y);
                            // Raise event for setup to handle redrawing the viewer bitmap.
                            this.DoRedrawViewer();
                        }
                        break;

                    default:
                        cursor = GetDrawingCursor(e.X, e.Y);
                        break;
                }
            }
            else if (this.DrawingShape != DrawingShapes.None)
            {
                cursor = Cursors.Cross;
            }
            this.Cursor = cursor;
        }

        private void pbxSignViewer_MouseUp(object sender, MouseEventArgs e)
        {
            // Ends any drag; -1 marks no handle grabbed.
            this.m_MouseButton = MouseButtons.None;
            this.m_DrawingHandle = -1;
        }

        public Image Image
        {
            get { return this.pbxSignViewer.Image; }
            set { this.pbxSignViewer.Image = value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The 400x200 design sizes are replaced when Initialize runs; double buffering is turned
        /// on for the control.
        /// </summary>
        private void InitializeComponent()
        {
            this.pbxSignViewer = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbxSignViewer)).BeginInit();
            this.SuspendLayout();
            // 
            // pbxSignViewer
            // 
            this.pbxSignViewer.BackColor = Color.Black;
            this.pbxSignViewer.Location = new Point(0, 0);
            this.pbxSignViewer.Name = "pbxSignViewer";
            this.pbxSignViewer.Size = new Size(400, 200);
            this.pbxSignViewer.TabIndex = 0;
            this.pbxSignViewer.TabStop = false;
            this.pbxSignViewer.MouseLeave += new EventHandler(this.pbxSignViewer_MouseLeave);
            this.pbxSignViewer.Click += new EventHandler(this.pbxSignViewer_Click);
            this.pbxSignViewer.MouseDown += new MouseEventHandler(this.pbxSignViewer_MouseDown);
            this.pbxSignViewer.MouseMove += new MouseEventHandler(this.pbxSignViewer_MouseMove);
            this.pbxSignViewer.MouseUp += new MouseEventHandler(this.pbxSignViewer_MouseUp);
            // 
            // SignViewer
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.Controls.Add(this.pbxSignViewer);
            this.DoubleBuffered = true;
            this.Name = "SignViewer";
            this.Size = new Size(400, 200);
            ((System.ComponentModel.ISupportInitialize)(this.pbxSignViewer)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
