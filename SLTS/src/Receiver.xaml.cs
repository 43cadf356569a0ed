/*
 * Code-behind for one receiver channel panel: each handler turns a user choice into a string,
 * usually a list index or "0"/"1", and assigns it to a property of
 * SystemCreator.rxChannel[intTag], while the display reads back through bindings to rd, the
 * ReceiverData set as DataContext. The constructor detaches the selection handlers, fills the
 * lists and hides controls that the hardware flags rule out, then reattaches the handlers. Most
 * combo handlers also require IsMouseOver, so only selections made with the mouse are sent. Typed
 * frequencies are checked against the bands in rd.xstrFreqList before sending, and hover handlers
 * flash one of two receiver maps chosen by the parity of intTag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace SLTS
{
    /// <summary>
    /// Interaction logic for Receiver.xaml
    /// </summary>
    public partial class Receiver : UserControl
    {
        #region Initialization

        /// <summary>
        /// Owner of this panel; every handler reaches its channel through
        /// SystemCreator.rxChannel[intTag] and its state through SystemCreator.RD[intTag].
        /// </summary>
        public SystemLine SystemCreator;
        /// <summary>
        /// Last antenna correction parsed from txtAntennaCF; 0 when the box is unchecked or the
        /// text is not an integer.
        /// </summary>
        int intAntCF;
        /// <summary>
        /// ReceiverData for this channel and the panel's DataContext, so XAML bindings such as
        /// xstrFreq, xbPLYB and the RSSI meter range read it, and the reset handlers write the max
        /// markers into it.
        /// </summary>
        public ReceiverData rd;
        /// <summary>
        /// Index of this channel into RD, rxChannel and tapeChannel; even values use receiver map 0
        /// and odd values use map 1.
        /// </summary>
        int intTag;
        /// <summary>
        /// The single manual AGC window; created on the first switch to Manual and set back to null
        /// when it closes.
        /// </summary>
        private frmManualAGC manAGC;

        /// <summary>
        /// InitializeComponent must run first so the named controls exist, and rd must be set
        /// before loadBoxes, which reads its hardware flags.
        /// </summary>
        public Receiver(SystemLine myCreator, int iTag)
        {
            InitializeComponent();
            SystemCreator = myCreator;
            intTag = iTag;
            rd = SystemCreator.RD[iTag];               

            this.DataContext = rd;

            // InitializeComponent has already attached the XAML handlers; removing them around
            // loadBoxes keeps the ItemsSource changes from running them, and reWireAll must follow
            // or user selections would no longer be sent.
            unWireAll();
            loadBoxes();
            reWireAll();           
        }     

        /// <summary>
        /// Detaches exactly the handlers that reWireAll attaches again; the two lists must stay in
        /// step, or a handler would be left off or attached twice.
        /// </summary>
        private void unWireAll()
        {
            cmbAMPol.SelectionChanged -= new SelectionChangedEventHandler(cmbAMPol_SelectionChanged);
            cmbAGCTC.SelectionChanged -= new SelectionChangedEventHandler(cmbAGCTC_SelectionChanged);
            cmbPol0.SelectionChanged -= new SelectionChangedEventHandler(cmbPol0_SelectionChanged);
            cmbPol1.SelectionChanged -= new SelectionChangedEventHandler(cmbPol1_SelectionChanged);
            cmbSlope0.SelectionChanged -= new SelectionChangedEventHandler(cmbSlope0_SelectionChanged);
            cmbSlope1.SelectionChanged -= new SelectionChangedEventHandler(cmbSlope1_SelectionChanged);
            cmbIFBW.SelectionChanged -= new SelectionChangedEventHandler(cmbIFBW_SelectionChanged);
            txtFreq.LostFocus -= new RoutedEventHandler(txtFreq_LostFocus);
            cmbImp1.SelectionChanged -= new SelectionChangedEventHandler(cmbImp1_SelectionChanged);
            cmbImp2.SelectionChanged -= new SelectionChangedEventHandler(cmbImp2_SelectionChanged);
        }

        private void reWireAll()
        {
            cmbAMPol.SelectionChanged += new SelectionChangedEventHandler(cmbAMPol_SelectionChanged);
            cmbAGCTC.SelectionChanged += new SelectionChangedEventHandler(cmbAGCTC_SelectionChanged);
            cmbPol0.SelectionChanged += new SelectionChangedEventHandler(cmbPol0_SelectionChanged);
            cmbPol1.SelectionChanged += new SelectionChangedEventHandler(cmbPol1_SelectionChanged);
            cmbSlope0.SelectionChanged += new SelectionChangedEventHandler(cmbSlope0_SelectionChanged);
            cmbSlope1.SelectionChanged += new SelectionChangedEventHandler(cmbSlope1_SelectionChanged);
            cmbIFBW.SelectionChanged += new SelectionChangedEventHandler(cmbIFBW_SelectionChanged);
            txtFreq.LostFocus += new RoutedEventHandler(txtFreq_LostFocus);
            cmbImp1.SelectionChanged += new SelectionChangedEventHandler(cmbImp1_SelectionChanged);
            cmbImp2.SelectionChanged += new SelectionChangedEventHandler(cmbImp2_SelectionChanged);
        }

        /// <summary>
        /// Item order in every list sets the command values, because handlers send SelectedIndex;
        /// for example choosing "NORM" in cmbAMPol sends CAMP "1" and choosing "Low-Z" sends "1".
        /// </summary>
        private void loadBoxes()
        {
            //AMPol 
            cmbAMPol.ItemsSource = new List<string> { "INV", "NORM" };
            //AGC Time Constant
            cmbAGCTC.ItemsSource = new List<string> { "1000 ms", "100 ms", "10 ms", "1.0 ms", "0.1 ms" }; 
            //Polarity
            cmbPol0.ItemsSource = new List<string> { "POS", "NEG" };
            cmbPol1.ItemsSource = new List<string> { "POS", "NEG" };
            // AGC/Freeze
            cmbAGCFreeze.ItemsSource = new List<string> { "AGC", "Freeze", "Manual" };

            List<string> slopeItems;
            // type stays 0 unless a card matches; each matching card overwrites it, so when both
            // an SCR card with an R firmware version and a T603S firmware are present, the card
            // listed later decides.
            int type = 0;
            foreach (CardData c in SystemCreator.CRD)
            {
                if (c.xstrPN.Contains("SCR"))
                {
                    foreach (string s in c.xstrFWVer)
                        if (s.Contains("R"))
                            type = 1;
                }
                else if (c.xstrPN.Contains("603")) // T603E, T603
                {
                    foreach (string s in c.xstrFWName)
                    {
                        if (s.Contains("T603S"))
                            type = 2;
                    }
                }
            }

            // Both slope boxes share one list, so the SLPA/SLPB index depends on the card type:
            // 14.5 dB/V is index 3 for type 2 but index 0 for type 1.
            switch (type)
            {
                case 2: // T603S
                    slopeItems = new List<string> { "50 dB/V", "20 dB/V", "10 dB/V", "14.5 dB/V" };
                    break;
                case 1://SCR4210R
                    slopeItems = new List<string> { "14.5 dB/V" };
                    break;
                default:
                    slopeItems = new List<string> { "50 dB/V", "20 dB/V", "10 dB/V" };
                    break;
            }
            //Slopes
            cmbSlope0.ItemsSource = slopeItems;
            cmbSlope1.ItemsSource = slopeItems;

            //Impedance
            cmbImp1.ItemsSource = new List<string> { "Hi-Z", "Low-Z" };
            cmbImp2.ItemsSource = new List<string> { "Hi-Z", "Low-Z" };

            rd = SystemCreator.RD[intTag];

            // The REF item adds index 5; cmbAFC_SelectionChanged labels any index of 4 or more,
            // MANUAL or REF, as REF.
            if (rd.xbHasAfcRef)
                cmbAFC.ItemsSource = new List<string> { "100 Hz", "20 Hz", "5 Hz", "1 Hz", "MANUAL", "REF" };
            else
                cmbAFC.ItemsSource = new List<string> { "100 Hz", "20 Hz", "5 Hz", "1 Hz", "MANUAL" };


            // Playback is hidden only when intTapeCount and intTricCount are both 0 and the
            // channel is not flagged xbIsSCR6010; Hidden keeps its space in the layout.
            if (SystemCreator.intTapeCount == 0 && SystemCreator.intTricCount == 0 && !rd.xbIsSCR6010)
            {
                stkPlayback.Visibility = Visibility.Hidden;
            }	

            // && binds tighter than ||, so this is xbInvIsCMM8 || (xbisRC100 && !xbIsSCR6010); the
            // CMM8 flag alone enables the B controls. btnAGCZeroB and grdManualGain take their
            // visibility from these two flags through bindings.
            SystemCreator.RD[intTag].xbHasAGCBControls = SystemCreator.RD[intTag].xbInvIsCMM8 || SystemCreator.RD[intTag].xbisRC100 && !SystemCreator.RD[intTag].xbIsSCR6010;
            SystemCreator.RD[intTag].xbHasManualGain = !SystemCreator.RD[intTag].xbIsSCR6010;

            // Without B controls the grid moves right by 75 and columns 2 and 3 become 2* each, so
            // column 1 gets one fifth of the star width (1 of 1+2+2) instead of one third.
            if (!SystemCreator.RD[intTag].xbHasAGCBControls)
            {
                var marg = AGC_Grid.Margin;
                marg.Left = 75;
                AGC_Grid.Margin = marg;

                var len = new GridLength(2, GridUnitType.Star);
                AGC_Grid_Column2.Width = len;
                AGC_Grid_Column3.Width = len;

            }            

            // Only these receivers get the click handler, so only they can switch between Freeze
            // and Manual; for the rest the label stays black and inert.
            if (SystemCreator.RD[intTag].xbIsPCT603R9)
            {
                lblAGCFreeze.Foreground = Brushes.Blue;
                lblAGCFreeze.MouseLeftButtonUp += lblAGCFreeze_Click;
                lblAGCFreeze.ToolTip = "Click to toggle AGC Freeze/Manual";
            }
            else
                lblAGCFreeze.Foreground = Brushes.Black;

            // For TRK1000 the IF BW label loses its click handler, so Auto IF cannot be toggled,
            // and the AFC controls are hidden; cmbAFC_SelectionChanged also returns early for this
            // flag.
            if (SystemCreator.RD[intTag].xbIsTRK1000)
            {
                lblIFBW.Foreground = Brushes.Black;
                lblIFBW.MouseUp -= IFBW_MouseUp;
                lblIFBW.ToolTip = null;

                lblAGCZero.ToolTip = null;
                btnAGCZero.ToolTip = null;
                btnAGCZero.ContextMenu = null;

                pnlAFC.Visibility = Visibility.Hidden;
                pnlAFCMan.Visibility = Visibility.Hidden;
                pnlLoopStress.Visibility = Visibility.Hidden;              

            }

            // These receivers also lose the AFC, manual AFC, loop stress and AM polarity rows.
            if (SystemCreator.RD[intTag].xbIsSCR6010orNGR1000)
            {
                pnlAFC.Visibility = Visibility.Hidden;
                pnlAFCMan.Visibility = Visibility.Hidden;
                pnlLoopStress.Visibility = Visibility.Hidden;
                pnlAMPol.Visibility = Visibility.Hidden;
            }

            // The attenuator checkbox is shown only when the channel is flagged xbisRC300.
            if (!SystemCreator.RD[intTag].xbisRC300)
            {
                stkAtten.Visibility = Visibility.Hidden;
            }

        }

        /// <summary>
        /// The label text is the mode state: "AGC Freeze" switches to Manual and any other text, or
        /// a receiver not flagged xbIsPCT603R9, switches back to Freeze.
        /// </summary>
        private void lblAGCFreeze_Click(object sender, MouseButtonEventArgs e)
        {
            if (txtFreeze.Text == "AGC Freeze" && SystemCreator.RD[intTag].xbIsPCT603R9)
            {
                // The channel check happens before any UI change, so a missing channel leaves the
                // panel in Freeze mode.
                if (intTag >= SystemCreator.rxChannel.Count || SystemCreator.rxChannel[intTag] == null)
                    return;

                txtFreeze.Text = "AGC Manual";
                btnAGCFreeze.Visibility = Visibility.Hidden;
                btnAGCManual.Visibility = Visibility.Visible;
                if (manAGC == null)
                {
                    manAGC = new frmManualAGC(SystemCreator.rxChannel[intTag], SystemCreator.RD[intTag], SystemCreator.strName);
                    // A closed WPF window cannot be shown again, so clearing the field on Closing
                    // makes the next switch to Manual build a new window.
                    manAGC.Closing += (se, ea) =>
                    {
                        manAGC = null;
                    };
                }

                manAGC.Show();
            }
            else
            {
                // Returning to Freeze swaps the buttons back and closes the window, whose Closing
                // handler then clears manAGC; no AGCF value is sent here.
                txtFreeze.Text = "AGC Freeze";
                btnAGCFreeze.Visibility = Visibility.Visible;
                btnAGCManual.Visibility = Visibility.Hidden;
                if (manAGC != null)
                    manAGC.Close();
            }
        }
        #endregion    

        #region Main user changes

        /// <summary>
        /// Choosing a bandwidth by hand also turns Auto IF off: the label reverts to "IF BW" and
        /// AIFB "0" is sent, matching the off branch of IFBW_MouseUp.
        /// </summary>
        private void cmbIFBW_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbIFBW.IsMouseOver && SystemCreator.rxChannel[intTag] != null)
            {
                SystemCreator.rxChannel[intTag].IFBW = cmbIFBW.SelectedIndex.ToString();
                txtIFBW.Text = "IF BW";
                if (SystemCreator.rxChannel[intTag] != null)
                    SystemCreator.rxChannel[intTag].AIFB = "0";

            }
        }

        private void cmbAMPol_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Need the 'IsMouseOver' check here else this tends to fire off at initialization
            // even before the datapanel has been created!
            if (cmbAMPol.IsMouseOver && SystemCreator.rxChannel[intTag] != null)
            {
                SystemCreator.rxChannel[intTag].CAMP = cmbAMPol.SelectedIndex.ToString();
            }
        }

        /// <summary>
        /// The sent index counts down the time constant: 0 is 1000 ms and 4 is 0.1 ms.
        /// </summary>
        private void cmbAGCTC_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbAGCTC.IsMouseOver && SystemCreator.rxChannel[intTag] != null)
            {
                SystemCreator.rxChannel[intTag].AGCT = cmbAGCTC.SelectedIndex.ToString();
            }
        }

        /// <summary>
        /// The label update below runs even when the change did not come from the mouse, so bound
        /// or code-made selections also relabel lblMAFL: indices 0 to 3 show AFC, 4 and 5 show REF,
        /// and no selection (-1) shows AFC.
        /// </summary>
        private void cmbAFC_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (rd.xbIsTRK1000)
                return;


            if (cmbAFC.IsMouseOver && SystemCreator.rxChannel[intTag] != null)
            {
                SystemCreator.rxChannel[intTag].AFC = cmbAFC.SelectedIndex.ToString();                
            }

            if (cmbAFC.SelectedIndex < 4)
                this.lblMAFL.Content = "AFC";
            else
                this.lblMAFL.Content = "REF";
        }

        private void cmbPol0_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbPol0.IsMouseOver && SystemCreator.rxChannel[intTag] != null)
            {
                SystemCreator.rxChannel[intTag].POLA = cmbPol0.SelectedIndex.ToString();                
            }
        }

        /// <summary>
        /// The A max marker is reset to -100 before the mouse check, so every change of this box
        /// resets it, whoever made it.
        /// </summary>
        private void cmbSlope0_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            rd.xdAGC1Max = -100;
            if (cmbSlope0.IsMouseOver && SystemCreator.rxChannel[intTag] != null)
            {                
                SystemCreator.rxChannel[intTag].SLPA = cmbSlope0.SelectedIndex.ToString();                
            }
        }

        private void cmbPol1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbPol1.IsMouseOver && SystemCreator.rxChannel[intTag] != null)
            {
                SystemCreator.rxChannel[intTag].POLB = cmbPol1.SelectedIndex.ToString();                
            }
        }

        /// <summary>
        /// Same as the A slope: the B max marker is reset on every change, and SLPB is sent only
        /// for mouse selections.
        /// </summary>
        private void cmbSlope1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            rd.xdAGC2Max = -100;
            if (cmbSlope1.IsMouseOver && SystemCreator.rxChannel[intTag] != null)
            {                
                SystemCreator.rxChannel[intTag].SLPB = cmbSlope1.SelectedIndex.ToString();                
            }
        }

        /// <summary>
        /// ToggleButton raises Checked or Unchecked before Click, so UpdateRSSIRange has already
        /// rescaled the meter by now. Turning zero on also resets the RSSI max to -130 and the AGC
        /// A max to -100.
        /// </summary>
        private void btnAGCZero_Click(object sender, RoutedEventArgs e)
        {
            string act;
            if (btnAGCZero.IsChecked == true)
            {
                act = "1";
                RSSIReset_Click(sender, e);
                AGC1Reset_Click(sender, e);
            }
            else
            {
                act = "0";
                chkAntennaCF.IsEnabled = true;
            }

            if (SystemCreator.rxChannel[intTag] != null)
                SystemCreator.rxChannel[intTag].AGCZ = act;
        }

        /// <summary>
        /// IsChecked has no value only in the three-state mode, and then nothing is sent.
        /// </summary>
        private void btnAGCZeroB_Click(object sender, RoutedEventArgs e)
        {

            if (SystemCreator.rxChannel[intTag] != null)
            {
                if (btnAGCZeroB.IsChecked.HasValue)
                    SystemCreator.rxChannel[intTag].AGCZB = btnAGCZeroB.IsChecked.Value ? "1" : "0";

            }
        }

        /// <summary>
        /// AGCF codes across this panel: "0" normal AGC, "1" freeze, "2" manual, matching the item
        /// order of cmbAGCFreeze.
        /// </summary>
        private void btnAGCFreeze_Click(object sender, RoutedEventArgs e)
        {
            string act;
            if (btnAGCFreeze.IsChecked == true)
                act = "1";
            else
                act = "0";

            if (SystemCreator.rxChannel[intTag] != null)
                SystemCreator.rxChannel[intTag].AGCF = act;
        }

        /// <summary>
        /// Runs when a thumb drag ends, and the KeyEventArgs overload covers keyboard changes, so
        /// the value is sent once per gesture rather than on each step; ToString uses the current
        /// culture.
        /// </summary>
        private void sldAFC_DragCompleted(object sender, RoutedEventArgs e)
        {
            if (SystemCreator.rxChannel[intTag] != null)
                SystemCreator.rxChannel[intTag].AFCM = sldAFC.Value.ToString();
        }

        #endregion

        /// <summary>
        /// CIFS is "1" only when the box is checked, otherwise "0"; nothing is sent while the
        /// channel entry is null.
        /// </summary>
        private void chkCIFEnable_Click(object sender, RoutedEventArgs e)
        {
            if (chkCIFEnable.IsChecked == true && SystemCreator.rxChannel[intTag] != null)
            {
                if (SystemCreator.rxChannel[intTag] != null)
                    SystemCreator.rxChannel[intTag].CIFS = "1";

            }
            else
                if (SystemCreator.rxChannel[intTag] != null)
                SystemCreator.rxChannel[intTag].CIFS = "0";
        }

        /// <summary>
        /// Enabling sends ACFE "1" and caches the typed value, but only validateAntennaCF sends
        /// ANCF; disabling clears the cache and resets the RSSI max to -100.
        /// </summary>
        private void chkAntennaCF_Click(object sender, RoutedEventArgs e)
        {
            if (chkAntennaCF.IsChecked == true && SystemCreator.rxChannel[intTag] != null)
            {
                SystemCreator.rxChannel[intTag].ACFE = "1";
                int nAnt;
                if (int.TryParse(txtAntennaCF.Text, out nAnt))
                    intAntCF = nAnt;
                else
                    intAntCF = 0;
            }
            else
            {
                if (SystemCreator.rxChannel[intTag] != null)
                    SystemCreator.rxChannel[intTag].ACFE = "0";
                intAntCF = 0;
                rd.xdRSSIMax = -100;

            }
        }

        /// <summary>
        /// Called on Enter and on focus loss. A parsed integer is sent as ANCF whether or not the
        /// box is checked, and is copied into the one-way bound rd.xstrANCF only when it is
        /// checked. Text that is not an integer gives an error box, resets the text to "0" and
        /// selects its first character.
        /// </summary>
        private void validateAntennaCF()
        {
            int nAnt;
            bool parsed = int.TryParse(txtAntennaCF.Text, out nAnt);
            if (parsed)
            {
                intAntCF = nAnt;
                if (chkAntennaCF.IsChecked == true)
                {
                    rd.xstrANCF = intAntCF.ToString("0");
                }

                if (SystemCreator.rxChannel[intTag] != null)
                    SystemCreator.rxChannel[intTag].ANCF = intAntCF.ToString("0");

            }
            else
            {
                MessageBox.Show("Invalid Entry", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                txtAntennaCF.Text = "0";
                txtAntennaCF.Focus();
                txtAntennaCF.SelectionStart = 0;
                txtAntennaCF.SelectionLength = 1;
            }
        }

        /// <summary>
        /// The step comes from MainCreator.intDefaultIncrement: 0 is 0.1, 1 is 1 and 2 is 10; any
        /// other value leaves d unchanged, so the current frequency is re-sent. Example: 2250.5
        /// with increment 1 gives 2249.5.
        /// </summary>
        private void btnFreqDown_Click(object sender, RoutedEventArgs e)
        {
            // Get inc layer
            int increment = SystemCreator.MainCreator.intDefaultIncrement;
            double d;

            if (double.TryParse(txtFreq.Text, out d))
            {
                // Decrement
                switch (increment)
                {
                    case 0:
                        d = d - 0.1;
                        break;
                    case 1:
                        d = d - 1;
                        break;
                    case 2:
                        d = d - 10;
                        break;
                }
                // Carry it over to validate
                if (validateFreq(d.ToString()))
                {
                    txtFreq.Clear();
                    txtFreq.AppendText(d.ToString());
                }
            }
        }

        /// <summary>
        /// Mirror of btnFreqDown_Click with the same step table; 2250.5 with increment 2 gives
        /// 2260.5.
        /// </summary>
        private void btnFreqUp_Click(object sender, RoutedEventArgs e)
        {

            // Get inc layer
            int increment = SystemCreator.MainCreator.intDefaultIncrement;
            double d;

            if (double.TryParse(txtFreq.Text, out d))
            {
                // Increment
                switch (increment)
                {
                    case 0:
                        d = d + 0.1;
                        break;
                    case 1:
                        d = d + 1;
                        break;
                    case 2:
                        d = d + 10;
                        break;
                }
                // Carry it over to validate
                if (validateFreq(d.ToString()))
                {
                    txtFreq.Clear();
                    txtFreq.AppendText(d.ToString());
                }

            }
        }

        /// <summary>
        /// Splits xstrFreqList on commas, spaces, hyphens and newlines and reads each number and
        /// the token after it as one band, swapping reversed ends. Example: "2200-2300, 2360-2395"
        /// yields "2200","2300","2360","2395" once empty tokens are dropped, giving bands
        /// 2200–2300 and 2360–2395.
        /// </summary>
        private bool validateFreq(string strFreq)
        {

            double freq;
            bool inRange = false;
            if (double.TryParse(strFreq, out freq))
            {
                string aString = rd.xstrFreqList;
                char[] ch = { ',', ' ', '-', '\n' };

                string[] range = aString.Split(ch, StringSplitOptions.RemoveEmptyEntries);


                double lower;
                double upper;

                for (int i = 0; i <= range.Length - 1; i++)
                {
                    if (double.TryParse(range[i], out lower))
                        if (i + 1 < range.Length && double.TryParse(range[++i], out upper))
                        {
                            if (lower > upper)
                            {
                                double d = upper;
                                upper = lower;
                                lower = d;
                            }
                            // Both ends are inclusive, so 2300.0 is in the first band of the
                            // example above.
                            if (freq >= lower && freq <= upper)
                            {
                                // In range

                                try
                                {
                                    // A band match with a null channel entry does not count; the
                                    // loop goes on and the text is restored afterwards.
                                    if (SystemCreator.rxChannel[intTag] != null)
                                    {
                                        // "#.0" keeps one decimal: 2250.44 is sent as "2250.4" and
                                        // 2250 as "2250.0".
                                        SystemCreator.rxChannel[intTag].FREQ = String.Format("{0:#.0}", freq);
                                        inRange = true;
                                        break;
                                    }
                                }
                                catch
                                {
                                    // An exception while sending returns at once, skipping the
                                    // text restore and the style reset below.
                                    return false;
                                }

                            }
                        }


                }


                if (!inRange)
                {
                    txtFreq.Clear();
                    txtFreq.AppendText(rd.xstrFreq);

                }
            }
            else
            {
                // isn't a double
                txtFreq.Clear();
                txtFreq.AppendText(rd.xstrFreq);
            }

            // Restoring the text fires TextChanged, which applies the changed style, so the raised
            // style must be set after that step.
            txtFreq.Style = (Style)Application.Current.Resources["TextBoxRaised"];
            return inRange;
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// A context menu commands for reseting max of RSSI
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RSSIReset_Click(object sender, RoutedEventArgs e)
        {
            // Context menu reset of the RSSI max marker, also called when AGC zero is switched on.
            rd.xdRSSIMax = -130;
        }

        //Textbox lost focus handlers

        private void txtAntennaCF_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                validateAntennaCF();
            }
        }

        private void txtAntennaCF_LostFocus(object sender, RoutedEventArgs e)
        {
            validateAntennaCF();
        }


        private void AGC1Reset_Click(object sender, RoutedEventArgs e)
        {
            rd.xdAGC1Max = -100;
        }

        private void AGC2Reset_Click(object sender, RoutedEventArgs e)
        {
            rd.xdAGC2Max = -100;
        }

        /// <summary>
        /// Enter always validates, even when the text is unchanged.
        /// </summary>
        private void txtFreq_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                validateFreq(txtFreq.Text);
            }
        }

        /// <summary>
        /// Leaving the box sends only when the text differs from rd.xstrFreq, so tabbing through
        /// unchanged text sends nothing.
        /// </summary>
        private void txtFreq_LostFocus(object sender, RoutedEventArgs e)
        {
            if (txtFreq.Text != rd.xstrFreq)
                validateFreq(txtFreq.Text);
        }

        private void txtManualGain_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                validateAndSendManualGain(txtManualGain.Text);
            }
        }

        /// <summary>
        /// As with the frequency, leaving the box sends only edited text.
        /// </summary>
        private void txtManualGain_LostFocus(object sender, RoutedEventArgs e)
        {
            if (txtManualGain.Text != rd.xstrAGCMan)
                validateAndSendManualGain(txtManualGain.Text);
        }

        /// <summary>
        /// Steps from rd.xdAGCMan rather than the box text, so typed but unsent text is ignored;
        /// the result is clamped at 4095, so 4095 stays 4095.
        /// </summary>
        private void btnManualGainUp_Click(object sender, RoutedEventArgs e)
        {
            double millivolts = rd.xdAGCMan + 1;
            if (millivolts > 4095)
                millivolts = 4095;

            sendManualGain(millivolts);
        }

        private void btnManualGainDown_Click(object sender, RoutedEventArgs e)
        {
            // Clamped at 0, so 0 stays 0.
            double millivolts = rd.xdAGCMan - 1;
            if (millivolts < 0)
                millivolts = 0;

            sendManualGain(millivolts);
        }

        /// <summary>
        /// Removes lowercase "v" before parsing, so "1200v" parses as 1200; values outside 0 to
        /// 4095 inclusive, or text that does not parse, show an error and send nothing.
        /// </summary>
        private void validateAndSendManualGain(string text)
        {
            double gain;
            bool parsed = double.TryParse(text.Replace("v", "").Trim(), out gain);

            if (parsed && gain >= 0 && gain <= 4095)
                sendManualGain(gain);
            else
                MessageBox.Show("Gain is out of Range\n(MIN: 0      MAX: 4095)", "Invalid Value", MessageBoxButton.OK, MessageBoxImage.Hand);

        }

        /// <summary>
        /// The cast truncates toward zero, so 12.9 is sent as "12".
        /// </summary>
        private void sendManualGain(double millivolts)
        {
            if (SystemCreator.rxChannel[intTag] != null)
            {
                SystemCreator.rxChannel[intTag].MANG = ((int)millivolts).ToString();
            }
        }

        /// <summary>
        /// rd.xbPLYB is updated even when no channel entry exists; the second tape gain channel is
        /// set to 100 or 0 only when intTricCount is above 0 and a tape channel exists at intTag
        /// (intTapeCount &gt; intTag).
        /// </summary>
        private void btnPlayback_Click(object sender, RoutedEventArgs e)
        {
            rd.xbPLYB = btnPlayback.IsChecked.Value;
            if (SystemCreator.rxChannel[intTag] != null)
            {
                if (rd.xbPLYB)
                {
                    SystemCreator.rxChannel[intTag].PLYB = "1";

                    if (SystemCreator.intTricCount > 0 && SystemCreator.intTapeCount > intTag)
                    {
                        SystemCreator.tapeChannel[intTag].TGAINCH2 = 100;
                    }
                }
                else
                {
                    SystemCreator.rxChannel[intTag].PLYB = "0";
                    if (SystemCreator.intTricCount > 0 && SystemCreator.intTapeCount > intTag)
                    {
                        SystemCreator.tapeChannel[intTag].TGAINCH2 = 0;
                    }
                }
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // had to do this because it is overwritten during WPF InitializeComponents ¯\_ツ_/¯
            txtFreq.Style = (Style)Application.Current.Resources["TextBoxRaised"];
        }


        #region Named map flash
        /// <summary>
        /// Each hover handler flashes one block of rcvrMap[0] for even intTag or rcvrMap[1] for odd
        /// intTag, and does nothing while setupWindow or its rxMap is null.
        /// </summary>
        private void SAW_Hover(object sender, MouseEventArgs e)
        {
            // Check for first or second rx
            int rx = 0;
            if (this.SystemCreator.setupWindow != null && this.SystemCreator.setupWindow.rxMap != null)
            {
                if (intTag % 2 == 1)
                    rx = 1;
                this.SystemCreator.setupWindow.rxMap.rcvrMap[rx].flash_SAW();
            }
        }

        private void AGC_Hover(object sender, MouseEventArgs e)
        {
            // Check for first or second rx
            int rx = 0;
            if (this.SystemCreator.setupWindow != null && this.SystemCreator.setupWindow.rxMap != null)
            {
                if (intTag % 2 == 1)
                    rx = 1;
                this.SystemCreator.setupWindow.rxMap.rcvrMap[rx].flash_AGC();
            }
        }

        private void tuner_Hover(object sender, MouseEventArgs e)
        {
            // Check for first or second rx
            int rx = 0;
            if (this.SystemCreator.setupWindow != null && this.SystemCreator.setupWindow.rxMap != null)
            {
                if (intTag % 2 == 1)
                    rx = 1;
                this.SystemCreator.setupWindow.rxMap.rcvrMap[rx].flash_Tuner();
            }
        }

        private void AM_Hover(object sender, MouseEventArgs e)
        {
            // Check for first or second rx
            int rx = 0;
            if (this.SystemCreator.setupWindow != null && this.SystemCreator.setupWindow.rxMap != null)
            {
                if (intTag % 2 == 1)
                    rx = 1;
                this.SystemCreator.setupWindow.rxMap.rcvrMap[rx].flash_AGC_AM();
            }
        }

        /// <summary>
        /// AFC hover flashes the tuner block, the same block as the frequency box.
        /// </summary>
        private void IF_Hover(object sender, MouseEventArgs e)
        {
            // Check for first or second rx
            int rx = 0;
            if (this.SystemCreator.setupWindow != null && this.SystemCreator.setupWindow.rxMap != null)
            {
                if (intTag % 2 == 1)
                    rx = 1;
                this.SystemCreator.setupWindow.rxMap.rcvrMap[rx].flash_Tuner();
            }
        }

        /// <summary>
        /// Shared leave handler for every hovered control; stops flashing on the map chosen by the
        /// same parity rule.
        /// </summary>
        private void Mouse_Leave(object sender, MouseEventArgs e)
        {
            int rx = 0;
            if (this.SystemCreator.setupWindow != null && this.SystemCreator.setupWindow.rxMap != null)
            {
                if (intTag % 2 == 1)
                    rx = 1;
                this.SystemCreator.setupWindow.rxMap.rcvrMap[rx].stopflash();
            }
        }
        #endregion

        /// <summary>
        /// Both Checked and Unchecked rescale the meter, so it follows the toggle in either
        /// direction.
        /// </summary>
        private void btnAGCZero_Unchecked(object sender, RoutedEventArgs e)
        {
            UpdateRSSIRange();
        }

        private void btnAGCZero_Checked(object sender, RoutedEventArgs e)
        {
            UpdateRSSIRange();
        }

        /// <summary>
        /// Public and callable from any thread: off the UI thread it re-runs itself synchronously
        /// through Dispatcher.Invoke and returns.
        /// </summary>
        public void UpdateRSSIRange()
        {
            if (!this.CheckAccess())
            {
                this.Dispatcher.Invoke(() =>
                {
                    UpdateRSSIRange();
                });
                return;
            }

            if (rd == null)
                return;

            try
            {
                // With AGC zero on and univChannel.ABSSI not "1", the meter spans -10 to 50;
                // otherwise it uses the configured strings from MainCreator.
                if (this.btnAGCZero != null && this.btnAGCZero.IsChecked.Value && SystemCreator.univChannel != null && SystemCreator.univChannel.ABSSI != "1")
                {
                    rd.xdRSSIMeterMax = 50;
                    rd.xdRSSIMeterMin = -10;
                }
                else
                {
                    // A null string converts to 0 without throwing; text that is not a number
                    // throws and falls through to the catch.
                    rd.xdRSSIMeterMax = Convert.ToDouble(SystemCreator.MainCreator.sRSSIMax);
                    rd.xdRSSIMeterMin = Convert.ToDouble(SystemCreator.MainCreator.sRSSIMin);
                }
            }
            catch
            {
                // Any exception in the block falls back to a meter span of -130 to 10.
                rd.xdRSSIMeterMax = 10;
                rd.xdRSSIMeterMin = -130;
            }
        }

        /// <summary>
        /// Index 0 sends Hi-Z and 1 sends Low-Z for the B input.
        /// </summary>
        private void cmbImp2_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbImp2.IsMouseOver && SystemCreator.rxChannel[intTag] != null)
            {
                SystemCreator.rxChannel[intTag].IMPB = cmbImp2.SelectedIndex.ToString();                
            }
        }

        private void cmbImp1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbImp1.IsMouseOver && SystemCreator.rxChannel[intTag] != null)
            {                
                SystemCreator.rxChannel[intTag].IMPA = cmbImp1.SelectedIndex.ToString();
            }
        }

        /// <summary>
        /// The item is identified by its x:Name: ON sends ATTN "1" and OFF sends "0", each clearing
        /// the other's check mark.
        /// </summary>
        private void Atten_Click(object sender, RoutedEventArgs e)
        {
            if (((MenuItem)sender).Name == "AttenON")
            {
                AttenOFF.IsChecked = false;
                if (SystemCreator.rxChannel[intTag] != null)
                    SystemCreator.rxChannel[intTag].ATTN = "1";
            }
            else
            {
                AttenON.IsChecked = false;
                if (SystemCreator.rxChannel[intTag] != null)
                    SystemCreator.rxChannel[intTag].ATTN = "0";
            }

        }

        /// <summary>
        /// Fires for code edits too, including the step buttons and validateFreq's restore, so the
        /// style marks any change since the last validation.
        /// </summary>
        private void txtFreq_TextChanged(object sender, TextChangedEventArgs e)
        {
            txtFreq.Style = (Style)Application.Current.Resources["TextBoxRaisedChanged"];
        }

        /// <summary>
        /// KeyUp counterpart of the drag handler: releasing any key while the slider has focus
        /// sends its current value.
        /// </summary>
        private void sldAFC_DragCompleted(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (SystemCreator.rxChannel[intTag] != null)
                SystemCreator.rxChannel[intTag].AFCM = sldAFC.Value.ToString();
        }

        /// <summary>
        /// The label text holds the Auto IF state, "IF BW" meaning off; clicks are ignored while
        /// rd.disableAutoIF is set.
        /// </summary>
        private void IFBW_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (rd.disableAutoIF)
                return;

            if (txtIFBW.Text == "IF BW")
            {
                txtIFBW.Text = "AUTO IF ON";
                if (SystemCreator.rxChannel[intTag] != null)
                    SystemCreator.rxChannel[intTag].AIFB = "1";

            }
            else
            {
                txtIFBW.Text = "IF BW";
                if (SystemCreator.rxChannel[intTag] != null)
                    SystemCreator.rxChannel[intTag].AIFB = "0";

            }
        }

        /// <summary>
        /// Sends the manual code "2" on the same AGCF command as Freeze, and "0" when released.
        /// </summary>
        private void btnAGCManual_Click(object sender, RoutedEventArgs e)
        {
            string act;
            if (btnAGCManual.IsChecked == true)
                act = "2";
            else
                act = "0";

            if (SystemCreator.rxChannel[intTag] != null)
                SystemCreator.rxChannel[intTag].AGCF = act;
        }

        /// <summary>
        /// Unchecking asks for confirmation; answering No checks the box again and sends nothing,
        /// while a checked box sends CATN "1".
        /// </summary>
        private void chkAttenuators_Click(object sender, RoutedEventArgs e)
        {
            if (chkAttenuators.IsChecked == false)
            {
                if (MessageBox.Show("Standard practice is to leave attenuators on. Are you sure you would like to turn attenuators off?",
                    "Attenuator Confirmation", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                {
                    if (SystemCreator.rxChannel[intTag] != null)
                        SystemCreator.rxChannel[intTag].CATN = "0";
                }
                else
                {
                    var src = e.Source as CheckBox;
                    src.IsChecked = true;
                }
            }
            else
            {
                if (SystemCreator.rxChannel[intTag] != null)
                    SystemCreator.rxChannel[intTag].CATN = "1";
            }
        }

        /// <summary>
        /// Sends the index as AGCF and stores it in rd.xintAGCF, the one-way source of this box's
        /// SelectedIndex, so the model matches the selection.
        /// </summary>
        private void cmbAGCFreeze_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbAGCFreeze.IsMouseOver && SystemCreator.rxChannel[intTag] != null)
            {
                SystemCreator.rxChannel[intTag].AGCF = cmbAGCFreeze.SelectedIndex.ToString();
                rd.xintAGCF = cmbAGCFreeze.SelectedIndex;
            }
        }
    }
}
