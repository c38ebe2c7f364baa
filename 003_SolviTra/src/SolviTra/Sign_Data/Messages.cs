/*
 * Builds the list of currently active messages and writes it to Messages.xml in the Scheduler
 * database folder. SaveXmlFile first brings the sequence file up to date. It then walks the
 * sequence in order, loads each message's schedule file and keeps only the active ones, so the
 * output follows sequence order. This file is written straight through a FileStream, while the
 * schedule and sequence files go through Encryption.FileSave.
 */
using System.Xml;
using System.Collections;
using System.IO;

namespace SolviTra
{
    public class Messages : XmlObject
    {
         private ArrayList m_MessageList;


        public Messages()
        {
        }

        public Messages(XmlElement xmlElement) : base(xmlElement)
        {
            // The foreach casts each child node to XmlElement, so any non-element child, such as a
            // comment, throws InvalidCastException.
            foreach (XmlElement childNode in xmlElement.ChildNodes)
            {
                Message _message = new Message(childNode);
                this.MessageList.Add(_message);
            }
        }

        public override Elements Element
        {
            get
            {
              return Elements.Messages;
            }
        }

        public ArrayList MessageList
        {
            get 
            {
                if (this.m_MessageList == null)
                {
                    this.m_MessageList = new ArrayList();
                }
                return this.m_MessageList;
            }
        }

        public void AddMessage(Schedules schedules)
        {
            Message _message = new Message(schedules);
            this.MessageList.Add(_message);
        }
        public static void SaveXmlFile()
		{
			// Runs first so that deleted and deactivated schedule files are already gone from the
			// sequence read next.
			Sequence.UpdateXmlFile ();
            Sequence _sequence = Sequence.LoadXmlFile();
            Messages _messages = new Messages();
            foreach (Message _seqMsg in _sequence.Messages)
            {
                string path = _seqMsg.Name + Common.ExtnSchedXml;
                path = Common.DatabasePath("Scheduler", path);

                Schedules _schedules = Schedules.LoadXmlFile(path);

                if(_schedules.Active)
                {
                    _messages.AddMessage(_schedules);
                }
            }

            //save the results to file
            string file = Common.DatabasePath("Scheduler", "Messages.xml");

            // FileMode.Create replaces any existing Messages.xml.
            FileStream fs = new FileStream(file, FileMode.Create);
            XmlTextWriter writer = new XmlTextWriter(fs, null);
            writer.Formatting = Formatting.Indented;

            try
            {
                _messages.WriteXmlFile(writer);
            }
            finally
            {
                writer.Close();
            }
        }

        public override void WriteInnerXml(XmlTextWriter writer)
        {
            foreach (Message _message in this.MessageList)
            {
                _message.WriteXmlFile(writer);
            }
        }
    }
}
