/*
 * Abstract base for objects that serialize to one XML element named after their Element value.
 * Reading goes through the XmlElement constructor, which wraps the element in Attributes and reads
 * Name and Version (default 1) before a subclass constructor reads its own attributes. Writing
 * goes through WriteXmlFile, which opens the element, calls the virtual WriteAttributes and then
 * WriteInnerXml, and closes the element. Overrides should call base.WriteAttributes and put
 * attributes there, because XmlTextWriter accepts attributes only before an element's content.
 */
using System;
using System.Xml;
using System.IO;

namespace SolviTra
{
    public abstract class XmlObject
    {
        private Attributes m_Attributes;
        private int m_Version;
        private string m_Name;

        public abstract Elements Element
        {
            get;
        }

        #region Constructors

        public XmlObject()
        {
            m_Version = 1;
        }

        public XmlObject(string name)
        {
            Name = name;
            m_Version = 1;
        }

        public XmlObject(XmlObject xmlObject)
        {
            // Copies only Name and version; Attributes stays unset.
            this.Name = xmlObject.Name;
            this.m_Version = xmlObject.m_Version;
        }

        public XmlObject(XmlElement xmlElement)
        {
            this.Attributes = new Attributes(xmlElement);
            // A missing Name comes back as "" rather than null.
            this.Name = Attributes.GetValue("Name");
            this.m_Version = Attributes.GetValue("Version", 1);
        }

        #endregion
        #region Properties

        public Attributes Attributes
        {
            get
            {
                return m_Attributes;
            }
            set
            {
                m_Attributes = value;
            }
        }

        public int Version
        {
            get
            {
                return this.m_Version;
            }
            set
            {
                this.m_Version = value;
            }
        }

        public virtual string Name
        {
            get
            {
                return this.m_Name;
            }
            set
            {
                this.m_Name = value;
            }
        }

        #endregion
        #region static Functions

        protected static XmlElement DocElement(string xmlText)
        {
            XmlDocument xdoc = new XmlDocument();
            // With no resolver, external resources such as a DTD are not fetched; malformed text
            // makes LoadXml throw XmlException.
            xdoc.XmlResolver = null;

            // LoadXml single segment into doc, 
            // pull out just the documentElement
            xdoc.LoadXml(xmlText);
            return xdoc.DocumentElement;

        }

        #endregion
        #region Writing Xml

        public virtual void WriteAttributes(XmlTextWriter writer)
        {
            if (this.Name != null)
                Attributes.SetValue(writer, "Name", Name);
            // A version of 0 is skipped by the int SetValue and reads back as 1.
            Attributes.SetValue(writer, "Version", this.m_Version);
        }

        public virtual void WriteInnerXml(XmlTextWriter writer)
        {
        }

        public string WriteXmlFile()
        {
            MemoryStream memoryStream = new MemoryStream();
            // A null encoding makes the writer emit UTF-8, and no XML declaration is written
            // because WriteStartDocument is not called here.
            XmlTextWriter writer = new XmlTextWriter(memoryStream, null);
            writer.Formatting = Formatting.Indented;
            this.WriteXmlFile(writer);
            // Flushing before the rewind is needed, or buffered text would not yet be in the
            // stream.
            writer.Flush();

            memoryStream.Position = 0;
            StreamReader streamReader = new StreamReader(memoryStream);
            string xmlString = streamReader.ReadToEnd();
            streamReader.Close();
            writer.Close();

            return xmlString;
        }

        public void WriteXmlFile(XmlTextWriter writer)
        {
            // The element name is the enum member's name; for example, Elements.DynamicTextItem
            // gives a DynamicTextItem element.
            writer.WriteStartElement(this.Element.ToString());
            WriteAttributes(writer);
            WriteInnerXml(writer);
            writer.WriteEndElement();
        }

        #endregion
    }
}
