// Stand-in for the AviFile library (AviManager, VideoStream) that ContentVideo uses to read the
// frames of an AVI file. It reads the file through Debian's ffprobe and ffmpeg instead of the
// Windows AVIFile API: only the members ContentVideo calls.
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;

namespace AviFile
{
    public class AviManager
    {
        private readonly string m_FilePath;

        /// <summary>
        /// The open flag is ignored here: AviFile opens the file for reading when it is true and
        /// creates a new file when it is false. This constructor only checks that the file exists.
        /// </summary>
        public AviManager(string fileName, bool open)
        {
            if (!File.Exists(fileName))
            {
                throw new FileNotFoundException("AVI file not found", fileName);
            }
            m_FilePath = fileName;
        }

        public VideoStream GetVideoStream()
        {
            return new VideoStream(m_FilePath);
        }

        /// <summary>
        /// Run ffprobe or ffmpeg and return what it writes to standard output.
        /// </summary>
        internal static byte[] Run(string program, string arguments)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo(program, arguments);
            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardOutput = true;
            startInfo.RedirectStandardError = true;
            using (Process process = Process.Start(startInfo))
            using (MemoryStream output = new MemoryStream())
            {
                process.ErrorDataReceived += (s, e) => { };
                process.BeginErrorReadLine();
                process.StandardOutput.BaseStream.CopyTo(output);
                process.WaitForExit();
                if (process.ExitCode != 0)
                {
                    throw new IOException(string.Format("{0} {1} failed ({2})", program, arguments, process.ExitCode));
                }
                return output.ToArray();
            }
        }
    }

    public class VideoStream
    {
        private readonly string m_FilePath;
        private readonly int m_CountFrames;
        private readonly double m_FrameRate;

        internal VideoStream(string filePath)
        {
            m_FilePath = filePath;
            string[] facts = System.Text.Encoding.ASCII.GetString(AviManager.Run("ffprobe",
                string.Format("-v error -select_streams v:0 -count_frames -show_entries stream=nb_read_frames,r_frame_rate -of csv=p=0 \"{0}\"", filePath)))
                .Trim().Split(',');
            string[] rate = facts[0].Split('/');
            m_FrameRate = double.Parse(rate[0], CultureInfo.InvariantCulture) / (rate.Length > 1 ? double.Parse(rate[1], CultureInfo.InvariantCulture) : 1);
            m_CountFrames = int.Parse(facts[1], CultureInfo.InvariantCulture);
        }

        public int CountFrames
        {
            get { return m_CountFrames; }
        }

        public double FrameRate
        {
            get { return m_FrameRate; }
        }

        /// <summary>
        /// Empty here. In AviFile this opens the stream's frame decoder that GetBitmap uses; this
        /// GetBitmap runs ffmpeg on each call instead.
        /// </summary>
        public void GetFrameOpen()
        {
        }

        /// <summary>
        /// The frame at the given position (0 is the first).
        /// </summary>
        public Bitmap GetBitmap(int position)
        {
            byte[] bmp = AviManager.Run("ffmpeg", string.Format(
                "-v error -i \"{0}\" -vf \"select=eq(n\\,{1})\" -vsync 0 -frames:v 1 -f image2pipe -vcodec bmp -", m_FilePath, position));
            using (MemoryStream stream = new MemoryStream(bmp))
            {
                return new Bitmap(stream);
            }
        }

        public void GetFrameClose()
        {
        }
    }
}
