/*
 * Describes the target sign: its pixel width and height, frame rate, color mode and tile size. It
 * can be built from a SignProfile XML element or from the compact fixed-width string that Profile
 * produces. SignMessage writes both forms, and the element form, read last, is the one kept.
 */
using System.Drawing;
using System.Xml;

namespace SolviTra
{
    public class SignProfile : XmlObject
    {
        private int m_FrameRate;

        private int m_PixelHeight;

        private int m_PixelWidth;

        private bool m_Selected;

        private SignColors m_SignColor;

        private TileSize m_TileSize;

        public SignProfile()
        {
            // Tile holds a copy of the shared undefined instance, so edits to it leave
            // TileSize.Undefined unchanged.
            this.Tile = new TileSize(TileSize.Undefined);
        }

        /// <summary>
        /// Missing attributes default to 0x0 pixels, Amber, 30 frames and not selected. The tile
        /// comes from TileWidth, TileHeight and TileName when either size is non-zero, and is
        /// otherwise an undefined copy; a TileSize child element overrides both.
        /// </summary>
        public SignProfile(XmlElement xmlElement)
            : base(xmlElement)
        {
            this.PixelWidth = base.Attributes.GetValue("PixelWidth", 0);
            this.PixelHeight = base.Attributes.GetValue("PixelHeight", 0);
            this.SignColor = (SignColors)base.Attributes.GetValue("SignColor", (object)SignColors.Amber);
            this.FrameRate = base.Attributes.GetValue("FrameRate", 30);
            this.Selected = base.Attributes.GetValue("Selected", false);
            System.Drawing.Size size = System.Drawing.Size.Empty;
            size.Width = base.Attributes.GetValue("TileWidth", 0);
            size.Height = base.Attributes.GetValue("TileHeight", 0);
            string tileName = base.Attributes.GetValue("TileName", "Not specified");
            this.Tile = size.IsEmpty ? new TileSize(TileSize.Undefined) : new TileSize(size, tileName);
            XmlElement tileSizeElement = xmlElement["TileSize"];
            if (tileSizeElement != null)
            {
                this.Tile = new TileSize(tileSizeElement);
            }
        }

        /// <summary>
        /// Parses the fixed-width string that Profile builds: 6 digits of width, 6 of height, 4 of
        /// frame rate, then the SignColors name. Example: 192 x 64 at 30 in Amber is
        /// "0001920000640030Amber".
        /// </summary>
        public SignProfile(string profile)
        {
            this.PixelWidth = System.Int32.Parse(profile.Substring(0, 6));
            this.PixelHeight = System.Int32.Parse(profile.Substring(6, 6));
            this.FrameRate = System.Int32.Parse(profile.Substring(12, 4));
            string signColor = profile.Substring(16);
            this.SignColor = (SignColors)System.Enum.Parse(typeof(SignColors), signColor);
            this.Tile = new TileSize(TileSize.Undefined);
        }

        public override Elements Element
        {
            get
            {
                return Elements.SignProfile;
            }
        }

        public int FrameRate
        {
            get
            {
                return this.m_FrameRate;
            }
            set
            {
                this.m_FrameRate = value;
            }
        }

        public int FrameTime
        {
            get
            {
                return Common.DivideRounded(1000.0, this.FrameRate);
            }
        }

        /// <summary>
        /// Any color mode except RGB counts as monochrome.
        /// </summary>
        public bool Monochrome
        {
            get
            {
                return this.SignColor != SignColors.RGB;
            }
        }

        public int PixelHeight
        {
            get
            {
                return this.m_PixelHeight;
            }
            set
            {
                this.m_PixelHeight = value;
            }
        }

        public int PixelWidth
        {
            get
            {
                return this.m_PixelWidth;
            }
            set
            {
                this.m_PixelWidth = value;
            }
        }

        /// <summary>
        /// A width or height above 999999, or a rate above 9999, widens its field, and the string
        /// then no longer parses back correctly with the string constructor.
        /// </summary>
        public string Profile
        {
            get
            {
                return this.PixelWidth.ToString("000000") + this.PixelHeight.ToString("000000") + this.FrameRate.ToString("0000") + this.SignColor.ToString();
            }
        }

        public bool Selected
        {
            get
            {
                return this.m_Selected;
            }
            set
            {
                this.m_Selected = value;
            }
        }

        public SignColors SignColor
        {
            get
            {
                return this.m_SignColor;
            }
            set
            {
                this.m_SignColor = value;
            }
        }

        public Rectangle WindowRect
        {
            get
            {
                return new Rectangle(0, 0, this.PixelWidth, this.PixelHeight);
            }
        }

        internal TileSize Tile
        {
            get
            {
                return this.m_TileSize;
            }
            set
            {
                this.m_TileSize = value;
            }
        }

        public override void WriteAttributes(XmlTextWriter writer)
        {
            base.WriteAttributes(writer);
            SolviTra.Attributes.SetValue(writer, "PixelWidth", this.PixelWidth);
            SolviTra.Attributes.SetValue(writer, "PixelHeight", this.PixelHeight);
            SolviTra.Attributes.SetValue(writer, "SignColor", this.SignColor.ToString());
            SolviTra.Attributes.SetValue(writer, "FrameRate", this.FrameRate);
            // Selected is written only when true; the reader's default of false covers its
            // absence.
            SolviTra.Attributes.SetValueIfTrue(writer, "Selected", this.Selected);
        }

        public override void WriteInnerXml(XmlTextWriter writer)
        {
            base.WriteInnerXml(writer);
            // The tile is written as a child element, which the reading constructor prefers over
            // the TileWidth and TileHeight attributes.
            this.m_TileSize.WriteXmlFile(writer);
        }
    }
}
