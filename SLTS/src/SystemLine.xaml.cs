/*
 * Builds and drives the on-screen view of one remote ring held by a RemoteSystemController. The
 * constructor walks the controller's channel list once to build parallel lists of channel objects,
 * data objects and status helpers, and fills count fields. It copies those data objects into the
 * shared SystemDataContext, which becomes the control's DataContext, and adds toggle-button lamps
 * bound one-way to their lock properties. Controller events arrive on other threads and are
 * re-posted to the dispatcher before they touch the control. A repeating timer is started last,
 * and a one-time delayed re-read runs if any demodulator first reads as Unknown.
 */
namespace SLTS
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;
    using System.Windows.Input;
    using System_Level_Telemetry_Library;


    /// <summary>
    /// Interaction logic for SystemLine.xaml
    /// </summary>
    public partial class SystemLine : UserControl
    {
        public RemoteSystemController RSC;
        public MainWindow MainCreator;
        public SetupWindow setupWindow;
        public bool IsPresetLoading;


 /////* Member variables *////
        private const int DangerTempConsecutiveThreshold = 10;
        private int[] _demodDangerTempConsecutive;

        /// <summary>
        /// True if any demodulator on this ring is above Warning_High.
        /// </summary>
        public bool AnyDemodHighTemp { get; private set; }

        /// <summary>
        /// True if any demodulator has been above Warning_High for DangerTempConsecutiveThreshold
        /// consecutive ticks.
        /// </summary>
        public bool AnyDemodDangerTemp { get; private set; }

        private bool _prevAnyDemodDangerTemp;

        // ── Temperature warning banner ───────────────────────────
        private System.Windows.Controls.Border    _sysLineTempBanner;
        private System.Windows.Controls.TextBlock _sysLineTempBannerText;
        private System.Windows.Controls.Button    _sysLineTempBannerOkButton;
        private bool[]                            _sysLineTempBannerActive = new bool[3];
        private bool _prevAnyAboveCritical;

        /// <summary>
        /// Period in milliseconds handed to the repeating timer in the constructor, so 250 gives
        /// about four ticks per second.
        /// </summary>
        internal double interval = 250;
        private System.Timers.Timer _timer;

        /* Member variables */
        public SystemDataContext systemData = new SystemDataContext();

        /*Based off of Channel Count*/
        public List<ReceiverData> RD = new List<ReceiverData>();
        public List<CombinerData> CD = new List<CombinerData>();
        public List<DemodData> DD = new List<DemodData>();
        /// <summary>
        /// Maps a demodulator number parsed from the channel's Chan text to that demodulator's
        /// index in DD; a duplicate number leaves the later index in place.
        /// </summary>
        public Dictionary<int, int> DD_dict = new Dictionary<int, int>();
        /// <summary>
        /// Demodulator numbers in the order they were parsed. It gets an entry only when Chan
        /// parses as an integer, so its indexes match DD only while every Chan is numeric.
        /// </summary>
        public List<int> DD_indexToDmdNum = new List<int>();
        public List<TapeChannelData> TD = new List<TapeChannelData>();
        public List<TricData> TRD = new List<TricData>();
        public List<TMoIPCardData> TMCD = new List<TMoIPCardData>();
        public List<CardData> CRD = new List<CardData>();
        public Dictionary<int, List<CardData>> DemodSubRows = new Dictionary<int, List<CardData>>();

        /*Each gets its own*/
        public int intRcvrCount = 0;
        private int intAuxCount = 0;
        public int intCmbrCount = 0;
        public int intDemodCount = 0;
        public int intTapeCount = 0;
        public int intTricCount = 0;
        public int intAudioSCCount = 0;
        public int intBSCount = 0;
        public int intTMoIPCount = 0;
        public int intCardCount = 0;
        public int intRow = 0;

        /*TMoIP*/
        public List<TMIPDataContext> TMDX = new List<TMIPDataContext>();

        /*lines*/
        public List<RxLine> rxLine = new List<RxLine>();
        public List<CmbLine> cmbLine = new List<CmbLine>();
        public List<DemodLine> demodLine = new List<DemodLine>();
        public List<AuxLine> auxLine = new List<AuxLine>();
        public List<BlankLine> blankLine = new List<BlankLine>();

        //for displaying DMD LEDS
        public List<StackPanel> stkLED = new List<StackPanel>();
        private List<bool> bFilledwDemod = new List<bool>();
        private List<int> iWhichRow = new List<int>();
        private List<int> iWhichRowCmbr = new List<int>();

        /*Status*/
        public List<RxStatus1> rxStatus = new List<RxStatus1>();
        public List<CmbStatus1> cmbStatus = new List<CmbStatus1>();
        public List<DemodStatus> demodStatus = new List<DemodStatus>();
        public List<CmbrStatusDemod> cmbrStatusDemod = new List<CmbrStatusDemod>();

        /*Rows*/
        private List<RowDefinition> rowDef = new List<RowDefinition>();
        private int iRowCount = 1;
        bool[] bCombInRow = new bool[20];

        //LoadData for each ring
        public string strName;
        public string strIP;
        private int intTag;

        /*Card Support*/
        public List<Card> cardChannel = new List<Card>();

        public List<BitSyncChannel> bitSyncChannel = new List<BitSyncChannel>();

        /* BIST */
        public List<BistChannel> bistChannels = new List<BistChannel>();
        public List<SpectralChannel> specChannels = new List<SpectralChannel>();
        public List<ucBERT> bert = new List<ucBERT>();
        public List<ucBitSync> bitsync = new List<ucBitSync>();

        //Bindings
        public List<Binding> rxLEDBinding = new List<Binding>();
        public List<Binding> rxLED2Binding = new List<Binding>();
        public List<Binding> cmbLEDBinding = new List<Binding>();
        public List<Binding> cmbLED2Binding = new List<Binding>();
        public List<Binding> dmdLEDBinding = new List<Binding>();
        public List<Binding> dmdLED2Binding = new List<Binding>();
        public List<Binding> tmoipLEDBinding = new List<Binding>();
        public List<Binding> tmoipLED2Binding = new List<Binding>();
        public List<Binding> dmdFsLEDBinding = new List<Binding>();
        public List<Binding> dmdFsLED2Binding = new List<Binding>();
        public List<Binding> dmdBsLEDBinding = new List<Binding>();
        public List<Binding> dmdBsLED2Binding = new List<Binding>();

        private bool bBackPanel;

        public bool bStripChart;
        public bool bAGCLogging;
        private double[] dOutputArray = new double[8];

        private Random _random = new Random();


        //From Single Gui Rewrite
        public UniversalChannelData UCD;

        public UniversalChannel univChannel;
        public List<ReceiverChannel> rxChannel = new List<ReceiverChannel>();
        public List<CombinerChannel> cmbChannel = new List<CombinerChannel>();
        public List<DemodChannel> demodChannel = new List<DemodChannel>();
        public List<TapeChannel> tapeChannel = new List<TapeChannel>();
        public List<TricChannel> tricChannel = new List<TricChannel>();
        public List<TMoIPCard> tmoipCard = new List<TMoIPCard>();
        List<Stopwatch> stopwatch = new List<Stopwatch>();



        /// <summary>
        /// iTag is stored both as the control's Tag and in intTag, which labels console output. The
        /// order of the calls below matters because each step reads lists or counts the previous
        /// one filled.
        /// </summary>
        public SystemLine(MainWindow myCreator, RemoteSystemController myRSC, int iTag)
        {
            InitializeComponent();
            MainCreator = myCreator;
            RSC = myRSC;
            this.Tag = iTag;
            this.intTag = iTag;
            // A zero width hides the status column when the control is built.
            cStatus.Width = new GridLength(0);

            /*First */
            loadData();
            // Needs demodChannel and intDemodCount from loadData, so it can't run earlier.
            scheduleDemodRetryIfNeeded();
            intCardCount = RSC.myCards.Count;
            // Copies the data objects into systemData. The DataContext is assigned only after
            // systemData holds them.
            loadDataBinding();
            loadCardData();
            this.DataContext = systemData;
            olderCardSupport();
            loadLines();


            // Handlers are attached only after loading, so events that fire during construction
            // don't reach half-built lists.
            RSC.SystemConnectionUpdate += new RemoteSystemController.SystemMessageEventHandler(RSC_SystemConnectionUpdate);
            RSC.ConfiguringUpdate += new RemoteSystemController.ConfiguringEventHandler(RSC_ConfiguringUpdate);
            RSC.LocalPresetLoadingUpdate += new RemoteSystemController.LocalPresetLoadingEventHandler(RSC_LocalPresetLoadingUpdate);

            // A System.Timers.Timer raises Elapsed on a thread-pool thread, not on the dispatcher.
            // AutoReset makes it repeat every interval until it is disabled.
            _timer = new System.Timers.Timer(interval);
            _timer.Elapsed += _timer_Elapsed;
            _timer.AutoReset = true;
            _timer.Enabled = true;
        }


        /// <summary>
        /// Turns connection changes into the enabled state of the whole control. Other status
        /// values leave IsEnabled as it is.
        /// </summary>
        private void RSC_SystemConnectionUpdate(object sender, SystemMessageEventArgs e)
        {
            // Events can come from a non-UI thread. The handler re-posts itself with the same
            // arguments and returns, so the else branch always runs on the dispatcher.
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.BeginInvoke(new RemoteSystemController.SystemMessageEventHandler(RSC_SystemConnectionUpdate), sender, e);
            }
            else
            {
                if (e.SC.SystemStatus == SystemStatus.CONNECTED)
                {
                    IsEnabled = true;
                }
                else if (e.SC.SystemStatus == SystemStatus.NOT_CONNECTED)
                {
                    IsEnabled = false;

                    // An open setup window for this ring is closed when the ring disconnects, and
                    // only when it reports IsValid.
                    if (setupWindow != null && setupWindow.IsValid)
                    {
                        setupWindow.Close();
                    }
                }

                // Runs for every status, connected or not, whenever the sender is a
                // RemoteSystemController, so MainCreator is told about this controller on each
                // update.
                if (sender is RemoteSystemController systemController)
                {
                    MainCreator.removeConnectingToLine(systemController);
                }
            }
        }



        int waitCount = 0;
        /// <summary>
        /// Counts nested configuring operations and shows a busy state while any of them is open.
        /// </summary>
        private void RSC_ConfiguringUpdate(object sender, ConfiguringEventArgs e)
        {
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.BeginInvoke(new RemoteSystemController.ConfiguringEventHandler(RSC_ConfiguringUpdate), sender, e);
                return;
            }

            // Each true event adds one and each false event takes one away. For example, true,
            // true, false leaves 1, which is still busy; a second false brings it to 0 and clears
            // the busy state.
            waitCount += e.boolConfiguring ? 1 : -1;
            Console.WriteLine($@"Rx{intTag} UDPT Count: {waitCount}");
            //waitCount holds the number of configuring operations that are currently pending.
            if (waitCount > 0)
            {
                // Only the first demodulator is marked waiting while busy, and nothing is marked
                // when the ring has no demodulators.
                if (DD.Count > 0)
                {
                    DD[0].xbWaiting = true;
                }
                return;
            }


            // The remote controller is not currently busy; unblock busy display:
            foreach (DemodData DD1 in DD)
            {
                DD1.xbWaiting = false;
            }
            // Resets to zero because a surplus of false events can leave the count negative, and
            // the next true event then starts again from zero.
            waitCount = 0;
        }

        private void RSC_LocalPresetLoadingUpdate(object sender, LocalPresetLoadingEventArgs e)
        {
            // Same dispatcher re-post pattern as the other controller handlers.
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.BeginInvoke(new RemoteSystemController.LocalPresetLoadingEventHandler(RSC_LocalPresetLoadingUpdate), sender, e);
                return;
            }
            IsPresetLoading = e.boolLoading;
        }



        /// <summary>
        /// Relies on the counts matching the lengths of RD, CD and DD as loadData left them, since
        /// it indexes those lists from 0 up to each count.
        /// </summary>
        private void loadDataBinding()
        {
            for (int a = 0; a < intRcvrCount; a++)
            {
                systemData.rxdat.Add(RD[a]);
            }

            for (int a = 0; a < intCmbrCount; a++)
            {
                systemData.cmbdat.Add(CD[a]);
            }

            for (int a = 0; a < intDemodCount; a++)
            {
                systemData.demoddat.Add(DD[a]);
            }

            // The universal data object is shared by reference, not copied into a collection.
            systemData.unidat = UCD;

            // The channel data of TMoIP card i goes into TMDX[i]. TMDX gets one entry per TMoIP
            // channel in loadData, so it has enough entries as long as each card has at least one
            // channel.
            for (int i = 0; i < intTMoIPCount; i++)
            {
                for (int a = 0; a < TMCD[i].xintNoChannels; a++)
                {
                    TMDX[i].tmdat.Add(TMCD[i].xlstTMChannel[a]);
                }
            }
        }

        //Load the labels etc. of the Rx Rings.
        private void loadData()
        {
            // Address and InstanceID are shown as text, and strIP keeps the address for strName.
            txtIP.Text = RSC.Address.ToString();
            txtID.Text = RSC.InstanceID.ToString();
            strIP = txtIP.Text;
            // The wait cursor stays on for the whole scan and goes back to the arrow at the end of
            // the method.
            this.Cursor = Cursors.Wait;
            //cycle through each channel object to create the labeling and assign events to each
            for (int i = 0; i <= RSC.myChannels.Count - 1; i++)
            {
                // Dispatches on the channel's ToString text, which is matched against full type
                // names. A channel whose text matches no case is skipped.
                string strType = RSC.myChannels[i].ToString();
                switch (strType)
                {
                    #region UniversalChannel

                    // Must come before any receiver in myChannels, because the receiver case reads
                    // univChannel.
                    case "System_Level_Telemetry_Library.UniversalChannel":

                        univChannel = (UniversalChannel)RSC.myChannels[i];
                        strName = RSC.mySystemIdentifier + "/" + strIP + "/" + univChannel.NAME;

                        UCD = new UniversalChannelData();
                        univChannel.SettingChanged += univChannel_Changed;
                        readUniversalChannel();

                        break;

                        #endregion

                    #region ReceiverChannel

                    // Every receiver branch uses intRcvrCount - 1 as its index, so RD, rxChannel
                    // and rxStatus stay parallel.
                    case "System_Level_Telemetry_Library.ReceiverChannel":
                        intRcvrCount++;
                        ReceiverData chanRx = new ReceiverData();
                        RD.Add(chanRx);

                        //we have to cycle through each one and bind it to a class instance (the indexes won't always line up unless we specify it
                        rxChannel.Add((ReceiverChannel)RSC.myChannels[i]);

                        //This connects with the code we created in that class
                        rxChannel[intRcvrCount - 1].SettingChanged += RxChannel_Changed;
                        rxChannel[intRcvrCount - 1].SettingFailed += RxChannel_Failed;
                        // RxChannel_Changed is attached to the universal channel once per
                        // receiver, so one universal setting change calls it as many times as
                        // there are receivers.
                        univChannel.SettingChanged += RxChannel_Changed;

                        rxStatus.Add(new RxStatus1(this, intRcvrCount - 1));

                        //This pulls out the channel data and puts the info in the textboxes for labeling
                        readReceiver(intRcvrCount - 1);

                        //determines if module has the RFC1000
                        if (RSC.myCards.Count(p => p.PartNumber == "RFC1000") > 0)
                        {
                            // Set to true when the ring has at least one card whose PartNumber is
                            // "RFC1000", and the same value goes to every receiver on the ring.
                            chanRx.xbHasCIF = true;
                        }
                        else
                        {
                            chanRx.xbHasCIF = false;
                        }

                        // Copied once at load time from the universal channel.
                        chanRx.useRawSignalStrength = univChannel.useRawSignalStrength;
                        break;

                    #endregion

                    #region CombinerChannel

                    case "System_Level_Telemetry_Library.CombinerChannel":
                        intCmbrCount++;
                        CD.Add(new CombinerData());
                        // Combiner labels are numbered from 1 in list order: C1, C2 and so on.
                        CD.Last().xstrChannel = $@"C{intCmbrCount}";

                        cmbChannel.Add((CombinerChannel)RSC.myChannels[i]);
                        cmbChannel[intCmbrCount - 1].SettingChanged += CmbChannel_Changed;
                        cmbChannel[intCmbrCount - 1].SettingFailed += CmbChannel_Failed;
                        cmbStatus.Add(new CmbStatus1(this, intCmbrCount - 1));
                        readCombiner(intCmbrCount - 1);
                        break;

                    #endregion

                    #region DemodChannel

                    case "System_Level_Telemetry_Library.DemodChannel":

                        intDemodCount++;
                        // DemodData is built from the channel's Chan text, which is also parsed
                        // below for the number map.
                        DemodData chanDmd = new DemodData(RSC.myChannels[i].Chan);
                        DD.Add(chanDmd);
                        // For example, a first demodulator with Chan "3" gives DD_dict[3] = 0 and
                        // DD_indexToDmdNum[0] = 3. Non-numeric text adds neither entry.
                        if (Int32.TryParse(RSC.myChannels[i].Chan, out var dmdNum))
                        {
                            DD_dict[dmdNum] = DD.Count - 1;
                            DD_indexToDmdNum.Add(dmdNum);
                        }

                        //we have to cycle through each one and bind it to a class instance (the indexes won't always line up unless we specify it
                        demodChannel.Add((DemodChannel)RSC.myChannels[i]);

                        //This connects with the code we created in that class
                        demodChannel[intDemodCount - 1].SettingChanged += DemodChannel_Changed;
                        demodChannel[intDemodCount - 1].SettingFailed += DemodChannel_Failed;

                        // The status helper gets the same index as the DD and demodChannel entries
                        // added above.
                        demodStatus.Add(new DemodStatus(this, intDemodCount - 1));

                        //This pulls out the channel data and puts the info in the textboxes for labeling
                        readDemod(intDemodCount - 1);
                        break;

                    #endregion

                    #region TapeChannel

                    // Same pattern as the receiver case: the count is raised first, then
                    // intTapeCount - 1 indexes TD and tapeChannel.
                    case "System_Level_Telemetry_Library.TapeChannel":
                        intTapeCount++;
                        TD.Add(new TapeChannelData());

                        //we have to cycle through each one and bind it to a class instance (the indexes won't always line up unless we specify it
                        tapeChannel.Add((TapeChannel)RSC.myChannels[i]);

                        //This connects with the code we created in that class
                        tapeChannel[intTapeCount - 1].SettingChanged += TapeChannel_Changed;
                        tapeChannel[intTapeCount - 1].SettingFailed += TapeChannel_Failed;

                        //This pulls out the channel data and puts the info in the textboxes for labeling
                        readTape(intTapeCount - 1);
                        break;

                    #endregion  

                    #region TricChannel

                    // Tric channels follow the same count-then-index pattern, with TRD and
                    // tricChannel kept parallel.
                    case "System_Level_Telemetry_Library.TricChannel":
                        intTricCount++;
                        TRD.Add(new TricData());

                        //we have to cycle through each one and bind it to a class instance (the indexes won't always line up unless we specify it
                        tricChannel.Add((TricChannel)RSC.myChannels[i]);

                        //This connects with the code we created in that class
                        tricChannel[intTricCount - 1].SettingChanged += TricChannel_Changed;

                        readTric(intTricCount - 1);
                        break;

                    #endregion

                    #region BitSyncChannel

                    // Bit-sync channels get no data object here, only the channel and a Stopwatch
                    // at the same index.
                    case "System_Level_Telemetry_Library.BitSyncChannel":
                        intBSCount++;

                        // One Stopwatch per bit-sync channel, kept parallel to bitSyncChannel. It
                        // is created but not started.
                        stopwatch.Add(new Stopwatch());

                        bitSyncChannel.Add((BitSyncChannel)RSC.myChannels[i]);
                        break;

                    #endregion

                    #region TMoIP

                    // Each TMoIP card gets a card data object, with one channel data object per
                    // card channel added to its xlstTMChannel.
                    case "System_Level_Telemetry_Library.TMoIPCard":
                        intTMoIPCount++;
                        tmoipCard.Add((TMoIPCard)RSC.myChannels[i]);
                        TMoIPCardData chanTMoIPCard = new TMoIPCardData((TMoIPCard)RSC.myChannels[i]);
                        TMCD.Add(chanTMoIPCard);
                        List<TMoIPChannel> chans = ((TMoIPCard)RSC.myChannels[i]).TmoipChannelList;

                        // Each channel's SettingChanged goes to its own data object, and TMDX
                        // grows by one per channel.
                        for (int ii = 0; ii < chans.Count; ii++)
                        {
                            TMoIPChannelData chanTMChan = new TMoIPChannelData(chans[ii]);
                            chanTMoIPCard.xlstTMChannel.Add(chanTMChan);
                            TMDX.Add(new TMIPDataContext());

                            //We have to cycle through each one and bind it to a class instance (the indexes won't always line up unless we specify it
                            //This connects with the code we created in that class
                            chans[ii].SettingChanged += chanTMChan.TMoIPChannel_Changed;
                        }

                        //This connects with the code we created in that class
                        ((TMoIPCard)RSC.myChannels[i]).SettingChanged += chanTMoIPCard.TMoIPCard_Changed;

                        // Reads run only after every handler for the card is attached.
                        for (int a = 0; a < chans.Count; a++)
                        {
                            //This pulls out the channel data and puts the info in the textboxes for labeling
                            readTMoIPChannel(intTMoIPCount - 1, a);
                        }
                        break;

                    #endregion

                    #region BistChannel

                    // BIST and spectral channels are only collected, with no data object, handler
                    // or count.
                    case "System_Level_Telemetry_Library.BistChannel":
                        bistChannels.Add((BistChannel)RSC.myChannels[i]);
                        break;

                    #endregion

                    #region SpectralChannel

                    case "System_Level_Telemetry_Library.SpectralChannel":
                        specChannels.Add((SpectralChannel)RSC.myChannels[i]);
                        break;

                        #endregion
                }
            }

            this.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// If any demodulator on this ring shows DMOD=Unknown after the ring connects, the
        /// remote system may still have been initializing when we first queried its hardware IDs.
        /// A single 2-second retry reads every demodulator again.
        /// </summary>
        private void scheduleDemodRetryIfNeeded()
        {
            // Stops at the first demodulator whose DMOD is exactly "Unknown", because one is
            // enough to schedule the retry.
            bool needsRetry = false;
            for (int i = 0; i < intDemodCount; i++)
            {
                if (demodChannel[i].DMOD == "Unknown")
                {
                    needsRetry = true;
                    break;
                }
            }

            // No task is created when every demodulator already reports a type.
            if (!needsRetry) return;

            // The continuation runs once on a thread-pool thread about 2 seconds later and
            // re-reads every demodulator, not only the Unknown ones. Nothing checks again
            // afterwards.
            System.Threading.Tasks.Task.Delay(2000).ContinueWith(_ =>
            {
                for (int i = 0; i < intDemodCount; i++)
                    readDemod(i);
            });
        }

        /// <summary>
        /// Adds two synth-lock lamps for receiver i, one in pnlLED and one in the row's panel
        /// stkLED[iRow - 1], so iRow starts at 1. Calls must come in ascending order of i from 0,
        /// because the binding just added has to land at index i.
        /// </summary>
        private void loadRXLED(int i, int iRow)
        {
            // The two passes build identical buttons and differ only in where they go and in the
            // left margin.
            for (int iButton = 0; iButton <= 1; iButton++)
            {
                ToggleButton customToggleButton = new ToggleButton();
                customToggleButton.Width = 20;
                // FindResource throws if "ONOFFToggleButton" isn't in the application resources.
                customToggleButton.Style = Application.Current.FindResource("ONOFFToggleButton") as Style;
                customToggleButton.FontSize = 9;
                customToggleButton.Content = "S" + (i + 1);
                System.Windows.Controls.ToolTip ttx = new System.Windows.Controls.ToolTip();
                ttx.Content = $@"RX {i + 1} Synth";
                customToggleButton.ToolTip = ttx;

                // The first pass puts the lamp in the shared pnlLED strip, with no extra margin.
                if (iButton == 0)
                {
                    pnlLED.Children.Add(customToggleButton);
                    rxLEDBinding.Add(new Binding());
                    // The source is the same ReceiverData object held in RD[i], so changes to
                    // xbSynthLock on it update the lamp.
                    rxLEDBinding[i].Source = systemData.rxdat[i];
                    rxLEDBinding[i].Path = new PropertyPath("xbSynthLock");
                    rxLEDBinding[i].Mode = BindingMode.OneWay;
                    rxLEDBinding[i].UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                    BindingOperations.SetBinding(customToggleButton, ToggleButton.IsCheckedProperty, rxLEDBinding[i]);
                }
                else
                {
                    // Thickness is a struct, so it is copied, changed and assigned back.
                    Thickness margin = customToggleButton.Margin;
                    margin.Left = 2;
                    customToggleButton.Margin = margin;
                    stkLED[(iRow - 1)].Children.Add(customToggleButton);
                    rxLED2Binding.Add(new Binding());
                    rxLED2Binding[i].Source = systemData.rxdat[i];
                    rxLED2Binding[i].Path = new PropertyPath("xbSynthLock");
                    rxLED2Binding[i].Mode = BindingMode.OneWay;
                    rxLED2Binding[i].UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                    BindingOperations.SetBinding(customToggleButton, ToggleButton.IsCheckedProperty, rxLED2Binding[i]);
                }
            }
        }

        /// <summary>
        /// Same two-lamp layout as loadRXLED, bound to xbCmbLock of combiner i and labeled C1, C2
        /// and so on. The same ascending-index rule applies to cmbLEDBinding and cmbLED2Binding.
        /// </summary>
        private void loadCMBLED(int i, int iRow)
        {
            for (int iButton = 0; iButton <= 1; iButton++)
            {
                ToggleButton customToggleButton = new ToggleButton();
                customToggleButton.Width = 20;
                customToggleButton.Style = Application.Current.FindResource("ONOFFToggleButton") as Style;
                customToggleButton.FontSize = 9;
                customToggleButton.Content = "C" + (i + 1);
                System.Windows.Controls.ToolTip ttx = new System.Windows.Controls.ToolTip();
                ttx.Content = $@"Comb {i + 1} Lock";
                customToggleButton.ToolTip = ttx;


                // The first lamp goes to pnlLED and the second to the row panel, whose index is
                // iRow - 1.
                if (iButton == 0)
                {
                    pnlLED.Children.Add(customToggleButton);
                    cmbLEDBinding.Add(new Binding());
                    cmbLEDBinding[i].Source = systemData.cmbdat[i];
                    cmbLEDBinding[i].Path = new PropertyPath("xbCmbLock");
                    cmbLEDBinding[i].Mode = BindingMode.OneWay;
                    cmbLEDBinding[i].UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                    BindingOperations.SetBinding(customToggleButton, ToggleButton.IsCheckedProperty, cmbLEDBinding[i]);
                }
                else
                {
                    Thickness margin = customToggleButton.Margin;
                    margin.Left = 2;
                    customToggleButton.Margin = margin;
                    stkLED[(iRow - 1)].Children.Add(customToggleButton);
                    cmbLED2Binding.Add(new Binding());
                    cmbLED2Binding[i].Source = systemData.cmbdat[i];
                    cmbLED2Binding[i].Path = new PropertyPath("xbCmbLock");
                    cmbLED2Binding[i].Mode = BindingMode.OneWay;
                    cmbLED2Binding[i].UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                    BindingOperations.SetBinding(customToggleButton, ToggleButton.IsCheckedProperty, cmbLED2Binding[i]);


                }
            }
        }

        /// <summary>
        /// Adds a blank lamp-sized button to a row panel, with the same width, style and margin as
        /// a real lamp.
        /// </summary>
        private void insertEmptyLEDSlot(int iRow)
        {
            ToggleButton customToggleButton = new ToggleButton();
            customToggleButton.Width = 20;
            customToggleButton.Style = Application.Current.FindResource("ONOFFToggleButton") as Style;
            customToggleButton.FontSize = 9;
            customToggleButton.Content = "";
            System.Windows.Controls.ToolTip ttx = new System.Windows.Controls.ToolTip();
            ttx.Content = "";
            customToggleButton.ToolTip = ttx;

            Thickness margin = customToggleButton.Margin;
            margin.Left = 2;
            customToggleButton.Margin = margin;
            stkLED[(iRow - 1)].Children.Add(customToggleButton);

            // Hidden still takes up layout space, unlike Collapsed, so lamps added after it in the
            // panel keep the position a real lamp would give them.
            customToggleButton.Visibility = Visibility.Hidden;

        }

        /// <summary>
        /// Adds the two lock lamps for demodulator i, labeled with dispNum, which may differ from i
        /// + 1. Nothing is added when xbIsPCR616F is false.
        /// </summary>
        private void loadDMDLED(int i, int iRow, int dispNum)
        {
            for (int iButton = 0; iButton <= 1; iButton++)
            {
                // The check is repeated on each of the two passes, so both lamps or neither are
                // created.
                if (DD[i].xbIsPCR616F)
                {
                    ToggleButton customToggleButton = new ToggleButton();
                    customToggleButton.Width = 20;
                    customToggleButton.Style = Application.Current.FindResource("ONOFFToggleButton") as Style;
                    customToggleButton.FontSize = 9;
                    customToggleButton.Content = "D" + (dispNum);
                    System.Windows.Controls.ToolTip ttx = new System.Windows.Controls.ToolTip();
                    ttx.Content = $@"Demod {dispNum} Lock";
                    customToggleButton.ToolTip = ttx;

                    if (iButton == 0)
                    {
                        pnlLED.Children.Add(customToggleButton);
                        while (dmdLEDBinding.Count <= i) dmdLEDBinding.Add(new Binding());
                        // The lamp follows xbLock on the DemodData shared with DD[i].
                        dmdLEDBinding[i].Source = systemData.demoddat[i];
                        dmdLEDBinding[i].Path = new PropertyPath("xbLock");
                        dmdLEDBinding[i].Mode = BindingMode.OneWay;
                        dmdLEDBinding[i].UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                        BindingOperations.SetBinding(customToggleButton, ToggleButton.IsCheckedProperty, dmdLEDBinding[i]);

                    }
                    else
                    {
                        Thickness margin = customToggleButton.Margin;
                        margin.Left = 2;
                        customToggleButton.Margin = margin;
                        // The second copy goes to the row panel at index iRow - 1, as with the
                        // receiver and combiner lamps.
                        stkLED[(iRow - 1)].Children.Add(customToggleButton);
                        while (dmdLED2Binding.Count <= i) dmdLED2Binding.Add(new Binding());
                        dmdLED2Binding[i].Source = systemData.demoddat[i];
                        dmdLED2Binding[i].Path = new PropertyPath("xbLock");
                        dmdLED2Binding[i].Mode = BindingMode.OneWay;
                        dmdLED2Binding[i].UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                        BindingOperations.SetBinding(customToggleButton, ToggleButton.IsCheckedProperty, dmdLED2Binding[i]);

                    }
                }

            }
        }
    }
}
