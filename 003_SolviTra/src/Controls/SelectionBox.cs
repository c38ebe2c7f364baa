/*
 * Implements a movable, resizable hollow rectangle that invalidates and refreshes a parent control
 * as it changes. The control's Region is cut down to a band Thickness pixels wide, so only that
 * frame is painted and receives the mouse. The mouse handlers feed HandleMouseMove, which calls
 * UpdateCursor to pick a resize mode from where the pointer sits near the edges, then either
 * resizes through ResizeBox or moves through SetLocation. Every size change ends in the Size
 * setter, which enforces a 4-pixel minimum, the optional aspect lock and the Boundary's right and
 * bottom edges, then rebuilds the region.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SolviTra.Controls
{
    public class SelectionBox : UserControl
    {
        /// <summary>
        /// Which edge or corner a drag changes; None means a drag moves the whole box instead.
        /// </summary>
        private enum ResizeMode
        {
            None,
            TopLeft,
            TopRight,
            BottomLeft,
            BottomRight,
            Top,
            Bottom,
            Left,
            Right,
        }
        public bool LockAspect
        {
            get { return m_LockAspect; }
            set { m_LockAspect = value; }
        }
        ResizeMode m_ResizeMode;
        /// <summary>
        /// Extra pixels of slack, beyond the frame, for hit tests in IsInside and for the edge
        /// zones in UpdateCursor.
        /// </summary>
        int m_MouseTolerance;
        bool m_LockAspect;
        /// <summary>
        /// Width divided by height; the Size setter divides by it and the Height setter multiplies
        /// by it when LockAspect is on.
        /// </summary>
        double AspectRatio;
        /// <summary>
        /// A zero height falls back to 1.0 to avoid dividing by zero; for example (4, 3) gives
        /// about 1.333.
        /// </summary>
        public void SetAspectRatio(int width, int height)
        {
            AspectRatio = 1.0;
            if (height != 0)
                AspectRatio = (double)width / (double)height;
        }
        Control m_Parent; 
        public SelectionBox(Control parent)
        {
            m_Parent = parent;
            InitializeComponent();
            // m_Size is still zero here, so the Thickness getter clamps to 0 for this first
            // region; the region is rebuilt once m_Size is set below.
            Thickness = 2;
            m_Size = new Size(20, 20);
            AspectRatio = 1.0;
            UpdateRegion();

            MouseDown += SelectionBox_OnMouseDown;
            MouseMove += SelectionBox_OnMouseMove;
            MouseUp += SelectionBox_OnMouseUp;
            MouseHover += SelectionBox_OnMouseHover;
            MouseLeave += SelectionBox_MouseLeave;

            m_MouseIsDown = false;
            m_ResizeMode = ResizeMode.None;
            m_Boundary = Rectangle.Empty;
            m_Resizing = false;
            m_MouseTolerance = 4;
            m_LockAspect = false;
        }

        /// <summary>
        /// XORs the full rectangle with one shrunk by Thickness on every side, leaving only the
        /// frame band; with 20x20 and thickness 2 that is the outer two pixels, and the inside
        /// passes clicks and painting through to whatever lies beneath.
        /// </summary>
        private void UpdateRegion()
        {
            int th = Thickness;
            var point = new Point(0, 0);
            var outer = new Rectangle(point, m_Size);
            m_Border = outer;
            var inner = outer;
            inner.Inflate(-th, -th);
            Region r1 = new Region(outer);
            Region r2 = new Region(inner);
            r1.Xor(r2);
            r2.Dispose();
            var oldRegion = Region;
            // The parent is invalidated so pixels uncovered by the old, larger or shifted region
            // are repainted.
            m_Parent.Invalidate();           
            Region = r1;
        }

        int m_Thickness;
        public int Thickness
        {
            get
            {
                // The getter caps the stored value at half the smaller side so the inner rectangle
                // never inverts; a 4x10 box caps thickness at 2.
                int maxThickness = Math.Min(m_Size.Width, m_Size.Height);
                maxThickness = maxThickness/2;
                int th = Math.Min(m_Thickness, maxThickness);
                return th;
            }

            set
            {
                m_Thickness = value;
                // The pen is twice the thickness because DrawRectangle centres the stroke on
                // m_Border, whose edges are the control's edges, so only the inner half lands
                // inside the region.
                var width = m_Thickness*2;
                // Dash lengths are in multiples of pen width, so 6/t times a width of 2t gives
                // 12-pixel dashes whatever the thickness.
                float dash = 6.0f/m_Thickness;
                m_DashPen = new Pen(Color.Silver, width) {DashPattern = new[] {dash, dash}};

                UpdateRegion();
            }
        }

        Rectangle m_Border;
        Pen m_DashPen;
        Size m_Size;
        /// <summary>
        /// Rectangle.Empty means no limit; otherwise it constrains moves in SetLocation and growth
        /// in the Size setter.
        /// </summary>
        Rectangle m_Boundary;

        public Rectangle Boundary
        {
            get { return m_Boundary; }
            set { m_Boundary = value; }
        }
        /// <summary>
        /// Hides Control.Height. With the aspect lock the width is derived from the new height, and
        /// the Size setter then derives the height back from that width: at ratio 16/9, 90 gives
        /// width 160 and height 90 again.
        /// </summary>
        public int Height
        {
            get { return m_Size.Height; }
            set
            {
                var size = Size;
                if (LockAspect)
                {
                    size.Height = value;
                    size.Width = (int)Math.Round((double)size.Height * AspectRatio);
                    Size = size;
                }
                else
                {
                    size.Height = value;
                    Size = size;
                }
            }
        }
        /// <summary>
        /// Hides Control.Size. A request whose width or height is 3 or less, or whose right or
        /// bottom edge would pass Boundary, is dropped without any change.
        /// </summary>
        public Size Size
        {
            get { return m_Size; }
            set
            {
                int min = 3;
                if (value.Width > min && value.Height > min)
                {
                    var loc = Location;
                    var newSize = value;
                    if (LockAspect)
                    {
                        // When locked, width wins and height follows: at ratio 2.0 a request of
                        // 100x70 becomes 100x50.
                        newSize.Height = (int)Math.Round((double)newSize.Width / AspectRatio);
                    }
                    var right = loc.X + newSize.Width;
                    var bottom = loc.Y + newSize.Height;
                    if (m_Boundary == Rectangle.Empty
                        || (right <= Boundary.Right && bottom <= Boundary.Bottom))
                    {
                        // These lines restore the same width and height that right and bottom were
                        // built from.
                        newSize.Width = right - loc.X;
                        newSize.Height = bottom - loc.Y;
                        m_Size = newSize;
                        // base.Size is what actually resizes the window; m_Size is the copy that
                        // the hit tests and the region use.
                        base.Size = m_Size;
                        UpdateRegion();
                    }
                }
            }
        }

        bool m_MouseIsDown;
        Point m_LastMouse;
        bool m_Resizing;

        public bool IsDragging
        {
            get { return m_MouseIsDown; }
        }
        /// <summary>
        /// Works in client coordinates: with a 20x20 box and tolerance 4, X and Y from -4 to 24
        /// count as inside.
        /// </summary>
        public bool IsInside(Point location)
        {
            if (location.X < -m_MouseTolerance)
                return false;
            else if (location.X > m_Size.Width + m_MouseTolerance)
                return false;
            else if (location.Y < -m_MouseTolerance)
                return false;
            else if (location.Y > m_Size.Height + m_MouseTolerance)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Clamps to Boundary inclusively; BoundY does the same vertically. Both are only called
        /// when Boundary is not empty.
        /// </summary>
        int BoundX(int x)
        {
            if (x < Boundary.Left)
                x = Boundary.Left;

            if (x > Boundary.Right)
                x = Boundary.Right;

            return x;
        }
        int BoundY(int y)
        {
            if (y < Boundary.Top)
                y = Boundary.Top;

            if (y > Boundary.Bottom)
                y = Boundary.Bottom;

            return y;
        }
        /// <summary>
        /// Clamps the top-left corner first, then clamps the bottom-right corner and shifts back,
        /// so the box fits inside Boundary. With Boundary (0,0,100,100), size 20x20 and target
        /// (90,-5): (90,0), corner (110,20) clamps to (100,20), giving (80,0).
        /// </summary>
        void SetLocation(Point location)
        {
            if (m_Boundary != Rectangle.Empty)
            {
                location.X = BoundX(location.X);
                location.Y = BoundY(location.Y);
                var loc = location;
                loc.X += m_Size.Width;
                loc.Y += m_Size.Height;
                loc.X = BoundX(loc.X);
                loc.Y = BoundY(loc.Y);
                loc.X -= m_Size.Width;
                loc.Y -= m_Size.Height;
                location = loc;
            }

            Location = location;
            // Reassigning Size reruns the setter's Boundary check and region rebuild at the new
            // location.
            Size = Size;
        }
        /// <summary>
        /// delta is in screen pixels since the last mouse event. Edges on the left or top move
        /// Location by delta and shrink Size by the same amount, so the opposite edge stays put;
        /// Top and Bottom go through Height, so with the aspect lock the width follows the height
        /// there.
        /// </summary>
        void ResizeBox(Point delta)
        {
            switch (m_ResizeMode)
            {
                case ResizeMode.None:
                    break;
                case ResizeMode.BottomLeft:
                {
                    var size = Size;
                    var location = Location;
                    size.Width -= delta.X;
                    size.Height += delta.Y;
                    location.X += delta.X;
                    SetLocation(location);
                    Size = size;
                }
                    break;
                case ResizeMode.BottomRight:
                {
                    var size = Size;
                    size.Width += delta.X;
                    size.Height += delta.Y;
                    Size = size;
                }
                    break;
                case ResizeMode.TopLeft:
                {
                    var size = Size;
                    var location = Location;
                    size.Width -= delta.X;
                    size.Height -= delta.Y;
                    location.X += delta.X;
                    location.Y += delta.Y;
                    SetLocation(location);
                    Size = size;
                }
                    break;
                case ResizeMode.TopRight:
                {
                    var size = Size;
                    var location = Location;
                    size.Width += delta.X;
                    size.Height -= delta.Y;
                    location.Y += delta.Y;
                    SetLocation(location);
                    Size = size;
                }
                    break;
                case ResizeMode.Left:
                {
                    var size = Size;
                    var location = Location;
                    size.Width -= delta.X;
                    location.X += delta.X;
                    SetLocation(location);
                    Size = size;
                }
                    break;
                case ResizeMode.Right:
                {
                    var size = Size;
                    size.Width += delta.X;
                    Size = size;
                }
                    break;
                case ResizeMode.Top:
                {
                    var size = Size;
                    var location = Location;
                    size.Height -= delta.Y;
                    location.Y += delta.Y;
                    SetLocation(location);
                    Height = size.Height;
                }
                    break;
                case ResizeMode.Bottom:
                {
                    var size = Size;
                    size.Height += delta.Y;
                    Height = size.Height;
                }
                    break;
            }
        }
        void HandleMouseMove(Point newLocation)
        {
            UpdateCursor(newLocation);
            // Screen coordinates are used because the control itself moves while dragging, so a
            // client-coordinate delta would be measured against a shifting origin.
            var p = PointToScreen(newLocation);
            if (m_MouseIsDown || m_Resizing)
            {
                var delta = Point.Empty;
                var newPos = Point.Empty;
                var loc = Point.Empty;
                delta.X = p.X - m_LastMouse.X;
                delta.Y = p.Y - m_LastMouse.Y;
                loc = Location;
                newPos.X = loc.X + delta.X;
                newPos.Y = loc.Y + delta.Y;

                if (m_ResizeMode != ResizeMode.None)
                    ResizeBox(delta);
                else if (m_MouseIsDown)
                    SetLocation(new Point(newPos.X, newPos.Y));

                Refresh();
                m_Parent.Refresh();

            }
            // Updated on every move, even with no button down, so the first delta of a drag is
            // measured from the last seen position.
            m_LastMouse = p;
        }
        public void SelectionBox_OnMouseMove(object sender, MouseEventArgs e)
        {
            HandleMouseMove(e.Location);
        }
        public void SelectionBox_OnMouseUp(object sender, MouseEventArgs e)
        {
            m_MouseIsDown = false;
            m_Resizing = false;
        }
        public void SelectionBox_OnMouseDown(object sender, MouseEventArgs e)
        {
            if (IsInside(e.Location))
            {
                // The press position is stored in screen coordinates to match HandleMouseMove.
                m_MouseIsDown = true;
                m_LastMouse = PointToScreen(e.Location);
            }
            else
                m_MouseIsDown = false;
            // Called after m_MouseIsDown is set, so a press in an edge zone makes UpdateCursor set
            // m_Resizing and fix the resize mode until mouse-up.
            UpdateCursor(e.Location);
        }

        void SelectionBox_OnMouseHover(object sender, EventArgs e)
        {
        }
        void SelectionBox_MouseLeave(object sender, EventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Black fills the band under the gaps of the silver dashes; only the pixels inside the
            // region appear.
            e.Graphics.Clear(Color.Black);
            e.Graphics.DrawRectangle(m_DashPen, m_Border);
        }
        void UpdateCursor(Point point)
        {
            bool found = false;
            // Edge zones reach Thickness plus tolerance inward: with size 20, thickness 2 and
            // tolerance 4, X at 6 or less is left and 14 or more is right. The frame band lies
            // wholly inside these zones.
            int border = Thickness + m_MouseTolerance;
            int left = border;
            int top = border;
            int right = m_Size.Width - border;
            int bottom = m_Size.Height - border;
            
            // With no button down the mode is cleared and chosen again from the pointer position;
            // during a drag it keeps its value unless the pointer enters a zone before resizing
            // has started.
            if (!m_MouseIsDown)
                m_ResizeMode = ResizeMode.None;

            if (!m_Resizing)
            {
                // Corners are tested before plain edges, so a point near both a vertical and a
                // horizontal edge picks the diagonal mode.
                if (point.X <= left && point.Y <= top)
                {
                    found = true;
                    Cursor = Cursors.SizeNWSE;
                    m_ResizeMode = ResizeMode.TopLeft;
                }
                else if (point.X >= right && point.Y <= top)
                {
                    found = true;
                    Cursor = Cursors.SizeNESW;
                    m_ResizeMode = ResizeMode.TopRight;
                }
                else if (point.X <= left && point.Y >= bottom)
                {
                    found = true;
                    Cursor = Cursors.SizeNESW;
                    m_ResizeMode = ResizeMode.BottomLeft;
                }
                else if (point.X >= right && point.Y >= bottom)
                {
                    found = true;
                    Cursor = Cursors.SizeNWSE;
                    m_ResizeMode = ResizeMode.BottomRight;
                }
                else if (point.X <= left)
                {
                    found = true;
                    Cursor = Cursors.SizeWE;
                    m_ResizeMode = ResizeMode.Left;
                }
                else if (point.X >= right)
                {
                    found = true;
                    Cursor = Cursors.SizeWE;
                    m_ResizeMode = ResizeMode.Right;
                }
                else if (point.Y <= top)
                {
                    found = true;
                    Cursor = Cursors.SizeNS;
                    m_ResizeMode = ResizeMode.Top;
                }
                else if (point.Y >= bottom)
                {
                    found = true;
                    Cursor = Cursors.SizeNS;
                    m_ResizeMode = ResizeMode.Bottom;
                }
                
                if (!found)
                    Cursor = Cursors.SizeAll;

                // Once set, m_Resizing stops this block from changing the mode until mouse-up
                // clears it.
                if (found && m_MouseIsDown)
                    m_Resizing = true;                
            }

        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Double buffering keeps the repeated Refresh calls during a drag from flickering.
        /// </summary>
        void InitializeComponent()
        {
            
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            DoubleBuffered = true;
            Name = "SelectionBox";
            ResumeLayout(false);

        }

        IContainer components;
    }
}
