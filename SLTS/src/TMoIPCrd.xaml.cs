/*
 * Builds a card panel from a TMoIPCardData. Each channel gets a rate row and a status row in
 * StatusGrid, a settings tab and a collapsed LED-threshold tab, all bound directly to that
 * channel's TMoIPChannelData object. Once the control has loaded, a one-second System.Timers.Timer
 * calls UpdateCmds. UpdateCmds copies the card's PHYS, TIME and IRIG readings and each channel's
 * counters from getTmoipCard and getTmoipChannel into the bound x-prefixed properties, so the grid
 * and tabs refresh only through those property changes. The constructor must fill TMChD before
 * loadBoxes runs, because every row, tab and binding is created per TMChD entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;

namespace SLTS
{
    public partial class ucTMoIPCrd : UserControl, IComponentConnector
    {
        private ucTMoIPNet tmoipNet;
        private TMoIPCardData TMCD;
        private System.Timers.Timer timer;

        #region global vars
        int[] iSim = new int[] { 0, 0, 0 };
        /// <summary>
        /// Settings controls in channel order: lstCH[i] is built from TMChD[i] and is the content
        /// of tab "PCM i+1".
        /// </summary>
        public List<ucTMoIPCh> lstCH = new List<ucTMoIPCh>();
        /// <summary>
        /// LED-threshold controls in channel order: lstLED[i] is built from TMChD[i] and is the
        /// content of tab "LED i+1".
        /// </summary>
        public List<ucTMIPLedThresh> lstLED = new List<ucTMIPLedThresh>();
        
        /// <summary>
        /// Holds the first xintNoChannels entries of the card's channel list; the grid rows and
        /// tabs are built from this list, not from the card directly.
        /// </summary>
        List<TMoIPChannelData> TMChD = new List<TMoIPChannelData>();
        /// <summary>
        /// Keeps every Binding made for the grid boxes, two per channel in creation order: rate
        /// first, then status.
        /// </summary>
        public List<System.Windows.Data.Binding> ipBinding = new List<System.Windows.Data.Binding>();

        List<String> lstCH10Head = new List<string>() { "Comp. Gen. Data, Fmt 0", "Comp. Gen. Data, Fmt 1" ,
            "Comp. Gen. Data, Fmt 2" , "Comp. Gen. Data, Fmt 3" , "PCM Data, Fmt 1" ,
            "Time Data, Fmt 1" , "MIL-STD-1553 Dat, Fmt 1" , "MIL-STD-1553 Dat, Fmt 2" ,
            "Analog Data, Fmt 1" , "Discrete Data, Fmt 1" , "Message Data, Fmt 0" ,
            "ARINC 429 Data, Fmt 0" , "Video Data, Fmt 0" , "Video Data, Fmt 1" , "Video Data, Fmt 2" ,
            "Image Data, Fmt 0" ,"Image Data, Fmt 1" , "UART Data, Fmt 0" , "IEEE-1394, Fmt 0" ,
            "IEEE-1394, Fmt 1" , "Parallel Data, Fmt 0" , "Ethernet Data, Fmt 0" };

        /// <summary>
        /// Keyed by the exact header text, with a short description of each data type as the value.
        /// </summary>
        Dictionary<String, String> dictCH10TT = new Dictionary<String, String>
        {
            { "Comp. Gen. Data, Fmt 0", "User Defined"},
            { "Comp. Gen. Data, Fmt 1", "Setup Record"},
            { "Comp. Gen. Data, Fmt 2", "Recording Events"},
            { "Comp. Gen. Data, Fmt 3", "Recording Index"},
            { "PCM Data, Fmt 1", "IRIG106 CH 4/8"},
            { "Time Data, Fmt 1", "IRIG/GPS/RTC"},
            { "MIL-STD-1553, Fmt 1", "MIL-STD-1553B Data"},
            { "MIL-STD-1553, Fmt 2", "16PP194 Bus"},
            { "Analog Data, Fmt 1", "Analog Data"},
            { "Discrete Data, Fmt 1", "Discrete Data" },
            { "Message Data, Fmt 0", "Generic Msg. Data"},
            { "ARINC 429 Data, Fmt 0", "ARINC 429 Data"},
            { "Video Data, Fmt 0", "MPEG-2/H.264 Video"},
            { "Video Data, Fmt 1", "ISO 13818-1 MPEG-2" },
            { "Video Data, Fmt 2", "ISO 14496 MPEG-4 Part"},
            { "Image Data, Fmt 0", "Image Data"},
            { "Image Data, Fmt 1", "Still Imagery"},
            { "UART Data, Fmt 0", "UART Data"},
            { "IEEE-1394, Fmt 0", "IEEE-1394 Transaction"},
            { "IEEE-1394, Fmt 1", "IEEE-1394 Physical Layer"},
            { "Parallel Data, Fmt 0", "Parallel Data"},
            { "Ethernet Data, Fmt 0", "Ethernet Data"}
        };  // end of ch10TT

        #endregion global vars

        #region init
        public ucTMoIPCrd(TMoIPCardData tmCrdD)
        {
            InitializeComponent();
            TMCD = tmCrdD;
            // Copies only the first xintNoChannels entries; xintNoChannels must not exceed the
            // length of xlstTMChannel, or the indexer throws.
            for (int i = 0; i < TMCD.xintNoChannels; i++)
                TMChD.Add(TMCD.xlstTMChannel[i]);
            loadBoxes();
            TMIPDataContext tm = new TMIPDataContext();
            // bind the display data box to the TMIPdataContext
            tm.tmdat = tmCrdD.xlstTMChannel;
            // The grid boxes bind with explicit Sources, so they do not depend on this
            // DataContext, which is set only after loadBoxes.
            this.DataContext = tm;
        }
        #endregion init

        #region timer handling
        /// <summary>
        /// Runs on a thread-pool thread on each timer tick, not on the UI thread.
        /// </summary>
        private void GetData(Object source, ElapsedEventArgs e)
        {
            UpdateCmds();
        }
        #endregion timer handling

        #region GUI
        private void loadBoxes()
        {
            List<System.Windows.Controls.TabItem> lstTabItem = new List<System.Windows.Controls.TabItem>();
            // add net item
            tmoipNet = new ucTMoIPNet(TMCD);
            // Net stays the first tab; the channel tabs below are inserted after it.
            Net.Content = tmoipNet;

            for (int i = 0; i < TMChD.Count; i++)
            {
                // Each channel takes two grid rows below the title row: channel i shows its rate
                // on row 2i+1 and its status on row 2i+2. Channel 0 uses rows 1 and 2, and channel
                // 2 uses rows 5 and 6.
                int iRow = (2 * i) + 1;  // skip row 0 for titles
                string labeltxt = "PCM " + (i + 1).ToString() + " Rate";
                addTextblock(labeltxt, iRow);

                addRateTextBox(i, iRow);

                System.Windows.Controls.TextBlock txtBlock = new System.Windows.Controls.TextBlock();

                iRow = (2 * i) + 2;  // skip row 0 for titles
                labeltxt = "Status";
                addTextblock(labeltxt, iRow);

                addStatusTextBox(i, iRow);

            } // end of for formatting # of channels    

            for (int i = 0; i < TMChD.Count; i++)
            {
                // Add tabs - 2 per channel
                System.Windows.Controls.TabItem mcTab = new System.Windows.Controls.TabItem();
                mcTab.Header = "PCM " + (i + 1).ToString();

                // create the tab controls and bind
                lstCH.Add(new ucTMoIPCh(TMChD[i]));

                lstTabItem.Add(mcTab);
                // Inserting at i+1 keeps the channel tabs in order just after Net; with three
                // channels the tabs read Net, PCM 1, PCM 2, PCM 3.
                tabControl.Items.Insert(i + 1, mcTab);
                mcTab.Content = lstCH[i];


            }   // end of for formatting # of channels

            // Add tabs after the others have been put in, otherwise it will be the first one in the list
            for (int i = 0; i < TMChD.Count; i++)
            {
                System.Windows.Controls.TabItem ledTab = new System.Windows.Controls.TabItem();
                ledTab.Header = "LED " + (i + 1).ToString();

                // create custom control for LED thresholds and bind
                lstLED.Add(new ucTMIPLedThresh(TMCD, TMChD[i]));

                lstTabItem.Add(ledTab);
                // Appending at the current count puts the LED tabs after every PCM tab, giving
                // Net, PCM 1–3, LED 1–3 for three channels.
                tabControl.Items.Insert(tabControl.Items.Count, ledTab);
                ledTab.Content = lstLED[i];
                // Collapsed hides the tab header. The tab stays in the TabControl and appears only
                // when code changes this Visibility.
                ledTab.Visibility = Visibility.Collapsed;
            }
        } // end of loadboxes

        /// <summary>
        /// Places a centred caption in column 0 of the given StatusGrid row; used for both the rate
        /// and status captions.
        /// </summary>
        private void addTextblock(String str, int iRow)
        {
            System.Windows.Controls.TextBlock txtBlock = new TextBlock();
            txtBlock.Text = str;
            txtBlock.VerticalAlignment = VerticalAlignment.Center;
            txtBlock.HorizontalAlignment = HorizontalAlignment.Center;
            Grid.SetRow(txtBlock, iRow);
            Grid.SetColumn(txtBlock, 0);
            StatusGrid.Children.Add(txtBlock);
        }  // end of addTextBlock

        // for adding read only textboxes
        private void addRateTextBox(int iChannel, int iRow)
        {
            // Add text box for rate and bind
            System.Windows.Controls.TextBox textBox = new TextBox();
            // The key is looked up in this control's own Resources; if it is missing, the as cast
            // yields null and the box keeps its default style.
            textBox.Style = this.Resources["DisplayTextBoxStyle"] as Style;
            textBox.IsReadOnly = true;
            textBox.HorizontalContentAlignment = HorizontalAlignment.Center;
            textBox.VerticalAlignment = VerticalAlignment.Center;
            textBox.Width = 75;
            textBox.Margin = new Thickness(10, 10, 10, 10);
            Grid.SetRow(textBox, iRow);
            Grid.SetColumn(textBox, 1);
            StatusGrid.Children.Add(textBox);

            // bind the textbox text property to the rate data
            Binding b = new Binding();
            // OneWay binding to the channel object: the box shows whatever UpdateCmds writes to
            // xstrPCMRate and never writes back.
            b.Source = TMChD[iChannel];
            b.Path = new PropertyPath("xstrPCMRate");
            b.Mode = BindingMode.OneWay;
            b.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            ipBinding.Add(b);
            textBox.SetBinding(TextBox.TextProperty, b);
        }

        /// <summary>
        /// Same layout as addRateTextBox, placed on the channel's status row and bound to xstrSTAT.
        /// </summary>
        private void addStatusTextBox(int iChannel, int iRow)
        {
            // Add text box for status and bind
            System.Windows.Controls.TextBox textBox = new TextBox();
            textBox.Style = this.Resources["DisplayTextBoxStyle"] as Style;
            textBox.IsReadOnly = true;
            textBox.HorizontalContentAlignment = HorizontalAlignment.Center;
            textBox.VerticalAlignment = VerticalAlignment.Center;
            textBox.Width = 75;
            textBox.Margin = new Thickness(10, 10, 10, 10);
            Grid.SetRow(textBox, iRow);
            Grid.SetColumn(textBox, 1);
            StatusGrid.Children.Add(textBox);

            // bind the textbox text property to the status data
            Binding b = new Binding();
            b.Source = TMChD[iChannel];
            b.Path = new PropertyPath("xstrSTAT");
            b.Mode = BindingMode.OneWay;
            b.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            ipBinding.Add(b);
            textBox.SetBinding(TextBox.TextProperty, b);
        }

        /// <summary>
        /// Polls the card once. It reads three card-level values, then eight values per channel,
        /// and writes each into the matching x-prefixed property that the grid and tabs bind to.
        /// </summary>
        public void UpdateCmds()
        {
            // Stopping first keeps a slow poll from overlapping the next tick, since
            // System.Timers.Timer can raise Elapsed again on another thread. Restarting at the end
            // makes the next poll begin one second after this one finishes.
            timer.Stop();
            TMCD.xstrPHYS = TMCD.getTmoipCard.PHYS;
            TMCD.xstrTIME = TMCD.getTmoipCard.TIME;
            TMCD.xstrIRIGStat = TMCD.getTmoipCard.IRIG;

            // Uses xintNoChannels, the same count the constructor used, so it updates exactly the
            // channels that have rows and tabs.
            for (int i = 0; i < TMCD.xintNoChannels; i++)
            {
                TMCD.xlstTMChannel[i].xstrSTAT = TMCD.xlstTMChannel[i].getTmoipChannel.STAT;
                TMCD.xlstTMChannel[i].xstrIEBS = TMCD.xlstTMChannel[i].getTmoipChannel.IEBS;
                TMCD.xlstTMChannel[i].xstrPCMRate = TMCD.xlstTMChannel[i].getTmoipChannel.RATE;
                TMCD.xlstTMChannel[i].xstrTxRate = TMCD.xlstTMChannel[i].getTmoipChannel.TXRT;
                TMCD.xlstTMChannel[i].xstrTXBT = TMCD.xlstTMChannel[i].getTmoipChannel.TXBT;
                TMCD.xlstTMChannel[i].xstrRETX = TMCD.xlstTMChannel[i].getTmoipChannel.RETX;
                TMCD.xlstTMChannel[i].xstrDROP = TMCD.xlstTMChannel[i].getTmoipChannel.DROP;
                TMCD.xlstTMChannel[i].xstrOOPS = TMCD.xlstTMChannel[i].getTmoipChannel.OOPS;
            }
            // If any read above throws, this line is not reached and polling stays stopped until
            // startTimer is called.
            timer.Start();
        }

       
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (timer != null)
                timer.Dispose();
            TMCD.getTmoipCard.StopDynamicSettingUpdates();
        }

        /// <summary>
        /// The timer is created here rather than in the constructor, so polling starts only once
        /// the control is loaded.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // set up a timer to get results from card at 1 second intervals 
            timer = new System.Timers.Timer(1000);
            timer.Elapsed += GetData;
            timer.Enabled = true;
            // The card asks the device for PHYS, TIME and IRIG on its own timer; UpdateCmds
            // copies what came back.
            TMCD.getTmoipCard.StartDynamicSettingUpdates(1000);

            startTimer();
        }


        private void stopTimer(System.Object sender, System.EventArgs e)
        {
            timer.Stop();
        }

        /// <summary>
        /// Restarts polling on the existing timer; it needs Loaded to have run first so that timer
        /// is not null.
        /// </summary>
        public void startTimer()
        {
            timer.Start();
        }
        #endregion GUI
    }    
}
