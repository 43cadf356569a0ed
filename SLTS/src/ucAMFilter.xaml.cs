/*
 * Sets the AM filter frequency, impedance and polarity of one receiver channel chosen by index.
 * The upper frequency limit is 30000, or 50000 when the receiver data reports an expanded AM
 * filter, and the tooltip is changed to match. The frequency box is bound one way to the receiver
 * data's xstrCAMF, so typed or stepped values reach the channel's CAMF only through validateFreq;
 * out-of-range or non-numeric text raises an error box and restores the bound value. The toggles
 * send "1" or "0" to the channel, and hovering over the box flashes this receiver's AM filter on
 * the map.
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
    /// Interaction logic for ucAMfilter.xaml
    /// </summary>
    public partial class ucAMFilter : UserControl
    {
        SystemLine systemCreator;
        int intRxNo;
        /// <summary>
        /// Receiver data at index iRx; bound as DataContext and used to restore the box when
        /// validation fails.
        /// </summary>
        ReceiverData rd;

        public ucAMFilter( SystemLine myCreator, int iRx)
        {
            InitializeComponent();
            systemCreator = myCreator;
            intRxNo = iRx;
            rd = systemCreator.RD[iRx];
            this.DataContext = rd;

            setHeader();

            // Only the tooltip text changes here; the limits themselves are taken from the same
            // flag in the step and validate methods.
            if (rd.xbHasExpandedAMFilter)
                txtFilter.ToolTip = "30 - 50,000";
        }

        /// <summary>
        /// A missing names list or an index beyond it is swallowed, leaving the header blank.
        /// </summary>
        void setHeader()
        {
            if(systemCreator.UCD != null)
            {
                try
                {
                    gpAM.Header = systemCreator.UCD.xstrRXNames[intRxNo];
                }
                catch { }
            }
        }

        /// <summary>
        /// Clamps to whichever limit the expanded flag selects: without it 30000.4 becomes 30000;
        /// with it the cap is 50000. A value above 30000 on a non-expanded receiver, such as 40000,
        /// is pulled down to 30000 by one click.
        /// </summary>
        void btnFreqUp_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                double xfreq = Convert.ToDouble(txtFilter.Text);
                xfreq += 1;
                if(xfreq > 30000 &&  !rd.xbHasExpandedAMFilter)
                {
                    xfreq = 30000;
                }
                else if( xfreq > 50000 && rd.xbHasExpandedAMFilter)
                {
                    xfreq = 50000;
                }
                txtFilter.Text = xfreq.ToString("0");
                validateFreq();
            }
            catch
            {

            }
            return;
        }

        void btnFreqDown_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                double xfreq = Convert.ToDouble(txtFilter.Text);
                xfreq -= 1;
                if(xfreq <= 30 )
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
        /// Accepts only whole numbers, so decimal text fails int.TryParse and is reported as
        /// invalid, not as out of limits.
        /// </summary>
        void validateFreq()
        {
            int iLtdFreq = rd.xbHasExpandedAMFilter ? 50000 : 30000;
            int iLwrFreq = 30;

            int result;
            if (int.TryParse(txtFilter.Text, out result))
            {
                if (result >= iLwrFreq && result <= iLtdFreq)
                {
                    // With a null channel slot a valid value is accepted but not sent anywhere.
                    if (systemCreator.rxChannel[intRxNo] != null)
                        systemCreator.rxChannel[intRxNo].CAMF = txtFilter.Text;
                }
                else
                {
                    MessageBox.Show("Value exceeds Limits", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    txtFilter.Text = rd.xstrCAMF;
                }
            }
            else
            {
                MessageBox.Show("Invalid Entry", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                txtFilter.Text = rd.xstrCAMF;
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
        /// Checked maps to "1" and unchecked to "0"; the toggle follows the receiver data's xbAMIP.
        /// </summary>
        void btnImpedance_Click(object sender, RoutedEventArgs e)
        {
            if (systemCreator.rxChannel[intRxNo] != null)
            {
                if (btnImpedance.IsChecked.GetValueOrDefault())
                {
                    systemCreator.rxChannel[intRxNo].AMIP = "1";
                }
                else
                {
                    systemCreator.rxChannel[intRxNo].AMIP = "0";
                }
            }
        }

        void btnPOl_Click(object sender, RoutedEventArgs e)
        {
            if (systemCreator.rxChannel[intRxNo] != null)
            {
                if (btnPOl.IsChecked.GetValueOrDefault())
                {
                    systemCreator.rxChannel[intRxNo].CAMP = "1";
                }
                else
                {
                    systemCreator.rxChannel[intRxNo].CAMP = "0";
                }
            }
        }

        /// <summary>
        /// Flashes only this receiver's entry on the map, and only once the setup window and its
        /// map exist; Mouse_Leave stops it under the same condition.
        /// </summary>
        void cmbRxAMfir_Hover(object sender, MouseEventArgs e)
        {
            if ((systemCreator.setupWindow != null) && (systemCreator.setupWindow.rxMap != null))
            {
                systemCreator.setupWindow.rxMap.rcvrMap[intRxNo].flashAMfir();
            }
        }

        void Mouse_Leave(object sender, MouseEventArgs e)
        {
            if ((systemCreator.setupWindow != null) && (systemCreator.setupWindow.rxMap != null))
            {
                systemCreator.setupWindow.rxMap.rcvrMap[intRxNo].stopflash();
            }
        }
    }
}
