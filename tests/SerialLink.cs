using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using SerialSignCommunicator;

namespace Tests
{
    /// <summary>
    /// A socat pseudo-terminal pair standing in for the serial cable: HostPort is opened by
    /// SignCommunicator, SignPort by the stand-in sign (or by a test acting as the sign).
    /// </summary>
    public sealed class SerialLink : IDisposable
    {
        public readonly string HostPort;
        public readonly string SignPort;
        public readonly string ReceivedFolder;
        private readonly Process m_Socat;
        private FileStream m_SignInput;
        private FileStream m_SignOutput;

        public SerialLink(string folder)
        {
            HostPort = Path.Combine(folder, "ttyHost");
            SignPort = Path.Combine(folder, "ttySign");
            ReceivedFolder = Path.Combine(folder, "Sign");
            Directory.CreateDirectory(ReceivedFolder);
            // raw and echo=0 make the ptys pass bytes unaltered and keep written data from coming
            // back to the writer.
            m_Socat = Process.Start(new ProcessStartInfo("socat",
                string.Format("pty,raw,echo=0,link={0} pty,raw,echo=0,link={1}", HostPort, SignPort)) { UseShellExecute = false });
            // socat creates the links some time after it starts, so wait up to 100 × 50 ms = 5 s.
            // The constructor returns even if they never appear.
            for (int i = 0; i < 100 && !(File.Exists(HostPort) && File.Exists(SignPort)); i++)
            {
                Thread.Sleep(50);
            }
        }

        public Stream SignInput
        {
            // A buffer size of 1 keeps bytes from being held back in the FileStream.
            // FileShare.ReadWrite is needed because the same pty is opened once to read and once
            // to write.
            get { return m_SignInput ?? (m_SignInput = new FileStream(SignPort, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1)); }
        }

        public Stream SignOutput
        {
            get { return m_SignOutput ?? (m_SignOutput = new FileStream(SignPort, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1)); }
        }

        /// <summary>
        /// Start the stand-in sign on the sign end; a size of 0 x 0 accepts every message.
        /// </summary>
        public void StartSign(ushort width, ushort height)
        {
            StandInSign sign = new StandInSign(SignInput, SignOutput, ReceivedFolder, width, height);
            // The IOException raised when the link closes ends the sign thread quietly. As a
            // background thread it cannot keep the test run alive.
            new Thread(() => { try { sign.Run(); } catch (IOException) { } }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            if (!m_Socat.HasExited)
            {
                m_Socat.Kill();
            }
            // Waiting for exit makes sure the pty links are gone before TempDatabase deletes the
            // folder, since the link is disposed first.
            m_Socat.WaitForExit();
        }
    }
}
