// Stand-in for Vlc.DotNet 1.x's VlcContext, the libVLC set-up that SolviTra's Program does
// before the editor starts: the paths, startup options and Initialize/CloseAll it calls.
// There is no libVLC here; Initialize only requires the install folder to exist, as libVLC would.
using System;
using System.Collections.Generic;
using System.IO;

namespace Vlc.DotNet.Core
{
    public enum VlcLogVerbosities
    {
        None = -1,
        Standard = 0,
        Warnings = 1,
        Debug = 2
    }

    public class VlcLogOptions
    {
        public bool LogInFile { get; set; }
        public bool ShowLoggerConsole { get; set; }
        public VlcLogVerbosities Verbosity { get; set; }
    }

    public class VlcStartupOptions
    {
        private readonly List<string> m_Options = new List<string>();
        private readonly VlcLogOptions m_LogOptions = new VlcLogOptions();

        public bool IgnoreConfig { get; set; }

        public VlcLogOptions LogOptions
        {
            get { return m_LogOptions; }
        }

        public void AddOption(string option)
        {
            m_Options.Add(option);
        }
    }

    public static class VlcContext
    {
        private static readonly VlcStartupOptions m_StartupOptions = new VlcStartupOptions();

        public static string LibVlcDllsPath { get; set; }

        public static string LibVlcPluginsPath { get; set; }

        public static VlcStartupOptions StartupOptions
        {
            get { return m_StartupOptions; }
        }

        private static bool m_Initialized;

        public static void Initialize()
        {
            if (!Directory.Exists(LibVlcDllsPath))
            {
                throw new DirectoryNotFoundException("VLC not found at " + LibVlcDllsPath);
            }
            m_Initialized = true;
        }

        public static void CloseAll()
        {
            m_Initialized = false;
        }
    }
}
