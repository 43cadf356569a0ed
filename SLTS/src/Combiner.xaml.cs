/*
 * Builds the combiner settings panel for one channel. It fills the choice lists, binds the
 * controls to that channel's CombinerData, and adapts which panels show to the combiner type. It
 * then turns each user change into a string command on the matching channel object. The
 * constructor's order matters, because loadBoxes reads the card list from SystemCreator before the
 * data context is set. Every handler looks up SystemCreator.cmbChannel at intTag and does nothing
 * when that entry is null; most selection handlers also require the mouse to be over the box, so
 * changes made by binding or loading are not sent back.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace SLTS
{
    /// <summary>
    /// Interaction logic for Combiner.xaml
    /// </summary>
    public partial class Combiner : UserControl
    {
        /// <summary>
        /// Settings for this channel, taken from SystemCreator.CD at intTag and used as the data
        /// context.
        /// </summary>
        private CombinerData cd;
        public SystemLine SystemCreator;                  //Access to Create routine
        public Demodulation Demod;                       //Access to Create routine
        /// <summary>
        /// Index of this channel in both SystemCreator.CD and SystemCreator.cmbChannel, so the two
        /// lists must line up.
        /// </summary>
        private int intTag;

        public Combiner(SystemLine myCreator, int iTag)
        {
            InitializeComponent();

            SystemCreator = myCreator;                       //Reference to Created Config Class
            intTag = iTag;
            // Runs before cd is assigned; loadBoxes only reads SystemCreator, so SystemCreator
            // must be set first.
            loadBoxes();
            cd = SystemCreator.CD[iTag];
            this.DataContext = cd;
        }

        /// <summary>
        /// Fills the fixed choice lists and picks the slope choices from the installed cards. bR
        /// becomes 1 when an SCR card reports a firmware version containing R, and 2 when a 603
        /// card lists a firmware named T603S. bR is never reset to 0, so with several matching
        /// cards the last one decides; for example, an SCR card with an R version followed by a
        /// T603S card gives 2 and the four-entry list.
        /// </summary>
        private void loadBoxes()
        {
            int bR = 0;

            //Load derivative Boxes
            this.cmbPol0.ItemsSource = new List<string> { "POS", "NEG" };
            this.cmbPol1.ItemsSource = new List<string> { "POS", "NEG" };

            foreach (CardData cData in SystemCreator.CRD)
            {
                if (cData.xstrPN.Contains("SCR"))
                {
                    System.Collections.Specialized.StringCollection sTmp = cData.xstrFWVer;
                    foreach (string s in sTmp)
                    {
                        if (s.Contains ("R"))
                        {
                            bR = 1;
                            // Leaves only the version loop; the card loop goes on and a later card
                            // can still change bR.
                            break;
                        }

                    }
                }
                else if (cData.xstrPN.Contains("603"))
                {
                    System.Collections.Specialized.StringCollection sTmp = cData.xstrFWName;
                    foreach (string s in sTmp)
                    {
                        if (s.Contains("T603S"))
                        {
                            bR = 2;
                        }
                    }
                }

            }

            // The slope handlers send SelectedIndex, so the code for a choice depends on the list
            // in use: 14.5 dB/V is index 3 when bR is 2 but index 0 when bR is 1.
            switch (bR)
            {
                case 2:
                    this.cmbSlope0.ItemsSource = new List<string> { "50 dB/V", "20 dB/V", "10 dB/V", "14.5 dB/V" };
                    this.cmbSlope1.ItemsSource = new List<string> { "50 dB/V", "20 dB/V", "10 dB/V", "14.5 dB/V" };
                    break;
                case 1:
                    this.cmbSlope0.ItemsSource = new List<string> { "14.5 dB/V" };
                    this.cmbSlope1.ItemsSource = new List<string> { "14.5 dB/V" };
                    break;
                default:
                    this.cmbSlope0.ItemsSource = new List<string> { "50 dB/V", "20 dB/V", "10 dB/V" };
                    this.cmbSlope1.ItemsSource = new List<string> { "50 dB/V", "20 dB/V", "10 dB/V" };
                    break;
            }
            // The impedance and weighting handlers go by position: High and AGC send 0, Low and
            // DQM send 1.
            this.cmbImp0.ItemsSource = new List<string> { "High", "Low" };
            this.cmbImp1.ItemsSource = new List<string> { "High", "Low" };
            this.cmbWeightSrc.ItemsSource = new List<string> { "AGC", "DQM" };

        }
        private void unWireAll()
        {
            //All wireable Events that can invoke an outside Event
            //These can cascade, so need to prevent that
            cmbCombMode.SelectionChanged -= new SelectionChangedEventHandler(cmbCombMode_SelectionChanged);
            cmbPol0.SelectionChanged -= new SelectionChangedEventHandler(cmbPol0_SelectionChanged);
            cmbPol1.SelectionChanged -= new SelectionChangedEventHandler(cmbPol1_SelectionChanged);
            cmbSlope0.SelectionChanged -= new SelectionChangedEventHandler(cmbSlope0_SelectionChanged);
            cmbSlope1.SelectionChanged -= new SelectionChangedEventHandler(cmbSlope1_SelectionChanged);
        }
        private void reWireAll()
        {
            //All wireable Events that can invoke an outside Event
            //These are to Disable while things are loading
            cmbCombMode.SelectionChanged += new SelectionChangedEventHandler(cmbCombMode_SelectionChanged);
            cmbPol0.SelectionChanged += new SelectionChangedEventHandler(cmbPol0_SelectionChanged);
            cmbPol1.SelectionChanged += new SelectionChangedEventHandler(cmbPol1_SelectionChanged);
            cmbSlope0.SelectionChanged += new SelectionChangedEventHandler(cmbSlope0_SelectionChanged);
            cmbSlope1.SelectionChanged += new SelectionChangedEventHandler(cmbSlope1_SelectionChanged);
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Sets the held channel-1 AGC maximum in cd back to -100.0.
        /// </summary>
        private void AGC1Reset_Click(object sender, RoutedEventArgs e)
        {

            cd.xdAGC1Max = -100.0;
        }

        /// <summary>
        /// Same as AGC1Reset_Click, for the channel-2 maximum.
        /// </summary>
        private void AGC2Reset_Click(object sender, RoutedEventArgs e)
        {
            cd.xdAGC2Max = -100.0;
        }

        /// <summary>
        /// Adjusts the layout to the combiner type, testing the flags in order so only the first
        /// true one applies. Some panels are hidden directly, while the BSS and Balance panels are
        /// switched through cd properties. With no known type only the Balance flag is cleared, and
        /// the BSS flag keeps whatever value cd already holds. Hidden panels still keep their space
        /// in the layout.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (cd.xbIsPCDC601)
            {
                CH1Z_Panel.Visibility = Visibility.Hidden;
                CH2Z_Panel.Visibility = Visibility.Hidden;
                cd.xbBSSPanelVisibility = false;
                cd.xbBalancePanelVisibility = false;
                AGCZ_Panel.Visibility = Visibility.Hidden;
                AGC_Grid.Visibility = Visibility.Hidden;
            }
            else if (cd.xbIsPCDC602)
            {
                CH1Z_Panel.Visibility = Visibility.Hidden;
                CH2Z_Panel.Visibility = Visibility.Hidden;
                cd.xbBSSPanelVisibility = true;
                cd.xbBalancePanelVisibility = true;
                AGCIA_Panel.Visibility = Visibility.Hidden;
                AGCIB_Panel.Visibility = Visibility.Hidden;
                Impedance_Panel.Visibility = Visibility.Hidden;
            }
            else if ((cd.xbIsR6080DigitalCombiner) || (cd.xbIsNGRDigitalCombiner))
            {
                CH1Z_Panel.Visibility = Visibility.Hidden;
                CH2Z_Panel.Visibility = Visibility.Hidden;
                cd.xbBalancePanelVisibility = true;
                cd.xbBSSPanelVisibility = false;
            }
            else
            {
                cd.xbBalancePanelVisibility = false;
            }

        }

        /// <summary>
        /// Sends the mode position as CMOD, so the second entry sends 1. The IsMouseOver test skips
        /// selection changes made while the pointer is elsewhere, such as those from binding when
        /// the panel loads.
        /// </summary>
        private void cmbCombMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if(cmbCombMode.IsMouseOver)
                if (SystemCreator.cmbChannel[this.intTag] != null)
                {
                    SystemCreator.cmbChannel[this.intTag].CMOD = cmbCombMode.SelectedIndex.ToString();
                }
        }
        /// <summary>
        /// Sends POS as 0 and NEG as 1 on POLA for the first input.
        /// </summary>
        private void cmbPol0_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if(this.cmbPol0.IsMouseOver)
                if (SystemCreator.cmbChannel[this.intTag] != null)
                {

                    SystemCreator.cmbChannel[this.intTag].POLA = cmbPol0.SelectedIndex.ToString();
                }
        }
        /// <summary>
        /// Sends the first input's slope position as SLPA; see loadBoxes for what each position
        /// means.
        /// </summary>
        private void cmbSlope0_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if(this.cmbSlope0.IsMouseOver)
                if (SystemCreator.cmbChannel[this.intTag] != null)
                    SystemCreator.cmbChannel[this.intTag].SLPA = this.cmbSlope0.SelectedIndex.ToString();
        }

        /// <summary>
        /// Same as cmbPol0_SelectionChanged, but sends POLB for the second input.
        /// </summary>
        private void cmbPol1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if(this.cmbPol1.IsMouseOver)
                if (SystemCreator.cmbChannel[this.intTag] != null)
                    SystemCreator.cmbChannel[this.intTag].POLB = this.cmbPol1.SelectedIndex.ToString();
        }

        /// <summary>
        /// Sends the second input's slope position as SLPB.
        /// </summary>
        private void cmbSlope1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if(this.cmbSlope1.IsMouseOver)
                if (SystemCreator.cmbChannel[this.intTag] != null)
                    SystemCreator.cmbChannel[this.intTag].SLPB = this.cmbSlope1.SelectedIndex.ToString();
        }

        /// <summary>
        /// The Rx1 button writes CHZ2 and the Rx0 button writes CHZ1, so button numbers start at 0
        /// and command numbers at 1. IsChecked == true treats an unset state as off and sends 0.
        /// </summary>
        private void btnRx1Zero_Click(object sender, RoutedEventArgs e)
        {
            if (SystemCreator.cmbChannel[this.intTag] != null)
            {
                if(this.btnRx1Zero.IsChecked == true)
                    SystemCreator.cmbChannel[this.intTag].CHZ2 = "1";
                else
                    SystemCreator.cmbChannel[this.intTag].CHZ2 = "0";
            }

        }

        private void btnRx0Zero_Click(object sender, RoutedEventArgs e)
        {
            if (SystemCreator.cmbChannel[this.intTag] != null)
            {
                if(this.btnRx0Zero.IsChecked == true)
                    SystemCreator.cmbChannel[this.intTag].CHZ1 = "1";
                else
                    SystemCreator.cmbChannel[this.intTag].CHZ1 = "0";
            }

        }
        /// <summary>
        /// Sends the AGC zero state as CHZC, 1 when checked and 0 otherwise.
        /// </summary>
        private void btnAGCZero_Click(object sender, RoutedEventArgs e)
        {
            if (SystemCreator.cmbChannel[this.intTag] != null)
            {
                if (this.btnAGCZero.IsChecked == true)
                    SystemCreator.cmbChannel[this.intTag].CHZC = "1";
                else
                    SystemCreator.cmbChannel[this.intTag].CHZC = "0";
            }
        }


        /// <summary>
        /// Flashes the AGC part of the receiver map while the pointer is over this area. Both
        /// setupWindow and its rxMap must exist, otherwise nothing happens.
        /// </summary>
        private void cmbAGC_Hover(object sender, MouseEventArgs e)
        {
            if (SystemCreator.setupWindow != null)
            {
                if (SystemCreator.setupWindow.rxMap != null)
                    SystemCreator.setupWindow.rxMap.cmbMap.flash_AM_AGC();
            }

        }

        /// <summary>
        /// Flashes the combiner part of the receiver map under the same conditions.
        /// </summary>
        private void combiner_Hover(object sender, MouseEventArgs e)
        {
            if (SystemCreator.setupWindow != null)
            {
                if (SystemCreator.setupWindow.rxMap != null)
                    SystemCreator.setupWindow.rxMap.cmbMap.flash_Combiner();
            }
        }

        /// <summary>
        /// Stops any flash started by the two hover handlers.
        /// </summary>
        private void Mouse_Leave(object sender, MouseEventArgs e)
        {
            if (SystemCreator.setupWindow != null)
            {
                if (SystemCreator.setupWindow.rxMap != null)
                    SystemCreator.setupWindow.rxMap.cmbMap.stopflash();
            }
        }

        /// <summary>
        /// Sends the BSS toggle as CVMD, 1 when checked and 0 otherwise.
        /// </summary>
        private void btnBSS_Click(object sender, RoutedEventArgs e)
        {
            if (SystemCreator.cmbChannel[this.intTag] != null)
            {
                if (this.btnBSS.IsChecked == true)
                    SystemCreator.cmbChannel[this.intTag].CVMD = "1";
                else
                    SystemCreator.cmbChannel[this.intTag].CVMD = "0";
            }
        }




        /// <summary>
        /// Sends the balance toggle as ABAL in the same 1 or 0 form.
        /// </summary>
        private void btnBAL_Click(object sender, RoutedEventArgs e)
        {
            if (SystemCreator.cmbChannel[this.intTag] != null)
            {
                if (this.btnBAL.IsChecked == true)
                    SystemCreator.cmbChannel[this.intTag].ABAL = "1";
                else
                    SystemCreator.cmbChannel[this.intTag].ABAL = "0";
            }

        }

        /// <summary>
        /// Unlike the other boxes, this handler has no IsMouseOver test, so any selection change is
        /// sent as IMPA, including one from binding. Index 0 (High) sends 0, and any other index
        /// sends 1, even -1 for no selection.
        /// </summary>
        private void cmbImp0_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (SystemCreator.cmbChannel[this.intTag] != null)
            {
                if (this.cmbImp0.SelectedIndex == 0)
                    SystemCreator.cmbChannel[this.intTag].IMPA = "0";
                else
                    SystemCreator.cmbChannel[this.intTag].IMPA = "1";
            }

        }

        /// <summary>
        /// Same mapping for the second input, sent as IMPB.
        /// </summary>
        private void cmbImp1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (SystemCreator.cmbChannel[this.intTag] != null)
            {
                if (this.cmbImp1.SelectedIndex == 0)
                    SystemCreator.cmbChannel[this.intTag].IMPB = "0";
                else
                    SystemCreator.cmbChannel[this.intTag].IMPB = "1";
            }

        }

        /// <summary>
        /// Sends AGC as 0 and DQM as 1 on CWSR, but only for changes made with the mouse over the
        /// box.
        /// </summary>
        private void cmbWeightSrc_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.cmbWeightSrc.IsMouseOver)
                if (SystemCreator.cmbChannel[this.intTag] != null)
                    SystemCreator.cmbChannel[this.intTag].CWSR = cmbWeightSrc.SelectedIndex.ToString();
        }
    }
}
