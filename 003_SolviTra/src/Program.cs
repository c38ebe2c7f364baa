/*
 * Starts the application only if no other instance reported by SingleInstance is running,
 * otherwise hands off to the running one via RaiseOtherProcess. It picks the VLC install folders
 * by OS bitness and stops if the DLL folder is missing. It then sets libVLC startup options,
 * initializes VlcContext, runs MainForm, and shuts VLC down once the form closes.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using Vlc.DotNet.Core;
using System.IO;

namespace SolviTra {
    static class Program {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main() {
            // The assembly name is the key for detecting another instance, and the using block
            // keeps the singleton alive and undisposed for the whole run.
            using (SingleInstance singleton = new SingleInstance(Assembly.GetExecutingAssembly().GetName().Name)) {
                if (singleton.IsSingleInstance) {
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    /// Select the correct VLC bit version
                    if (Environment.Is64BitOperatingSystem) {
                        VlcContext.LibVlcDllsPath = @"C:\Program Files (x86)\VideoLAN\VLC\";
                        VlcContext.LibVlcPluginsPath = @"C:\Program Files (x86)\VideoLAN\VLC\plugins\";
                    } else {
                        VlcContext.LibVlcDllsPath = @"C:\Program Files\VideoLAN\VLC\";
                        VlcContext.LibVlcPluginsPath = @"C:\Program Files\VideoLAN\VLC\plugins\";
                    }
                    /// Check that all required VLC directories exist
                    if (!Directory.Exists(VlcContext.LibVlcDllsPath)) {
                        MessageBox.Show(string.Format("Error: VLC not found at {0}", VlcContext.LibVlcDllsPath));
                        Application.Exit();
                        // Returning here ends Main before VlcContext.Initialize or Application.Run
                        // are reached.
                        return;
                    }
                    /// Set startup options for the VLC Player
                    VlcContext.StartupOptions.IgnoreConfig = true;
                    VlcContext.StartupOptions.LogOptions.LogInFile = true;
                    VlcContext.StartupOptions.LogOptions.ShowLoggerConsole = true;
                    VlcContext.StartupOptions.LogOptions.Verbosity = VlcLogVerbosities.None;
                    VlcContext.StartupOptions.AddOption("--no-video-title-show");
                    VlcContext.StartupOptions.AddOption("--play-and-stop");
                    // 2147483647 is Int32.MaxValue, so the hide timeout in practice never elapses
                    // during a session.
                    VlcContext.StartupOptions.AddOption("--mouse-hide-timeout=2147483647");
                    /// Initialize libVLC and make sure that folders are correct
                    VlcContext.Initialize();
                    /// Turn on debug buffer
                    System.Diagnostics.Debug.AutoFlush = true;
                    /// Start the main window
                    Application.Run(new MainForm());
                    // Runs only after Application.Run returns, that is, after MainForm has closed,
                    // and before the singleton is disposed.
                    VlcContext.CloseAll();
                    return;
                }
                // Another instance is already running, so this one calls RaiseOtherProcess and
                // exits without touching VLC.
                singleton.RaiseOtherProcess();
                return;
            }
        }
    }
}
