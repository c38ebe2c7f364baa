/*
 * Pairs a tile name with a pixel width and height, stored as XML Width and Height attributes. A
 * shared Undefined instance with an empty size stands for no tile, and holders such as SignProfile
 * keep copies of it. TileSizeCollection is a lazily built list holding the undefined entry and
 * three presets, looked up by the display text that ToString produces.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Xml;

namespace SolviTra
{
    public class TileSize : XmlObject
    {
        private static TileSize m_Undefined;

        private System.Drawing.Size m_Size;

        /// <summary>
        /// Shared marker for no tile, built on first use, with an empty size and the name
        /// "Unspecified"; callers store copies of it.
        /// </summary>
        public static TileSize Undefined
        {
            get
            {
                if (TileSize.m_Undefined == null)
                {
                    TileSize.m_Undefined = new TileSize(System.Drawing.Size.Empty, "Unspecified");
                }
                return TileSize.m_Undefined;
            }
        }

        public System.Drawing.Size Size
        {
            get
            {
                return this.m_Size;
            }
            set
            {
                this.m_Size = value;
            }
        }

        /// <summary>
        /// Copies only Name and size.
        /// </summary>
        public TileSize(TileSize that)
        {
            this.Name = that.Name;
            this.m_Size = that.m_Size;
        }

        public TileSize(XmlElement xmlElement)
            : base(xmlElement)
        {
            this.m_Size = System.Drawing.Size.Empty;
            this.m_Size.Width = base.Attributes.GetValue("Width", 0);
            this.m_Size.Height = base.Attributes.GetValue("Height", 0);
        }

        public TileSize(System.Drawing.Size size, string name)
        {
            this.m_Size = size;
            this.Name = name;
        }

        /// <summary>
        /// Display text such as "16mm RGB 20x18"; the undefined entry shows only its name.
        /// LookupTileSize matches on this text.
        /// </summary>
        public override string ToString()
        {
            string result;
            if (this.Name != TileSize.Undefined.Name)
            {
                result = this.Name + string.Format(" {0}x{1}", this.m_Size.Width, this.m_Size.Height);
            }
            else
            {
                result = this.Name;
            }
            return result;
        }

        public override Elements Element
        {
            get
            {
                return Elements.TileSize;
            }
        }

        public override void WriteAttributes(XmlTextWriter writer)
        {
            base.WriteAttributes(writer);
            SolviTra.Attributes.SetValue(writer, "Width", this.m_Size.Width);
            SolviTra.Attributes.SetValue(writer, "Height", this.m_Size.Height);
        }
    }

    internal class TileSizeCollection : List<TileSize>
    {
        private static TileSizeCollection m_Collection;

        public static TileSizeCollection Collection
        {
            get
            {
                if (TileSizeCollection.m_Collection == null)
                {
                    TileSizeCollection.m_Collection = new TileSizeCollection();
                }
                return TileSizeCollection.m_Collection;
            }
        }

        /// <summary>
        /// Index 0 holds the undefined entry and three presets follow it.
        /// </summary>
        private TileSizeCollection()
        {
            this.Add(new TileSize(TileSize.Undefined));
            this.Add(new TileSize(new System.Drawing.Size(20, 18), "16mm RGB"));
            this.Add(new TileSize(new System.Drawing.Size(15, 13), "22mm RGB"));
            this.Add(new TileSize(new System.Drawing.Size(18, 16), "18mm Mono"));
        }

        /// <summary>
        /// A match returns the collection's own instance, so changes to it affect later lookups; an
        /// unknown name gives a fresh undefined copy.
        /// </summary>
        public TileSize LookupTileSize(string name)
        {
            foreach (TileSize tileSize in this)
            {
                string tileName = tileSize.ToString();
                if (tileName == name)
                {
                    return tileSize;
                }
            }
            return new TileSize(TileSize.Undefined);
        }
    }
}
