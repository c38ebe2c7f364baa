/*
 * Checks files in the Scheduler folder: Messages.SaveXmlFile builds Messages.xml from the
 * schedules files found there, and Encryption saves and loads text with a check that rejects a
 * damaged file.
 */
using System;
using System.IO;
using System.Xml;
using SolviTra;
using Xunit;

namespace Tests
{
    [Collection("Database")]
    public class ScheduleFileTests
    {
        [Fact]
        public void MessagesXmlListsTheActiveScheduledMessage()
        {
            using (new TempDatabase())
            {
                Schedule schedule = new Schedule();
                // One bit per day; 0x7f sets all seven.
                schedule.WeekDays = 0x7f;
                Schedules active = new Schedules();
                active.Name = "Hello";
                active.SchedList.Add(schedule);
                // Hello is saved active and gets a .scb data file, while Idle is saved inactive
                // with no data file; only Hello is expected in Messages.xml.
                Schedules.SaveXmlFile(Common.DatabasePath("Scheduler", "Hello" + Common.ExtnSchedXml), active, true);
                Schedules.SaveXmlFile(Common.DatabasePath("Scheduler", "Idle" + Common.ExtnSchedXml), new Schedules(), false);
                File.WriteAllBytes(Common.DatabasePath("Scheduler", "Hello" + Common.ExtnSchedBin), new byte[4]);

                Messages.SaveXmlFile();

                XmlDocument doc = new XmlDocument();
                doc.Load(Common.DatabasePath("Scheduler", "Messages.xml"));
                XmlNodeList messages = doc.DocumentElement.SelectNodes("Message");
                Assert.Equal(1, messages.Count);
                XmlElement message = (XmlElement)messages[0];
                Assert.Equal("Hello.scb", message.GetAttribute("FileName"));
                Assert.Single(message.SelectNodes("Schedule"));
                // Sequence.LoadXmlFile reads the same list back by message name.
                Assert.Equal(new[] { "Hello" }, Array.ConvertAll(Sequence.LoadXmlFile().Messages.ToArray(), m => ((Message)m).Name));
            }
        }

        [Fact]
        public void EncryptedFileRoundTripsAndRejectsABadCrc()
        {
            using (TempDatabase db = new TempDatabase())
            {
                string path = Path.Combine(db.Root, "file.scx");
                Encryption.FileSave(path, "<Schedules Name=\"A\" />");
                Assert.Equal("<Schedules Name=\"A\" />", Encryption.FileLoad(path, true));

                byte[] bytes = File.ReadAllBytes(path);
                // Flipping every bit of the first byte must make loading fail; xUnit's Throws
                // needs the exact type Exception, not a subclass.
                bytes[0] ^= 0xff;
                File.WriteAllBytes(path, bytes);
                Assert.Throws<Exception>(() => Encryption.FileLoad(path, true));
            }
        }
    }
}
