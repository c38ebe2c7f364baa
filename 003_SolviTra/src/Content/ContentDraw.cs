/*
 * Holds an ordered list of drawing frames, each an image or a shape, and draws them one after
 * another onto the layer bitmap. Frames enter through CreateFrame, which sets their Owner and can
 * select them. SelectFrame hit-tests a point against the frames, smallest area first, and sets
 * SelectedFrame. Copying rebuilds each frame by its element type, XML loading creates frames from
 * child elements by name, and WriteInnerXml writes each frame back as a child element.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Xml;

namespace SolviTra
{
    public class ContentDraw : LayerContent
    {
        ArrayList m_DrawingFrames;

        DrawingFrame m_SelectedFrame;

        public ContentDraw() 
            : base() { }

        public ContentDraw(ContentDraw fromContentDraw) 
            : base(fromContentDraw)
        {
            // Each source frame is rebuilt through its own copy constructor, chosen by element
            // type, and added without being selected.
            DrawingFrame drawingFrame = null;

            foreach (DrawingFrame fromFrame in fromContentDraw.DrawingFrames)
            {
                switch (fromFrame.Element)
                {
                    case Elements.DrawingImage:
                        drawingFrame = new DrawingImage((DrawingImage)fromFrame);
                        break;
                    case Elements.DrawingShape:
                        drawingFrame = new DrawingShape((DrawingShape)fromFrame);
                        break;
                }


                if (drawingFrame != null) { CreateFrame(drawingFrame, false); }
            }
        }

        public ContentDraw(XmlElement xmlElement)
            : base(xmlElement)
        {
            DrawingFrame drawingFrame = null;

            for (XmlElement itemElement = (XmlElement)xmlElement.FirstChild; itemElement != null; itemElement = (XmlElement)itemElement.NextSibling)
            {
                switch (itemElement.Name)
                {
                    case "DrawingImage":
                        drawingFrame = new DrawingImage(itemElement);
                        break;
                    case "DrawingShape":
                        drawingFrame = new DrawingShape(itemElement);
                        break;
                }

                if (drawingFrame != null) 
                {
                    CreateFrame(drawingFrame, false); 
                    // Reset so that a child with an unrecognised name is skipped instead of adding
                    // the previous frame a second time.
                    drawingFrame = null;
                }
            }
        }

        ArrayList DrawingFrames
        {
            get
            {
                // Created on first access, so the list is never null.
                if(m_DrawingFrames == null)
                {
                    m_DrawingFrames = new ArrayList();
                }

                return m_DrawingFrames;
            }
        }

        public override Elements Element
        {
            get { return Elements.ContentDraw; }
        }
        public DrawingFrame SelectedFrame
        {
            get { return m_SelectedFrame; }
            set { m_SelectedFrame = value; }
        }

        /// <summary>
        /// Appends the frame, makes this content its Owner, optionally selects it and marks the
        /// content modified; both constructors call it with select false.
        /// </summary>
        public void CreateFrame(DrawingFrame drawingFrame, bool select)
        {
            DrawingFrames.Add(drawingFrame);
            drawingFrame.Owner = this;

            if (select) { this.SelectedFrame = drawingFrame; }

            this.IsModified = true;
        }

        public void CreateImage()
        {
        }

        public void DeleteFrame(DrawingFrame drawingFrame)
        {
            DrawingFrames.Remove(drawingFrame);
            // Selection is cleared whichever frame was removed.
            this.SelectedFrame = null;
            this.IsModified = true;
        }

        public override void Draw(Bitmap bitmap, Phases phase, int frame)
        {
            // Frames are drawn on the same bitmap in list order, later frames after earlier ones.
            foreach (DrawingFrame drawingFrame in DrawingFrames)
            {
                drawingFrame.Draw(bitmap, phase, frame);
            }
        }

        public void SelectFrame(int x, int y)
        {
            DrawingFrame selectedFrame = null;

            // A sorted copy keeps the drawing order in DrawingFrames unchanged. Ascending area
            // means the smallest frame containing the point wins: a 20x20 frame inside a 200x200
            // one is picked when the point hits both. No hit selects null.
            ArrayList areaSortList = new ArrayList();
            areaSortList.AddRange(DrawingFrames);
            areaSortList.Sort(new SortByArea());

            foreach (DrawingFrame drawingFrame in areaSortList)
            {
                if (drawingFrame.FrameRect.Contains(x, y))
                {
                    selectedFrame = drawingFrame; 
                    break;
                }
            }

            SelectedFrame = selectedFrame;
        }

        public override string ToString()
        {
            if (Caption != "") { return Caption; }
            
            string display = "Decoration";
            return display;
        }

        public override void WriteAttributes(XmlTextWriter writer)
        {
            base.WriteAttributes(writer);
        }

        public override void WriteInnerXml(XmlTextWriter writer)
        {
            // Base inner XML is written first, then one element per frame, which the XML
            // constructor reads back by element name.
            base.WriteInnerXml(writer);
            foreach (DrawingFrame drawingFrame in DrawingFrames)
            {
                drawingFrame.WriteXmlFile(writer);
            }
        }

        private class SortByArea : IComparer
        {
            int IComparer.Compare(Object object1, Object object2)
            {
                DrawingFrame drawing1 = (DrawingFrame)object1;
                DrawingFrame drawing2 = (DrawingFrame)object2;
                // Negative when the first frame is smaller: areas 100 and 400 give -300, so the
                // 100 frame sorts first.
                return drawing1.FrameArea - drawing2.FrameArea;
            }
        }
    }

}
