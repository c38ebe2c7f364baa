/*
 * Lets the user load an image from a file or the clipboard, drag out a selection rectangle on it,
 * and preview or apply it as the message layer's content. On Load the dialog saves the current
 * Global.MessageLayer.LayerContent in SavedContent, and the ContentImage getter builds the working
 * content from it on first use. It then either asks for a file or draws the existing image. Every
 * change to the selection, shape lock or sign filter goes through DrawImageFile, which rebuilds
 * the displayed bitmap, draws the selection outline and refreshes the controls and status line.
 * Try Image swaps the working content in while the button is held and restores the saved content
 * on release, raising Redraw each time; closing with OK commits the working content.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

using System.Drawing.Drawing2D;

namespace SolviTra
{    
    public partial class ImportImage : Form
    {
        // Background functions
        public event EventHandler Redraw;

        // Mouse
        private DragMode m_DragMode;
        /// <summary>
        /// Button pressed at the last MouseDown on the picture, reset to None on MouseUp; MouseMove
        /// drags only while this is Left.
        /// </summary>
        private MouseButtons m_MouseButton;
        /// <summary>
        /// Mouse position at MouseDown, in picture box coordinates; drag offsets are measured from
        /// it.
        /// </summary>
        private Point m_MouseOrigin;
        /// <summary>
        /// Selection and picture bounds captured at MouseDown; each drag step starts from this
        /// snapshot rather than the already moved rectangle, so offsets do not add up over moves.
        /// </summary>
        private DragRect m_WindowRect;

        /// <summary>
        /// Form title as it was at Load; DrawImageFile appends the image name to this, so repeated
        /// draws do not stack names.
        /// </summary>
        private string m_Caption;
        private ContentImage m_ContentImage;
        /// <summary>
        /// Layer content that was active when the dialog opened; it is the source for ContentImage
        /// and is put back when Try Image is released.
        /// </summary>
        private LayerContent m_SavedContent;

        //
        // To avoid side effects in clients that read 'Checked' on ControValue changed.
        // Auto-updating of image may cause problems
        //
        private bool cbxLockShape_CheckedChanged_Busy = false;

        public ImportImage()
        {
            InitializeComponent();
        }

        //
        // Background
        
        // Get (create if needed)
        public ContentImage ContentImage
        {
            get
            {
                // Built on first access from SavedContent, so SavedContent must be set before any
                // read; Load does this first. The overload is chosen by whether the saved content
                // is already a ContentImage.
                if (m_ContentImage == null)
                {
                    if (SavedContent is ContentImage)
                    {
                        m_ContentImage = new ContentImage((ContentImage)SavedContent);
                    }
                    else
                    {
                        m_ContentImage = new ContentImage(SavedContent);
                    }
                }
                return m_ContentImage;
            }
            set
            {
                // Assigning null makes the next read rebuild the working content from
                // SavedContent.
                m_ContentImage = value;
            }
        }

        public LayerContent SavedContent
        {
            get
            {
                return m_SavedContent;
            }
            set
            {
                m_SavedContent = value;
            }
        }

        //
        // UI functions

        public void DrawBackground()
        {
            //
            // Draw background, as it may be wrong after a sign change, or a resize
            //

            // Draw background
            Bitmap bitmap = new Bitmap(pbxImage.Width, pbxImage.Height);
            // Each call allocates a new bitmap sized to the picture box, so the previous one is
            // disposed before it is replaced.
            if (pbxImage.BackgroundImage != null)
            {
                pbxImage.BackgroundImage.Dispose();
            }
            pbxImage.BackgroundImage = bitmap;
            HatchBrush hatchBrush = new HatchBrush(HatchStyle.LargeCheckerBoard, Color.White, Color.Silver);
            Graphics graphics = Graphics.FromImage(bitmap);
            // The checkerboard fills the whole picture box, so transparent areas of the image show
            // the pattern behind it.
            graphics.FillRectangle(hatchBrush, new Rectangle(Point.Empty, pbxImage.Size));
            graphics.Dispose();
            hatchBrush.Dispose();
        }

        private void DrawImageFile()
        {
            // Caption
            this.Text = m_Caption + " \"" + ContentImage.Name + "\"";

            // Callculations on image
            BitmapArray bitmapArray;

            // Show the image as is, or filtered to the sign color
            if (pbxImage.Image != null)
            {
                // The shown bitmap is recreated on every call because the selection outline is
                // drawn into it, so the old one is released first.
                pbxImage.Image.Dispose();
            }
            // Draws on a new bitmap, so the outline never reaches ContentImage.Bitmap; the
            // monochrome branch applies only when the profile is not RGB and the filter is
            // checked.
            if (Global.SignProfile.SignColor == SignColors.RGB || cbxSignColors.Checked == false)
            {
                pbxImage.Image = new Bitmap(ContentImage.Bitmap);
            }
            else
            {
                bitmapArray = new BitmapArray(ContentImage.Bitmap);
                pbxImage.Image = bitmapArray.Monochrome(Global.SignProfile.SignColor);
            }

            // Draw selection
            Rectangle rectangle = ContentImage.WindowRect;
            // DrawRectangle covers Width+1 by Height+1 pixels, so shrinking by one keeps the
            // outline inside the selection: a 100 x 50 selection at 0,0 is outlined from x 0 to
            // 99.
            rectangle.Width -= 1;
            rectangle.Height -= 1;

            Graphics graphics = Graphics.FromImage(pbxImage.Image);
            Pen pen = new Pen(Color.Black, 2);
            
            // A solid black pass with white 3-on, 3-off dashes over it keeps the outline visible
            // on both light and dark images.
            graphics.DrawRectangle(pen, rectangle);
            pen.Color = Color.White;
            pen.DashPattern = new float[] { 3, 3 };
            graphics.DrawRectangle(pen, rectangle);

            pen.Dispose();
            graphics.Dispose();

            //
            // Initial show
            //
            pnlImage2.Show();

            // The image was drawn into after it was assigned, so a repaint is forced here.
            pbxImage.Refresh();

            // Both depend on pnlImage2 being visible, which was just set above.
            SetControlStates();
            SetStatusLine();
        }

        private void InitWindowRect()
        {
            // If the box was unchecked and the busy flag is clear, this fires
            // cbxLockShape_CheckedChanged, which sets LockShape, reruns this method and redraws
            // before execution continues here.
            cbxShapeLock.Checked = true;

            Size sizeImage = ContentImage.Bitmap.Size;
            Rectangle rectImage = new Rectangle(Point.Empty, sizeImage);
            Rectangle windowRect = ContentImage.DrawWindow;

            // One side of the image keeps its full length and the other is cut to the draw
            // window's ratio. For example, with height 600 and ratio2 1.5 the first branch gives
            // width 600 / 1.5 = 400.
            float ratio1 = (float)(Common.RectHeightRatio(rectImage));
            float ratio2 = Common.RectHeightRatio(windowRect);

            // Adapt image to window size
            if (ratio2 > ratio1) // Adapt height
            {
                rectImage.Width = (int)Math.Round(rectImage.Height / ratio2);
            }
            else  // Adapt width
            {
                rectImage.Height = (int)Math.Round(rectImage.Width * ratio2);
            }

            // Adapt image to image size if to big, assume image is never larger than window
            if (rectImage.Width > sizeImage.Width)
            {
                rectImage.Width = sizeImage.Width;
            }
            if (rectImage.Height > sizeImage.Height)
            {
                rectImage.Height = sizeImage.Height;
            }

            // The selection always restarts at the image's top-left corner.
            ContentImage.WindowRect = rectImage;
        }

        private void LoadImageFile()
        {
            // Check path
            string ImagePath = (string)Properties.Settings.Default["ImagePath"];
            // Falls back to the user's Pictures folder when the setting is empty or null.
            if (ImagePath == "" || ImagePath == null)
            {
                // Default to the actual MyPictures folder if not set
                ImagePath = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            }

            // Show file dialog
            OpenFileDialog ofDialog = new OpenFileDialog();
            ofDialog.RestoreDirectory = true;
            ofDialog.Title = "Load Image File";
            ofDialog.Filter = "Image Files(*.BMP;*.JPG;*.GIF;*.PNG)|*.BMP;*.JPG;*.GIF;*.PNG|All files (*.*)|*.*";
            ofDialog.InitialDirectory = ImagePath;

            if (ofDialog.ShowDialog(this) == DialogResult.OK)
            {
                // Load file
                LoadImageFile(ofDialog.FileName);
                // Save path
                Properties.Settings.Default["ImagePath"] = Path.GetDirectoryName(ofDialog.FileName);
                // No save of the settings here, as this step is inside the dialog.
            }
            ofDialog.Dispose();
        }

        private void LoadImageFile(string filePath)
        {
            // Handles pending messages, such as repaints left by the closed file dialog, before
            // the blocking load.
            Application.DoEvents();

            Cursor = Cursors.WaitCursor;
            // If no bitmap results, the display and controls are left unchanged.
            ContentImage.MakeResource(filePath);
            if (ContentImage.Bitmap != null) //Nothing selected
            {
                pnlImage2.Hide();

                InitWindowRect();
                DrawImageFile();
            }
            Cursor = Cursors.Default;
        }

        private void LoadImageFile(Bitmap bitmap)
        {
            // Same steps as the file overload, without the wait cursor.
            ContentImage.MakeResource(bitmap);

            if (ContentImage.Bitmap != null) //Nothing selected
            {
                pnlImage2.Hide();

                InitWindowRect();
                DrawImageFile();
            }
        }

        //
        // Validate the visibility of items for enabling controls on parent form
        private void SetControlStates()
        {
            // pnlImage2 is hidden by the designer and shown only by DrawImageFile, so these
            // controls stay disabled until an image has been drawn.
            bool visible = false;

            visible = pnlImage2.Visible;

            // How
            btnOk.Enabled = visible;
            btnTryImage.Enabled = visible;

            // Options
            cbxShapeLock.Enabled = visible;

            // Image
            cbxSignColors.Enabled = (visible) && (Global.SignProfile.SignColor != SignColors.RGB);
        }

        private void SetStatusLine()
        {
            string imageSize = "";
            string selection = "";
            string offset = "";

            // If image selected
            if (pbxImage.Image != null)
            {
                imageSize = "Image Size: " + pbxImage.Image.Width + " x " + pbxImage.Image.Height;
                selection = "Selection: " + ContentImage.WindowRect.Width + " x " + ContentImage.WindowRect.Height;
                offset = "Offset: " + ContentImage.WindowRect.Left + " x " + ContentImage.WindowRect.Top;
            }

            stlShapeLock.Text = "Shape Lock: " + ((ContentImage.LockShape) ? "On" : "Off");

            stlImageSize.Text = imageSize;
            stlSelection.Text = selection;
            stlOffset.Text = offset;
        }

        private void TryNewContent(bool change)
        {
            if (change)
            {
                Global.MessageLayer.LayerContent = ContentImage;
            }
            else
            {
                Global.MessageLayer.LayerContent = SavedContent;
            }
            if (Redraw != null)
            {
                // Raised after the swap, so subscribers render the content that was just set; it
                // is skipped when no subscriber is attached.
                Redraw(this, EventArgs.Empty);
            }
        }

        private void ImportImage_Load(object sender, EventArgs e)
        {
            //
            // Backup old values
            SavedContent = Global.MessageLayer.LayerContent;

            //
            // Background
            m_Caption = this.Text;
            // The caption must be stored before any DrawImageFile call appends the image name.
            DrawBackground();

            //
            // UI
            if (ContentImage.Bitmap == null)
            {
                // If the user cancels, pnlImage2 stays hidden, so Set Image and Try Image remain
                // disabled.
                LoadImageFile();
            }
            else
            {
                DrawImageFile();
            }

            //
            // How, Options, Image
            cbxLockShape_CheckedChanged_Busy = true;
            cbxShapeLock.Checked = ContentImage.LockShape;
            cbxLockShape_CheckedChanged_Busy = false;

            SetControlStates();
            SetStatusLine();
        }

        private void ImportImage_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only OK commits the working content; otherwise the layer keeps whatever was last
            // set, which is SavedContent after a Try Image release.
            if (this.DialogResult == DialogResult.OK)
            {
                Global.MessageLayer.LayerContent = ContentImage;
            }
        }

        //
        // How
        //
     
        private void btnLoadImage_Click(object sender, EventArgs e)
        {
            LoadImageFile();
        }

        private void btnPasteImage_Click(object sender, EventArgs e)
        {
            try
            {
                // Clipboard failures and a non-Bitmap image, which makes the cast throw, are
                // reported in a message instead of being propagated.
                System.Drawing.Bitmap bitmap = (Bitmap)Clipboard.GetImage();
                LoadImageFile(bitmap);
            }
            catch (System.Exception ex)
            {
                Common.ShowErrorMessage(this, ex.Message);
            }
        }

        private void btnTryImage_MouseDown(object sender, MouseEventArgs e)
        {
            // Press and hold previews the working content; MouseUp restores the saved content.
            TryNewContent(true);
        }

        private void btnTryImage_MouseUp(object sender, MouseEventArgs e)
        {
            TryNewContent(false);
        }

        //
        // Options
        //

        private void cbxLockShape_CheckedChanged(object sender, EventArgs e)
        {
            // The busy flag blocks re-entry from InitWindowRect setting Checked, and also blocks
            // the call made during Load; SetStatusLine still runs in every case.
            if (!cbxLockShape_CheckedChanged_Busy)
            {
                cbxLockShape_CheckedChanged_Busy = true;
                ContentImage.LockShape = cbxShapeLock.Checked;
                if (cbxShapeLock.Checked)
                {
                    InitWindowRect();
                }
                // The image is redrawn when unlocking too, and the selection is left as it was.
                DrawImageFile();
                cbxLockShape_CheckedChanged_Busy = false;
            }
            SetStatusLine();
        }

        
        //
        // Image

        private void cbxSignColors_CheckedChanged(object sender, EventArgs e)
        {
            DrawImageFile();
        }

        //
        // UI
        //

        private void pbxImage_MouseDown(object sender, MouseEventArgs e)
        {
            // Recording the button here switches MouseMove into drag mode; the snapshot fixes
            // where the drag starts.
            m_MouseButton = e.Button;
            m_MouseOrigin = new Point(e.X, e.Y);
            m_WindowRect = new DragRect(ContentImage.WindowRect, pbxImage.Bounds);
        }

        private void pbxImage_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        private void pbxImage_MouseMove(object sender, MouseEventArgs e)
        {
            // Only a held Left button drags; None, and other buttons, just update the cursor and
            // the drag mode.
            switch (m_MouseButton)
            {
                case MouseButtons.Left:
                    // No dragging happens before a press has taken a snapshot, or while
                    // Global.LayerContent is null.
                    if (m_WindowRect != null && Global.LayerContent != null)
                    {
                        // Calculate offset
                        int offsetX = e.X - m_MouseOrigin.X;
                        int offsetY = e.Y - m_MouseOrigin.Y;

                        // Calculate new rectangle, set WindowRect
                        ContentImage.WindowRect = m_WindowRect.Drag(m_DragMode, offsetX, offsetY, ContentImage.LockShape);

                        //
                        // Complete recalc, as rendering uses the sign color again
                        DrawImageFile();
                    }
                    break;

                default:
                    // Set mouse pointer
                    this.Cursor = DragRect.GetCursor(out m_DragMode, ContentImage.WindowRect, e.X, e.Y);
                    break;
            }
        }

        private void pbxImage_MouseUp(object sender, MouseEventArgs e)
        {
            // Ends the drag, so the next moves only update the cursor.
            m_MouseButton = MouseButtons.None;
        }

        private void pbxImage_SizeChanged(object sender, EventArgs e)
        {
            // The picture box auto-sizes to its image, so the checkerboard is rebuilt at the new
            // size.
            DrawBackground();

            // pnlImage1 sits at 4,4 and is 2 pixels larger for its single border; pnlImage2 is 10
            // pixels larger, leaving a 4-pixel margin on every side.
            pnlImage2.Width = pbxImage.Width + 10;
            pnlImage2.Height = pbxImage.Height + 10;

            pnlImage1.Width = pbxImage.Width + 2;
            pnlImage1.Height = pbxImage.Height + 2;
        }

        //
        // UI slow refresh
        //

        private void tmrClipboard_Tick(object sender, EventArgs e)
        {
            //
            // Check if image is on the clipboard, enable paste button or not.
            //
            btnPasteImage.Enabled = (Clipboard.ContainsImage());
        }

    }
}
