// Stand-in for Vlc.DotNet 1.x's WinForms player (VlcControl) and its media classes, as SolviTra's
// VideoEdit uses them. It shows no picture: the media facts (duration, frame rate, video size,
// codec) are read from the file with Debian's ffprobe, and Play/Pause/Stop/Position/Time run a
// clock that raises the time and position events on its own tick, after the fact, as the real
// player does from its own thread; never from inside the Position setter.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Forms;
using Vlc.DotNet.Core;
using Vlc.DotNet.Core.Interops.Signatures.LibVlc.Media;
using Vlc.DotNet.Core.Medias;

namespace Vlc.DotNet.Core
{
    public class VlcEventArgs<TData> : EventArgs
    {
        private readonly TData m_Data;

        public VlcEventArgs(TData data)
        {
            m_Data = data;
        }

        public TData Data
        {
            get { return m_Data; }
        }
    }

    public delegate void VlcEventHandler<TSender, TData>(TSender sender, VlcEventArgs<TData> e);
}

namespace Vlc.DotNet.Core.Interops.Signatures.LibVlc.Media
{
    public enum TrackTypes
    {
        Unknown = -1,
        Audio = 0,
        Video = 1,
        Text = 2
    }

    public struct VideoTrack
    {
        public uint Width;
        public uint Height;
    }

    public class MediaTrackInfo
    {
        public TrackTypes Type;
        public string CodecName;
        public VideoTrack Video;
    }
}

namespace Vlc.DotNet.Core.Medias
{
    public abstract class MediaBase
    {
        public abstract MediaTrackInfo[] TrackInfos { get; }
        internal abstract TimeSpan Duration { get; }
        internal abstract double FrameRate { get; }
    }

    /// <summary>
    /// A media file, whose facts ffprobe reads the first time they are asked for.
    /// </summary>
    public class PathMedia : MediaBase
    {
        private readonly string m_Path;
        private MediaTrackInfo[] m_TrackInfos;
        private TimeSpan m_Duration;
        private double m_FrameRate;

        public PathMedia(string path)
        {
            m_Path = path;
        }

        public override MediaTrackInfo[] TrackInfos
        {
            get { Parse(); return m_TrackInfos; }
        }

        internal override TimeSpan Duration
        {
            get { Parse(); return m_Duration; }
        }

        internal override double FrameRate
        {
            get { Parse(); return m_FrameRate; }
        }

        private void Parse()
        {
            if (m_TrackInfos != null)
            {
                return;
            }
            ProcessStartInfo startInfo = new ProcessStartInfo("ffprobe", string.Format(
                "-v error -show_entries format=duration:stream=codec_type,codec_name,width,height,avg_frame_rate -of compact \"{0}\"", m_Path));
            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardOutput = true;
            List<MediaTrackInfo> tracks = new List<MediaTrackInfo>();
            using (Process process = Process.Start(startInfo))
            {
                string line;
                while ((line = process.StandardOutput.ReadLine()) != null)
                {
                    Dictionary<string, string> fields = new Dictionary<string, string>();
                    foreach (string field in line.Split('|'))
                    {
                        int equals = field.IndexOf('=');
                        if (equals > 0)
                        {
                            fields[field.Substring(0, equals)] = field.Substring(equals + 1);
                        }
                    }
                    if (line.StartsWith("format"))
                    {
                        m_Duration = TimeSpan.FromSeconds(Number(fields, "duration"));
                    }
                    else if (line.StartsWith("stream"))
                    {
                        MediaTrackInfo track = new MediaTrackInfo();
                        track.CodecName = fields.ContainsKey("codec_name") ? fields["codec_name"] : "";
                        track.Type = TrackTypes.Unknown;
                        if (fields.ContainsKey("codec_type") && fields["codec_type"] == "video")
                        {
                            track.Type = TrackTypes.Video;
                            track.Video.Width = (uint)Number(fields, "width");
                            track.Video.Height = (uint)Number(fields, "height");
                            string[] rate = fields["avg_frame_rate"].Split('/');
                            double denominator = rate.Length > 1 ? double.Parse(rate[1], CultureInfo.InvariantCulture) : 1;
                            m_FrameRate = denominator > 0 ? double.Parse(rate[0], CultureInfo.InvariantCulture) / denominator : 0;
                        }
                        else if (fields.ContainsKey("codec_type") && fields["codec_type"] == "audio")
                        {
                            track.Type = TrackTypes.Audio;
                        }
                        tracks.Add(track);
                    }
                }
                process.WaitForExit();
            }
            m_TrackInfos = tracks.ToArray();
        }

        private static double Number(Dictionary<string, string> fields, string name)
        {
            double value;
            return fields.ContainsKey(name) && double.TryParse(fields[name], NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
        }
    }
}

namespace Vlc.DotNet.Forms
{
    /// <summary>
    /// IsMute and Volume are plain stored values in this stub and reach no audio output, unlike
    /// Vlc.DotNet, where they set libvlc's mute state and volume.
    /// </summary>
    public class VlcAudioProperties
    {
        public bool IsMute { get; set; }
        public int Volume { get; set; }
    }

    public class VlcControl : Control
    {
        private readonly List<MediaBase> m_Medias = new List<MediaBase>();
        private readonly VlcAudioProperties m_AudioProperties = new VlcAudioProperties();
        private readonly Timer m_Clock = new Timer();
        private MediaBase m_Media;
        private TimeSpan m_Time;
        private DateTime m_ClockStart;
        private TimeSpan m_TimeAtStart;
        private TimeSpan m_TimeReported;
        private bool m_Playing;

        public VlcControl()
        {
            m_Clock.Interval = 40;
            m_Clock.Tick += Clock_Tick;
        }

        public event VlcEventHandler<VlcControl, TimeSpan> TimeChanged;
        public event VlcEventHandler<VlcControl, long> LengthChanged;
        public event VlcEventHandler<VlcControl, EventArgs> Playing;
        public event VlcEventHandler<VlcControl, EventArgs> Paused;
        public event VlcEventHandler<VlcControl, EventArgs> Stopped;
        public event VlcEventHandler<VlcControl, float> PositionChanged;
        public event VlcEventHandler<VlcControl, EventArgs> EndReached;

        /// <summary>
        /// Rate is only stored in this stub, and Clock_Tick always moves the time on at wall-clock
        /// speed, unlike Vlc.DotNet, where setting Rate passes it to libvlc and playback speeds up
        /// or slows down.
        /// </summary>
        public float Rate { get; set; }

        public IList<MediaBase> Medias
        {
            get { return m_Medias; }
        }

        public MediaBase Media
        {
            get { return m_Media; }
            set
            {
                Stop();
                m_Media = value;
                m_Medias.Add(value);
            }
        }

        public VlcAudioProperties AudioProperties
        {
            get { return m_AudioProperties; }
        }

        public double FPS
        {
            get { return m_Media != null ? m_Media.FrameRate : 0; }
        }

        public TimeSpan Duration
        {
            get { return m_Media != null ? m_Media.Duration : TimeSpan.Zero; }
        }

        public bool IsPlaying
        {
            get { return m_Playing; }
        }

        public TimeSpan Time
        {
            get { return m_Time; }
        }

        public float Position
        {
            get { return Duration.Ticks > 0 ? (float)(m_Time.Ticks / (double)Duration.Ticks) : 0; }
            set { Seek(TimeSpan.FromTicks((long)(Duration.Ticks * (double)value))); }
        }

        public void Play()
        {
            if (m_Media == null || IsPlaying)
            {
                return;
            }
            if (LengthChanged != null)
            {
                LengthChanged(this, new VlcEventArgs<long>((long)Duration.TotalMilliseconds));
            }
            m_TimeAtStart = m_Time;
            m_ClockStart = DateTime.Now;
            m_Playing = true;
            m_Clock.Start();
            if (Playing != null)
            {
                Playing(this, new VlcEventArgs<EventArgs>(EventArgs.Empty));
            }
        }

        public void Pause()
        {
            if (IsPlaying)
            {
                m_Playing = false;
                if (Paused != null)
                {
                    Paused(this, new VlcEventArgs<EventArgs>(EventArgs.Empty));
                }
            }
        }

        public void Stop()
        {
            if (m_Media != null)
            {
                m_Playing = false;
                m_Time = TimeSpan.Zero;
                if (Stopped != null)
                {
                    Stopped(this, new VlcEventArgs<EventArgs>(EventArgs.Empty));
                }
            }
        }

        private void Seek(TimeSpan time)
        {
            m_Time = time < Duration ? time : Duration;
            m_TimeAtStart = m_Time;
            m_ClockStart = DateTime.Now;
            m_Clock.Start();
        }

        /// <summary>
        /// Moves the time on while playing, and reports a time that has changed since the last tick.
        /// </summary>
        private void Clock_Tick(object sender, EventArgs e)
        {
            if (m_Playing)
            {
                TimeSpan time = m_TimeAtStart + (DateTime.Now - m_ClockStart);
                if (time >= Duration)
                {
                    m_Playing = false;
                    m_Clock.Stop();
                    m_Time = Duration;
                    if (EndReached != null)
                    {
                        EndReached(this, new VlcEventArgs<EventArgs>(EventArgs.Empty));
                    }
                    return;
                }
                m_Time = time;
            }
            else
            {
                m_Clock.Stop();
            }
            if (m_Time == m_TimeReported)
            {
                return;
            }
            m_TimeReported = m_Time;
            if (TimeChanged != null)
            {
                TimeChanged(this, new VlcEventArgs<TimeSpan>(m_Time));
            }
            if (PositionChanged != null)
            {
                PositionChanged(this, new VlcEventArgs<float>(Position));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_Clock.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
