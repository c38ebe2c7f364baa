/*
 * Imports a short generated clip through the editor's video panel and follows the result into the
 * layer, the frame files on disk, a rendered frame and a saved message. Pump and ShowsMessageBox
 * keep the UI thread's message loop running while the test waits for the import or watches for
 * message boxes.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SolviTra;
using SolviTra.Classes;
using SolviTra.Controls;
using Xunit;

namespace Tests
{
    [Collection("Database")]
    public class VideoTests
    {
        /// <summary>
        /// A one second, 64 x 32 clip of ten frames, made with ffmpeg.
        /// </summary>
        private static string MakeClip(string folder)
        {
            string path = Path.Combine(folder, "clip.mp4");
            // ffmpeg must be on the PATH, and the call blocks until it exits. At 10 frames per
            // second for one second, the clip has the ten frames checked later.
            Process.Start(new ProcessStartInfo("ffmpeg", "-v error -y -f lavfi -i testsrc=size=64x32:rate=10:duration=1 -pix_fmt yuv420p \"" + path + "\"")
            { UseShellExecute = false }).WaitForExit();
            return path;
        }

        private static void Pump(Func<bool> done)
        {
            // Runs at most 3000 rounds of 10 ms, about 30 seconds, and returns quietly on timeout,
            // so callers assert the condition afterwards.
            for (int i = 0; i < 3000 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Whether the action shows a message box (which is then closed).
        /// </summary>
        private static bool ShowsMessageBox(Action action)
        {
            bool shown = false;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            // Ticks on the UI thread during a message box's modal loop and closes any form whose
            // type name is MessageBoxForm. A box appearing after action returns is missed, because
            // the timer is disposed by then.
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(form => form.GetType().Name == "MessageBoxForm").ToArray())
                {
                    shown = true;
                    form.Close();
                }
            };
            timer.Start();
            action();
            timer.Dispose();
            return shown;
        }

        [Fact]
        public void ClipLoadedIntoVideoEditIsImportedAsFramesThatDrawAndSave()
        {
            using (TempDatabase db = new TempDatabase())
            {
                WinForms.Run(() =>
                {
                    using (MainForm mainForm = MainFormTests.StartEditor())
                    {
                        WinForms.Get<TabControl>(mainForm, "tabSide").SelectedTab = WinForms.Get<TabPage>(mainForm, "tabVideo");
                        Application.DoEvents();
                        VideoEdit videoEdit = WinForms.Field<VideoEdit>(mainForm, "m_VideoEdit");
                        Assert.True(videoEdit.SetVideo(MakeClip(db.Root)));
                        Assert.Equal(10, WinForms.Get<NumericUpDown>(videoEdit, "numericUpDownNumFrames").Value);
                        Assert.Equal(new Size(64, 32), WinForms.Field<Size>(videoEdit, "m_VideoSize"));

                        WinForms.Get<NumericUpDown>(videoEdit, "numericUpDownCurrentFrame").Value = 7;
                        Assert.False(ShowsMessageBox(videoEdit.Play));

                        string folder = Environment.CurrentDirectory;
                        Environment.CurrentDirectory = db.Root;
                        try
                        {
                            // GetResult rethrows the task's own exception rather than an
                            // AggregateException. The finally restores the current directory for
                            // later tests.
                            Assert.ThrowsAny<Exception>(() => VideoConverter.ConvertVideo(Path.Combine(db.Root, "clip.mp4"), db.Root, 10, Size.Empty,
                                TimeSpan.Zero, TimeSpan.FromSeconds(1)).GetAwaiter().GetResult());
                        }
                        finally
                        {
                            Environment.CurrentDirectory = folder;
                        }

                        ContentVideo video = null;
                        // The handler is attached before the click. The wait also needs the main
                        // form enabled again.
                        videoEdit.VideoImported += (sender, e) => video = e.videoLayer;
                        WinForms.Get<Button>(videoEdit, "button1").PerformClick();
                        Pump(() => video != null && mainForm.Enabled);
                        Assert.True(mainForm.Enabled);

                        Assert.Same(video, Global.LayerContent);
                        Assert.Equal(10, video.VideoFrames);
                        // Each frame is expected as one bitmap in the layer's resource folder.
                        Assert.Equal(10, Directory.GetFiles(video.ResourcePath, "*.bmp").Length);
                        Assert.Equal(video.LayerFrames, video.ShowFrames);
                        using (Bitmap frame = ModelTests.Render(Global.SignMessage, 5))
                        {
                            // Row 16 of frame 5 must have a non-black pixel in columns 0 to 95.
                            Assert.Contains(Enumerable.Range(0, 96), x => frame.GetPixel(x, 16).ToArgb() != Color.Black.ToArgb());
                        }

                        MainFormTests.SaveAs(mainForm, "Clip");
                        MainFormTests.Open(mainForm, "Clip");
                        ContentVideo read = Assert.IsType<ContentVideo>(Global.LayerContent);
                        // The reopened layer keeps the same resource folder, which must still
                        // exist.
                        Assert.Equal(video.ResourcePath, read.ResourcePath);
                        Assert.Equal(10, read.VideoFrames);
                        Assert.True(Directory.Exists(read.ResourcePath));
                    }
                });
            }
        }
    }
}
