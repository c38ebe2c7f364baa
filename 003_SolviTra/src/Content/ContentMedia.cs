/*
 * Base for image and video content: subclasses supply a Bitmap, and Draw copies its WindowRect
 * region, scaled, onto the whole layer bitmap. Fade and transparent effects are applied through
 * ImageAttributes, and the monochrome profile setting draws a grayscale copy. The static
 * ResourceList overloads load a saved XML file and collect every Resource attribute in it.
 * LockShape and WindowRect round-trip through XML, and a new resource resets WindowRect.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Xml;

namespace SolviTra
{
    public abstract class ContentMedia : LayerContent
    {
        bool m_LockShape;
        Rectangle m_WindowRect;

        public ContentMedia() : base() { }

        public ContentMedia(LayerContent layerContent) : base(layerContent) { }

        public ContentMedia(ContentMedia contentMedia) 
            : base(contentMedia)
        {
            this.LockShape = contentMedia.LockShape;
            WindowRect = contentMedia.WindowRect;
        }

        public ContentMedia(XmlElement xmlElement)
            : base(xmlElement)
        {
            LockShape = this.Attributes.GetValue("LockShape", false);
            WindowRect = this.Attributes.GetValue("WindowRect", Rectangle.Empty);
        }

        public abstract Bitmap Bitmap 
        {
            get;
        }

        public override Elements Element
        {
            get { return Elements.ContentMedia; }
        }
        public bool LockShape
        {
            get {
                return m_LockShape; 
            }
            set { m_LockShape = value; }
        }
        public Rectangle WindowRect
        {
            get { return m_WindowRect; }
            set { m_WindowRect = value; }
        }

        public override void Draw(Bitmap bitmap, Phases phase, int frame)
        {
            Rectangle rectangle = new Rectangle(Point.Empty, bitmap.Size);

            // Only fade and transparent effects build ImageAttributes; other effects draw the
            // bitmap unchanged.
            Effects effect = PhaseEffect(phase);
            ImageAttributes iattr = null;
            if (effect == Effects.Fade_In || effect == Effects.Fade_Out || effect == Effects.Transparent)
            {
                iattr = FadeAttributes(phase, frame);
            }

            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                // Cleared to transparent first, so pixels the image does not cover do not keep
                // earlier content.
                graphics.Clear(Color.Transparent);
                graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Low;
                Bitmap bitmapIm = Bitmap;

                // In monochrome mode a grayscale copy is drawn and then disposed; the bitmap
                // returned by the Bitmap property is not disposed here.
                if (Global.SignProfile.Monochrome)
                {
                    BitmapArray bitmapArray = new BitmapArray(Bitmap);
                    bitmapIm = bitmapArray.GrayScale();
                }

                if (iattr != null)
                {
                    // The WindowRect part of the source bitmap, in pixels, is scaled onto the
                    // whole target rectangle.
                    graphics.DrawImage(bitmapIm, rectangle,
                    m_WindowRect.X, m_WindowRect.Y, m_WindowRect.Width, m_WindowRect.Height, GraphicsUnit.Pixel, iattr);
                }
                else
                {
                    graphics.DrawImage(bitmapIm, rectangle,
                    m_WindowRect.X, m_WindowRect.Y, m_WindowRect.Width, m_WindowRect.Height, GraphicsUnit.Pixel);

                }
                if (Global.SignProfile.Monochrome)
                {
                    bitmapIm.Dispose();
                }
            }
            if (iattr != null)
            {
                iattr.Dispose();
            }

            // A full garbage collection is forced on frames 0, 500, 1000 and so on.
            if (frame % 500 == 0) { GC.Collect(); }
        }

        public override void MakeResource(string filePath)
        {
            base.MakeResource(filePath);
            // A new resource resets WindowRect to empty.
            WindowRect = Rectangle.Empty;
        }

        public override void MakeResource(Bitmap bitmap)
        {
            base.MakeResource(bitmap);
            WindowRect = Rectangle.Empty;
        }

        public static void ResourceList(ArrayList resourceList, string filePath)
        {
            ResourceList(resourceList, null, filePath);
        }

        public static void ResourceList(ArrayList resourceList, ArrayList fontFileList, string filePath)
        {
            string xml = Encryption.FileLoad(filePath, null);
            XmlDocument xmlDocument = new XmlDocument();
            // With no resolver set, the parser does not fetch external entities or DTDs referenced
            // by the file.
            xmlDocument.XmlResolver = null;
            xmlDocument.LoadXml(xml);
            XmlElement xmlElement = xmlDocument.DocumentElement;
            ResourceList(resourceList, fontFileList, xmlElement);
        }

        internal static void ResourceList(ArrayList resourceList, ArrayList fontFileList, XmlElement xmlElement)
        {
            // Depth-first walk: every element with a non-empty Resource attribute adds it, parents
            // before children, and duplicates are kept.
            string resource = xmlElement.GetAttribute("Resource");
            if (resource != "") { resourceList.Add(resource); }

            for (XmlNode xmlNode = xmlElement.FirstChild; xmlNode != null; xmlNode = xmlNode.NextSibling)
            {
                if (xmlNode is XmlElement) { ResourceList(resourceList, fontFileList, (XmlElement)xmlNode); }
            }
        }


        public override void WriteAttributes(XmlTextWriter writer)
        {
            base.WriteAttributes(writer);

            // LockShape is written only when true; WindowRect is always written.
            Attributes.SetValueIfTrue(writer, "LockShape", LockShape);
            Attributes.SetValue(writer, "WindowRect", WindowRect);
        }
    }
}
