/*
 * Extracts a video's frames as numbered bitmap files by running ffmpeg.exe as a child process,
 * with a progress dialog shown while it runs. ConvertVideo builds the command line, starts the
 * process and hands its standard error to ReadLines. ReadLines passes each line to UpdateProgress,
 * which moves the dialog's bar. Cancelling the dialog ends in a VideoConverterException with
 * OperatorAbort, which ConvertVideo catches to kill the process and then throws to its caller.
 */
using System;

using SolviTra;
using System.Threading.Tasks;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Drawing;
using SolviTra.Dialogs;
using System.Windows.Forms;

namespace SolviTra.Classes
{
    class VideoConverter
    {
        /// <summary>
        /// Given as a bare file name, so Process.Start has to find it through the normal executable
        /// search.
        /// </summary>
        public static readonly String ConverterFile = "ffmpeg.exe";

        /// <summary>
        /// Uses the first time=HH:MM:SS in an ffmpeg status line as a fraction of EndTime; lines
        /// without it leave the dialog unchanged. Fractional seconds fall outside the match, so
        /// time=00:00:30.50 counts as 30 s, and with a 2 minute EndTime that gives 30 / 120 = 0.25.
        /// </summary>
        private static void UpdateProgress(String line, TimeSpan EndTime, ProgressDialog progressDialog)
        {
            var rgx = new Regex(@"time=([0-9]+):([0-9]+):([0-9]+)");
            float Progress = 1;
            MatchCollection matches = rgx.Matches(line);
            if (matches.Count > 0)
            {
                GroupCollection groupCollection = matches[0].Groups;
                if (groupCollection.Count > 3)
                {
                    try
                    {
                        int hours = int.Parse(groupCollection[1].Value);
                        int mins = int.Parse(groupCollection[2].Value);
                        int secs = int.Parse(groupCollection[3].Value);
                        TimeSpan CurrTime = new TimeSpan(hours, mins, secs);
                        double endTotalSecs = EndTime.TotalSeconds;
                        Progress = 1;
                        // A zero or negative EndTime would divide by zero or give a negative
                        // fraction, so the value stays at 1.
                        if (endTotalSecs > 0)
                        {
                            Progress = (float)(CurrTime.TotalSeconds / endTotalSecs);
                        }
                        progressDialog.SetProgress(Progress);
                    }
                    catch (Exception e_)
                    {
                        throw e_;
                    }
                }
            }
            return;
        }


        /// <summary>
        /// Shows the dialog and reads until the stream ends. Cancel is checked only after each
        /// ReadLineAsync returns, so it takes effect when the next line arrives. The dialog is
        /// closed before a cancel becomes an OperatorAbort exception. A null reader shows nothing
        /// and returns true.
        /// </summary>
        private static async Task<Boolean> ReadLines(System.IO.StreamReader reader, TimeSpan EndTime)
        {
            var result = true;
            bool cancel = false;

            if (reader != null)
            {
                ProgressDialog progressDialog = new ProgressDialog();
                if (progressDialog != null)
                {
                    try
                    {
                        progressDialog.Text = "Importing Video";
                        progressDialog.Show();
                        while (true)
                        {
                            String line = await reader.ReadLineAsync();
                            if (line != null)
                            {
                                UpdateProgress(line, EndTime, progressDialog);
                            }

                            if (progressDialog.DialogResult == DialogResult.Cancel)
                            {
                                cancel = true;
                            }


                            if (line == null || cancel)
                            {
                                break;
                            }
                        }
                    }
                    catch (ProgressDialogException e_)
                    {
                        result = false;
                        throw e_;
                    }
                    finally
                    {
                        progressDialog.Close();
                    }

                    if (cancel)
                    {
                        throw new VideoConverterException(VideoConverterException.ErrorCodes.OperatorAbort);
                    }
                }
            }

            return result;
        }

        public static async Task ConvertVideo(String inputFileName, String outputFileName, double framerate, Size size, TimeSpan start, TimeSpan end)
        {
            int sizeWidth = size.Width;
            int sizeHeight = size.Height;
            Double startTotalSecs = start.TotalSeconds;
            Double endTotalSecs = end.TotalSeconds;
            bool ConversionCompleted = false;
            StreamReader streamReader = null;

            // A single space keeps the arguments apart when no rate is given; InvariantCulture
            // keeps a decimal point, so 29.97 gives " -r 29.97 " on any locale.
            String framerateString = " ";
            if (framerate > 0)
            {
                framerateString = String.Format(CultureInfo.InvariantCulture, " -r {0} ", framerate);
            }

            String argument;
            // A zero width or height leaves out -s so the source size is kept; 640 by 480 gives -s
            // 640x480. outputFileName is a folder, and %d.bmp numbers the frames 1.bmp, 2.bmp and
            // on.
            if (sizeWidth == 0 || sizeHeight == 0)
            {
                argument = String.Format(@"-i ""{0}"" -vcodec bmp -an -sn -y {1} ""{2}""", inputFileName, framerateString, Path.Combine(outputFileName, "%d.bmp"));
            }
            else
            {
                argument = String.Format(@"-i ""{0}"" -vcodec bmp -an -sn -y {1} -s {2}x{3} ""{4}""", inputFileName, framerateString, sizeWidth, sizeHeight, Path.Combine(outputFileName, "%d.bmp"));
            }

            ProcessStartInfo processStartInfo = new ProcessStartInfo(VideoConverter.ConverterFile, argument);
            // Redirecting the output streams requires UseShellExecute to be false.
            processStartInfo.UseShellExecute = false;

            processStartInfo.CreateNoWindow = true;
            processStartInfo.RedirectStandardOutput = true;
            processStartInfo.RedirectStandardError = true;

            Process process = null;
            bool abort = false;
            try
            {
                process = Process.Start(processStartInfo);
                // ffmpeg writes its time= status lines to standard error, so that stream drives
                // the progress.
                streamReader = process.StandardError;
                await ReadLines(streamReader, end);

                // ReadLines returns only once the stream has ended, so the wait comes after the
                // output is drained.
                process.WaitForExit();
                process.Close();
                ConversionCompleted = true;
            }
            catch (Exception e_)
            {
                // A cancel is remembered and handled in finally; any other failure kills a
                // still-running process and is rethrown unchanged.
                if (e_ is VideoConverterException)
                {
                    VideoConverterException ve = (VideoConverterException)e_;

                    if (ve.ErrorCode == VideoConverterException.ErrorCodes.OperatorAbort)
                    {
                        abort = true;
                    }
                }
                else
                {
                    if (process != null)
                    {
                        if (!process.HasExited)
                        {
                            process.Kill();
                        }
                        process.Close();
                    }
                    throw;
                }
            }
            finally
            {
                // After a cancel the process is killed and the caller receives a new OperatorAbort
                // exception.
                if (abort)
                {
                    process.Kill();
                    process.Close();
                    throw new VideoConverterException(VideoConverterException.ErrorCodes.OperatorAbort);
                }

                if (streamReader != null)
                {
                    streamReader.Close();
                    streamReader.Dispose();
                }
            }
        }
    }
}
