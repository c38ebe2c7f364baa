/*
 * Text content that takes all its behaviour from ContentTextBase and reports the ContentText
 * element.
 */
using System.Xml;

namespace SolviTra
{
    class ContentText : ContentTextBase
    {
        public ContentText() : base() { }

        public ContentText(XmlElement xmlElement)
            : base(xmlElement) { }

        public override Elements Element
        {
            get { return Elements.ContentText; }
        }
    }
}
