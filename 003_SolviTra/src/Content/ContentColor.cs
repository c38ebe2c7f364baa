/*
 * Paints a layer with one solid colour, either filling the whole bitmap or, during the Show phase
 * with a mask effect, revealing the colour as a pie that sweeps around the centre. The fade alpha
 * from the base class is applied to the colour before drawing. ColorMask and MaskEffect mark the
 * content modified when they change, and XML round-trips through the XmlElement constructor and
 * WriteAttributes.
 */
using System;
using System.Xml;
using System.Drawing;

namespace SolviTra
{
    public class ContentColor : LayerContent
    {
        public ContentColor() 
            : base() { }

        public ContentColor(LayerContent layerContent)
            : base(layerContent) { }

        /// <summary>
        /// Builds a new ColorValue from the source's value so the copy does not share the source's
        /// ColorValue object.
        /// </summary>
        public ContentColor(ContentColor contentColor) 
            : base(contentColor)
        {
            this.ColorValue = new ColorValue(contentColor.ColorValue.Value);
            this.ColorMask = contentColor.ColorMask;
            this.MaskEffect = contentColor.MaskEffect;
        }

        public ContentColor(XmlElement xmlElement)
            : base(xmlElement)
        {
            string color = this.Attributes.GetValue("Color");
            this.ColorValue = new ColorValue(color);
            // SweepCircle and None are the defaults passed here, matching what WriteAttributes
            // leaves out when MaskEffect is None.
            ColorMask = (ColorMasks)this.Attributes.GetValue("ColorMask", ColorMasks.SweepCircle);
            MaskEffect = (MaskEffect)this.Attributes.GetValue("MaskEffect", MaskEffect.None);
        }

        ColorMasks m_ColorMask;
        ColorValue m_ColorValue;
        MaskEffect m_MaskEffect;

        public ColorMasks ColorMask
        {
            get { return m_ColorMask; }
            set
            {
                if (m_ColorMask != value)
                {
                    m_ColorMask = value;
                    IsModified = true;
                }
            }
        }

        public ColorValue ColorValue
        {
            get
            {
                // Creates ColorValue(0) on first access, so callers never get null, even from the
                // parameterless constructor.
                if (m_ColorValue == null) { m_ColorValue = new ColorValue(0); }

                return m_ColorValue;
            }
            set
            {
                m_ColorValue = value;
            }
        }



        public MaskEffect MaskEffect
        {
            get { return m_MaskEffect; }
            set
            {
                if (m_MaskEffect != value)
                {
                    m_MaskEffect = value;
                    IsModified = true;
                }
            }
        }

        public override Elements Element
        {
            get { return Elements.ContentColor; }
        }

        public override void Draw(Bitmap bitmap, Phases phase, int frame)
        {
            int alpha = EffectFadeAlpha(phase, frame);
            Color color = this.ColorValue.GetColor(alpha);

            Graphics graphics = Graphics.FromImage(bitmap);

            // Only the Show phase with a mask effect draws the pie; any other phase with a mask
            // effect leaves the bitmap untouched, and with no mask effect the whole bitmap is
            // cleared to the faded colour.
            if (phase == Phases.Show && MaskEffect != MaskEffect.None)
            {
                switch (ColorMask)
                {
                    case ColorMasks.SweepCircle:
                        DrawSweep(graphics, bitmap.Size, color, frame);
                        break;
                }
            }
            else if (this.MaskEffect == MaskEffect.None)
            {
                graphics.Clear(color);
            }

            graphics.Dispose();
        }

        void DrawSweep(Graphics g, Size size, Color color, int frame)
        {
            int width = size.Width;
            int height = size.Height;
            double a = width;
            double b = height;
            // circumscribed circle paradoxically, because rotated corner shows fugetive image
            double c = Math.Sqrt(a * a + b * b);
            // Radius is half the diagonal, so the pie covers every corner: 640 by 480 gives a
            // diagonal of 800, r = 400, and the rectangle (-80, -160, 800, 800), centred on the
            // bitmap.
            int r = (int)Math.Ceiling(c / 2);
            int sweep = PhaseValue(Phases.Show, frame, 360);
            // Start angle -90 is the top. With MaskEffect Show a sweep of 90 becomes -270, filling
            // counterclockwise the three quarters that a clockwise 90 would leave empty.
            if (this.MaskEffect == MaskEffect.Show) { sweep -= 360; }
            Rectangle rectangle = new Rectangle(width / 2 - r, height / 2 - r, r * 2, r * 2);
            SolidBrush brush = new SolidBrush(color);
            g.FillPie(brush, rectangle, -90, sweep);
            brush.Dispose();
        }

        public override string ToString()
        {
            if (Caption != "") { return Caption; }
            
            string colorName= SelectColor.GetColorName(this.ColorValue.Value);
            string display = "Color Fill " + "\"" + colorName + "\"";
            return display;
        }

        public override void WriteAttributes(XmlTextWriter writer)
        {
            base.WriteAttributes(writer);
            Attributes.SetValue(writer,"Color", this.ColorValue.ToString());
            // ColorMask and MaskEffect are written only when a mask effect is set; the XML
            // constructor restores their defaults when they are absent.
            if (this.MaskEffect != MaskEffect.None)
            {
                Attributes.SetValue(writer,"ColorMask", ColorMask.ToString());
                Attributes.SetValue(writer,"MaskEffect", this.MaskEffect.ToString());
            }
        }
    }
}
