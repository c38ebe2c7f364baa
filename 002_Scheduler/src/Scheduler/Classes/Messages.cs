/*
 * Builds Messages.xml in the Scheduler database folder, listing the active schedule sets named in
 * the sequence. SaveXmlFile updates and loads the sequence, loads each named .scx schedule file
 * and keeps the active ones. It then writes a Messages element with one Message per kept set. Each
 * Message records which schedule data file to use, preferring the .scb name and otherwise the .sqt
 * name, stamps a time code for the moment of writing, and nests the set's Schedule elements. The
 * XmlElement constructors read that structure back.
 */
namespace SolviTra
{
  using System;
  using System.Collections;
  using System.IO;
  using System.Xml;

  public class Message : XmlObject
  {
    private string m_FileName;
    private uint m_FileTime;
    private Schedules m_Schedules;

    public Message(Schedules schedules)
    {
      Schedules = schedules;
    }

    public Message(string name)
      : base(name)
    {
    }

    /// <summary>
    /// Reads FileName and FileTime from the attributes and turns every child element into a
    /// Schedule, whatever its name.
    /// </summary>
    public Message(XmlElement xmlElement)
      : base(xmlElement)
    {
      FileName = Attributes.GetValue("FileName");
      FileTime = (uint)Attributes.GetValue("FileTime", 0);
      Schedules = new Schedules();
      foreach (XmlElement element in xmlElement.ChildNodes)
      {
        Schedule schedule = new Schedule(element);
        Schedules.SchedList.Add(schedule);
      }
    }

    public override Elements Element
    {
      get { return Elements.Message; }
    }

    public string FileName
    {
      get { return m_FileName; }
      set { m_FileName = value; }
    }

    public uint FileTime
    {
      get { return m_FileTime; }
      set { m_FileTime = value; }
    }

    public Schedules Schedules
    {
      get { return m_Schedules; }
      set { m_Schedules = value; }
    }

    /// <summary>
    /// FileName and FileTime are written only when a schedule set is attached. The .sqt name is
    /// used whenever no .scb file exists, without checking for the .sqt file. FileTime comes from
    /// the current time, not from the FileTime property.
    /// </summary>
    public override void WriteAttributes(XmlTextWriter writer)
    {
      base.WriteAttributes(writer);
      if (Schedules != null)
      {
        string fileName = Schedules.Name + Common.ExtnSchedBin;
        string filePath = Common.DatabasePath("Scheduler", fileName);
        if (!File.Exists(filePath))
        {
          fileName = Schedules.Name + Common.ExtnSchedDynamicText;
          filePath = Common.DatabasePath("Scheduler", fileName);
        }
        Attributes.SetValue(writer, "FileName", fileName);
        uint fileTime = SignRecords.GetTimeCode(DateTime.Now);
        Attributes.SetValue(writer, "FileTime", fileTime);
      }
    }

    public override void WriteInnerXml(XmlTextWriter writer)
    {
      // Each schedule writes its own element, in list order.
      if (Schedules != null)
      {
        foreach (Schedule schedule in Schedules.SchedList)
        {
          schedule.WriteXmlFile(writer);
        }
      }
    }
  }

  public class Messages : XmlObject
  {
    private ArrayList m_MessageList;

    public Messages()
    {
    }

    public Messages(XmlElement xmlElement)
      : base(xmlElement)
    {
      foreach (XmlElement element in xmlElement.ChildNodes)
      {
        Message message = new Message(element);
        MessageList.Add(message);
      }
    }

    public override Elements Element
    {
      get { return Elements.Messages; }
    }

    public ArrayList MessageList
    {
      // Created on first use, so the list is never null even for a Message list read from XML.
      get
      {
        if (m_MessageList == null)
        {
          m_MessageList = new ArrayList();
        }
        return m_MessageList;
      }
    }

    /// <summary>
    /// The new message gets no Name, so its Name attribute is omitted when written.
    /// </summary>
    public void AddMessage(Schedules schedules)
    {
      Message message = new Message(schedules);
      MessageList.Add(message);
    }

    public static void SaveXmlFile()
    {
      // The sequence file is updated before it is loaded, so the list of message names reflects
      // that update.
      Sequence.UpdateXmlFile();
      Sequence schedules = Sequence.LoadXmlFile();
      Messages messages = new Messages();
      foreach (Message message in schedules.Messages)
      {
        string name = message.Name + Common.ExtnSchedXml;
        string path = Common.DatabasePath("Scheduler", name);
        Schedules schedule = Schedules.LoadXmlFile(path);
        // Schedule sets named in the sequence but not active are left out of Messages.xml.
        if (schedule.Active)
        {
          messages.AddMessage(schedule);
        }
      }

      string filePath = Common.DatabasePath("Scheduler", "Messages.xml");
      // FileMode.Create replaces any earlier Messages.xml completely, and the null encoding makes
      // the writer use UTF-8.
      using (FileStream fstr = new FileStream(filePath, FileMode.Create))
      {
        using (XmlTextWriter writer = new XmlTextWriter(fstr, null))
        {
          writer.Formatting = Formatting.Indented;
          messages.WriteXmlFile(writer);
          writer.Close();
        }
      }
    }

    public override void WriteInnerXml(XmlTextWriter writer)
    {
      foreach (Message message in MessageList)
      {
        message.WriteXmlFile(writer);
      }
    }
  }
}
