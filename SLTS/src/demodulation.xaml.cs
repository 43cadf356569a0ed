/*
 * Drives one demodulator channel's panel. It reads state from a DemodData object (dd, also the
 * DataContext) and turns user actions into string commands written to properties of
 * SystemCreator.demodChannel[intTag]. The constructor loads the source list, enables the menu
 * entries for the modes the hardware reports, and hooks dd's PropertyChanged so that a mode change
 * reruns demodDependent, which shows, hides and enables controls for that mode and refreshes the
 * shared rate tooltip. Rate entries pass through MegKiloText_to_double and validateRate before
 * being sent, and most selection handlers send only while the mouse is over the control, so
 * changes made by code stay local. Hover handlers flash parts of the setup window's signal map,
 * and button handlers open or reuse the scope, spectrum, BERT and advanced-settings windows.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Data;
using System.ComponentModel;
using SLTS;
using Microsoft.Win32;

using System_Level_Telemetry_Library;
using System.Runtime.InteropServices;
using System.IO.Pipes;
using System.Threading;
using System.Timers;

namespace SLTS
{
    /// <summary>
    /// Interaction logic for Demodulation.xaml
    /// </summary>
    /// 

    public partial class Demodulation : UserControl
    {
        /// <summary>
        /// Signature for changeDMD: iIndex is cmbSource.SelectedIndex at the moment of the change,
        /// or -1 when nothing is selected.
        /// </summary>
        public delegate void DmdSwitch_EventHandler(object sender, int iIndex);
        /// <summary>
        /// Raised at the end of every cmbSource selection change, whether the user or code made it,
        /// so listeners can show which input this channel uses.
        /// </summary>
        public event DmdSwitch_EventHandler changeDMD;

        // This is to pass along to the advanced demod settings window so it knows what demod to update
        public SystemLine SystemCreator;

        // subwindow of demodulation, for advanced settings in 'card 1'
        AdvancedDemodSettings advWindow;

        private string strDemodMode = "FM";

        /// <summary>
        /// Settings and readback for this channel, set once in the constructor from
        /// SystemCreator.DD[iTag]. Almost every handler reads it, so it must be non-null once
        /// construction has finished.
        /// </summary>
        DemodData dd = null;

        /// <summary>
        /// Spectral channel handed to the Spectrum window. It stays null when
        /// SystemCreator.specChannels has no entry at intTag, and in that case the spectrum button
        /// is collapsed.
        /// </summary>
        System_Level_Telemetry_Library.SpectralChannel specChan;
        /// <summary>
        /// Checked by btnDisplay_Click before opening a scope. In this file it is assigned only
        /// through the setupWindow Demod and Demod1 entries in that handler.
        /// </summary>
        public Oscilloscope scope;
        /// <summary>
        /// Checked by btnSpec_Click before opening a spectrum window. In this file it is set and
        /// cleared only through the setupWindow Demod and Demod1 entries.
        /// </summary>
        public Spectrum spectrum;

        /// <summary>
        /// One ToolTip instance shared by txtRateA, by txtRateAinColumnB and, for AQPSK and AUQPSK,
        /// by txtRateB. UpdateRateTooltip rewrites its Content, so every box shows the current
        /// mode's range at once.
        /// </summary>
        private ToolTip rateTooltip = new ToolTip();

        /// <summary>
        /// Index of this channel. It selects the entry in SystemCreator.DD, demodChannel,
        /// specChannels and DD_indexToDmdNum, and it picks which univChannel SDMn property
        /// cmbSource writes.
        /// </summary>
        public int intTag = 0;

        /// <summary>
        /// Last video FIR index this control sent. It starts at -1, so the first user pick made
        /// while auto FIR is on always turns auto FIR off.
        /// </summary>
        private int prevCmbVFIRSelectedIndex = -1;
        private int prevCmbVFIR2SelectedIndex = -1;


        private static System.Timers.Timer _timer;

        bool bDQM = false;
        /// <summary>
        /// The single BERT window, kept while it is open. BertForm_Closing sets it back to null, so
        /// the next click builds a fresh one.
        /// </summary>
        private frmBS bertForm = null;

        /// <summary>
        /// Each flag is set after the first Rate A versus Rate B warning. Nothing in this class
        /// clears them, so each warning appears at most once per control instance.
        /// </summary>
        bool rateA_caution = false;
        bool rateB_caution = false;

        /// <summary>
        /// Maps a demod mode name, as shown on a menu header, to the numeric code written to DMOD.
        /// Several spellings share one code: "TRELLIS FM", "Trellis FM" and "Trellis_FM" all give
        /// 1. MenuItem_Click_1 indexes the map directly, so every menu header must be a key or the
        /// click throws KeyNotFoundException.
        /// </summary>
        Dictionary<string, int> dictAllDemodModes = new Dictionary<string, int>()
        {
                        {"NTSC",100},
                        {"GMSK",101},
                        {"Spread Spectrum",105}, // One of the equivalent names for the spread spectrum demod mode

            // Digital RF
                        {"PCM-FM",0},
                        {"TRELLIS FM",1},
                        {"Trellis FM", 1},
                        {"Trellis_FM", 1},
                        {"PM",2},
                        {"BPSK",3},
                        {"QPSK",4},
                        {"UQPSK",5},
                        {"AQPSK",6},
                        {"AUQPSK",7},
                        {"SOQPSK",8},
                        {"MULTI-H CPM",9},
                        {"Multi-h CPM",9},
                        {"Multi_h_CPM",9},
                        {"OQPSK",10},
                        {"SOQPSK-STC",11},

            // Analog RF
                        {"AM",12},
                        {"FM",13},

            // LDPC
                        {"SOQPSK-LDPC",14},
                        {"SOQPSK/LDPC",14},
                        {"STC/LDPC",15},

            //added baseband option
            {"",16},

            // Video
            {"NTSC-Video",17},

            // R6080
            {"PM/PSK",18},
            {"FM/FM",19},
            {"Trellis SOQPSK",20},

            // R9020 added modes
            {"WBPCM FM", 21},

            // R9055
            {"RC-OQPSK", 22},
        };

        /// <summary>
        /// Builds the panel for channel iTag. Order matters: dd must be set before loadComboBoxes,
        /// the spectrum check and enableListedDemodModes, which all read it, and the PropertyChanged
        /// hook is added before the first demodDependent call. Any exception from that first layout
        /// pass is swallowed, which leaves the XAML defaults in place.
        /// </summary>
        public Demodulation(SystemLine myCreator, int iTag)
        {
            InitializeComponent();
            SystemCreator = myCreator; // pass along the systemLine object that created us   
            intTag = iTag;
            // dd and SystemCreator.DD[intTag] refer to the same object here, and later handlers
            // use either name.
            dd = SystemCreator.DD[iTag];
            // Bindings in the XAML, such as the demod label and the video FIR lists, resolve
            // against dd.
            this.DataContext = dd;
            loadComboBoxes();

            // A channel gets the spectrum button only if a spectral channel exists at its index.
            // For example, with two specChannels, iTag 0 and 1 get the button and iTag 2 does not.
            if ((SystemCreator.specChannels.Count > iTag))
            {
                specChan = SystemCreator.specChannels[iTag];
                dd.xbSpecAn = true;
                btnSpecAn.Visibility = Visibility.Visible; // only give valid demods the option of spec an
                btnSpecAn.IsEnabled = true; // only give valid demods the option of spec an
            }
            else
            {
                dd.xbSpecAn = false;
                btnSpecAn.Visibility = Visibility.Collapsed; // only give valid demods the option of spec an
                btnSpecAn.IsEnabled = false; // only give valid demods the option of spec an
            }

            // The style set here marks the Video BW labels as clickable. demodDependent later
            // recolors them blue or gray depending on whether the FIR panel is enabled, but it
            // leaves the underline.
            if (dd.xbAutoFirAvail)
            {
                // Change the style of the control to denote that clicking it enables and disables auto FIR
                lblVideoBWA.Foreground = Brushes.Blue;
                lblVideoBWA.TextDecorations = TextDecorations.Underline;

                lblVideoBWB.Foreground = Brushes.Blue;
                lblVideoBWB.TextDecorations = TextDecorations.Underline;
            }

            // All menu items start disabled in the XAML, so this call is what makes any mode
            // selectable.
            enableListedDemodModes();

            // Reacts to dd changes. A new demod mode reruns the layout, while an LDPC rate or
            // Viterbi change only refreshes the tooltip text.
            EventHandler<PropertyChangedEventArgs> PropertyChanged = (o, e) =>
            {
                if (e.PropertyName == "xstrDemodMode")
                {
                    // WPF has hit it's ugly head again.
                    if (!grpRateB.Dispatcher.CheckAccess())
                    {
                        grpRateB.Dispatcher.BeginInvoke(
                            new Action(delegate
                            {
                                demodDependent(dd.xstrDemodMode);
                            }
                            ));
                    }
                    else
                    {
                        demodDependent(dd.xstrDemodMode);
                    }
                }
                else if (e.PropertyName is "xintLDPCR" or "xbVITE")
                {
                    UpdateRateTooltip();
                }
            };
            
            // Subscribed through WeakEventManager instead of +=, so dd's event does not keep a
            // strong reference to this control.
            WeakEventManager<DemodData, PropertyChangedEventArgs>.AddHandler(dd, "PropertyChanged", PropertyChanged);

            // When the xlstVFFL and xlstVFFL2 bindings refresh the FIR lists, these handlers
            // reselect the stored coefficient, because replacing ItemsSource can drop the old
            // selection.
            cmbVFIR.TargetUpdated += new EventHandler<DataTransferEventArgs>(CmbVFIR_TargetUpdated);
            cmbVFIR2.TargetUpdated += new EventHandler<DataTransferEventArgs>(CmbVFIR2_TargetUpdated);

            // First layout pass for the mode dd already holds; any failure here is ignored.
            try
            {
                demodDependent(dd.xstrDemodMode);
            }
            catch
            {
                // Do nothing;
            }
        }

        /// <summary>
        /// Reapplies dd.xintVFIR2Coefficient as the selection only when it is a valid index. With 8
        /// filters, for example, 0 to 7 are applied, while -1 or 8 leave the selection unchanged.
        /// Setting SelectedIndex raises SelectionChanged, but cmbVfir2_SelectionChanged sends
        /// nothing unless the mouse is over the box.
        /// </summary>
        void CmbVFIR2_TargetUpdated(object sender, DataTransferEventArgs e)
        {
            if (dd.xintVFIR2Coefficient >= 0 && dd.xintVFIR2Coefficient < dd.xlstVFFL2.Count)
            {
                cmbVFIR2.SelectedIndex = this.dd.xintVFIR2Coefficient;
            }
        }

        /// <summary>
        /// Same as CmbVFIR2_TargetUpdated, but for the first FIR list and dd.xintVFIRCoefficient.
        /// </summary>
        void CmbVFIR_TargetUpdated(object sender, DataTransferEventArgs e)
        {
            if (dd.xintVFIRCoefficient >= 0 && dd.xintVFIRCoefficient < dd.xlstVFFL.Count)
            {
                cmbVFIR.SelectedIndex = this.dd.xintVFIRCoefficient;
            }
        }

        /// <summary>
        /// Detaches the three SelectionChanged handlers so that a caller can change these boxes
        /// without sending commands or raising changeDMD. reWireAll must follow exactly once,
        /// because each += adds another subscription.
        /// </summary>
        private void unWireAll()
        {
            cmbOutputMode.SelectionChanged               -= cmbOutputMode_SelectionChanged; 
            cmbSource.SelectionChanged                   -= cmbSource_SelectionChanged;
            cmbAnalogBWA.SelectionChanged                -= cmbAnalogBWA_SelectionChanged;
        }

        private void reWireAll()
        {
            cmbOutputMode.SelectionChanged               += cmbOutputMode_SelectionChanged;
            cmbSource.SelectionChanged                   += cmbSource_SelectionChanged;
            cmbAnalogBWA.SelectionChanged                += cmbAnalogBWA_SelectionChanged;
        }
        
        /// <summary>
        /// Disables the editing controls and grays the background while leaving their values
        /// intact. cmbSource, the column B rate box, the FIR lists and the LDPC boxes are not
        /// touched here and keep their state. On the two ComboBoxes, IsHitTestVisible is cleared as
        /// well as IsEnabled, so mouse hits do not reach them.
        /// </summary>
        public void GreyOutAll()
        {
            cmbOutputMode.IsHitTestVisible = false;
            cmbOutputMode.IsEnabled = false;

            cmbAnalogBWA.IsHitTestVisible = false;
            cmbAnalogBWA.IsEnabled = false;

            chkBW.IsEnabled = false;
            chkModIndex.IsEnabled = false;
            chkSweepRange.IsEnabled = false;
            chkSweepRate.IsEnabled = false;

            btnAE.IsEnabled = false;
            btnAdvanced.IsEnabled = false;
            btnAnalogPol.IsEnabled = false;
            btnBS.IsEnabled = false;
            btnDerand.IsEnabled = false;
            btnDmd.IsEnabled = false;
            btnDQM.IsEnabled = false;
            btnScope.IsEnabled = false;
            btnSDI.IsEnabled = false;
            btnSpecAn.IsEnabled = false;

            sldAnalogGainA.IsEnabled = false;
            sldAnalogGainB.IsEnabled = false;

            txtAnalogGainA.IsEnabled = false;
            txtAnalogGainB.IsEnabled = false;
            txtAnalogLevelA.IsEnabled = false;
            
            txtDeviation.IsEnabled = false;  

            txtFOFF.IsEnabled = false;

            txtRateA.IsEnabled = false;
            txtRateB.IsEnabled = false;

            txtVBWA.IsEnabled = false;

            this.Background = Brushes.Gray;
        }

        /// <summary>
        /// Undoes GreyOutAll and restores the default background color. Because it enables
        /// everything, including controls that some modes keep disabled such as chkModIndex, it
        /// ends with demodDependent(null), which reads the mode from lblDemod and reapplies that
        /// mode's layout.
        /// </summary>
        public void ActivateAll()
        {
            cmbOutputMode.IsHitTestVisible = true;
            cmbOutputMode.IsEnabled = true;

            cmbAnalogBWA.IsHitTestVisible = true;
            cmbAnalogBWA.IsEnabled = true;

            chkBW.IsEnabled = true;
            chkModIndex.IsEnabled = true;
            chkSweepRange.IsEnabled = true;
            chkSweepRate.IsEnabled = true;

            btnAE.IsEnabled = true;
            btnAdvanced.IsEnabled = true;
            btnAnalogPol.IsEnabled = true;
            btnBS.IsEnabled = true;
            btnDerand.IsEnabled = true;
            btnDmd.IsEnabled = true;
            btnDQM.IsEnabled = true;
            btnScope.IsEnabled = true;
            btnSDI.IsEnabled = true;
            btnSpecAn.IsEnabled = true;

            sldAnalogGainA.IsEnabled = true;
            sldAnalogGainB.IsEnabled = true;

            txtAnalogGainA.IsEnabled = true;
            txtAnalogGainB.IsEnabled = true;
            txtAnalogLevelA.IsEnabled = true;

            txtDeviation.IsEnabled = true;

            txtFOFF.IsEnabled = true;

            txtRateA.IsEnabled = true;
            txtRateB.IsEnabled = true;

            txtVBWA.IsEnabled = true;

            var bc = new BrushConverter();
            this.Background = (Brush)bc.ConvertFrom("#FFE5E5E5");

            // reset view
            demodDependent(null);
            
        }
                
        /// <summary>
        /// Enables the menu item for each mode name in dd.xstrDMLS. Several spellings map to one
        /// item; for example, "STC" and "SOQPSK-STC" both enable mnuSTC. Unknown names are skipped
        /// and duplicates are harmless. It only ever enables, so an item enabled earlier is never
        /// disabled here.
        /// </summary>
        private void enableListedDemodModes()
        {
            
            foreach (var item in dd.xstrDMLS)
            {
                switch (item)
                {
                    case "FM":
                        mnuAnalogFM.IsEnabled = true;
                        break;
                    case "PCM-FM":
                        mnuFM.IsEnabled = true;
                        break;
                    case "Trellis FM":
                    case "Trellis_FM":
                    case "TRELLIS FM":
                        mnuTrellis.IsEnabled = true;
                        break;
                    case "PM":
                        mnuPM.IsEnabled = true;
                        break;
                    case "BPSK":
                        mnuBPSK.IsEnabled = true;
                        break;
                    case "QPSK":
                        mnuQPSK.IsEnabled = true;
                        break;
                    case "UQPSK":
                        mnuUQPSK.IsEnabled = true;
                        break;
                    case "AQPSK":
                        mnuAQPSK.IsEnabled = true;
                        break;
                    case "AUQPSK":
                        mnuAUQPSK.IsEnabled = true;
                        break;
                    case "OQPSK":
                        mnuOQPSK.IsEnabled = true;
                        break;
                    case "SOQPSK":
                        mnuSOQPSK.IsEnabled = true;
                        break;
                    case "Multi-h CPM":
                    case "Multi_h_CPM":
                    case "MULTI-H CPM":
                        mnuCPM.IsEnabled = true;
                        break;
                    case "SOQPSK-STC":
                    case "STC":
                        mnuSTC.IsEnabled = true;
                        break;
                    case "LDPC":
                    case "SOQPSK-LDPC":
                    case "SOQPSK/LDPC":
                        mnuLDPC.IsEnabled = true;
                        break;
                    case "NTSC-Video":
                    case "NTSC":
                        mnuNTSCVideo.IsEnabled = true;
                        break;
                    case "PM/PSK":
                        mnuPM_PSK.IsEnabled = true;
                        break;
                    case "FM/FM":
                        mnuFM_FM.IsEnabled = true;
                        break;
                    case "TRELL SOQPSK":
                    case "TRELLIS SOQPSK":
                    case "Trellis SOQPSK":
                    case "Trellis_SOQPSK":
                        mnuTrellis_SOQPSK.IsEnabled = true;
                        break;
                    case "WBPCM FM":
                    case "WB PCM-FM":
                        mnuWBPCMFM.IsEnabled = true;
                        break;
                    case "RC-OQPSK":
                    case "RC_OQPSK":
                    case "RC OQPSK":
                        mnuRC_OQPSK.IsEnabled = true;
                        break;
                    default:
                        break;
                }
            }

            return;
        }

        /// <summary>
        /// Fills the output mode list and chooses the input source list from dd.Chan and from
        /// whether combiner hardware is reported. Channels "4" to "6" use the RCV 3/4 and CMB 2
        /// names; the others use RCV 1/2 and CMB 1. cmbSource_SelectionChanged turns the item
        /// index, not the label text, into a DSRC code.
        /// </summary>
        private void loadComboBoxes()
        {
            // This index order is what gets sent as VCFG, and cmbOutputMode_SelectionChanged
            // treats index 1 as digital.
            cmbOutputMode.ItemsSource = new List<string> { "Analog", "Digital", "Mixed", "Custom" };

            // True when dd reports either combiner-capable hardware flag; false when dd is null.
            bool usesCmb = dd != null && (dd.R6080_DCMB_HW_Avail || dd.NGR_HW_Avail);

            bool cardThree = false;

            if (dd != null)
            {
                if (dd.Chan == "4" || dd.Chan == "5" || dd.Chan == "6")
                {
                    cardThree = true;
                }
            }

            if (cardThree)
            {
                if (usesCmb)
                {

                    // Items are added one by one instead of through ItemsSource, so the combiner
                    // entry can be shown but disabled. A ComboBox cannot take both Items and
                    // ItemsSource, so each path uses only one of them.
                    if (dd.Chan == "4" || dd.Chan == "5")
                    {
                        cmbSource.Items.Clear();
                        cmbSource.Items.Add(new ComboBoxItem() { Content = "RCV 3", IsEnabled = true });
                        cmbSource.Items.Add(new ComboBoxItem() { Content = "RCV 4", IsEnabled = true });
                        cmbSource.Items.Add(new ComboBoxItem() { Content = "CMB 2", IsEnabled = false });
                        cmbSource.Items.Add(new ComboBoxItem() { Content = "IF IN 1", IsEnabled = true });
                        cmbSource.Items.Add(new ComboBoxItem() { Content = "IF IN 2", IsEnabled = true });

                    }
                    else if (dd.Chan == "6")
                    {
                        // Hide this box
                        cmbSource.ItemsSource = new List<string> { "RCV 3", "RCV 4", "CMB 2", "IF IN 1", "IF IN 2" };
                        // The combined channel has a fixed source: index 2 is preselected, and the
                        // box and its label are hidden. This selection runs
                        // cmbSource_SelectionChanged, which sends nothing because the mouse is not
                        // over the box.
                        cmbSource.SelectedIndex = 2;
                        cmbSource.Visibility = Visibility.Hidden;
                        lblInput.Visibility = Visibility.Hidden;
                        lblInput.IsEnabled = true;
                    }
                }
                else
                {
                    // Without combiner hardware the list has six entries, matching the six cases
                    // in cmbSource_SelectionChanged.
                    cmbSource.ItemsSource = new List<string> { "RCV 3", "RCV 4", "CMB 2", "AUX IF 1", "AUX IF 2", "AUX IF 3" };
                }
            }
            else
            {
                if (usesCmb)
                {

                    // When usesCmb is true but Chan matches none of these branches, cmbSource is
                    // left empty.
                    if (dd != null && (dd.Chan == "1" || dd.Chan == "2"))
                    {
                        cmbSource.Items.Clear();
                        cmbSource.Items.Add(new ComboBoxItem() { Content = "RCV 1", IsEnabled = true });
                        cmbSource.Items.Add(new ComboBoxItem() { Content = "RCV 2", IsEnabled = true });
                        cmbSource.Items.Add(new ComboBoxItem() { Content = "CMB 1", IsEnabled = false });
                        cmbSource.Items.Add(new ComboBoxItem() { Content = "IF IN 1", IsEnabled = true });
                        cmbSource.Items.Add(new ComboBoxItem() { Content = "IF IN 2", IsEnabled = true });
                    }
                    else if (dd != null && dd.Chan == "3")
                    {
                        // Hide this box
                        cmbSource.ItemsSource = new List<string> { "RCV 1", "RCV 2", "CMB 1", "IF IN 1", "IF IN 2" };
                        cmbSource.SelectedIndex = 2;
                        cmbSource.Visibility = Visibility.Hidden;
                        lblInput.Visibility = Visibility.Hidden;
                    }
                }
                else
                {
                    cmbSource.ItemsSource = new List<string> { "RCV 1", "RCV 2", "CMB 1", "AUX IF 1", "AUX IF 2", "AUX IF 3" };
                }
            }
        }

        /// <summary>
        /// Opens a fresh advanced-settings window, closing any earlier one first so only one exists
        /// per panel. Each click also adds another Closed handler to the parent window. Every such
        /// handler reads advWindow when the parent closes, so they all close the latest window. If
        /// GetWindow returns null, the += throws NullReferenceException, which the catch ignores.
        /// </summary>
        private void btnAdvanced_Click(object sender, RoutedEventArgs e)
        {
            if (advWindow != null)
            {
                advWindow.Close();
            }
                
            advWindow = new AdvancedDemodSettings(SystemCreator, intTag);
            advWindow.Show();
            Window ParentWindow = Window.GetWindow(this);

            try
            {
                ParentWindow.Closed += delegate (object o, EventArgs ee)
                {
                    if (advWindow != null)
                    {
                        advWindow.Close();
                    }
                };
            }
            catch
            {
                // do nothing
            }

        }

        private void cmbDemodMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// Lays out the panel for mode s, or for lblDemod's current text when s is null; if both
        /// are null it does nothing. Common resets run first, then a per-mode case shows what that
        /// mode uses. Modes with no case, such as "AM" or "STC/LDPC", get only the resets. Any
        /// control that the cases set but the resets do not keeps its value from the previous mode.
        /// </summary>
        private void demodDependent(string s = null)
        {
            if ((s == null) && (lblDemod.Content != null))
            {
                s = lblDemod.Content.ToString();
            }
            if (s != null)
            {
                // On expanded-FIR hardware, MULTI-H CPM and WBPCM FM hide Video FIR A, and every
                // other mode shows it.
                if (dd.xbIsExpandedFIR)
                {
                    if (s == "MULTI-H CPM" || s == "WBPCM FM")
                    {
                        stkVideoFirA.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    else
                    {
                        stkVideoFirA.Visibility = System.Windows.Visibility.Visible;
                    }
                }

                // When xbIsR6070 is set, MULTI-H CPM hides both gain sliders and other modes show
                // them. cmbOutputMode_SelectionChanged also sets these two panels, so whichever of
                // the two runs last wins.
                if (dd.xbIsR6070)
                {
                    if (s == "MULTI-H CPM")
                    {
                        stkAnalogGainA.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    else
                    {
                        stkAnalogGainA.Visibility = System.Windows.Visibility.Visible;
                    }
                    if (s == "MULTI-H CPM")
                    {
                        stkGainB.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    else
                    {
                        stkGainB.Visibility = System.Windows.Visibility.Visible;
                    }
                }

                stkSubCarFreq.Visibility = System.Windows.Visibility.Collapsed;
                stkSubCarRate.Visibility = System.Windows.Visibility.Collapsed;
                grpAE.Visibility = System.Windows.Visibility.Collapsed;
                // FM/FM and PM/PSK move Rate A into column B in their cases. Every other mode
                // needs it back in column A, so this undoes that move when the mode switches away.
                if (s != "FM/FM" && s != "PM/PSK")
                {
                    stkMainRateinColumnB.Visibility = System.Windows.Visibility.Collapsed;
                    lblRateA.Visibility = System.Windows.Visibility.Visible;
                    brdrRateA.Visibility = System.Windows.Visibility.Visible;
                }

                grpDerand.Visibility = (dd.xbIsPCR616F ? Visibility.Visible : Visibility.Hidden);
                grpDQM.Visibility = Visibility.Collapsed;
                btnAnalogPol.Visibility = (dd.xbInvPCR616F ? Visibility.Visible : Visibility.Hidden);

                // Runs before the switch and reads dd.xstrDemodMode rather than s. When s comes
                // from lblDemod the two normally agree, because the label is bound to that
                // property.
                UpdateRateTooltip();

                switch (s)
                {
                    //    Activation of GUI elements based on selected demod
                    case "PCM-FM":
                        // On xbIsR6070 hardware the Rate B group is kept but emptied of the Rate B
                        // entry: the group and its panel are visible, while the Rate B box and
                        // label are collapsed.
                        if (dd.xbIsR6070)
                        {
                            stkRateB.Visibility = Visibility.Visible;
                            grpRateB.Visibility = Visibility.Visible;
                            txtRateB.Visibility = Visibility.Collapsed;
                            labelRateB.Visibility = Visibility.Collapsed;
                            //Set Video FIR A to IF/Vidoe Pass as "PCM-FM" can't mux analog and and digital on R6080
                            //Note: R6080 does not have VBWXM/B-30DB commands
                            stkVideoFirA.IsEnabled = false;
                            stkVideoFirB.Visibility = Visibility.Collapsed;
                        }
                        else
                        {
                            stkRateB.Visibility = Visibility.Collapsed;
                            grpRateB.Visibility = Visibility.Collapsed;
                        }
                        // The modes that show the DQM button are PCM-FM, Trellis FM, SOQPSK, the
                        // LDPC spellings, SOQPSK-STC and MULTI-H CPM.
                        grpDQM.Visibility = Visibility.Visible;

                        chkModIndex.IsEnabled = false;
                        stk2BSLock.Visibility = Visibility.Visible;
                        stkPeakDev.Visibility = Visibility.Visible;
                        stkFreqOffset.Visibility = Visibility.Hidden;

                        // 6021 support
                        if (dd.xbHasAE)
                        {
                            grpAE.Visibility = Visibility.Visible;
                        }
                        break;
                    case "FM":
                        if (dd.xbIsR6070)
                        {
                            stkRateB.Visibility = Visibility.Visible;
                            grpRateB.Visibility = Visibility.Visible;
                            txtRateB.Visibility = Visibility.Collapsed;
                            labelRateB.Visibility = Visibility.Collapsed;
                            //Analog works, so reset
                            stkVideoFirA.IsEnabled = true;
                            stkVideoFirB.Visibility = Visibility.Collapsed;
                        }
                        else
                        {
                            stkRateB.Visibility = Visibility.Collapsed;
                            grpRateB.Visibility = Visibility.Collapsed;
                        }

                        chkModIndex.IsEnabled = false;
                        stk2BSLock.Visibility = Visibility.Visible;
                        stkPeakDev.Visibility = Visibility.Visible;
                        stkFreqOffset.Visibility = Visibility.Hidden;
                        break;
                    case "WBPCM FM":
                        if (dd.xbIsR6070)
                        {
                            stkRateB.Visibility = Visibility.Visible;
                            grpRateB.Visibility = Visibility.Visible;
                            txtRateB.Visibility = Visibility.Collapsed;
                            labelRateB.Visibility = Visibility.Collapsed;
                            //Analog works, so reset
                            stkVideoFirA.IsEnabled = true;
                            stkVideoFirB.Visibility = Visibility.Collapsed;
                        }
                        else
                        {
                            stkRateB.Visibility = Visibility.Collapsed;
                            grpRateB.Visibility = Visibility.Collapsed;
                        }

                        chkModIndex.IsEnabled = false;
                        stk2BSLock.Visibility = Visibility.Visible;
                        stkPeakDev.Visibility = Visibility.Visible;
                        stkFreqOffset.Visibility = Visibility.Hidden;
                        break;
                    // NTSC has no bit rate, so the Rate A label and box are collapsed. The reset
                    // above brings them back for the next mode.
                    case "NTSC":
                        if (dd.xbIsR6070)
                        {
                            stkVideoFirA.IsEnabled = false;
                            stkVideoFirB.Visibility = Visibility.Collapsed;
                        }
                        else
                        {
                            grpRateB.Visibility = Visibility.Collapsed;
                        }
                        stkRateB.Visibility = Visibility.Collapsed;

                        chkModIndex.IsEnabled = false;
                        stk2BSLock.Visibility = Visibility.Visible;

                        stkPeakDev.Visibility = Visibility.Visible;
                        lblRateA.Visibility = Visibility.Collapsed;
                        brdrRateA.Visibility = Visibility.Collapsed;
                        // Frequency offset is shown only on xbIsPCR616F hardware, and the same
                        // rule recurs in most of the digital cases below.
                        stkFreqOffset.Visibility = (dd.xbIsPCR616F ? Visibility.Visible : Visibility.Hidden);
                        break;
                    case "NTSC-Video":
                        if (dd.xbIsR6070)
                        {
                            stkVideoFirA.IsEnabled = false;
                            stkVideoFirB.Visibility = Visibility.Collapsed;
                        }
                        else
                        {
                            grpRateB.Visibility = Visibility.Collapsed;
                        }
                        stkRateB.Visibility = Visibility.Collapsed;

                        chkModIndex.IsEnabled = false;
                        stk2BSLock.Visibility = Visibility.Visible;

                        stkPeakDev.Visibility = Visibility.Visible;
                        lblRateA.Visibility = Visibility.Collapsed;
                        brdrRateA.Visibility = Visibility.Collapsed;
                        stkFreqOffset.Visibility = Visibility.Hidden;

                        // NTSC-Video also hides the derandomizer group, even on hardware where the
                        // reset made it visible.
                        grpDerand.Visibility = Visibility.Collapsed;
                        break;
                    case "GMSK":
                        stkRateB.Visibility = Visibility.Collapsed;
                        grpRateB.Visibility = Visibility.Collapsed;
                        chkModIndex.IsEnabled = false;
                        stk2BSLock.Visibility = Visibility.Visible;
                        stkPeakDev.Visibility = Visibility.Visible;
                        stkFreqOffset.Visibility = (dd.xbIsPCR616F ? Visibility.Visible : Visibility.Hidden);
                        break;
                    case "Trellis FM":
                    case "Trellis_FM":
                    case "TRELLIS FM":
                        if (dd.xbIsR6070)
                        {
                            stkVideoFirA.IsEnabled = true;
                            stkVideoFirB.Visibility = Visibility.Collapsed;
                        }
                        else
                        {
                            grpRateB.Visibility = Visibility.Collapsed;
                        }
                        stkRateB.Visibility = Visibility.Collapsed;
                        grpDQM.Visibility = Visibility.Visible;
                        // Trellis FM is the only case that enables the Mod Index check box; every
                        // other case disables it.
                        chkModIndex.IsEnabled = true;
                        stk2BSLock.Visibility = Visibility.Visible;
                        stkPeakDev.Visibility = Visibility.Visible;
                        stkFreqOffset.Visibility = Visibility.Hidden;
                        
                        if (dd.xbHasAE)
                        {
                            grpAE.Visibility = Visibility.Visible;
                        }
                        break;
                    case "PM":
                        if (dd.xbIsR6070)
                        {
                            stkVideoFirA.IsEnabled = true;
                            stkVideoFirB.Visibility = Visibility.Visible;
                            stkVideoFirB.IsEnabled = true;
                        }
                        else
                        {
                            grpRateB.Visibility = Visibility.Collapsed;
                        }
                        stkRateB.Visibility = Visibility.Collapsed;
                        chkModIndex.IsEnabled = false;
                        stk2BSLock.Visibility = Visibility.Visible;
                        stkPeakDev.Visibility = Visibility.Hidden;
                        stkFreqOffset.Visibility = (dd.xbIsPCR616F ? Visibility.Visible : Visibility.Hidden);
                        break;
                    case "BPSK":
                        if (dd.xbIsR6070)
                        {
                            stkVideoFirA.IsEnabled = true;
                            stkVideoFirB.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            grpRateB.Visibility = Visibility.Collapsed;
                        }
                        stkRateB.Visibility = Visibility.Collapsed;
                        chkModIndex.IsEnabled = false;
                        stk2BSLock.Visibility = Visibility.Visible;
                        stkPeakDev.Visibility = Visibility.Hidden;
                        stkFreqOffset.Visibility = (dd.xbIsPCR616F ? Visibility.Visible : Visibility.Hidden);
                        break;
                    case "QPSK":
                        if (dd.xbIsR6070)
                        {
                            stkVideoFirA.IsEnabled = true;
                            stkVideoFirB.Visibility = Visibility.Visible;
                            stkVideoFirB.IsEnabled = true;
                        }
                        else
                        {
                            // Without xbIsR6070, QPSK-family modes show the column B FIR panel but
                            // disable it, so it appears grayed.
                            stkVideoFirB.Visibility = Visibility.Visible;  // Show the lock two box, no video FIR B
                            stkVideoFirB.IsEnabled = false;
                        }
                        stkRateB.Visibility = Visibility.Collapsed;
                        grpRateB.Visibility = Visibility.Visible;
                        chkModIndex.IsEnabled = false;
                        stk2BSLock.Visibility = Visibility.Visible;
                        stkPeakDev.Visibility = Visibility.Hidden;
                        stkFreqOffset.Visibility = (dd.xbIsPCR616F ? Visibility.Visible : Visibility.Hidden);
                        break;
                    case "UQPSK":
                        if (dd.xbIsR6070)
                        {
                            stkVideoFirA.IsEnabled = true;
                            stkVideoFirB.Visibility = Visibility.Visible;
                            stkVideoFirB.IsEnabled = true;
                        }
                        else
                        {
                            stkVideoFirB.Visibility = Visibility.Visible;  // Show the lock two box, no video FIR B
                            stkVideoFirB.IsEnabled = false;
                        }
                        stkRateB.Visibility = Visibility.Collapsed;
                        grpRateB.Visibility = Visibility.Visible;
                        chkModIndex.IsEnabled = false;
                        stk2BSLock.Visibility = Visibility.Visible;
                        stkPeakDev.Visibility = Visibility.Hidden;
                        stkFreqOffset.Visibility = (dd.xbIsPCR616F ? Visibility.Visible : Visibility.Hidden);
                        break;
                    case "AUQPSK":
                        if (dd.xbIsR6070)
                        {
                            stkVideoFirA.IsEnabled = true;
                            stkVideoFirB.Visibility = Visibility.Visible;
                            stkVideoFirB.IsEnabled = true;
                        }
                        // AUQPSK and AQPSK are the only modes with a separate Rate B entry, which
                        // validateRate compares against Rate A. The shared rate tooltip is
                        // attached to that box here as well.
                        stkRateB.Visibility = Visibility.Visible;
                        grpRateB.Visibility = Visibility.Visible;
                        txtRateB.Visibility = Visibility.Visible;
                        labelRateB.Visibility = Visibility.Visible;
                        this.txtRateB.ToolTip = rateTooltip;
                        chkModIndex.IsEnabled = false;
                        stk2BSLock.Visibility = Visibility.Visible;
                        stkPeakDev.Visibility = Visibility.Hidden;
                        stkFreqOffset.Visibility = (dd.xbIsPCR616F ? Visibility.Visible : Visibility.Hidden);
                        break;
                    case "AQPSK":
                        if (dd.xbIsR6070)
                        {
                            stkVideoFirA.IsEnabled = true;
                            stkVideoFirB.Visibility = Visibility.Visible;
                            stkVideoFirB.IsEnabled = true;
                        }
                        stkRateB.Visibility = Visibility.Visible;
                        grpRateB.Visibility = Visibility.Visible;
                        txtRateB.Visibility = Visibility.Visible;
                        labelRateB.Visibility = Visibility.Visible;
                        this.txtRateB.ToolTip = rateTooltip;
                        chkModIndex.IsEnabled = false;
                        stk2BSLock.Visibility = Visibility.Visible;
                        stkPeakDev.Visibility = Visibility.Hidden;
                        stkFreqOffset.Visibility = (dd.xbIsPCR616F ? Visibility.Visible : Visibility.Hidden);
                        break;
                    case "SOQPSK":
                    case "TRELLIS SOQPSK":
                    case "Trellis SOQPSK":
                        if (dd.xbIsR6070)
                        {
                            stkVideoFirA.IsEnabled = true;
                            stkVideoFirB.Visibility = Visibility.Visible;
                            stkVideoFirB.IsEnabled = true;
                        }
                        else
                        {
                            stkVideoFirB.Visibility = Visibility.Visible;  // Show the lock two box, no video FIR B
                            stkVideoFirB.IsEnabled = false;
                        }
                        stkRateB.Visibility = Visibility.Collapsed;
                        grpRateB.Visibility = Visibility.Visible;
                        grpDQM.Visibility = Visibility.Visible;
                        chkModIndex.IsEnabled = false;
                        stk2BSLock.Visibility = Visibility.Visible;
                        stkPeakDev.Visibility = Visibility.Hidden;
                        stkFreqOffset.Visibility = (dd.xbIsPCR616F ? Visibility.Visible : Visibility.Hidden);

                        // 6030
                        if (dd.xbHasAE)
                        {
                            grpAE.Visibility = Visibility.Visible;
                        }
                        break;
                    case "LDPC":                        
                    case "SOQPSK/LDPC":
                    case "SOQPSK-LDPC":
                        if (dd.xbIsR6070)
                        {
                            stkVideoFirA.IsEnabled = true;
                            stkVideoFirB.Visibility = Visibility.Visible;
                            stkVideoFirB.IsEnabled = true;
                        }
                        else
                        {
                            stkVideoFirB.Visibility = Visibility.Visible;  // Show the lock two box, no video FIR B
                            stkVideoFirB.IsEnabled = false;
                        }
                        stkRateB.Visibility = Visibility.Collapsed;
                        grpRateB.Visibility = Visibility.Visible;
                        chkModIndex.IsEnabled = false;
                        stk2BSLock.Visibility = Visibility.Visible;
                        stkPeakDev.Visibility = Visibility.Hidden;
                        grpDQM.Visibility = Visibility.Visible;
                        stkFreqOffset.Visibility = (dd.xbIsPCR616F ? Visibility.Visible : Visibility.Hidden);

                        // 6030
                        if (dd.xbHasAE)
                        {
                            grpAE.Visibility = Visibility.Visible;
                        }
                        break;
                    case "SOQPSK-STC":
                        if (dd.xbIsR6070)
                        {
                            stkVideoFirA.IsEnabled = true;
                            stkVideoFirB.Visibility = Visibility.Visible;
                            stkVideoFirB.IsEnabled = true;
                        }
                        else
                        {
                            stkVideoFirB.Visibility = Visibility.Visible;  // Show the lock two box, no video FIR B
                            stkVideoFirB.IsEnabled = false;
                        }
                        stkRateB.Visibility = Visibility.Collapsed;
                        grpRateB.Visibility = Visibility.Visible;
                        chkModIndex.IsEnabled = false;
                        // SOQPSK-STC is the only case that hides the BS lock panel.
                        stk2BSLock.Visibility = Visibility.Hidden;
                        stkPeakDev.Visibility = Visibility.Hidden;
                        grpDQM.Visibility = Visibility.Visible;
                        stkFreqOffset.Visibility = Visibility.Hidden;
                        break;
                    case "MULTI-H CPM":
                    case "Multi-h CPM":
                    case "Multi_h_CPM":
                        stkRateB.Visibility = Visibility.Collapsed;
                        if (!dd.xbIsR6070)
                        {
                            grpRateB.Visibility = Visibility.Collapsed;
                        }
                        else
                        {
                            stkVideoFirB.Visibility = Visibility.Collapsed;
                        }
                        chkModIndex.IsEnabled = false;
                        stk2BSLock.Visibility = Visibility.Visible;
                        stkPeakDev.Visibility = Visibility.Hidden;
                        grpDQM.Visibility = Visibility.Visible;
                        stkFreqOffset.Visibility = (dd.xbIsPCR616F ? Visibility.Visible : Visibility.Hidden);

                        // The polarity button is hidden for MULTI-H CPM regardless of
                        // xbInvPCR616F.
                        btnAnalogPol.Visibility = Visibility.Hidden;

                        // 6030
                        if (dd.xbHasAE)
                        {
                            grpAE.Visibility = Visibility.Visible;
                        }
                        break;
                    // FM/FM and PM/PSK show the subcarrier rate and frequency boxes and move Rate
                    // A into column B. Since txtRateA is hidden for these modes, their rates are
                    // entered through txtRateAinColumnB, which shares txtRateA's handlers.
                    case "FM/FM":
                        if (dd.xbIsR6070)
                        {
                            //Can't mux two analog channels, set video fir A to IF/Video Pass and hide Fir B
                            //Note: R6080 does not have VBWXM/B-30DB commands
                            stkVideoFirA.IsEnabled = false;
                            stkVideoFirB.Visibility = Visibility.Visible;
                            stkVideoFirB.IsEnabled = false;
                        }
                        stkRateB.Visibility = Visibility.Collapsed;
                        grpRateB.Visibility = Visibility.Visible;
                        grpAE.Visibility = Visibility.Collapsed;
                        chkModIndex.IsEnabled = false;
                        stkSubCarFreq.Visibility = Visibility.Visible;
                        stkSubCarRate.Visibility = Visibility.Visible;
                        // These tooltip ranges match the limits that txtSubCarFreq_TextEntered and
                        // txtSubCarRate_TextEntered enforce.
                        txtSubCarFreq.ToolTip = "200 Hz to 12 MHz";
                        txtSubCarRate.ToolTip = "100 bps to 2 Mbps";
                        stk2BSLock.Visibility = Visibility.Visible;
                        stkPeakDev.Visibility = Visibility.Visible;
                        lblRateA.Visibility = Visibility.Collapsed;
                        brdrRateA.Visibility = Visibility.Collapsed;
                        stkRateB.Visibility = Visibility.Collapsed;
                        stkMainRateinColumnB.Visibility = Visibility.Visible;
                        // The column B box gets the shared tooltip because txtRateA is hidden for
                        // these modes.
                        this.txtRateAinColumnB.ToolTip = rateTooltip;
                        stkFreqOffset.Visibility = Visibility.Hidden;
                        break;
                    case "PM/PSK":
                        if (dd.xbIsR6070)
                        {
                            stkVideoFirA.IsEnabled = true;
                            stkVideoFirB.Visibility = Visibility.Visible;
                            stkVideoFirB.IsEnabled = true;
                        }
                        stkRateB.Visibility = Visibility.Collapsed;
                        grpRateB.Visibility = Visibility.Visible;
                        grpAE.Visibility = Visibility.Collapsed;
                        chkModIndex.IsEnabled = false;
                        stkSubCarFreq.Visibility = Visibility.Visible;
                        stkSubCarRate.Visibility = Visibility.Visible;
                        txtSubCarFreq.ToolTip = "200 Hz to 12 MHz";
                        txtSubCarRate.ToolTip = "100 bps to 2 Mbps";
                        stk2BSLock.Visibility = Visibility.Visible;
                        stkPeakDev.Visibility = Visibility.Hidden;
                        lblRateA.Visibility = Visibility.Collapsed;
                        brdrRateA.Visibility = Visibility.Collapsed;
                        stkRateB.Visibility = Visibility.Collapsed;
                        stkMainRateinColumnB.Visibility = Visibility.Visible;
                        this.txtRateAinColumnB.ToolTip = rateTooltip;
                        stkFreqOffset.Visibility = (dd.xbIsPCR616F ? Visibility.Visible : Visibility.Hidden);
                        break;
                    case "RC-OQPSK":
                        if (dd.xbIsR6070)
                        {
                            stkVideoFirA.IsEnabled = true;
                            stkVideoFirB.Visibility = Visibility.Visible;
                            stkVideoFirB.IsEnabled = true;
                        }
                        else
                        {
                            stkVideoFirB.Visibility = Visibility.Visible;  // Show the lock two box, no video FIR B
                            stkVideoFirB.IsEnabled = false;
                        }
                        stkRateB.Visibility = Visibility.Collapsed;
                        grpRateB.Visibility = Visibility.Visible;
                        chkModIndex.IsEnabled = false;
                        stk2BSLock.Visibility = Visibility.Visible;
                        stkPeakDev.Visibility = Visibility.Hidden;
                        stkFreqOffset.Visibility = (dd.xbIsPCR616F ? Visibility.Visible : Visibility.Hidden);
                        break;
                    case "OQPSK":
                        if (dd.xbIsR6070)
                        {
                            stkVideoFirA.IsEnabled = true;
                            stkVideoFirB.Visibility = Visibility.Visible;
                            stkVideoFirB.IsEnabled = true;
                        }
                        else
                        {
                            stkVideoFirB.Visibility = Visibility.Visible;  // Show the lock two box, no video FIR B
                            stkVideoFirB.IsEnabled = false;
                        }
                        stkRateB.Visibility = Visibility.Collapsed;
                        grpRateB.Visibility = Visibility.Visible;
                        chkModIndex.IsEnabled = false;
                        stk2BSLock.Visibility = Visibility.Visible;
                        stkPeakDev.Visibility = Visibility.Hidden;
                        stkFreqOffset.Visibility = (dd.xbIsPCR616F ? Visibility.Visible : Visibility.Hidden);
                        break;
                }

                // we have to keep this line here.  All the hiding/showing of subcarrier controls happens here, which results in a change to the format of the grouper stackpanel.
                this.txtRateA.ToolTip = rateTooltip;

                // Update the style to reflect whether the fir can be changed
                lblVideoBWA.Foreground = (stkVideoFirA.IsEnabled ? Brushes.Blue : Brushes.Gray);
                // Must run after the switch, because the cases decide whether each FIR panel is
                // enabled. Blue marks a clickable label and gray a disabled one.
                lblVideoBWB.Foreground = (stkVideoFirB.IsEnabled ? Brushes.Blue : Brushes.Gray);

                // An open BERT window is reconfigured for the new mode with the same arguments
                // btnBert_Click used to create it.
                if (bertForm != null)
                {
                    bertForm.Reconfigure(dd, intTag, SystemCreator.demodChannel[intTag], SystemCreator.DD_indexToDmdNum[intTag]);
                }
            }
        }

        /// <summary>
        /// Sends DDQM "1" when the toggle is checked and "0" when it is not; nothing is sent while
        /// demodChannel has no entry. IsChecked is cast directly; a ToggleButton that is not
        /// three-state reports only true or false.
        /// </summary>
        private void btnDQM_Click(object sender, RoutedEventArgs e)
        {
            if(SystemCreator.demodChannel[intTag] != null)
            {
                if ((bool)btnDQM.IsChecked)
                {
                    SystemCreator.demodChannel[intTag].DDQM = "1";
                }
                else
                {
                    SystemCreator.demodChannel[intTag].DDQM = "0";
                }
            }
        }

        /// <summary>
        /// Enter validates the text and, on success, marks the channel's DemodData as waiting. This
        /// handler is also wired to txtRateAinColumnB. Pressing Enter and then leaving the box runs
        /// validateRate twice, which sends the same rate again.
        /// </summary>
        private void txtRateA_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                if (validateRate(sender))
                    SystemCreator.DD[intTag].xbWaiting = true;
            }
        }

        /// <summary>
        /// Validation also runs when the box loses focus, but that path does not set xbWaiting.
        /// </summary>
        private void txtRateA_LostFocus(object sender, RoutedEventArgs e)
        {
            validateRate(sender);
        }

        /// <summary>
        /// Rate B counterpart of txtRateA_KeyDown, with the same waiting flag on success.
        /// </summary>
        private void txtRateB_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                if (validateRate(sender))
                    SystemCreator.DD[intTag].xbWaiting = true;
            }
        }

        private void txtRateB_LostFocus(object sender, RoutedEventArgs e)
        {
            validateRate(sender);
        }

        /// <summary>
        /// Replaces the whole text. Each change raises TextChanged, which marks the rate box style
        /// as changed.
        /// </summary>
        private void setTextBoxText(TextBox b, string text)
        {
            b.Clear();
            b.AppendText(text);
        }

        /// <summary>
        /// Version thresholds compared with the FPGA version parsed from dd.xstrFPGA1 and with
        /// dd.MPU_Version to choose the LDPC rate ceiling. Both validateRate and GetLDPCRateTooltip
        /// use them.
        /// </summary>
        private const int QUAD_LDPC_FPGA_VER = 819;
        private const int LDPC_IMPROVED_MPU_VER = 111;

        /// <summary>
        /// Builds the LDPC rate range text from the same tiers validateRate uses. The first
        /// character of xstrFPGA1 is dropped before parsing, so the string must have at least one
        /// character or Remove throws; a non-numeric remainder parses to 0 and falls through to the
        /// MPU tiers. Example: FPGA 819 with xintLDPCR 3 gives "1k to 30M"; FPGA 800, MPU 111 and
        /// xintLDPCR 1 gives "1k to 14M".
        /// </summary>
        private string GetLDPCRateTooltip()
        {
            int.TryParse(dd.xstrFPGA1.Remove(0, 1), out int fpgaVersion);

            // The FPGA tier is tested first, then the MPU tier, then the oldest rule. Within each
            // tier, xintLDPCR picks the cap.
            double maxRate = fpgaVersion >= QUAD_LDPC_FPGA_VER
                ? (dd.xintLDPCR == 3 ? 30e6 : 20e6)
                : dd.MPU_Version >= LDPC_IMPROVED_MPU_VER
                    ? (dd.xintLDPCR == 1 ? 14e6 : 20e6)
                    : (dd.xintLDPCR == 1 ? 10e6 : dd.xintLDPCR == 2 ? 15e6 : 20e6);

            // maxRate / 1e6 is formatted with the current culture, unlike in HzToStr.
            return "1k to " + (maxRate / 1e6) + "M";
        }

        /// <summary>
        /// Formats a frequency with an M or k suffix using the invariant culture: 11.5e6 gives
        /// "11.5M" and 500e3 gives "500k". Values below 1000 still use k, so 500 gives "0.5k".
        /// </summary>
        private static string HzToStr(double hz) =>
            hz >= 1e6
                ? (hz / 1e6).ToString("G", CultureInfo.InvariantCulture) + "M"
                : (hz / 1e3).ToString("G", CultureInfo.InvariantCulture) + "k";

        /// <summary>
        /// Rewrites the shared rate tooltip for the current mode. Its ranges track the limits
        /// validateRate enforces, and both need changing together when a limit changes. For
        /// example, PCM-FM gives "1k to 11.5M" when the Viterbi condition holds and "1k to 23M"
        /// otherwise. A null or unknown mode clears the tooltip.
        /// </summary>
        private void UpdateRateTooltip()
        {
            // Called from dd's PropertyChanged, which may run on another thread. The ToolTip
            // belongs to the UI thread, so the call is requeued there and the current one returns.
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.BeginInvoke(new Action(UpdateRateTooltip));
                return;
            }

            // The Viterbi halving needs both the hardware flag and xbVITE; if either is false, the
            // full rate is used.
            bool viterbi = dd.xbHasViterbi && dd.xbVITE;
            // Upper-casing lets menu headers such as "Trellis SOQPSK" match the "TRELLIS SOQPSK"
            // arm.
            string mode = (dd.xstrDemodMode ?? string.Empty).ToUpper();

            rateTooltip.Content = mode switch
            {
                "PCM-FM" or "FM" or "WBPCM FM"               => "1k to " + HzToStr(viterbi ? 11.5e6 : 23e6),
                "TRELLIS FM"                                  => "20k to 23M",
                "GMSK" or "DSOQPSK"                            => "10k to 40M",
                "PM"                                          => "2k to " + HzToStr(viterbi ? 10e6 : 20e6),
                "BPSK"                                        => "1k to " + HzToStr(viterbi ? 10e6 : 20e6),
                "AUQPSK" or "AQPSK"                            => "30k to " + HzToStr(viterbi ? 10e6 : 20e6),
                "QPSK"                                        => "1k to " + HzToStr(viterbi ? 20e6 : 40e6),
                "OQPSK" or "UQPSK"                             => "30k to " + HzToStr(viterbi ? 20e6 : 40e6),
                "TRELLIS SOQPSK"                              => "50k to 50M",
                "SOQPSK"                                      => "1k to 50M",
                "SOQPSK-STC"                                  => "5M to " + HzToStr(dd.MPU_Version >= 140 ? 20e6 : 17e6),
                "LDPC" or "SOQPSK/LDPC" or "SOQPSK-LDPC"      => GetLDPCRateTooltip(),
                "MULTI-H CPM"                                 => "100k to 37M",
                "FM/FM"                                       => "10k to " + HzToStr(viterbi ? 11.5e6 : 23e6),
                "PM/PSK"                                      => "2k to " + HzToStr(viterbi ? 10e6 : 20e6),
                "RC-OQPSK"                                    => "30k to 50M",
                _                                             => string.Empty,
            };
        }

        /// <summary>
        /// Parses the sender's text, picks a minimum and maximum for the current mode, then either
        /// stores and sends the value or restores the box. Any exception, such as unparseable text,
        /// also restores the box and returns false. It returns true only when the value was in
        /// range and stored.
        /// </summary>
        private bool validateRate(object sender)
        {
            // These defaults, 1,000 Hz to 20 MHz, apply to modes that have no case below.
            double dEnteredValue = 0;
            double dMinValue = 1000;
            double dMaxValue = 20e6;
            string currentRateA = dd.xstrRateA;
            string currentRateB = dd.xstrRateB;

            try
            {
                // Parse failures throw here and land in the catch below, which restores the box.
                dEnteredValue = this.MegKiloText_to_double(((TextBox)sender).Text);
                // The mode comes from the demod label, upper-cased, so the mixed-case spellings of
                // the menu headers match these cases.
                string DDM = lblDemod.Content.ToString().ToUpper();
                switch (DDM)
                {
                    case "PCM-FM":
                    case "FM":
                    case "WBPCM FM":
                        dMinValue = 1000d;
                        // With both the Viterbi hardware flag and xbVITE set, PCM-FM accepts 1,000
                        // to 11,500,000 Hz; otherwise it accepts up to 23,000,000.
                        dMaxValue = (dd.xbHasViterbi? dd.xbVITE? 11.5e6 : 23.0e6 : 23.0e6);   // setting based on viterbi presence in 8155, and viterbi inverted selection in debug menu
                        break;
                    case "TRELLIS FM":
                        dMinValue = 20e3;
                        dMaxValue = 23e6;
                        break;
                    case "GMSK":
                    case "DSOQPSK":
                        dMinValue = 10e3;
                        dMaxValue = 40e6;
                        break;
                    case "PM":
                        dMinValue = 2e3;
                        dMaxValue = (dd.xbHasViterbi ? dd.xbVITE ? 10e6 : 20e6 : 20e6);   // setting based on viterbi presence in 8155, and viterbi inverted selection in debug menu
                        break;
                    case "BPSK":
                        dMinValue = 1000d;
                        dMaxValue = (dd.xbHasViterbi ? dd.xbVITE ? 10e6 : 20e6 : 20e6);   // setting based on viterbi presence in 8155, and viterbi inverted selection in debug menu

                        break;
                    case "AUQPSK":
                    case "AQPSK":
                        dMinValue = 30e3;
                        dMaxValue = (dd.xbHasViterbi ? dd.xbVITE ? 10e6 : 20e6 : 20e6);   // setting based on viterbi presence in 8155, and viterbi inverted selection in debug menu
                        break;
                    case "QPSK":
                        dMinValue = 1e3;
                        dMaxValue = (dd.xbHasViterbi ? dd.xbVITE ? 20e6 : 40e6 : 40e6);   // setting based on viterbi presence in 8155, and viterbi inverted selection in debug menu
                        break;
                    case "OQPSK":
                    case "UQPSK":
                        dMinValue = 30e3;
                        dMaxValue = (dd.xbHasViterbi ? dd.xbVITE ? 20e6 : 40e6 : 40e6);   // setting based on viterbi presence in 8155, and viterbi inverted selection in debug menu
                        break;
                    case "TRELLIS SOQPSK":
                        dMinValue = 50e3;
                        dMaxValue = 50e6;
                        break;
                    case "SOQPSK":
                        dMinValue = 1e3;
                        dMaxValue = 50e6;
                        break;
                    case "SOQPSK-STC":
                        dMinValue = 5e6;
                        // For example, MPU_Version 139 caps SOQPSK-STC at 17,000,000 Hz, while 140
                        // and above allow 20,000,000.
                        dMaxValue = dd.MPU_Version < 140 ? 17e6 : 20e6;
                        break;
                    // Only the "SOQPSK/LDPC" spelling has a case here; "SOQPSK-LDPC" takes the
                    // defaults.
                    case "SOQPSK/LDPC":
                        int.TryParse(dd.xstrFPGA1.Remove(0, 1), out int fpgaVersion);
                        dMinValue = 1e3;
                        // Tier order matters, because the FPGA check wins over the MPU check. FPGA
                        // 819 or later allows 30 MHz for rate 3 and 20 MHz otherwise. Below that,
                        // MPU 111 or later allows 14 MHz for rate 1 and 20 MHz otherwise. Older
                        // MPUs allow 10, 15 or 20 MHz for rate 1, rate 2 and the rest.
                        if(fpgaVersion >= QUAD_LDPC_FPGA_VER)
                        {
                            dMaxValue = dd.xintLDPCR == 3 ? 30e6 : 20e6;
                        }                       
                        else if (dd.MPU_Version >= LDPC_IMPROVED_MPU_VER)
                        {
                            dMaxValue = dd.xintLDPCR == 1 ? 14e6 : 20e6;
                        }
                        else
                        {
                            dMaxValue = dd.xintLDPCR == 1 ? 10e6 : dd.xintLDPCR == 2 ? 15e6 : 20e6;
                        }
                        break;
                    case "MULTI-H CPM":
                        dMinValue = 100e3;
                        dMaxValue = 37e6;
                        break;
                    case "PM/PSK":
                        dMinValue = 2e3;
                        dMaxValue = (dd.xbHasViterbi ? dd.xbVITE ? 10e6 : 20e6 : 20e6);   // setting based on viterbi presence in 8155, and viterbi inverted selection in debug menu
                        break;
                    case "FM/FM":
                        dMinValue = 10e3;
                        dMaxValue = (dd.xbHasViterbi ? dd.xbVITE ? 11.5e6 : 23e6 : 23e6);   // setting based on viterbi presence in 8155, and viterbi inverted selection in debug menu
                        break;
                    case "RC-OQPSK":
                        dMinValue = 30e3;
                        dMaxValue = 50e6;
                        break;
                }

                // bit sync length cuts the max value in half
                if (((TextBox)sender == this.txtRateA) || ((TextBox)sender == this.txtRateAinColumnB))
                {
                    // Applies only to the Rate A boxes and only after the mode switch. For
                    // example, with xintBSIC 4 or more, QPSK without Viterbi drops from 40,000,000
                    // to 20,000,000 Hz.
                    if (dd.xintBSIC > 3)     // limit is at double 2
                        dMaxValue = dMaxValue / 2;
                }

                // The Rate B versus Rate A checks only warn: the value still goes through the
                // range check and may be sent. They compare against dd.xdRateA and dd.xdRateB,
                // which are the last stored values, not the other box's current text.
                if ((TextBox)sender == this.txtRateB)  // set audio minimum
                {
                    // Example: with Rate A stored as 1 MHz, entering "2M" in Rate B warns once,
                    // but the value still reaches the range check.
                    if ((MegKiloText_to_double(((TextBox)sender).Text) > dd.xdRateA) && (!rateB_caution))
                    {
                        System.Windows.MessageBox.Show("Rate B must be equal or lower than Rate A.\n", "Note:", System.Windows.MessageBoxButton.OK);
                        rateB_caution = true;
                    }
                }
                else  // set audio max
                {
                    // Only AQPSK and AUQPSK have a Rate B, so the reverse check is limited to
                    // them.
                    if (DDM.Contains("AQPSK") || lblDemod.Content.ToString().ToUpper().Contains("AUQPSK"))
                    {
                        if ((MegKiloText_to_double(((TextBox)sender).Text) < dd.xdRateB) && (!rateA_caution))
                        {
                            System.Windows.MessageBox.Show("Rate A must be equal or higher than Rate B.\n", "Note:", System.Windows.MessageBoxButton.OK);
                            rateA_caution = true;
                        }
                    }
                }

                // The bounds are inclusive, so a value exactly at the minimum or maximum is
                // accepted.
                if ((dEnteredValue > dMaxValue) || (dEnteredValue < dMinValue))
                {
                    // The limits are shown with the current culture's group separators, so 1000
                    // appears as 1,000.
                    System.Windows.MessageBox.Show(((TextBox)sender).Text + " is out of Range"
                        + " (MIN: " + dMinValue.ToString("###,###") + " Hz,"
                        + " MAX: " + dMaxValue.ToString("###,###,###") + " Hz)",
                        "Invalid Value", MessageBoxButton.OK, MessageBoxImage.Hand);

                    // The box is restored to the stored string, which raises TextChanged and
                    // leaves the style marked as changed. The text is then selected for retyping.
                    if ((TextBox)sender == this.txtRateA)
                        setTextBoxText(this.txtRateA, this.dd.xstrRateA);
                    else if ((TextBox)sender == this.txtRateB)
                        setTextBoxText(this.txtRateB, this.dd.xstrRateB);
                    else if ((TextBox)sender == this.txtRateAinColumnB)
                        setTextBoxText(this.txtRateAinColumnB, this.dd.xstrRateA);

                    ((TextBox)sender).SelectAll();
                    return false;
                }
                else
                {
                    if (((TextBox)sender == this.txtRateA) || ((TextBox)sender == this.txtRateAinColumnB))
                    {
                        // A value from either Rate A box updates dd and sends RATEA as a whole
                        // number: "2.5M" becomes "2500000" and 1234.6 becomes "1235". Both Rate A
                        // boxes then return to the unchanged style.
                        dd.xdRateA = dEnteredValue;
                        if (SystemCreator.demodChannel[intTag] != null) // demodChannel is null when this function is called the very first time on the first loop
                        {
                            SystemCreator.demodChannel[intTag].RATEA = dEnteredValue.ToString("0");
                        }
                        this.txtRateA.Style = (Style)Application.Current.Resources["TextBoxRaised"];
                        this.txtRateAinColumnB.Style = (Style)Application.Current.Resources["TextBoxRaised"];
                    }
                    else if ((TextBox)sender == this.txtRateB)
                    {
                        // Rate B updates dd and sends RATEB in the same whole-number format; only
                        // the Rate B box style is reset.
                        dd.xdRateB = dEnteredValue;
                        if (SystemCreator.demodChannel[intTag] != null) // demodChannel is null when this function is called the very first time on the first loop
                        {
                            SystemCreator.demodChannel[intTag].RATEB = dEnteredValue.ToString("0");
                        }
                        this.txtRateB.Style = (Style)Application.Current.Resources["TextBoxRaised"];
                    }
                    return true;
                }
            }
            catch
            {
                // The catch restores the box from dd the same way as the out-of-range path, but
                // shows no message.
                if ((TextBox)sender == this.txtRateA)
                    setTextBoxText(this.txtRateA, this.dd.xstrRateA);
                else if ((TextBox)sender == this.txtRateB)
                    setTextBoxText(this.txtRateB, this.dd.xstrRateB);
                else if ((TextBox)sender == this.txtRateAinColumnB)
                    setTextBoxText(this.txtRateAinColumnB, this.dd.xstrRateA);
                return false;
            }
        }

        /// <summary>
        /// Turns text such as "2.5M", "500 kbps" or "9600" into hertz. Suffixes are matched
        /// case-insensitively, longest first, so "MBPS" is tested before "BPS" and "KHZ" before
        /// "HZ"; "500 kbps" strips four characters and gives 500 * 1e3. Text with no known suffix
        /// is read as plain hertz.
        /// </summary>
        private double MegKiloText_to_double(string text)
        {
            // Checked before trimming and case folding, so only the exact text "VIDEO" matches,
            // and it returns 14e6.
            if (text == "VIDEO")
                return 14e6;

            // Null becomes empty, which later fails to parse.
            text = (text ?? string.Empty).Trim();
            string normalized = text.ToUpperInvariant();

            double multiplier = 1;
            int suffixLength = 0;

            if (normalized.EndsWith("MBPS"))
            {
                multiplier = 1e6;
                suffixLength = 4;
            }
            else if (normalized.EndsWith("KBPS"))
            {
                multiplier = 1e3;
                suffixLength = 4;
            }
            else if (normalized.EndsWith("MBP"))
            {
                multiplier = 1e6;
                suffixLength = 3;
            }
            else if (normalized.EndsWith("MHZ"))
            {
                multiplier = 1e6;
                suffixLength = 3;
            }
            else if (normalized.EndsWith("KBP"))
            {
                multiplier = 1e3;
                suffixLength = 3;
            }
            else if (normalized.EndsWith("KHZ"))
            {
                multiplier = 1e3;
                suffixLength = 3;
            }
            else if (normalized.EndsWith("BPS"))
            {
                multiplier = 1;
                suffixLength = 3;
            }
            else if (normalized.EndsWith("MB"))
            {
                multiplier = 1e6;
                suffixLength = 2;
            }
            else if (normalized.EndsWith("MH"))
            {
                multiplier = 1e6;
                suffixLength = 2;
            }
            else if (normalized.EndsWith("KB"))
            {
                multiplier = 1e3;
                suffixLength = 2;
            }
            else if (normalized.EndsWith("KH"))
            {
                multiplier = 1e3;
                suffixLength = 2;
            }
            else if (normalized.EndsWith("HZ"))
            {
                multiplier = 1;
                suffixLength = 2;
            }
            else if (normalized.EndsWith("M"))
            {
                multiplier = 1e6;
                suffixLength = 1;
            }
            else if (normalized.EndsWith("K"))
            {
                multiplier = 1e3;
                suffixLength = 1;
            }

            // The number is parsed in the current culture's format, and whitespace left between
            // the number and the suffix is accepted. Text that is empty or not a number after
            // stripping throws, and validateRate's catch handles that.
            return Convert.ToDouble(text.Substring(0, text.Length - suffixLength)) * multiplier;
        }

        /// <summary>
        /// Only a pick made with the mouse over the box is sent, but changes made by code still
        /// raise changeDMD. The DSRC code depends on position, not label, so on card three index 0
        /// ("RCV 3") also sends "1". The same code is copied to this channel's univChannel SDM
        /// property; for example, intTag 4 writes SDM5.
        /// </summary>
        private void cmbSource_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var src = "";
            if (cmbSource.IsMouseOver)
            {
                if (SystemCreator.demodChannel[intTag] != null)
                {
                    switch (cmbSource.SelectedIndex)
                    {
                        case 0: // RCV 1
                            SystemCreator.demodChannel[intTag].DSRC = "1";
                            src = "1";
                            break;

                        case 1: // RCV 2
                            SystemCreator.demodChannel[intTag].DSRC = "2";
                            src = "2";
                            break;

                        case 2: // CMB 1
                            SystemCreator.demodChannel[intTag].DSRC = "3";
                            src = "3";
                            break;

                        case 3: // AUX IF 1
                            SystemCreator.demodChannel[intTag].DSRC = "A";
                            src = "A";
                            break;

                        case 4: // AUX IF 2
                            SystemCreator.demodChannel[intTag].DSRC = "B";
                            src = "B";
                            break;

                        case 5:  // AUX IF 3
                            SystemCreator.demodChannel[intTag].DSRC = "C";
                            src = "C";
                            break;
                    };


                    // For an index outside 0 to 5, DSRC is left as is, but src stays empty and
                    // that empty string is still written here. Tags above 5 write nothing.
                    switch (intTag)
                    {
                        case 0:
                            SystemCreator.univChannel.SDM1 = src;
                            break;

                        case 1:
                            SystemCreator.univChannel.SDM2 = src;
                            break;

                        case 2:
                            SystemCreator.univChannel.SDM3 = src;
                            break;

                        case 3:
                            SystemCreator.univChannel.SDM4 = src;
                            break;
                        case 4:
                            SystemCreator.univChannel.SDM5 = src;
                            break;
                        case 5:
                            SystemCreator.univChannel.SDM6 = src;
                            break;
                    }
                }
            }

            if (changeDMD != null) { changeDMD(this, cmbSource.SelectedIndex); }    // update the demod GUI to show what RFC the demod is tuned to
        }


        /// <summary>
        /// Sends the analog video bandwidth index as VFBW. Nothing is sent on xbIsPCR616F hardware
        /// or for changes made by code.
        /// </summary>
        private void cmbAnalogBWA_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbAnalogBWA.IsMouseOver)
            {
                if (SystemCreator.demodChannel[intTag] != null)
                {
                    if (!dd.xbIsPCR616F)
                    {
                        SystemCreator.demodChannel[intTag].VFBW = cmbAnalogBWA.SelectedIndex.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Picking a different filter while auto FIR is on turns auto FIR off (AVF1 "0") before the
        /// VFIR index is sent. Re-picking the last sent index leaves auto FIR as it is.
        /// </summary>
        private void cmbVfir_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((SystemCreator.demodChannel[intTag] != null) && cmbVFIR.IsMouseOver)
            {
                if (SystemCreator.demodChannel[intTag].AVF1 == "1")
                {
                    if (cmbVFIR.SelectedIndex != prevCmbVFIRSelectedIndex)
                        SystemCreator.demodChannel[intTag].AVF1 = "0"; // disable auto FIR if user changes VFIR
                }
                // VFIR is sent for every mouse pick, even when it equals the last index.
                SystemCreator.demodChannel[intTag].VFIR = cmbVFIR.SelectedIndex.ToString();
                prevCmbVFIRSelectedIndex = cmbVFIR.SelectedIndex;
            }
        }

        /// <summary>
        /// Starting styles: txtRateA and txtRateB look unchanged, while the column B Rate A box
        /// starts in the changed style until a value is validated.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.txtRateA.Style = (Style)Application.Current.Resources["TextBoxRaised"];
            this.txtRateB.Style = (Style)Application.Current.Resources["TextBoxRaised"];
            this.txtRateAinColumnB.Style = (Style)Application.Current.Resources["TextBoxRaisedChanged"];
        }

        /// <summary>
        /// VCFG is sent only for mouse picks, but the gain-panel layout below runs on every change.
        /// Digital (index 1) hides both gain panels. Other modes show gain A, and show gain B
        /// unless DMOD is "19" or "9", the codes dictAllDemodModes gives to FM/FM and MULTI-H CPM.
        /// </summary>
        private void cmbOutputMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbOutputMode.IsMouseOver)
            {
                if (SystemCreator.demodChannel[intTag] != null)
                {
                    SystemCreator.demodChannel[intTag].VCFG = cmbOutputMode.SelectedIndex.ToString();
                }
            }

            if (cmbOutputMode.SelectedIndex == 1)  // mode is digital
            {
                stkAnalogGainA.Visibility = Visibility.Collapsed;
                stkGainB.Visibility = Visibility.Collapsed;
            }
            else
            {
                // These controls are shown/hidden in demodDependent
                stkAnalogGainA.Visibility = Visibility.Visible;
                if ((SystemCreator.demodChannel[intTag]?.DMOD == "19") || (SystemCreator.demodChannel[intTag]?.DMOD == "9"))
                {
                    stkGainB.Visibility = Visibility.Collapsed;
                }
                else
                {
                    stkGainB.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// These check boxes write "1" when checked and "0" when cleared; nothing is sent while
        /// demodChannel has no entry.
        /// </summary>
        private void chkBW_Click(object sender, RoutedEventArgs e)
        {
            if (SystemCreator.demodChannel[intTag] != null)
            {
                if ((bool)chkBW.IsChecked)
                {
                    SystemCreator.demodChannel[intTag].ALBW = "1";
                }
                else
                {
                    SystemCreator.demodChannel[intTag].ALBW = "0";
                }
            }
        }

        private void chkSweepRange_Click(object sender, RoutedEventArgs e)
        {
            if (SystemCreator.demodChannel[intTag] != null)
            {
                if ((bool)chkSweepRange.IsChecked)
                {
                    SystemCreator.demodChannel[intTag].ASRG = "1";
                }
                else
                {
                    SystemCreator.demodChannel[intTag].ASRG = "0";
                }
            }
        }

        private void chkSweepRate_Click(object sender, RoutedEventArgs e)
        {
            if (SystemCreator.demodChannel[intTag] != null)
            {
                if ((bool)chkSweepRate.IsChecked)
                {
                    SystemCreator.demodChannel[intTag].ASRT = "1";
                }
                else
                {
                    SystemCreator.demodChannel[intTag].ASRT = "0";
                }
            }
        }

        /// <summary>
        /// Sends gain B only while no thumb drag is in progress. Track clicks and keyboard steps
        /// therefore go out at once, and a drag sends only its final value from
        /// sldAnalogGainB_DragCompleted. Without xbIsR6070 the value is scaled by 2.55 and
        /// truncated, so 50 gives 127 and 100 gives 255. With xbIsR6070 the integer part is sent as
        /// is.
        /// </summary>
        private void sldAnalogGainB_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (!dragStarted)
            {
                if (SystemCreator.demodChannel[intTag] != null)
                {
                    if (!this.dd.xbIsR6070)
                    {
                        this.SystemCreator.demodChannel[this.intTag].VGN2 = ((int)(this.sldAnalogGainB.Value * 2.55)).ToString("0");
                    }
                    else
                    {
                        this.SystemCreator.demodChannel[this.intTag].VGN2 = ((int)(this.sldAnalogGainB.Value)).ToString("0");
                    }
                }
            }
        }

        /// <summary>
        /// Same as the gain B handler, but writes VGN1.
        /// </summary>
        private void sldAnalogGainA_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (!dragStarted)
            {
                if (SystemCreator.demodChannel[intTag] != null)
                {
                    if (!this.dd.xbIsR6070)
                    {
                        this.SystemCreator.demodChannel[this.intTag].VGN1 = ((int)(this.sldAnalogGainA.Value * 2.55)).ToString("0");
                    }
                    else
                    {
                        this.SystemCreator.demodChannel[this.intTag].VGN1 = ((int)(this.sldAnalogGainA.Value)).ToString("0");
                    }
                }
            }
        }

        /// <summary>
        /// The toggle sends BSDR "1" when checked and "0" otherwise.
        /// </summary>
        private void btnDerand_Click(object sender, RoutedEventArgs e)
        {
            if (SystemCreator.demodChannel[intTag] != null)
            {
                if ((bool)btnDerand.IsChecked)
                {
                    SystemCreator.demodChannel[intTag].BSDR = "1";
                }
                else
                {
                    SystemCreator.demodChannel[intTag].BSDR = "0";
                }
            }
        }

        /// <summary>
        /// Flashes this channel's demod block on the setup window's map. intTag is brought into 0
        /// to 3 by repeatedly subtracting 4, so 5 becomes 1 and 4 becomes 0. Nothing happens when
        /// the setup window or its map is absent.
        /// </summary>
        private void Demod_Hover(object sender, MouseEventArgs e)
        {
            int tag = intTag;
            while (tag > 3)   // all RXCards have two demods after modularity changes
            {
                tag -= 4;
            }
            if (SystemCreator.setupWindow != null)
                if (SystemCreator.setupWindow.rxMap != null)
                {
                    SystemCreator.setupWindow.rxMap.demodMap.flash_Demod(tag);
                }
        }

        /// <summary>
        /// Uses the same tag reduction to flash the video FIR block; both FIR lists and the analog
        /// bandwidth box share this handler.
        /// </summary>
        private void videoFIR_Hover(object sender, MouseEventArgs e)
        {
            int tag = intTag;
            while (tag > 3)   // all RXCards have two demods after modularity changes
            {
                tag -= 4;
            }
            if (SystemCreator.setupWindow != null)
                if (SystemCreator.setupWindow.rxMap != null)
                {
                    SystemCreator.setupWindow.rxMap.demodMap.flash_VideoFIR(tag);
                }
        }

        /// <summary>
        /// Uses the same tag reduction to flash the video mux block for the output mode box.
        /// </summary>
        private void videoMux_Hover(object sender, MouseEventArgs e)
        {
            int tag = intTag;
            while (tag > 3)   // all RXCards have two demods after modularity changes
            {
                tag -= 4;
            }
            if (SystemCreator.setupWindow != null)
                if (SystemCreator.setupWindow.rxMap != null)
                {
                    SystemCreator.setupWindow.rxMap.demodMap.flash_VideoMux(tag);
                }
        }

        /// <summary>
        /// The input mux flash takes no channel index.
        /// </summary>
        private void DemodMux_Hover(object sender, MouseEventArgs e)
        {
            if (SystemCreator.setupWindow != null)
                if (SystemCreator.setupWindow.rxMap != null)
                {
                    SystemCreator.setupWindow.rxMap.demodMap.flash_InputMux();
                }
        }

        /// <summary>
        /// Shared MouseLeave handler for every hover source; it stops any flash the hover handlers
        /// started.
        /// </summary>
        private void Mouse_Leave(object sender, MouseEventArgs e)
        {
            if (SystemCreator.setupWindow != null)
                if (SystemCreator.setupWindow.rxMap != null)
                {
                    SystemCreator.setupWindow.rxMap.demodMap.stopflash();
                }
        }

        /// <summary>
        /// Checked sends TMID "0.00" and cleared sends "0.35"; either is sent only when
        /// demodChannel has an entry.
        /// </summary>
        private void chkModIndex_Click(object sender, RoutedEventArgs e)
        {
            if ((bool)chkModIndex.IsChecked)  // default is true
            {
                if (SystemCreator.demodChannel[intTag] != null)
                {
                    SystemCreator.demodChannel[intTag].TMID = "0.00";
                }
            }
            else
            {
                if (SystemCreator.demodChannel[intTag] != null)
                {
                    SystemCreator.demodChannel[intTag].TMID = "0.35";
                }
            }
        }

        /// <summary>
        /// Sends gain A once the drag ends, with the same scaling as the value-changed handler. It
        /// then clears the shared drag flag so later value changes are sent again.
        /// </summary>
        private void sldAnalogGainA_DragCompleted(object sender, RoutedEventArgs e)
        {
            string sValue;
            if (!this.dd.xbIsR6070)
            {
                sValue = ((int)(this.sldAnalogGainA.Value * 2.55)).ToString("0");
            }
            else
            {
                sValue = ((int)(this.sldAnalogGainA.Value)).ToString("0");
            }
            if (SystemCreator.demodChannel[this.intTag] != null)
            {
                this.SystemCreator.demodChannel[this.intTag].VGN1 = sValue;
            }
            dragStarted = false;
        }

        /// <summary>
        /// Gain B counterpart of sldAnalogGainA_DragCompleted, writing VGN2.
        /// </summary>
        private void sldAnalogGainB_DragCompleted(object sender, RoutedEventArgs e)
        {
            string sValue;
            if (!this.dd.xbIsR6070)
            {
                sValue = ((int)(this.sldAnalogGainB.Value * 2.55)).ToString("0");
            }
            else
            {
                sValue = ((int)(this.sldAnalogGainB.Value)).ToString("0");
            }
            if (SystemCreator.demodChannel[this.intTag] != null)
            {
                this.SystemCreator.demodChannel[this.intTag].VGN2 = sValue;
            }
            dragStarted = false;
        }

        /// <summary>
        /// The mapping is inverted: checked sends VIDP "0" and cleared sends "1".
        /// </summary>
        private void btnAnalogPol_Clicked(object sender, RoutedEventArgs e)
        {
            if (SystemCreator.demodChannel[intTag] != null)
            {
                if ((bool)this.btnAnalogPol.IsChecked)
                {
                    this.SystemCreator.demodChannel[this.intTag].VIDP = "0";
                }
                else
                {
                    this.SystemCreator.demodChannel[this.intTag].VIDP = "1";
                }
            }
        }

        /// <summary>
        /// Shared by the scope and SDI buttons. The spectrum button has its own handler, so the
        /// spectrum branch does nothing.
        /// </summary>
        private void btnDisplay_Click(object sender, RoutedEventArgs e)
        {
            if (sender == btnScope) // Scope
            {
                // A new scope opens only when this control's scope field is null. Before it opens,
                // SDI display is marked off and DSDM is set for the scope. The window is created
                // in a local variable and stored in the setup window's matching Demod and Demod1
                // entries. If this control is one of those entries, later clicks find scope set
                // and open nothing.
                if (scope == null)   // load scope
                {
                    dd.xbSDIvis = false;
                    SystemCreator.demodChannel[intTag].DSDM = "2";   // DSDM "2" is the scope
                    Oscilloscope scope = new Oscilloscope(SystemCreator, intTag);
                    if (SystemCreator.setupWindow != null)
                    {
                        if (intTag < SystemCreator.setupWindow.Demod.Count && SystemCreator.setupWindow.Demod[intTag] != null)
                        {
                            SystemCreator.setupWindow.Demod[intTag].scope = scope;
                        }
                        if (intTag < SystemCreator.setupWindow.Demod1.Count && SystemCreator.setupWindow.Demod1[intTag] != null)
                        {
                            SystemCreator.setupWindow.Demod1[intTag].scope = scope;
                        }
                    }
                    scope.Show();
                }
            }
            else if (sender == this.btnSpecAn) // SpecAn
            {
                // Not used in SLTS2013
            }
            else if (sender == btnSDI) // SDI
            {
                // Shows or hides the SDI bars; DSDM "3" is sent on both open and close.
                if ((bool)btnSDI.IsChecked)   // open
                {
                    this.spSDI.Visibility = Visibility.Visible;
                }
                else   // close
                {
                    this.spSDI.Visibility = Visibility.Collapsed;
                }
                if (SystemCreator.demodChannel[intTag] != null)
                {
                    SystemCreator.demodChannel[intTag].DSDM = "3";   // DSDM "3" is the SDI
                }

            }

        }

        /// <summary>
        /// The SDI bar's context-menu Reset clears the stored maximum.
        /// </summary>
        private void SDI_Click(object sender, RoutedEventArgs e)
        {
            dd.xdSDIMax = 0;
        }

        /// <summary>
        /// Any edit marks both Rate A boxes as changed until validateRate accepts a value and
        /// restores the raised style. Both Rate A boxes are wired to this handler.
        /// </summary>
        private void txtRateA_TextChanged(object sender, TextChangedEventArgs e)
        {
            this.txtRateA.Style = (Style)Application.Current.Resources["TextBoxRaisedChanged"];
            this.txtRateAinColumnB.Style = (Style)Application.Current.Resources["TextBoxRaisedChanged"];
        }

        private void txtRateB_TextChanged(object sender, TextChangedEventArgs e)
        {
            this.txtRateB.Style = (Style)Application.Current.Resources["TextBoxRaisedChanged"];
        }

        /// <summary>
        /// Sends ADEQ "1" when checked and "0" when cleared.
        /// </summary>
        private void btnAE_Click(object sender, RoutedEventArgs e)
        {
            if ((bool)btnAE.IsChecked)  // default is true
            {
                if (SystemCreator.demodChannel[intTag] != null)
                {
                    SystemCreator.demodChannel[intTag].ADEQ = "1";
                }
            }
            else
            {
                if (SystemCreator.demodChannel[intTag] != null)
                {
                    SystemCreator.demodChannel[intTag].ADEQ = "0";
                }
            }
        }

        /// <summary>
        /// Shared by all demod menu items. LDPC items first show a modal dialog seeded with the
        /// current LDPC box indexes, the FPGA and MPU versions, and Rate A; cancelling returns
        /// before anything changes. On OK the LDPC boxes and Rate A are updated. Then, for every
        /// item, the mode is stored in dd, looked up in dictAllDemodModes and sent as DMOD, and
        /// demodDependent lays out the panel again.
        /// </summary>
        private void MenuItem_Click_1(object sender, RoutedEventArgs e)
        {
            // Both "SOQPSK/LDPC" and "STC/LDPC" contain LDPC, so both take this path.
            if (((MenuItem)sender).Header.ToString().ToUpper().Contains("LDPC"))
            {
                var ldpcDialog = new LdpcDiaglog();

                try
                {
                    ldpcDialog.Owner = Window.GetWindow(this);
                }
                catch
                {
                    // Do Nothing
                }

                // Copy over the current settings from the inputted comboBoxes
                ldpcDialog.BlockSizecomboBoxSelected = BlockSizecomboBox.SelectedIndex;
                ldpcDialog.RatecomboBoxSelected = RatecomboBox.SelectedIndex;
                ldpcDialog.DerandomcomboBoxSelected = DerandomcomboBox.SelectedIndex;

                // Set various important flags to that the GUI elements will be properly enabled/disabled
                int.TryParse(dd.xstrFPGA1.Remove(0, 1), out int fpgaVersion);
                ldpcDialog.FpgaVersion = fpgaVersion;
                ldpcDialog.MpuVersion = dd.MPU_Version;
                ldpcDialog.InitialDataRateHz = dd.xdRateA;

                // ShowDialog returns false or null when the dialog is cancelled; only true
                // continues.
                if (ldpcDialog.ShowDialog() != true)
                {
                    return;
                }

                // Update the non-text box fields
                BlockSizecomboBox.SelectedIndex = ldpcDialog.BlockSizecomboBoxSelected;
                RatecomboBox.SelectedIndex = ldpcDialog.RatecomboBoxSelected;
                DerandomcomboBox.SelectedIndex = ldpcDialog.DerandomcomboBoxSelected;

                // Update the rate fields
                dd.xdRateA = ldpcDialog.DataRateHz;
                txtRateA.Style = (Style)Application.Current.Resources["TextBoxRaised"];
                txtRateAinColumnB.Style = (Style)Application.Current.Resources["TextBoxRaised"];
                if (SystemCreator.demodChannel[intTag] != null) // demodChannel is null when this function is called the very first time on the first loop
                {
                    SystemCreator.demodChannel[intTag].RATEA = ldpcDialog.DataRateHz.ToString("0");
                }
            }

            // dd is updated first. If DemodData raises PropertyChanged for this property, the
            // constructor's handler also runs demodDependent.
            dd.xstrDemodMode = ((MenuItem)sender).Header.ToString();
            var DDM = ((MenuItem)sender).Header.ToString();
            int index = 0;
            // The waiting flag is set before DMOD is sent.
            SystemCreator.DD[intTag].xbWaiting = true;
            // Example: "PM/PSK" gives 18, so DMOD "18" is sent and VDE1 is set to "0". Only codes
            // 0 (PCM-FM) and 13 (FM) leave VDE1 alone.
            index = this.dictAllDemodModes[DDM];
            SystemCreator.demodChannel[intTag].DMOD = index.ToString();
            switch (index)
            {
                case 0:
                case 13:
                    break;

                default:
                    // disable digital output of FM
                    SystemCreator.demodChannel[intTag].VDE1 = "0";
                    break;
            }
            strDemodMode = ((MenuItem)sender).Header.ToString();

            // Called with no argument, so the mode is read from lblDemod's content.
            demodDependent();
        }

        /// <summary>
        /// Subcarrier rate entry, accepting 100 to 2,000,000. On rejection the box is reset to
        /// "100"; the cast and reset sit inside a try, so a sender that is not a TextBox skips the
        /// reset. Accepted values are truncated for dd.xintCSDR but rounded for CSDR, so 1500.7
        /// stores 1500 and sends "1501".
        /// </summary>
        private void txtSubCarRate_TextEntered(object sender, NumTextBox.TextEnteredArg e)
        {

            double dEnteredValue = 0;

            double dMinValue = 100;
            double dMaxValue = 2e6;

            // Parsed in the current culture with no suffix handling, unlike the rate boxes, so
            // "2k" fails to parse, becomes 0 and is rejected as out of range.
            double.TryParse(e.Text, out dEnteredValue);

            if ((dEnteredValue > dMaxValue) || (dEnteredValue < dMinValue))
            {
                System.Windows.MessageBox.Show(dEnteredValue.ToString()
                        + " is out of Range"
                        + " (MIN: " + dMinValue.ToString("###,###") + " Hz,"
                        + " MAX: " + dMaxValue.ToString("###,###,###") + " MHz)",
                    "Invalid Value", MessageBoxButton.OK, MessageBoxImage.Hand);

                try
                {
                    this.setTextBoxText((TextBox)sender, dMinValue.ToString());
                    ((TextBox)sender).SelectAll();
                }
                catch
                {
                    // Nothing
                }
            }
            else
            {
                dd.xintCSDR = ((int)(dEnteredValue));
                if (SystemCreator.demodChannel[intTag] != null)
                {
                    SystemCreator.demodChannel[intTag].CSDR = dEnteredValue.ToString("0"); ;
                }
            }
        }

        /// <summary>
        /// Subcarrier frequency entry, accepting 200 to 12,000,000. It uses the same parse, reset
        /// and store rules as the subcarrier rate, writing xintCSFQ and CSFQ.
        /// </summary>
        private void txtSubCarFreq_TextEntered(object sender, NumTextBox.TextEnteredArg e)
        {

            double dEnteredValue = 0;

            double dMinValue = 200;
            double dMaxValue = 12e6;

            double.TryParse(e.Text, out dEnteredValue);

            if ((dEnteredValue > dMaxValue) || (dEnteredValue < dMinValue))
            {

                System.Windows.MessageBox.Show(dEnteredValue.ToString()
                        + " is out of Range"
                        + " (MIN: " + dMinValue.ToString("###,###") + " Hz,"
                        + " MAX: " + dMaxValue.ToString("###,###,###") + " MHz)",
                    "Invalid Value", MessageBoxButton.OK, MessageBoxImage.Hand);

                try
                {
                    this.setTextBoxText((TextBox)sender, dMinValue.ToString());
                    ((TextBox)sender).SelectAll();
                }
                catch
                {
                    // Nothing
                }
            }
            else
            {
                dd.xintCSFQ = ((int)(dEnteredValue));
                if (SystemCreator.demodChannel[intTag] != null)
                {
                    SystemCreator.demodChannel[intTag].CSFQ = dEnteredValue.ToString("0"); ;
                }
            }
        }

        /// <summary>
        /// Each LDPC setting sends the selected index directly, here as LDPCB; a cleared selection
        /// would send "-1".
        /// </summary>
        private void BlockSizecomboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SystemCreator.demodChannel[intTag].LDPCB = (sender as ComboBox).SelectedIndex.ToString();
        }

        /// <summary>
        /// Sends the selected LDPC rate index as LDPCR, with no mouse-over guard, so changes made
        /// by MenuItem_Click_1 are sent too.
        /// </summary>
        private void RatecomboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SystemCreator.demodChannel[intTag].LDPCR = (sender as ComboBox).SelectedIndex.ToString();
        }

        /// <summary>
        /// Sends the selected derandomizer index as LDPCD, under the same rule as the other two
        /// LDPC boxes.
        /// </summary>
        private void DerandomcomboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SystemCreator.demodChannel[intTag].LDPCD = (sender as ComboBox).SelectedIndex.ToString();
        }

        /// <summary>
        /// Second FIR list. It follows the same auto-FIR rule as cmbVfir_SelectionChanged, but uses
        /// AVF2, VFIR2 and its own last index.
        /// </summary>
        private void cmbVfir2_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (SystemCreator.demodChannel[intTag] != null && cmbVFIR2.IsMouseOver)
            {
                if (SystemCreator.demodChannel[intTag].AVF2 == "1")
                {
                    if (cmbVFIR2.SelectedIndex != prevCmbVFIR2SelectedIndex)
                        SystemCreator.demodChannel[intTag].AVF2 = "0";
                }

                SystemCreator.demodChannel[intTag].VFIR2 = cmbVFIR2.SelectedIndex.ToString();
                prevCmbVFIR2SelectedIndex = this.cmbVFIR2.SelectedIndex;
            }
        }

        /// <summary>
        /// Reuses the open BERT window if there is one. Otherwise it builds one for this channel
        /// and registers the Closing handler that forgets it. Show is called in either case.
        /// </summary>
        private void btnBert_Click(object sender, RoutedEventArgs e)
        {
            if (bertForm == null)
            {
                // Built from the channel's DemodData, index, demodChannel entry and demod number.
                // demodDependent passes the same values to Reconfigure after each mode change.
                bertForm = new frmBS(dd, intTag, SystemCreator.demodChannel[intTag], SystemCreator.DD_indexToDmdNum[intTag]);
                bertForm.Closing += new System.ComponentModel.CancelEventHandler(this.BertForm_Closing);
                try
                {
                    bertForm.Owner = System.Windows.Window.GetWindow(this);
                }
                catch
                {
                    // do nothing if this fails
                }
            }

            bertForm.Show();
        }

        /// <summary>
        /// Drops the reference during Closing, so the next BERT click creates a new window.
        /// </summary>
        private void BertForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // _form is going away, null our reference to it, so we'll know to reload it.
            bertForm = null;
        }

        /// <summary>
        /// When the hardware supports auto FIR, clicking the Video BW label toggles auto FIR A
        /// between "1" and "0". Any value other than "1" counts as off, so the first click turns it
        /// on.
        /// </summary>
        private void VideoBWAClick(object sender, MouseButtonEventArgs e)
        {
            if (dd.xbAutoFirAvail)
            {
                if (SystemCreator.demodChannel[intTag].AVF1 == "1")
                    SystemCreator.demodChannel[intTag].AVF1 = "0";
                else
                    SystemCreator.demodChannel[intTag].AVF1 = "1";
            }
        }

        /// <summary>
        /// Same toggle for auto FIR B through AVF2.
        /// </summary>
        private void VideoBWBClick(object sender, MouseButtonEventArgs e)
        {
            if (dd.xbAutoFirAvail)
            {
                if (SystemCreator.demodChannel[intTag].AVF2 == "1")
                    SystemCreator.demodChannel[intTag].AVF2 = "0";
                else
                    SystemCreator.demodChannel[intTag].AVF2 = "1";
            }
        }

        /// <summary>
        /// Static, so a drag on any Demodulation instance pauses value-change sends on every
        /// instance until a drag completes.
        /// </summary>
        private static bool dragStarted = false;
        private void sliderDragStarted(object sender, RoutedEventArgs e)
        {
            dragStarted = true;
        }

        /// <summary>
        /// Opens a spectrum window only when this control's spectrum field is null. It stores the
        /// window in the setup window's Demod and Demod1 entries and registers Spectrum_Closed, so
        /// those entries are cleared when the window closes.
        /// </summary>
        private void btnSpec_Click(object sender, RoutedEventArgs e)
        {
            if (this.spectrum == null)   // click to deploy specan
            {
                Spectrum spectrum = new Spectrum(1, specChan);
                spectrum.Closed += this.Spectrum_Closed;
                spectrum.Show();
                if (SystemCreator.setupWindow != null)
                {
                    if (intTag < SystemCreator.setupWindow.Demod.Count && SystemCreator.setupWindow.Demod[intTag] != null)
                    {
                        SystemCreator.setupWindow.Demod[intTag].spectrum = spectrum;
                    }
                    if (intTag < SystemCreator.setupWindow.Demod1.Count && SystemCreator.setupWindow.Demod1[intTag] != null)
                    {
                        SystemCreator.setupWindow.Demod1[intTag].spectrum = spectrum;
                    }
                }
            }
        }

        /// <summary>
        /// Clearing both setup window entries lets the next click on this channel open a new
        /// spectrum window.
        /// </summary>
        private void Spectrum_Closed(object sender, EventArgs e)
        {
            // Release the object when the window is closed to prevent memory leaks.
            if (SystemCreator.setupWindow != null)
            {
                if (intTag < SystemCreator.setupWindow.Demod.Count && SystemCreator.setupWindow.Demod[intTag] != null)
                {
                    SystemCreator.setupWindow.Demod[intTag].spectrum = null;
                }
                if (intTag < SystemCreator.setupWindow.Demod1.Count && SystemCreator.setupWindow.Demod1[intTag] != null)
                {
                    SystemCreator.setupWindow.Demod1[intTag].spectrum = null;
                }
            }
        }
    }
}
