/*
 * Holds one sign color as a packed integer plus a separate alpha byte, shaped by the global sign
 * profile. For an RGB sign the value keeps 24 bits of red, green and blue; for any other sign
 * color it keeps only an 8-bit gray level. The mask is applied whenever Value is assigned, so
 * every constructor that sets Value goes through it. ToString and WriteAttributes write the hex
 * form that the XmlElement constructor reads back, and ToRGBA32 and GetColor turn the stored value
 * into device or drawing colors.
 */
using System;
using System.Drawing;
using System.Xml;

namespace SolviTra
{
    public class ColorValue : XmlObject
    {
        public byte Alpha;
        /// <summary>
        /// Always holds an already masked value, because only the Value setter writes it.
        /// </summary>
        private int m_Value;

        public ColorValue() 
        {
            this.Alpha = 0xff;
        }

        public ColorValue(ColorValue colorValue) : base(colorValue)
        {
            Value = colorValue.Value;
            this.Alpha = colorValue.Alpha;
        }

        public ColorValue(XmlElement xmlElement) : base(xmlElement)
        {
            string valueString = Attributes.GetValue("Value", "000000");
            string alphaString = Attributes.GetValue("Alpha", "FF");

            // Hex text that cannot be parsed falls back to opaque alpha and black. For example, an
            // Alpha of "8G" gives 0xFF.
            Alpha = (byte)GetHexValue(alphaString, 0xff);
            Value = GetHexValue(valueString, 0);
        }

        public ColorValue(Color color)
        {
            Value = color.ToArgb();
            Alpha = color.A;
        }

        public ColorValue(int value) 
        {
            Value = value;
            Alpha = 0xff;
        }

        public ColorValue(string value)
        {
            Value = GetHexValue(value);
            Alpha = 0xff;
        }

        public override Elements Element
        {
            get { return Elements.ColorValue; }
        }

        
        private SignColors SignColor
        {
            get { return Global.SignProfile.SignColor; }
        }

        public int Value
        {
            get { return m_Value; }

            // The mask uses the profile in force at assignment time, so changing the profile later
            // does not re-mask stored values. Example: 0xFF123456 becomes 0x123456 on an RGB sign
            // and 0x56 otherwise.
            set
            {
                if (SignColor == SignColors.RGB)
                {
                    m_Value = (value & 0xffffff);
                }
                else
                {
                    m_Value = (value & 0xff);
                }
            }
        }

        /// <summary>
        /// Places the color in the high bits and alpha in the low byte. RGB 0x123456 with alpha
        /// 0xFF gives 0x123456FF, and gray 0x80 gives 0x800000FF.
        /// </summary>
        public UInt32 ToRGBA32()
        {
            UInt32 rgb32 = (UInt32)Value;
            if (SignColor == SignColors.RGB)
            {
                rgb32 <<= 8;
            }
            else
            {
                rgb32 <<= 24;
            }
            rgb32 |= Alpha;

            return rgb32;
        }

        public Color GetColor()
        {
            return GetColor((int)Alpha);
        }

        public Color GetColor(int alpha)
        {
            Color color;

            if (SignColor == SignColors.RGB)
            {
                 // After masking, Value has a zero alpha byte, so the outer FromArgb supplies the
                 // requested alpha.
                 color = Color.FromArgb(alpha, Color.FromArgb(Value));
            }
            else
            {
                int gray = Value & 0xff;
                color = Color.FromArgb(alpha, gray, gray, gray);
            }

            return color;
        }

        /// <summary>
        /// Any parse failure, including null or empty text or overflow, returns defaultValue
        /// instead of throwing.
        /// </summary>
        private int GetHexValue(string value, int defaultValue = 0)
        {
            try
            {
                return int.Parse(value, System.Globalization.NumberStyles.AllowHexSpecifier);
            }
            catch {}
            return defaultValue;
        }

        public override string ToString()
        {
            string value;

            if (SignColor == SignColors.RGB)
            {
                value = Value.ToString("X6");
            }
            else
            {
                int gray = Value & 0xff;
                value = gray.ToString("X2");
            }

            return value;
        }

        public override void WriteAttributes(XmlTextWriter writer)
        {
            base.WriteAttributes(writer);
            SolviTra.Attributes.SetValue(writer, "Value", ToString());
            SolviTra.Attributes.SetValue(writer, "Alpha", Alpha.ToString("X2"));
        }
    }
}
