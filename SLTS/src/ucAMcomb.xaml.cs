/*
 * Sets the AM filter frequency, impedance and polarity of one combiner channel chosen by index.
 * The frequency box shows the combiner data's xstrCAMF through a one-way binding, so edits reach
 * the channel only through validateFreq, which is run by Enter, losing focus and the step buttons.
 * validateFreq accepts whole numbers from 30 to 30000 and sends the text to the channel's CAMF;
 * anything else raises an error box and puts the bound value back. The toggles send "1" or "0"
 * straight to the channel, and hovering over the box makes the combiner map flash its AM filter.
 */
using SLTS.User_Controls;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace SLTS
{
    /// <summary>
    /// Interaction logic for ucAMcomb.xaml
    /// </summary>
    public partial class ucAMcomb : UserControl
    {
        SystemLine systemCreator;
        /// <summary>
        /// Combiner data at index iCmb; also the DataContext, and the fallback text when validation
        /// fails.
        /// </summary>
        internal CombinerData cd;
        int iTag;

        public ucAMcomb(SystemLine myCreator, int iCmb)
        {
            InitializeComponent();
            systemCreator = myCreator;
            cd = systemCreator.CD[iCmb];
            iTag = iCmb;
            this.DataContext = cd;

            setHeader();
        }

        /// <summary>
        /// Any exception, such as a missing or too short names list, is swallowed and the header
        /// stays blank.
        /// </summary>
        void setHeader()
        {
            if (systemCreator.UCD != null)
            {
                try
                {
                    gpAM.Header = systemCreator.UCD.xstrCMBNames[iTag];
                }
                catch { }
            }
        }

        void btnFreqUp_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                double xfreq = Convert.ToDouble(txtFilter.Text);
                xfreq += 1;
                if (xfreq >= 30000)
                {
                    xfreq = 30000;
                }
                txtFilter.Text = xfreq.ToString("0");
                validateFreq();
            }
            catch
            {

            }
            return;
        }

        /// <summary>
        /// The floor clamp means stepping down from 30 stays at 30; a non-numeric box is left
        /// unchanged.
        /// </summary>
        void btnFreqDown_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                double xfreq = Convert.ToDouble(txtFilter.Text);
                xfreq -= 1;
                if (xfreq <= 30)
                {
                    xfreq = 30;
                }
                txtFilter.Text = xfreq.ToString("0");
                validateFreq();
            }
            catch
            {

            }
            return;
        }

        /// <summary>
        /// int.TryParse rejects decimal text, so "100.5" typed into the box is an invalid entry
        /// rather than being rounded.
        /// </summary>
        void validateFreq()
        {
            int iLtdFreq = 30000;
            int iLwrFreq = 30;

            int result;
            if (int.TryParse(txtFilter.Text, out result))
            {
                if (result >= iLwrFreq && result <= iLtdFreq)
                {
                    // When the channel slot is null, a valid value is accepted silently and
                    // nothing is sent.
                    if (systemCreator.cmbChannel[iTag] != null)
                        systemCreator.cmbChannel[iTag].CAMF = txtFilter.Text;
                }
                else
                {
                    MessageBox.Show("Value exceeds Limits", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    txtFilter.Text = cd.xstrCAMF;
                }
            }
            else
            {
                MessageBox.Show("Invalid Entry", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                txtFilter.Text = cd.xstrCAMF;
            }
        }

        void txtFilter_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                validateFreq();
            }
        }

        void txtFilter_LostFocus(object sender, RoutedEventArgs e)
        {
            validateFreq();
        }

        /// <summary>
        /// The toggle's checked state is mapped to "1" and unchecked to "0"; nothing is sent when
        /// the channel slot is null.
        /// </summary>
        void btnPOl_Click(object sender, RoutedEventArgs e)
        {
            if (systemCreator.cmbChannel[iTag] != null)
            {
                if (btnPOl.IsChecked.GetValueOrDefault())
                {
                    systemCreator.cmbChannel[iTag].CAMP = "1";
                }
                else
                {
                    systemCreator.cmbChannel[iTag].CAMP = "0";
                }
            }
        }

        void btnImpedance_Click(object sender, RoutedEventArgs e)
        {
            if (systemCreator.cmbChannel[iTag] != null)
            {
                if (btnImpedance.IsChecked.GetValueOrDefault())
                {
                    systemCreator.cmbChannel[iTag].AMIP = "1";
                }
                else
                {
                    systemCreator.cmbChannel[iTag].AMIP = "0";
                }
            }
        }
        /// <summary>
        /// Only acts once the setup window and its map exist; Mouse_Leave stops the flash under the
        /// same condition.
        /// </summary>
        void cmbAMfir_Hover(object sender, MouseEventArgs e)
        {
            if ((systemCreator.setupWindow != null) && (systemCreator.setupWindow.rxMap != null))
            {
                systemCreator.setupWindow.rxMap.cmbMap.flash_AM_FIR();
            }
        }

        void Mouse_Leave(object sender, MouseEventArgs e)
        {
            if ((systemCreator.setupWindow != null) && (systemCreator.setupWindow.rxMap != null))
            {
                systemCreator.setupWindow.rxMap.cmbMap.stopflash();
            }
        }
    }
}
