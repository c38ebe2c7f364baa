/*
 * Fills a layer with a linear gradient built from an ordered list of colours, rotated by Rotate
 * degrees and tiled Repeat times across the bitmap. Draw takes the colours with the current fade
 * alpha from GetColorArray and builds a LinearGradientBrush from the first and last. With more
 * than two colours it adds an evenly spaced ColorBlend from GetColorBlend. Colours are stored as
 * ColorValue child elements, while Rotate and Repeat are attributes.
 */
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;

namespace SolviTra
{
    public class ContentGrad : LayerContent
    {
        public ContentGrad() 
            : base() { }
        public ContentGrad(LayerContent layerContent) 
            : base(layerContent) { }

        public ContentGrad(ContentGrad contentGrad) : base(contentGrad)
        {
            this.Repeat = contentGrad.Repeat;
            this.Rotate = contentGrad.Rotate;

            // The list is new, but its entries are the source's ColorValue objects themselves.
            foreach (ColorValue cv in contentGrad.ColorValues)
            {
                ColorValues.Add(cv);
            }
        }

        public ContentGrad(XmlElement xmlElement)
            : base(xmlElement)
        {
            Repeat = this.Attributes.GetValue("Repeat", 1f);
            Rotate = this.Attributes.GetValue("Rotate", 0f);
            // Only child elements named ColorValue are read, in document order, which sets the
            // gradient's colour order.
            for (XmlElement colorElement = (XmlElement)xmlElement.FirstChild; colorElement != null; colorElement = (XmlElement)colorElement.NextSibling)
            {
                if (colorElement.Name == "ColorValue") 
                {
                    ColorValue color = new ColorValue(colorElement);
                    ColorValues.Add(color);
                }
            }
        }

        ArrayList m_ColorValues;

         float m_Repeat;
         float m_Rotate;

        public ArrayList ColorValues
        {
            get
            {
                if (m_ColorValues == null)
                {
                    m_ColorValues = new ArrayList();
                }

                return m_ColorValues;
            }
        }

        public override Elements Element
        {
            get { return Elements.ContentGrad; }
        }

        public float Repeat { 
            get 
            {
                // A stored 0, whether left by the parameterless constructor or set explicitly, is
                // read as 1 and kept.
                if(m_Repeat == 0f){m_Repeat = 1f;}

                return m_Repeat; 
            }
            set { m_Repeat = value; }
        }

        public float Rotate
        {
            // Reduced modulo 360 with the sign kept: 450 gives 90, and -30 stays -30.
            get { return m_Rotate % 360; }
            set { m_Rotate = value; }
        }

        public override void Draw(Bitmap bitmap, Phases phase, int frame)
        {
            Rectangle rectangle = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            RectangleF gradientRect = rectangle;
            // The brush rectangle is one repeat long, and TileFlipXY mirrors it across the rest:
            // an 800x600 bitmap with Repeat 2 gives a 400x300 tile drawn twice in each direction,
            // alternately flipped.
            gradientRect.Width /= Repeat;
            gradientRect.Height /= Repeat;
            int alpha = EffectFadeAlpha(phase, frame);
            Color[] colorArray = GetColorArray(alpha);
            LinearGradientBrush brush = new LinearGradientBrush(gradientRect, colorArray[0], colorArray[colorArray.Length - 1], Rotate);

            // The brush constructor takes only the two end colours; with three or more colours the
            // full blend replaces them.
            if (colorArray.Length > 2)
            {
                brush.InterpolationColors = GetColorBlend(colorArray);
            }
            brush.WrapMode = WrapMode.TileFlipXY;

            Graphics graphics = Graphics.FromImage(bitmap);
            graphics.FillRectangle(brush, rectangle);
            graphics.Dispose();
            brush.Dispose();
        }

        private Color[] GetColorArray(int alpha)
        {
            Color[] colors;
            int c = ColorValues.Count;
            // Fewer than three stored colours always give a two-colour array, defaulting to white
            // at the start and black at the end, both with the fade alpha. A single colour
            // therefore runs from that colour to black.
            if (c < 3)
            {
                colors = new Color[2];
                colors[1] = c < 2 ? Color.FromArgb(alpha, Color.Black) : ((ColorValue)ColorValues[1]).GetColor(alpha);
                colors[0] = c < 1 ? Color.FromArgb(alpha, Color.White) : ((ColorValue)ColorValues[0]).GetColor(alpha);
            }
            else
            {
                colors = new Color[c];
                for (int i = 0; i < c; i++)
                {
                    ColorValue cv = (ColorValue)ColorValues[i];
                    colors[i] = cv.GetColor(alpha);
                }
            }

            return colors;
        }

        private ColorBlend GetColorBlend(Color[] colorArray)
        {
            int count = colorArray.Length;
            float[] positions = new float[count];
            // Positions are spread evenly from 0 to 1, so three colours give 0, 0.5 and 1. Draw
            // calls this only with more than two colours, so lastIndex is never zero.
            float lastIndex = (float)count - 1;
            for (int i = 0; i < count; i++)
            {
                positions[i] = i / lastIndex;
            }
            ColorBlend colorBlend = new ColorBlend(count);
            colorBlend.Colors = colorArray;
            colorBlend.Positions = positions;
            return colorBlend;
        }

        public override string ToString()
        {
            if (Caption != "") { return Caption; }
            string display = "Gradient Fill";
            return display;
        }

        public override void WriteAttributes(XmlTextWriter writer)
        {
            base.WriteAttributes(writer);
            Attributes.SetValue(writer,"Rotate", Rotate);
            Attributes.SetValue(writer,"Repeat", Repeat);
        }

        public override void WriteInnerXml(XmlTextWriter writer)
        {
            foreach (ColorValue colorValue in ColorValues)
            {
                colorValue.WriteXmlFile(writer);
            }
        }

    }
	
}
