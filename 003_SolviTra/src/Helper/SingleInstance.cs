/*
 * Creates a session-local named mutex and asks to own it; whether this call created it tells the
 * first copy from later ones. A later copy can call RaiseOtherProcess to restore and focus the
 * main window of another process with the same process name. Dispose releases the mutex only in
 * the copy that owns it, then closes the handle.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;

namespace SolviTra
{
    /// <summary>
    /// Tells whether this is the only running copy of a program, through a named mutex.
    /// </summary>
    public class SingleInstance : IDisposable
    {
        private Mutex m_Mutex;
        private bool m_IsSingleInstance;

        public SingleInstance(string name)
        {
            // With the "Local\" prefix, copies running in other user sessions do not see this
            // mutex.
            m_Mutex = new Mutex(true, "Local\\" + name, out m_IsSingleInstance);
        }

        public bool IsSingleInstance
        {
            get { return m_IsSingleInstance; }
        }

        /// <summary>
        /// Bring the running copy of this program to the front.
        /// </summary>
        public void RaiseOtherProcess()
        {
            Process current = Process.GetCurrentProcess();
            foreach (Process process in Process.GetProcessesByName(current.ProcessName))
            {
                // Skips this process and any process without a main window; only the first match
                // is raised.
                if (process.Id != current.Id && process.MainWindowHandle != IntPtr.Zero)
                {
                    ShowWindow(process.MainWindowHandle, SW_RESTORE);
                    SetForegroundWindow(process.MainWindowHandle);
                    break;
                }
            }
        }

        public void Dispose()
        {
            if (m_Mutex != null)
            {
                // Releasing a mutex that this copy does not own throws, so only the first copy
                // releases it.
                if (m_IsSingleInstance)
                {
                    m_Mutex.ReleaseMutex();
                }
                m_Mutex.Close();
                m_Mutex = null;
            }
        }

        private const int SW_RESTORE = 9;

        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
    }
}
