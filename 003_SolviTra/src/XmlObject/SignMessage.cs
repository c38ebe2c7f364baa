/*
 * Holds a sign message as an ordered list of MessageLayer objects plus the SignProfile that gives
 * the sign's pixel size, frame rate and color mode, and reads and writes the message as XML
 * through the XmlObject overrides. Layers come from XML children or are created by content type,
 * and all enter through InsertLayer, which sets each layer's Owner so the layer can report edits
 * back. Inserting and deleting layers raise FramesChanged. Inserts, deletes and moves set
 * IsModified, which raises Modified, and selection changes raise LayerSelected. Draw composites
 * the layers in list order with the earliest underneath, and WritePngFile uses it to save a
 * preview image of PreviewFrame.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Xml;
using System;
using System.Collections;
namespace SolviTra
{
    public class SignMessage : XmlObject
    {
        private EventHandler FramesChanged_Event;

        private EventHandler LayerSelected_Event;

        private EventHandler Modified_Event;

        /// <summary>
        /// 0 means unset; the FrameRate getter then falls back to the profile's rate.
        /// </summary>
        private int m_FrameRate;

        private bool m_IsModified;

        private ArrayList m_MessageLayers;

        private int m_PreviewFrame;

        private MessageLayer m_SelectedLayer;

        private SignProfile m_SignProfile;

        /// <summary>
        /// Guard that keeps a FramesChanged handler from raising the event again while it is still
        /// running.
        /// </summary>
        private bool FrameCountChanged_Busy;

        public SignMessage()
        {
        }

        public SignMessage(XmlElement xmlElement)
            : base(xmlElement)
        {
            // This setter sets IsModified, and each layer added below does too, so a freshly
            // loaded message reports IsModified true until the caller clears it.
            this.PreviewFrame = base.Attributes.GetValue("PreviewFrame", 0);
            string profile = base.Attributes.GetValue("Profile");
            // The compact profile string is parsed first, and a SignProfile child element read in
            // the loop replaces it. Either form is also published as Global.SignProfile.
            if (profile != "")
            {
                Global.SignProfile = (this.m_SignProfile = new SignProfile(profile));
            }
            // Children are handled in document order, so the layers keep their saved stacking
            // order; element names not listed below are skipped.
            for (XmlElement firstChild = (XmlElement)xmlElement.FirstChild; firstChild != null; firstChild = (XmlElement)firstChild.NextSibling)
            {
                LayerContent layerContent = null;
                string name = firstChild.Name;
                switch (name)
                {
                    case "SignProfile":
                        Global.SignProfile = (this.m_SignProfile = new SignProfile(firstChild));
                        break;
                    case "ContentColor":
                        layerContent = new ContentColor(firstChild);
                        break;
                    case "ContentDraw":
                        layerContent = new ContentDraw(firstChild);
                        break;
                    case "ContentGrad":
                        layerContent = new ContentGrad(firstChild);
                        break;
                    case "ContentImage":
                        layerContent = new ContentImage(firstChild);
                        break;
                    case "ContentText":
                        layerContent = new ContentText(firstChild);
                        break;
                    case "ContentVideo":
                        layerContent = new ContentVideo(firstChild);
                        break;
                    case "ContentDynamicText":
                        layerContent = new ContentDynamicText(firstChild);
                        break;
                }
                if (layerContent != null)
                {
                    // A null 'before' appends the layer at the end of the list.
                    this.CreateLayer(null, layerContent);
                }
            }
            // The XML must have supplied a profile, through the attribute or the child element,
            // since SignProfile is read here.
            this.FrameRate = this.SignProfile.FrameRate;
            // An out-of-range SelLayer, including the -1 written for no selection, is ignored and
            // leaves no layer selected.
            this.SelectedIndex = base.Attributes.GetValue("SelLayer", 0);
        }

        /// <summary>
        /// Loads from the element that XmlObject.DocElement returns for the given text.
        /// </summary>
        public SignMessage(string xmlText)
            : this(XmlObject.DocElement(xmlText))
        {
        }

        /// <summary>
        /// Handlers are added and removed with a compare-exchange retry loop, so concurrent
        /// subscriptions don't overwrite each other; LayerSelected and Modified follow the same
        /// pattern.
        /// </summary>
        public event EventHandler FramesChanged
        {
            add
            {
                EventHandler eventHandler = this.FramesChanged_Event;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler value2 = (EventHandler)System.Delegate.Combine(eventHandler2, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.FramesChanged_Event, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            remove
            {
                EventHandler eventHandler = this.FramesChanged_Event;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler value2 = (EventHandler)System.Delegate.Remove(eventHandler2, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.FramesChanged_Event, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }
        public event EventHandler LayerSelected
        {
            add
            {
                EventHandler eventHandler = this.LayerSelected_Event;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler value2 = (EventHandler)System.Delegate.Combine(eventHandler2, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.LayerSelected_Event, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            remove
            {
                EventHandler eventHandler = this.LayerSelected_Event;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler value2 = (EventHandler)System.Delegate.Remove(eventHandler2, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.LayerSelected_Event, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }
        public event EventHandler Modified
        {
            add
            {
                EventHandler eventHandler = this.Modified_Event;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler value2 = (EventHandler)System.Delegate.Combine(eventHandler2, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.Modified_Event, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            remove
            {
                EventHandler eventHandler = this.Modified_Event;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler value2 = (EventHandler)System.Delegate.Remove(eventHandler2, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.Modified_Event, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }

        public override Elements Element
        {
            get
            {
                return Elements.SignMessage;
            }
        }

        /// <summary>
        /// A stored rate of 0 means unset, so the getter copies the profile's rate and keeps it;
        /// assigning 0 makes the next read fall back again.
        /// </summary>
        public int FrameRate
        {
            get
            {
                if (this.m_FrameRate == 0)
                {
                    this.m_FrameRate = this.SignProfile.FrameRate;
                }
                return this.m_FrameRate;
            }
            set
            {
                this.m_FrameRate = value;
            }
        }

        /// <summary>
        /// The setter raises Modified on every assignment, even when the value is unchanged or
        /// false.
        /// </summary>
        public bool IsModified
        {
            get
            {
                return this.m_IsModified;
            }
            set
            {
                this.m_IsModified = value;
                if (this.Modified_Event != null)
                {
                    this.Modified_Event(this, System.EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Content of the selected layer, or null when no layer is selected.
        /// </summary>
        public LayerContent LayerContent
        {
            get
            {
                LayerContent result;
                if (this.SelectedLayer != null)
                {
                    result = this.SelectedLayer.LayerContent;
                }
                else
                {
                    result = null;
                }
                return result;
            }
        }

        /// <summary>
        /// Largest FrameCount over all layers, or 0 when there are none.
        /// </summary>
        public int MaxLayerFrames
        {
            get
            {
                int maxFrames = 0;
                foreach (MessageLayer messageLayer in this.MessageLayers)
                {
                    if (maxFrames < messageLayer.FrameCount)
                    {
                        maxFrames = messageLayer.FrameCount;
                    }
                }
                return maxFrames;
            }
        }

        /// <summary>
        /// Like MaxLayerFrames but skips the layer at index 0, which Draw paints first. Example:
        /// counts 100, 60 and 80 give 80 here and 100 for MaxLayerFrames.
        /// </summary>
        public int MaxUpperFrames
        {
            get
            {
                int maxFrames = 0;
                foreach (MessageLayer messageLayer in this.MessageLayers)
                {
                    if (this.MessageLayers.IndexOf(messageLayer) > 0 && maxFrames < messageLayer.FrameCount)
                    {
                        maxFrames = messageLayer.FrameCount;
                    }
                }
                return maxFrames;
            }
        }

        /// <summary>
        /// Created on first access, so it is never null; it holds MessageLayer objects in drawing
        /// order.
        /// </summary>
        public ArrayList MessageLayers
        {
            get
            {
                if (this.m_MessageLayers == null)
                {
                    this.m_MessageLayers = new ArrayList();
                }
                return this.m_MessageLayers;
            }
        }

        public int PreviewFrame
        {
            get
            {
                return this.m_PreviewFrame;
            }
            set
            {
                this.m_PreviewFrame = value;
                this.IsModified = true;
            }
        }

        /// <summary>
        /// The getter returns -1 when nothing is selected. The setter ignores indexes outside the
        /// list and leaves the selection as it was.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return this.MessageLayers.IndexOf(this.SelectedLayer);
            }
            set
            {
                if (value >= 0 && value < this.MessageLayers.Count)
                {
                    this.SelectedLayer = (MessageLayer)this.MessageLayers[value];
                }
            }
        }

        /// <summary>
        /// LayerSelected fires only when a different layer, or null, is assigned.
        /// </summary>
        public MessageLayer SelectedLayer
        {
            get
            {
                return this.m_SelectedLayer;
            }
            set
            {
                if (this.m_SelectedLayer != value)
                {
                    this.m_SelectedLayer = value;
                    if (this.LayerSelected_Event != null)
                    {
                        this.LayerSelected_Event(this, System.EventArgs.Empty);
                    }
                }
            }
        }

        public SignProfile SignProfile
        {
            get
            {
                return this.m_SignProfile;
            }
            set
            {
                this.m_SignProfile = value;
            }
        }

        /// <summary>
        /// Only color, draw, text and dynamic-text layers can be created empty; any other element
        /// type returns null and inserts nothing.
        /// </summary>
        public MessageLayer CreateLayer(MessageLayer before, Elements contentType)
        {
            LayerContent layerContent = null;
            switch (contentType)
            {
                case Elements.ContentColor:
                    layerContent = new ContentColor();
                    break;
                case Elements.ContentDraw:
                    layerContent = new ContentDraw();
                    break;
                case Elements.ContentText:
                    layerContent = new ContentText();
                    break;
                case Elements.ContentDynamicText:
                    layerContent = new ContentDynamicText();
                    break;
            }
            MessageLayer result;
            if (layerContent != null)
            {
                result = this.CreateLayer(before, layerContent);
            }
            else
            {
                result = null;
            }
            return result;
        }

        public MessageLayer CreateLayer(MessageLayer before, LayerContent layerContent)
        {
            MessageLayer messageLayer = new MessageLayer(layerContent);
            return this.InsertLayer(before, messageLayer);
        }

        /// <summary>
        /// Won't remove the last remaining layer. The selection stays at the same index, clamped to
        /// the new last layer: with three layers and index 2 selected, deleting any layer selects
        /// index 1. A layer not in the list leaves the list unchanged, but the notifications are
        /// still raised.
        /// </summary>
        public void DeleteLayer(MessageLayer messageLayer)
        {
            if (this.MessageLayers.Count > 1)
            {
                int selectedIndex = this.SelectedIndex;
                this.MessageLayers.Remove(messageLayer);
                if (selectedIndex < this.MessageLayers.Count)
                {
                    this.SelectedIndex = selectedIndex;
                }
                else
                {
                    this.SelectedIndex = this.MessageLayers.Count - 1;
                }
                this.FrameCountChanged();
                this.IsModified = true;
            }
        }

        /// <summary>
        /// Each layer is rendered into a scratch bitmap the size of its DrawWindow and then copied
        /// onto that rectangle of g. Layers later in the list cover earlier ones.
        /// </summary>
        public void Draw(System.Drawing.Graphics g, int frame, bool hidden, bool export)
        {
            foreach (MessageLayer messageLayer in this.MessageLayers)
            {
                // Visibility filters only frame 0; at later frames, or when hidden is set, every
                // layer is drawn.
                if (messageLayer.IsVisible || hidden || frame > 0)
                {
                    // Exports leave out dynamic-text layers.
                    if (!export || !(messageLayer.LayerContent is ContentDynamicText))
                    {
                        Rectangle drawWindow = messageLayer.LayerContent.DrawWindow;
                        System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(drawWindow.Width, drawWindow.Height);
                        try
                        {
                            messageLayer.Draw(bitmap, frame);
                            g.DrawImage(bitmap, drawWindow);
                        }
                        finally
                        {
                            if (bitmap != null)
                            {
                                bitmap.Dispose();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A call made from inside a FramesChanged handler returns at once, so a handler that
        /// changes frame counts doesn't recurse.
        /// </summary>
        public void FrameCountChanged()
        {
            if (this.FrameCountChanged_Busy)
            {
                return;
            }
            this.FrameCountChanged_Busy = true;
            if (this.FramesChanged_Event != null)
            {
                this.FramesChanged_Event(this, System.EventArgs.Empty);
            }
            this.FrameCountChanged_Busy = false;
        }

        /// <summary>
        /// Gathers every layer's phase marks into one list with duplicates removed, in the order
        /// they are first met rather than sorted.
        /// </summary>
        public int[] GetPhaseOffsets()
        {
            ArrayList arrayList = new ArrayList();
            foreach (MessageLayer messageLayer in this.MessageLayers)
            {
                messageLayer.GetPhaseOffsets(arrayList);
            }
            return (int[])arrayList.ToArray(typeof(int));
        }

        /// <summary>
        /// Returns the selected layer's content only when it is of the requested element type;
        /// otherwise it returns null.
        /// </summary>
        public LayerContent GetLayerContent(Elements element)
        {
            LayerContent result;
            if (this.LayerContent != null && this.LayerContent.Element == element)
            {
                result = this.LayerContent;
            }
            else
            {
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Owner is set first so the layer can reach this message. The layer takes the position of
        /// 'before', which moves one place later; if 'before' is null or not in the list, the layer
        /// is appended.
        /// </summary>
        public MessageLayer InsertLayer(MessageLayer before, MessageLayer messageLayer)
        {
            messageLayer.Owner = this;
            int index = this.MessageLayers.IndexOf(before);
            if (index < 0)
            {
                this.MessageLayers.Add(messageLayer);
            }
            else
            {
                this.MessageLayers.Insert(index, messageLayer);
            }
            this.FrameCountChanged();
            this.IsModified = true;
            return messageLayer;
        }

        /// <summary>
        /// moveDown lowers the index, which puts the layer further underneath in Draw's order. The
        /// layer must be in the list, the first layer can't move down and the last can't move up,
        /// because Insert would otherwise get an index outside the list. FramesChanged is not
        /// raised.
        /// </summary>
        public void MoveLayer(MessageLayer messageLayer, bool moveDown)
        {
            int index = this.MessageLayers.IndexOf(messageLayer);
            this.MessageLayers.Remove(messageLayer);
            if (moveDown)
            {
                index--;
            }
            else
            {
                index++;
            }
            this.MessageLayers.Insert(index, messageLayer);
            this.IsModified = true;
        }

        public void Validate()
        {
            foreach (MessageLayer messageLayer in this.MessageLayers)
            {
                messageLayer.LayerContent.Validate();
            }
        }

        /// <summary>
        /// The profile is saved in its compact string form here and again as the SignProfile child
        /// written by WriteInnerXml; on load the child, which is read later, replaces the string
        /// form.
        /// </summary>
        public override void WriteAttributes(XmlTextWriter writer)
        {
            base.WriteAttributes(writer);
            SolviTra.Attributes.SetValue(writer, "PreviewFrame", this.PreviewFrame);
            SolviTra.Attributes.SetValue(writer, "Profile", this.SignProfile.Profile);
            SolviTra.Attributes.SetValue(writer, "SelLayer", this.SelectedIndex);
        }

        /// <summary>
        /// The profile is written before the layers, and the layers in list order, which the
        /// loading constructor reads back in the same order.
        /// </summary>
        public override void WriteInnerXml(XmlTextWriter writer)
        {
            base.WriteInnerXml(writer);
            this.SignProfile.WriteXmlFile(writer);
            foreach (MessageLayer messageLayer in this.MessageLayers)
            {
                LayerContent layerContent = messageLayer.LayerContent;
                layerContent.WriteXmlFile(writer);
            }
        }

        /// <summary>
        /// Saves under filePath with its extension changed to Common.ExtnPreview. A failed save is
        /// retried after a 100 ms pause, and the 11th failure is rethrown. Afterwards any .bmp file
        /// with the same base name is deleted, ignoring errors.
        /// </summary>
        private void WriteBitmapToPNG(System.Drawing.Bitmap bitmap, string filePath)
        {
            string path = System.IO.Path.ChangeExtension(filePath, Common.ExtnPreview);
            bool saved = false;
            int attempts = 0;
            while (!saved)
            {
                try
                {
                    bitmap.Save(path, ImageFormat.Png);
                    saved = true;
                }
                catch (System.Exception)
                {
                    System.Threading.Thread.Sleep(100);
                    attempts++;
                    if (attempts > 10)
                    {
                        throw;
                    }
                }
            }
            path = System.IO.Path.ChangeExtension(filePath, ".bmp");
            try
            {
                if (System.IO.File.Exists(path))
                {
                    System.IO.File.Delete(path);
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Renders one image at the sign's full pixel size on a black background, including hidden
        /// and dynamic-text layers. A PreviewFrame beyond the longest layer falls back to frame 0,
        /// the design view. Signs that are not RGB are converted to monochrome before saving.
        /// </summary>
        public void WritePngFile(string filePath)
        {
            using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(this.SignProfile.PixelWidth, this.SignProfile.PixelHeight))
            {
                using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
                {
                    int frame = this.PreviewFrame;
                    if (frame > this.MaxLayerFrames)
                    {
                        frame = 0;
                    }
                    graphics.Clear(System.Drawing.Color.Black);
                    this.Draw(graphics, frame, true, false);
                    if (this.SignProfile.SignColor != SignColors.RGB)
                    {
                        BitmapArray bitmapArray = new BitmapArray(bitmap);
                        using (System.Drawing.Bitmap monoBitmap = bitmapArray.Monochrome(this.SignProfile.SignColor))
                        {
                            this.WriteBitmapToPNG(monoBitmap, filePath);
                        }
                    }
                    else
                    {
                        this.WriteBitmapToPNG(bitmap, filePath);
                    }
                }
            }
        }
    }
}
