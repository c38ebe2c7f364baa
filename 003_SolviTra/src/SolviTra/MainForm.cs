/*
 * Holds one sign message in Global.SignMessage and keeps three views of it in step: a row of
 * PhaseBars built from its layers, a side text editor for the selected layer, and the sign viewer.
 * Edits made straight on layer content go through ContentChanged, while the message's own events
 * go through SignMessage_Changed; both refresh bars and viewer. SetMessage is the single place a
 * message is swapped in, moving the event subscriptions from the old message to the new one. The
 * menus ask ConfirmDiscard before replacing a modified message, and export renders every frame to
 * a bitmap for the scheduler folder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using SolviTra.Classes;
using SolviTra.Controls;
using Settings = SolviTra.Properties.Settings;

namespace SolviTra
{
    /// <summary>
    /// The editor's main window: the sign viewer, one PhaseBars per layer, and the menus
    /// that open the message, layer and profile screens.
    /// </summary>
    public partial class MainForm : Form
    {
        #region Fields (4) 

        /// <summary>
        /// Null until the message is opened or saved under a name. It is the base file name in both
        /// the Messages and Scheduler folders, gives "New Message" in the title while null, and
        /// makes Save fall through to Save As.
        /// </summary>
        private string m_MessageName;

        /// <summary>
        /// True only while LoadTextEditor fills the editor controls. Their change handlers check
        /// it, so loading a layer's values does not write them back into the layer or mark the
        /// message modified.
        /// </summary>
        private bool m_LoadingEditor;

        /// <summary>
        /// Created once in the constructor and hosted in the image tab for the form's lifetime.
        /// </summary>
        private ImageEdit m_ImageEdit;

        /// <summary>
        /// Created once and hosted in the video tab. Its VideoImported event places an imported
        /// video into the selected layer.
        /// </summary>
        private VideoEdit m_VideoEdit;

        #endregion Fields 

        #region Constructors (1) 

        public MainForm()
        {
            InitializeComponent();
            // The scale is set from saved settings before anything draws, since shape placement
            // later divides mouse positions by it.
            signViewer.ScaleFactor = Settings.Default.ViewScale;
            signViewer.DesignMode = true;
            // Each format item is added here once. LoadTextEditor later selects among them by
            // comparing ItemType.
            foreach (DynamicTextItem item in new DynamicTextItemCollection())
            {
                cboFormat.Items.Add(item);
            }
            // Sign fonts are listed ahead of installed fonts, each wrapped in a FontGroup whose
            // flag tells cboFont_SelectedIndexChanged which kind of font to set on the layer.
            foreach (string signFontName in SignFonts.GetFontNames())
            {
                cboFont.Items.Add(new FontGroup(signFontName, true));
            }
            foreach (FontFamily family in Global.InstalledFonts.Families)
            {
                cboFont.Items.Add(new FontGroup(family.Name, false));
            }
            m_ImageEdit = new ImageEdit(this);
            // An image edit asks for a full refresh of bars, editor and viewer, not only a redraw.
            m_ImageEdit.Redraw += SignMessage_Changed;
            tabImage.Controls.Add(m_ImageEdit);
            m_VideoEdit = new VideoEdit(this);
            m_VideoEdit.VideoImported += VideoEdit_VideoImported;
            tabVideo.Controls.Add(m_VideoEdit);

            // A sign profile must exist before the first message is made, because NewMessage
            // copies Global.SignProfile into it.
            using (SignProfiles signProfiles = new SignProfiles())
            {
                signProfiles.LoadXmlFile();
                SignProfile signProfile = signProfiles.GetSignProfile();
                if (signProfile == null)
                {
                    // The first run's sign parameters were not given: there is no sign to edit for.
                    Environment.Exit(0);
                }
                Global.SignProfile = signProfile;
            }
            // Gives the form a message before any handler that reads Global.SignMessage can run.
            NewMessage();
        }

        #endregion Constructors 

        #region Methods (15) 

        /// <summary>
        /// Delete the resources that neither the open message nor a saved message uses (an import leaves some behind).
        /// </summary>
        public void CleanupResources()
        {
            // Resource paths are gathered from the open message's in-memory XML, so resources it
            // uses but has not yet saved are kept too.
            ArrayList resourceList = new ArrayList();
            XmlDocument openMessage = new XmlDocument();
            openMessage.LoadXml(Global.SignMessage.WriteXmlFile());
            ContentMedia.ResourceList(resourceList, null, openMessage.DocumentElement);
            // Every saved message in the Messages folder adds its resources to the same list.
            foreach (string messagePath in Directory.GetFiles(Common.DatabasePath("Messages", null), "*" + Common.ExtnSignMsg))
            {
                ContentMedia.ResourceList(resourceList, messagePath);
            }
            ArrayList used = new ArrayList();
            foreach (string resource in resourceList)
            {
                // Comparison is by last path element only. TrimEnd keeps a folder reference such
                // as "Resources/clip01/" from yielding an empty name; it becomes "clip01".
                used.Add(Path.GetFileName(resource.TrimEnd('/', '\\')));
            }

            string resources = Common.DatabasePath("Resources", null);
            // Only top-level entries of the Resources folder are checked. An unused folder is
            // deleted with all its contents, and an unused file is deleted on its own.
            foreach (string path in Directory.GetFileSystemEntries(resources))
            {
                if (!used.Contains(Path.GetFileName(path)))
                {
                    if (Directory.Exists(path))
                    {
                        Directory.Delete(path, true);
                    }
                    else
                    {
                        File.Delete(path);
                    }
                }
            }
        }

        /// <summary>
        /// An unmodified message returns true without asking. Otherwise the user's answer decides,
        /// and callers stop whatever would replace the message when it is false.
        /// </summary>
        private bool ConfirmDiscard()
        {
            return !Global.SignMessage.IsModified ||
                Common.ShowConfirmMessage(this, "The message has changed. Discard the changes?");
        }

        /// <summary>
        /// Write the open message for the sign into the scheduler folder: .sqt when it has
        /// time/temperature layers (the sign draws those), else .scb; and its preview beside the saved message.
        /// </summary>
        private void ExportMessage()
        {
            SignMessage signMessage = Global.SignMessage;
            SignProfile signProfile = signMessage.SignProfile;
            Size signSize = new Size(signProfile.PixelWidth, signProfile.PixelHeight);
            SignImages signImages = new SignImages();
            List<SignImages.DynamicTextEntry> dynamicTextEntries = new List<SignImages.DynamicTextEntry>();
            // The loop index is the layer's position in the list, bottom layer first. It is passed
            // on as the entry's ZDepth.
            for (int i = 0; i < signMessage.MessageLayers.Count; i++)
            {
                ContentDynamicText dynamicText = ((MessageLayer)signMessage.MessageLayers[i]).LayerContent as ContentDynamicText;
                if (dynamicText != null)
                {
                    dynamicTextEntries.Add(DynamicTextEntry(dynamicText, i, signProfile.FrameTime));
                }
            }
            // Dynamic text data is set only when at least one such layer exists. HasDynamicText
            // then chooses which of the two output files is written.
            if (dynamicTextEntries.Count > 0)
            {
                signImages.SetDynamicTextData(dynamicTextEntries);
            }
            signImages.ImageSize = signSize;
            signImages.FrameTicks = signProfile.FrameTime;
            signImages.ExportFlags = signProfile.Monochrome ? ExportFlags.None : ExportFlags.RGB;

            MessageBrightnessCalculator brightness = null;
            // Brightness is measured only when the profile has a tile size. If the calculator
            // rejects the sizes, the exception is swallowed and brightness stays null, so the
            // export still runs but sets no MessageBrightness.
            if (!signProfile.Tile.Size.IsEmpty)
            {
                try
                {
                    brightness = new MessageBrightnessCalculator(signSize, signProfile.Tile.Size);
                }
                catch (EMCTileSizeException)
                {
                }
            }

            string binPath = Common.DatabasePath("Scheduler", m_MessageName + Common.ExtnSchedBin);
            string dynamicTextPath = Common.DatabasePath("Scheduler", m_MessageName + Common.ExtnSchedDynamicText);
            // The file of the other kind for the same message name is deleted, so the scheduler
            // folder does not keep both a stale .scb and a .sqt. File.Delete does not fail when
            // that file is absent.
            File.Delete(signImages.HasDynamicText ? binPath : dynamicTextPath);
            signImages.WriteBegin(signImages.HasDynamicText ? dynamicTextPath : binPath);
            // Frames run from 1 to MaxLayerFrames inclusive; frame 0 is the design view and is not
            // exported. With a MaxLayerFrames of 0, no frame is written before the closing calls.
            for (int frame = 1; frame <= signMessage.MaxLayerFrames; frame++)
            {
                using (Bitmap bitmap = new Bitmap(signSize.Width, signSize.Height))
                {
                    using (Graphics graphics = Graphics.FromImage(bitmap))
                    {
                        // Pixels no layer draws on stay black.
                        graphics.Clear(Color.Black);
                        signMessage.Draw(graphics, frame, false, true);
                    }
                    BitmapArray bitmapArray = new BitmapArray(bitmap);
                    if (brightness != null)
                    {
                        // Called on every frame, so MaximumBrightness read after the loop covers
                        // the whole message.
                        brightness.FindBrightestTile(bitmapArray);
                    }
                    // Monochrome signs get a grayscale copy of the frame, which is disposed after
                    // writing. Colour signs get the frame as drawn, matching the RGB flag set
                    // above.
                    if (signProfile.Monochrome)
                    {
                        using (Bitmap grayBitmap = bitmapArray.GrayScale())
                        {
                            signImages.WriteBitmap(grayBitmap);
                        }
                    }
                    else
                    {
                        signImages.WriteBitmap(bitmap);
                    }
                }
            }
            // This null write comes after the last frame and before MessageBrightness and
            // WriteClose; keep that order.
            signImages.WriteBitmap(null);
            if (brightness != null)
            {
                signImages.MessageBrightness = brightness.MaximumBrightness;
            }
            signImages.WriteClose();
            signMessage.WritePngFile(Common.DatabasePath("Messages", m_MessageName + Common.ExtnSignMsg));
        }

        /// <summary>
        /// The sign's description of a time/temperature layer: where, when, in which font and colours, and its format codes.
        /// </summary>
        private static SignImages.DynamicTextEntry DynamicTextEntry(ContentDynamicText dynamicText, int zDepth, int frameTime)
        {
            Rectangle drawWindow = dynamicText.DrawWindow;
            SignImages.DynamicTextEntry entry = new SignImages.DynamicTextEntry();
            // Frame counts become ticks by multiplying by the frame time. For example, with 10
            // wait frames and a frame time of 40 the start is 400, and 50 frames give an end of
            // 2000.
            entry.StartTick = (uint)(dynamicText.WaitFrames * frameTime);
            entry.EndTick = (uint)(dynamicText.FrameCount * frameTime);
            entry.XLeft = (ushort)drawWindow.Left;
            entry.YTop = (ushort)drawWindow.Top;
            // Rectangle.Right and Bottom lie one past the last pixel, so subtracting 1 gives
            // inclusive bounds: a window at Left 0 with Width 64 gives XRight 63.
            entry.XRight = (ushort)(drawWindow.Right - 1);
            entry.YBottom = (ushort)(drawWindow.Bottom - 1);
            entry.HorizontalAlignment = (ushort)dynamicText.TextAlignH;
            entry.VerticalAlignment = (ushort)dynamicText.TextAlignV;
            // This is the font's position in the sign font list. A name not in the list gives -1
            // from IndexOf, which is clamped to 0, the first sign font.
            entry.FontFamily = (ushort)Math.Max(0, Array.IndexOf(SignFonts.GetFontNames(), dynamicText.SignFontName));
            entry.FontSize = (ushort)dynamicText.FontSize;
            entry.FontColor = dynamicText.ColorValue.ToRGBA32();
            // The outline flag is 1 only when a border colour is set; otherwise the outline colour
            // is written as 0.
            entry.HasOutline = (ushort)(dynamicText.ColorBorder != null ? 1 : 0);
            entry.OutlineColor = dynamicText.ColorBorder != null ? dynamicText.ColorBorder.ToRGBA32() : 0;
            entry.ZDepth = (ushort)zDepth;
            entry.HorizontalSpacing = (short)dynamicText.CharSpacing;
            entry.VerticalSpacing = (short)dynamicText.LineSpacing;
            // Only the first line of the Show phase text is sent, ASCII-encoded. Characters
            // outside ASCII become '?' in the bytes.
            entry.FormatString = Encoding.ASCII.GetBytes(dynamicText.GetLines(false, Phases.Show, 0)[0]);
            return entry;
        }

        /// <summary>
        /// The bar's LayerIndex is used directly as a list index, so bars must be rebuilt whenever
        /// the layer list changes length or order.
        /// </summary>
        private MessageLayer GetLayer(object phaseBars)
        {
            return (MessageLayer)Global.SignMessage.MessageLayers[((PhaseBars)phaseBars).LayerIndex];
        }

        private void NewMessage()
        {
            // The profile is set before SetMessage, which initializes the viewer and builds bars
            // for this message.
            SignMessage signMessage = new SignMessage();
            signMessage.SignProfile = Global.SignProfile;
            SetMessage(signMessage, null);
            // A default text layer is created and selected after the event wiring is in place.
            signMessage.SelectedLayer = signMessage.CreateLayer(null, Elements.ContentText);
            // Cleared last, so the new message starts unmodified whatever creating and selecting
            // the layer marked.
            signMessage.IsModified = false;
        }

        private void OpenMessage(string path)
        {
            string xml = Encryption.FileLoad(path);
            SignMessage signMessage = new SignMessage(xml);
            // The name comes from the file name without its extension, so a later Save writes back
            // to the same file.
            SetMessage(signMessage, Path.GetFileNameWithoutExtension(path));
            // Links between layers are rebuilt after loading: each layer's stored start alignment
            // is applied again against the layer now below it.
            LinkLayers();
            signMessage.IsModified = false;
        }

        private void SaveMessage(string name)
        {
            // An existing message of the same name is overwritten without asking.
            Encryption.FileSave(Common.DatabasePath("Messages", name + Common.ExtnSignMsg), Global.SignMessage.WriteXmlFile());
            m_MessageName = name;
            Global.SignMessage.IsModified = false;
        }

        private bool SaveMessageAs()
        {
            using (InputPrompt prompt = new InputPrompt("Message name:", true))
            {
                // Prefilled with the current name, or null for a message never saved.
                prompt.Input = m_MessageName;
                if (prompt.ShowDialog(this) == DialogResult.OK)
                {
                    SaveMessage(prompt.Input);
                    // True only when the user confirmed a name. Export relies on this to go ahead
                    // or stop.
                    return true;
                }
            }
            return false;
        }

        private void SetMessage(SignMessage signMessage, string name)
        {
            // Null on the first call from the constructor. Otherwise the old message's handlers
            // are removed so it can no longer refresh this form.
            if (Global.SignMessage != null)
            {
                Global.SignMessage.FramesChanged -= SignMessage_FramesChanged;
                Global.SignMessage.LayerSelected -= SignMessage_Changed;
                Global.SignMessage.Modified -= SignMessage_Modified;
            }
            Global.SignMessage = signMessage;
            m_MessageName = name;
            signMessage.FramesChanged += SignMessage_FramesChanged;
            signMessage.LayerSelected += SignMessage_Changed;
            signMessage.Modified += SignMessage_Modified;

            // Viewer, bars, editor and title are rebuilt for the new message, and the frame bar
            // goes back to 0, the design view.
            signViewer.Initialize();
            CreatePhaseBars();
            LoadTextEditor();
            UpdateTitle();
            tkbFrame.Value = 0;
        }

        /// <summary>
        /// Link each layer that starts aligned to the layer below it, as New Layer does.
        /// </summary>
        private void LinkLayers()
        {
            ArrayList messageLayers = Global.SignMessage.MessageLayers;
            for (int i = 0; i < messageLayers.Count; i++)
            {
                MessageLayer messageLayer = (MessageLayer)messageLayers[i];
                // The bottom layer (index 0) has no layer below it and gets null. Every other
                // layer re-links to the content of its new lower neighbour, keeping its own
                // alignment.
                messageLayer.SetStartAlign(i > 0 ? ((MessageLayer)messageLayers[i - 1]).LayerContent : null, messageLayer.GetStartAlign());
            }
        }

        /// <summary>
        /// Show the create layer dialog and add the layer it describes.
        /// </summary>
        private void ShowCreateLayer()
        {
            using (CreateLayer createLayer = new CreateLayer())
            {
                // Inserting before a layer is offered only while a layer is selected.
                createLayer.InsertBefore = Global.MessageLayer != null;
                if (createLayer.ShowDialog(this) == DialogResult.OK)
                {
                    SignMessage signMessage = Global.SignMessage;
                    MessageLayer before = createLayer.InsertBefore ? Global.MessageLayer : null;
                    MessageLayer messageLayer = signMessage.CreateLayer(before, createLayer.LayerType);
                    int index = signMessage.MessageLayers.IndexOf(messageLayer);
                    // A layer at index 0 has nothing below it to align to, and StartAlign.None
                    // leaves the new layer unlinked.
                    if (index > 0 && createLayer.StartAlign != StartAlign.None)
                    {
                        messageLayer.SetStartAlign(((MessageLayer)signMessage.MessageLayers[index - 1]).LayerContent, createLayer.StartAlign);
                    }
                    signMessage.SelectedLayer = messageLayer;
                }
            }
        }

        /// <summary>
        /// One PhaseBars per layer, the top layer at the top, each wired to its layer.
        /// </summary>
        private void CreatePhaseBars()
        {
            // Disposing a control removes it from the panel, so the loop ends once every old bar
            // is gone.
            while (pnlPhaseBars.Controls.Count > 0)
            {
                pnlPhaseBars.Controls[0].Dispose();
            }
            int count = Global.SignMessage.MessageLayers.Count;
            for (int i = 0; i < count; i++)
            {
                PhaseBars phaseBars = new PhaseBars();
                phaseBars.LayerIndex = i;
                // Layer 0 goes at the bottom of the panel. With 3 layers, layer 0 has Top 2×height
                // and layer 2 has Top 0.
                phaseBars.Top = (count - 1 - i) * phaseBars.Height;
                phaseBars.GetFrames += PhaseBars_GetFrames;
                phaseBars.SetFrames += PhaseBars_SetFrames;
                phaseBars.GetAlign += PhaseBars_GetAlign;
                phaseBars.SetAlign += PhaseBars_SetAlign;
                // Create, MoveUp and MoveDown are wired as lambdas; MoveLayer receives the bar as
                // the sender.
                phaseBars.Create += (s, e) => ShowCreateLayer();
                phaseBars.Delete += PhaseBars_Delete;
                phaseBars.MoveUp += (s, e) => MoveLayer(s, false);
                phaseBars.MoveDown += (s, e) => MoveLayer(s, true);
                phaseBars.SetCaption += PhaseBars_SetCaption;
                phaseBars.Click += PhaseBars_Click;
                phaseBars.TextEditor += PhaseBars_TextEditor;
                pnlPhaseBars.Controls.Add(phaseBars);
            }
            // The bar count now equals the layer count, so this fills the bars without rebuilding
            // again.
            UpdatePhaseBars();
        }

        private void UpdatePhaseBars()
        {
            // On a count mismatch the bars are rebuilt, and the method returns because
            // CreatePhaseBars ends by calling it again.
            if (pnlPhaseBars.Controls.Count != Global.SignMessage.MessageLayers.Count)
            {
                CreatePhaseBars();
                return;
            }
            foreach (PhaseBars phaseBars in pnlPhaseBars.Controls)
            {
                GetLayer(phaseBars).UpdatePhaseBars(phaseBars);
            }
            // The frame bar keeps a maximum of at least 1, so a message with 0 frames still has a
            // range of 0 to 1.
            tkbFrame.Maximum = Math.Max(1, Global.SignMessage.MaxLayerFrames);
        }

        /// <summary>
        /// Draw the frame the frame bar shows: 0 is the design view, the others play the message.
        /// </summary>
        private void RedrawViewer()
        {
            signViewer.DrawSignMessage(tkbFrame.Value, true);
        }

        private void UpdateTitle()
        {
            Text = string.Format("{0} - {1}{2}", Common.ProgramName, m_MessageName ?? "New Message",
                Global.SignMessage.IsModified ? "*" : "");
        }

        #endregion Methods 

        #region Event Handlers

        private void MainForm_Load(object sender, EventArgs e)
        {
            Settings settings = Settings.Default;
            // A zero width or height means no size has been saved yet, so the designer's placement
            // is kept.
            if (settings.FormSize.Width > 0 && settings.FormSize.Height > 0)
            {
                StartPosition = FormStartPosition.Manual;
                Location = settings.FormLoc;
                Size = settings.FormSize;
            }
            // Maximizing comes after the normal bounds are restored, so un-maximizing returns to
            // them.
            if (settings.FormMax)
            {
                WindowState = FormWindowState.Maximized;
            }
            if (settings.FormSplit > 0)
            {
                splitMain.SplitterDistance = settings.FormSplit;
            }
            RedrawViewer();
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A refused discard cancels the close, and the window settings are not saved.
            if (!ConfirmDiscard())
            {
                e.Cancel = true;
                return;
            }
            Settings settings = Settings.Default;
            settings.FormMax = WindowState == FormWindowState.Maximized;
            // RestoreBounds gives the normal-state size and position while the window is maximized
            // or minimized, so the next start opens at normal size.
            Rectangle bounds = WindowState == FormWindowState.Normal ? Bounds : RestoreBounds;
            settings.FormLoc = bounds.Location;
            settings.FormSize = bounds.Size;
            settings.FormSplit = splitMain.SplitterDistance;
            settings.Save();
        }

        /// <summary>
        /// Keep each linked layer where the layer below it now puts it, from the bottom layer up.
        /// </summary>
        private void SignMessage_FramesChanged(object sender, EventArgs e)
        {
            // List order is bottom layer first, so each layer realigns after the layer it links
            // to.
            foreach (MessageLayer messageLayer in Global.SignMessage.MessageLayers)
            {
                messageLayer.LayerContent.ReAlign();
            }
            SignMessage_Changed(sender, e);
        }

        /// <summary>
        /// Handles layer selection, frame changes and image edits; all of them refresh bars, editor
        /// and viewer.
        /// </summary>
        private void SignMessage_Changed(object sender, EventArgs e)
        {
            UpdatePhaseBars();
            LoadTextEditor();
            RedrawViewer();
        }

        /// <summary>
        /// Show the selected text or time/temperature layer in the text editor.
        /// </summary>
        private void LoadTextEditor()
        {
            m_LoadingEditor = true;
            ContentDynamicText dynamicText = Global.LayerContent as ContentDynamicText;
            ContentText text = Global.LayerContent as ContentText;
            // Without a text layer the text group is disabled and emptied.
            grpText.Enabled = text != null;
            tbxText.Lines = text != null ? text.GetTextChars() : new string[0];
            if (text != null)
            {
                // FindStringExact returns -1 for a font not in the list, which leaves no font
                // selected.
                cboFont.SelectedIndex = cboFont.FindStringExact(text.IsSignFont ? text.SignFontName : text.FontFamily.Name);
                // The size is clamped to the control's range, because NumericUpDown.Value throws
                // for values outside it.
                nudFontSize.Value = Math.Max(nudFontSize.Minimum, Math.Min(nudFontSize.Maximum, (decimal)text.FontSize));
            }
            grpTimeTemp.Enabled = dynamicText != null;
            grpDraw.Enabled = Global.LayerContent is ContentDraw;
            if (dynamicText != null)
            {
                // The loop does not stop at a match, so when several items share the ItemType the
                // last one is selected.
                foreach (DynamicTextItem item in cboFormat.Items)
                {
                    if (item.ItemType == dynamicText.FormatCodes.ItemType)
                    {
                        cboFormat.SelectedItem = item;
                    }
                }
                cbxFlashColon.Checked = dynamicText.FlashColon;
                // The size list is rebuilt for each layer, since the available sizes depend on its
                // sign font.
                cboTimeTempSize.Items.Clear();
                foreach (float size in new DynamicTextFontSizeCollection(dynamicText.SignFontName))
                {
                    cboTimeTempSize.Items.Add(size);
                }
                cboTimeTempSize.SelectedItem = dynamicText.FontSize;
            }
            m_LoadingEditor = false;
        }

        /// <summary>
        /// Changes written straight into layer content go through here: the message is marked
        /// modified, bars are refreshed for any frame count change, and the viewer is redrawn.
        /// </summary>
        private void ContentChanged()
        {
            Global.SignMessage.IsModified = true;
            UpdatePhaseBars();
            RedrawViewer();
        }

        private void tbxText_TextChanged(object sender, EventArgs e)
        {
            ContentText text = Global.LayerContent as ContentText;
            if (!m_LoadingEditor && text != null)
            {
                text.SetTextChars(tbxText.Lines);
                ContentChanged();
            }
        }

        /// <summary>
        /// A sign font, or an installed font, drawn from its imported bitmaps where there are some for the size.
        /// </summary>
        private void cboFont_SelectedIndexChanged(object sender, EventArgs e)
        {
            ContentText text = Global.LayerContent as ContentText;
            if (m_LoadingEditor || text == null || cboFont.SelectedItem == null)
            {
                return;
            }
            FontGroup fontGroup = (FontGroup)cboFont.SelectedItem;
            float fontSize = 0;
            // Takes the last listed point size not above the current size box, or the first listed
            // size if none qualifies. With points 8, 12, 16 and a box value of 14 the result is
            // 12; with 6 it is 8. An empty list leaves 0.
            foreach (string point in fontGroup.FontPoints)
            {
                float size = float.Parse(point);
                if (fontSize == 0 || size <= (float)nudFontSize.Value)
                {
                    fontSize = size;
                }
            }
            text.IsSignFont = fontGroup.IsSignFont;
            if (fontGroup.IsSignFont)
            {
                text.SignFontName = fontGroup.SignFontName;
            }
            else
            {
                text.FontFamily = fontGroup.FontFamily;
            }
            text.FontSize = fontSize;
            // The size box shows the size actually chosen, clamped to its range.
            nudFontSize.Value = Math.Max(nudFontSize.Minimum, Math.Min(nudFontSize.Maximum, (decimal)fontSize));
            ContentChanged();
        }

        private void btnInsertCode_Click(object sender, EventArgs e)
        {
            using (InsertCode insertCode = new InsertCode())
            {
                if (insertCode.ShowDialog(this) == DialogResult.OK)
                {
                    // Replaces the selection or inserts at the caret. The resulting TextChanged
                    // writes the new text into the layer.
                    tbxText.SelectedText = insertCode.TextCode;
                }
            }
        }

        private void cboFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            ContentDynamicText dynamicText = Global.LayerContent as ContentDynamicText;
            if (!m_LoadingEditor && dynamicText != null)
            {
                dynamicText.FormatCodes = (DynamicTextItem)cboFormat.SelectedItem;
                ContentChanged();
            }
        }

        private void cbxFlashColon_CheckedChanged(object sender, EventArgs e)
        {
            ContentDynamicText dynamicText = Global.LayerContent as ContentDynamicText;
            if (!m_LoadingEditor && dynamicText != null)
            {
                dynamicText.FlashColon = cbxFlashColon.Checked;
                ContentChanged();
            }
        }

        /// <summary>
        /// A size of the time/temperature layer's sign font, which also sets its character spacing.
        /// </summary>
        private void cboTimeTempSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            ContentDynamicText dynamicText = Global.LayerContent as ContentDynamicText;
            if (!m_LoadingEditor && dynamicText != null && cboTimeTempSize.SelectedItem != null)
            {
                // The items are floats added by LoadTextEditor, so the cast holds.
                dynamicText.FontSize = (float)cboTimeTempSize.SelectedItem;
                ContentChanged();
            }
        }

        private void mnuLayerColorFill_Click(object sender, EventArgs e)
        {
            using (SelectColor selectColor = new SelectColor())
            {
                // The dialog starts on the layer's current colour only if the layer is already a
                // colour fill.
                ContentColor contentColor = Global.LayerContent as ContentColor;
                if (contentColor != null)
                {
                    selectColor.SelectedColor = contentColor.ColorValue.GetColor();
                }
                if (selectColor.ShowDialog(this) == DialogResult.OK)
                {
                    // The fill is built from the layer's current content and replaces it in the
                    // selected layer.
                    contentColor = new ContentColor(Global.LayerContent);
                    contentColor.ColorValue = new ColorValue(selectColor.SelectedColor);
                    Global.MessageLayer.LayerContent = contentColor;
                    ContentChanged();
                }
            }
        }

        private void mnuLayerGradientFill_Click(object sender, EventArgs e)
        {
            using (SetGradient setGradient = new SetGradient())
            {
                // The dialog redraws the viewer while it is open. Only OK marks the message
                // modified and refreshes the bars.
                setGradient.Redraw += signViewer_RedrawViewer;
                if (setGradient.ShowDialog(this) == DialogResult.OK)
                {
                    ContentChanged();
                }
            }
        }

        private void mnuLayerImageFill_Click(object sender, EventArgs e)
        {
            using (ImportImage importImage = new ImportImage())
            {
                // As with the gradient, the viewer redraws while the dialog is open, and only OK
                // counts as a change.
                importImage.Redraw += signViewer_RedrawViewer;
                if (importImage.ShowDialog(this) == DialogResult.OK)
                {
                    ContentChanged();
                }
            }
        }

        private void cboShape_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Sets the viewer's placing mode; signViewer_CreateShape resets the picker after each
            // shape is placed.
            signViewer.DrawingShape = (DrawingShapes)cboShape.SelectedItem;
        }

        /// <summary>
        /// Add a shape of the chosen kind, or a picture, at the mouse to the selected decoration layer.
        /// </summary>
        private void signViewer_CreateShape(object sender, MouseEventArgs e)
        {
            ContentDraw contentDraw = Global.LayerContent as ContentDraw;
            if (contentDraw == null)
            {
                return;
            }
            Rectangle drawWindow = contentDraw.DrawWindow;
            // The default shape is a square half the smaller side of the layer window, at least 1:
            // a 96×32 window gives 16.
            int side = Math.Max(1, Math.Min(drawWindow.Width, drawWindow.Height) / 2);
            // The mouse position is offset from the viewer's draw window and divided by the scale
            // factor to get sign pixels. At scale 4, with e.X at 130 and DrawWindow.X at 10, X
            // becomes 30.
            Rectangle frameRect = new Rectangle(
                Common.DivideRounded(e.X - signViewer.DrawWindow.X, signViewer.ScaleFactor),
                Common.DivideRounded(e.Y - signViewer.DrawWindow.Y, signViewer.ScaleFactor), side, side);
            DrawingFrame drawingFrame;
            if (signViewer.DrawingShape == DrawingShapes.Image)
            {
                using (OpenFileDialog dialog = new OpenFileDialog())
                {
                    dialog.Filter = "Image Files(*.BMP;*.JPG;*.GIF;*.PNG;*.JPEG)|*.BMP;*.JPG;*.GIF;*.PNG;*.JPEG|All files (*.*)|*.*";
                    if (dialog.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }
                    DrawingImage drawingImage = new DrawingImage();
                    // The picture is made a resource first. The frame then takes the picture's own
                    // pixel size in place of the default square.
                    drawingImage.MakeResource(dialog.FileName);
                    using (Image image = Image.FromFile(dialog.FileName))
                    {
                        frameRect.Size = image.Size;
                    }
                    drawingFrame = drawingImage;
                }
            }
            else
            {
                DrawingShape drawingShape = new DrawingShape();
                drawingShape.Shape = signViewer.DrawingShape;
                // New shapes start white.
                drawingShape.ColorValue = new ColorValue(0xFFFFFF);
                drawingFrame = drawingShape;
            }
            drawingFrame.FrameRect = frameRect;
            contentDraw.CreateFrame(drawingFrame, true);
            // Resetting the picker keeps the next click from placing another shape.
            cboShape.SelectedIndex = 0;
            ContentChanged();
        }

        /// <summary>
        /// The imported video fills the selected layer, whose show phase is set to the video's length.
        /// </summary>
        private void VideoEdit_VideoImported(VideoEdit sender, VideoEdit.VideoImportedEventArgs e)
        {
            Global.MessageLayer.LayerContent = e.videoLayer;
            // Only the bar showing the selected layer has its frames set to the video length.
            foreach (PhaseBars phaseBars in pnlPhaseBars.Controls)
            {
                if (GetLayer(phaseBars) == Global.MessageLayer)
                {
                    phaseBars.SetVideoFrames();
                }
            }
            ContentChanged();
        }

        private void PhaseBars_TextEditor(object sender, EventArgs e)
        {
            Global.SignMessage.SelectedLayer = GetLayer(sender);
            tabSide.SelectedTab = tabText;
            tbxText.Focus();
        }

        private void SignMessage_Modified(object sender, EventArgs e)
        {
            UpdateTitle();
        }

        private void signViewer_RedrawViewer(object sender, EventArgs e)
        {
            RedrawViewer();
        }

        private void PhaseBars_GetFrames(object sender, FrameCountEventArgs e)
        {
            MessageLayer messageLayer = GetLayer(sender);
            // Counts is filled in parallel with Phases, one count per phase, so it must be at
            // least as long.
            for (int i = 0; i < e.Phases.Length; i++)
            {
                e.Counts[i] = messageLayer.GetFrameCount(e.Phases[i]);
            }
        }

        private void PhaseBars_SetFrames(object sender, FrameCountEventArgs e)
        {
            GetLayer(sender).SetFrameCounts(e.Phases, e.Counts);
        }

        private void PhaseBars_GetAlign(object sender, StartAlignEventArgs e)
        {
            e.StartAlign = GetLayer(sender).GetStartAlign();
        }

        private void PhaseBars_SetAlign(object sender, StartAlignEventArgs e)
        {
            int index = ((PhaseBars)sender).LayerIndex;
            // The bottom layer has no layer below it, so it is linked to null.
            LayerContent linkTo = index > 0 ? ((MessageLayer)Global.SignMessage.MessageLayers[index - 1]).LayerContent : null;
            GetLayer(sender).SetStartAlign(linkTo, e.StartAlign);
            Global.SignMessage.IsModified = true;
            Global.SignMessage.FrameCountChanged();
        }

        private void PhaseBars_Delete(object sender, EventArgs e)
        {
            // The layer is deleted without asking for confirmation.
            Global.SignMessage.DeleteLayer(GetLayer(sender));
            RedrawViewer();
        }

        private void MoveLayer(object phaseBars, bool moveDown)
        {
            Global.SignMessage.MoveLayer(GetLayer(phaseBars), moveDown);
            // After the swap, layers are re-linked to their new lower neighbours and the bars are
            // rebuilt, since each bar is tied to a list index.
            LinkLayers();
            CreatePhaseBars();
            RedrawViewer();
        }

        private void PhaseBars_SetCaption(object sender, EventArgs e)
        {
            LayerContent layerContent = GetLayer(sender).LayerContent;
            using (InputPrompt prompt = new InputPrompt("Layer caption:", false))
            {
                prompt.Input = layerContent.Caption;
                if (prompt.ShowDialog(this) == DialogResult.OK)
                {
                    layerContent.Caption = prompt.Input;
                    // Only the bars are refreshed; the viewer is not redrawn for a caption change.
                    Global.SignMessage.IsModified = true;
                    UpdatePhaseBars();
                }
            }
        }

        private void PhaseBars_Click(object sender, EventArgs e)
        {
            Global.SignMessage.SelectedLayer = GetLayer(sender);
        }

        private void mnuFileNew_Click(object sender, EventArgs e)
        {
            if (ConfirmDiscard())
            {
                // NewMessage does not redraw the viewer, so the redraw follows it here.
                NewMessage();
                RedrawViewer();
            }
        }

        private void mnuFileOpen_Click(object sender, EventArgs e)
        {
            if (!ConfirmDiscard())
            {
                return;
            }
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.InitialDirectory = Common.DatabasePath("Messages", null);
                dialog.Filter = "Messages (*" + Common.ExtnSignMsg + ")|*" + Common.ExtnSignMsg;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    OpenMessage(dialog.FileName);
                    RedrawViewer();
                }
            }
        }

        private void mnuFileSave_Click(object sender, EventArgs e)
        {
            if (m_MessageName == null)
            {
                SaveMessageAs();
            }
            else
            {
                SaveMessage(m_MessageName);
            }
        }

        private void mnuFileSaveAs_Click(object sender, EventArgs e)
        {
            SaveMessageAs();
        }

        private void mnuFileExport_Click(object sender, EventArgs e)
        {
            // Export file names come from the message name, so an unnamed message must be named
            // first; cancelling Save As cancels the export. A named message is exported as it
            // stands in memory, without being saved.
            if (m_MessageName != null || SaveMessageAs())
            {
                ExportMessage();
            }
        }

        private void mnuFileImportZip_Click(object sender, EventArgs e)
        {
            if (!ConfirmDiscard())
            {
                return;
            }
            using (ImportZipFile importZipFile = new ImportZipFile())
            {
                // A null MessagePath after OK means the import produced no message to open, so the
                // current message stays.
                if (importZipFile.ShowDialog(this) == DialogResult.OK && importZipFile.MessagePath != null)
                {
                    OpenMessage(importZipFile.MessagePath);
                    RedrawViewer();
                }
            }
        }

        private void mnuToolsImportFont_Click(object sender, EventArgs e)
        {
            using (ImportFonts importFonts = new ImportFonts())
            {
                importFonts.ShowDialog(this);
            }
        }

        private void mnuFileExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void mnuLayerNew_Click(object sender, EventArgs e)
        {
            ShowCreateLayer();
        }

        private void mnuToolsSignProfiles_Click(object sender, EventArgs e)
        {
            using (SignProfiles signProfiles = new SignProfiles())
            {
                if (signProfiles.ShowDialog(this) == DialogResult.OK)
                {
                    // The chosen profile is applied to the open message, including its frame rate.
                    // The message is marked modified and the viewer, bars and frame range are
                    // rebuilt for the new sign.
                    Global.SignProfile = signProfiles.GetSignProfile();
                    Global.SignMessage.SignProfile = Global.SignProfile;
                    Global.SignMessage.FrameRate = Global.SignProfile.FrameRate;
                    Global.SignMessage.IsModified = true;
                    signViewer.Initialize();
                    UpdatePhaseBars();
                    RedrawViewer();
                }
            }
        }

        #endregion Event Handlers
    }
}
