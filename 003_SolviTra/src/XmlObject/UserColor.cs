/*
 * Wraps an opaque color that is saved in XML as eight-digit hex ARGB text. It also loads the saved
 * list of user colors from a program database file, with one color per child element.
 */
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Xml;

namespace SolviTra
{
    internal class UserColor : XmlObject
    {
        private Color m_Color;

        public UserColor(Color color)
        {
            this.Color = color;
        }

        public UserColor(UserColor userColor)
            : base(userColor)
        {
            this.Color = userColor.Color;
        }

        public UserColor(XmlElement xmlUserColor)
            : base(xmlUserColor)
        {
            string color = base.Attributes.GetValue("Color");
            // Parses hex text as WriteAttributes writes it, for example FFFF8000. With the top bit
            // set the result is a negative int, which Color.FromArgb takes as packed ARGB bits.
            int argb = System.Int32.Parse(color, NumberStyles.AllowHexSpecifier);
            this.Color = Color.FromArgb(argb);
        }

        public Color Color
        {
            get
            {
                return this.m_Color;
            }
            set
            {
                // Alpha is forced to 255, so every stored color is opaque.
                this.m_Color = Color.FromArgb(255, value);
            }
        }

        public override Elements Element
        {
            get
            {
                return Elements.UserColor;
            }
        }

        public override string Name
        {
            get
            {
                // On first read an unnamed color takes Common.HexColorName of its value and keeps
                // it.
                if (base.Name == null)
                {
                    base.Name = Common.HexColorName(this.Color);
                }
                return base.Name;
            }
            set
            {
                base.Name = value;
            }
        }

        public int Value
        {
            get
            {
                // The RGB part only; for example, 255,128,0 gives 0xFF8000.
                return this.Color.ToArgb() & 0xFFFFFF;
            }
        }

        public static UserColor[] UserColors
        {
            get
            {
                ArrayList arrayList = new ArrayList();
                // The file is read through Encryption.FileLoad on every access, and a missing file
                // gives an empty array.
                string path = Common.DatabasePath("Program", "UserColors.csx");
                if (File.Exists(path))
                {
                    string xml = Encryption.FileLoad(path, null);
                    XmlDocument xmlDocument = new XmlDocument();
                    xmlDocument.LoadXml(xml);
                    XmlElement documentElement = xmlDocument.DocumentElement;
                    for (XmlElement firstChild = (XmlElement)documentElement.FirstChild; firstChild != null; firstChild = (XmlElement)firstChild.NextSibling)
                    {
                        UserColor value = new UserColor(firstChild);
                        arrayList.Add(value);
                    }
                }
                return (UserColor[])arrayList.ToArray(typeof(UserColor));
            }
        }

        public override string ToString()
        {
            return this.Name;
        }

        public override void WriteAttributes(XmlTextWriter writer)
        {
            base.WriteAttributes(writer);
            SolviTra.Attributes.SetValue(writer, "Color", this.Color.ToArgb().ToString("X8"));
        }
    }
}
