/*
 * Lets the user pick an image by file dialog, clipboard paste or drag-and-drop, shows it zoomed in
 * a picture box, and overlays a SelectionBox that marks the part of the image to use. Each load
 * goes through ContentImage.MakeResource, then Reset records the bitmap size, and
 * ComputeSelectionBoundary works out where the zoomed image actually appears. MaximizeSelection
 * then fits the selection to the sign's aspect ratio inside that area. Mouse events on the picture
 * box are translated into selection-box coordinates and forwarded to it. Try Image swaps the
 * message layer's content only while the button is held, Set Image commits it, and both raise
 * Redraw.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.IO;
using SolviTra.Controls;
using AviFile;
using Vlc.DotNet.Forms;

namespace SolviTra
{
    public partial class ImageEdit : UserControl
    {
        /// <summary>
        /// Overlay added as a child of this control, not of the picture box, so its Location is in
        /// this control's client coordinates.
        /// </summary>
        private SelectionBox m_SelectionBox;
        private MainForm m_MainForm;
        /// <summary>
        /// Pixel size of the loaded bitmap, or the picture box size when no bitmap is loaded.
        /// </summary>
        private Size m_ImageSize;
        private Size m_MaxSelectionSize;
        /// <summary>
        /// Rectangle in this control's coordinates where the zoomed image is drawn; the selection
        /// is kept within it and mapped back to pixels from it.
        /// </summary>
        private Rectangle m_SelectionBoundary;
        public event EventHandler Redraw;
        private ContentImage m_ContentImage;
        /// <summary>
        /// Layer content saved when Try Image is pressed and restored when it is released.
        /// </summary>
        private LayerContent m_SavedContent;
        private MenuItem mnuItemPaste;

        public ContentImage ContentImage
        {
            get { return m_ContentImage; }
            set { m_ContentImage = value; }
        }

        public ImageEdit(MainForm mainForm)
        {
            InitializeComponent();
            m_ContentImage = new ContentImage();
            m_MainForm = mainForm;
            // The selection box must exist before Reset, because ComputeSelectionBoundary
            // positions it.
            m_SelectionBox = new SelectionBox(this.pictureBoxImport);
            this.Controls.Add(m_SelectionBox);
            Reset();
            m_SelectionBox.Location = m_SelectionBoundary.Location;
            m_SelectionBox.Size = m_SelectionBoundary.Size;
            // The selection box is a sibling of the picture box, so it has to be raised to draw on
            // top of it.
            m_SelectionBox.BringToFront();
            m_SelectionBox.LockAspect = checkBoxLockAspect.Checked;

            ContextMenu mnuContextMenu = new ContextMenu();
            mnuContextMenu.Popup += new System.EventHandler(this.mnuContextMenu_Popup);
            this.ContextMenu = mnuContextMenu;

            mnuItemPaste = new MenuItem();
            mnuItemPaste.Text = "Paste";
            mnuItemPaste.Click += new System.EventHandler(this.mnuItemPaste_Click);
            mnuItemPaste.Shortcut = Shortcut.CtrlV;
            mnuContextMenu.MenuItems.Add(mnuItemPaste);
        }

        void mnuItemPaste_Click(object sender, EventArgs e)
        {
            PasteImage();
        }

        void mnuContextMenu_Popup(object sender, EventArgs e)
        {
            // The clipboard is checked each time the menu opens, so the item reflects the current
            // clipboard contents.
            mnuItemPaste.Enabled = CanPasteImage();
        }
        /// <summary>
        /// Builds new event args that keep the button, clicks and delta but carry the translated
        /// location.
        /// </summary>
        private MouseEventArgs CreateConvertedMouseEvent(MouseEventArgs e)
        {
            Point pt = e.Location;
            pt = ConvertMouseCoordinates(pt);
            MouseEventArgs mouseEvent = new MouseEventArgs(e.Button, e.Clicks, pt.X, pt.Y,
                 e.Delta);
            return mouseEvent;
        }
        /// <summary>
        /// Goes from picture box client coordinates to screen coordinates and back into the
        /// selection box's client coordinates. For example, with the picture box at (3,26) and the
        /// selection box at (50,40), a point (100,100) becomes (103,126) in this control and
        /// (53,86) in the box.
        /// </summary>
        private Point ConvertMouseCoordinates(Point mouseLocation)
        {
            return m_SelectionBox.PointToClient(
                this.pictureBoxImport.PointToScreen(mouseLocation));
        }
        private void Reset()
        {
            if (m_ContentImage != null && this.ContentImage.Bitmap != null)
            {
                m_ImageSize = this.ContentImage.Bitmap.Size;
                this.pictureBoxImport.Image = this.ContentImage.Bitmap;
            }
            else
            {
                // With no bitmap, the whole picture box serves as the image area.
                m_ImageSize = this.pictureBoxImport.Size;
            }
            ComputeSelectionBoundary();
        }

        /// <summary>
        /// Mirrors the picture box's Zoom layout. For a 399x184 box and an 800x400 image, scaleX is
        /// 0.49875, which gives 399x200; that is taller than 184, so scaleY of 0.46 gives 368x184.
        /// The result is then centred at (3+15, 26).
        /// </summary>
        private void ComputeSelectionBoundary()
        {
            double scaleX = 1;
            if (m_ImageSize.Width != 0)
                scaleX = (double)pictureBoxImport.Size.Width/(double)m_ImageSize.Width;
            double scaleY = 1;
            if (m_ImageSize.Height != 0)
                scaleY = (double)pictureBoxImport.Size.Height / (double)m_ImageSize.Height;
            Size sizeBoundary = new Size((int)Math.Round(m_ImageSize.Width * scaleX), (int)Math.Round(m_ImageSize.Height * scaleX));
            if (sizeBoundary.Height > pictureBoxImport.Size.Height)
            {
                sizeBoundary = new Size((int)Math.Round(m_ImageSize.Width * scaleY), (int)Math.Round(m_ImageSize.Height * scaleY));
            }
            // A zero image dimension, or rounding down to zero, would give an empty boundary, so
            // the whole client area is used instead.
            if (sizeBoundary.Width == 0 || sizeBoundary.Height == 0)
            {
                sizeBoundary = pictureBoxImport.ClientSize;
            }
            Point location = pictureBoxImport.Location;
            // Integer division centres the area, and any odd pixel of slack falls to the right or
            // bottom.
            location.X += (pictureBoxImport.Size.Width - sizeBoundary.Width)/2;
            location.Y += (pictureBoxImport.Size.Height - sizeBoundary.Height) / 2;
            m_SelectionBoundary = new Rectangle(location, sizeBoundary);
            m_SelectionBox.Location = m_SelectionBoundary.Location;
            m_SelectionBox.Size = sizeBoundary;
m_SelectionBox.Boundary = m_SelectionBoundary;
        }

        private void LoadImageFile(string filePath)
        {
            // Pumps pending messages, such as repainting after the dialog closes, before the wait
            // cursor is set and the load blocks.
            Application.DoEvents();
            this.Cursor = Cursors.WaitCursor;
            ContentImage.MakeResource(filePath);
            // The file name, selection and display are updated only when a bitmap resulted from
            // the load.
            if (ContentImage.Bitmap != null)
            {
                textBoxFileName.Text = filePath;
                Reset();
                MaximizeSelection();
            }
            this.Cursor = Cursors.Default;
        }
        private void LoadImageFile(Bitmap bitmap)
        {
            Application.DoEvents();
            this.Cursor = Cursors.WaitCursor;
            ContentImage.MakeResource(bitmap);
            if (ContentImage.Bitmap!=null)
            {
                // A pasted bitmap has no path, so the file name box is cleared.
                textBoxFileName.Text = "";
                Reset();
                MaximizeSelection();
            }
            this.Cursor = Cursors.Default;
        }

        private void buttonFileLoad_Click(object sender, EventArgs e)
        {
            string initialdir = Properties.Settings.Default.ImagePath;
            // Falls back to My Pictures when no directory has been saved yet.
            if (initialdir == "" || initialdir == null)
            {
                initialdir = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            }
            using (OpenFileDialog dlgFile = new OpenFileDialog())
            {
                dlgFile.RestoreDirectory = true;
                dlgFile.Title = "Load Image File";
                dlgFile.Filter = "Image Files(*.BMP;*.JPG;*.GIF;*.PNG;*.JPEG)|*.BMP;*.JPG;*.GIF;*.PNG;*.JPEG|All files (*.*)|*.*";
                dlgFile.InitialDirectory = initialdir;
                if (dlgFile.ShowDialog(this) == DialogResult.OK)
                {
                    LoadImageFile(dlgFile.FileName);
                    // The folder is remembered even when the chosen file produced no bitmap.
                    Properties.Settings.Default.ImagePath = Path.GetDirectoryName(dlgFile.FileName);
                    Properties.Settings.Default.Save();
                }
            }
        }

        /// <summary>
        /// Fits the largest rectangle with the sign's PixelWidth/PixelHeight ratio inside the
        /// boundary, anchored at its top-left corner. For a 368x184 boundary and a ratio of 5, the
        /// height becomes round(368/5)=74, giving 368x74. For a ratio of 0.5, maxHeight is 736,
        /// which is not less than 184, so the width becomes 92, giving 92x184.
        /// </summary>
        public void MaximizeSelection()
        {
            double dImageRatio = (double)m_ImageSize.Width/(double)m_ImageSize.Height;
            double dContentRatio = (double)Global.SignProfile.PixelWidth/Global.SignProfile.PixelHeight;
            Size sizeSelection = m_SelectionBoundary.Size;
            // A zero ratio, which comes from a zero PixelWidth, leaves the selection covering the
            // full boundary.
            if (dContentRatio != 0)
            {
                int maxHeight = (int)Math.Round((double)sizeSelection.Width/dContentRatio);
                int maxWidth = (int)Math.Round((double)sizeSelection.Height * dContentRatio);
                if (maxHeight < sizeSelection.Height)
                    sizeSelection.Height = maxHeight;
                else 
                    sizeSelection.Width = maxWidth;
            }
            m_SelectionBox.SetAspectRatio(sizeSelection.Width, sizeSelection.Height);
            m_SelectionBox.Location = m_SelectionBoundary.Location;
            m_SelectionBox.Size = sizeSelection;
            m_MaxSelectionSize = sizeSelection;
        }
        private void pictureBoxImport_MouseDown(object sender, MouseEventArgs e)
        {
            m_SelectionBox.SelectionBox_OnMouseDown(sender, CreateConvertedMouseEvent(e));
        }

        private void pictureBoxImport_MouseUp(object sender, MouseEventArgs e)
        {
            m_SelectionBox.SelectionBox_OnMouseUp(sender, CreateConvertedMouseEvent(e));
        }

        private void pictureBoxImport_MouseMove(object sender, MouseEventArgs e)
        {
            m_SelectionBox.SelectionBox_OnMouseMove(sender, CreateConvertedMouseEvent(e));
        }

        private void checkBoxLockAspect_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox checkbox = (CheckBox)sender;
            m_SelectionBox.LockAspect = checkbox.Checked;
            m_SelectionBox.Size = m_SelectionBox.Size;
        }

        /// <summary>
        /// Holding the button shows a preview of the selection on the layer, and releasing it
        /// restores the previous content.
        /// </summary>
        private void buttonTryImage_MouseDown(object sender, MouseEventArgs e)
        {
            TryNewContent(true);
        }

        private void buttonTryImage_MouseUp(object sender, MouseEventArgs e)
        {
            TryNewContent(false);
        }
        /// <summary>
        /// Maps the selection box from screen pixels back to image pixels, relative to the
        /// boundary's origin. One scale serves both axes because the boundary keeps the image's
        /// aspect ratio. With an 800x400 image in a 368x184 boundary at (18,26), a box at (28,46)
        /// sized 368x74 maps to (22,43) with size 800x161.
        /// </summary>
        public Rectangle GetSelectedRetangle()
        {
            Rectangle selectRect = Rectangle.Empty;
            double scaleX;
            Point ptOrigin = m_SelectionBox.Location;
            ptOrigin.X -= m_SelectionBoundary.X;
            ptOrigin.Y -= m_SelectionBoundary.Y;
            scaleX = (double)m_ImageSize.Width/(double)m_SelectionBoundary.Width;
            selectRect.X = (int)Math.Round(ptOrigin.X * scaleX);
            selectRect.Y = (int)Math.Round(ptOrigin.Y * scaleX);
            selectRect.Width = (int)Math.Round(m_SelectionBox.Width * scaleX);
            selectRect.Height = (int)Math.Round(m_SelectionBox.Height * scaleX);
            return selectRect;
        }
        private void UpdateWindowRect()
        {
            this.ContentImage.WindowRect = GetSelectedRetangle();
        }
        /// <summary>
        /// When pressed, the current layer content is saved first, so a null layer content skips
        /// the whole preview. When released, the saved content is put back, but only if a bitmap is
        /// still loaded.
        /// </summary>
        private void TryNewContent(bool change)
        {
            if (change)
            {
                m_SavedContent = Global.MessageLayer.LayerContent;
            }
            if (m_SavedContent != null && this.ContentImage != null && this.ContentImage.Bitmap != null)
            {
                // The window rectangle is refreshed before the new ContentImage is built from this
                // content, so the preview uses the current selection.
                UpdateWindowRect();
                if (change)
                {
                    m_SavedContent = Global.MessageLayer.LayerContent;
                    Global.MessageLayer.LayerContent = new ContentImage(this.ContentImage);
                }
                else
                {
                    Global.MessageLayer.LayerContent = m_SavedContent;
                }
                if (this.Redraw != null)
                    this.Redraw(this, EventArgs.Empty);
            }
        }

        private void buttonSetImage_Click(object sender, EventArgs e)
        {
            if (this.ContentImage != null && this.ContentImage.Bitmap != null)
            {
                UpdateWindowRect();
                Global.MessageLayer.LayerContent = new ContentImage(this.ContentImage);
                // Unlike the preview, committing marks the sign message as modified.
                Global.SignMessage.IsModified = true;
                if (this.Redraw != null)
                    this.Redraw(this, EventArgs.Empty);
            }
        }
        private bool IsImageFile(string fileName)
        {
            // Uppercasing makes the check case-insensitive, and the accepted extensions match the
            // file dialog's image filter. A name with no extension yields an empty string and
            // returns false.
            string strExt = Path.GetExtension(fileName).ToUpper();
            if (strExt == ".BMP" ||
                strExt == ".PNG" ||
                strExt == ".GIF" ||
                strExt == ".JPG" ||
                strExt == ".JPEG")
            {
                return true;
            }
            return false;

        }

        /// <summary>
        /// Image data on the clipboard is enough by itself. Otherwise the clipboard must hold a
        /// file-drop list of exactly one file with an image extension.
        /// </summary>
        public bool CanPasteImage()
        {
            bool isOK = false;

            bool bContainsFileDrop = Clipboard.ContainsFileDropList();
            isOK = Clipboard.ContainsImage();
            if (isOK)
            {
                return true;
            }
            if (bContainsFileDrop)
            {
                StringCollection fileNames = Clipboard.GetFileDropList();
                if (fileNames.Count == 1)
                {
                    isOK = IsImageFile(fileNames[0]);
                }
            }
            return isOK;
        }

        public void PasteImage()
        {
            if (CanPasteImage())
            {
                // The file-drop list is taken as is here; if it holds one file whose extension is
                // not an image type, loading is attempted only because image data made
                // CanPasteImage true.
                if (Clipboard.ContainsFileDropList())
                {
                    StringCollection fileNames = Clipboard.GetFileDropList();
                    if (fileNames.Count == 1)
                    {
                        LoadImageFile(fileNames[0]);
                    }
                }
                // If the clipboard holds both a file list and image data, this bitmap load runs
                // second and replaces the file's image.
                if (Clipboard.ContainsImage())
                {
                    Bitmap bitmap = (Bitmap)Clipboard.GetImage();
                    if (bitmap != null)
                    {
                        LoadImageFile(bitmap);
                    }
                }
            }
        }

        private void OnPaste(object sender, KeyEventArgs args)
        {
            if (args.Control && args.KeyCode == Keys.V)
            {
                PasteImage();
            }
        }

        private void ImageEdit_DragDrop(object sender, DragEventArgs e)
        {
            // Only a single dropped file with an image extension is loaded, and anything else is
            // ignored.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] fileNames = (string[])e.Data.GetData(DataFormats.FileDrop);
                if (fileNames.Count() == 1)
                {
                    if (IsImageFile(fileNames[0]))
                        LoadImageFile(fileNames[0]);
                }
            }
        }

        private void ImageEdit_DragEnter(object sender, DragEventArgs e)
        {
            bool bOK = false;
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] fileNames = (string[])e.Data.GetData(DataFormats.FileDrop);
                if (fileNames.Count() == 1)
                {
                    if (IsImageFile(fileNames[0]))
                        bOK = true;
                }
            }
            // Copy lets the drop go ahead, while None refuses it so DragDrop is not raised for
            // unsupported data.
            if (bOK)
            {
                e.Effect = DragDropEffects.Copy;
                return;
            }
            e.Effect = DragDropEffects.None;

        }
    }
}
