/*
 * Runs a bit error rate test panel against one of two backends: a bit-sync channel, or demodulator
 * status data paired with a demodulator channel that takes commands. The constructor used decides
 * which fields are non-null, and every handler checks them to pick the backend. loadBoxes fills
 * the selectors, and setTextResults binds each result box to the status property picked in its
 * result-type combo. Demodulator commands are sent only while the mouse is over the combo or LED,
 * so selections made in code do not send settings. LED clicks toggle the test, restart it, switch
 * the PN output and inject errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;

namespace SLTS
{
    /// <summary>
    /// Interaction logic for ucBERT.xaml
    /// </summary>
    public partial class ucBERT : UserControl
    {
        private int intTag;
        /// <summary>
        /// bitSync is set only by the first constructor; demod and demodCh only by the second.
        /// </summary>
        private System_Level_Telemetry_Library.BitSyncChannel bitSync;
        private DemodData demod;
        private System_Level_Telemetry_Library.DemodChannel demodCh;
        internal double interval = 200;
        private System.Timers.Timer _timer;

        /// <summary>
        /// DataContext is set before loadBoxes, so the default result selections (Elapsed Time and
        /// Average BER) bind against bitSync.
        /// </summary>
        public ucBERT(System_Level_Telemetry_Library.BitSyncChannel bsc, int iTag)
        {
            InitializeComponent();
            intTag = iTag;
            bitSync = bsc;
            this.DataContext = bitSync;
            loadBoxes();
            setTextResults(txtValue1, cmbTestType1.SelectedIndex);
            setTextResults(txtValue2, cmbTestType2.SelectedIndex);
        }

        /// <summary>
        /// Status is read from dmc, and commands are written to dc as strings.
        /// </summary>
        public ucBERT(DemodData dmc, int iTag, System_Level_Telemetry_Library.DemodChannel dc)
        {
            InitializeComponent();
            intTag = iTag;
            demod = dmc;
            demodCh = dc;
            loadBoxes();
            this.DataContext = demod;
            setTextResults(txtValue1, cmbTestType1.SelectedIndex);
            setTextResults(txtValue2, cmbTestType2.SelectedIndex);
            int intMPUV;
            int intFGA1 = 0;
            // A failed TryParse leaves 0, which hides the PN group. For example, MPUV "72" with
            // FGA1 "718" or "814" shows it, while FGA1 "800" hides it.
            int.TryParse(demodCh.MPUV, out intMPUV);
            int.TryParse(demodCh.FGA1, out intFGA1);
            if (intMPUV >= 72 && (intFGA1 == 718 || intFGA1 > 813))
            {
                GrpPN.Visibility = Visibility.Visible;
                // The group's own DataContext makes its bindings resolve against the channel
                // rather than demod.
                GrpPN.DataContext = demodCh;
            }
            else
            {
                GrpPN.Visibility = Visibility.Collapsed;
            }
            stkFsyn.Visibility = Visibility.Collapsed;
            // The handler keeps the channel combo and PN group in step with later mode changes;
            // the next lines set their initial state the same way.
            demod.PropertyChanged += Demod_PropertyChanged;
            // SOQPSK is excluded because it contains "QPSK"; "OQPSK" still shows the I/Q selector.
            cmbCH.Visibility = demod.xstrDemodMode.Contains("QPSK") && !demod.xstrDemodMode.Contains("SOQPSK")
                ? Visibility.Visible
                : Visibility.Collapsed;
            GrpPN.IsEnabled = !IsLdpcOrStcMode(demod.xstrDemodMode);
        }

        /// <summary>
        /// The match is a case-sensitive substring test, so any mode name containing either token
        /// disables the PN group.
        /// </summary>
        private bool IsLdpcOrStcMode(string mode)
        {
            // Check for LDPC families and Space-Time Coding (STC) modes
            return mode.Contains("LDPC") || mode.Contains("STC");
        }
        /// <summary>
        /// Only a change to xstrDemodMode is acted on; the sender is cast so the check reads the
        /// instance that raised the event.
        /// </summary>
        private void Demod_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(DemodData.xstrDemodMode))
            {
                var demod = sender as DemodData;
                if (demod != null)
                {
                    if (demod.xstrDemodMode.Contains("QPSK") && !demod.xstrDemodMode.Contains("SOQPSK"))
                    {
                        cmbCH.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        cmbCH.Visibility = Visibility.Collapsed;
                    }
                    GrpPN.IsEnabled = !IsLdpcOrStcMode(demod.xstrDemodMode);
                }
            }
        }

        /// <summary>
        /// For a demodulator, the channel list is I-Data/Q-Data, selected by the XAML binding to
        /// BMUX. Sequence lists are filled only for R6070 units; other demodulators get no sequence
        /// items here.
        /// </summary>
        private void loadBoxes()
        {
            if (bitSync != null)
            {
                cmbCH.ItemsSource = System_Level_Telemetry_Library.BitSyncChannel.MuxIn;
                cmbCH.SelectedIndex = 0;
            }
            else if (demod != null)
            {
                cmbCH.ItemsSource = new List<string>() { "I-Data", "Q-Data" };
            }
            if (demod != null)
            {
                if(demod.xbIsR6070)
                {
                    // The last two PRBSList entries are dropped; a 10-entry list would show 8.
                    // Index 2 selects the third entry.
                    cmbSequence.ItemsSource = System_Level_Telemetry_Library.BitSyncChannel.PRBSList.GetRange(0, System_Level_Telemetry_Library.BitSyncChannel.PRBSList.Count() - 2);
                    cmbSequence.SelectedIndex = 2;
                    cmbPNSequence.ItemsSource = System_Level_Telemetry_Library.BitSyncChannel.PRBSList.GetRange(0, System_Level_Telemetry_Library.BitSyncChannel.PRBSList.Count() - 2);
                    cmbPNSequence.SelectedIndex = 2;
                }
            }               
            else
            {
                cmbSequence.ItemsSource = System_Level_Telemetry_Library.BitSyncChannel.PRBSList;
                cmbSequence.SelectedIndex = 2;
                cmbPNSequence.ItemsSource = System_Level_Telemetry_Library.BitSyncChannel.PRBSList;
                cmbPNSequence.SelectedIndex = 2;
            }
            // The order of these labels must match the case numbers in setTextResults.
            cmbTestType1.ItemsSource = new List<string>() { "Errors", "Accum Errors", "BER", "Average BER", "Accum Bits", "Elapsed Time" };
            cmbTestType1.SelectedIndex = 5;
            cmbTestType2.ItemsSource = new List<string>() { "Errors", "Accum Errors", "BER", "Average BER", "Accum Bits", "Elapsed Time" };
            cmbTestType2.SelectedIndex = 3;
            // Index i is sent as 10^(i+3) bits by cmbTestLen_SelectionChanged.
            cmbTestLen.ItemsSource = new List<string>() { "10^3 Bits", "10^4 Bits", "10^5 Bits", "10^6 Bits", "10^7 Bits", "10^8 Bits"};
            cmbTestLen.SelectedIndex = 6;
            cmbPNfmt.ItemsSource = new List<string>() {"NRZ - L", "NRZ - M", "NRZ - S", "NRZ - I", "BIP - L", "BIP - M", "BIP - S", "BIP - I", "DM - M", "DM - S", "MDM - S", "MDM - M" };
            cmbPNfmt.SelectedIndex = 0;
        }
        /// <summary>
        /// Called from UserControl_Loaded, after the constructor has set the initial selections.
        /// </summary>
        private void WireAll()
        {
            cmbCH.SelectionChanged += cmbCH_SelectionChanged;
            cmbSequence.SelectionChanged += cmbSequence_SelectionChanged;
            cmbTestLen.SelectionChanged += cmbTestLen_SelectionChanged;
        }

        /// <summary>
        /// The index is sent as text: "0" for I-Data, "1" for Q-Data. Bit-sync panels send nothing
        /// here.
        /// </summary>
        private void cmbCH_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (demod != null && demodCh != null && cmbCH.IsMouseOver)
            {
                demodCh.BMUX = cmbCH.SelectedIndex.ToString();
            }
        }

        private void cmbSequence_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (demod != null && demodCh != null && cmbSequence.IsMouseOver)
            {
                // The index refers to the list as shown, which may be the trimmed PRBS list.
                demodCh.BTMO = cmbSequence.SelectedIndex.ToString();
            }
        }

        private void cmbPNSequence_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (demod != null && demodCh != null && cmbPNSequence.IsMouseOver)
            {
                demodCh.PNMO = cmbPNSequence.SelectedIndex;
            }
        }

        /// <summary>
        /// For example, index 2 gives Math.Pow(10, 5) and sends "100000"; the largest index, 5,
        /// gives 10^8, which fits in an int.
        /// </summary>
        private void cmbTestLen_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (demod != null && demodCh != null && cmbTestLen.IsMouseOver)
            {
                demodCh.BTTL = Convert.ToInt32(Math.Pow(10, (cmbTestLen.SelectedIndex + 3))).ToString();
            }
        }

        /// <summary>
        /// Builds a one-way binding from the selected index to a status property name, sourced from
        /// demod if present, otherwise bitSync. SetBinding replaces the box's previous binding, so
        /// changing the selection rebinds it.
        /// </summary>
        private void setTextResults(TextBox tb, int index)
        {
            Binding bnd = new Binding();
            string strIndex = "";
            string strFmt = "";
            switch (index)
            {
                case 0:
                    strIndex = "BTER";
                    break;
                case 1:
                    strIndex = "BTCE";
                    break;
                case 2:
                    strIndex = "BERG";
                    // E3 shows three decimals in scientific form, so 0.000123 displays as
                    // "1.230E-004".
                    strFmt = "{0:E3}";
                    break;
                case 3:
                    strIndex = "BERC";
                    strFmt = "{0:E3}";
                    break;
                case 4:
                    strIndex = "BTCB";
                    break;
                case 5:
                    // Elapsed time comes from BETI unformatted for demodulators, and from BELT
                    // split into hours, minutes and seconds for bit sync.
                    if (demod != null)
                    {
                        strIndex = "BETI";
                        strFmt = "";
                    }
                    else
                    {
                        strIndex = "BELT";
                        strFmt = "{0:hh}:{0:mm}:{0:ss}";
                    }
                    break;
            }
            bnd = new Binding(strIndex);
            if (demod != null)
                bnd.Source = demod;
            else
                bnd.Source = bitSync;

            bnd.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            bnd.Mode = BindingMode.OneWay;
            if (!String.IsNullOrEmpty(strFmt))
                bnd.StringFormat = strFmt;
            tb.SetBinding(TextBox.TextProperty, bnd);
        }
        private void cmbTestType1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            setTextResults(txtValue1, cmbTestType1.SelectedIndex);
        }
        private void cmbTestType2_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            setTextResults(txtValue2, cmbTestType2.SelectedIndex);
        }

        /// <summary>
        /// For bit sync, BTEN is toggled, and turning it off also sets REST. For a demodulator, the
        /// inverse of the current demod.BTEN status is written as "0"/"1", and REST "1" is written
        /// when the test was off, so the restart goes with enabling.
        /// </summary>
        private void ledBEREN_ledClicked(object sender, EventArgs e)
        {
            if (bitSync != null)
            {
                bitSync.BTEN = !bitSync.BTEN;
                if (!bitSync.BTEN)
                    bitSync.REST = 1;
            }
            if (demod != null && demodCh != null && ledBEREN.IsMouseOver)
            {
                demodCh.BTEN = demod.BTEN ? "0" : "1";
                if (!demod.BTEN)
                    demodCh.REST = "1";
            }
        }

        /// <summary>
        /// The frame sync LED is collapsed for demodulator panels, so only bitSync is toggled.
        /// </summary>
        private void ledFSYNC_ledClicked(object sender, EventArgs e)
        {
            bitSync.FSEN = !bitSync.FSEN;
        }

        private void ledRestart_ledClicked(object sender, EventArgs e)
        {
            if (bitSync != null)
            {
                bitSync.REST = 1;
            }
            if (demod != null && demodCh != null && ledRestart.IsMouseOver)
            {
                demodCh.REST = "1";
            }
        }

        /// <summary>
        /// Only bit sync acts on a format change, by restarting the test; no format value is sent.
        /// </summary>
        private void cmbPNfmt_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbPNfmt.IsMouseOver)
            {
                if (bitSync != null)
                {
                    bitSync.REST = 1;
                }
            }
        }
        /// <summary>
        /// Accepts 10,000 to 40,000,000 inclusive. The demodulator channel takes the value as text;
        /// bit sync takes it truncated, so 12345.9 becomes 12345.
        /// </summary>
        private void validatePNRate()
        {
            if (String.IsNullOrEmpty(PNRate.Text))
                return;
            double tmp;
            if (Double.TryParse(PNRate.Text, out tmp))
            {
                if (tmp >= 10000 && tmp <= 40000000)
                {
                    if (demodCh != null)
                    {
                        demodCh.PNBR = tmp.ToString();
                    }
                    else if (bitSync != null)
                    {
                        bitSync.PNBR = (int)tmp;
                    }
                }
                else
                {
                    MessageBox.Show("PN Rate Invalid Entry", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            else
            {
                MessageBox.Show("Invalid Entry", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            // The raised style is restored after any parse attempt, valid or not, clearing the
            // marker set in PNRate_TextChanged.
            PNRate.Style = Application.Current.Resources["TextBoxRaised"] as Style;

        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            WireAll();
        }

        private void PNRate_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Marks the rate as edited but not yet validated.
            PNRate.Style = Application.Current.Resources["TextBoxRaisedChanged"] as Style;
        }

        private void ledOutput_ledClicked(object sender, EventArgs e)
        {
            if (demodCh != null)
            {
                // demodCh is checked first, so a demodulator panel never touches bitSync.
                demodCh.PNEN = !demodCh.PNEN;
            }
            else if (bitSync != null)
            {
                bitSync.PNEN = !bitSync.PNEN;
            }
        }

        private void PNRate_TextEntered(object sender, NumTextBox.TextEnteredArg e)
        {
            validatePNRate();
        }

        private void ledError_ledClicked(object sender, EventArgs e)
        {
            if (demodCh != null)
            {
                // The demodulator gets a single "1"; bit sync gets a 1-then-0 pulse on PSER.
                demodCh.PSER = "1"; 
            }
            else if (bitSync != null)
            {
                bitSync.PSER = 1; bitSync.PSER = 0;
            }
        }
    }
}
