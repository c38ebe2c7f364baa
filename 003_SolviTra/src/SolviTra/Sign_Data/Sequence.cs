/*
 * Keeps the ordered list of message names, stored in Sequence.sqx in the Scheduler database
 * folder. UpdateXmlFile brings that list in line with the schedule files on disk. Names with no
 * schedule file or with an inactive schedule are removed, active schedules not yet listed are
 * added at the end, and existing entries keep their order. The file is rewritten only when
 * something changed, and a missing file loads as an empty sequence.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections;

namespace SolviTra
{
    public class Sequence : XmlObject
    {
        private ArrayList m_Messages;

        public Sequence()
        {
        }

        public Sequence(XmlElement xmlElement)
            : base(xmlElement)
        {
            for (XmlElement childNode = (XmlElement)xmlElement.FirstChild; childNode != null; childNode = (XmlElement)childNode.NextSibling)
            {
                Message item = new Message(childNode);
                this.Messages.Add(item);
            }
        }

        public override Elements Element
        {
            get
            {
                return Elements.Sequence;
            }
        }

        public ArrayList Messages
        {
            get
            {
                if (this.m_Messages == null)
                {
                    this.m_Messages = new ArrayList();
                }
                return this.m_Messages;
            }

            set
            {
                this.m_Messages = value;
            }
        }

        public void Append(string msgName)
        {
            Message _message = new Message(msgName);
            this.Messages.Add(_message);
        }

        /// <summary>
        /// Compares names with exact, case-sensitive string equality.
        /// </summary>
        public bool Contains(string msgName)
        {

            foreach (Message _message in Messages)
            {
                if (_message.Name == msgName)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Walks backwards so that RemoveAt does not shift the next item to test; it removes every
        /// entry with that name, not just the first.
        /// </summary>
        public void Delete(string msgName)
        {
            for (int i = this.Messages.Count - 1; i >= 0; i--)
            {
                Message _message = (Message)this.Messages[i];
                if (_message.Name == msgName)
                {
                    this.Messages.RemoveAt(i);
                }
            }
        }

        public static Sequence LoadXmlFile()
        {
            string _fileName = "Sequence.sqx";
            string _filePath = Common.DatabasePath("Scheduler", _fileName);


            // A missing file is not an error: an empty sequence is returned and UpdateXmlFile will
            // fill it.
            if (File.Exists(_filePath))
            {
                string xml = Encryption.FileLoad(_filePath, null);
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xml);
                XmlElement xmlElement = doc.DocumentElement;
                Sequence sequence = new Sequence(xmlElement);
                return sequence;
            }
            else
            {
                Sequence sequence = new Sequence();
                return sequence;
            }
        }

        public static void SaveXmlFile(Sequence sequence)
        {
            string _fileName = "Sequence.sqx";
            string _filePath = Common.DatabasePath("Scheduler", _fileName);


            MemoryStream ms = new MemoryStream();
            XmlTextWriter writer = new XmlTextWriter(ms, null);
            writer.Formatting = Formatting.Indented;

            // The stored Name becomes "Sequence", the file name without its extension.
            sequence.Name = Path.GetFileNameWithoutExtension(_filePath);
            sequence.WriteXmlFile(writer);
            writer.Flush();
            StreamReader sr = new StreamReader(ms);
            ms.Position = 0;
            string strOutput = sr.ReadToEnd();

            sr.Close();
            writer.Close();

            Encryption.FileSave(_filePath, strOutput);
        }

        public static void UpdateXmlFile()
        {
            bool save = false;
            Sequence sequence = LoadXmlFile();
            string[] fileList = Schedules.FileList();

            string[] messageList = new string[fileList.Length];
            for(int f = 0; f < messageList.Length; f++)
            {
                messageList[f] = Path.GetFileNameWithoutExtension(fileList[f]);
            }
            // BinarySearch below needs this sorted array, and both calls use the default string
            // comparer, so they agree on order.
            Array.Sort(messageList);

            // Runs backwards so that removals do not skip entries.
            for (int i = sequence.Messages.Count - 1; i >= 0; i--)
            {
                Message message = (Message)sequence.Messages[i];
                if (Array.BinarySearch(messageList, message.Name) < 0)
                {
                    sequence.Messages.RemoveAt(i);
                    save = true;
                }
            }

            foreach (string path in fileList)
            {
                string messageName = Path.GetFileNameWithoutExtension(path);

                Schedules schedules = Schedules.LoadXmlFile(path);
                // Every schedule file is loaded and parsed here, so a file that fails to parse
                // throws before anything is saved.
                if (schedules.Active)
                {
                    if (!sequence.Contains(messageName))
                    {
                        sequence.Append(messageName);
                        save = true;
                    }
                }
                else if (sequence.Contains(messageName))
                {
                    sequence.Delete(messageName);
                    save = true;
                }
            }

            if (save)
            {
                SaveXmlFile(sequence);
            }
        }

        public override void WriteAttributes(XmlTextWriter writer)
        {
            base.WriteAttributes(writer);
        }

        public override void WriteInnerXml(XmlTextWriter writer)
        {
            base.WriteInnerXml(writer);
            foreach (Message _message in this.Messages)
            {
                _message.WriteXmlFile(writer);
            }
        }
    }
}
