/*
 * Uploads a scheduler file and its message files to a sign over a serial port, and shows the
 * progress in a WPF window. At startup the constructor fills the send list and loads settings from
 * an XML file and then the command line; it may instead raise an already running instance and shut
 * down. Go (or auto-connect) reads the chosen port and baud rate on the UI thread and starts a
 * worker thread. The worker builds a SignCommunicator, subscribes the window's handlers to its
 * events and connects; OnConnect then starts the schedule send. The counters reset by
 * PopulateSendFiles and advanced by the file events drive the per-file bar, the overall bar and
 * the time estimate, while Reset and Clear Memory build their own communicator on the UI thread
 * with fewer handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.IO.Ports;
using System.IO;
using System.Threading;
using System.Diagnostics;
using System.Xml;
using SolviTra;

namespace SerialSignCommunicator
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Worker started by Connect. Window_Closing aborts and joins it while it is alive;
        /// DispatchCloseErrorMessage nulls it so that a close started from this thread does not
        /// wait on itself.
        /// </summary>
        private Thread m_ConnectThread;
        /// <summary>
        /// Built first thing in the constructor from the assembly name and disposed at the end of
        /// Window_Closing.
        /// </summary>
        public SingleInstance m_SingleInstanceChecker;
        /// <summary>
        /// Sum of SendFileListItem.FileLength over every queued file, scheduler file included; it
        /// is the byte total behind the overall estimate.
        /// </summary>
        private long m_TotalDataSize;
        /// <summary>
        /// Bytes of files already finished (sent, or reported as duplicates); UpdateFileSendPercent
        /// adds the current file's partial bytes on top.
        /// </summary>
        private long m_TotalDataSent;
        /// <summary>
        /// Number of files queued by PopulateSendFiles; each one adds
        /// SignCommunicator.ExtraSecondsPerFile to the estimated total time.
        /// </summary>
        private int m_NumFilesToSend;
        /// <summary>
        /// Number of successful sends; each one adds ExtraSecondsPerFile to the estimated elapsed
        /// time.
        /// </summary>
        private int m_FilesSent;
        /// <summary>
        /// Turned on by a nonzero AutoSend setting or a fourth command-line argument of "1"; it is
        /// read once, in Window_Loaded.
        /// </summary>
        private bool m_AutoConnect;
        /// <summary>
        /// Turned on by a nonzero Debug setting or a fifth command-line argument of "1"; it shows
        /// DebugExpander in Window_Loaded.
        /// </summary>
        private bool m_DebugMode;
        /// <summary>
        /// Left at the bool default of false unless the settings file turns it on; the constructor
        /// reads it only after LoadSettings.
        /// </summary>
        private bool m_AllowMultipleInstances;
        /// <summary>
        /// Raised once per success or failure; PopulateSendFiles does not reset these two counters,
        /// so they keep growing across runs.
        /// </summary>
        private int m_TotalSuccesses;
        private int m_TotalFailures;

        /// <summary>
        /// Replaced by a new instance on every connect attempt, reset and clear; Window_Closing
        /// closes whichever instance is current.
        /// </summary>
        private SignCommunicator m_SignCommunicator;
        /// <summary>
        /// Writers over ReceiveTextBox and SendTextBox that are handed to the communicator; they
        /// are recreated along with each communicator.
        /// </summary>
        private TextBoxStreamWriter m_ReceiveWriter;
        private TextBoxStreamWriter m_SendWriter;

        //Scheduler stuff
        private string m_SchedulerDirectory;
        /// <summary>
        /// Messages.xml inside the scheduler directory; it is always the first item in the send
        /// list and the first argument to SendSchedule.
        /// </summary>
        private string m_SchedulerFilePath;
        /// <summary>
        /// Message paths from Schedules.GetScheduledMessageList, refreshed on each
        /// PopulateSendFiles; they go after the scheduler file.
        /// </summary>
        private string[] m_MessageFilePaths;

        /// <summary>
        /// Each field holds only the most recently added bar, and the remove calls hide whichever
        /// bar the field holds at that moment.
        /// </summary>
        private ProgressBar m_ConnectingProgressBar;
        private ProgressBar m_FileSendingProgressBar;

        /// <summary>
        /// Picks the formatting in UpdateStatusTextBox: Normal stays unstyled, Error is red and
        /// bold, and Success is green.
        /// </summary>
        private enum StatusTextStyle
        {
            Normal,
            Error,
            Success,
        }


        /// <summary>
        /// Initialize the main window.
        /// </summary>
        public MainWindow()
        {
            // Built before InitializeComponent, but only checked later, because whether a second
            // instance may run comes from the settings file.
            m_SingleInstanceChecker = new SingleInstance(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name);

            InitializeComponent();
            m_AutoConnect = false;
            m_DebugMode = false;

            // Path to the directory where the scheduler files reside.
            m_SchedulerDirectory = Common.DatabasePath("Scheduler", null);
            // A file of the scheduler directory under the database path; it is sent before every
            // message file.
            m_SchedulerFilePath = Common.DatabasePath("Scheduler", "Messages.xml");
            OverallProgressBar.Visibility = System.Windows.Visibility.Hidden;

            m_TotalDataSize = 0;
            m_TotalDataSent = 0;
            m_NumFilesToSend = 0;
            m_FilesSent = 0;
            m_TotalSuccesses = 0;
            m_TotalFailures = 0;

            // The order matters. The combo sources must exist before LoadSettings, because
            // SetComPort and SetBaudRate select only items already present. The instance check
            // needs the flag from LoadSettings. The command line runs last so that its values
            // override the file.
            try
            {
                PopulateSendFiles();
                ComPortComboBox.ItemsSource = new ComPortCollection();
                BaudRateComboBox.ItemsSource = new BaudRateCollection();
                LoadSettings();

                if (!m_AllowMultipleInstances)
                {
                    // When another instance is running, that instance is raised and this one shuts
                    // down. Shutdown does not end the constructor, so the return is what skips the
                    // command-line handling.
                    if (!m_SingleInstanceChecker.IsSingleInstance)
                    {
                        // Raising other process
                        m_SingleInstanceChecker.RaiseOtherProcess();
                        Application.Current.Shutdown();
                        return;
                    }
                }

                HandleCommandLineArguments();
            }
            catch (Exception ex)
            {
                // Any exception that escapes setup, including one rethrown by PopulateSendFiles,
                // is shown as fatal and the application shuts down.
                MessageBox.Show(this, ex.Message, "Fatal Error", MessageBoxButton.OK, MessageBoxImage.Error);
                Application.Current.Shutdown();
            }
        }

        /// <summary>
        /// Displays a message box about the file not found error unless e is not a FileNotFoundException
        /// </summary>
        /// <param name="e"></param>
        /// <returns> returns true if e is a FileNotFoundException</returns>
        private bool HandleFileNotFoundException(Exception e)
        {
            bool handled = false;
            if (e is FileNotFoundException)
            {
                string message = e.Message;
                handled = true;

                // The extra text tells the user how to regenerate the file. Exceptions of any
                // other type return false, so the caller rethrows them.
                message += "\n\n Please try re-opening the message in SolviTra and exporting it to the scheduler before sending";
                MessageBox.Show(this, message, "Fatal Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            return handled;
        }

        /// <summary>
        /// Reads the message scheduler files and populates the send file list That the user sees.
        /// </summary>
        private void PopulateSendFiles()
        {
            m_MessageFilePaths = SolviTra.Schedules.GetScheduledMessageList();
            // The counters are reset here so that each run's estimate starts from zero; Go, Reset
            // and Clear Memory all pass through this method.
            m_TotalDataSize = 0;
            m_TotalDataSent = 0;
            m_NumFilesToSend = 0;
            m_FilesSent = 0;
            try
            {
                SendFileNameListBox.Items.Clear();

                // The scheduler file is queued first and the messages follow. For example, two
                // message files give three list items, m_NumFilesToSend of 3, and an
                // m_TotalDataSize equal to the sum of the three lengths.
                SendFileListItem sendFile = new SendFileListItem(m_SchedulerFilePath);
                SendFileNameListBox.Items.Add(sendFile);
                m_TotalDataSize += sendFile.FileLength;
                m_NumFilesToSend++;

                foreach (string filePath in m_MessageFilePaths)
                {
                    sendFile = new SendFileListItem(filePath);
                    m_TotalDataSize += sendFile.FileLength;
                    SendFileNameListBox.Items.Add(sendFile);
                    m_NumFilesToSend++;
                }
            }
            catch (Exception e)
            {
                // A missing file shows its message and asks for shutdown instead of propagating.
                // Other errors are rethrown to the caller, where the constructor's catch reports
                // them as fatal.
                if (HandleFileNotFoundException(e))
                {
                    Application.Current.Shutdown();
                }
                else
                {
                    throw e;
                }
            }
        }

        /// <summary>
        /// Delegate types like this one wrap a method so that Dispatcher.Invoke, which takes a
        /// Delegate and an argument array, can run it on the window's thread.
        /// </summary>
        private delegate void PopulateSendFilesHandler();

        /// <summary>
        /// We need to call this on the application thread, which isn't necessarily the same as where the button event happens.
        /// </summary>
        private void DispatchPopulateSendFiles()
        {
            // Invoke is synchronous, so EstablishConnection waits until the list and counters are
            // rebuilt before it connects. Touching the list box from the worker directly would
            // throw.
            this.Dispatcher.Invoke(new PopulateSendFilesHandler(PopulateSendFiles));
        }

        private void ResetTextBoxes()
        {
            // Clearing the blocks also removes any progress-bar containers that were added to the
            // status log.
            StatusTextBox.Document.Blocks.Clear();
            SendTextBox.Clear();
            ReceiveTextBox.Clear();
        }

        private delegate void ResetTextBoxesHandler();

        private void DispatchResetTextBoxes()
        {
            this.Dispatcher.Invoke(new ResetTextBoxesHandler(ResetTextBoxes));
        }

        /// <summary>
        /// Loads the settings.
        /// </summary>
        public void LoadSettings()
        {
            XmlDocument doc = new XmlDocument();

            if (doc != null)
            {
                // The settings file is looked up in the executable's directory. When it is absent,
                // SaveDefaultSettings is called before reading; OpenText throws if the file still
                // does not exist, and the constructor reports that as fatal.
                string settingsPath = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, SignCommunicatorSettings.SettingsFileName);
                if (!System.IO.File.Exists(settingsPath))
                {
                    SignCommunicatorSettings.SaveDefaultSettings();
                }

                using (StreamReader r = File.OpenText(settingsPath))
                {
                    doc.Load(r);

                    // Each setting is found by tag anywhere in the document. Nodes are handled in
                    // document order, so if a tag repeats, the last valid value wins.
                    XmlNodeList baudRateList = doc.GetElementsByTagName("BaudRate");
                    int baudrate;
                    foreach (XmlNode node in baudRateList)
                    {
                        // Text that is not an integer is ignored, and SetBaudRate ignores rates
                        // that are not in the list, so the current selection stays.
                        try
                        {
                            baudrate = int.Parse(node.InnerText);
                            SetBaudRate(baudrate);
                        }
                        catch
                        {

                        }
                    }

                    XmlNodeList comPortList = doc.GetElementsByTagName("ComPort");
                    foreach (XmlNode node in comPortList)
                    {
                        // A port name that is not in the current port list leaves the selection
                        // unchanged.
                        SetComPort(node.InnerText);
                    }

                    XmlNodeList scheduleList = doc.GetElementsByTagName("AutoSend");
                    foreach (XmlNode node in scheduleList)
                    {
                        try
                        {
                            // Any nonzero integer turns the flag on, so "2" works like "1". Text
                            // that does not parse leaves the earlier value, which is false from
                            // the constructor.
                            int autoSend = int.Parse(node.InnerText);
                            if (autoSend == 0)
                            {
                                m_AutoConnect = false;
                            }
                            else
                            {
                                m_AutoConnect = true;
                            }
                        }
                        catch
                        {
                        }

                    }

                    XmlNodeList debugList = doc.GetElementsByTagName("Debug");
                    foreach (XmlNode node in debugList)
                    {
                        try
                        {
                            // Same rule as AutoSend: a nonzero value enables debug mode, and
                            // unparsable text keeps the previous value.
                            int debug = int.Parse(node.InnerText);
                            if (debug == 0)
                            {
                                m_DebugMode = false;
                            }
                            else
                            {
                                m_DebugMode = true;
                            }
                        }
                        catch
                        {
                        }

                    }

                    // The tag is matched exactly as spelled here, so a settings file must use that
                    // same spelling.
                    XmlNodeList allowMultipleInstances = doc.GetElementsByTagName("AllowMutipleInstances");
                    foreach (XmlNode node in allowMultipleInstances)
                    {
                        try
                        {
                            int allow = int.Parse(node.InnerText);
                            if (allow == 0)
                            {
                                m_AllowMultipleInstances = false;
                            }
                            else
                            {
                                m_AllowMultipleInstances = true;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Sets the com port.
        /// </summary>
        /// <param name="portName">Name of the port.</param>
        private void SetComPort(string portName)
        {
            // IndexOf compares items for equality, so the name must match an entry exactly, for
            // example "COM3".
            int comIndex = ComPortComboBox.Items.IndexOf(portName);

            if (comIndex >= 0)
            {
                ComPortComboBox.SelectedIndex = comIndex;
            }
        }

        /// <summary>
        /// Sets the baud rate.
        /// </summary>
        /// <param name="baudRate">The baud rate.</param>
        private void SetBaudRate(int baudRate)
        {
            int index;
            // The boxed int is compared against the list items; a rate that is not offered is
            // silently skipped.
            index = BaudRateComboBox.Items.IndexOf(baudRate);
            if (index >= 0)
            {
                BaudRateComboBox.SelectedIndex = index;
            }
        }

        /// <summary>
        /// Handles the command line arguments.
        /// </summary>
        private void HandleCommandLineArguments()
        {
            // The arguments are positional: port number, baud rate, auto-connect and debug. A
            // later one is read only when all earlier positions are present.
            string[] args = Environment.GetCommandLineArgs();

            // The first arg is the full path to the executable.
            if (args.Count() > 1)
            {
                // The second arg is the COM port number.
                int comPortNumber;
                if (int.TryParse(args[1], out comPortNumber))
                {
                    // For example, the argument "3" becomes "COM3"; it is selected only if that
                    // port is currently in the list.
                    string comPort = string.Format("COM{0}", comPortNumber);
                    SetComPort(comPort);
                }
                else
                {
                    // An invalid port argument is logged, but the remaining arguments are still
                    // processed.
                    UpdateStatusTextBox(string.Format("Error: Invalid command line argument '{0}'", args[1]), StatusTextStyle.Error);
                }

                // The third arg is the baud rate
                if (args.Count() > 2)
                {
                    int baudRate;
                    if (int.TryParse(args[2], out baudRate))
                    {
                        SetBaudRate(baudRate);
                    }
                    else
                    {
                        UpdateStatusTextBox(string.Format("Error Invalid command line argument '{0}'", args[2]), StatusTextStyle.Error);
                    }
                }

                if (args.Count() > 3)
                {
                    // Only the exact text "1" has an effect. Any other value keeps what the
                    // settings file gave, so the command line can turn these options on but never
                    // off.
                    if (args[3] == "1")
                    {
                        m_AutoConnect = true;
                    }
                }

                if (args.Count() > 4)
                {
                    if (args[4] == "1")
                    {
                        m_DebugMode = true;
                    }
                }

            }
        }

        /// <summary>
        /// Enables the buttons.
        /// </summary>
        /// <param name="enable">if set to <c>true</c> then enable the buttons; otherwise, disable the buttons.</param>
        private void EnableButtons(bool enable)
        {
            // Locks every control that could start another operation while one is running.
            ComPortComboBox.IsEnabled = enable;
            BaudRateComboBox.IsEnabled = enable;
            GoButton.IsEnabled = enable;
            ResetButton.IsEnabled = enable;
            ClearSignMemoryButton.IsEnabled = enable;

            if (enable)
            {
                OverallProgressBar.Visibility = System.Windows.Visibility.Hidden;
                EstimatedTimeText.Visibility = System.Windows.Visibility.Hidden;
                // Once any run ends, successful or not, Go is relabelled Retry.
                GoButton.Content = "Retry";
            }
            else
            {
                // Disabling marks the start of a run: the overall bar restarts at 0 and the
                // estimate text is cleared.
                OverallProgressBar.Value = 0;
                OverallProgressBar.Visibility = System.Windows.Visibility.Visible;
                EstimatedTimeText.Text = "";
                EstimatedTimeText.Visibility = System.Windows.Visibility.Visible;
            }
        }

        private delegate void EnableButtonsHandler(bool enable);

        private void DispatchEnableButtons(bool enable)
        {
            // The bool travels through Invoke's argument array, and the caller blocks until the
            // controls are updated.
            this.Dispatcher.Invoke(new EnableButtonsHandler(EnableButtons), enable);
        }



        /// <summary>
        /// Updates the status text box.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="style">The style of the text.</param>
        private void UpdateStatusTextBox(string text, StatusTextStyle style)
        {
            // One paragraph per call, so messages stack line by line in the order they were
            // logged.
            Run theRun = new Run(text);
            Paragraph para = new Paragraph();
            Inline target = theRun;

            switch (style)
            {
                case StatusTextStyle.Error:
                    theRun.Foreground = Brushes.Red;
                    // An Error message wraps the red run in Bold, so the Bold element is what gets
                    // added to the paragraph.
                    target = new Bold(theRun);
                    break;
                case StatusTextStyle.Success:
                    theRun.Foreground = Brushes.Green;
                    break;
            }
            para.Inlines.Add(target);
            StatusTextBox.Document.Blocks.Add(para);
            // Scrolling keeps the newest line visible as the log grows.
            StatusTextBox.ScrollToEnd();
        }

        private delegate void UpdateTextHandler(string text, StatusTextStyle style);

        private delegate void AddConnectionProgressBarHandler();

        private void AddConnectionProgressBar()
        {
            // An indeterminate bar shown while connecting, embedded in the status document through
            // a BlockUIContainer. Its width is 10 less than the viewport so it fits inside the
            // text area.
            m_ConnectingProgressBar = new ProgressBar();
            m_ConnectingProgressBar.Width = StatusTextBox.ViewportWidth - 10;
            m_ConnectingProgressBar.Height = 15;
            m_ConnectingProgressBar.HorizontalAlignment = HorizontalAlignment.Left;
            m_ConnectingProgressBar.IsIndeterminate = true;

            BlockUIContainer container = new BlockUIContainer(m_ConnectingProgressBar);
            StatusTextBox.Document.Blocks.Add(container);
            StatusTextBox.ScrollToEnd();

        }

        private void DispatchAddConnectionProgressBar()
        {
            this.Dispatcher.Invoke(new AddConnectionProgressBarHandler(AddConnectionProgressBar));
        }

        private delegate void AddProgressBarHandler();

        private void AddFileSendProgressBar()
        {
            // The per-file bar uses a 0..1 range, so UpdateFileSendPercent can assign the sent
            // fraction to it directly.
            m_FileSendingProgressBar = new ProgressBar();
            m_FileSendingProgressBar.Width = StatusTextBox.ViewportWidth - 10;
            m_FileSendingProgressBar.Height = 15;
            m_FileSendingProgressBar.HorizontalAlignment = HorizontalAlignment.Left;
            m_FileSendingProgressBar.IsIndeterminate = false;
            m_FileSendingProgressBar.Maximum = 1;
            m_FileSendingProgressBar.Minimum = 0;

            BlockUIContainer container = new BlockUIContainer(m_FileSendingProgressBar);
            StatusTextBox.Document.Blocks.Add(container);
            StatusTextBox.ScrollToEnd();
        }

        private delegate void UpdateFileSendPercentHandler(long totalBytes, long bytesSent, double additionalSecondsPast, double totalAdditionalSeconds);

        private void UpdateFileSendPercent(long totalBytes, long bytesSent, double additionalSecondsPast, double totalAdditionalSeconds)
        {
            // File fraction equals bytesSent divided by totalBytes; 512 of 2048 gives 0.25. A
            // total of zero shows a full bar.
            double value = 1.0;

            if (totalBytes != 0)
            {
                value = (double)bytesSent / totalBytes;
            }

            m_FileSendingProgressBar.Value = value;

            // Figure out the overall percent done.
            int bitRate = m_SignCommunicator.BaudRate;
            // Dividing the baud rate by 10 treats each byte as ten bits on the line (start, eight
            // data, stop); 9600 baud becomes 960 bytes per second.
            bitRate /= 10;

            double totalEstimatedSecondsToSend = 0;

            // Total time is all queued bytes divided by the byte rate, plus ExtraSecondsPerFile
            // for each queued file. 96,000 bytes at 960 bytes per second gives 100 s before the
            // per-file term; a zero rate or size leaves only that term.
            if (bitRate > 0 && m_TotalDataSize > 0)
            {
                totalEstimatedSecondsToSend = (double)m_TotalDataSize / bitRate;
            }
            totalEstimatedSecondsToSend += (SignCommunicator.ExtraSecondsPerFile * m_NumFilesToSend);

            // Elapsed time uses finished bytes plus the current file's bytes, the per-file
            // allowance for finished files, and the additionalSecondsPast reported by the
            // communicator. 48,000 bytes at 960 gives 50 s before those extras.
            long totalDataSent = m_TotalDataSent + bytesSent;
            double totalEstimatedSecondsSent = 0;
            if (bitRate > 0 && totalDataSent > 0)
            {
                totalEstimatedSecondsSent = (double)totalDataSent / bitRate;
            }
            totalEstimatedSecondsSent += (SignCommunicator.ExtraSecondsPerFile * m_FilesSent);
            totalEstimatedSecondsSent += additionalSecondsPast;

            value = 1.0;
            if (totalEstimatedSecondsToSend != 0)
            {
                // The overall fraction is elapsed over total; with the per-file terms left out, 50
                // of 100 s gives 0.5. A zero total shows a full bar.
                value = totalEstimatedSecondsSent / totalEstimatedSecondsToSend;
            }

            OverallProgressBar.Value = value;
            // The remainder is clamped at zero and then one second is added, so the estimate never
            // reads zero; 49 s left shows as 50.
            double localTotalEstimatedSecondsRemaining = Math.Max(0, totalEstimatedSecondsToSend - totalEstimatedSecondsSent);
            localTotalEstimatedSecondsRemaining += 1;
            TimeSpan timeRemaining = TimeSpan.FromSeconds(localTotalEstimatedSecondsRemaining);

            string estimatedText = "Estimated Time Remaining: ";

            // These are TimeSpan components, not totals: 3725 s gives 1 hours, 2 minutes and 5
            // seconds. Zero days, hours or minutes are left out. Seconds are never negative, so
            // the seconds part always appears.
            int days = timeRemaining.Days;
            int hours = timeRemaining.Hours;
            int minutes = timeRemaining.Minutes;
            int seconds = timeRemaining.Seconds;

            if (days > 0)
            {
                estimatedText = string.Format("{0} {1} days ", estimatedText, days);
            }

            if (hours > 0)
            {
                estimatedText = string.Format("{0} {1} hours ", estimatedText, hours);
            }

            if (minutes > 0)
            {
                estimatedText = string.Format("{0} {1} minutes ", estimatedText, minutes);
            }

            if (seconds >= 0)
            {
                estimatedText = string.Format("{0} {1} seconds ", estimatedText, seconds);
            }

            EstimatedTimeText.Text = estimatedText;
        }

        /// <summary>
        /// Updates the progress display when the sending progress of a file changes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFileSendPercentChanged(object sender, EventArgs e)
        {
            // Events whose args are some other type are ignored. Invoke carries the four values to
            // the dispatcher thread and waits until both bars and the text are updated.
            SignCommunicatorFileSendPercentChangedEventArgs args = e as SignCommunicatorFileSendPercentChangedEventArgs;
            if (args != null)
            {
                this.Dispatcher.Invoke(new UpdateFileSendPercentHandler(UpdateFileSendPercent), args.TotalSize, args.BytesSent, args.ExtraSecondsPast, args.TotalAdditionalSeconds);
            }
        }


        private void DispatchAddFileSendProgressBar()
        {
            this.Dispatcher.Invoke(new AddProgressBarHandler(AddFileSendProgressBar));
        }

        private delegate void RemoveProgressBarHandler(ProgressBar progressBar);

        private void RemoveProgressBar(ProgressBar progressBar)
        {
            // The bar is only hidden. Its container stays in the status document until
            // ResetTextBoxes clears the blocks.
            progressBar.Visibility = System.Windows.Visibility.Hidden;
        }

        private void DispatchRemoveProgressBar(ProgressBar progressBar)
        {
            this.Dispatcher.Invoke(new RemoveProgressBarHandler(RemoveProgressBar), progressBar);
        }

        private void UpdateStatus(string text, StatusTextStyle style)
        {
            // Status messages from any thread go through here; Invoke returns once the paragraph
            // has been added.
            this.Dispatcher.Invoke(new UpdateTextHandler(UpdateStatusTextBox), text, style);
        }

        private void HandleSentFile(string filePath)
        {
            string fileName = Path.GetFileName(filePath);
            // Hides the current file's bar before logging the success, so the finished bar does
            // not linger above the message.
            DispatchRemoveProgressBar(m_FileSendingProgressBar);

            m_TotalSuccesses++;

            UpdateStatus(string.Format("Sending file {0} succeeded", fileName), StatusTextStyle.Success);

            // Adds the file's on-disk length to the finished bytes and counts the file. The next
            // percent update uses both as its new baseline.
            FileInfo info = new FileInfo(filePath);
            m_TotalDataSent += info.Length;
            m_FilesSent++;

            // Removes the head of the queue rather than searching for the sent file by name. The
            // count check keeps an empty list from throwing.
            if (0 < SendFileNameListBox.Items.Count)
            {
                SendFileNameListBox.Items.RemoveAt(0);
            }

            // Each name appears once in the sign list; a file that is sent again is not added a
            // second time.
            if (SignFileNameListBox.Items.IndexOf(fileName) < 0)
            {
                SignFileNameListBox.Items.Add(fileName);
            }
        }

        private delegate void SentFileHandler(string filePath);

        void DispatchHandleSentFile(string filePath)
        {
            // Running on the dispatcher thread keeps the counter updates and list changes in step
            // with the progress updates, which run there too.
            this.Dispatcher.Invoke(new SentFileHandler(HandleSentFile), filePath);
        }

        private void OnFileSent(object sender, EventArgs e)
        {
            // Args of another type do nothing, so neither the counters nor the list change.
            SignCommunicatorFileEventArgs args = e as SignCommunicatorFileEventArgs;
            if (args != null)
            {
                DispatchHandleSentFile(args.FilePath);
            }
        }

        private void OnFileSendFailed(object sender, EventArgs e)
        {
            // Reports 0 of 1 bytes, which empties the file bar and recomputes the overall bar
            // without the failed file's bytes.
            this.Dispatcher.Invoke(new UpdateFileSendPercentHandler(UpdateFileSendPercent), 1, 0, 0.0, 0.0);
            DispatchRemoveProgressBar(m_FileSendingProgressBar);

            SignCommunicatorFileEventArgs args = e as SignCommunicatorFileEventArgs;
            if (args != null)
            {
                // The failure is counted and logged only when the args carry a file path; the bar
                // is hidden either way.
                m_TotalFailures++;
                UpdateStatus(string.Format("Sending file {0} failed", Path.GetFileName(args.FilePath)), StatusTextStyle.Error);
            }
        }

        private void OnResponseTimeout(object sender, EventArgs e)
        {
            // Logged as two separate red lines. The run is not ended or re-enabled here.
            UpdateStatus("Response timeout", StatusTextStyle.Error);
            UpdateStatus("If you are getting this message often, you should check your communication cables, radios, etc.", StatusTextStyle.Error);
        }

        private void OnFileSendStarted(object sender, EventArgs e)
        {
            SignCommunicatorFileEventArgs args = e as SignCommunicatorFileEventArgs;

            if (args != null)
            {
                // Attempt 0 is the first try; attempt 2 logs "Resending file name attempt 2".
                if (args.Attempt > 0)
                {
                    UpdateStatus(string.Format("Resending file {0} attempt {1}", Path.GetFileName(args.FilePath), args.Attempt), StatusTextStyle.Normal);
                }
                else
                {
                    UpdateStatus(string.Format("Sending file {0}", Path.GetFileName(args.FilePath)), StatusTextStyle.Normal);
                }
            }

            // A new per-file bar is added even when the args are missing. It replaces the field,
            // so later percent updates go to this bar.
            DispatchAddFileSendProgressBar();
        }

        private delegate void ReconnectHandler();
        private delegate void CloseHandler(string message);

        private void Reconnect()
        {
            // Runs on the dispatcher thread, because Connect reads the combo boxes.
            Connect();
        }

        private void DispatchReconnect()
        {
            this.Dispatcher.Invoke(new ReconnectHandler(Reconnect));
        }

        private void OnScheduleSendFailed(object sender, EventArgs e)
        {
            // A schedule-level outcome ends the run: the buttons come back, with Go labelled
            // Retry.
            UpdateStatus("Updating Sign Failed", StatusTextStyle.Error);
            
            DispatchEnableButtons(true);
        }

        private void OnScheduleSent(object sender, EventArgs e)
        {
            UpdateStatus("Updating Sign Succeeded", StatusTextStyle.Success);
            
            DispatchEnableButtons(true);
        }

        private void OnComPortError(object sender, EventArgs e)
        {
            // Only logs the error; the buttons stay locked until a schedule or connection outcome
            // event arrives.
            UpdateStatus("COM Port I/O Error.", StatusTextStyle.Error);
        }

        private void OnSignOutOfMemory(object sender, EventArgs e)
        {
            SignCommunicatorFileEventArgs args = e as SignCommunicatorFileEventArgs;
            if (args != null)
            {
                // Only logs the problem; counters and progress are left alone.
                UpdateStatus(string.Format("Error There is not enough space on the sign to store {0}", Path.GetFileName(args.FilePath)), StatusTextStyle.Error);
            }
        }

        private void OnDuplicateFile(object sender, EventArgs e)
        {
            SignCommunicatorFileEventArgs args = e as SignCommunicatorFileEventArgs;
            if (args != null)
            {
                // Counts the file's bytes as finished so the overall progress moves past it. It is
                // not added to m_FilesSent, to the success count or to the sign list.
                FileInfo info = new FileInfo(args.FilePath);
                m_TotalDataSent += info.Length;
                UpdateStatus(string.Format("The file {0} is already on the sign.", Path.GetFileName(args.FilePath)), StatusTextStyle.Success);
            }
        }

        private void OnMessageSizeError(object sender, EventArgs e)
        {
            SignCommunicatorFileEventArgs args = e as SignCommunicatorFileEventArgs;
            if (args != null)
            {
                // Only logs the problem; the failure count is left to the FileSendFailed handler.
                UpdateStatus(string.Format("Error sending file: {0}.  The message is the wrong size for the sign", Path.GetFileName(args.FilePath)), StatusTextStyle.Error);
            }
        }

        private void HandleMessageAndClose(string message)
        {
            // The modal box waits for OK; Close then raises Window_Closing, which closes the
            // communicator and disposes the instance checker.
            System.Windows.MessageBox.Show(this, message);
            Close();
        }



        private void DispatchCloseErrorMessage(string message)
        {
            // Window_Closing would otherwise join this worker while the worker itself waits inside
            // Invoke for the close to finish, and neither could proceed.
            m_ConnectThread = null;//this will let a close happen.
            this.Dispatcher.Invoke(new CloseHandler(HandleMessageAndClose), message);
        }

        /// <summary>
        /// Parameters passed to the connection thread.
        /// </summary>
        private class EstablishTaskParameters
        {
            /// <summary>
            /// Filled from the combo boxes on the UI thread in Connect, because WPF controls throw
            /// when read from another thread. A BaudRate of 0 means no rate was selected.
            /// </summary>
            public int BaudRate;
            public string ComPort;
        }

        /// <summary>
        /// This runs on a thread.
        /// </summary>
        /// <param name="parameters"></param>
        private void EstablishConnection(Object parameters)
        {
            // The loop repeats only after an IOException; every other path leaves done set to
            // true.
            bool done = true;
            int triesCount = 0;

            EstablishTaskParameters args = parameters as EstablishTaskParameters;
            // Both calls are dispatched synchronously, so the buttons are locked and the list and
            // counters rebuilt before the first attempt.
            DispatchEnableButtons(false);
            DispatchPopulateSendFiles();

            try
            {
                do
                {
                    done = true;

                    try
                    {
                        // Each attempt starts its finished-byte count from zero.
                        m_TotalDataSent = 0;

                        UpdateStatus("Connecting To Sign...", StatusTextStyle.Normal);
                        DispatchAddConnectionProgressBar();

                        ComPortCollection comPorts = new ComPortCollection();
                        // The port must be non-null and present in a fresh enumeration, so a port
                        // removed after it was selected fails here.
                        bool hasPort = ((args.ComPort != null) && comPorts.Contains(args.ComPort));
                        bool hasBaudRate = args.BaudRate != 0;

                        if (hasBaudRate && (hasPort == true))
                        {
                            // Each attempt gets a new communicator and new writers. The handlers
                            // are subscribed before Connect, so events raised during Connect reach
                            // the window.
                            m_SignCommunicator = new SignCommunicator();

                            m_ReceiveWriter = new TextBoxStreamWriter(ReceiveTextBox);
                            m_SendWriter = new TextBoxStreamWriter(SendTextBox);

                            m_SignCommunicator.BaudRate = args.BaudRate;

                            // No need to iterate through available ports, that's handled in SignCommunicator.
                            m_SignCommunicator.PortName = args.ComPort;
                            m_SignCommunicator.SendDataTextWriter = m_SendWriter;
                            m_SignCommunicator.ReceiveTextWriter = m_ReceiveWriter;

                            m_SignCommunicator.Connected += new EventHandler(OnConnect);
                            m_SignCommunicator.ConnectionFailed += new EventHandler(OnConnectFailed);
                            m_SignCommunicator.BadCRCReceived += new EventHandler(OnBadCRCReceived);
                            m_SignCommunicator.FileSent += new EventHandler(OnFileSent);
                            m_SignCommunicator.FileSendFailed += new EventHandler(OnFileSendFailed);
                            m_SignCommunicator.ScheduleSendFailed += new EventHandler(OnScheduleSendFailed);
                            m_SignCommunicator.ScheduleSent += new EventHandler(OnScheduleSent);
                            m_SignCommunicator.FileSendingStarted += new EventHandler(OnFileSendStarted);
                            m_SignCommunicator.FileSendPercentChanged += new EventHandler(OnFileSendPercentChanged);
                            m_SignCommunicator.ComPortFailure += new EventHandler(OnComPortError);
                            m_SignCommunicator.SignOutOfMemory += new EventHandler(OnSignOutOfMemory);
                            m_SignCommunicator.MessageSizeError += new EventHandler(OnMessageSizeError);
                            m_SignCommunicator.DuplicateFile += new EventHandler(OnDuplicateFile);
                            m_SignCommunicator.ResponseTimeout += new EventHandler(OnResponseTimeout);

                            // Success continues in OnConnect and failure in OnConnectFailed; this
                            // thread's loop then ends.
                            m_SignCommunicator.Connect();

                        }
                        else
                        {
                            DispatchRemoveProgressBar(m_ConnectingProgressBar);
                            // Both messages can appear when both values are invalid. The loop ends
                            // because done stays true.
                            if (!hasBaudRate)
                            {
                                UpdateStatus("Cannot connect to the sign because an invalid baud rate was specified.", StatusTextStyle.Error);
                                DispatchEnableButtons(true);
                            }

                            if (!hasPort)
                            {
                                UpdateStatus("Cannot connect to the sign because an invalid port name was specified.", StatusTextStyle.Error);
                                DispatchEnableButtons(true);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // Retry trace: failures while triesCount is 0, 1 or 2 sleep and try again;
                        // the failure at triesCount 3 closes the window. That allows at most four
                        // attempts, one second apart.
                        if (e is IOException)
                        {
                            UpdateStatus("Error Connecting to sign Communication Error IOException:" + e.Message + "\nIf you are getting this message often, you should check your communication cables, radios, etc.", StatusTextStyle.Error);
                            done = false;
                            if (triesCount > 2)
                            {
                                DispatchRemoveProgressBar(m_ConnectingProgressBar);
                                DispatchCloseErrorMessage("Fatal Communication Error IOException: " + e.Message + "Please check the connection to the sign");
                                done = true;
                            }
                            else
                            {
                                // The connecting bar is hidden after the pause, and the next pass
                                // adds a new one.
                                Thread.Sleep(1000);
                                DispatchRemoveProgressBar(m_ConnectingProgressBar);
                            }
                        }
                        else if (!(e is ThreadAbortException))
                        {
                            // Other errors, except an abort, are logged and then close the window.
                            // An abort from Window_Closing reaches the outer catch, so the thread
                            // ends without showing an error.
                            UpdateStatus("Fatal Error connecting to the Sign:\n" + e.Message, StatusTextStyle.Error);
                            DispatchRemoveProgressBar(m_ConnectingProgressBar);
                            DispatchCloseErrorMessage("Fatal Error connecting to the Sign:\n" + e.Message);
                            done = true;
                        }
                    }

                    // Incremented after every pass, but it is read only when an IOException
                    // occurs.
                    triesCount++;
                } while (!done);
            }
            catch (ThreadAbortException)
            {
            }

        }


        private void ResetAllFileTimes()
        {
            Messages.SaveXmlFile();
        }


        /// <summary>
        /// Connects to the sign.
        /// </summary>
        private void Connect()
        {
            // The messages XML is saved through Messages.SaveXmlFile before the settings are
            // captured and the worker starts.
            ResetAllFileTimes();

            EstablishTaskParameters args = new EstablishTaskParameters();
            if (BaudRateComboBox.SelectedItem != null)
            {
                // This unboxing cast requires the baud list items to be boxed ints.
                args.BaudRate = (int)BaudRateComboBox.SelectedItem;
            }
            else
            {
                args.BaudRate = 0; // Invalid.
            }

            args.ComPort = (string)ComPortComboBox.SelectedItem;
            // The reference is stored so that Window_Closing can abort and join the worker, and so
            // that DispatchCloseErrorMessage can clear it.
            m_ConnectThread = new Thread(new ParameterizedThreadStart(EstablishConnection));
            m_ConnectThread.SetApartmentState(ApartmentState.STA);
            m_ConnectThread.Name = "Connect Button Thread";
            m_ConnectThread.Start(args);
        }

        private void OnBadCRCReceived(object sender, EventArgs e)
        {
            UpdateStatus(string.Format("Receive Communication Failure: CRC Failed.\n"), StatusTextStyle.Error);
            UpdateStatus("If you are getting this message often, you should check your communication cables, radios, etc.", StatusTextStyle.Error);
        }


        private delegate void SendSchedulerCallBack();

        /// <summary>
        /// This is a call back function fired when the connection is established.
        /// Runs on the window's thread.
        /// </summary>
        private void SendScheduleFiles()
        {
            // Uses the paths from the most recent PopulateSendFiles: the scheduler file, then the
            // message files.
            m_SignCommunicator.SendSchedule(m_SchedulerFilePath, m_MessageFilePaths);
        }

        /// <summary>
        /// This is a call back function fired when the connection is established.
        /// It will start sending the Scheduler xml file.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnConnect(object sender, EventArgs e)
        {
            // Each step is dispatched, so it works on whatever thread raised Connected. Invoke
            // makes that thread wait until SendSchedule returns.
            DispatchRemoveProgressBar(m_ConnectingProgressBar);
            UpdateStatus("Connection Established.", StatusTextStyle.Success);
            this.Dispatcher.Invoke(new SendSchedulerCallBack(SendScheduleFiles));
        }

        /// <summary>
        /// This is a call back function fired when the connection fails.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnConnectFailed(object sender, EventArgs e)
        {
            // The buttons come back so the user can retry with other settings.
            DispatchEnableButtons(true);
            DispatchRemoveProgressBar(m_ConnectingProgressBar);
            UpdateStatus("Connection Failed.", StatusTextStyle.Error);
        }

        /// <summary>
        /// Handles the Click event of the GoButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void GoButton_Click(object sender, RoutedEventArgs e)
        {
            // Go and Retry are the same button, so a retry repeats the whole connect, send-list
            // rebuild and estimate reset.
            Connect();
        }

        private void ComPortComboBox_DropDownOpened(object sender, EventArgs e)
        {
            ComboBox comboBox = sender as ComboBox;

            if (comboBox != null)
            {
                // The list is re-enumerated each time the dropdown opens, so ports added or
                // removed since startup show up.
                comboBox.ItemsSource = new ComPortCollection();
            }
        }

        private void ComPortComboBox_DropDownClosed(object sender, EventArgs e)
        {
        }

        private void BaudRateComboBox_DropDownClosed(object sender, EventArgs e)
        {
        }

        private void BaudRateComboBox_DropDownOpened(object sender, EventArgs e)
        {
            ComboBox comboBox = sender as ComboBox;
            if (comboBox != null)
            {
                // Re-creates the baud list on each opening, in the same way as the port list.
                comboBox.ItemsSource = new BaudRateCollection();
            }
        }

        /// <summary>
        /// Handles the Closing event of the Window control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // A wait cursor is shown while the worker is aborted and joined and the port is
            // closed.
            Mouse.OverrideCursor = Cursors.Wait;

            if (m_ConnectThread != null)
            {
                if (m_ConnectThread.IsAlive)
                {
                    // Join blocks until EstablishConnection has caught the abort and returned; the
                    // reference is then cleared.
                    m_ConnectThread.Abort();
                    m_ConnectThread.Join();
                    m_ConnectThread = null;
                }
            }

            if (m_SignCommunicator != null)
            {
                // Closes the current communicator, whether it came from a connect, a reset or a
                // clear.
                m_SignCommunicator.Close();
            }

            Mouse.OverrideCursor = null;


            m_SingleInstanceChecker.Dispose();
        }

        /// <summary>
        /// Handles the Loaded event of the Window control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Both flags are settled in the constructor, from settings and then the command line.
            // Connecting after load means the window is already visible during the connect.
            if (m_DebugMode)
            {
                DebugExpander.Visibility = System.Windows.Visibility.Visible;
            }

            if (m_AutoConnect)
            {
                Connect();
            }
        }

        /// <summary>
        /// This is a call back function fired when Reset request succeeds
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnReset(object sender, EventArgs e)
        {
            // For a reset communicator, Connected means the reset succeeded.
            DispatchRemoveProgressBar(m_ConnectingProgressBar);
            UpdateStatus("The sign was successfully reset.", StatusTextStyle.Success);
            DispatchEnableButtons(true);
        }

        /// <summary>
        /// Handle the Reset button click
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void ResetButton_Click(object sender, RoutedEventArgs e)
        {
            // Runs entirely on the UI thread, so it calls the non-dispatched methods directly. It
            // validates like EstablishConnection, except that any selected baud rate passes.
            m_TotalDataSent = 0;
            PopulateSendFiles();
            EnableButtons(false);
            UpdateStatus("Resetting Sign...", StatusTextStyle.Normal);
            AddConnectionProgressBar();

            ComPortCollection comPorts = new ComPortCollection();
            // The cast to IEnumerable<object> lets Contains compare the untyped SelectedItem; the
            // null check covers the case where no port is selected.
            bool hasPort = (((IEnumerable<object>)comPorts).Contains(ComPortComboBox.SelectedItem)) && (ComPortComboBox.SelectedItem != null);
            bool hasBaudRate = BaudRateComboBox.SelectedItem != null;
            if ((hasBaudRate && (hasPort == true)))
            {
                m_SignCommunicator = new SignCommunicator();
                m_ReceiveWriter = new TextBoxStreamWriter(ReceiveTextBox);
                m_SendWriter = new TextBoxStreamWriter(SendTextBox);
                m_SignCommunicator.BaudRate = (int)BaudRateComboBox.SelectedItem;
                m_SignCommunicator.PortName = (string)ComPortComboBox.SelectedItem;
                m_SignCommunicator.SendDataTextWriter = m_SendWriter;
                m_SignCommunicator.ReceiveTextWriter = m_ReceiveWriter;

                // Only four events are wired, and Connected goes to OnReset, so no file-send
                // handlers run for this communicator.
                m_SignCommunicator.Connected += new EventHandler(OnReset);
                m_SignCommunicator.ConnectionFailed += new EventHandler(OnConnectFailed);
                m_SignCommunicator.BadCRCReceived += new EventHandler(OnBadCRCReceived);
                m_SignCommunicator.ComPortFailure += new EventHandler(OnComPortError);

                // The outcome is reported through OnReset or OnConnectFailed, and either one
                // re-enables the buttons.
                m_SignCommunicator.ResetSign();
            }
            else
            {
                DispatchRemoveProgressBar(m_ConnectingProgressBar);
                // Both messages can appear; the buttons come back after either one.
                if (!hasBaudRate)
                {
                    UpdateStatus("Cannot connect to the sign because an invalid baud rate was specified.", StatusTextStyle.Error);
                    EnableButtons(true);
                }

                if (!hasPort)
                {
                    UpdateStatus("Cannot connect to the sign because an invalid port name was specified.", StatusTextStyle.Error);
                    EnableButtons(true);
                }
            }
        }

        /// <summary>
        /// This is a call back function fired when Clear Memory request succeeds
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClearMemory(object sender, EventArgs e)
        {
            // For a clear-memory communicator, Connected means the memory was cleared.
            DispatchRemoveProgressBar(m_ConnectingProgressBar);
            UpdateStatus("Memory cleared successfully.", StatusTextStyle.Success);
            DispatchEnableButtons(true);
        }

        /// <summary>
        /// Handle the Clear Sign Memory button click
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void ClearSignMemoryButton_Click(object sender, RoutedEventArgs e)
        {
            // The same setup as ResetButton_Click, except that Connected is routed to
            // OnClearMemory and ClearMemory is called.
            m_TotalDataSent = 0;
            PopulateSendFiles();
            EnableButtons(false);
            UpdateStatus("Clearing Sign Memory...", StatusTextStyle.Normal);
            AddConnectionProgressBar();

            ComPortCollection comPorts = new ComPortCollection();
            bool hasPort = (((IEnumerable<object>)comPorts).Contains(ComPortComboBox.SelectedItem)) && (ComPortComboBox.SelectedItem != null);
            bool hasBaudRate = BaudRateComboBox.SelectedItem != null;
            if ((hasBaudRate && (hasPort == true)))
            {
                m_SignCommunicator = new SignCommunicator();
                m_ReceiveWriter = new TextBoxStreamWriter(ReceiveTextBox);
                m_SendWriter = new TextBoxStreamWriter(SendTextBox);
                m_SignCommunicator.BaudRate = (int)BaudRateComboBox.SelectedItem;
                m_SignCommunicator.PortName = (string)ComPortComboBox.SelectedItem;
                m_SignCommunicator.SendDataTextWriter = m_SendWriter;
                m_SignCommunicator.ReceiveTextWriter = m_ReceiveWriter;

                m_SignCommunicator.Connected += new EventHandler(OnClearMemory);
                m_SignCommunicator.ConnectionFailed += new EventHandler(OnConnectFailed);
                m_SignCommunicator.BadCRCReceived += new EventHandler(OnBadCRCReceived);
                m_SignCommunicator.ComPortFailure += new EventHandler(OnComPortError);

                // The outcome is reported through OnClearMemory or OnConnectFailed.
                m_SignCommunicator.ClearMemory();
            }
            else
            {
                DispatchRemoveProgressBar(m_ConnectingProgressBar);
                if (!hasBaudRate)
                {
                    UpdateStatus("Cannot connect to the sign because an invalid baud rate was specified.", StatusTextStyle.Error);
                    EnableButtons(true);
                }

                if (!hasPort)
                {
                    UpdateStatus("Cannot connect to the sign because an invalid port name was specified.", StatusTextStyle.Error);
                    EnableButtons(true);
                }
            }
        }
    }
}
