/*
 * Shows a still image as layer content, decoding the bitmap lazily from the resource file and
 * caching it. ContentMedia does the drawing through the Bitmap property. Replacing the resource
 * through either MakeResource overload drops the cache, so the next access loads the new image.
 */
using System;
using System.Drawing;
using System.IO;
using System.Xml;

namespace SolviTra
{
    public class ContentImage : ContentMedia
    {
        Bitmap m_Bitmap;

        public ContentImage() : base() { }

        public ContentImage(LayerContent layerContent) : base(layerContent) { }

        public ContentImage(ContentImage contentImage) 
            : base(contentImage)
        {
            if (contentImage.Bitmap != null)
            {
                // new Bitmap(image) gives this instance its own pixel copy instead of sharing the
                // source's bitmap.
                m_Bitmap = new Bitmap(contentImage.Bitmap);
            }
        }

        public ContentImage(XmlElement xmlElement) : base(xmlElement) { }
 

        public override Bitmap Bitmap
        {
            get
            {
                // Decoded on first access from the resource file. A missing file or a failed
                // decode leaves the cache null, so the next access tries again.
                if (m_Bitmap == null && this.Resource != null)
                {
                    MemoryStream stream = ResourceStream;
                    if (stream != null)
                    {
                        try
                        {
                            m_Bitmap = new Bitmap(stream);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }

                return m_Bitmap;
            }
        }

        public override Elements Element
        {
            get { return Elements.ContentImage; }
        }

        public MemoryStream ResourceStream
        {
            get
            {
                if (File.Exists(ResourcePath))
                {
                    return Common.LoadMemoryStream(ResourcePath);
                }
                return null;
            }
        }

        public override void MakeResource(string filePath)
        {
            base.MakeResource(filePath);
            // Clearing the cache makes the next Bitmap access decode the new resource.
            m_Bitmap = null;
        }

        public override void MakeResource(Bitmap bitmap)
        {
            base.MakeResource(bitmap);
            m_Bitmap = null;
        }

        public override string ToString()
        {
            if (Caption != "") { return Caption; }
            
            string display = "Image Fill " + "\"" + Name + "\"";
            return display;
        }

        public override void WriteAttributes(XmlTextWriter writer)
        {
            base.WriteAttributes(writer);
        }
    }
}
