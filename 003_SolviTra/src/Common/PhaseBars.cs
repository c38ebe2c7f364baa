/*
 * Draws one message layer as a row of bars for its Wait, Load, Show and Exit phases, at 2 pixels
 * per frame, with a caption line above them. The control keeps no frame counts or alignment of its
 * own: it asks for them and sends changes back through the GetFrames/SetFrames and
 * GetAlign/SetAlign events, and Update lays the bars out again from a LayerContent. Mouse handling
 * is a three-step cycle that shares the drag fields: hovering over a bar picks a drag mode and
 * target phase from the pointer position, MouseDown records the button and selects the layer, and
 * MouseMove with the left button held turns pixel movement into frame changes. MouseUp clears the
 * cycle. The context menu, the double-click frame prompt and the timing dialogs also go through
 * these events or act on Global.LayerContent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SolviTra
{
    public partial class PhaseBars : UserControl
    {

        #region Data Types

        /// <summary>
        /// Handlers get or set counts for one or more phases in one call; drag resizes send two
        /// phases at once so both bars change together.
        /// </summary>
        public delegate void FrameCountEventHandler(object sender, FrameCountEventArgs e);
        public delegate void StartAlignEventHandler(object sender, StartAlignEventArgs e);

        /// <summary>
        /// Drag mode chosen while hovering: resize from the left or right edge of a bar, move the
        /// whole layer by changing its Wait frames, or no drag.
        /// </summary>
        private enum MouseDragMode { ResizeLeft, ResizeRight, Move, None };

        #endregion

        #region Data Members

        // These are the colors the bars are drawn with.
        // First element is Deselected, second is selected
        private UInt32[] LoadColor = { 0xFFC0C040U, 0xFFFFFF80U };
        private UInt32[] ShowColor = { 0xFF40C040U, 0xFF80FF80U };
        private UInt32[] ExitColor = { 0xFFC04040U, 0xFFFF8080U };

        /// <summary>
        /// Set by hover in lblPhase_MouseMove and cleared by MouseUp or by moving over the
        /// control's own background, so a left-button drag acts only if the pointer first hovered
        /// over a bar.
        /// </summary>
        private MouseDragMode m_MouseDragMode;
        /// <summary>
        /// Neighbouring phase that absorbs a resize; Phases.Design stands for "no neighbour".
        /// </summary>
        private Phases m_PrevPhase, m_NextPhase;
        /// <summary>
        /// Screen X used as the origin for drag deltas; hovering keeps it current, so the pointer
        /// position at MouseDown is the origin of the first drag step.
        /// </summary>
        private int m_MouseLastx;
        /// <summary>
        /// Remembered between MouseDown and MouseUp because MouseMove branches on it instead of on
        /// the button state in its own event args.
        /// </summary>
        private MouseButtons m_ButtonDown;


        #endregion

        #region Constructors / Initialization

        public PhaseBars()
        {
            InitializeComponent(); 
            // Each label carries its phase in Tag so the shared lblPhase_* handlers can tell which
            // bar raised the event.
            lblPhaseWait.Tag = Phases.Wait;
            lblPhaseLoad.Tag = Phases.Load;
            lblPhaseShow.Tag = Phases.Show;
            lblPhaseExit.Tag = Phases.Exit;
            // Placeholder width only; Update sets the Wait bar to its frame width plus
            // Global.TrackBarOffset.
            lblPhaseWait.Width = Global.TrackBarOffset; /* recalc at runtime */

            m_MouseDragMode = MouseDragMode.None;
            m_MouseLastx = 0;
            m_PrevPhase = Phases.Wait;
            // Phases.Design serves throughout as the "no phase" value.
            m_NextPhase = Phases.Design;
        }

        #endregion

        #region Message Notification Events and Data

        /// <summary>
        /// The host answers these; without subscribers reads return 0 frames or StartAlign.None and
        /// writes do nothing.
        /// </summary>
        public event StartAlignEventHandler GetAlign;
        public event StartAlignEventHandler SetAlign;
        public event FrameCountEventHandler GetFrames;
        public event FrameCountEventHandler SetFrames;
        public event EventHandler Create;
        public event EventHandler Delete;
        public event EventHandler MoveUp;
        public event EventHandler MoveDown;
        public event EventHandler SetCaption;
        public event EventHandler TextEditor;

        public Label ShowLabel { get { return lblPhaseShow; } }

        #endregion

        #region Properties

        /// <summary>
        /// Frame delta of the last drag step; a new step is applied only when the computed delta
        /// differs from it.
        /// </summary>
        private int m_DragDelta;
        /// <summary>
        /// Phase whose count a drag changes; for some edges the hover logic maps it to a different
        /// bar than the one under the pointer.
        /// </summary>
        private Phases m_DragPhase;
        private int m_DragStartX;
        private int m_LayerIndex;

        /// <summary>
        /// Position of this layer in the stack; ShowMenu uses it to enable Move Up/Down and
        /// UpdateLinkMenuOptions uses it to find the previous layer.
        /// </summary>
        public int LayerIndex { get { return m_LayerIndex; } set { m_LayerIndex = value; } }

        private bool m_Selected;
        /// <summary>
        /// The setter is private; Update sets it from its argument and a left MouseDown sets it to
        /// true before recolouring.
        /// </summary>
        public bool Selected
        {
            get { return m_Selected; }
            private set { m_Selected = value; }
        }
        private int m_DragFrameStart;

        #endregion

        #region Public Methods

        /// <summary>
        /// Sends a one-element request whose count starts at 0; a GetFrames handler fills
        /// Counts[0], so with no handler the result stays 0.
        /// </summary>
        private int GetPhaseFrames(Phases phase)
        {
            FrameCountEventArgs e = new FrameCountEventArgs
                (new Phases[] { phase }, new int[] { 0 });
            if (GetFrames != null)
            {
                GetFrames(this, e);
            }
            return e.Counts[0];
        }

        /// <summary>
        /// Gets the start alignment of the layer
        /// </summary>
        /// <returns>The StartAlign value, StartAlign.None if nobody answers</returns>
        private StartAlign GetStartAlign()
        {
            // Starts from StartAlign.None so the result stays None when no handler is attached or
            // none changes it.
            StartAlignEventArgs e = new StartAlignEventArgs(StartAlign.None);
            if (GetAlign != null)
            {
                GetAlign(this, e);
            }
            return e.StartAlign;
        }

        /// <summary>
        /// Appends seconds only from 30 frames upward, rounded to one decimal: 45 frames at a frame
        /// rate of 30 gives "45f = 1.5s", while 12 frames gives just "12f".
        /// </summary>
        private string PhaseText(int frames)
        {
            string result = frames.ToString() + "f";
            if (frames >= 30)
            {
                int fps = Global.SignProfile.FrameRate;
                double secs = Math.Round((double)frames / (double)fps, 1);
                result += " = " + secs.ToString("#.0") + "s";
            }
            return result;
        }

        /// <summary>
        /// Skips building the event args at all when nothing listens.
        /// </summary>
        private void SetPhaseFrames(Phases phase, int frames)
        {
            if (SetFrames != null)
            {
                FrameCountEventArgs e = new FrameCountEventArgs(
                    new Phases[] { phase }, new int[] { frames });
                SetFrames(this, e);
            }
        }
        private void SetStartAlign(StartAlign startAlign)
        {
            if (SetAlign != null)
            {
                StartAlignEventArgs e = new StartAlignEventArgs(startAlign);
                SetAlign(this, e);
            }
        }
        /// <summary>
        /// Acts on Global.LayerContent, not on a layer passed to this bar, and only when that
        /// content is ContentText; the speed is written back only when the dialog returns OK, and
        /// the using block disposes the dialog either way.
        /// </summary>
        private void SetTickerTiming()
        {
            if (Global.LayerContent is ContentText)
            {
                ContentText ct = (ContentText)Global.LayerContent;
                int textPixelW = ct.SizeDrawRect(true).Width;
                int screenPixelW = Global.SignProfile.PixelWidth;
                using (TickerTiming tt = new TickerTiming())
                {
                    // The dialog is seeded with the current speed so Cancel leaves it unchanged.
                    tt.TickerIndex = ct.TickerSpeed;
                    if (tt.ShowDialog(this) == DialogResult.OK)
                    {
                        ct.TickerSpeed = tt.TickerIndex;
                    }
                }
            }
        }
        /// <summary>
        /// Global.LayerContent must be a ContentVideo and SetFrames must have a handler, because
        /// both are used without a check.
        /// </summary>
        public void SetVideoFrames()
        {
            ContentVideo v = (ContentVideo)Global.LayerContent;
            // video length - (load + exit) is minimum show frames length
            int frames = Math.Max(0, v.LayerFrames - v.LoadFrames - v.ExitFrames);
            // Example: 300 layer frames with 30 load and 20 exit frames gives 250 show frames; a
            // result below zero is raised to 0.
            FrameCountEventArgs e = new FrameCountEventArgs(
                new Phases[] { Phases.Show }, new int[] { frames });
            SetFrames(this, e);
        }
        /// <summary>
        /// Only a ContentVideo is handled; with the Adjust option the Show phase is resized at once
        /// to fill the video length.
        /// </summary>
        public void SetVideoTiming()
        {
            if (Global.LayerContent is ContentVideo)
            {
                ContentVideo v = (ContentVideo)Global.LayerContent;
                VideoTiming vt = new VideoTiming();
                vt.VideoOption = v.VideoOption;
                if (vt.ShowDialog() == DialogResult.OK)
                {
                    v.VideoOption = vt.VideoOption;
                    if (v.VideoOption == VideoOptions.Adjust)
                    {
                        SetVideoFrames();
                    }
                }
                // The dialog is disposed after use whether or not it returned OK.
                vt.Dispose();
            }
        }
        /// <summary>
        /// CheckOnClick lets each click toggle the check mark, which fires checkedChangedHandler.
        /// </summary>
        private void AddLinkMenuItem(ToolStripMenuItem parent, string Description,
            System.EventHandler checkedChangedHandler, bool isChecked)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(Description);
            item.Checked = isChecked;
            item.CheckOnClick = true;
            item.CheckedChanged += checkedChangedHandler;
            parent.DropDownItems.AddRange(new ToolStripItem[] { item });
        }

        /// <summary>
        /// Recalculate\re-create the items on the "Link To" submenu
        /// </summary>
        public void UpdateLinkMenuOptions()
        {
            int layerIndex = LayerIndex;
            int prevLayerIndex = layerIndex - 1;

            StartAlign startIndex = GetStartAlign();

            // The submenu is rebuilt on each ShowMenu so the check marks match the alignment the
            // host reports at that moment.
            menuLink.DropDownItems.Clear();
            // "Nothing" is checked when the host reports StartAlign.None, including when no
            // GetAlign handler is attached.
            AddLinkMenuItem(menuLink, "Nothing", new EventHandler(menuItem_LinkToNoneChanged),
                startIndex == StartAlign.None);
            

            // The three links to the previous layer appear only when this is not layer 0 and the
            // index exists in Global.SignMessage.MessageLayers.
            if ((prevLayerIndex >= 0) && (prevLayerIndex < Global.SignMessage.MessageLayers.Count))
            {
                MessageLayer prevLayer = (MessageLayer)Global.SignMessage.MessageLayers[prevLayerIndex];
                string prevCaption = GetCaptionString(prevLayerIndex, prevLayer.LayerContent.ToString());
                AddLinkMenuItem(menuLink, "Start of " + prevCaption, new EventHandler(menuItem_LinkToStartPrevChanged),
                    (startIndex == StartAlign.PrevStart));
                AddLinkMenuItem(menuLink, "End of " + prevCaption, new EventHandler(menuItem_LinkToEndPrevChanged),
                    (startIndex == StartAlign.PrevEnd));
                AddLinkMenuItem(menuLink, "Exit Effect of " + prevCaption, new EventHandler(menuItem_LinkToExitPrevChanged),
                    (startIndex == StartAlign.PrevExit));
            }
        }

        /// <summary>
        /// The link handlers act only when their item becomes checked; unchecking an item sends
        /// nothing to SetAlign.
        /// </summary>
        private void menuItem_LinkToNoneChanged(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            if (item.Checked)
            {
                SetStartAlign(StartAlign.None);
            }
        }
        private void menuItem_LinkToStartPrevChanged(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            if (item.Checked)
            {
                SetStartAlign(StartAlign.PrevStart);
            }
        }
        private void menuItem_LinkToEndPrevChanged(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            if (item.Checked)
            {
                SetStartAlign(StartAlign.PrevEnd);
            }
        }
        private void menuItem_LinkToExitPrevChanged(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            if (item.Checked)
            {
                SetStartAlign(StartAlign.PrevExit);
            }
        }
        private void menuItem_LinkToStartNextChanged(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            if (item.Checked)
            {
                SetStartAlign(StartAlign.NextStart);
            }
        }
        private void menuItem_LinkToEndNextChanged(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            if (item.Checked)
            {
                SetStartAlign(StartAlign.NextEnd);
            }
        }
        private void menuItem_LinkToExitNextChanged(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            if (item.Checked)
            {
                SetStartAlign(StartAlign.NextExit);
            }
        }
        
        /// <summary>
        /// Displays the popup (context menu) for the current layer
        /// </summary>
        /// <param name="label">The phase (Label) object
        /// on which the context menu should be centered;
        /// may be null (ex. if right-clicking the caption)</param>
        /// <param name="x">Location of Menu relative to label</param>
        /// <param name="y">Location of Menu relative to label</param>
        public void ShowMenu(Label label, int x, int y)
        {
            int menux = x, menuy = y;

            // With a label the offsets are taken relative to that bar; without one the menu opens
            // 64 pixels right of the caption's left edge and below the control.
            if ((label != null))
            {
                menux += label.Left;
                menuy += label.Top;
            }
            else
            {
                menux += lblCaption.Left + 64;
                menuy += this.Height;
            }

            // Ticker Timing is enabled only for ContentText that is not ContentDynamicText and
            // whose TickerSpeed is not 0.
            bool tickerTimingEnabled = false;
            if ((Global.LayerContent as ContentDynamicText) == null)
            {
                if (Global.LayerContent is ContentText)
                {
                    tickerTimingEnabled = (((ContentText)Global.LayerContent).TickerSpeed != 0);
                }
            }
            menuLink.Enabled = true;
            UpdateLinkMenuOptions();
            mnuLayerDelete.Enabled = true;
            // Move Up counts the sibling controls in Parent, so the bar must be placed in a parent
            // before the menu is shown; the top index has no layer above it.
            mnuLayerMoveUp.Enabled = (LayerIndex < (this.Parent.Controls.Count - 1));
            // Layer 0 is the bottom and cannot move further down.
            mnuLayerMoveDown.Enabled = (!(LayerIndex == 0));
            mnuLayerTickerTiming.Enabled = tickerTimingEnabled;
            // Video Timing is offered only when the current content reports Elements.ContentVideo.
            mnuLayerVideoTiming.Enabled = (Global.LayerContent.Element == Elements.ContentVideo);
            int waitFrames = GetPhaseFrames(Phases.Wait);

            mnuLayer.Show(this, new Point(menux, menuy));
        }

        public override string ToString()
        {
            return lblCaption.Text;
        }
        private void UpdateColor()
        {
            // Casting to int keeps the bit pattern, so Color.FromArgb reads the top byte as alpha;
            // index 1 is used when Selected, index 0 otherwise.
            lblPhaseLoad.BackColor = Color.FromArgb((int)(Selected ? LoadColor[1] : LoadColor[0]));
            lblPhaseShow.BackColor = Color.FromArgb((int)(Selected ? ShowColor[1] : ShowColor[0]));
            lblPhaseExit.BackColor = Color.FromArgb((int)(Selected ? ExitColor[1] : ExitColor[0]));
        }

        /// <summary>
        /// Returns the layer string as is, so the caption equals the content's ToString().
        /// </summary>
        public static string GetCaptionString(int layerIndex, string layerString)
        {
            return layerString;
        }

        /// <summary>
        /// Lays out all bars from the content's frame counts, 2 pixels per frame; it sets Selected
        /// from its argument, so a selection made by MouseDown lasts until the next Update.
        /// </summary>
        public void Update(LayerContent layerContent, bool selected, int index)
        {
            Selected = selected;
            UpdateColor();
            int pixw = (layerContent.WaitFrames * 2);
            int pixl = (layerContent.LoadFrames * 2);
            int pixs = (layerContent.ShowFrames * 2);
            int pixe = (layerContent.ExitFrames * 2);
            int x = 0;
            // Wait
            lblPhaseWait.Left = x;
            // The Wait bar always keeps Global.TrackBarOffset pixels, so even a zero Wait leaves
            // room for the right-aligned text and the later bars start past the offset.
            lblPhaseWait.Width = pixw + Global.TrackBarOffset;
            x += lblPhaseWait.Width;
            // Load
            lblPhaseLoad.Left = x;
            // Each bordered bar is 1 pixel wider than its step in x, so neighbouring bars share
            // one border column. Example with offset T and Wait 10, Load 20, Show 50, Exit 15:
            // Load at 20+T width 41, Show at 60+T width 101, Exit at 160+T width 31, control width
            // 191+T.
            lblPhaseLoad.Width = (pixl > 0) ? (pixl + 1) : 0;
            x += pixl;
            // Show
            lblPhaseShow.Left = x;
            lblPhaseShow.Width = (pixs > 0) ? (pixs + 1) : 0;
            x += pixs;
            // Exit
            lblPhaseExit.Left = x;
            lblPhaseExit.Width = (pixe > 0) ? (pixe + 1) : 0;
            x += pixe;
            // A zero-width bar gets width 0, and lblPhase_SizeChanged then hides it.
            this.Width = x + 1; // includes +1 for last border
            // The caption starts over the first visible bar after Wait: Load if shown, otherwise
            // Show.
            if (lblPhaseLoad.Visible)
            {
                lblCaption.Left = lblPhaseLoad.Left;
            }
            else
            {
                lblCaption.Left = lblPhaseShow.Left;
            }
            lblCaption.Text = GetCaptionString(index, layerContent.ToString());
            // The control is widened when the caption is longer than the bars, so the caption is
            // not clipped.
            if (this.Width < lblCaption.Right) this.Width = lblCaption.Right;
            
            // The Wait text is cleared when there are no wait frames, leaving only the blank
            // offset area.
            if (pixw > 0)
            {
                lblPhaseWait.Text = PhaseText(layerContent.WaitFrames);
            }
            else
            {
                lblPhaseWait.Text = "";
            }
            lblPhaseLoad.Text = PhaseText(layerContent.LoadFrames);
            lblPhaseShow.Text = PhaseText(layerContent.ShowFrames);
            lblPhaseExit.Text = PhaseText(layerContent.ExitFrames);
            this.Refresh();
        }
        #endregion

        #region Event Handling

        /// <summary>
        /// Opens the frame prompt only from the text end of a bar: the rightmost 60 pixels of the
        /// right-aligned Wait bar or the leftmost 60 pixels of any other bar.
        /// </summary>
        private void lblPhase_DoubleClick(object sender, EventArgs e)
        {
            Label lblPhase = (Label)sender;
            Phases phase = (Phases)lblPhase.Tag;
            Point relativePoint = lblPhase.PointToClient(Control.MousePosition);
            if ((phase == Phases.Wait) && (relativePoint.X < (lblPhase.Width - 60)) ||
                (phase != Phases.Wait) && (relativePoint.X > 60))
            {
                return; // didn't click on the correct part of the bar - e.g. clicked the wrong half
            }
            int frames = GetPhaseFrames(phase);
            using (FramePrompt form = new FramePrompt())
            {
                form.Text = string.Format("Layer {0}:  {1} Phase", LayerIndex + 1, phase.ToString());
                // The prompt sits just above the bar, left-aligned with it, or right-aligned with
                // the Wait bar's right edge.
                Point relOffs = PointToScreen(lblPhase.Location);
                form.Left = relOffs.X;
                if (phase == Phases.Wait) form.Left += lblPhase.Width - form.Width;
                if (form.Left < 0) form.Left = 0;
                // Right-edge clamping uses the primary screen's working area and runs only on
                // single-screen systems; the left edge is clamped to 0 on any setup.
                if (Screen.AllScreens.Length == 1)
                    if (form.Right > Screen.PrimaryScreen.WorkingArea.Right)
                        form.Left = Screen.PrimaryScreen.WorkingArea.Right - form.Width;
                form.Top = relOffs.Y - form.Height - 2;
                form.Frames = frames;
                // The new count is sent only on OK; Cancel leaves the phase unchanged.
                if (form.ShowDialog() == DialogResult.OK)
                {
                    SetPhaseFrames(phase, form.Frames);
                }               
            }
        }

        private void lblPhase_MouseClick(object sender, MouseEventArgs e)
        {
            OnClick(EventArgs.Empty);
        }

        private void lblPhase_MouseDown(object sender, MouseEventArgs e)
        {
            Label lblPhase = (Label)sender;
            Point p = lblPhase.PointToScreen(e.Location);

            // Button is stored for MouseMove; the left button starts a drag from the current
            // screen X and selects the layer, the right button selects it through Click and opens
            // the menu at the pointer.
            m_ButtonDown = e.Button;
            switch (m_ButtonDown)
            {
                case MouseButtons.Left:
                    m_DragStartX = p.X;
                    m_DragFrameStart = GetPhaseFrames(m_DragPhase);
                    if (m_MouseDragMode == MouseDragMode.Move)
                    {
                        this.Cursor = Cursors.SizeAll;
                    }
                    // Recolours and repaints at once so the selection shows before the host calls
                    // Update.
                    Selected = true;
                    UpdateColor();
                    this.Refresh();
                    break;
                case MouseButtons.Right:
                    // Click is raised before the menu opens so the host can select this layer
                    // before the menu reads Global.LayerContent.
                    OnClick(EventArgs.Empty);
                    ShowMenu((Label)sender, e.X, e.Y);
                    break;
            }
        }

        /// <summary>
        /// Maps a phase to its bar; Phases.Design or any other value throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private Label GetLabel(Phases phase)
        {
            switch (phase)
            {
                case Phases.Wait:
                    return lblPhaseWait;
                case Phases.Load:
                    return lblPhaseLoad;
                case Phases.Show:
                    return lblPhaseShow;
                case Phases.Exit:
                    return lblPhaseExit;
            }
            throw new ArgumentOutOfRangeException();
        }

        /// <summary>
        /// Walks down the enum order from the phase before the given one and returns the first
        /// whose bar is visible; it stops before the value 0 and returns Phases.Design when none
        /// qualifies.
        /// </summary>
        private Phases GetPreviousPhase(Phases phase)
        {
            for (Phases pPhase = (Phases)((int)phase - 1); (int)pPhase > 0; pPhase--)
            {
                Label lblPhase = GetLabel(pPhase);
                if (lblPhase.Visible) return pPhase;
            }
            return Phases.Design;
        }

        /// <summary>
        /// Checks Load and then Show, since the loop stops before Exit, and returns Phases.Design
        /// when neither bar is visible.
        /// </summary>
        private Phases GetFirstVisiblePhase()
        {
            for (Phases pPhase = Phases.Load; pPhase < Phases.Exit; pPhase++)
            {
                Label lblPhase = GetLabel(pPhase);
                if (lblPhase.Visible) return pPhase;
            }
            return Phases.Design;
        }

        private void lblPhase_MouseMove(object sender, MouseEventArgs e)
        {
            // thresholdL is the hover width in pixels that counts as an edge; thresholdR is the
            // least frame count a resized Load, Show or Exit phase may shrink to.
            int thresholdL = 6;
            int thresholdR = 10;
            StartAlign startAlign = GetStartAlign();

            Label lblPhase = (Label)sender;
            Point p = lblPhase.PointToScreen(e.Location);
            // The Wait bar is never dragged directly; hovering over it ends any drag mode.
            if (lblPhase != lblPhaseWait)
            {
                switch (m_ButtonDown)
                {
                    case MouseButtons.Right:
                        break;
                    case MouseButtons.Left:
                        // Two pixels make one frame, and integer division rounds toward zero, so a
                        // 5-pixel move right is 2 frames and a 1-pixel move is 0.
                        int delta = (p.X - m_MouseLastx) / 2;
                        // The origin resets only when the delta changes, so each step applies the
                        // movement since the last applied step.
                        if (m_DragDelta != delta)
                        {
                            m_MouseLastx = p.X;
                            m_DragDelta = delta;
                            // Resizing needs the SizeWE cursor set by hover and a SetFrames
                            // handler; otherwise only Move is considered.
                            if ((this.Cursor == Cursors.SizeWE) && (SetFrames != null))
                            {
                                // resizing a phase
                                if (m_MouseDragMode == MouseDragMode.ResizeRight)
                                {
                                    int oldCountThis = GetPhaseFrames(m_DragPhase);
                                    // The dragged phase never drops below thresholdR frames.
                                    int countThis = Math.Max(oldCountThis + m_DragDelta, thresholdR);
                                    // With a neighbour the two phases trade frames and keep their
                                    // sum. Example: Show 50 and Exit 20 with delta +15 gives Show
                                    // 65 and Exit 5; Exit is raised to 10, so Show becomes 60 and
                                    // the sum stays 70.
                                    if (m_NextPhase != Phases.Design)
                                    {
                                        int oldCountNext = GetPhaseFrames(m_NextPhase);
                                        int deltaThis = countThis - oldCountThis;
                                        int countNext = oldCountNext - deltaThis;
                                        if (countNext < thresholdR)
                                        {
                                            deltaThis = thresholdR - countNext;
                                            countNext = thresholdR;
                                            countThis -= deltaThis;
                                            countThis = Math.Max(countThis, thresholdR);
                                        }
                                        // Nothing is sent when clamping leaves both counts
                                        // unchanged.
                                        if ((countThis == oldCountThis) && (countNext == oldCountNext)) return;
                                        SetFrames(this, new FrameCountEventArgs(
                                            new Phases[] { m_DragPhase, m_NextPhase }, new int[] { countThis, countNext}));
                                    }
                                    else
                                    {
                                        SetFrames(this, new FrameCountEventArgs(
                                            new Phases[] { m_DragPhase }, new int[] { countThis }));
                                    }
                                }
                                else if (m_MouseDragMode == MouseDragMode.ResizeLeft)
                                {
                                    // Aligned to the previous layer, the layer's start cannot
                                    // change, so the drag is refused and the cursor shows No.
                                    if ((m_PrevPhase == Phases.Wait) && (startAlign != StartAlign.None))
                                    {
                                        this.Cursor = Cursors.No;
                                        return; // can't move delay before start if aligned to prev layer
                                    }
                                    // The left edge moves the boundary between the previous
                                    // visible phase and the dragged one; the previous phase takes
                                    // delta and the dragged one gives it up.
                                    Phases targetPhase = m_PrevPhase;
                                    if (targetPhase > Phases.Design)
                                    {
                                        int oldCountPrev = GetPhaseFrames(targetPhase);
                                        int oldCountThis = GetPhaseFrames(m_DragPhase);
                                        // Despite its name, CountThis is the new count of the
                                        // previous phase and deltaThis below is the new count of
                                        // the dragged phase. Wait may fall to 0, other phases to
                                        // thresholdR.
                                        int CountThis = GetPhaseFrames(targetPhase) + m_DragDelta;
                                        CountThis = Math.Max(CountThis,
                                            (targetPhase == Phases.Wait ? 0 : thresholdR));
                                        int deltaPrev = CountThis - oldCountPrev;
                                        int deltaThis = oldCountThis - deltaPrev;
                                        // Example: Wait 10 and Show 12 with delta +5 gives Wait 15
                                        // and Show 7; Show is raised to 10 and Wait pulled back to
                                        // 12, keeping the sum of 22.
                                        if (deltaThis < thresholdR)
                                        {
                                            deltaPrev = thresholdR - deltaThis;
                                            deltaThis = thresholdR;
                                            CountThis -= deltaPrev;
                                            CountThis = Math.Max(CountThis,
                                                (targetPhase == Phases.Wait ? 0 : thresholdR));
                                        }

                                        // Detect if there's no change in one or both bars - test
                                        // prevents flicker if you're dragging a handle far to the
                                        // left or right & the movement is restricted by the threshold
                                        if ((oldCountPrev == CountThis) && (oldCountThis == deltaThis)) return; 
                                        
                                        // Both counts go out in one event so the host changes the
                                        // two phases together.
                                        SetFrames(this, new FrameCountEventArgs(
                                            new Phases[] { targetPhase, m_DragPhase }, new int[] { CountThis, deltaThis }));
                                    }
                                }
                            }
                            else if (m_MouseDragMode == MouseDragMode.Move)
                            {
                                this.Cursor = Cursors.SizeAll;
                                m_DragPhase = (Phases)lblPhase.Tag;        // For now, we can only drag the delay phase
                                // Moving changes only Wait frames, floored at 0, so the whole
                                // layer shifts in time while its other phases keep their lengths.
                                int CountWaitStart = 0;
                                int oldCountWait = GetPhaseFrames(Phases.Wait);
                                int CountWait = Math.Max(oldCountWait + m_DragDelta, CountWaitStart);
                                if (oldCountWait != CountWait)
                                {
                                    SetFrames(this, new FrameCountEventArgs(
                                        new Phases[] { Phases.Wait },
                                        new int[] { CountWait }));
                                }
                            }
                        }
                        else if (m_MouseDragMode == MouseDragMode.Move)
                        {
                            // With an unchanged delta the Move cursor and the target phase are
                            // still kept current.
                            this.Cursor = Cursors.SizeAll;
                            m_DragPhase = (Phases)lblPhase.Tag;        // For now, we can only drag the delay phase
                        }
                        break;
                    default:
                        // Track mouse position
                        m_MouseLastx = p.X;
                        // This hover branch runs with no button held; a hidden, zero-width bar
                        // gives no drag mode.
                        if (lblPhase.Visible)
                        {
                            // The right 6 pixels are the right edge: Show and Exit change Show's
                            // length, trading frames with Exit only when the Show edge is grabbed
                            // and Exit is visible.
                            if (e.X > (lblPhase.Width - thresholdL))
                            {
                                this.Cursor = Cursors.SizeWE;
                                m_DragPhase = (Phases)lblPhase.Tag;
                                m_MouseDragMode = MouseDragMode.ResizeRight;
                                m_NextPhase = Phases.Design;
                                // Load's right edge starts a move instead of a resize.
                                if (m_DragPhase == Phases.Load)
                                {
                                    m_MouseDragMode = MouseDragMode.Move;
                                    this.Cursor = Cursors.Default;
                                }
                                else if (m_DragPhase == Phases.Show)
                                {
                                    if (lblPhaseExit.Visible) m_NextPhase = Phases.Exit;
                                }
                                else if (m_DragPhase == Phases.Exit)
                                {
                                    // Exit's right edge resizes Show with no neighbour, so Exit
                                    // keeps its length and the layer ends later or earlier.
                                    m_DragPhase = Phases.Show;
                                }
                            }
                            else if (e.X < thresholdL)
                            {
                                // The left 6 pixels are the left edge; the target is the nearest
                                // visible phase before this one.
                                this.Cursor = Cursors.SizeWE;
                                m_DragPhase = (Phases)lblPhase.Tag;
                                m_MouseDragMode = MouseDragMode.ResizeLeft;
                                m_PrevPhase = GetPreviousPhase(m_DragPhase);
                                // Exit's left edge starts a move instead of a resize.
                                if (m_DragPhase == Phases.Exit)
                                {
                                    m_MouseDragMode = MouseDragMode.Move;
                                    this.Cursor = Cursors.Default;
                                }
                                else if (m_DragPhase == Phases.Load)
                                {
                                    // Load's left edge trades frames between Wait and Show, so
                                    // Load keeps its length and the layer's end stays put.
                                    m_PrevPhase = Phases.Wait;
                                    m_DragPhase = Phases.Show;
                                }
                            }
                            else
                            {
                                // The middle of a visible bar moves the whole layer.
                                m_MouseDragMode = MouseDragMode.Move;
                                this.Cursor = Cursors.Default;
                            }
                        }
                        else
                        {
                            this.Cursor = Cursors.Default;
                            m_MouseDragMode = MouseDragMode.None;
                        }
                        break;
                }
            }
            else
            {
                this.Cursor = Cursors.Default;
                m_MouseDragMode = MouseDragMode.None;
            }
        }

        private void lblPhase_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing any button ends the drag; hover picks a new mode on the next move.
            m_ButtonDown = MouseButtons.None;
            m_MouseDragMode = MouseDragMode.None;
        }

        private void lblPhase_SizeChanged(object sender, EventArgs e)
        {
            Label lblPhase = (Label)sender;
            // Zero width hides the bar, and hover, GetPreviousPhase and the caption position all
            // depend on this visibility.
            lblPhase.Visible = (lblPhase.Width > 0);
        }    

        #endregion

        #region Menu Events

        private void mnuDelayStartFrameCount_Click(object sender, System.EventArgs e)
        {
            // Before a start alignment is set, a zero Wait becomes Global.SignMessage.FrameRate
            // frames; the frames are set first, then the alignment.
            if (GetPhaseFrames(Phases.Wait) == 0)
            {
                SetPhaseFrames(Phases.Wait, Global.SignMessage.FrameRate);
            }
            SetStartAlign(StartAlign.None);
        }

        private void mnuDelayStartPrevStart_Click(object sender, System.EventArgs e)
        {
            if (GetPhaseFrames(Phases.Wait) == 0)
            {
                SetPhaseFrames(Phases.Wait, Global.SignMessage.FrameRate);
            }
            SetStartAlign(StartAlign.PrevStart);
        }

        private void mnuDelayStartPrevEnd_Click(object sender, System.EventArgs e)
        {
            if (GetPhaseFrames(Phases.Wait) == 0)
            {
                SetPhaseFrames(Phases.Wait, Global.SignMessage.FrameRate);
            }
            SetStartAlign(StartAlign.PrevEnd);
        }
        private void mnuDelayStartPrevExit_Click(object sender, System.EventArgs e)
        {
            if (GetPhaseFrames(Phases.Wait) == 0)
            {
                SetPhaseFrames(Phases.Wait, Global.SignMessage.FrameRate);
            }
            SetStartAlign(StartAlign.PrevExit);
        }

        /// <summary>
        /// The layer menu items only raise their events; the host performs the create, delete,
        /// move, caption and editor actions.
        /// </summary>
        private void mnuLayerCreate_Click(object sender, System.EventArgs e)
        {
            if (Create != null)
            {
                Create(this, EventArgs.Empty);
            }
        }

        private void mnuLayerDelete_Click(object sender, System.EventArgs e)
        {
            if (Delete != null)
            {
                Delete(this, EventArgs.Empty);
            }
        }

        private void mnuLayerMoveDown_Click(object sender, System.EventArgs e)
        {
            if (MoveDown != null)
            {
                MoveDown(this, EventArgs.Empty);
            }
        }

        private void mnuLayerMoveUp_Click(object sender, System.EventArgs e)
        {
            if (MoveUp != null)
            {
                MoveUp(this, EventArgs.Empty);
            }
        }

        private void mnuLayerSetCaption_Click(object sender, System.EventArgs e)
        {
            if (SetCaption != null)
            {
                SetCaption(this, EventArgs.Empty);
            }
        }    

        private void mnuLayerTextEditor_Click(object sender, EventArgs e)
        {
            if (TextEditor != null)
            {
                TextEditor(this, EventArgs.Empty);
            }
        }
        private void mnuLayerTickerTiming_Click(object sender, System.EventArgs e)
        {
            // The ticker and video items open their dialogs directly instead of raising events.
            SetTickerTiming();
        }
        private void mnuLayerVideoTiming_Click(object sender, System.EventArgs e)
        {
            SetVideoTiming();
        }

        #endregion

        private void PhaseBars_MouseMove(object sender, MouseEventArgs e)
        {
            // Moving over the control's background outside the bars cancels any drag mode, though
            // the stored button stays until MouseUp.
            this.Cursor = Cursors.Default;
            m_MouseDragMode = MouseDragMode.None;
        }

    }
}
