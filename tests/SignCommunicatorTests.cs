using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;
using SerialSignCommunicator;
using SolviTra;
using Xunit;

namespace Tests
{
    [Collection("Database")]
    public class SignCommunicatorTests
    {
        /// <summary>
        /// Events arrive on the communicator's own threads, so a concurrent queue keeps them in
        /// arrival order for the asserts.
        /// </summary>
        private readonly ConcurrentQueue<string> m_Events = new ConcurrentQueue<string>();
        /// <summary>
        /// Set by ConnectionFailed, by CommunicationsComplete, or by a test's own Connected
        /// handler; a test that waits twice resets it in between.
        /// </summary>
        private readonly ManualResetEvent m_Done = new ManualResetEvent(false);

        /// <summary>
        /// A SignCommunicator set up the way MainWindow sets it up: text writers and every event.
        /// </summary>
        private SignCommunicator CreateCommunicator(string port, EventHandler connected)
        {
            SignCommunicator communicator = new SignCommunicator();
            communicator.BaudRate = 115200;
            communicator.PortName = port;
            // Synchronized wrappers let the communicator write from threads other than the test's.
            communicator.SendDataTextWriter = TextWriter.Synchronized(new StringWriter());
            communicator.ReceiveTextWriter = TextWriter.Synchronized(new StringWriter());
            communicator.Connected += connected;
            // A failed connection also ends the wait, so the test fails on its events rather than
            // on a timeout.
            communicator.ConnectionFailed += (s, e) => { Log("ConnectionFailed"); m_Done.Set(); };
            communicator.BadCRCReceived += (s, e) => Log("BadCRCReceived");
            // Only the file name is logged, so the asserts do not depend on the temporary folder's
            // path.
            communicator.FileSent += (s, e) => Log("FileSent " + Path.GetFileName(((SignCommunicatorFileEventArgs)e).FilePath));
            communicator.FileSendFailed += (s, e) => Log("FileSendFailed " + Path.GetFileName(((SignCommunicatorFileEventArgs)e).FilePath));
            communicator.ScheduleSendFailed += (s, e) => Log("ScheduleSendFailed");
            communicator.ScheduleSent += (s, e) => Log("ScheduleSent");
            communicator.MessageSizeError += (s, e) => Log("MessageSizeError");
            communicator.CommunicationsComplete += (s, e) => m_Done.Set();
            return communicator;
        }

        private void Log(string text)
        {
            m_Events.Enqueue(text);
        }

        /// <summary>
        /// Two scheduled messages of the given image size and Messages.xml, as 001 finds them.
        /// </summary>
        private static string[] MakeScheduledMessages(short width, short height)
        {
            foreach (string name in new[] { "Alpha", "Beta" })
            {
                // 3000 random bytes seeded by the name's length, 5 for Alpha and 4 for Beta, so
                // the two files differ and are the same on every run.
                byte[] message = new byte[3000];
                new Random(name.Length).NextBytes(message);
                BitConverter.GetBytes(width).CopyTo(message, 0);
                BitConverter.GetBytes(height).CopyTo(message, 2);
                File.WriteAllBytes(Common.DatabasePath("Scheduler", name + Common.ExtnSchedBin), message);
                Schedules schedules = new Schedules();
                schedules.SchedList.Add(new Schedule());
                Schedules.SaveXmlFile(Common.DatabasePath("Scheduler", name + Common.ExtnSchedXml), schedules, true);
            }
            // Messages.xml is rebuilt from both active schedules, and the returned list names the
            // files to send.
            Messages.SaveXmlFile();
            return Schedules.GetScheduledMessageList();
        }

        private SignCommunicator StartSend(SerialLink link, string[] messageFiles, bool textWriters = true)
        {
            // Declared before it is assigned so the Connected lambda can call SendSchedule on it
            // once connected.
            SignCommunicator communicator = null;
            communicator = CreateCommunicator(link.HostPort,
                (s, e) => communicator.SendSchedule(Common.DatabasePath("Scheduler", "Messages.xml"), messageFiles));
            if (!textWriters)
            {
                // Null writers check that a send completes without logging the traffic.
                communicator.SendDataTextWriter = null;
                communicator.ReceiveTextWriter = null;
            }
            communicator.Connect();
            return communicator;
        }

        [Fact]
        public void SendScheduleDeliversEveryFileIntact()
        {
            using (TempDatabase db = new TempDatabase())
            using (SerialLink link = new SerialLink(db.Root))
            {
                string[] messageFiles = MakeScheduledMessages(96, 32);
                link.StartSign(96, 32);

                SignCommunicator communicator = StartSend(link, messageFiles);
                Assert.True(m_Done.WaitOne(60000));
                communicator.Close();

                // Messages.xml goes first, then each message, then ScheduleSent; every file the
                // sign stored must equal its source byte for byte.
                Assert.Equal(new[] { "FileSent Messages.xml", "FileSent Alpha.scb", "FileSent Beta.scb", "ScheduleSent" }, m_Events.ToArray());
                foreach (string path in messageFiles.Concat(new[] { Common.DatabasePath("Scheduler", "Messages.xml") }))
                {
                    Assert.Equal(File.ReadAllBytes(path), File.ReadAllBytes(Path.Combine(link.ReceivedFolder, Path.GetFileName(path))));
                }
            }
        }

        [Fact]
        public void ResetAndClearMemoryAreAnswered()
        {
            using (TempDatabase db = new TempDatabase())
            using (SerialLink link = new SerialLink(db.Root))
            {
                link.StartSign(0, 0);
                // Connected sets m_Done directly, so each command's wait ends when the
                // communicator reports a connection.
                SignCommunicator communicator = CreateCommunicator(link.HostPort, (s, e) => { Log("Connected"); m_Done.Set(); });

                communicator.ResetSign();
                Assert.True(m_Done.WaitOne(20000));
                // Reset before the second command so its wait cannot pass on the first signal.
                m_Done.Reset();
                communicator.ClearMemory();
                Assert.True(m_Done.WaitOne(20000));
                communicator.Close();

                // ResetSign and ClearMemory are each expected to connect once and raise no other
                // event.
                Assert.Equal(new[] { "Connected", "Connected" }, m_Events.ToArray());
            }
        }

        [Fact]
        public void MessageOfTheWrongSizeFailsTheSend()
        {
            using (TempDatabase db = new TempDatabase())
            using (SerialLink link = new SerialLink(db.Root))
            {
                string[] messageFiles = MakeScheduledMessages(96, 32);
                // The sign is 64 by 16 while both messages state 96 by 32.
                link.StartSign(64, 16);

                SignCommunicator communicator = StartSend(link, messageFiles, false);
                Assert.True(m_Done.WaitOne(60000));
                communicator.Close();

                // The first wrong-sized file ends the whole send: Beta is never tried and the sign
                // does not store Alpha.
                Assert.Equal(new[] { "FileSent Messages.xml", "FileSendFailed Alpha.scb", "MessageSizeError", "ScheduleSendFailed" }, m_Events.ToArray());
                Assert.False(File.Exists(Path.Combine(link.ReceivedFolder, "Alpha.scb")));
            }
        }

        [Fact]
        public void CloseStopsASendInProgress()
        {
            using (TempDatabase db = new TempDatabase())
            using (SerialLink link = new SerialLink(db.Root))
            {
                string[] messageFiles = MakeScheduledMessages(96, 32);
                ManualResetEvent sending = new ManualResetEvent(false);
                SignCommunicator communicator = null;
                communicator = CreateCommunicator(link.HostPort, (s, e) =>
                {
                    communicator.SendSchedule(Common.DatabasePath("Scheduler", "Messages.xml"), messageFiles);
                    // Set after SendSchedule returns, so the Close below comes while the send is
                    // under way.
                    sending.Set();
                });
                communicator.Connect();
                Assert.True(sending.WaitOne(10000));

                communicator.Close();
                int eventsAtClose = m_Events.Count;
                // Two seconds let any events still in flight arrive; none may, and Messages.xml
                // must never be reported sent.
                Thread.Sleep(2000);

                Assert.Equal(eventsAtClose, m_Events.Count);
                Assert.DoesNotContain("FileSent Messages.xml", m_Events);
            }
        }

        [Fact]
        public void ReceivedRecordsParseAndABadCrcIsReportedOnce()
        {
            SizeNackRecord sent = new SizeNackRecord { MessageWidth = 96, MessageHeight = 32, ActualWidth = 64, ActualHeight = 16 };
            byte[] bytes = sent.GetBytes();

            HeaderRecord header = new HeaderRecord();
            header.ReadPreheader(bytes);
            // The post-header starts right after the PreHeaderSize bytes of the pre-header.
            header.ReadPostHeader(bytes.Skip(header.PreHeaderSize).ToArray());
            // The CRC stored in the header must equal one computed over the same bytes.
            Assert.Equal(header.m_CRC, header.GetCRC(bytes));
            SizeNackRecord received = Assert.IsType<SizeNackRecord>(EMCReceiveRecordFactory.GetRecord(header));
            received.ReadData(bytes.Skip(header.PreHeaderSize + 4).ToArray());
            Assert.Equal(new[] { 96, 32, 64, 16 }, new[] { received.MessageWidth, received.MessageHeight, received.ActualWidth, received.ActualHeight }.Select(v => (int)v));

            header.RecordType = (EMCRecordType)99;
            // An unknown record type number is rejected by the factory with
            // ReceiveRecordInvalidException.
            Assert.Throws<ReceiveRecordInvalidException>(() => EMCReceiveRecordFactory.GetRecord(header));

            using (TempDatabase db = new TempDatabase())
            using (SerialLink link = new SerialLink(db.Root))
            {
                SignCommunicator communicator = CreateCommunicator(link.HostPort, (s, e) => m_Done.Set());
                communicator.Connect();
                byte[] bad = new ProcessFinishedRecord().GetBytes();
                // Damages one byte of a valid record so its CRC no longer matches, then writes it
                // from the sign's end of the link.
                bad[4] ^= 0xff;
                link.SignOutput.Write(bad, 0, bad.Length);
                link.SignOutput.Flush();

                Assert.True(m_Done.WaitOne(10000));
                // Gives the receiving side time to handle the record after the connection wait
                // ends.
                Thread.Sleep(500);
                communicator.Close();
                // The bad record is reported once and raises no other event.
                Assert.Equal(new[] { "BadCRCReceived" }, m_Events.ToArray());
            }
        }
    }
}
