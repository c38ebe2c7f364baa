/*
 * Base for objects stored as XML elements. Each object writes one element named after its Element
 * value, with Name and Version attributes followed by whatever subclasses add. WriteXmlFile calls
 * WriteAttributes and then WriteInnerXml, so every attribute must be written before any child
 * element. Objects read from XML keep an Attributes wrapper over their element so that subclasses
 * can read further values.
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

    public XmlObject()
    {
      // Version defaults to 1, both for new objects and when the attribute is missing.
      m_Version = 1;
    }

    public XmlObject(string name)
    {
      Name = name;
      m_Version = 1;
    }

    public XmlObject(XmlObject xmlObject)
    {
      Name = xmlObject.Name;
      m_Version = xmlObject.m_Version;
    }

    public XmlObject(XmlElement xmlElement)
    {
      // Among the base constructors only this one sets Attributes; objects built any other way
      // start with it null.
      Attributes = new Attributes(xmlElement);
      Name = Attributes.GetValue("Name");
      m_Version = Attributes.GetValue("Version", 1);
    }

    public Attributes Attributes
    {
      get { return m_Attributes; }
      set { m_Attributes = value; }
    }

    public int Version
    {
      get { return m_Version; }
      set { m_Version = value; }
    }

    public virtual string Name
    {
      get { return m_Name; }
      set { m_Name = value; }
    }

    public abstract Elements Element
    {
      get;
    }

    protected static XmlElement DocElement(string xmlText)
    {
      XmlDocument doc = new XmlDocument();
      doc.LoadXml(xmlText);
      return doc.DocumentElement;
    }

    public virtual void WriteAttributes(XmlTextWriter writer)
    {
      if (Name != null)
      {
        Attributes.SetValue(writer, "Name", Name);
      }
      // Version is written on every save unless it is 0, which SetValue skips.
      Attributes.SetValue(writer, "Version", m_Version);
    }

    public virtual void WriteInnerXml(XmlTextWriter writer)
    {
    }

    public string WriteXmlFile()
    {
      MemoryStream stream = new MemoryStream();
      XmlTextWriter xmlWriter = new XmlTextWriter(stream, null);
      xmlWriter.Formatting = Formatting.Indented;
      WriteXmlFile(xmlWriter);
      // The writer is flushed before the stream is rewound, or the buffered end of the text would
      // be missing from what is read back.
      xmlWriter.Flush();
      stream.Position = 0;
      StreamReader reader = new StreamReader(stream);
      string text = reader.ReadToEnd();
      reader.Close();
      xmlWriter.Close();
      return text;
    }

    public void WriteXmlFile(XmlTextWriter writer)
    {
      writer.WriteStartElement(Element.ToString());
      WriteAttributes(writer);
      WriteInnerXml(writer);
      writer.WriteEndElement();
    }
  }
}
