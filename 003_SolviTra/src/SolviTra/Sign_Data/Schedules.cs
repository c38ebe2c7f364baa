/*
 * Holds the set of schedules for one message, together with its Active flag and group name; the
 * file lives in the Scheduler database folder and is read and written through the Encryption
 * helpers. A date-and-time is included when any one of the schedules includes it. The set counts
 * as expired as soon as any one schedule has expired. The static helpers list the schedule files,
 * load one, and save one by writing it to a memory buffer and passing the text to
 * Encryption.FileSave. GetScheduledMessageList maps each active schedule file to the file with the
 * same base name and a dynamic-text or binary extension.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections;
using System.Collections.Generic;

namespace SolviTra
{
    public class Schedules : XmlObject
    {
        private bool m_Active;
        private string m_GroupName;
        private uint m_FileTime;
        private ArrayList m_SchedList;

        public Schedules()
        {
            // A new set starts active, but one read from XML without an Active attribute starts
            // inactive, because WriteAttributes writes the attribute only when it is true.
            this.Active = true;
            this.m_GroupName = "";
        }

        public Schedules(Schedules schedules) : base(schedules)
        {
            this.Active = schedules.Active;
            this.GroupName = schedules.GroupName;
            this.FileTime = schedules.FileTime;

            // Each Schedule is copied through its own copy constructor, so changes to the new
            // set's schedules do not reach the source.
            foreach(Schedule _inSchedule in schedules.SchedList)
            {
                Schedule _outSchedule = new Schedule(_inSchedule);
                this.SchedList.Add(_outSchedule);
            }
        }

        public Schedules(Schedules schedules, string fileName, string groupName, bool active) : this(schedules)
        {
            // Applied after the copy so that the given name, group and flag replace the copied
            // ones.
            Name = fileName;
            GroupName = groupName;
            Active = active;
        }

        public Schedules(XmlElement xmlElement)
            : base(xmlElement)
        {
            this.Active = this.Attributes.GetValue("Active", false);
            this.GroupName = this.Attributes.GetValue("Group", "");

            // Every child is taken as a Schedule, and the cast throws InvalidCastException if a
            // child is not an element.
            for (XmlElement childNode = (XmlElement) xmlElement.FirstChild; childNode != null; childNode = (XmlElement) childNode.NextSibling)
            {
                Schedule item = new Schedule(childNode);
                this.SchedList.Add(item);
            }
        }

        public bool Active
        {
            get
            {
                return this.m_Active;
            }
            set
            {
                this.m_Active = value;
            }
        }

        public string GroupName
        {
            get
            {
                return this.m_GroupName;
            }
            set
            {
                // The value is trimmed on every assignment, so assigning a null group name throws
                // here.
                this.m_GroupName = value.Trim();
            }
        }

        public override Elements Element
        {
            get
            {
                return Elements.Schedules;
            }
        }

        public bool Expired
        {
            get
            {
                foreach (Schedule item in this.SchedList)
                {
                    if (item.Expired)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public uint FileTime
        {
            get
            {
                return this.m_FileTime;
            }
            set
            {
                this.m_FileTime = value;
            }
        }

        public ArrayList SchedList
        {
            get
            {
                if (this.m_SchedList == null)
                {
                    this.m_SchedList = new ArrayList();
                }
                return this.m_SchedList;
            }
        }

        public static string[] FileList()
        {
            string path = Common.DatabasePath("Scheduler", null);
            return Directory.GetFiles(path, "*.scx");
        }

        public bool Includes(DateTime dateTime)
        {
            foreach (Schedule item in this.SchedList)
            {
                if (item.Includes(dateTime))
                {
                    return true;
                }
            }
            return false;
        }

        public bool IncludesDate(DateTime dateTime)
        {
            foreach (Schedule item in this.SchedList)
            {
                if (item.IncludesDate(dateTime))
                {
                    return true;
                }
            }
            return false;
        }
        
        public static string[] GetScheduledMessageList()
        {
            string[] files = FileList();

            List<string> messages = new List<string>();

            foreach (string file in files)
            {
                Schedules schedules = LoadXmlFile(file);
                if (schedules.Active)
                {
                    // Uses the dynamic-text file beside the schedule when it exists; otherwise it
                    // uses the binary file name without checking that this file exists.
                    string messageFile = Path.ChangeExtension(file, Common.ExtnSchedDynamicText);
                    if (!File.Exists(messageFile))
                        messageFile = Path.ChangeExtension(file, Common.ExtnSchedBin);
                    messages.Add(messageFile);
                }
            }

            return messages.ToArray();
        }

        public static Schedules LoadXmlFile(string filePath)
        {
            string xml = Encryption.FileLoad(filePath, null);
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);

            XmlElement xmlElement = doc.DocumentElement;
            Schedules schedules = new Schedules(xmlElement);
            return schedules;
        }

        public void SaveXmlFile()
        {
            MemoryStream ms = new MemoryStream();
            XmlTextWriter writer = new XmlTextWriter(ms, null);
            writer.Formatting = Formatting.Indented;

            WriteXmlFile(writer);
            // Flush pushes the buffered XML into the stream, and Position is reset because the
            // writer left it at the end; without both steps ReadToEnd returns nothing or a partial
            // document.
            writer.Flush();
            StreamReader sr = new StreamReader(ms);
            ms.Position = 0;
            string strOutput = sr.ReadToEnd();

            sr.Close();
            writer.Close();

            // The file name comes from Name, so Name must be set before saving.
            string file = this.Name + Common.ExtnSchedXml;
            string path = Common.DatabasePath("Scheduler", file);

            Encryption.FileSave(path, strOutput);
        }
        public static void SaveXmlFile(string xmlPath, Schedules schedules, bool active)
        {
            MemoryStream ms = new MemoryStream();
            XmlTextWriter writer = new XmlTextWriter(ms, null);
            writer.Formatting = Formatting.Indented;

            // Changes the passed object itself: its Name becomes the file name without extension,
            // and its Active flag is overwritten.
            schedules.Name = Path.GetFileNameWithoutExtension(xmlPath);
            schedules.Active = active;

            schedules.WriteXmlFile(writer);
            writer.Flush();
            StreamReader sr = new StreamReader(ms);
            ms.Position = 0;
            string strOutput = sr.ReadToEnd();

            sr.Close();
            writer.Close();

            Encryption.FileSave(xmlPath, strOutput);
        }

        public override void WriteAttributes(XmlTextWriter writer)
        {
            base.WriteAttributes(writer);
            Attributes.SetValueIfTrue(writer, "Active", this.Active);
            Attributes.SetValue(writer, "Group", this.m_GroupName);
        }

        public override void WriteInnerXml(XmlTextWriter writer)
        {
            base.WriteInnerXml(writer);
            foreach (Schedule schedule in this.SchedList)
            {
                    schedule.WriteXmlFile(writer);
            }
        }
    }
}
