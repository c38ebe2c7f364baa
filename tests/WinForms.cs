using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>
    /// Drives WinForms screens the way a person does: on an STA thread, with modal dialogs answered when they open.
    /// </summary>
    public static class WinForms
    {
        private static readonly System.Collections.Concurrent.BlockingCollection<Action> m_Work = new System.Collections.Concurrent.BlockingCollection<Action>();

        /// <summary>
        /// Run on the one UI thread all the screens share, as in the program (Mono's WinForms keeps to one).
        /// </summary>
        public static void Run(Action action)
        {
            Exception failure = null;
            using (ManualResetEvent done = new ManualResetEvent(false))
            {
                m_Work.Add(() =>
                {
                    try { action(); }
                    catch (Exception exception) { failure = exception; }
                    // Set runs even when the action throws, so the caller never waits forever, and
                    // failure is written before the caller reads it.
                    done.Set();
                });
                done.WaitOne();
            }
            if (failure != null)
            {
                // Rethrows on the caller's thread and keeps the original stack trace.
                ExceptionDispatchInfo.Capture(failure).Throw();
            }
        }

        static WinForms()
        {
            Thread thread = new Thread(() =>
            {
                foreach (Action work in m_Work.GetConsumingEnumerable())
                {
                    work();
                }
            });
            // Background, so the test process can exit while this loop still waits for work that
            // never ends.
            thread.IsBackground = true;
            // Must be set before Start; WinForms needs an STA thread.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>
        /// Answer the next dialog of type T once it is shown; the answer closes it (a button's PerformClick, say).
        /// </summary>
        public static void Answer<T>(Action<T> answer) where T : Form
        {
            // This timer ticks only through the UI thread's message loop, so call Answer on that
            // thread before the modal dialog opens; the dialog's loop drives the ticks.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    T dialog = form as T;
                    if (dialog != null && dialog.Visible)
                    {
                        // Stopped before answering so the same dialog is not answered again on a
                        // later tick.
                        timer.Stop();
                        answer(dialog);
                        return;
                    }
                }
            };
            timer.Start();
        }

        public static T Get<T>(Control owner, string name) where T : Control
        {
            // Searches nested controls too and takes the first match; throws if nothing has that
            // name.
            return (T)owner.Controls.Find(name, true)[0];
        }

        public static ToolStripMenuItem Menu(Form form, string name)
        {
            return Find(form.MainMenuStrip.Items, name);
        }

        private static ToolStripMenuItem Find(ToolStripItemCollection items, string name)
        {
            foreach (ToolStripItem item in items)
            {
                ToolStripMenuItem menuItem = item as ToolStripMenuItem;
                // The assignment lets a match found in a submenu be returned; gives null when no
                // item matches.
                if (menuItem != null && (menuItem.Name == name || (menuItem = Find(menuItem.DropDownItems, name)) != null))
                {
                    return menuItem;
                }
            }
            return null;
        }

        /// <summary>
        /// A private field of a screen, such as a PhaseBars menu item.
        /// </summary>
        public static T Field<T>(object owner, string name)
        {
            // Finds only fields declared on the runtime type, not private fields of its base
            // classes.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>
        /// Raise an event of a control as the control itself raises it.
        /// </summary>
        public static void Raise(object owner, string eventName, EventArgs e)
        {
            // Reads the event's backing field, so the event needs at least one handler attached.
            Field<Delegate>(owner, eventName).DynamicInvoke(owner, e);
        }

        public static void Click(LinkLabel link)
        {
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
        }
    }
}
