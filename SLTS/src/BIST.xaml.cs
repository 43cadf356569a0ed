/*
 * Runs a receiver self-test from a WPF panel. A run starts from the Run button or from a remote
 * request: UnivChan RTST set, with the test mask in TEST. btnRun_Click starts a BackgroundWorker,
 * and M_backGroundWorker_DoWork powers the built-in source, opens a text log and runs each
 * selected test in a fixed order. Every test first pushes known defaults from the PChg tables
 * through setFields and setObjField, which write channel properties by reflection and block until
 * the channel echoes the command. The tests then step the source attenuators and frequency while
 * reading back SSLV, AGCA, MAFL or BER values. Results go to three places: TestRecord setters
 * append to the log at RecordPath, copies are kept in testResults, and Pass/Fail text is
 * marshalled to the panel. Cancellation is cooperative: CancelTest flags the worker, and every
 * loop polls CancellationPending between hardware steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Timers;
using System_Level_Telemetry_Library;
using System.IO;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Controls;
using System.Diagnostics;
using System.Reflection;
using System.ComponentModel;
using Microsoft.Win32;
using Abt.Controls.SciChart.Model.DataSeries;
using Abt.Controls.SciChart.Visuals.Annotations;

namespace SLTS
{
    /// <summary>
    /// Interaction logic for BIST.xaml
    /// </summary>
    public partial class BIST : UserControl, INotifyPropertyChanged
    {
        #region store definitions
        /// <summary>
        /// Bit positions of the remote test mask decoded by parseTestMessage. Each test or BER
        /// modulation owns one bit, so a mask of 0x4040 (16448) selects Relative RSSI (0x40) and FM
        /// BER (0x4000).
        /// </summary>
        enum bitMask
        {
            None = 0x00,
            NoiseFigure = 0x00000001,
            ChannelCrossTalk = 0x00000002,
            IFBandwidth = 0x00000004,
            _10MHzRef = 0x00000008,
            IFLevel = 0x00000010,
            AFC = 0x00000020,
            RSSI = 0x00000040,
            AGC = 0x00000080,
            AGCZero = 0x00000100,
            AGCFreeze = 0x00000200,
            ImageRejection = 0x00000400,
            SpuriousResponse = 0x00000800,
            CarrierToNoise = 0x00001000,
            InputCode = 0x00002000,
            FM = 0x00004000,
            TrellisFM = 0x00008000,
            PM = 0x00010000,
            BPSK = 0x00020000,
            QPSK = 0x00040000,
            SOQPSK = 0x00080000,
            MultiHCPM = 0x00100000,
            Custom = 0x00200000
        }
        /// <summary>
        /// Default receiver, combiner and demodulator settings written before most tests. The
        /// getter rebuilds the list on every read from the current channel fields, so it always
        /// targets the channels passed to the constructor.
        /// </summary>
        PChg[] table1
        {
            get
            {
                // Only channel-1 entries are listed here. The loop below derives the receiver2,
                // demod2 and demod3 entries, so a new per-channel default needs only one line.
                List<PChg> lst = new List<PChg>()
                {
                    /*1*/new PChg(m_combiner, "CHZC", "0", 100),
                    /*2*/new PChg(m_receiver1, "FREQ", "2250.5", 100),
                    /*3*/new PChg(m_receiver1, "AIFB", "1"),
                    /*4*/new PChg(m_receiver1, "AGCT", "4"),
                    /*5*/new PChg(m_receiver1, "AGCZ", "0"),
                    /*6*/new PChg(m_receiver1, "AGCF", "0"),
                    /*7*/new PChg(m_receiver1, "AFC", "4"),
                    /*8*/new PChg(m_receiver1, "CIFS", "0"),
                    /*9*/new PChg(m_demod1, "RATEA", "1000000"),
                    /*10*/new PChg(m_demod1, "BSDP", "0"),
                    /*11*/new PChg(m_demod1, "BSCP", "0"),
                    /*12*/new PChg(m_demod1, "VCP1", "0"),
                    /*13*/new PChg(m_demod1, "BSIC", "0"),
                    /*14*/new PChg(m_demod1, "BSDR", "0"),
                    /*15*/new PChg(m_demod1, "ALBW", "1"),
                    /*16*/new PChg(m_demod1, "ASRG", "1"),
                    /*17*/new PChg(m_demod1, "ASRT", "1"),
                    /*18*/new PChg(m_demod1, "DAFC", "1"),
                    /*19*/new PChg(m_demod1, "ADEQ", "0"),
                    /*20*/new PChg(m_demod1, "VCFG", "3"),
                    /*21*/new PChg(m_demod1, "CPT7", "0"),
                    /*22*/new PChg(m_demod1, "DMOD", "0", 8000),
                    /*23*/new PChg(m_demod1, "BTMO", "4"),
                    /*24*/new PChg(m_demod1, "ADEQ", "0"),
                    /*25*/new PChg(m_demod1, "SCBE", "0")
                };

                // The final listed entry (demod1 SCBE) is remembered so that its demod3 copy can
                // be given the long settle time that ends the whole table.
                PChg last = lst.Last();
                // The loop walks a snapshot because adding to lst while enumerating lst itself
                // would throw InvalidOperationException. The copies therefore all land after the
                // 25 listed entries, in listing order.
                foreach (PChg p in new List<PChg>(lst))
                {
                    // Each demod1 entry yields a demod2 copy and a demod3 copy. The per-entry
                    // waits of the listed lines, such as DMOD's 8000 ms, apply only to demod1,
                    // because the copies use 100 ms.
                    if (p.DataObj == m_demod1)
                    {
                        lst.Add(new PChg(m_demod2, p.Property, p.newValue));
                        // p.Equals(last) compares the struct field by field, not by identity. Only
                        // the demod3 copy of SCBE gets 5000 ms. In all the table writes 66 values:
                        // 25 listed, 7 for receiver2 and 34 for the two extra demodulators.
                        lst.Add(new PChg(m_demod3, p.Property, p.newValue, (uint)(p.Equals(last) ? 5000 : 100)));
                    }
                    else if (p.DataObj == m_receiver1)
                    {
                        // Receiver entries 2 to 8 (FREQ through CIFS) are repeated on receiver2
                        // with the default 100 ms wait.
                        lst.Add(new PChg(m_receiver2, p.Property, p.newValue));
                    }
                }

                return lst.ToArray();
            }
        }
        /// <summary>
        /// Source defaults written after table1: centre frequency, attenuator 1 at 167 (83.5 by the
        /// divide-by-two scale shown in the status text), CERR 0, and CPRN 3 with a 3 s settle.
        /// </summary>
        PChg[] table2
        {
            get
            {
                // 22505.0M/10 gives the decimal 2250.5 exactly. Later code compares m_bist.CFRQ
                // against the same expression, so both sides should keep the same form.
                return new List<PChg>()
                {
                /*26*/new PChg(m_bist, "CFRQ", 22505.0M/10, 100),
                /*27*/new PChg(m_bist, "CATT_1", 167u, 100),
                /*27*/new PChg(m_bist, "CATT_1", 167u, 100),     //<------------------ THIS IS AN ADDED LINE, DO NOT COMMENT OUT!
                /*28*/new PChg(m_bist, "CERR", 0u, 100),
                /*29*/new PChg(m_bist, "CPRN", 3u, 3000),
                }.ToArray();
            }
        }

        /// <summary>
        /// Bit-sync defaults for both inputs (names ending in 0 and 1) on bsync1. A loop then
        /// copies them to bsync2. The values carry different CLR types (int, decimal, bool, uint),
        /// and each must match its property's type, because setObjField assigns them by reflection
        /// without conversion.
        /// </summary>
        PChg[] table3
        {
            get
            {
                List<PChg> lst = new List<PChg>()
                {
                /*30*/new PChg(m_bsync1, "SRT0", 1000000, 100),
                /*30*/new PChg(m_bsync1, "SRT1", 1000000, 100),
                /*31*/new PChg(m_bsync1, "DEC0", 0, 100),
                /*32*/new PChg(m_bsync1, "DEC1", 0, 100),
                /*33*/new PChg(m_bsync1, "DECD", 0, 100),
                /*34*/new PChg(m_bsync1, "B0LB", 0.3M, 100),
                /*34*/new PChg(m_bsync1, "B1LB", 0.3M, 100),
                /*35*/new PChg(m_bsync1, "HI0Z", 0, 100),
                /*35*/new PChg(m_bsync1, "HI1Z", 0, 100),
                /*36*/new PChg(m_bsync1, "AG0E", true, 100),
                /*37*/new PChg(m_bsync1, "AG1E", true, 100),
                /*38*/new PChg(m_bsync1, "DSM0", 0, 100),
                /*39*/new PChg(m_bsync1, "DSM1", 0, 100),
                /*40*/new PChg(m_bsync1, "INS0", 0, 100),
                /*41*/new PChg(m_bsync1, "INS1", 0, 100),
                /*42*/new PChg(m_bsync1, "ENC0", 0, 100),
                /*43*/new PChg(m_bsync1, "ENC1", 0, 100),
                /*44*/new PChg(m_bsync1, "BMUX", 0, 100),
                /*45*/new PChg(m_bsync1, "BTTL", 10000000u, 100),
                /*46*/new PChg(m_bsync1, "BREV", 2, 100),
                /*47*/new PChg(m_bsync1, "PNBR", 1000, 100),
                /*48*/new PChg(m_bsync1, "PNMO", 2, 100),
                /*49*/new PChg(m_bsync1, "PENC", 0, 100),
                /*50*/new PChg(m_bsync1, "BSIN", 0, 5000)
                };

                // The remembered last entry (BSIN) makes only bsync2's copy of it wait 3000 ms.
                // The other copies wait 100 ms, and bsync1's BSIN keeps its listed 5000 ms.
                PChg last = lst.Last();
                foreach (PChg p in new List<PChg>(lst))
                {
                    if (p.DataObj == m_bsync1)
                    {
                        lst.Add(new PChg(m_bsync2, p.Property, p.newValue, (uint)(p.Equals(last) ? 3000 : 100)));
                    }
                }

                return lst.ToArray();
            }
        }
        /// <summary>
        /// One queued property write: the target channel, the public property name, the value to
        /// assign, and how many milliseconds to wait for the channel to echo that command back.
        /// </summary>
        struct PChg
        {
            public object DataObj;
            public string Property;
            public object newValue;
            /// <summary>
            /// A wait of 0 skips the echo wait. setObjField then reports false even though the
            /// value was written.
            /// </summary>
            public uint wait;

            /// <summary>
            /// Most writes use the 100 ms default, and the tables raise it only where a setting
            /// needs time to settle.
            /// </summary>
            public PChg(object o, string f, object v, uint waitMs = 100)
            {
                DataObj = o;
                Property = f;
                newValue = v;
                wait = waitMs;
            }
        }
        /// <summary>
        /// These selections are bound to the check boxes, and CheckBox.IsChecked binds two-way by
        /// default. Ticking a box, by hand or through parseTestMessage, therefore sets them. They
        /// raise no PropertyChanged, so assigning them in code would not move the boxes.
        /// </summary>
        public bool TestNF { get; set; }
        public bool TestChCrossTalk { get; set; }
        public bool TestIFBW { get; set; }
        public bool TestRef { get; set; }
        public bool TestIFLvl { get; set; }
        public bool TestAFC { get; set; }
        public bool TestRSSI { get; set; }
        public bool TestAGC { get; set; }
        public bool TestAGCZero { get; set; }
        public bool TestAGCFreeze { get; set; }
        public bool TestVideoBaseBand { get; set; }
        public bool TestSpurious { get; set; }
        public bool TestCarrierToNoise { get; set; }
        public bool TestInputCode { get; set; }
        public bool TestImageRejection { get; set; }
        /// <summary>
        /// This is the master BER switch. testBER runs only when it is set, and the TestBERxxx
        /// flags below then choose which modulations BERT runs.
        /// </summary>
        public bool TestBER { get; set; }
        public bool TestBERFM { get; set; }
        public bool TestBERPM { get; set; }
        public bool TestBERTrellis { get; set; }
        public bool TestBERBPSK { get; set; }
        public bool TestBERQPSK { get; set; }
        public bool TestBERSOQPSK { get; set; }
        public bool TestBERCPM { get; set; }
        public bool TestBERCustom { get; set; }

        /// <summary>
        /// Any channel may be null. setObjField treats a null target as a successful write, so
        /// table entries for absent channels pass through silently.
        /// </summary>
        DemodChannel m_demod1;
        DemodChannel m_demod2;
        DemodChannel m_demod3;
        ReceiverChannel m_receiver1;
        ReceiverChannel m_receiver2;
        CombinerChannel m_combiner;
        BistChannel m_bist;
        BitSyncChannel m_bsync1;
        BitSyncChannel m_bsync2;
        UniversalChannel UnivChan;

        /// <summary>
        /// calculateCurve fills these 13 slots for ratios 2 to 14, the x values in dB and the y
        /// values as error probabilities.
        /// </summary>
        double[] dX = new double[13];
        double[] dY = new double[13];
        /// <summary>
        /// Each element holds the two numbers of one FLST entry, split on space or hyphen. The
        /// tests tune to the midpoint of each pair.
        /// </summary>
        List<decimal[]> bands1;
        /// <summary>
        /// bands2 starts as an empty list, so loops over it do nothing when receiver2 is null and
        /// parseBands never runs for it.
        /// </summary>
        List<decimal[]> bands2 = new List<decimal[]>();

        /// <summary>
        /// The progress window opened for each run. TestRecord.name copies record names into
        /// MainStatusText only while this is non-null.
        /// </summary>
        BistStatusWin Status;
        BackgroundWorker m_backGroundWorker = new BackgroundWorker();
        /// <summary>
        /// A log path picked through Set Test File. When empty, each run writes a new timestamped
        /// file under the user's documents folder.
        /// </summary>
        string strTestFile = "";
        /// <summary>
        /// The current run's log. Every write is guarded by File.Exists(RecordPath), so if the file
        /// was never created, all logging for the run is silently skipped.
        /// </summary>
        string RecordPath = "";
        string[] IFList;
        bool testRunning;
        /// <summary>
        /// Holds copies of TestRecord values, since it is a struct. Changes made to a record after
        /// Add are not reflected here. Button_Click empties the list.
        /// </summary>
        List<TestRecord> testResults = new List<TestRecord>();

        public string mainStatusText = "";
        public string subStatusText = "";

        /// <summary>
        /// Sequential values, not bit flags; they only choose branches inside BERT and the result
        /// box that BERT updates.
        /// </summary>
        enum BERtests { FM = 0x1, TrellisFM = 0x2, PM = 0x3, BPSK = 0x4, QPSK = 0x5, SOQPSK = 0x6, MultiHCPM = 0x7 };
        #endregion
        #region create store normal getters/setters
        /// <summary>
        /// btnRun_Click sets this before RTST, so a PropertyChanged echo of RTST cannot start a
        /// second run through UniversalSettingChanged.
        /// </summary>
        public bool TestRunning
        {
            get { return testRunning; }
            set { this.testRunning = value; OnPropertyChanged("TestRunning"); }
        }
        public string MainStatusText
        {
            get { return mainStatusText; }
            set { this.mainStatusText = value; OnPropertyChanged("MainStatusText"); }
        }
        public string SubStatusText
        {
            get { return subStatusText; }
            set { this.subStatusText = value; OnPropertyChanged("SubStatusText"); }
        }
        /// <summary>
        /// Appends a cancel marker to the log, tells the remote side through CNCL, and asks the
        /// worker to stop. The tests notice only at their next CancellationPending check, which can
        /// be several seconds away inside a wait.
        /// </summary>
        public void CancelTest() 
        {
            if (File.Exists(RecordPath))
            {
                using (StreamWriter w = File.AppendText(RecordPath))
                {
                    w.WriteLine();
                    w.WriteLine("Cancelling Test... ({0})", DateTime.Now.ToString());
                }
            }

            // Setting CNCL while a test is running is cleared again at the end of DoWork, so the
            // flag stays up for the remainder of the run.
            UnivChan.CNCL = true; 
            this.MainStatusText = "Cancelling Test..."; 
            // CancelAsync only raises CancellationPending. The worker is not interrupted, and the
            // cleanup in DoWork still runs, powering the source down and restoring inputs.
            this.m_backGroundWorker.CancelAsync(); 
        }
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The handler is copied to a local first, so an unsubscribe between the null check and the
        /// call cannot leave a null delegate. The worker thread raises these events too.
        /// </summary>
        protected void OnPropertyChanged(string name)
        { PropertyChangedEventHandler handler = PropertyChanged; if (handler != null) { handler(this, new PropertyChangedEventArgs(name)); } }
        #endregion


        #region Sanitize store inputs
        private int Failures;
        /// <summary>
        /// Bound to the Failures box. It is reset to 0 when a run starts, and only the AFC,
        /// Relative RSSI and BER tests increment it, once per failed reading or data rate.
        /// </summary>
        public int numFailures
        {
            get { return Failures; }
            set { Failures = value; OnPropertyChanged("numFailures"); }
        }

        //hours
        private string timeFromStart = "";
        System.Timers.Timer timer;
        Stopwatch stopWatch;
        /// <summary>
        /// Bound to the elapsed-time box and refreshed once a minute by updateElapsedTimer.
        /// </summary>
        public string TimeElapsed
        {
            get { return timeFromStart; }
            set { timeFromStart = value; OnPropertyChanged("TimeElapsed"); }
        }
        /// <summary>
        /// Creates a new timer and stopwatch for each run, and DoWork stops them at the end. The
        /// first update arrives only after a full minute.
        /// </summary>
        public void StartTimer()
        {
            timer = new System.Timers.Timer();
            timer.Elapsed += new System.Timers.ElapsedEventHandler(this.updateElapsedTimer);
            timer.Interval = 60000;
            timer.AutoReset = true;

            stopWatch = new Stopwatch();
            stopWatch.Start();
            timer.Start();
        }
        /// <summary>
        /// Runs on a thread-pool thread because the timer has no SynchronizingObject. The text is
        /// built as H:MM from TimeSpan components: 1 h 5 min shows "1:05". Hours stay within 0 to
        /// 23, so 25 h 3 min shows "1:03".
        /// </summary>
        private void updateElapsedTimer(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Once cancellation is pending, the timer and stopwatch stop themselves, so the box
            // keeps the last shown value.
            if (m_backGroundWorker.CancellationPending)
            {
                stopWatch.Stop();
                timer.Stop();
                return;
            }

            if (stopWatch.Elapsed.Minutes < 10)
                TimeElapsed = stopWatch.Elapsed.Hours.ToString() + ":0" + stopWatch.Elapsed.Minutes.ToString();
            else
                TimeElapsed = stopWatch.Elapsed.Hours.ToString() + ":" + stopWatch.Elapsed.Minutes.ToString();
        }

        /// <summary>
        /// A one-shot timer that delays an auto-start requested before the panel existed.
        /// </summary>
        System.Timers.Timer testDelay;
        /// <summary>
        /// Stores the channels, builds the UI, and forces both source attenuators to 167 without
        /// waiting for an echo. It wires the worker and parses band lists, hides every test except
        /// AFC, RSSI and the visible BER modulations, and arms an auto-start when RTST is already
        /// set.
        /// </summary>
        public BIST(DemodChannel d1, DemodChannel d2, DemodChannel d3, ReceiverChannel r1, ReceiverChannel r2, CombinerChannel c, BistChannel b, BitSyncChannel bsync1, BitSyncChannel bsync2, UniversalChannel U)
        {
            m_demod1 = d1;
            m_demod2 = d2;
            m_demod3 = d3;
            m_receiver1 = r1;
            m_receiver2 = r2;
            m_combiner = c;
            m_bist = b;
            m_bsync1 = bsync1;
            m_bsync2 = bsync2;
            UnivChan = U;

            InitializeComponent();

            IFList = m_receiver1.IFLS.Split(',');
            // Uses a wait of 0, so no echo is awaited and the return value (false) is ignored; the
            // value is still written.
            setObjField(m_bist, "CATT_1", 167u, 0);
            setObjField(m_bist, "CATT_2", 167u, 0);

            // Replaces the worker created by the field initializer. The handlers and cancellation
            // support are attached only to this instance.
            m_backGroundWorker = new BackgroundWorker();
            // Makes the XAML bindings (TestXXX, numFailures, TimeElapsed) resolve against this
            // control's own properties.
            this.DataContext = this;
            m_backGroundWorker.WorkerReportsProgress = true;
            m_backGroundWorker.WorkerSupportsCancellation = true;
            m_backGroundWorker.DoWork += new DoWorkEventHandler(M_backGroundWorker_DoWork);
            m_backGroundWorker.RunWorkerCompleted += M_backGroundWorker_RunWorkerCompleted;

            // parseBands also appends to lblBands, so it has to run after InitializeComponent has
            // created the label.
            if (m_receiver1 != null)
                bands1 = parseBands(m_receiver1.FLST);
            if (m_receiver2 != null)
                bands2 = parseBands(m_receiver2.FLST);
            if (m_bsync1 != null)
                m_bsync1.REST = 1;
            if (UnivChan != null)
                UnivChan.PropertyChanged += UniversalSettingChanged;

            // Collapsed boxes stay bound to their properties. A remote mask can still check them
            // through parseTestMessage and run the hidden tests.
            chkTestIFBW.Visibility = Visibility.Collapsed;
            txtTestIFBW.Visibility = Visibility.Collapsed;
            chkTestRef.Visibility = Visibility.Collapsed;
            txtTestRef.Visibility = Visibility.Collapsed;
            chkTestIFLevel.Visibility = Visibility.Collapsed;
            txtTestIFLvl.Visibility = Visibility.Collapsed;
            chkTestAGCFreeze.Visibility = Visibility.Collapsed;
            txtTestAGCFreeze.Visibility = Visibility.Collapsed;
            chkTestSpurious.Visibility = Visibility.Collapsed;
            txtTestSpurious.Visibility = Visibility.Collapsed;
            chkTestCarrierToNoise.Visibility = Visibility.Collapsed;
            txtTestCarrierToNoise.Visibility = Visibility.Collapsed;
            chkTestImageRejection.Visibility = Visibility.Collapsed;
            txtTestImageRejection.Visibility = Visibility.Collapsed;
            chkBERTrellis.Visibility = Visibility.Collapsed;
            txtBERTrellis.Visibility = Visibility.Collapsed;
            chkBERCPM.Visibility = Visibility.Collapsed;
            txtBERCPM.Visibility = Visibility.Collapsed;
            chkTestInputCode.Visibility = Visibility.Collapsed;
            txtTestInputCode.Visibility = Visibility.Collapsed;
            chkBERCustom.Visibility = Visibility.Collapsed;
            txtBERCustom.Visibility = Visibility.Collapsed;
            chkTestNF.Visibility = Visibility.Collapsed;
            txtTestNF.Visibility = Visibility.Collapsed;
            chkTestChCrossTalk.Visibility = Visibility.Collapsed;
            txtTestChCrossTalk.Visibility = Visibility.Collapsed;
            chkTestAGC.Visibility = Visibility.Collapsed;
            txtTestAGC.Visibility = Visibility.Collapsed;
            chkTestAGCZero.Visibility = Visibility.Collapsed;
            txtTestAGCZero.Visibility = Visibility.Collapsed;

            // The 3 s one-shot fires on a thread-pool thread. parseTestMessage marshals its UI
            // work, so it can be called from there.
            if (UnivChan.RTST && !TestRunning)
            {
                testDelay = new System.Timers.Timer(3000);
                testDelay.AutoReset = false;
                testDelay.Elapsed += new ElapsedEventHandler(testStart);
                testDelay.Start();
            }

        }

        /// <summary>
        /// Re-checks TestRunning because a manual run may have started during the 3 s delay.
        /// </summary>
        void testStart(object sender, ElapsedEventArgs e)
        {
            if (!TestRunning)
                parseTestMessage(UnivChan.TEST);
        }
        /// <summary>
        /// Reacts to remote flags: RTST starts a run with the mask in TEST, unless one is already
        /// running, and CNCL cancels. Other property changes are ignored.
        /// </summary>
        public void UniversalSettingChanged(object sender,
                                    System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "RTST" && UnivChan.RTST && !TestRunning)
            {
                parseTestMessage(UnivChan.TEST);
                return;
            }
            else if (e.PropertyName == "CNCL" && UnivChan.CNCL)
            {
                CancelTest();
            }
        }
        /// <summary>
        /// Parses a comma list such as "2200-2400,2200-2400,4400-4950". Distinct drops the repeated
        /// entry, giving [2200,2400] and [4400,4950]. Entries with one token are skipped. A spaced
        /// entry "2200 - 2400" splits into "2200","","","2400", so the second number parses to 0.
        /// </summary>
        List<decimal[]> parseBands(string list)
        {
            List<decimal[]> bands = new List<decimal[]>();
            foreach (string b in list.Split(',').Distinct().ToArray())
            {
                string[] r = b.Split(' ', '-');
                if (r.Count() > 1)
                {
                    decimal[] ar = new decimal[2];
                    decimal.TryParse(r[0], out ar[0]);
                    decimal.TryParse(r[1], out ar[1]);
                    bands.Add(ar);

                    // Each accepted entry is also listed on lblBands. Receiver 1's and receiver
                    // 2's bands accumulate in the same label.
                    lblBands.Content += b + "\r\n";
                }
            }

            return bands;
        }

        /// <summary>
        /// Averages NumofAvgs fresh readings of a string property. For each sample it arms
        /// CmdToWaitFor and blocks until the channel signals that the command arrived, or until
        /// timeout. Readings -80, -81 and -79 give -80. NumofAvgs must be positive.
        /// </summary>
        decimal GetAvgSetting(Channel Chan, string Cmd, int NumofAvgs, int timeout = 3200)
        {
            // An unknown property name returns 0 without touching the channel.
            if (Chan.GetType().GetProperty(Cmd) == null)
            {
                Console.WriteLine("Object does not contain this property");
                return 0.0M;
            }

            decimal retVal = 0;

            for (int i = 0; i < NumofAvgs; i++)
            {
                Chan.CmdToWaitFor = Cmd;
                // A timeout is only logged. The current, possibly stale, value is still averaged.
                if (!Chan.WaitForReceive.WaitOne(timeout))
                {
                    Console.WriteLine(Cmd + " took too long to be received");
                }
                Chan.CmdToWaitFor = "";
                decimal temp = 0;
                // The property must hold a string for this cast. Text that fails to parse counts
                // as 0, which pulls the average toward zero.
                decimal.TryParse((string)getObjField(Chan, Cmd), out temp);
                retVal += temp;
            }

            return retVal / NumofAvgs;
        }
        #endregion

        #region BackGround Worker Stuff
        /// <summary>
        /// Starts a run. The guard drops clicks while a run is active, whether the click came from
        /// the user or was raised by parseTestMessage.
        /// </summary>
        private void btnRun_Click(object sender, RoutedEventArgs e)
        {
            if (TestRunning) return;

            this.btnRun.IsEnabled = false;
            m_backGroundWorker.WorkerSupportsCancellation = true;
            m_backGroundWorker.RunWorkerAsync();
            // TestRunning goes true before RTST is raised, so UniversalSettingChanged will not
            // call parseTestMessage again for this run.
            TestRunning = true;
            // The status window receives this control so it can show MainStatusText and
            // SubStatusText. DoWork closes it when the run ends.
            Status = new BistStatusWin(this);
            MainStatusText = "Initializing...\n";
            SubStatusText = "Loading Default Settings...";
            // Tells the remote side a test is in progress. DoWork clears it when finished.
            UnivChan.RTST = true;
            Status.Show();

        }

        /// <summary>
        /// Raised on the UI thread because the worker was started there, so touching btnRun
        /// directly is allowed.
        /// </summary>
        private void M_backGroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.btnRun.IsEnabled = true;
        }


        private static readonly TimeSpan ts = TimeSpan.FromMilliseconds(500);
        /// <summary>
        /// The worker body. It resets results, puts receivers and the source into test mode,
        /// creates the log, runs each selected test in a fixed order, and then restores the
        /// hardware and the flags. It runs off the UI thread, so all control access goes through
        /// InvokeIfRequired or a dispatcher.
        /// </summary>
        void M_backGroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            try
            {
                // Button_Click is reused with null arguments to clear results. Its text-box
                // updates are marshalled, and any exception is ignored so the run proceeds.
                Button_Click(null, null); //clear results
            }
            catch { }

            // SLAVE "0" and CINP "1" are set before any test, and cleanup sets CINP back to "0".
            UnivChan.SLAVE = "0";
            if (m_receiver1 != null)
                m_receiver1.CINP = "1";
            if (m_receiver2 != null)
                m_receiver2.CINP = "1";

            // The source is powered and given 6.5 s, then tuned 2250.6 and back to 2250.5. The
            // later BER retry path repeats this step off and back.
            if (m_bist != null)
            {
                m_bist.CPWR = 1;
                wait(6500);
                setObjField(m_bist, "CFRQ", 22506.0M / 10, wait: 5000);
                wait(3000);
                setObjField(m_bist, "CFRQ", 22505.0M / 10, wait: 5000);
            }

            try
            {
                #region create test record
                try
                {
                    DateTime now = DateTime.Now;
                    // The time part uses dots because colons are not allowed in Windows file
                    // names. The name is used only when no file was chosen with Set Test File.
                    string testFileName = now.ToString("MM-dd-yyy HH.mm.ss") + ".txt";
                    string Header = "MIMEZO Built in Self Test (" + now.ToString() + ")";
                    /* Test List */
                    string testList = "Tests: ";
                    if (TestAFC) testList += "AFC, ";
                    if (TestRSSI) testList += "RSSI, ";
                    if (TestBERFM) testList += "FM(BER), ";
                    if (TestBERPM) testList += "PM(BER), ";
                    if (TestBERBPSK) testList += "BPSK(BER), ";
                    if (TestBERQPSK) testList += "QPSK(BER), ";
                    if (TestBERSOQPSK) testList += "SOQPSK(BER), ";
                    testList = testList.TrimEnd(',');

                    // A chosen file is used as is. Otherwise a default folder is created if needed
                    // and a timestamped name appended.
                    if (strTestFile != "")
                        RecordPath = strTestFile;
                    else
                    {
                        RecordPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\MIMEZOTestRecords";
                        MessageBox.Show(RecordPath);
                        try
                        {
                            if (!Directory.Exists(RecordPath))
                            {
                                Directory.CreateDirectory(RecordPath);
                            }
                        }
                        catch (Exception parseErr)
                        {
                            MessageBox.Show(parseErr.Message);
                        }

                        RecordPath += @"\" + testFileName;
                    }

                    try
                    {
                        // Creates or overwrites the log with the header. Later writes require this
                        // file to exist, so if this step throws, the run continues with no log.
                        using (StreamWriter sw = new StreamWriter(RecordPath))
                        {
                            sw.WriteLine(Header);
                            sw.WriteLine();
                            sw.WriteLine(testList);
                            sw.WriteLine();
                        }
                    }
                    catch (Exception te) { MessageBox.Show(te.Message); }

                    // Shows the start time as hh:mm. The end of the run replaces it with "IDLE".
                    InvokeIfRequired(txtStatus, new Action(() => txtStatus.Text = now.TimeOfDay.ToString(@"hh\:mm")));
                    StartTimer();
                    wait(1000);
                }
                catch (Exception oErr)
                {
                    RecordPath = "";
                    Console.WriteLine(string.Format("Error creating test record text file:\n   {0}", oErr.Message));
                }
                #endregion

                // Failures are reset here, after log creation, so each run's count covers only its
                // own tests.
                numFailures = 0;

                // Tests run in this fixed order. Each one re-applies the default tables itself, so
                // no test depends on the state left by the one before. Every call is skipped once
                // cancellation is pending.
                if (TestNF && !worker.CancellationPending)
                    testNoiseFigure();

                if (TestChCrossTalk && !worker.CancellationPending)
                    testChCrossTalk();

                if (TestAFC && !worker.CancellationPending)
                    testAFC();

                if (TestRSSI && !worker.CancellationPending)
                    testRelativeRSSI();

                if (TestAGC && !worker.CancellationPending)
                    testAGCVoltage();

                // AGC Zero reuses the AGC voltage test with zero = true, which zeroes each
                // channel's AGC first and labels records AGCZ.
                if (TestAGCZero && !worker.CancellationPending) 
                    testAGCVoltage(true);

                if (TestImageRejection && !worker.CancellationPending)
                    testImageRejection();

                if (TestBER && !worker.CancellationPending)
                    testBER();

                if (TestInputCode && !worker.CancellationPending)
                {
                    testInputCode();
                }
            }
            catch (Exception err)
            {
                Console.WriteLine(string.Format("BIST BackGroundWorker Exception: {0}", err.Message));
            }

            #region Test Done
            // Restores the idle state: both attenuators back to 167, source power off, receiver
            // inputs back to "0".
            if (m_bist != null)
            {
                m_bist.CATT_1 = 167;
                m_bist.CATT_2 = 167;
                m_bist.CPWR = 0;
            }
            if (m_receiver1 != null)
                m_receiver1.CINP = "0";
            if (m_receiver2 != null)
                m_receiver2.CINP = "0";

            // After a cancel, the AFC-related restore and the closing log lines are written. A
            // normal finish adds no closing line.
            if (worker.CancellationPending) // Cancelling
            {
                if (TestAFC) // Restore system frequency
                {
                    // Writes DDSF 70000000 only when the AFC test was selected for this run.
                    if (m_bist != null)
                        m_bist.DDSF = 70000000;
                }

                if (File.Exists(RecordPath))
                {
                    using (StreamWriter sw = File.AppendText(RecordPath))
                    {
                        sw.WriteLine("\nTest Cancelled({0})", DateTime.Now.ToString());
                    }
                }
                if (File.Exists(RecordPath))
                {
                    using (StreamWriter sw = File.AppendText(RecordPath))
                    {
                        sw.WriteLine("\nTest Finished({0})", DateTime.Now.ToString());
                    }
                }
            }
            // The status window belongs to the UI thread, so it is closed through its dispatcher.
            // doneCancelling is set first, before Close.
            Status.Dispatcher.Invoke(() =>
            {
                Status.doneCancelling = true;
                Status.Close();
            });
            // TestRunning drops before RTST is cleared, so a later RTST request is accepted as a
            // new run.
            TestRunning = false;
            if (timer != null)
            {
                timer.Stop();
            }
            if (stopWatch != null)
            {
                stopWatch.Stop();
            }
            InvokeIfRequired(txtStatus, new Action(() => txtStatus.Text = "IDLE"));
            // Clearing CNCL and RTST tells the remote side the run is over, whether it finished or
            // was cancelled.
            UnivChan.CNCL = false;
            UnivChan.RTST = false;
            #endregion

        }
        #endregion

        #region Parse Test Message
        /// <summary>
        /// Turns a remote mask string into check-box states and then presses Run. For example,
        /// "16448" checks Relative RSSI, FM and the BER master box, and clears every other box.
        /// Because the boxes are two-way bound, this also sets the TestXXX properties that DoWork
        /// reads.
        /// </summary>
        void parseTestMessage(String message)
        {
            if (TestRunning) return;

            int testMask;
            // A non-numeric or out-of-range message throws inside Convert, is caught, and leaves
            // every box and the run untouched.
            try { testMask = Convert.ToInt32(message); }
            catch { return; }

            if ((testMask & (int)bitMask.NoiseFigure) != 0)
                InvokeIfRequired(chkTestNF, new Action(() => chkTestNF.IsChecked = true));
            else
                InvokeIfRequired(chkTestNF, new Action(() => chkTestNF.IsChecked = false));

            if ((testMask & (int)bitMask.ChannelCrossTalk) != 0)
                InvokeIfRequired(chkTestChCrossTalk, new Action(() => chkTestChCrossTalk.IsChecked = true));
            else
                InvokeIfRequired(chkTestChCrossTalk, new Action(() => chkTestChCrossTalk.IsChecked = false));

            if ((testMask & (int)bitMask.IFBandwidth) != 0)
                InvokeIfRequired(chkTestIFBW, new Action(() => chkTestIFBW.IsChecked = true));
            else
                InvokeIfRequired(chkTestIFBW, new Action(() => chkTestIFBW.IsChecked = false));


            if ((testMask & (int)bitMask._10MHzRef) != 0)
                InvokeIfRequired(chkTestRef, new Action(() => chkTestRef.IsChecked = true));
            else
                InvokeIfRequired(chkTestRef, new Action(() => chkTestRef.IsChecked = false));

            if ((testMask & (int)bitMask.IFLevel) != 0)
                InvokeIfRequired(chkTestIFLevel, new Action(() => chkTestIFLevel.IsChecked = true));
            else
                InvokeIfRequired(chkTestIFLevel, new Action(() => chkTestIFLevel.IsChecked = false));

            if ((testMask & (int)bitMask.AFC) != 0)
                InvokeIfRequired(chkTestAFC, new Action(() => chkTestAFC.IsChecked = true));
            else
                InvokeIfRequired(chkTestAFC, new Action(() => chkTestAFC.IsChecked = false));

            if ((testMask & (int)bitMask.RSSI) != 0)
                InvokeIfRequired(chkTestRSSI, new Action(() => chkTestRSSI.IsChecked = true));
            else
                InvokeIfRequired(chkTestRSSI, new Action(() => chkTestRSSI.IsChecked = false));

            if ((testMask & (int)bitMask.AGC) != 0)
                InvokeIfRequired(chkTestAGC, new Action(() => chkTestAGC.IsChecked = true));
            else
                InvokeIfRequired(chkTestAGC, new Action(() => chkTestAGC.IsChecked = false));

            if ((testMask & (int)bitMask.AGCZero) != 0)
                InvokeIfRequired(chkTestAGCZero, new Action(() => chkTestAGCZero.IsChecked = true));
            else
                InvokeIfRequired(chkTestAGCZero, new Action(() => chkTestAGCZero.IsChecked = false));

            if ((testMask & (int)bitMask.AGCFreeze) != 0)
                InvokeIfRequired(chkTestAGCFreeze, new Action(() => chkTestAGCFreeze.IsChecked = true));
            else
                InvokeIfRequired(chkTestAGCFreeze, new Action(() => chkTestAGCFreeze.IsChecked = false));

            if ((testMask & (int)bitMask.ImageRejection) != 0)
                InvokeIfRequired(chkTestImageRejection, new Action(() => chkTestImageRejection.IsChecked = true));
            else
                InvokeIfRequired(chkTestImageRejection, new Action(() => chkTestImageRejection.IsChecked = false));

            if ((testMask & (int)bitMask.SpuriousResponse) != 0)
                InvokeIfRequired(chkTestSpurious, new Action(() => chkTestSpurious.IsChecked = true));
            else
                InvokeIfRequired(chkTestSpurious, new Action(() => chkTestSpurious.IsChecked = false));

            if ((testMask & (int)bitMask.InputCode) != 0)
                InvokeIfRequired(chkTestInputCode, new Action(() => chkTestInputCode.IsChecked = true));
            else
                InvokeIfRequired(chkTestInputCode, new Action(() => chkTestInputCode.IsChecked = false));

            // Any BER modulation bit also checks the master BER box. No bit clears it, so it stays
            // checked if it already was.
            if ((testMask & (int)bitMask.FM) != 0)
            {
                InvokeIfRequired(chkBERFM, new Action(() => chkBERFM.IsChecked = true));
                InvokeIfRequired(chkBER, new Action(() => chkBER.IsChecked = true));
            }
            else
                InvokeIfRequired(chkBERFM, new Action(() => chkBERFM.IsChecked = false));

            if ((testMask & (int)bitMask.TrellisFM) != 0)
            {
                InvokeIfRequired(chkBERTrellis, new Action(() => chkBERTrellis.IsChecked = true));
                InvokeIfRequired(chkBER, new Action(() => chkBER.IsChecked = true));
            }
            else
                InvokeIfRequired(chkBERTrellis, new Action(() => chkBERTrellis.IsChecked = false));

            if ((testMask & (int)bitMask.PM) != 0)
            {
                InvokeIfRequired(chkBERPM, new Action(() => chkBERPM.IsChecked = true));
                InvokeIfRequired(chkBER, new Action(() => chkBER.IsChecked = true));
            }
            else
                InvokeIfRequired(chkBERPM, new Action(() => chkBERPM.IsChecked = false));

            if ((testMask & (int)bitMask.BPSK) != 0)
            {
                InvokeIfRequired(chkBERBPSK, new Action(() => chkBERBPSK.IsChecked = true));
                InvokeIfRequired(chkBER, new Action(() => chkBER.IsChecked = true));
            }
            else
                InvokeIfRequired(chkBERBPSK, new Action(() => chkBERBPSK.IsChecked = false));

            if ((testMask & (int)bitMask.QPSK) != 0)
            {
                InvokeIfRequired(chkBERQPSK, new Action(() => chkBERQPSK.IsChecked = true));
                InvokeIfRequired(chkBER, new Action(() => chkBER.IsChecked = true));
            }
            else
                InvokeIfRequired(chkBERQPSK, new Action(() => chkBERQPSK.IsChecked = false));

            if ((testMask & (int)bitMask.SOQPSK) != 0)
            {
                InvokeIfRequired(chkBERSOQPSK, new Action(() => chkBERSOQPSK.IsChecked = true));
                InvokeIfRequired(chkBER, new Action(() => chkBER.IsChecked = true));
            }
            else
                InvokeIfRequired(chkBERSOQPSK, new Action(() => chkBERSOQPSK.IsChecked = false));

            if ((testMask & (int)bitMask.MultiHCPM) != 0)
            {
                InvokeIfRequired(chkBERCPM, new Action(() => chkBERCPM.IsChecked = true));
                InvokeIfRequired(chkBER, new Action(() => chkBER.IsChecked = true));
            }
            else
                InvokeIfRequired(chkBERCPM, new Action(() => chkBERCPM.IsChecked = false));

            if ((testMask & (int)bitMask.Custom) != 0)
            {
                InvokeIfRequired(chkBERCustom, new Action(() => chkBERCustom.IsChecked = true));
                InvokeIfRequired(chkBER, new Action(() => chkBER.IsChecked = true));
            }
            else
                InvokeIfRequired(chkBERCustom, new Action(() => chkBERCustom.IsChecked = false));


            // Raises Click on the UI thread, so btnRun_Click runs exactly as for a user click,
            // including its TestRunning guard.
            this.Dispatcher.Invoke(new Action(() => this.btnRun.RaiseEvent(new RoutedEventArgs(Button.ClickEvent))));
        }

        #endregion
        #region Set Channel-Specific Settings
        /// Set the fields defined in 'list'
        bool setFields(PChg[] list)
        {
            // Writes every entry in order and reports false if any write failed. The loop does not
            // stop at a failure; it stops only when cancellation is pending.
            var passed = true;
            foreach (var x in list)
            {
                if (m_backGroundWorker.CancellationPending) return false;

                if (!setObjField(x))
                    passed = false;
            }

            return passed;
        }

        /// <summary>
        /// Unpacks a table entry. The retry count is passed through but not used by the writing
        /// overload.
        /// </summary>
        bool setObjField(PChg x, uint retry = 3)
        {
            return setObjField(x.DataObj, x.Property, x.newValue, x.wait, retry);
        }

        /// This method sets any public instance property by name
        bool setObjField(object DataObj, string Property, object newValue, uint wait, uint retry = 3)
        {
            // Writes a public instance property by reflection, then optionally blocks until the
            // channel signals that the same command came back. It returns true for a null target
            // or an unknown property. It returns false when cancelled, on a caught exception, when
            // the echo times out, or when no wait was requested.
            if (m_backGroundWorker.CancellationPending)
                return false;

            if (DataObj == null)
                return true;

            try
            {
                PropertyInfo prop = DataObj.GetType().GetProperty(Property, BindingFlags.Public | BindingFlags.Instance);
                if (prop == null)
                    return true;

                // SetValue does no conversion, so the value's runtime type must equal the
                // property's type. A boxed int sent to a uint property throws, the catch logs it,
                // and the call reports false.
                prop.SetValue(DataObj, newValue);
                bool passed = false;
                // Waiting needs a positive wait and a strict subclass of Channel. In every other
                // case passed stays false, even though the write succeeded.
                if (wait > 0 && DataObj.GetType().IsSubclassOf(typeof(Channel)))
                {
                    ((Channel)DataObj).CmdToWaitFor = Property;
                    var s = new Stopwatch(); s.Start();
                    // The wait returns true as soon as the channel signals receipt of the armed
                    // command, or false after wait milliseconds.
                    passed = ((Channel)DataObj).WaitForReceive.WaitOne((int)wait);
                    s.Stop();

                    Console.WriteLine("Received time({0}): " + s.ElapsedMilliseconds + " " + Property + " " + newValue, passed);
                    // An attenuator echo that arrives too soon triggers a second wait for SSLV. If
                    // CATT was echoed after 400 ms, up to 1300 ms more is spent waiting, so about
                    // 1.7 s passes before SSLV is read.
                    if (passed && s.ElapsedMilliseconds < 1500 && Property.Contains("CATT"))
                    {
                        Console.WriteLine("Command Received too quickly: " + Property + "... Waiting for SSLV");
                        ((Channel)DataObj).CmdToWaitFor = "SSLV";
                        passed = ((Channel)DataObj).WaitForReceive.WaitOne(1700 - (int)s.ElapsedMilliseconds);
                    }

                    ((Channel)DataObj).CmdToWaitFor = "";
                }

                return passed;
            }
            catch (Exception err)
            {
                Console.WriteLine("setObjField " + Property + " error: " + err.Message);
            }

            // Exceptions from reflection or the channel land here, and the write is reported as
            // failed.
            return false;
        }
        /// <summary>
        /// Reads a public instance property by reflection. It returns null for a null object or an
        /// unknown name, and callers that cast the result must expect that.
        /// </summary>
        object getObjField(object DataObj, string Property)
        {
            object retVal = null;

            if (DataObj != null)
            {
                PropertyInfo prop = DataObj.GetType().GetProperty(Property, BindingFlags.Public | BindingFlags.Instance);
                if (prop != null)
                    retVal = prop.GetValue(DataObj);
            }

            return retVal;
        }

        /// <summary>
        /// Converts a string property to T. For bool it reads the text as an integer, so "1" gives
        /// true and "0" gives false. Otherwise it parses decimal text, with exponents allowed, so
        /// "2.5E-7" becomes 0.00000025 before conversion. On any failure it logs the current demod1
        /// BERC and returns 0.123 converted to T.
        /// </summary>
        T convObjField<T>(object DataObj, string Property)
        {
            try
            {
                var val = getObjField(DataObj, Property);

                // Only string-valued properties take this path. A property that is already bool
                // falls through to the decimal parse, which needs a string.
                if (typeof(T) == typeof(Boolean) && val.GetType() == typeof(string))
                    return (T)Convert.ChangeType(Convert.ToInt32(val), typeof(T));

                return (T)Convert.ChangeType(
                    decimal.Parse((string)val, System.Globalization.NumberStyles.AllowExponent | System.Globalization.NumberStyles.AllowDecimalPoint),
                    typeof(T));
            }
            catch (Exception err)
            {
                Console.WriteLine("Error in convObjField: " + err.Message);
                using (StreamWriter w = File.AppendText(RecordPath))
                {
                    w.WriteLine();
                    w.WriteLine();
                    w.Write("Error parsing BERC: " + m_demod1.BERC);
                    w.WriteLine();
                    w.WriteLine();
                }
            }
            // Reached only after a caught exception, because both successful paths return earlier.
            return (T)Convert.ChangeType(0.123M, typeof(T));

        }
        #endregion
        #region BER Testing
        /// <summary>
        /// Measures bit error rate on one path. It enables the tester, routes the path, waits for
        /// both tester and bit-sync lock (30 s limit), resets the counters, counts for as long as
        /// 10,000,000 bits take at rate, and reads BERC. It returns false on cancel, a bad channel
        /// number or a lock timeout, and leaves ber at 0 then.
        /// </summary>
        bool getBER(int demodCh, uint rate, TestRecord rec, out decimal ber)
        {
            Stopwatch s = new Stopwatch();

            ber = 0;
            int ch = 1;
            object bs;
            // If either bit sync is absent, the demodulators' own testers are used. Their
            // properties take strings such as "1" rather than the bit sync's bool or int values.
            bool dmdBert = m_bsync1 == null || m_bsync2 == null;

            if (m_backGroundWorker.CancellationPending) return false;

            // Path mapping: 1 is demod1 or bsync1 input 0, 2 is demod2 or bsync1 input 1, and 3
            // (combined) is demod3 or bsync2 input 0.
            if (demodCh == 1)
            {
                if (dmdBert)
                    bs = m_demod1;
                else
                    bs = m_bsync1;
                ch = 0;
            }
            else if (demodCh == 2)
            {
                if (dmdBert)
                    bs = m_demod2;
                else
                    bs = m_bsync1;
                ch = 1;
            }
            else if (demodCh == 3)
            {
                if (dmdBert)
                    bs = m_demod3;
                else
                    bs = m_bsync2;
                ch = 0;
            }
            else
            {
                return false;
            }

            SubStatusText = "Calculating BER";
            // BTEN is a string on demodulators and a bool on bit syncs. Sending the wrong type
            // would fail inside SetValue.
            if (dmdBert)
                setObjField(bs, "BTEN", "1", 2000);
            else
                setObjField(bs, "BTEN", true, 2000);

            // BMUX = ch*2+1, so input 0 selects 1 and input 1 selects 3, the same values BERT uses
            // for Ch1 and Ch2 PCM.
            if (!dmdBert)
                setObjField(bs, "BMUX", ch * 2 + 1, 1000);

            // Gives the newly enabled tester 4 s before the first counter reset.
            wait(4000);

            if (dmdBert)
                setObjField(bs, "REST", "1", 2000);
            else
                setObjField(bs, "REST", 1, 2000);

            // This stopwatch times the lock search only. It is restarted later for the counting
            // window.
            s.Reset(); s.Start();
            //lock delays
            Func<bool> isBslL = () =>
            {
                // With bit syncs, each input has its own lock flag (BS0L or BS1L). With a
                // demodulator, BLCK text is read as a number, so "1" is locked, and text that
                // cannot convert counts as unlocked.
                if (!dmdBert)
                {
                    if (ch == 0)
                        return ((BitSyncChannel)bs).BS0L;

                    return ((BitSyncChannel)bs).BS1L;
                }

                bool retVal = false;
                try { retVal = Convert.ToBoolean(Convert.ToInt16(((DemodChannel)bs).BLCK)); }
                catch { }
                return retVal;
            };
            // Tester lock and the other counters are read through convObjField. A parse failure
            // there yields 0.123, which converts to a non-zero, and so true, lock value.
            Func<bool> isBlkLk = () => convObjField<bool>(bs, "BTLK");
            Func<long> numBlkLosLck = () => convObjField<long>(bs, "BTLK");
            Func<long> totalBitsCounted = () => convObjField<long>(bs, "BTCB");

            // Polls once a second until both locks hold. Before 30 s it only keeps waiting; after
            // 30 s the first lock still missing decides which failure message is logged.
            while (!isBlkLk() || !isBslL())
            {
                wait(1000);
                if (m_backGroundWorker.CancellationPending) return false;

                if (s.ElapsedMilliseconds > 30000)
                {
                    if (!isBlkLk())
                    {
                        Console.WriteLine("BERT failed to lock");
                        return false;
                    }
                    else if (!isBslL())
                    {
                        Console.WriteLine("BS failed to lock");
                        return false;
                    }
                }
            }

            // A second reset clears errors counted while the locks were being acquired, so BERC
            // reflects only the measurement window.
            if (dmdBert)
                setObjField(bs, "REST", "1", 3000);
            else
                setObjField(bs, "REST", 1, 3000);

            wait(3500);

            s.Reset(); s.Start();
            // The window is 10,000,000/rate seconds, using integer division: 10 s at 1,000,000 and
            // 5 s at 2,000,000, the time to pass 10,000,000 bits at that rate.
            while (s.Elapsed.TotalSeconds <= (10000000 / rate))
            {
                wait(100);
                if (m_backGroundWorker.CancellationPending) return false;

                // Leaves early once the BTLK counter passes 100 or more than 10,000,000 bits have
                // been counted.
                if (numBlkLosLck() > 100 || totalBitsCounted() > 10000000) break;
            }
            // BERC is read once at the end, so its value covers the whole counting window.
            ber = convObjField<decimal>(bs, "BERC");
            return true;
        }

        /// <summary>
        ///  Code calculates BER calculates points of reference using the erfc function
        /// </summary>
        void calculateCurve()
        {
            // Tabulates the coherent BPSK error curve 0.5·erfc(√x) for x = 2 to 14, with x in dB
            // as the abscissa. For i = 2, dX[0] = 10·log10(2) ≈ 3.01 and dY[0] = 0.5·erfc(1.414) ≈
            // 0.0228.
            for (int i = 2; i <= 14; i++)
            {
                double dBravb = Convert.ToDouble(i);
                dX[i - 2] = 10 * Math.Log10(dBravb);
                dY[i - 2] = 0.5 * erfc(Math.Sqrt(dBravb));
            }
        }

        #endregion

        /// <summary>
        /// Clear all tests before beginning
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Clears stored records and every result box, including hidden ones. Each update is
            // marshalled, so DoWork can call this from the worker thread.
            testResults.Clear();
            InvokeIfRequired(this.txtTestNF, new Action(() => this.txtTestNF.Text = ""));
            InvokeIfRequired(this.txtTestIFBW, new Action(() => this.txtTestIFBW.Text = ""));
            InvokeIfRequired(this.txtTestRef, new Action(() => this.txtTestRef.Text = ""));
            InvokeIfRequired(this.txtTestIFLvl, new Action(() => this.txtTestIFLvl.Text = ""));
            InvokeIfRequired(this.txtTestAFC, new Action(() => this.txtTestAFC.Text = ""));
            InvokeIfRequired(this.txtTestRSSI, new Action(() => this.txtTestRSSI.Text = ""));
            InvokeIfRequired(this.txtTestAGC, new Action(() => this.txtTestAGC.Text = ""));
            InvokeIfRequired(this.txtTestAGCZero, new Action(() => this.txtTestAGCZero.Text = ""));
            InvokeIfRequired(this.txtTestAGCFreeze, new Action(() => this.txtTestAGCFreeze.Text = ""));
            InvokeIfRequired(this.txtTestImageRejection, new Action(() => this.txtTestImageRejection.Text = ""));
            InvokeIfRequired(this.txtTestSpurious, new Action(() => this.txtTestSpurious.Text = ""));
            InvokeIfRequired(this.txtTestChCrossTalk, new Action(() => this.txtTestChCrossTalk.Text = ""));
            InvokeIfRequired(this.txtTestCarrierToNoise, new Action(() => this.txtTestCarrierToNoise.Text = ""));
            InvokeIfRequired(this.txtTestInputCode, new Action(() => this.txtTestInputCode.Text = ""));
            InvokeIfRequired(this.txtBERFM, new Action(() => this.txtBERFM.Text = ""));
            InvokeIfRequired(this.txtBERTrellis, new Action(() => this.txtBERTrellis.Text = ""));
            InvokeIfRequired(this.txtBERPM, new Action(() => this.txtBERPM.Text = ""));
            InvokeIfRequired(this.txtBERBPSK, new Action(() => this.txtBERBPSK.Text = ""));
            InvokeIfRequired(this.txtBERQPSK, new Action(() => this.txtBERQPSK.Text = ""));
            InvokeIfRequired(this.txtBERSOQPSK, new Action(() => this.txtBERSOQPSK.Text = ""));
            InvokeIfRequired(this.txtBERCPM, new Action(() => this.txtBERCPM.Text = ""));
            InvokeIfRequired(this.txtBERCustom, new Action(() => this.txtBERCustom.Text = ""));
        }

        #region Channel Cross Talk
        /// <summary>
        /// Test Channel Cross Talk
        /// </summary>
        void testChCrossTalk()
        {
            // Measures leakage between the two receivers in each band. The subject receiver is
            // tuned with both attenuators at 167, and its level is recorded. The other channel's
            // attenuator then opens in 1-unit-of-dB steps until the subject rises 5 above its
            // reference. The interfering channel's level, minus the subject's, must then exceed
            // 70.
            if (m_backGroundWorker.CancellationPending)
                return;

            if (File.Exists(RecordPath))
            {
                using (StreamWriter sw = File.AppendText(RecordPath))
                {
                    sw.WriteLine("Channel Cross Talk Test:");
                    sw.WriteLine();
                }
            }

            //set to known state
            setObjField(m_bist, "PCEN", false, wait: 5000);
            // The default tables are applied once here, not per band. Each band then retunes the
            // receivers and the source itself.
            setFields(table1);
            setFields(table2);
            if (m_backGroundWorker.CancellationPending)
                return;

            // One failing band anywhere turns the whole box to Fail.
            string pf = "Pass";

            /* Cross Talk Test */ //receiver 01 -> interfere -> receiver 2 |||||| receiver 01 -> subject -> receiver02 
            Action<ReceiverChannel, ReceiverChannel, List<decimal[]>, string> t = (rx, rx2, bands, cmdAttn) =>
            {
                // Takes the subject receiver, the interfering receiver, the subject's bands, and
                // the attenuator command that drives the interferer. CATT_1 pairs with receiver1
                // and CATT_2 with receiver2 throughout this file.
                foreach (decimal[] b in bands)
                {
                    if (m_backGroundWorker.CancellationPending) return;

                    if (b.Count() > 1)
                    {
                        decimal ssLvlSubj = 0;
                        decimal ssLvlInter = 0;
                        decimal ssLvlRef = 0;

                        // Midpoint of the two band numbers, rounded to a whole value. [4400,4950]
                        // gives (−550)/2+4950 = 4675. Any midpoint from 2185 to 2485 is replaced
                        // by the default 2250.5.
                        decimal freq = Math.Round(((b[0] - b[1]) / 2) + b[1], 0);
                        if (freq >= 2185 && freq <= 2485) //Channel default is 2250.5
                            freq = 22505.0M / 10;
                        // Midpoints above 5150 are capped at 5150, so [5100,5850], with midpoint
                        // 5475, is tested at 5150.
                        if (freq > 5150)
                            freq = 5150.0M;

                        setObjField(rx, "FREQ", freq.ToString(), wait: 5000);
                        setObjField(rx2, "FREQ", freq.ToString(), wait: 5000);
                        if (m_backGroundWorker.CancellationPending)
                            return;

                        setObjField(m_bist, "CFRQ", freq, wait: 5000);
                        // Both attenuators go to 167 before the reference is read, so neither
                        // channel is driven by the source while the reference is taken.
                        setObjField(m_bist, "CATT_1", 167u, wait: 5000);
                        setObjField(m_bist, "CATT_2", 167u, wait: 5000);
                        if (m_backGroundWorker.CancellationPending)
                            return;

                        // The four-argument constructor logs the record name and limit
                        // immediately, so the log heading appears before any measurement.
                        TestRecord tr = new TestRecord(this, true, string.Format("Cross Talk CH{0} Band ({1})", rx == m_receiver1 ? "1" : "2", freq), "> 70 dB");
                        // A five-sample average makes the reference steadier than the single
                        // readings taken in the sweep.
                        ssLvlRef = GetAvgSetting(rx, "SSLV", 5);
                        Console.WriteLine("Ref: " + ssLvlRef.ToString());

                        int attenPower;
                        // Steps of 2 units are 1 dB on the scale shown in the status text. The
                        // sweep runs 83 dB down to 0, skipping 104. If it never breaks, attenPower
                        // ends at -2.
                        for (attenPower = 166; attenPower >= 0; attenPower -= 2)
                        {
                            if (m_backGroundWorker.CancellationPending) return;
                            if (attenPower == 104) continue; //MUTE-ATTENUATION requirement per engineering 7-6-22
                            SubStatusText = "RF Attenuation: " + (attenPower / 2.0).ToString();

                            setObjField(m_bist, cmdAttn, (uint)attenPower, wait: 5000);

                            decimal.TryParse(rx.SSLV, out ssLvlSubj);
                            // A single reading at least 5 above the reference is confirmed with a
                            // 5-sample average before the sweep stops, so one noisy sample cannot
                            // end it.
                            if ((ssLvlRef - ssLvlSubj) <= -5.0M)
                            {
                                ssLvlSubj = GetAvgSetting(rx, "SSLV", 5);
                                if ((ssLvlRef - ssLvlSubj) <= -5.0M) break;
                            }
                        }
                        decimal diffSSLV = 0;
                        // Reaching here with the 5 dB rise means leakage was seen. The
                        // interferer's level is then compared against it.
                        if ((ssLvlRef - ssLvlSubj) <= -5.0M)
                        {
                            if (m_backGroundWorker.CancellationPending) return;
                            decimal.TryParse(rx2.SSLV, out ssLvlInter);
                            // Example: reference -100, subject -94 and interferer -20 give -20 -
                            // (-94) - 5 = 69, a fail. An interferer of -15 gives 74, a pass. The
                            // subject is logged as -99.
                            diffSSLV = ssLvlInter - ssLvlSubj - 5.0M;
                            ssLvlSubj = ssLvlSubj - 5.0M;

                            if (diffSSLV >= 70.0M)
                                tr.pass = true;
                            else
                            {
                                tr.pass = false;
                                pf = "Fail";
                            }
                            tr.results += string.Format("Power({0}dB), Ref({1}) Interfere: {2}dB - {3}dB = {4}dB", attenPower / 2, ssLvlRef, ssLvlInter, ssLvlSubj, diffSSLV);
                        }
                        else
                        {
                            // No visible leakage across the whole sweep counts as a pass, logged
                            // with the final attenuation.
                            tr.pass = true;
                            tr.results = string.Format("No noticeable difference in RSSI: Power({0}dB), Ref({1}) Interfere: {2}dB - {3}dB = {4}dB", attenPower / 2, ssLvlRef, ssLvlInter, ssLvlSubj, diffSSLV);
                        }
                        testResults.Add(tr);
                    }
                }
            };

            // Both receivers are needed, since each acts in turn as subject and interferer. With
            // only one, no record is made and the box shows Pass.
            if (m_receiver1 != null && m_receiver2 != null)
            {
                if (!m_backGroundWorker.CancellationPending)
                    t(m_receiver1, m_receiver2, bands1, "CATT_2");
                if (!m_backGroundWorker.CancellationPending)
                    t(m_receiver2, m_receiver1, bands2, "CATT_1");
            }

            InvokeIfRequired(this.txtTestChCrossTalk, new Action(() => this.txtTestChCrossTalk.Text = pf));
        }

        /// <summary>
        /// Runs action on the UI thread. From a worker thread it uses a blocking Dispatcher.Invoke,
        /// so the worker resumes only after the control is updated. The control argument is not
        /// consulted; the user control's own dispatcher decides.
        /// </summary>
        public void InvokeIfRequired(TextBox control, Action action)
        {
            // see if we're calling from a background thread
            if (!this.Dispatcher.CheckAccess())
            {
                // if so, do a blocking invoke and we are done
                this.Dispatcher.Invoke(action);
                return;
            }

            // otherwise just execute
            action();
        }

        /// <summary>
        /// The check-box version behaves the same way and is used by parseTestMessage from timer
        /// and PropertyChanged threads.
        /// </summary>
        public void InvokeIfRequired(CheckBox control, Action action)
        {
            // see if we're calling from a background thread
            if (!this.Dispatcher.CheckAccess())
            {
                // if so, do a blocking invoke and we are done
                this.Dispatcher.Invoke(action);
                return;
            }

            // otherwise just execute
            action();
        }
        #endregion
        #region Noise Figure Test
        /// <summary>
        /// Estimates the noise figure per band and IF setting. The IF filter is selected and the
        /// source attenuator set to 167, and the receiver's starting SSLV is read. The attenuator
        /// then opens in half-dB steps until SSLV is 3 above that level, and the level there gives
        /// the noise figure in dB. It must be under 10.
        /// </summary>
        void testNoiseFigure()
        {
            if (m_backGroundWorker.CancellationPending)
                return;

            if (File.Exists(RecordPath))
            {
                using (StreamWriter sw = File.AppendText(RecordPath))
                {
                    sw.WriteLine("Noise Figure Test:");
                    sw.WriteLine();
                }
            }

            //set to known state
            setObjField(m_bist, "PCEN", false, wait: 5000);
            setFields(table1);
            setFields(table2);
            if (m_backGroundWorker.CancellationPending)
                return;

            // A short pause after the table writes before the first receiver is tuned.
            wait(110);
            // Returns false if any IF in any band fails, or when cancelled. Records are logged and
            // stored as each IF finishes.
            Func<ReceiverChannel, List<decimal[]>, bool> t = (rx, bands) =>
            {
                bool passFail = true;
                string[] IFs = rx.IFLS.Split(',');
                List<decimal> IFsHzs = new List<decimal>();
                foreach (string s in IFs)
                {
                    // Converts IF names to Hz. "500KHz" becomes "500K" and then 500,000, and
                    // "10MHz" becomes 10,000,000. A name that does not parse becomes 0.
                    var str = s.ToUpper().Replace("HZ", "");
                    decimal freq;
                    if (str.Contains("K"))
                    {
                        decimal.TryParse(str.ToUpper().Replace("K", ""), out freq);
                        freq *= 1000;
                    }
                    else if (str.Contains("M"))
                    {
                        decimal.TryParse(str.ToUpper().Replace("M", ""), out freq);
                        freq *= 1000000;
                    }
                    else
                        decimal.TryParse(str, out freq);
                    IFsHzs.Add(freq);
                }

                foreach (decimal[] b in bands)
                {
                    if (m_backGroundWorker.CancellationPending) return false;

                    if (b.Count() > 1)
                    {
                        decimal refPoint = 0;
                        decimal refPointH = 0;
                        // The same midpoint rule as the cross-talk test, but unrounded:
                        // [4400,4951] gives 4675.5.
                        decimal freq = (b[0] - b[1]) / 2 + b[1];

                        if (freq >= 2185 && freq <= 2485) //Channel default is 2250.5
                            freq = 22505.0M / 10;
                        if (freq > 5150)
                            freq = 5150.0M;

                        setObjField(rx, "FREQ", freq.ToString(), wait: 5000);
                        setObjField(m_bist, "CFRQ", freq, wait: 5000);
                        if (m_backGroundWorker.CancellationPending) return false;
                        // All eight IF settings (0 to 7) are tested only at 2250.5. Any other band
                        // tests IF index 7 alone.
                        int start = freq != 22505.0M / 10 ? 7 : 0;

                        for (int i = start; i < 8; i++)
                        {
                            if (m_backGroundWorker.CancellationPending) return false;
                            if (i >= IFsHzs.Count) break;

                            // The IF label comes from the IFLS list at the same index. The index
                            // text is used when the list is shorter.
                            string strIF = i.ToString();
                            if (i < IFs.Count() && i >= 0)
                                strIF = IFs[i];

                            TestRecord tr = new TestRecord(this, true, string.Format("Noise Figure CH{0} Frequency({1}) IF({2})", rx == m_receiver1 ? "1" : "2", freq, strIF), "< 10dB");

                            // IFBW is written as the index, so the receiver's i-th IF filter is
                            // paired with IFsHzs[i] in the formula below.
                            setObjField(rx, "IFBW", (i).ToString(), wait: 2500);

                            if (m_backGroundWorker.CancellationPending) return false;

                            string cattCmd = rx == m_receiver1 ? "CATT_1" : "CATT_2";
                            // The attenuator is returned to 167 before every IF, so each sweep
                            // starts from the same fully attenuated source.
                            setObjField(m_bist, cattCmd, 167u, wait: 3000);
                            wait(2000);

                            // The starting level is read only while it is still 0. It lives per
                            // band, so later IF settings in the same band reuse the first non-zero
                            // reading.
                            while (refPointH == 0)
                                decimal.TryParse(rx.SSLV, out refPointH);

                            bool reachCN = false;
                            // Steps of 1 unit are 0.5 dB, from 83 dB down to 0, with 1.6 s after
                            // each write for SSLV to settle.
                            for (int attnP = 166; attnP >= 0; attnP--)
                            {
                                if (m_backGroundWorker.CancellationPending) return false;

                                SubStatusText = string.Format("{0} Attenuation: {1}dB", rx == m_receiver1 ? "Ch1" : "Ch2", attnP / 2.0);
                                setObjField(m_bist, cattCmd, (uint)attnP, wait: 5000);
                                wait(1600);

                                decimal.TryParse(rx.SSLV, out refPoint);
                                // The sweep stops when the level sits 3 above the starting level,
                                // and refPoint keeps that reading for the formula.
                                if ((refPoint - refPointH) >= 3.0M)
                                {
                                    reachCN = true;
                                    break;
                                }
                            }

                            if (m_backGroundWorker.CancellationPending) return false;
                            if (reachCN)
                            {
                                // NF = level + 174 − 10·log10(IF Hz). At a 1 MHz IF, a level of
                                // -106 gives -106 + 174 - 60 = 8, a pass. A level of -100 gives
                                // 14, a fail.
                                decimal noiseFigure = refPoint + 174 - (10 * (decimal)(Math.Log10((double)IFsHzs[i])));
                                if (noiseFigure < 10.0M)
                                    tr.pass = true;
                                else
                                {
                                    tr.pass = false;
                                    passFail = false;
                                }
                                tr.results += string.Format("Noise Figure {0}dB", noiseFigure);
                            }
                            else
                            {
                                passFail = false;
                                tr.pass = false;
                                tr.results += string.Format("Failed to reach 3dB C/N  {0}dB", refPoint);
                            }

                            testResults.Add(tr);
                            if (m_backGroundWorker.CancellationPending) return false;
                        }
                    }
                }

                return passFail;
            };

            // Each receiver is tested only if present, and either one failing turns the box to
            // Fail.
            string pf = "Pass";
            if (m_receiver1 != null && !t(m_receiver1, bands1))
                pf = "Fail";
            if (m_receiver2 != null && !t(m_receiver2, bands2))
                pf = "Fail";
            // Cancellation overrides Pass or Fail, so a partial run never shows a verdict.
            if (m_backGroundWorker.CancellationPending) pf = "Cancelled";

            InvokeIfRequired(txtTestNF, new Action(() => txtTestNF.Text = pf));

        }

        /// <summary>
        /// Blocks the calling thread for msec milliseconds. The event is never set, so WaitOne
        /// always runs to its timeout. It is only called from worker-side code here.
        /// </summary>
        void wait(int msec)
        {
            ManualResetEvent mr = new ManualResetEvent(false);
            mr.WaitOne(msec);
        }
        #endregion
        #region AFC Test

        /// <summary>
        /// Checks the AFC lock flag (MAFL) on both receivers. The source stays at 2250.5 while the
        /// receivers are tuned to it, then 0.1 below it and 0.1 above it; these are logged as 0,
        /// -100K and 100K offsets. Each check waits 5 s before reading MAFL.
        /// </summary>
        void testAFC()
        {
            if (m_backGroundWorker.CancellationPending) return;
            if (File.Exists(RecordPath))
            {
                using (StreamWriter sw = File.AppendText(RecordPath))
                {
                    sw.WriteLine("Automatic Frequency Control Test:");
                    sw.WriteLine();
                }
            }

            bool rVal = true;
            //set to known state
            setFields(table1);
            setFields(table2);
            wait(5000);
            if (m_backGroundWorker.CancellationPending) return;

            // Created before the lambda and logged at once. The lambda captures the variable rec
            // itself, so each later reassignment points the next check at a new record.
            TestRecord rec = new TestRecord(this, true, "AFC Ch1", "Locked");
            // Reads MAFL after 5 s. A failed check logs the current receiver, source and
            // attenuator settings and counts a failure. testResults gets a copy of the struct.
            Func<ReceiverChannel, string, bool> t = (r, offset) =>
            {
                wait(5000);
                if (m_backGroundWorker.CancellationPending) return false;
                // Lock is judged only by the string "1". Any other value, including null, is
                // treated as unlocked.
                if (r.MAFL == "1")
                {
                    rec.pass = true;
                    rec.results = string.Format(" {0}Hz offset AFC Locked ", offset);
                }
                else
                {
                    rec.pass = false;
                    numFailures++;
                    rec.results = string.Format(" {0}Hz offset AFC Unlocked: FREQ({1}, DDS({2}), CATT1({3}), CATT2({4}), AFC1({5}), AFC2({6}), SSLV1({7}), SSLV2({8})",
                        offset, r.FREQ, m_bist.DDSF, m_bist.CATT_1, m_bist.CATT_2, m_receiver1.AFC, m_receiver2.AFC, m_receiver1.SSLV, m_receiver2.SSLV);
                }
                testResults.Add(rec);
                return rec.pass;
            };

            //bring to default state, known state
            if (m_backGroundWorker.CancellationPending) return;
            // Source and both receivers are set to the same centre, with PCEN off, before the 0
            // offset check.
            setObjField(m_bist, "CFRQ", 22505.0M / 10, wait: 5000);
            setObjField(m_receiver1, "FREQ", "2250.5", wait: 3500);
            setObjField(m_receiver2, "FREQ", "2250.5", wait: 3500);
            setObjField(m_bist, "PCEN", false, wait: 5000);

            #region 0Hz Offset


            SubStatusText = "Ch1: 0Hz Offset";
            //bring CATTs to known power
            for (int i = 0; i < 4; i++)
            {
                // Writes attenuator 1 = 20 up to four times, 1.6 s apart, and stops once the
                // source reads back 20. The same is done for attenuator 2 below.
                setObjField(m_bist, "CATT_1", 20u, wait: 5000);
                wait(1600);
                if (m_bist.CATT_1 == 20) break;
            }
            for (int i = 0; i < 4; i++)
            {
                setObjField(m_bist, "CATT_2", 20u, wait: 5000);
                wait(1600);
                if (m_bist.CATT_2 == 20) break;
            }


            if (m_backGroundWorker.CancellationPending) return;
            // CEXT is written 1 and then 0, each with its own echo wait, before AFC is set.
            setObjField(m_bist, "CEXT", 1u, wait: 5000);
            setObjField(m_bist, "CEXT", 0u, wait: 5000);

            wait(1500);
            if (m_backGroundWorker.CancellationPending) return;
            // Both receivers get AFC "0" before the first lock check. table1 had set "4".
            setObjField(m_receiver1, "AFC", "0", wait: 5000);
            setObjField(m_receiver2, "AFC", "0", wait: 5000);
            if (m_backGroundWorker.CancellationPending) return;

            // The Ch1 record from before the loop is used here. The Ch2 record is created just
            // before its own check.
            if (!t(m_receiver1, "0"))
                rVal = false;

            rec = new TestRecord(this, true, "AFC Ch2", "Locked");
            SubStatusText = "Ch2: 0Hz Offset";
            if (!t(m_receiver2, "0")) rVal = false;
            #endregion

            #region -100kHz Offset
            if (m_backGroundWorker.CancellationPending) return;
            SubStatusText = "Ch1: -100KHz Offset";
            // The receivers move 0.1 below the unchanged source while the attenuators stay at 20.
            setObjField(m_receiver1, "FREQ", "2250.4", wait: 3500);
            setObjField(m_receiver2, "FREQ", "2250.4", wait: 3500);

            if (m_backGroundWorker.CancellationPending) return;
            rec = new TestRecord(this, true, "AFC Ch1", "Locked");
            if (!t(m_receiver1, "-100K")) rVal = false;

            if (m_backGroundWorker.CancellationPending) return;
            SubStatusText = "Ch2: -100KHz Offset";
            rec = new TestRecord(this, true, "AFC Ch2", "Locked");
            if (!t(m_receiver2, "-100K")) rVal = false;
            #endregion

            #region 100kHz Offset
            if (m_backGroundWorker.CancellationPending) return;
            SubStatusText = "Ch1: 100KHz Offset";
            setObjField(m_receiver1, "FREQ", "2250.6", wait: 3500);
            setObjField(m_receiver2, "FREQ", "2250.6", wait: 3500);

            if (m_backGroundWorker.CancellationPending) return;
            rec = new TestRecord(this, true, "AFC Ch1", "Locked");
            if (!t(m_receiver1, "100K")) rVal = false;

            if (m_backGroundWorker.CancellationPending) return;
            SubStatusText = "Ch2: 100KHz Offset";
            rec = new TestRecord(this, true, "AFC Ch2", "Locked");
            if (!t(m_receiver2, "100K")) rVal = false;
            if (m_backGroundWorker.CancellationPending) return;
            #endregion

            // rVal is false if any of the six lock checks failed.
            string pf = rVal ? "Pass" : "Fail";
            InvokeIfRequired(txtTestAFC, new Action(() => txtTestAFC.Text = pf));

        }
        #endregion
        #region Zero AGC

        /// <summary>
        /// Starts AGC zeroing on a receiver (AGCZ) or on the combiner (CHZC) and polls AGCA until
        /// it lies strictly between -1 and 1. It returns false if the command was not echoed within
        /// 10 s, if cancelled, or if AGCA does not get there within 10 s.
        /// </summary>
        bool zeroAGC(object rx)
        {
            string cmd = "AGCZ";
            if (rx.GetType() == typeof(CombinerChannel))
                cmd = "CHZC";

            //zero AGC
            if (!(setObjField(rx, cmd, "1", wait: 10000)))
                return false;

            // Gives the zeroing 3 s before the first AGCA read.
            wait(3000);
            if (m_backGroundWorker.CancellationPending) return false;

            //wait till AGC is near zero
            DateTime dt = DateTime.Now;
            decimal val;
            // Reads AGCA back-to-back with no pause for up to 10 s. AGCA must be numeric text,
            // because decimal.Parse throws on anything else.
            while (DateTime.Now.Subtract(dt).TotalMilliseconds < 10000)
            {
                val = decimal.Parse((string)getObjField(rx, "AGCA"));
                if (val < 1.0M && val > -1.0M)
                    return true;
            }

            return false;
        }
        #endregion
        #region RSSI Outputs Test
        //Test RSSI Output
        void testRelativeRSSI()
        {
            // Checks that RSSI follows source power. Each receiver is driven alone. Its attenuator
            // opens until SSLV rises 3 over the level at 83 dB, then opens 5 dB more to set a
            // reference. Attenuation then drops in 10 dB steps, and each step must raise SSLV by
            // 10 ± 2.
            if (m_backGroundWorker.CancellationPending)
                return;

            if (File.Exists(RecordPath))
            {
                using (StreamWriter sw = File.AppendText(RecordPath))
                {
                    sw.WriteLine("Relative RSSI Test:");
                    sw.WriteLine();
                }
            }

            bool rVal = true;
            
            //set to known state
            setObjField(m_bist, "PCEN", false, wait: 5000);
            setFields(table1);
            setFields(table2);

            wait(3000);
            if (m_backGroundWorker.CancellationPending) return;

            // The Ch1 record is logged now, and the Ch2 record is created after Ch1 finishes. The
            // lambda writes into whichever record rec holds.
            TestRecord rec = new TestRecord(this, true, "Ch1 Relative RSSI", "< 2dB deviation");

            Func<ReceiverChannel, bool> t = (r) =>
            {
                string cattCmd = r == m_receiver1 ? "CATT_1" : "CATT_2";
                // Starts at 166 (83 dB) and waits 3.2 s so the starting level is taken with the
                // source well below the receiver's level.
                setObjField(m_bist, cattCmd, 166u, wait: 3000);
                wait(3200);

                if (m_backGroundWorker.CancellationPending) return false;

                uint n;
                decimal pdbm = 0;
                // A four-sample average of the starting SSLV. The 3 dB search compares against it.
                decimal last = GetAvgSetting(r, "SSLV", 4);

                if (m_backGroundWorker.CancellationPending) return false;

                // Receiver 2's run adds a CEXT 1-then-0 pulse and a 2 s pause before searching.
                if (r == m_receiver2)
                {
                    setObjField(m_bist, "CEXT", 1u, wait: 5000);
                    setObjField(m_bist, "CEXT", 0u, wait: 5000);
                    wait(2000);
                }

                //find 3dB C/N
                for (n = 166; n > 80 && n < 167; n--)
                {
                    // Opens the attenuator one unit (0.5 dB) at a time, from 166 down to 81. The
                    // uint bounds keep n between 80 and 166 when the loop ends.
                    if (m_backGroundWorker.CancellationPending) return false;
                    SubStatusText = string.Format("{0} Attenuation: {1}", r == m_receiver1 ? "Ch1" : "Ch2", n / 2.0);

                    setObjField(m_bist, cattCmd, n, wait: 3000);
                    wait(2300);
                    decimal.TryParse(r.SSLV, out pdbm);
                    // A single reading 3 above the start is confirmed with a three-sample average
                    // before the search stops.
                    if ((pdbm - last >= 3.0M))
                    {
                        pdbm = GetAvgSetting(r, "SSLV", 3);
                        if ((pdbm - last >= 3.0M))
                            break;
                    }
                }

                // For example, a search that stopped at 120 continues from 110 (55 dB), and this
                // new level becomes the reference for the 10 dB steps.
                n = n - 10; //MUTE-ATTENUATION requirement per engineering 7-6-22
                setObjField(m_bist, cattCmd, n, wait: 3000);
                wait(2000);
                last = GetAvgSetting(r, "SSLV", 3);
                pdbm = last;

                if (m_backGroundWorker.CancellationPending) return false;
                // A reference of 70 or lower is recorded as a failure to reach the 3 dB point. The
                // attenuator is then closed and the receiver abandoned.
                if (n <= 70)
                {
                    rec.pass = false;
                    rec.results = "Failed to Get 3dB C/N";
                    n = 167;
                    setObjField(m_bist, cattCmd, 166u, wait: 3000);
                    setObjField(m_bist, cattCmd, n, wait: 3000);
                    return false;
                }

                if (File.Exists(RecordPath))
                {
                    using (StreamWriter sw = File.AppendText(RecordPath))
                    {
                        sw.WriteLine(string.Format("\n      Power {0} RSSI {1} : Ref", n / 2, pdbm));
                    }
                }
                // lpass collects every step's verdict, and the record's pass is set from it only
                // after all steps.
                bool lpass = true;
                // Record logging is paused so the step lines below can be written in their own
                // format. It is switched back on before pass is set.
                rec.WriteToFile = false;
                // Each pass lowers n by 20 units (10 dB). From 110 the steps are 90, 70, 50, 30
                // and 10, and the loop stops once n drops below 20.
                while (n >= 20 && n <= 167)
                {
                    if (m_backGroundWorker.CancellationPending) return false;

                    n -= 20;
                    SubStatusText = string.Format("{0} Attenuation: {1}", r == m_receiver1 ? "Ch1" : "Ch2", n / 2.0);
                    setObjField(m_bist, cattCmd, n, wait: 3000);

                    pdbm = GetAvgSetting(r, "SSLV", 3);
                    if (m_backGroundWorker.CancellationPending) return false;
                    // An unchanged average suggests the reading had not refreshed. It is re-read
                    // after 3.2 s with four samples.
                    if (pdbm == last)
                    {
                        wait(3200);
                        pdbm = GetAvgSetting(r, "SSLV", 4);
                    }

                    rec.results += string.Format("Power {0} RSSI {1}", n / 2, pdbm);

                    string status1;
                    if (File.Exists(RecordPath))
                    {
                        using (StreamWriter sw = File.AppendText(RecordPath))
                        {
                            sw.Write(string.Format("      Power({0}) RSSI({1})", n / 2, pdbm.ToString("F")));
                        }
                    }

                    status1 = "Pass";
                    // Each 10 dB step should raise RSSI by 10. With last = -70, a reading of -61.2
                    // deviates by 1.2 and passes, while -57.5 deviates by 2.5 and fails.
                    if (Math.Abs(pdbm - (last + 10)) > 2)// if the difference between measured and set values are > 2 
                    {
                        lpass = false;
                        status1 = "Fail";
                        numFailures++;
                    }

                    if (File.Exists(RecordPath))
                    {
                        using (StreamWriter sw = File.AppendText(RecordPath))
                        {
                            sw.WriteLine(" : {0}, deviation at ({1})", status1, Math.Abs(pdbm - (last + 10)).ToString("F"));
                        }
                    }
                    // The reference moves to each new reading, so each step is judged relative to
                    // the one before rather than to the start.
                    last = pdbm;
                }

                // Re-enabling logging before pass means the verdict line follows the step lines.
                rec.WriteToFile = true;
                rec.pass = lpass;
                if (File.Exists(RecordPath))
                {
                    using (StreamWriter sw = File.AppendText(RecordPath))
                    {
                        sw.WriteLine();
                    }
                }
                //reset Attenuator
                n = 167;
                // The attenuator is left closed at 167 for the next receiver. The same value is
                // written twice.
                setObjField(m_bist, cattCmd, 167u, wait: 3000); //short it first
                setObjField(m_bist, cattCmd, n, wait: 3000);

                return lpass;
            };

            //find Relative RSSI on ch1
            if (m_backGroundWorker.CancellationPending) return;

            // Attenuator 2 is closed first, so only the source path to receiver 1 is active during
            // its run.
            setObjField(m_bist, "CATT_2", 167u, wait: 3000);
            if (!t(m_receiver1)) rVal = false;

            // The stored copy holds Ch1's final state. rec is then replaced for Ch2.
            testResults.Add(rec);
            if (m_backGroundWorker.CancellationPending) return;

            if (File.Exists(RecordPath))
            {
                using (StreamWriter sw = File.AppendText(RecordPath))
                {
                    sw.WriteLine();
                }
            }

            // Constructing the Ch2 record logs its heading before attenuator 1 is closed and
            // receiver 2 is tested.
            rec = new TestRecord(this, true, "Ch2 Relative RSSI", "< 2dB deviation");

            setObjField(m_bist, "CATT_1", 167u, wait: 3000);
            //find Relative RSSI on ch2
            if (!t(m_receiver2)) rVal = false;

            if (m_backGroundWorker.CancellationPending) return;

            if (File.Exists(RecordPath))
            {
                using (StreamWriter sw = File.AppendText(RecordPath))
                {
                    sw.WriteLine();
                }
            }

            string pf = rVal ? "Pass" : "Fail";
            InvokeIfRequired(txtTestRSSI, new Action(() => txtTestRSSI.Text = pf));
        }
        #endregion

        #region Set AGC Voltage
        //Test AGC Voltage
        void testAGCVoltage(bool zero = false)
        {
            // Checks that each channel's AGC voltage follows source power at three AGC slopes and
            // both signs. The attenuator steps by 10 dB, and each step must move AGCA by the
            // expected millivolts within a tolerance. With zero set, each channel's AGC is zeroed
            // first and the records are labelled AGCZ.
            if (m_backGroundWorker.CancellationPending) return;
            if (zero)
            {
                if (File.Exists(RecordPath))
                {
                    using (StreamWriter sw = File.AppendText(RecordPath))
                    {
                        sw.WriteLine("AGC Zero Voltage Test:");
                        sw.WriteLine();
                    }
                }
            }
            else
            {
                if (File.Exists(RecordPath))
                {
                    using (StreamWriter sw = File.AppendText(RecordPath))
                    {
                        sw.WriteLine("AGC Voltage Test:");
                        sw.WriteLine();
                    }
                }
            }


            bool rVal = true;
            //set to known state
            setObjField(m_bist, "PCEN", false, wait: 5000);
            setFields(table1);
            setFields(table2);
            // One record shared by all 18 runs, three channels × three slopes × two signs. The
            // lambda rewrites its fields, and each run's Add stores a copy.
            TestRecord rec = new TestRecord(this, true);
            // Takes a channel, a slope index (0, 1 or 2) and a sign flag. It returns whether every
            // 10 dB step stayed within tolerance. The attenuator is left at 167 afterwards.
            Func<object, int, int, bool> t = (r, slope, posNeg) =>
            {
                string c = "";
                if (r == m_receiver1)
                    c = "Ch1";
                else if (r == m_receiver2)
                    c = "Ch2";
                else if (r == m_combiner)
                {
                    // The combiner gets CMOD "0" before its AGC is measured.
                    setObjField(r, "CMOD", "0", wait: 3000);
                    c = "Cmb";
                }
                // Slope index to dB per volt: 0 is 50, 1 is 20, 2 is 10. SLPA is written with the
                // index, not the dB/V figure.
                decimal valueOut = 50.0M;// default valueOut using slope=0 
                decimal LowerBound = 0.0M;
                decimal UpperBound = 0.0M;
                if (slope == 1)
                    valueOut = 20.0M;
                else if (slope == 2)
                    valueOut = 10.0M;
                // Bounds in mV for a 10 dB step. At 50 dB/V the expected change is 10/50·1000 =
                // 200 mV with a 40 mV tolerance (2 dB). At 20 dB/V it is 500 mV with 100 mV
                // tolerance.
                LowerBound = 2.0M / valueOut * 1000;
                UpperBound = 10.0M / valueOut * 1000;
                // posNeg flips only the sign shown in the record name, and the tolerance check
                // uses the absolute change, so one check covers both signs.
                if (posNeg != 0) //inverted sign
                {
                    valueOut *= -1.0M;
                }
                if (!zero)
                    rec.name = string.Format("AGC {0} {1}dB/V: ", c, valueOut.ToString("F"));
                else
                    rec.name = string.Format("AGCZ {0} {1}dB/V: ", c, valueOut.ToString("F"));

                // Receiver 1 uses CATT_1. Receiver 2 and the combiner use CATT_2.
                string cmd = r == m_receiver1 ? "CATT_1" : "CATT_2";
                uint n = 20;
                // For the combiner, attenuator 1 is written with a wait of 0 alongside CATT_2, so
                // both inputs step together.
                if (c == "Cmb")
                {
                    setObjField(m_bist, "CATT_1", n, 0);
                }
                setObjField(m_bist, cmd, n, wait: 3000);
                // The slope index is sent as text with a 200 ms echo wait before the 2 s settle.
                setObjField(r, "SLPA", slope.ToString(), wait: 200);

                wait(2000);
                // The first reference is taken at n = 20 (10 dB) from a four-sample average.
                decimal last = GetAvgSetting((Channel)r, "AGCA", 4);

                rec.results = string.Format(" Testing For (< {0}mV deviation)", (int)LowerBound);

                // Record logging is paused while the per-step lines are written in their own
                // format.
                rec.WriteToFile = false;

                if (File.Exists(RecordPath))
                {
                    using (StreamWriter sw = File.AppendText(RecordPath))
                    {
                        sw.WriteLine(string.Format("      Power({0}), AGC({1}mV) : Ref", n / 2, last));
                    }
                }


                bool lpass = true;
                decimal agc = 0;
                // n goes 40, 60, 80, 100, 120, 140: six steps of 10 dB, ending at 70 dB.
                while (n < 139) //attenuation
                {
                    if (m_backGroundWorker.CancellationPending) return false;
                    n += 20;

                    SubStatusText = string.Format("{0} Attenuation: {1}", c, n / 2.0);

                    if (c == "Cmb")
                    {
                        setObjField(m_bist, "CATT_1", n, 0);
                    }
                    setObjField(m_bist, cmd, n, wait: 3000);

                    wait(2200);
                    agc = GetAvgSetting((Channel)r, "AGCA", 2);
                    // Each reading is rounded up to a whole millivolt before comparing.
                    agc = Math.Ceiling(agc);
                    // Deviation is the change minus the expected change. With a 50 dB/V slope, a
                    // move from 1200 to 1410 gives 210 - 200 = 10, within 40, a pass. A move to
                    // 1450 gives 50, a fail.
                    decimal deviation = Math.Abs(last - agc) - UpperBound;
                    string status = "Pass";
                    if (Math.Abs(deviation) > LowerBound)
                    {
                        lpass = false;
                        status = "Fail";
                    }

                    if (File.Exists(RecordPath))
                    {
                        using (StreamWriter sw = File.AppendText(RecordPath))
                        {
                            sw.WriteLine(string.Format("      Power({0}), AGC({1}mV) : {2}, deviation at {3}", n / 2, agc, status, deviation));
                        }
                    }
                    // Each step is compared against the step before, not against the first
                    // reference.
                    last = agc;
                }

                rec.WriteToFile = true;
                rec.pass = lpass;
                if (File.Exists(RecordPath))
                {
                    using (StreamWriter sw = File.AppendText(RecordPath))
                    {
                        sw.WriteLine();
                        sw.WriteLine();
                    }
                }
                //reset Attenuator
                n = 167;
                // Closes the combiner's extra attenuator as well, so the next run starts from both
                // attenuators at 167.
                if (c == "Cmb")
                {
                    setObjField(m_bist, "CATT_1", 167u, wait: 3000); //short it first -- may not be needed
                    setObjField(m_bist, "CATT_1", n, wait: 3000);
                }
                setObjField(m_bist, cmd, 167u, wait: 3000); //short it first -- may not be needed
                setObjField(m_bist, cmd, n, wait: 3000);
                return lpass;
            };
            //set AGC Zero to clear offset
            if (zero)
            {
                SubStatusText = "Zero Ch1 AGC";
                // A receiver already showing AGCZ "1" is set to "0" and given 4 s first, so
                // zeroAGC's "1" is a fresh transition. zeroAGC's own result is not checked.
                if ((string)getObjField(m_receiver1, "AGCZ") == "1")
                {
                    setObjField(m_receiver1, "AGCZ", "0", wait: 3000);  //For some reason, the receiver
                    wait(4000);                                        //needs to be set off before it can be 
                }                                                      //set back to "1"
                zeroAGC(m_receiver1);

                if (m_backGroundWorker.CancellationPending) return;
                SubStatusText = "Zero Ch2 AGC";
                if ((string)getObjField(m_receiver2, "AGCZ") == "1")
                {
                    setObjField(m_receiver2, "AGCZ", "0", wait: 3000);
                    wait(4000);
                }
                zeroAGC(m_receiver2);

                if (m_backGroundWorker.CancellationPending) return;
                SubStatusText = "Zero Cmb AGC";
                if ((string)getObjField(m_combiner, "CHZC") == "1")
                {
                    setObjField(m_combiner, "CHZC", "0", wait: 3000);
                    wait(4000);
                }
                zeroAGC(m_combiner);
                if (m_backGroundWorker.CancellationPending) return;
            }


            //Test Ch1, Ch2, and Cmb
            List<object> channelList = new List<object>();
            // The order is receiver 1, receiver 2, combiner. Null channels stay in the list and
            // are skipped inside the loop.
            channelList.Add(m_receiver1);
            channelList.Add(m_receiver2);
            channelList.Add(m_combiner);
            // The foreach casts each element to Channel. A null element casts to null and is
            // filtered by the check below.
            foreach (Channel rx in channelList)
            {
                if (m_backGroundWorker.CancellationPending) return;
                if (rx != null)
                {
                    // Each channel runs all three slopes, each with sign 0 and then sign 1.
                    for (int slope = 0; slope <= 2; slope++)
                    {
                        if (m_backGroundWorker.CancellationPending) return;
                        for (int posNeg = 0; posNeg < 2; posNeg++) //posNeg = 1, means slope value will be inverted
                        {
                            if (m_backGroundWorker.CancellationPending) return;
                            if (!t(rx, slope, posNeg))
                                rVal = false;
                            // Adds a snapshot of the shared record. Later runs rewrite rec without
                            // touching the stored copies.
                            testResults.Add(rec);
                        }
                    }
                }
            }

            // Zero mode ends by clearing AGCZ on both receivers and CHZC on the combiner.
            if (zero)
            {
                setObjField(m_receiver1, "AGCZ", "0", wait: 1700);
                setObjField(m_receiver2, "AGCZ", "0", wait: 1700);
                setObjField(m_combiner, "CHZC", "0", wait: 1700);
            }

            if (m_backGroundWorker.CancellationPending) return;

            string pf = rVal ? "Pass" : "Fail";

            if (!zero)
                InvokeIfRequired(txtTestAGC, new Action(() => txtTestAGC.Text = pf));
            else
                InvokeIfRequired(this.txtTestAGCZero, new Action(() => this.txtTestAGCZero.Text = pf));
        }
        #endregion
        #region Test Image Rejection
        /// <summary>
        /// Measures image rejection for bands whose midpoint is 2300 or below. The attenuator opens
        /// until SSLV rises 3 over the starting level, and that level becomes the reference.
        /// Receiver and source then move 720 lower, and the attenuator keeps opening until SSLV
        /// rises 1 over the reference. The extra opening, in dB, must exceed 60.
        /// </summary>
        void testImageRejection()
        {
            if (m_backGroundWorker.CancellationPending)
                return;

            if (File.Exists(RecordPath))
            {
                using (StreamWriter sw = File.AppendText(RecordPath))
                {
                    sw.WriteLine("Image Rejection Test:");
                    sw.WriteLine();
                }
            }

            // A bare struct, filled field by field. Its name is logged per band, and each outcome
            // adds a copy to testResults.
            TestRecord rec = new TestRecord();
            rec.bist = this;
            rec.WriteToFile = true;

            //set to known state
            setObjField(m_bist, "PCEN", false, wait: 5000);
            bool rVal = true;
            // Re-applies the default tables for each receiver before its bands, then picks that
            // receiver's bands and attenuator. Any other receiver object returns true untested.
            Func<ReceiverChannel, bool> t = (rx) =>
            {
                List<decimal[]> bands = new List<decimal[]>();
                string chNum = "";
                string cattRef = "";

                setFields(table1);
                setFields(table2);
                if (m_backGroundWorker.CancellationPending) return false;

                if (rx == m_receiver1)
                {
                    bands = bands1;
                    chNum = "1";
                    cattRef = "CATT_1";
                }
                else if (rx == m_receiver2)
                {
                    bands = bands2;
                    chNum = "2";
                    cattRef = "CATT_2";
                }
                else
                    return true;

                bool passFail = true;
                foreach (decimal[] b in bands)
                {
                    if (m_backGroundWorker.CancellationPending) return false;

                    if (b.Count() > 1)
                    {
                        // The same unrounded midpoint rule as the noise-figure test, with the same
                        // 2250.5 substitution.
                        decimal freq = (b[0] - b[1]) / 2 + b[1];
                        if (freq >= 2185 && freq <= 2485) //Channel default is 2250.5
                            freq = 22505.0M / 10;
                        // Bands above 2300 are skipped and add no record.
                        if (freq <= 2300)
                        {
                            setObjField(rx, "FREQ", freq.ToString(), wait: 2600);
                            setObjField(m_bist, "CFRQ", freq, wait: 2600);
                            if (m_backGroundWorker.CancellationPending) return false;

                            rec.name = string.Format("Ch{0} Band ({1})", chNum, freq);

                            decimal refPoint = 0, refPointH = 0;

                            // The starting level is a single reading taken right after tuning,
                            // with no averaging.
                            decimal.TryParse(rx.SSLV, out refPoint);
                            Console.WriteLine("refPoint = " + refPoint.ToString());

                            uint attPower;
                            // attPower is unsigned. Decrementing past 0 wraps to 4294967295, which
                            // fails the < 167 test and ends the loop, so a value of 167 or more
                            // afterwards means the 3 dB rise was never seen.
                            for (attPower = 167 - 1; attPower < 167; attPower--)
                            {
                                if (m_backGroundWorker.CancellationPending) return false;
                                SubStatusText = string.Format("Ch{0} Attenuation: {1}", chNum, attPower / 2.0);
                                setObjField(m_bist, cattRef, attPower, wait: 2000);

                                decimal.TryParse(rx.SSLV, out refPointH);
                                if ((refPointH - refPoint) >= 3.0M)
                                {
                                    Console.WriteLine("lvl = " + refPointH.ToString());
                                    break;
                                }
                            }

                            // No 3 dB rise over the whole range records a failure for this band.
                            if (attPower >= 167)
                            {
                                rec.pass = false;
                                rec.results = "failed to reach 3dB C/N";
                                testResults.Add(rec);
                                passFail = false;
                            }
                            else
                            {
                                // The attenuation where the 3 dB rise occurred is kept, and its
                                // SSLV reading becomes the new reference.
                                uint attPowerRef = attPower;
                                refPoint = refPointH;

                                // Both receiver and source move to the image frequency, 720 below
                                // the band midpoint. The attenuator is left where the first sweep
                                // stopped.
                                freq = freq - 720;
                                Console.WriteLine("newref = " + refPoint.ToString());
                                setObjField(rx, "FREQ", freq.ToString(), wait: 2600);
                                setObjField(m_bist, "CFRQ", freq, wait: 2600);
                                
                                // The second sweep continues downward from the current attenuation
                                // and stops at a 1 rise over the reference.
                                for (; attPower < 167; attPower--)
                                {
                                    if (m_backGroundWorker.CancellationPending) return false;
                                    SubStatusText = string.Format("Ch{0} Attenuation: {1}", chNum, attPower / 2.0);

                                    setObjField(m_bist, cattRef, attPower, wait: 2000);

                                    decimal.TryParse(rx.SSLV, out refPointH);

                                    if ((refPointH - refPoint) >= 1.0M)
                                    {
                                        Console.WriteLine("newLvl = " + refPointH.ToString());
                                        break;
                                    }
                                }

                                // The difference of the two stopping points is halved to dB.
                                // Stopping at 140 and then at 10 gives 65, a pass. Stopping at 140
                                // and then at 20 gives 60, a fail, because the limit is strictly
                                // greater than 60.
                                uint imRej = (attPowerRef - attPower) / 2; //get difference of attenuation

                                Console.WriteLine("(refPwr({0}) - x({1})) = imRej({2})", attPowerRef, attPower, imRej);

                                if (imRej > 60)
                                {
                                    rec.pass = true;
                                }
                                else
                                {
                                    if (attPower >= 167)
                                        rec.results += string.Format(" - test inconclusive, failed to reach 1dB");
                                    rec.pass = false;
                                    passFail = false;
                                }
                                // Each results assignment appends its own line to the log, so this
                                // line follows any text added just above.
                                rec.results = string.Format("Image Rejection {0}", imRej);
                                testResults.Add(rec);
                            }
                        }
                    }
                }

                return passFail;
            };

            // Each receiver is tested only if present. Cancellation between them skips the
            // verdict.
            if (m_receiver1 != null)
                if (!t(m_receiver1))
                    rVal = false;
            if (m_backGroundWorker.CancellationPending) return;

            if (m_receiver2 != null)
                if (!t(m_receiver2))
                    rVal = false;
            if (m_backGroundWorker.CancellationPending) return;

            string pf = rVal ? "Pass" : "Fail";
            InvokeIfRequired(txtTestImageRejection, new Action(() => txtTestImageRejection.Text = pf));
        }
        #endregion
        #region test spurious response

        /// <summary>
        /// Writes the spurious-response header, applies the defaults, sets IFBW "4" on both
        /// receivers and waits 2 s. No measurement or result is recorded.
        /// </summary>
        void testSpuriousResponse()
        {
            if (m_backGroundWorker.CancellationPending)
                return;

            if (File.Exists(RecordPath))
            {
                using (StreamWriter sw = File.AppendText(RecordPath))
                {
                    sw.WriteLine("Spurious Response Test:");
                    sw.WriteLine();
                }
            }

            //set to known state
            setFields(table1);
            setFields(table2);

            if (m_receiver1 != null)
                m_receiver1.IFBW = "4";
            if (m_receiver2 != null)
                m_receiver2.IFBW = "4";

            wait(2000);
        }
        #endregion
        void testInputCode()
        { }

        #region Current Settings

        /// <summary>
        /// Appends one line of the source and path settings after a BER failure. Any channel label
        /// other than "Ch2", including "Cmb", reports receiver 1's attenuation, SSLV and IFBW. The
        /// bit-sync rate comes from SRT1 for Ch2 and SRT0 otherwise, or from the demodulator's
        /// RATEA when there is no bit sync. Exceptions are swallowed so this logging cannot abort
        /// the test.
        /// </summary>
        void outputCurrentSettings(string Chan, Channel rx, DemodChannel d, BitSyncChannel bs)
        {
            try
            {
                if (File.Exists(RecordPath))
                {
                    using (StreamWriter sw = File.AppendText(RecordPath))
                    {
                        sw.WriteLine("            Power({0}), SSLV({1}), DDR({2}), PRNR({3}), BSR({4}), PNEN({5})  IFBW({6})",
                            (Chan == "Ch2" ? (decimal)(m_bist.CATT_2 / 2.0) : (decimal)(m_bist.CATT_1 / 2.0)),
                            (Chan == "Ch2" ? m_receiver2.SSLV : m_receiver1.SSLV),
                            d.RATEA, m_bist.PRNR, bs == null ? d.RATEA : Chan == "Ch2" ? bs.SRT1.ToString() : bs.SRT0.ToString(), m_bist.PCEN, Chan == "Ch2" ? m_receiver2.IFBW : m_receiver1.IFBW);
                        sw.WriteLine();
                    }
                }
            }
            catch (Exception) { }

        }
        #endregion
        #region Test Bit Error Rate
        /// <summary>
        /// Applies all three default tables, including the bit-sync one, then runs BERT for each
        /// selected modulation in a fixed order. Afterwards it puts back the AGCF and loop settings
        /// that the SOQPSK step can change.
        /// </summary>
        void testBER()
        {
            if (m_backGroundWorker.CancellationPending)
                return;

            /* reset commands */
            setFields(table1);
            setFields(table2);
            // Only the BER test writes table3, since the other tests do not use the bit syncs.
            setFields(table3);
            wait(5000);

            // Each modulation is run only when its own flag is set. TestBERCustom has no branch
            // here.
            if (TestBERFM && !m_backGroundWorker.CancellationPending) BERT(BERtests.FM);
            if (TestBERTrellis && !m_backGroundWorker.CancellationPending) BERT(BERtests.TrellisFM);
            if (TestBERPM && !m_backGroundWorker.CancellationPending) BERT(BERtests.PM);
            if (TestBERBPSK && !m_backGroundWorker.CancellationPending) BERT(BERtests.BPSK);
            if (TestBERQPSK && !m_backGroundWorker.CancellationPending) BERT(BERtests.QPSK);
            if (TestBERSOQPSK && !m_backGroundWorker.CancellationPending) BERT(BERtests.SOQPSK);
            if (TestBERCPM && !m_backGroundWorker.CancellationPending) BERT(BERtests.MultiHCPM);

            //reset to default state
            setObjField(m_receiver1, "AGCF", "0", wait: 5000);
            // AGCF "0" on both receivers and ALBW/AFIR "1" on all demodulators restore what the
            // SOQPSK step writes to "0".
            setObjField(m_receiver2, "AGCF", "0", wait: 5000);
            setObjField(m_demod1, "ALBW", "1", wait: 3000);
            setObjField(m_demod1, "AFIR", "1", wait: 3000);
            setObjField(m_demod2, "ALBW", "1", wait: 3000);
            setObjField(m_demod2, "AFIR", "1", wait: 3000);
            setObjField(m_demod3, "ALBW", "1", wait: 3000);
            setObjField(m_demod3, "AFIR", "1", wait: 3000);
        }
        /// <summary>
        /// Runs one modulation over Ch1, Ch2 and the combined path. For each path it sets the
        /// source modulation and demodulator mode, forces the data-rate settings and verifies them,
        /// opens the attenuator to 25 dB, and tries up to four BER measurements. It returns false
        /// at the first failing path; exceptions are caught and also give false.
        /// </summary>
        bool BERT(BERtests test)
        {
            try
            {
                if (m_backGroundWorker.CancellationPending)
                    return false;

                string pf = "Pass";

                #region Create Record
                // Exactly one header is written, chosen by test.
                if (test == BERtests.FM && File.Exists(RecordPath))
                {
                    using (StreamWriter sw = File.AppendText(RecordPath))
                    {
                        sw.WriteLine("FM BER Test:");
                        sw.WriteLine();
                    }
                }
                if (test == BERtests.TrellisFM && File.Exists(RecordPath))
                {
                    using (StreamWriter sw = File.AppendText(RecordPath))
                    {
                        sw.WriteLine("Trellis-FM BER Test:");
                        sw.WriteLine();
                    }
                }
                if (test == BERtests.PM && File.Exists(RecordPath))
                {
                    using (StreamWriter sw = File.AppendText(RecordPath))
                    {
                        sw.WriteLine("PM BER Test:");
                        sw.WriteLine();
                    }
                }
                if (test == BERtests.BPSK && File.Exists(RecordPath))
                {
                    using (StreamWriter sw = File.AppendText(RecordPath))
                    {
                        sw.WriteLine("BPSK BER Test:");
                        sw.WriteLine();
                    }
                }
                if (test == BERtests.QPSK && File.Exists(RecordPath))
                {
                    using (StreamWriter sw = File.AppendText(RecordPath))
                    {
                        sw.WriteLine("QPSK BER Test:");
                        sw.WriteLine();
                    }
                }
                if (test == BERtests.SOQPSK && File.Exists(RecordPath))
                {
                    using (StreamWriter sw = File.AppendText(RecordPath))
                    {
                        sw.WriteLine("SOQPSK BER Test:");
                        sw.WriteLine();
                    }
                }
                if (test == BERtests.MultiHCPM && File.Exists(RecordPath))
                {
                    using (StreamWriter sw = File.AppendText(RecordPath))
                    {
                        sw.WriteLine("Multi-H CPM BER Test:");
                        sw.WriteLine();
                    }
                }
                #endregion

                #region test range
                // Measures one path: receiver (or combiner), its demodulator and its bit sync. The
                // combined path uses demod3 with bsync2. It returns false on cancel or after four
                // failed attempts at one data rate.
                Func<Channel, DemodChannel, BitSyncChannel, bool> t = (rx, d, bs) =>
                {
                    string name = "";
                    // Routes the bit syncs: bsync1 BMUX 1 for Ch1, bsync1 BMUX 3 for Ch2, bsync2
                    // BMUX 1 for the combiner, which also gets CMOD "0".
                    if (rx == m_receiver1)
                    {
                        name = "Ch1";
                        setObjField(m_bsync1, "BMUX", 1, wait: 3000); //CH1 PCM
                    }
                    else if (rx == m_receiver2)
                    {
                        name = "Ch2";
                        setObjField(m_bsync1, "BMUX", 3, wait: 3000); //CH2 PCM
                    }
                    else if (rx == m_combiner)
                    {
                        name = "Cmb";
                        setObjField(m_bsync2, "BMUX", 1, wait: 3000); //CMB PCM
                        setObjField(m_combiner, "CMOD", "0", wait: 3000);
                    }

                    /* reset commands */
                    setObjField(m_receiver1, "AIFB", "1", wait: 2000);
                    setObjField(m_receiver2, "AIFB", "1", wait: 2000);

                    // AIFB is pulsed 1, then 0 a second later, on both receivers before the
                    // modulation change, and set to 1 again after it.
                    wait(1000);
                    setObjField(m_receiver1, "AIFB", "0", wait: 2000);
                    setObjField(m_receiver2, "AIFB", "0", wait: 2000);

                    //set modulation and demodulation
                    if (test == BERtests.FM)
                    {
                        // Demodulator DMOD and source CMOD pairs: FM 0/1, Trellis FM 1/1, PM 2/2,
                        // BPSK 3/3, QPSK 4/5, SOQPSK 8/4, Multi-H CPM 9/10. QPSK and SOQPSK get an
                        // extra 2 s.
                        setObjField(m_bist, "CMOD", 1u, wait: 3000);
                        setObjField(d, "DMOD", "0", wait: 3000);
                    }
                    else if (test == BERtests.TrellisFM)
                    {
                        setObjField(d, "DMOD", "1", wait: 3000);
                        setObjField(m_bist, "CMOD", 1u, wait: 3000);
                    }
                    else if (test == BERtests.PM)
                    {
                        setObjField(d, "DMOD", "2", wait: 3000);
                        setObjField(m_bist, "CMOD", 2u, wait: 3000);
                    }
                    else if (test == BERtests.BPSK)
                    {
                        setObjField(d, "DMOD", "3", wait: 3000);
                        setObjField(m_bist, "CMOD", 3u, wait: 3000);
                    }
                    else if (test == BERtests.QPSK)
                    {
                        setObjField(d, "DMOD", "4", wait: 3000);
                        setObjField(m_bist, "CMOD", 5u, wait: 3000);
                        wait(2000);
                    }
                    else if (test == BERtests.SOQPSK)
                    {
                        setObjField(d, "DMOD", "8", wait: 3000);
                        setObjField(m_bist, "CMOD", 4u, wait: 3000);
                        wait(2000);
                    }
                    else if (test == BERtests.MultiHCPM)
                    {
                        setObjField(d, "DMOD", "9", wait: 3000);
                        setObjField(m_bist, "CMOD", 10u, wait: 3000);
                    }

                    // A 2 s settle after the modulation change, before AIFB goes back to 1.
                    wait(2000);
                    /* reset commands */
                    setObjField(m_receiver1, "AIFB", "1", wait: 2000);
                    setObjField(m_receiver2, "AIFB", "1", wait: 2000);

                    // Four rate slots per modulation. Slots that continue skip the whole force,
                    // attenuate and measure sequence. FM, Trellis FM, PM, BPSK and QPSK use slot 1
                    // only, SOQPSK uses slot 2, and Multi-H CPM uses slots 0 to 2.
                    for (int i = 0; i < 4; i++)
                    {
                        if (m_backGroundWorker.CancellationPending) return false;

                        //reset variables
                        decimal fmDev = 0;
                        int IFSL = 0;
                        decimal prnr = 0;
                        int BSRT = 0;

                        uint rate = 0;
                        string IFBW = "";
                        // The two-argument constructor logs nothing. Logging of this record starts
                        // when its name is assigned for an active slot.
                        TestRecord tr = new TestRecord(this, true);

                        SubStatusText = "Setting Up...";
                        wait(1000);
                        if (test == BERtests.FM || test == BERtests.TrellisFM)
                        {
                            string tempName = "";
                            if (test == BERtests.FM)
                            {
                                tempName = name + " BER(FM): ";
                            }
                            else if (test == BERtests.TrellisFM)
                            {
                                tempName = name + " BER(TrellisFM): ";
                            }

                            if (i == 0)
                            { continue; }

                            else if (i == 1) //1MHZ Test
                            {
                                IFSL = 0;
                                // 1 × 1e6 gives PRNR 1,000,000 as a decimal, matching the
                                // 1,000,000 written to RATEA and the bit syncs.
                                prnr = 1 * Convert.ToDecimal(1e6);
                                fmDev = 0.0056M;
                                IFBW = "1000000";
                                BSRT = 1000000;
                                rate = Convert.ToUInt32(1e6);
                                tr.name = tempName + "Data Rate(1MHz)";
                            }

                            else if (i == 2)
                            { continue; }

                            else if (i == 3)
                            { continue; }

                        }
                        else if (test == BERtests.PM)
                        {
                            string tempName = "";
                            tempName = name + " BER(PM): ";
                            // PM sets this deviation for every slot. It is written to the source
                            // only because test is PM, via FMDV.
                            fmDev = 0.3183M;

                            if (i == 0)
                            { continue; }

                            else if (i == 1) //1MHZ Test
                            {
                                IFSL = 0;
                                prnr = 1 * Convert.ToDecimal(1e6);
                                IFBW = "1000000";
                                BSRT = 1000000;
                                rate = Convert.ToUInt32(1e6);
                                tr.name = tempName + "Data Rate(1MHz)";
                            }

                            else if (i == 2)
                            { continue; }

                            else if (i == 3)
                            { continue; }

                        }
                        else if (test == BERtests.BPSK)
                        {
                            string tempName = "";
                            tempName = name + " BER(BPSK): ";
                            if (i == 0)
                            { continue; }
                            else if (i == 1) //1MHZ Test
                            {
                                IFSL = 0;
                                prnr = 1 * Convert.ToDecimal(1e6);
                                IFBW = "1000000";
                                BSRT = 1000000;
                                rate = Convert.ToUInt32(1e6);
                                tr.name = tempName + "Data Rate(1MHz)";
                            }
                            else if (i == 2)
                            { continue; }

                            else if (i == 3)
                            { continue; }

                        }
                        else if (test == BERtests.QPSK)
                        {
                            if (i == 0)
                            {
                                continue;
                            }
                            else if (i == 1) //1MHZ Test
                            {
                                // QPSK slot 1: source IFSL 1 and PRNR 2,000,000, demodulator RATEA
                                // "2000000", bit syncs at 1,000,000. The BER counting window is
                                // 2,000,000 bits per second, so 5 s.
                                IFSL = 1;
                                prnr = 2 * Convert.ToDecimal(1e6);
                                IFBW = "2000000";
                                BSRT = 1000000;
                                rate = Convert.ToUInt32(2e6);
                                tr.name = name + " BER(QPSK): Symbol Rate(1MHz)";
                            }

                            else if (i == 2) //2MHZ Test
                            { continue; }
                            else if (i == 3) //4MHZ Test
                            { continue; }
                            // Reached only for slot 1, since every other QPSK slot has already
                            // continued.
                            wait(3000);
                        }
                        else if (test == BERtests.SOQPSK)
                        {
                            // SOQPSK waits 4 s at the top of every slot, including the skipped
                            // ones.
                            wait(4000);
                            if (i == 0)
                            {
                                //Set SCB to max deviation test
                                setObjField(d, "ALBW", "0", wait: 3000);
                                // Slot 0 changes the demodulator's loop and filter settings and
                                // then continues. The settings stay in force for the 20 MHz slot,
                                // and testBER restores ALBW and AFIR at the end.
                                setObjField(d, "AFIR", "0", wait: 3000);
                                setObjField(d, "LBWB", "0.5", wait: 3000);
                                setObjField(d, "LBWC", "1", wait: 3000);
                                setObjField(d, "DFIR", "4", wait: 3000);
                                continue;
                            }

                            else if (i == 1) //1MHZ Test
                            { continue; }
                            else if (i == 2) //20MHZ TEST
                            {
                                IFSL = 1;
                                prnr = 20 * Convert.ToDecimal(1e6);
                                IFBW = "20000000";
                                BSRT = 20000000;
                                rate = Convert.ToUInt32(20e6);
                                tr.name = name + " BER(SOQPSK): Data Rate(20MHz)";
                            }

                            else if (i == 3) //37MHZ TEST 
                            { continue; }
                        }
                        else if (test == BERtests.MultiHCPM)
                        {
                            // Multi-H CPM runs three rates: 1, 20 and 37 million. The higher two
                            // use IFSL 1.
                            if (i == 0)
                            {
                                IFSL = 0;
                                prnr = 1 * Convert.ToDecimal(1e6);
                                IFBW = "1000000";
                                BSRT = 1000000;
                                rate = Convert.ToUInt32(1e6);
                                tr.name = name + " BER(SOQPSK): Data Rate(1MHz)";
                            }
                            else if (i == 1) 
                            {
                                IFSL = 1;

                                prnr = 20 * Convert.ToDecimal(1e6);
                                IFBW = "20000000";
                                BSRT = 20000000;
                                rate = Convert.ToUInt32(20e6);
                                tr.name = name + " BER(SOQPSK): Data Rate(20MHz)";
                            }
                            else if (i == 2) 
                            {
                                IFSL = 1;
                                prnr = 37 * Convert.ToDecimal(1e6);
                                IFBW = "37000000";
                                BSRT = 37000000;
                                rate = Convert.ToUInt32(37e6);
                                tr.name = name + " BER(SOQPSK): Data Rate(37MHz)";
                            }
                            else if (i == 3) { continue; }
                        }
                        #endregion
                        #region set force configuration
                        /*Force Settings*/
                        setObjField(m_bist, "CFRQ", 22505.0M / 10, wait: 5000);
                        // The source is forced to 2250.5 with PCEN on, the slot's IFSL and PRNR,
                        // the bit syncs' rates and the demodulator's RATEA. FMDV is added for FM
                        // and PM. A null bit sync is skipped by setObjField's null rule.
                        setObjField(m_bist, "PCEN", true, wait: 5000);
                        setObjField(m_bist, "IFSL", IFSL, wait: 3000);
                        setObjField(m_bist, "PRNR", prnr, wait: 3000);
                        if (m_backGroundWorker.CancellationPending) return false;

                        setObjField(bs, "SRT0", BSRT, wait: 3000);
                        setObjField(bs, "SRT1", BSRT, wait: 3000);
                        if (m_backGroundWorker.CancellationPending) return false;
                        wait(2000);
                        setObjField(d, "RATEA", IFBW, wait: 3000);
                        // The combined path also sets RATEA on demod1 and demod2, since they feed
                        // the combiner.
                        if (name == "Cmb")
                        {
                            setObjField(m_demod1, "RATEA", IFBW, wait: 3000);
                            setObjField(m_demod2, "RATEA", IFBW, wait: 3000);
                        }
                        setObjField(m_bist, "PCEN", true, wait: 5000);
                        // Only FM and PM write FMDV. Trellis FM keeps whatever deviation is
                        // already set.
                        if (test == BERtests.FM || test == BERtests.PM)
                            setObjField(m_bist, "FMDV", fmDev, wait: 3000);

                        if (m_backGroundWorker.CancellationPending) return false;
                        //Refresh BIST Data
                        m_bist.getCmd("IFSL");
                        // getCmd asks each device to report the forced values again. After the 2 s
                        // wait below, the cached values are compared with the targets and any
                        // mismatch is written again.
                        m_bist.getCmd("PRNR");
                        m_bist.getCmd("PCEN");
                        m_bist.getCmd("CFRQ");
                        m_bist.getCmd("FMDV");
                        // The bit sync is refreshed only when present, because calling a method on
                        // null would throw.
                        if (bs != null)
                        {
                            bs.getCmd("SRT0");
                            bs.getCmd("SRT1");
                        }
                        d.getCMD("RATEA");
                        /*End Force Settings*/

                        if (m_backGroundWorker.CancellationPending) return false;
                        wait(2000);
                        // The comparison uses the same 22505.0M/10 expression as the write, so an
                        // exact decimal match means the source reports 2250.5.
                        if (m_bist.CFRQ != 22505.0M / 10) //DDS has not settled
                        {
                            setObjField(m_bist, "CFRQ", 22505.0M / 10, wait: 5000);
                        }
                        if (m_backGroundWorker.CancellationPending) return false;
                        if (!m_bist.PCEN)
                        {
                            setObjField(m_bist, "PCEN", true, wait: 5000);
                        }
                        if (m_bist.IFSL != IFSL)
                        {
                            setObjField(m_bist, "IFSL", IFSL, wait: 5000);
                        }
                        if (m_backGroundWorker.CancellationPending) return false;
                        if (m_bist.PRNR != prnr)
                        {
                            setObjField(m_bist, "PRNR", prnr, wait: 5000);
                        }
                        if (bs != null)
                        {
                            // Both rates are written again if either one differs, and both are
                            // written together.
                            if (bs.SRT0 != BSRT || bs.SRT1 != BSRT)
                            {
                                setObjField(bs, "SRT0", BSRT, wait: 3000);
                                setObjField(bs, "SRT1", BSRT, wait: 3000);
                            }
                        }
                        if (m_backGroundWorker.CancellationPending) return false;
                        if (d.RATEA != IFBW)
                        {
                            setObjField(d, "RATEA", IFBW, wait: 5000);
                        }
                        if (m_backGroundWorker.CancellationPending) return false;
                        if (test == BERtests.FM || test == BERtests.PM)
                        {
                            if (m_bist.FMDV != fmDev)
                            {
                                setObjField(m_bist, "FMDV", fmDev, wait: 5000);
                            }
                        }
                        if (m_backGroundWorker.CancellationPending) return false;
                        wait(1500);
                        #endregion
                        #region setAttenuation

                        if (File.Exists(RecordPath))
                        {
                            using (StreamWriter sw = File.AppendText(RecordPath))
                            {
                                sw.WriteLine();
                            }
                        }
                        // Ch1 opens attenuator 1. Ch2 and the combined path open attenuator 2, and
                        // the combined path also opens attenuator 1 below.
                        string cattCmd = rx == m_receiver1 ? "CATT_1" : "CATT_2";
                        // 50 units is 25 dB on the half-unit scale, so every BER measurement runs
                        // at this fixed level rather than sweeping.
                        uint attenP = 50;

                        SubStatusText = name + " Attenuation: " + (attenP / 2).ToString();
                        // CEXT is pulsed 1 then 0, a second apart, before the attenuators are set.
                        setObjField(m_bist, "CEXT", 1u, wait: 5000);
                        wait(1000);
                        setObjField(m_bist, "CEXT", 0u, wait: 5000);
                        if (name == "Cmb")
                        {
                            setObjField(m_bist, "CATT_1", attenP, wait: 3000);
                        }
                        setObjField(m_bist, cattCmd, attenP, wait: 3000);

                        if (m_backGroundWorker.CancellationPending) return false;
                        #endregion
                        // BERFix records whether the last getBER completed, and it selects the
                        // failure message. BER starts at -1, so a path that never measures cannot
                        // pass as zero.
                        bool BERFix = false;
                        decimal BER = -1.0M;

                        int s;
                        // Up to four attempts, each preceded by 6 s. If none passes, s ends at 4.
                        for (s = 0; s < 4; s++)
                        {
                            if (m_backGroundWorker.CancellationPending) return false;
                            wait(6000);
                            // The path label selects getBER's channel: Ch1 is 1, Ch2 is 2, and Cmb
                            // is 3.
                            if (name == "Ch1") //ch1
                            {
                                BERFix = getBER(1, rate, tr, out BER);
                            }
                            else if (name == "Ch2") //ch2
                            {
                                BERFix = getBER(2, rate, tr, out BER);
                            }
                            else if (name == "Cmb") //cmb
                            {
                                BERFix = getBER(3, rate, tr, out BER);
                            }
                            if (m_backGroundWorker.CancellationPending) return false;
                            /* BER Tests */
                            long errorCount = 0;
                            // The error count comes from the demodulator's BTCE text when there is
                            // no bit sync. Text that does not parse leaves 0, which passes the
                            // count test.
                            if (bs == null)
                                Int64.TryParse(d.BTCE, out errorCount);
                            else
                                errorCount = bs.BTCE;
                            // A completed measurement passes with BER 0 or with fewer than 3
                            // counted errors. BER 2E-7 with 2 errors passes, while BER 5E-7 with 5
                            // errors retries.
                            if ((BER == 0 || errorCount < 3) && BERFix)//test was successful break
                            {
                                if (File.Exists(RecordPath))
                                {
                                    using (StreamWriter sw = File.AppendText(RecordPath))
                                    {
                                        sw.WriteLine("      Power({0}) SSLV({1}) BER = {2}", name == "Ch2" ? (decimal)(m_bist.CATT_2 / 2.0) : (decimal)(m_bist.CATT_1 / 2.0), name == "Ch2" ? m_receiver2.SSLV : m_receiver1.SSLV, BER.ToString("0.00E0"));
                                        sw.WriteLine("      Test Passed");
                                        sw.WriteLine();
                                    }
                                }
                                // Logging is switched off before pass is set, so only the lines
                                // just written describe the pass.
                                tr.WriteToFile = false;
                                tr.pass = true;
                                break;
                            }

                            if (m_backGroundWorker.CancellationPending) return false;
                            // Before a retry, QPSK and SOQPSK toggle the demodulator to RATEA
                            // "2000000" and back, 10 s each way.
                            if (test == BERtests.QPSK || test == BERtests.SOQPSK)
                            {
                                string temp1 = d.RATEA;
                                setObjField(d, "RATEA", "2000000", wait: 10000);
                                wait(10000);
                                setObjField(d, "RATEA", temp1, wait: 10000);
                                wait(10000);
                            }

                            //reset to default settings
                            if (m_backGroundWorker.CancellationPending) return false;
                            // Each retry repeats the start-up sequence: source power on, PCEN on,
                            // frequency stepped to 2250.6 and back to 2250.5 around IFSL and PRNR,
                            // then the bit-sync and demodulator rates, and a 7 s settle.
                            m_bist.CPWR = 1;
                            wait(6000);
                            setObjField(m_bist, "PCEN", true, wait: 3000);
                            wait(2000);
                            if (m_backGroundWorker.CancellationPending) return false;
                            setObjField(m_bist, "CFRQ", 22506.0M / 10, wait: 5000);
                            wait(2000);
                            setObjField(m_bist, "IFSL", IFSL, wait: 3000);
                            wait(2000);
                            setObjField(m_bist, "PRNR", prnr, wait: 3000);
                            wait(2000);
                            setObjField(m_bist, "CFRQ", 22505.0M / 10, wait: 5000);
                            wait(1000);
                            if (m_backGroundWorker.CancellationPending) return false;
                            setObjField(bs, "SRT0", BSRT, wait: 3000);
                            setObjField(bs, "SRT1", BSRT, wait: 3000);
                            wait(2000);
                            setObjField(d, "RATEA", IFBW, wait: 3000);

                            wait(7000);
                        }
                        // Four failed attempts mark the rate failed, count one failure, and log
                        // whether the BER was too high or a lock was never reached.
                        if (s >= 4)
                        {
                            tr.WriteToFile = false;
                            tr.pass = false;
                            numFailures++;
                            pf = "Fail";
                            try
                            {
                                if (File.Exists(RecordPath))
                                {
                                    using (StreamWriter sw = File.AppendText(RecordPath))
                                    {
                                        sw.Write("      Test Failed: ");
                                        if (BERFix)
                                            sw.WriteLine("Bad BER({0}):", BER.ToString("0.00E0"));
                                        else
                                            sw.WriteLine("BERT/BS failed to lock:");
                                    }
                                }
                            }
                            catch (Exception) { }

                            // Dumps the current settings for diagnosis, then returns. This path's
                            // later rate slots are not tried.
                            outputCurrentSettings(name, rx, d, bs);
                            return false;
                        }
                    }

                    return true;
                };

                // Paths run Ch1, Ch2, combined. The first failing path makes BERT return at once,
                // so later paths are not run and this modulation's result box is left as it was.
                if (m_receiver1 != null && m_demod1 != null && !t(m_receiver1, m_demod1, m_bsync1))
                {
                    return false;
                }
                if (m_receiver2 != null && m_demod2 != null && !t(m_receiver2, m_demod2, m_bsync1))
                {
                    return false;
                }
                if (m_combiner != null && m_demod3 != null && !t(m_combiner, m_demod3, m_bsync2))
                {
                    return false;
                }
                // Cancellation replaces Pass in the box. Fail never reaches this point, because
                // failures return earlier.
                if (m_backGroundWorker.CancellationPending) pf = "Cancelled";

                // Only the box for the current modulation is updated.
                if (test == BERtests.FM)
                    InvokeIfRequired(this.txtBERFM, new Action(() => this.txtBERFM.Text = pf));
                else if (test == BERtests.TrellisFM)
                    InvokeIfRequired(this.txtBERTrellis, new Action(() => this.txtBERTrellis.Text = pf));
                else if (test == BERtests.PM)
                    InvokeIfRequired(this.txtBERPM, new Action(() => this.txtBERPM.Text = pf));
                else if (test == BERtests.BPSK)
                    InvokeIfRequired(this.txtBERBPSK, new Action(() => this.txtBERBPSK.Text = pf));
                else if (test == BERtests.QPSK)
                    InvokeIfRequired(this.txtBERQPSK, new Action(() => this.txtBERQPSK.Text = pf));
                else if (test == BERtests.SOQPSK)
                    InvokeIfRequired(this.txtBERSOQPSK, new Action(() => this.txtBERSOQPSK.Text = pf));
                else if (test == BERtests.MultiHCPM)
                    InvokeIfRequired(this.txtBERCPM, new Action(() => this.txtBERCPM.Text = pf));
                return true;
            }
            catch (Exception e)
            {
                // Any exception inside the paths ends this modulation with false. testBER then
                // goes on to the next selected modulation.
                Console.WriteLine("BER error: " + e.Message);
                return false;
            }
        }

        #endregion

        #region References / PrintOuts
        /// <summary>
        ///  calculates the erfc function
        /// </summary>
        public static double erfc(double a)
        {/*erfc Evaluates the complementary error function of A*/
            // Complementary error function. For |a| < 1 it uses 1 − erf(a). For larger |a| it uses
            // exp(−a²)·P(|a|)/Q(|a|), with separate coefficient sets below and above 8, and
            // negative a is reflected as 2 − erfc(|a|). erfc(-2) = 2 − erfc(2) ≈ 1.9953.
            double x, z, t, retVal;
            double[] num = new double[] { 2.461969814735305e-10, 0.5641895648310689, 7.463210564422699,
                48.63719709856814, 196.5208329560771, 526.4451949954773, 934.5285271719576, 1027.5518868951572,
                557.5353353693994};
            double[] den = new double[] {13.228195115474499, 86.70721408859897, 354.9377788878199,
                            975.7085017432055, 1823.9091668790973, 2246.3376081871097, 1656.6630919416134,
                            557.5353408177277};
            double[] num2 = new double[]
        {0.5641895835477551, 1.275366707599781, 5.019050422511805, 6.160210979930536, 7.4097426995044895,
            2.9788666537210022};
            double[] den2 = new double[]
        {2.2605286322011726, 9.396035249380015, 12.048953980809666, 17.08144507475659, 9.608968090632859,
            3.369076451000815};

            // The polynomials are evaluated on |a|. The sign is applied at the end by reflection.
            if (a < 0)
                x = -a;
            else
                x = a;

            // erfc calls erf only for |a| < 1, and erf calls erfc only for |x| > 1, so the two
            // never recurse into each other indefinitely.
            if (x < 1)
            {
                return 1.0 - erf(a);
            }

            z = -a * a;

            // When −a² falls below −MAXLOG, the exponential is skipped and the limit is returned:
            // 0 for positive a and 2 for negative a.
            if (z < -MAXLOG)
            {
                if (a < 0)  /* erfc(-x) = 2 - erfc(x) */
                    return 2.0;
                else    /* erfc(x) = 0.0*/
                    return 0.0;
            }

            z = Math.Exp(z);

            // num and den describe degree-8 polynomials, and num2 and den2 describe degree-5 over
            // degree-6. The counts passed must match each array's length rule in polevl and p1evl.
            if (x < 8.0)
            {
                t = polevl(x, num, 8);
                retVal = p1evl(x, den, 8);
            }
            else
            {
                t = polevl(x, num2, 5);

                retVal = p1evl(x, den2, 6);
            }

            retVal = z * t / retVal;

            // Reflection: erfc(−x) = 2 − erfc(x).
            if (a < 0)
                retVal = 2.0 - retVal;

            /* Underflow */
            if (retVal == 0)
            {
                if (a < 0)
                    return 2.0;
                else
                    return 0.0;
            }
            else
                return retVal;
        }
        /// <summary>
        /// The bound on −a² that erfc uses to skip Math.Exp and return its limits directly.
        /// </summary>
        private const double MAXLOG = 709.782712893384;

        /// <summary>
        /// Evaluates the error function
        /// </summary>
        // erfc(x) = 1 - erf(x) (See http://en.wikipedia.org/wiki/Error_function)
        public static double erf(double x)
        {
            // Error function. For |x| ≤ 1 it uses x·P(x²)/Q(x²) with a degree-4 numerator and a
            // degree-5 denominator whose leading coefficient is 1. Beyond that it returns 1 −
            // erfc(x).
            double j;

            double[] num = new double[] { 9.604973739870516, 90.02601972038427, 2232.005345946843, 7003.325141128051, 55592.30130103949 };
            double[] den = new double[] { 33.56171416475031, 521.3579497801527, 4594.323829709801, 22629.000061389095, 49267.39426086359 };

            if (Math.Abs(x) > 1)
            {
                return 1 - erfc(x);
            }
            else
            {
                j = x * x;

                return x * polevl(j, num, 4) / p1evl(j, den, 5);
            }
        }

        /// <summary>
        /// Horner evaluation of a degree-N polynomial from N+1 coefficients, highest power first.
        /// polevl(2, {1,2,3}, 2) = (1·2+2)·2+3 = 11, which is x² + 2x + 3 at x = 2.
        /// </summary>
        private static double polevl(double x, double[] coef, int N)
        {
            double s = coef[0];

            for (int i = 1; i <= N; i++)
            {
                s = s * x + coef[i];
            }

            return s;
        }
        /// <summary>
        /// Horner evaluation with an implied leading coefficient of 1, so the array holds only N
        /// coefficients. p1evl(2, {2,3}, 2) evaluates x² + 2x + 3 at x = 2: (2+2)·2+3 = 11.
        /// </summary>
        private static double p1evl(double x, double[] coef, int N)
        {
            double s = x + coef[0];

            for (int i = 1; i < N; i++)
            {
                s = s * x + coef[i];
            }

            return s;
        }
        #endregion
        #region Print Logging
        /// <summary>
        /// Prints a run's log. With no current log, it picks the most recently written file in the
        /// default records folder. The whole text goes into one paragraph, and WPF pagination
        /// splits it across pages.
        /// </summary>
        private void Print_Test_Report_Click(object sender, RoutedEventArgs e)
        {
            if (RecordPath == String.Empty)
            {
                DirectoryInfo info = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\MIMEZOTestRecords");

                if (info.Exists)
                {
                    // The newest file is chosen by last write time. A chosen test file outside
                    // this folder is found only through RecordPath.
                    FileInfo fInfo = info.GetFiles().OrderByDescending(f => f.LastWriteTime).FirstOrDefault();
                    if (fInfo != null)
                        RecordPath = fInfo.FullName;
                }
            }
            if (RecordPath == String.Empty) return;

            PrintDialog print = new PrintDialog();
            print.PageRangeSelection = PageRangeSelection.AllPages;
            print.UserPageRangeEnabled = true;

            // The file is read before the dialog opens, so RecordPath must name an existing file
            // by this point.
            FlowDocument doc = new FlowDocument(new Paragraph() { Inlines = { File.ReadAllText(RecordPath) } }) { Name = "FlowDoc" };

            // ShowDialog returns a nullable bool. Only an explicit OK prints.
            bool? doprint = print.ShowDialog();
            if (doprint == true)
            {
                print.PrintDocument(((IDocumentPaginatorSource)doc).DocumentPaginator, "Test Results");
            }
        }

        #endregion
        #region testResult Record Class
        /// <summary>
        /// One test outcome whose setters also append to the log when WriteToFile is set and the
        /// log exists. The log layout follows assignment order: name, testFor, pass, then results
        /// gives "name : Testing For (…)", then "Test Passed: " followed by the results text and a
        /// blank line. Because it is a struct, lists and lambdas hold copies unless they capture
        /// the variable itself.
        /// </summary>
        struct TestRecord
        {
            public DateTime date;
            public BIST bist;
            public bool WriteToFile;
            string Name;
            bool p;
            string Results;
            string TestFor;

            /// <summary>
            /// Leaves every field empty and writes nothing. Logging begins with the first property
            /// assignment.
            /// </summary>
            public TestRecord(BIST b, bool write)
            {
                this.bist = b;
                this.WriteToFile = write;
                this.Name = null;
                this.p = false;
                this.Results = null;
                this.TestFor = null;
                this.date = DateTime.Now;
            }
            /// <summary>
            /// Assigns name and testFor through their properties, so with write set, constructing
            /// the record logs its heading immediately.
            /// </summary>
            public TestRecord(BIST b, bool write, string nme, string testing)
            {
                this.bist = b;
                this.WriteToFile = write;
                this.Name = null;
                this.p = false;
                this.Results = null;
                this.TestFor = null;
                this.date = DateTime.Now;

                this.name = nme;
                this.testFor = testing;
            }
            /// <summary>
            /// Writes the name indented, without a line break, so the next logged text continues
            /// the same line. It also shows the name in the status window while one is open.
            /// </summary>
            public string name
            {
                get { return this.Name; }
                set
                {
                    if (this.bist != null && WriteToFile)
                    {
                        if (File.Exists(this.bist.RecordPath))
                        {
                            using (StreamWriter sw = File.AppendText(this.bist.RecordPath))
                            {
                                sw.Write("   " + value);
                            }
                        }
                        // The status window is checked only for existence. MainStatusText raises
                        // PropertyChanged for whatever is bound to it.
                        if (this.bist.Status != null)
                        {
                            this.bist.MainStatusText = value;
                        }
                    }
                    this.Name = value;
                }
            }
            /// <summary>
            /// Logs the verdict without a line break, so the results text that follows lands on the
            /// same line. It also stamps date with the time of the verdict.
            /// </summary>
            public bool pass
            {
                get
                {
                    return this.p;
                }
                set
                {
                    if (this.bist != null && WriteToFile)
                    {
                        if (File.Exists(this.bist.RecordPath))
                        {
                            using (StreamWriter sw = File.AppendText(this.bist.RecordPath))
                            {
                                sw.Write("      " + (value ? "Test Passed: " : "Test Failed: "));
                            }
                        }
                    }
                    this.p = value;
                    this.date = DateTime.Now;
                }
            }
            /// <summary>
            /// Writes the value and a blank line. Every assignment, including +=, appends again,
            /// because the setter cannot tell a replacement from an addition.
            /// </summary>
            public string results
            {
                get
                {
                    return this.Results;
                }
                set
                {
                    if (this.bist != null && WriteToFile)
                    {
                        if (File.Exists(this.bist.RecordPath))
                        {
                            using (StreamWriter sw = File.AppendText(this.bist.RecordPath))
                            {
                                sw.WriteLine(value);
                                sw.WriteLine();
                            }
                        }
                    }
                    this.Results = value;
                }
            }
            /// <summary>
            /// Completes the heading line begun by name with the test's limit.
            /// </summary>
            public string testFor
            {
                get
                {
                    return this.TestFor;
                }
                set
                {
                    if (this.bist != null && WriteToFile)
                    {
                        if (File.Exists(this.bist.RecordPath))
                        {
                            using (StreamWriter sw = File.AppendText(this.bist.RecordPath))
                            {
                                sw.WriteLine(" : Testing For (" + value + ")");
                            }
                        }
                    }
                    this.TestFor = value;
                }
            }
        }

        /// <summary>
        /// Checks only boxes that are visible, which after the constructor means AFC, Relative
        /// RSSI, BER and its FM, PM, BPSK, QPSK and SOQPSK children.
        /// </summary>
        private void btnAll_Click(object sender, RoutedEventArgs e)
        {
            if (this.chkTestAFC.IsVisible) chkTestAFC.IsChecked = true;
            if (this.chkTestRSSI.IsVisible) chkTestRSSI.IsChecked = true;
            if (chkBER.IsVisible) chkBER.IsChecked = true;
            if (chkBERFM.IsVisible) chkBERFM.IsChecked = true;
            if (chkBERPM.IsVisible) chkBERPM.IsChecked = true;
            if (chkBERBPSK.IsVisible) chkBERBPSK.IsChecked = true;
            if (chkBERQPSK.IsVisible) chkBERQPSK.IsChecked = true;
            if (chkBERSOQPSK.IsVisible) chkBERSOQPSK.IsChecked = true;
        }
        /// <summary>
        /// Clears the same set that All checks. Hidden boxes set by a remote mask stay as they are.
        /// </summary>
        private void btnNone_Click(object sender, RoutedEventArgs e)
        {
            chkTestAFC.IsChecked = false;
            chkTestRSSI.IsChecked = false;
            chkBER.IsChecked = false;
            chkBERFM.IsChecked = false;
            chkBERPM.IsChecked = false;
            chkBERBPSK.IsChecked = false;
            chkBERQPSK.IsChecked = false;
            chkBERSOQPSK.IsChecked = false;
        }
        #endregion
        #region bist Test File Path Record Settings
        /// <summary>
        /// The chosen path replaces the generated log name for later runs. Each run's StreamWriter
        /// overwrites that file.
        /// </summary>
        private void btnSetTestFile_Click(object sender, RoutedEventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.InitialDirectory = "";
            dialog.Filter = "TXT Files (*.txt)|*.txt";
            if (dialog.ShowDialog() == true)
            {
                txtSetTestFile.Text = dialog.FileName;
                strTestFile = txtSetTestFile.Text;
            }
        }

        /// <summary>
        /// Returns to timestamped logs in the default folder for the next run.
        /// </summary>
        private void btnClearTestFile_Click(object sender, RoutedEventArgs e)
        {
            txtSetTestFile.Text = "";
            strTestFile = "";
        }

        /// <summary>
        /// Opens the current log, or the newest file in the default folder, with the program
        /// Windows associates with .txt files.
        /// </summary>
        private void btnViewTest_Click(object sender, RoutedEventArgs e)
        {
            if (File.Exists(RecordPath)) Process.Start(RecordPath);
            else
            {
                DirectoryInfo info = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\MIMEZOTestRecords");
                if (info.Exists)
                {
                    FileInfo fInfo = info.GetFiles().OrderByDescending(f => f.LastWriteTime).First();
                    Process.Start(fInfo.FullName);
                }
            }
        }
        #endregion
    }
}
