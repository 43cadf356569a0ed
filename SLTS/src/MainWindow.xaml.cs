/*
 * The main window: one line per remote system named in GeneralInfo.txt. The constructor reads the
 * file, sets the client name, creates a RemoteSystemController for each system through
 * SystemLevelTelemetry and connects them all. Each system shows a ConnectingToLine until its
 * controller raises InitialSystemConnection (its channels are then known); a SystemLine for it
 * takes that place, in the file's order. The Logging menu starts and stops the AGC log and the
 * system parameter log of every connected system; the File menu opens the system list editor and
 * the firmware update status window, and the View menu sets the receivers' frequency step. Closing
 * the window stops the logs and shuts the controllers down.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Microsoft.Win32;
using System_Level_Telemetry_Library;

namespace SLTS
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Step of the receivers' frequency up/down buttons: 0 is 0.1, 1 is 1 and 2 is 10.
        /// </summary>
        public int intDefaultIncrement = 1;

        /// <summary>
        /// Range of the receivers' signal strength meters, as text (the Receiver panel converts it).
        /// </summary>
        public string sRSSIMax = "10";
        public string sRSSIMin = "-100";

        /// <summary>
        /// The line of each connected system, in the order they connected.
        /// </summary>
        public List<SystemLine> systemLines = new List<SystemLine>();

        /// <summary>
        /// The line shown for each system that has not connected yet.
        /// </summary>
        private Dictionary<RemoteSystemController, ConnectingToLine> connectingLines = new Dictionary<RemoteSystemController, ConnectingToLine>();

        /// <summary>
        /// Position of each system in GeneralInfo.txt; also the SystemLine's tag.
        /// </summary>
        private Dictionary<RemoteSystemController, int> systemTags = new Dictionary<RemoteSystemController, int>();

        private bool bAGCLogging;
        private bool bSYSLogging;

        public MainWindow()
        {
            InitializeComponent();

            mnuParmLogUTC.IsChecked = Properties.Settings.Default.ParmLogUTC;
            mnuParmLogFilterStats.IsChecked = Properties.Settings.Default.ParmLogFilterStats;
            showIncrement();

            loadSystems();
        }

        /// <summary>
        /// Reads GeneralInfo.txt and starts connecting to every system it names.
        /// </summary>
        private void loadSystems()
        {
            string path = GeneralInfoFile.DefaultPath;
            if (!File.Exists(path))
            {
                MessageBox.Show("The system list " + path + " was not found; no systems are shown.",
                    "System Level Telemetry", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            GeneralInfoFile info = GeneralInfoFile.Read(path);
            SystemLevelTelemetry.myClientName = info.ClientName;

            int tag = 0;
            foreach (string serverAddress in info.ServerAddresses)
            {
                RemoteSystemController rsc = SystemLevelTelemetry.CreateRemoteSystemController(serverAddress);
                if (rsc == null)
                {
                    continue;
                }
                systemTags[rsc] = tag++;

                ConnectingToLine connectingLine = new ConnectingToLine(rsc.Address);
                connectingLines[rsc] = connectingLine;
                stkSystems.Children.Add(connectingLine);

                rsc.InitialSystemConnection += RSC_InitialSystemConnection;
            }

            SystemLevelTelemetry.ConnectToSystems();
        }

        /// <summary>
        /// Raised on a library thread once a system's channels are all read; the SystemLine is
        /// built on the UI thread and put where the system's ConnectingToLine stood.
        /// </summary>
        private void RSC_InitialSystemConnection(object sender, SystemMessageEventArgs e)
        {
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.BeginInvoke(new SystemController.SystemMessageEventHandler(RSC_InitialSystemConnection), sender, e);
                return;
            }

            RemoteSystemController rsc = (RemoteSystemController)e.SC;
            if (systemLines.Any(s => s.RSC == rsc))
            {
                return;
            }

            SystemLine systemLine = new SystemLine(this, rsc, systemTags[rsc]);
            systemLines.Add(systemLine);
            // The line called updateDemodHeaderVisibility while it was built, before it was in the list.
            updateDemodHeaderVisibility();

            int index = stkSystems.Children.Count;
            ConnectingToLine connectingLine;
            if (connectingLines.TryGetValue(rsc, out connectingLine))
            {
                index = stkSystems.Children.IndexOf(connectingLine);
            }
            stkSystems.Children.Insert(index, systemLine);

            removeConnectingToLine(rsc);
        }

        /// <summary>
        /// Removes the "Connecting to" line of a system, if it is still shown.
        /// </summary>
        public void removeConnectingToLine(RemoteSystemController rsc)
        {
            ConnectingToLine connectingLine;
            if (connectingLines.TryGetValue(rsc, out connectingLine))
            {
                stkSystems.Children.Remove(connectingLine);
                connectingLines.Remove(rsc);
                resize();
            }
        }

        /// <summary>
        /// Keeps the window on the screen after its lines or their heights changed. The window
        /// sizes itself to its lines until they outgrow the work area; it then keeps the work
        /// area's height (the lines scroll) and SystemLine.showStatusOnly moves that height by 40
        /// per collapsed or restored line. A window reaching below the work area moves up.
        /// </summary>
        public void resize()
        {
            UpdateLayout();
            Rect workArea = SystemParameters.WorkArea;
            if (ActualHeight > workArea.Height)
            {
                SizeToContent = SizeToContent.Manual;
                Height = workArea.Height;
            }
            double height = SizeToContent == SizeToContent.Manual && !double.IsNaN(Height) ? Height : ActualHeight;
            if (Top + height > workArea.Bottom)
            {
                Top = Math.Max(workArea.Top, workArea.Bottom - height);
            }
        }

        /// <summary>
        /// Called by each SystemLine after it laid out its rows: the demodulator column titles are
        /// shown only while some system has a demodulator.
        /// </summary>
        public void updateDemodHeaderVisibility()
        {
            pnlDemodHeader.Visibility = systemLines.Any(s => s.intDemodCount > 0) ? Visibility.Visible : Visibility.Collapsed;
        }

        #region Logging

        /// <summary>
        /// Starts the AGC log of every connected system in files named after the chosen file (the
        /// library adds the system's ID and name), or stops it. A system streams its AGC levels
        /// while its log runs.
        /// </summary>
        private void mnuAGCLog_Click(object sender, RoutedEventArgs e)
        {
            if (!bAGCLogging)
            {
                string path = chooseLogFile("AGC log");
                if (path == null)
                {
                    return;
                }
                foreach (SystemLine systemLine in systemLines)
                {
                    if (systemLine.univChannel != null && systemLine.univChannel.StartAGCLogging(path))
                    {
                        systemLine.bAGCLogging = true;
                        systemLine.toggleAGCstream();
                    }
                }
                bAGCLogging = true;
                mnuAGCLog.Header = "Stop _AGC Log";
            }
            else
            {
                stopAGCLogging();
            }
            showRecordingStatus("AGCRecordingStatus", bAGCLogging);
        }

        private void stopAGCLogging()
        {
            foreach (SystemLine systemLine in systemLines)
            {
                if (systemLine.bAGCLogging)
                {
                    systemLine.univChannel.StopAGCLogging();
                    systemLine.bAGCLogging = false;
                    systemLine.toggleAGCstream();
                }
            }
            bAGCLogging = false;
            mnuAGCLog.Header = "Start _AGC Log...";
        }

        /// <summary>
        /// Starts the system parameter log of every connected system, with the time and filter
        /// settings of the Logging menu, or stops it.
        /// </summary>
        private void mnuSYSLog_Click(object sender, RoutedEventArgs e)
        {
            if (!bSYSLogging)
            {
                string path = chooseLogFile("system parameter log");
                if (path == null)
                {
                    return;
                }
                foreach (SystemLine systemLine in systemLines)
                {
                    if (systemLine.univChannel != null)
                    {
                        systemLine.univChannel.StartSYSLogging(path, Properties.Settings.Default.ParmLogUTC, Properties.Settings.Default.ParmLogFilterStats);
                    }
                }
                bSYSLogging = true;
                mnuSYSLog.Header = "Stop _Parameter Log";
            }
            else
            {
                stopSYSLogging();
            }
            showRecordingStatus("SysRecordingStatus", bSYSLogging);
        }

        private void stopSYSLogging()
        {
            foreach (SystemLine systemLine in systemLines)
            {
                if (systemLine.univChannel != null)
                {
                    systemLine.univChannel.StopSYSLogging();
                }
            }
            bSYSLogging = false;
            mnuSYSLog.Header = "Start _Parameter Log...";
        }

        private void mnuParmLogUTC_Click(object sender, RoutedEventArgs e)
        {
            Properties.Settings.Default.ParmLogUTC = mnuParmLogUTC.IsChecked;
            Properties.Settings.Default.Save();
        }

        private void mnuParmLogFilterStats_Click(object sender, RoutedEventArgs e)
        {
            Properties.Settings.Default.ParmLogFilterStats = mnuParmLogFilterStats.IsChecked;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Asks for the log file; null when the user cancels.
        /// </summary>
        private string chooseLogFile(string title)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Title = "Choose the " + title + " file";
            dialog.Filter = "Text files (*.txt)|*.txt";
            dialog.DefaultExt = ".txt";
            dialog.OverwritePrompt = false;
            return dialog.ShowDialog(this) == true ? dialog.FileName : null;
        }

        /// <summary>
        /// Shows or hides the recording lamp that loadLines registers by name in a system line's
        /// grid (only the first system's line has them).
        /// </summary>
        private void showRecordingStatus(string name, bool bRecording)
        {
            foreach (SystemLine systemLine in systemLines)
            {
                ToggleButton lamp = systemLine.SystemGrid.FindName(name) as ToggleButton;
                if (lamp != null)
                {
                    lamp.Visibility = bRecording ? Visibility.Visible : Visibility.Collapsed;
                }
            }
        }

        #endregion

        private void mnuStep_Click(object sender, RoutedEventArgs e)
        {
            intDefaultIncrement = Convert.ToInt32(((MenuItem)sender).Tag);
            showIncrement();
        }

        private void showIncrement()
        {
            mnuStep0.IsChecked = intDefaultIncrement == 0;
            mnuStep1.IsChecked = intDefaultIncrement == 1;
            mnuStep2.IsChecked = intDefaultIncrement == 2;
        }

        /// <summary>
        /// Edits the system list of GeneralInfo.txt (with discovery of systems on the network); the
        /// list is read again at the next start. Both discovery windows listen on the same ports, so
        /// each is shown as a dialog, never both at once.
        /// </summary>
        private void mnuServerAddresses_Click(object sender, RoutedEventArgs e)
        {
            ServerAddressListEditWindow window = new ServerAddressListEditWindow(GeneralInfoFile.DefaultPath);
            window.Owner = this;
            window.ShowDialog();
        }

        private void mnuFirmwareUpdateStatus_Click(object sender, RoutedEventArgs e)
        {
            FirmwareUpdateStatusWindow window = new FirmwareUpdateStatusWindow();
            window.Owner = this;
            window.ShowDialog();
        }

        private void mnuExit_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (bAGCLogging)
            {
                stopAGCLogging();
            }
            if (bSYSLogging)
            {
                stopSYSLogging();
            }
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            SystemLevelTelemetry.Shutdown();
        }
    }
}
