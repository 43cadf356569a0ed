/*
 * The setup window of one system line. It holds one tab per row of the SystemLine, in row order,
 * so tab index = row - 1 (goToSetup selects intRow - 1). A row's tab carries the panels of what
 * the line shows on that row: a receiver (Receiver, its status panel, its AM filter and its AGC
 * strip chart), a combiner (Combiner, its status panel, its AM filter and a Combiner Zero button)
 * and the demodulators placed there
 * (Demodulation, kept in Demod). Receivers, combiners and demodulators that no row shows go to a
 * "Channels" tab (demodulators kept in Demod1). Tape, BIST, TMoIP and bit sync tabs follow. The
 * signal map rxMap sits at the right; the panels flash its blocks while the mouse is over their
 * controls. The tool buttons open the converter, demod debug, demod temperature, STC meter and
 * calibration windows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using SLTS.AdvantechInstCard;
using SLTS.forms;
using System_Level_Telemetry_Library;

namespace SLTS
{
    /// <summary>
    /// Interaction logic for SetupWindow.xaml
    /// </summary>
    public partial class SetupWindow : Window
    {
        /// <summary>
        /// The system line this window sets up; every panel gets it and reaches its channel through
        /// it.
        /// </summary>
        SystemLine SystemCreator;

        /// <summary>
        /// True from construction until the window has closed; the SystemLine reuses a valid
        /// window and replaces one that is not.
        /// </summary>
        public bool IsValid;

        /// <summary>
        /// The signal map: two receiver maps, the combiner map and the demodulator map.
        /// </summary>
        public ucRxMap rxMap;

        /// <summary>
        /// Demodulation panels on the row tabs, indexed like SystemCreator.DD; an entry is null
        /// when no row shows that demodulator.
        /// </summary>
        public List<Demodulation> Demod = new List<Demodulation>();
        /// <summary>
        /// Demodulation panels on the Channels tab, indexed like SystemCreator.DD; an entry is null
        /// when a row tab already shows that demodulator.
        /// </summary>
        public List<Demodulation> Demod1 = new List<Demodulation>();

        BIST bist;

        /// <summary>
        /// Receivers and combiners whose panels a row tab holds.
        /// </summary>
        HashSet<int> rxPlaced = new HashSet<int>();
        HashSet<int> cmbPlaced = new HashSet<int>();

        /// <summary>
        /// The handlers that feed the AGC strip charts from RD, by receiver index, kept so closing
        /// can detach the same delegates.
        /// </summary>
        Dictionary<int, PropertyChangedEventHandler> agcFeed = new Dictionary<int, PropertyChangedEventHandler>();
        /// <summary>
        /// Charts whose Start was clicked and not yet paused; while any runs, the AGC stream stays
        /// on.
        /// </summary>
        HashSet<ucAGC> agcRunning = new HashSet<ucAGC>();

        TricControls tricWindow;
        DemodDebugWindow debugWindow;
        DemodTempStatusWindow tempWindow;
        STCMeter stcWindow;
        Dictionary<int, frmCombinerZero> cmbZeroWindow = new Dictionary<int, frmCombinerZero>();
        Calibration cal;

        public SetupWindow(SystemLine myCreator)
        {
            InitializeComponent();
            SystemCreator = myCreator;
            IsValid = true;
            Title = "Setup - " + SystemCreator.strName;

            rxMap = new ucRxMap(SystemCreator.intRcvrCount, SystemCreator.intCmbrCount, SystemCreator.intDemodCount);
            mapHost.Content = rxMap;

            for (int i = 0; i < SystemCreator.DD.Count; i++)
            {
                Demod.Add(null);
                Demod1.Add(null);
            }

            loadRowTabs();
            loadChannelsTab();
            loadTapeTab();
            loadBistTab();
            loadTMoIPTabs();
            loadBitSyncTabs();

            if (SystemCreator.intTricCount == 0)
                btnConverter.Visibility = Visibility.Collapsed;
            if (SystemCreator.intDemodCount == 0)
            {
                btnDemodDebug.Visibility = Visibility.Collapsed;
                btnDemodTemp.Visibility = Visibility.Collapsed;
                btnSTCMeter.Visibility = Visibility.Collapsed;
            }
            if (SystemCreator.intRcvrCount == 0)
                btnCalibration.Visibility = Visibility.Collapsed;
        }

        #region Tabs

        /// <summary>
        /// One tab per grid row of the system line, from row 1 to the last row any line sits on.
        /// Rows are read back from the lines themselves with Grid.GetRow, the same rows
        /// placeReceiver, placeCombiner, placeDemod, placeAux and placeBlank set.
        /// </summary>
        private void loadRowTabs()
        {
            int rows = 0;
            foreach (UIElement line in SystemCreator.rxLine)
                rows = Math.Max(rows, Grid.GetRow(line));
            foreach (UIElement line in SystemCreator.cmbLine)
                rows = Math.Max(rows, Grid.GetRow(line));
            foreach (UIElement line in SystemCreator.demodLine)
                rows = Math.Max(rows, Grid.GetRow(line));
            foreach (UIElement line in SystemCreator.auxLine)
                rows = Math.Max(rows, Grid.GetRow(line));
            foreach (UIElement line in SystemCreator.blankLine)
                rows = Math.Max(rows, Grid.GetRow(line));

            for (int row = 1; row <= rows; row++)
            {
                StackPanel stkRow = new StackPanel();
                stkRow.Orientation = Orientation.Horizontal;
                string header = "";

                for (int k = 0; k < SystemCreator.rxLine.Count; k++)
                {
                    if (Grid.GetRow(SystemCreator.rxLine[k]) == row)
                    {
                        header = SystemCreator.RD[k].xstrRXName;
                        addReceiver(stkRow, k);
                        rxPlaced.Add(k);
                    }
                }
                for (int k = 0; k < SystemCreator.cmbLine.Count; k++)
                {
                    if (Grid.GetRow(SystemCreator.cmbLine[k]) == row)
                    {
                        header = SystemCreator.CD[k].xstrCMBName;
                        addCombiner(stkRow, k);
                        cmbPlaced.Add(k);
                    }
                }
                if (header == "")
                {
                    foreach (UIElement line in SystemCreator.auxLine)
                    {
                        if (Grid.GetRow(line) == row)
                            header = "AUX IF";
                    }
                }
                foreach (DemodLine line in SystemCreator.demodLine)
                {
                    if (Grid.GetRow(line) == row)
                    {
                        // A DemodLine's DataContext is its DD entry, which gives the index.
                        int index = SystemCreator.DD.IndexOf(line.DataContext as DemodData);
                        if (index < 0 || Demod[index] != null)
                            continue;
                        Demod[index] = new Demodulation(SystemCreator, index);
                        stkRow.Children.Add(wrap("Demod " + SystemCreator.DD[index].Chan, Demod[index]));
                        if (header == "")
                            header = "Demod " + SystemCreator.DD[index].Chan;
                    }
                }

                addTab(header == "" ? "Row " + row : header, stkRow);
            }
        }

        /// <summary>
        /// Receivers, combiners and demodulators that no row shows get their panels here: a
        /// combiner is placed on a row only when there is one per receiver pair, and demodulators
        /// only as far as the line's layout rules reach.
        /// </summary>
        private void loadChannelsTab()
        {
            StackPanel stkChannels = new StackPanel();
            stkChannels.Orientation = Orientation.Horizontal;
            for (int k = 0; k < SystemCreator.RD.Count; k++)
            {
                if (!rxPlaced.Contains(k))
                    addReceiver(stkChannels, k);
            }
            for (int k = 0; k < SystemCreator.CD.Count; k++)
            {
                if (!cmbPlaced.Contains(k))
                    addCombiner(stkChannels, k);
            }
            for (int i = 0; i < SystemCreator.DD.Count; i++)
            {
                if (Demod[i] == null)
                {
                    Demod1[i] = new Demodulation(SystemCreator, i);
                    stkChannels.Children.Add(wrap("Demod " + SystemCreator.DD[i].Chan, Demod1[i]));
                }
            }
            if (stkChannels.Children.Count > 0)
                addTab("Channels", stkChannels);
        }

        private void loadTapeTab()
        {
            if (SystemCreator.intTapeCount == 0)
                return;

            StackPanel stkTape = new StackPanel();
            stkTape.Orientation = Orientation.Horizontal;
            for (int i = 0; i < SystemCreator.intTapeCount; i++)
            {
                stkTape.Children.Add(wrap(SystemCreator.tapeChannel[i].NAME, new ucTape(SystemCreator, i)));
            }
            addTab("Tape", stkTape);
        }

        /// <summary>
        /// The BIST control runs its tests on the first three demodulators, the first two
        /// receivers, the first combiner and the first two bit syncs; any of those may be absent.
        /// It is built with the window so that a remotely requested test (RTST, which opens this
        /// window) starts.
        /// </summary>
        private void loadBistTab()
        {
            if (SystemCreator.bistChannels.Count == 0 || SystemCreator.rxChannel.Count == 0 || SystemCreator.univChannel == null)
                return;

            bist = new BIST(
                demodAt(0), demodAt(1), demodAt(2),
                SystemCreator.rxChannel[0],
                SystemCreator.rxChannel.Count > 1 ? SystemCreator.rxChannel[1] : null,
                SystemCreator.cmbChannel.Count > 0 ? SystemCreator.cmbChannel[0] : null,
                SystemCreator.bistChannels[0],
                SystemCreator.bitSyncChannel.Count > 0 ? SystemCreator.bitSyncChannel[0] : null,
                SystemCreator.bitSyncChannel.Count > 1 ? SystemCreator.bitSyncChannel[1] : null,
                SystemCreator.univChannel);
            addTab("BIST", bist);
        }

        private DemodChannel demodAt(int i)
        {
            return SystemCreator.demodChannel.Count > i ? SystemCreator.demodChannel[i] : null;
        }

        /// <summary>
        /// One tab per TMoIP card: its LEDs above the card's own tabs.
        /// </summary>
        private void loadTMoIPTabs()
        {
            for (int i = 0; i < SystemCreator.TMCD.Count; i++)
            {
                StackPanel stkTMoIP = new StackPanel();
                stkTMoIP.Children.Add(new ucTMoIPLED(SystemCreator.TMCD[i]));
                stkTMoIP.Children.Add(new ucTMoIPCrd(SystemCreator.TMCD[i]));
                addTab(SystemCreator.TMCD.Count > 1 ? "TMoIP " + (i + 1) : "TMoIP", stkTMoIP);
            }
        }

        private void loadBitSyncTabs()
        {
            for (int i = 0; i < SystemCreator.bitSyncChannel.Count; i++)
            {
                addTab("Bit Sync " + (i + 1), new ucBSstat2(SystemCreator.bitSyncChannel[i], i));
            }
        }

        /// <summary>
        /// A receiver's panels: its settings, the SystemLine's status panel for it (with the
        /// DemodStatus the SystemLine lays over it), its AM filter when the card has one, and its
        /// AGC strip chart.
        /// </summary>
        private void addReceiver(StackPanel stkRow, int k)
        {
            StackPanel stkRx = new StackPanel();
            stkRx.Children.Add(new Receiver(SystemCreator, k));
            stkRx.Children.Add(SystemCreator.rxStatus[k]);
            if (SystemCreator.RD[k].xbHasAMFilter)
                stkRx.Children.Add(new ucAMFilter(SystemCreator, k));
            stkRx.Children.Add(addAGCChart(k));
            stkRow.Children.Add(wrap(SystemCreator.RD[k].xstrRXName, stkRx));
        }

        private void addCombiner(StackPanel stkRow, int k)
        {
            StackPanel stkCmb = new StackPanel();
            stkCmb.Children.Add(new Combiner(SystemCreator, k));
            stkCmb.Children.Add(SystemCreator.cmbStatus[k]);
            if (SystemCreator.CD[k].xbHasAMFilter)
                stkCmb.Children.Add(new ucAMcomb(SystemCreator, k));

            Button btnZero = new Button();
            btnZero.Content = "Combiner Zero";
            btnZero.Margin = new Thickness(2);
            btnZero.HorizontalAlignment = HorizontalAlignment.Left;
            btnZero.Click += (s, e) => showCombinerZero(k);
            stkCmb.Children.Add(btnZero);

            stkRow.Children.Add(wrap(SystemCreator.CD[k].xstrCMBName, stkCmb));
        }

        private GroupBox wrap(string header, UIElement content)
        {
            GroupBox gb = new GroupBox();
            gb.Header = header;
            gb.Margin = new Thickness(2);
            gb.VerticalAlignment = VerticalAlignment.Top;
            gb.Content = content;
            return gb;
        }

        private void addTab(string header, UIElement content)
        {
            TabItem tab = new TabItem();
            tab.Header = header;
            ScrollViewer sv = new ScrollViewer();
            sv.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
            sv.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            sv.Content = content;
            tab.Content = sv;
            tabControl.Items.Add(tab);
        }

        #endregion

        #region AGC strip chart

        /// <summary>
        /// The chart takes each new AGC A value of RD[k] as it arrives and the slope and polarity
        /// that set its scale.
        /// </summary>
        private ucAGC addAGCChart(int k)
        {
            ucAGC chart = new ucAGC(SystemCreator);
            chart.Height = 200;
            chart.strSetTitle = SystemCreator.RD[k].xstrRXName + " AGC";
            ReceiverData rd = SystemCreator.RD[k];
            chart.dblAGCData = rd.xdAGCA;
            chart.sSetSlope = rd.xintSLPA.ToString();
            chart.sSetPol = rd.xintPOLA.ToString();

            PropertyChangedEventHandler feed = (s, e) =>
            {
                switch (e.PropertyName)
                {
                    case "xdAGCA":
                        chart.dblAGCData = rd.xdAGCA;
                        break;
                    case "xintSLPA":
                        chart.sSetSlope = rd.xintSLPA.ToString();
                        break;
                    case "xintPOLA":
                        chart.sSetPol = rd.xintPOLA.ToString();
                        break;
                }
            };
            rd.PropertyChanged += feed;
            agcFeed[k] = feed;

            chart.ucAGCAuto_Clicked += (s, e) =>
            {
                chart.sSetSlope = rd.xintSLPA.ToString();
                chart.sSetPol = rd.xintPOLA.ToString();
            };
            chart.ucAGCstartButton_Clicked += (s, e) =>
            {
                agcRunning.Add(chart);
                setStripChart();
            };
            chart.ucAGCpauseButton_Clicked += (s, e) =>
            {
                agcRunning.Remove(chart);
                setStripChart();
            };
            return chart;
        }

        /// <summary>
        /// The AGC values come from the AGC stream, which toggleAGCstream keeps on while a strip
        /// chart or AGC logging needs it.
        /// </summary>
        private void setStripChart()
        {
            bool running = agcRunning.Count > 0;
            if (SystemCreator.bStripChart != running)
            {
                SystemCreator.bStripChart = running;
                SystemCreator.toggleAGCstream();
            }
        }

        #endregion

        #region Tool windows

        private void btnConverter_Click(object sender, RoutedEventArgs e)
        {
            if (tricWindow == null)
            {
                tricWindow = new TricControls(SystemCreator, 0);
                tricWindow.Closed += (s, ea) => tricWindow = null;
                tricWindow.Show();
            }
            else
                tricWindow.Activate();
        }

        private void btnDemodDebug_Click(object sender, RoutedEventArgs e)
        {
            if (debugWindow == null)
            {
                debugWindow = new DemodDebugWindow(SystemCreator);
                debugWindow.Closed += (s, ea) => debugWindow = null;
                debugWindow.Show();
            }
            else
                debugWindow.Activate();
        }

        private void btnDemodTemp_Click(object sender, RoutedEventArgs e)
        {
            if (tempWindow == null)
            {
                tempWindow = new DemodTempStatusWindow(SystemCreator);
                tempWindow.Closed += (s, ea) => tempWindow = null;
                tempWindow.Show();
            }
            else
                tempWindow.Activate();
        }

        private void btnSTCMeter_Click(object sender, RoutedEventArgs e)
        {
            if (stcWindow == null)
            {
                stcWindow = new STCMeter(SystemCreator.demodChannel);
                stcWindow.Closed += (s, ea) => stcWindow = null;
                stcWindow.Show();
            }
            else
                stcWindow.Activate();
        }

        /// <summary>
        /// The Calibration form hides itself when closed, so one instance serves every click;
        /// closing this window destroys it.
        /// </summary>
        private void btnCalibration_Click(object sender, RoutedEventArgs e)
        {
            if (cal == null)
            {
                cal = new Calibration();
                foreach (ReceiverChannel receiverChannel in SystemCreator.rxChannel)
                    cal.AddChan(receiverChannel);
            }
            cal.Show();
        }

        private void showCombinerZero(int k)
        {
            frmCombinerZero frm;
            if (cmbZeroWindow.TryGetValue(k, out frm))
            {
                frm.Activate();
                return;
            }
            frm = new frmCombinerZero(SystemCreator, k);
            frm.Closed += (s, e) => cmbZeroWindow.Remove(k);
            cmbZeroWindow[k] = frm;
            frm.Show();
        }

        #endregion

        /// <summary>
        /// Marks the window invalid, gives the SystemLine's status panels back (an element has one
        /// parent, and the next setup window shows them again), stops the strip charts' AGC
        /// stream, detaches their feeds and closes the tool windows this window opened.
        /// </summary>
        private void Window_Closed(object sender, EventArgs e)
        {
            IsValid = false;

            foreach (RxStatus1 status in SystemCreator.rxStatus)
                (status.Parent as Panel)?.Children.Remove(status);
            foreach (CmbStatus1 status in SystemCreator.cmbStatus)
                (status.Parent as Panel)?.Children.Remove(status);

            agcRunning.Clear();
            setStripChart();
            foreach (KeyValuePair<int, PropertyChangedEventHandler> feed in agcFeed)
                SystemCreator.RD[feed.Key].PropertyChanged -= feed.Value;
            agcFeed.Clear();

            if (tricWindow != null)
                tricWindow.Close();
            if (debugWindow != null)
                debugWindow.Close();
            if (tempWindow != null)
                tempWindow.Close();
            if (stcWindow != null)
                stcWindow.Close();
            foreach (frmCombinerZero frm in new List<frmCombinerZero>(cmbZeroWindow.Values))
                frm.Close();
            if (cal != null)
                cal.HardClose();
        }
    }
}
