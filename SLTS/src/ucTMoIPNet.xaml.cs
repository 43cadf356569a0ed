/*
 * Edits the address, mask and gateway of one TMoIPCardData, sets its time source and NTP server,
 * and shows its time and link status.
 * Pressing Return in an edit box runs a check that accepts only dotted IPv4 text, writes a changed
 * value to the card object and turns the commit border red. The Commit button raises
 * eventProgramIP, then re-runs all three checks, calls COMT_set on the card and sets the border
 * back to AliceBlue. Red therefore means values are written to the object but not yet committed.
 * The two read-only status boxes recolour their indicator squares by exact lookup in one shared
 * text-to-colour table.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Text.RegularExpressions;

namespace SLTS
{
    /// <summary>
    /// Interaction logic for ucTMoIPNet.xaml
    /// </summary>
    public partial class ucTMoIPNet : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Card data held for the life of the control; every check reads and writes the card values
        /// through its getTmoipCard member.
        /// </summary>
        TMoIPCardData tm;
        internal Double interval = 1000 ;

        private bool bADDR, bMASK, bGWAY;

        /// <summary>
        /// Called first when Commit is clicked, with this control as sender; it stays null while
        /// nobody has subscribed.
        /// </summary>
        public System.EventHandler eventProgramIP;

        /// <summary>
        /// Keys must match the status text exactly, including case and spaces. Text not in the
        /// table leaves the square at its last colour, so "IRIG C" keeps whatever was shown before.
        /// Full-duplex links map to green, half-duplex to yellow, and no link or errors to red.
        /// </summary>
        private Dictionary<string, System.Windows.Media.Color> statColor = new Dictionary<string, System.Windows.Media.Color>()
        {
            { "No Signal Detected", System.Windows.Media.Colors.Red },
            { "IRIG Error" , System.Windows.Media.Colors.Red },
            { "IRIG Warning" , System.Windows.Media.Colors.Yellow},
            { "IRIG A" , System.Windows.Media.Colors.LightGreen},
            { "IRIG B" , System.Windows.Media.Colors.LightGreen},
            { "IRIG G" , System.Windows.Media.Colors.LightGreen},
            { "NTP Lock" , System.Windows.Media.Colors.LightGreen},
            { "NTP Warning" , System.Windows.Media.Colors.Yellow},
            { "NTP Error" , System.Windows.Media.Colors.Red },
            { "1000FD" , System.Windows.Media.Colors.LightGreen  },
            { "1000HD", System.Windows.Media.Colors.Yellow},
            { "100FD", System.Windows.Media.Colors.LightGreen},
            { "100HD", System.Windows.Media.Colors.Yellow},
            { "10FD", System.Windows.Media.Colors.LightGreen},
            { "10HD", System.Windows.Media.Colors.Yellow},
            { "NoLink", System.Windows.Media.Colors.Red }
        };
        public ucTMoIPNet(TMoIPCardData tmCard)
        {
            InitializeComponent();
            tm = tmCard;
            // Makes the card data the binding source for the control and its children.
            DataContext = tm;
            // The time source list holds the single choice "IRIG".
            cmbTimeSrc.ItemsSource = new List<string>(){"IRIG"};
        }

        private void txtTimeStat_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // Checking ContainsKey first avoids the KeyNotFoundException the indexer would throw
            // for an unlisted status.
            if (statColor.ContainsKey(txtTimeStat.Text))
            {
                System.Windows.Media.SolidColorBrush brush = new System.Windows.Media.SolidColorBrush(statColor[txtTimeStat.Text]);
                rectColor.Fill = brush;
            }
        }

        private void validateADDR()
        {
            string sADDR = txtADDR.Text.Trim();
            // On failure the text is selected and focus stays in the box, and the card value is
            // left unchanged.
            if (!validateIP(sADDR))
            {
                MessageBox.Show("Invalid IP Address", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                txtADDR.SelectAll();
                txtADDR.Focus();
                return;
            }
            // A value is written only when it really changed, so pressing Return on an unchanged
            // address leaves the commit border as it is.
            if (sADDR != tm.getTmoipCard.ADDR)
            {
                tm.getTmoipCard.ADDR = sADDR;
                bdrCommit.Background = System.Windows.Media.Brushes.Red;
            }
        }

        private void txtADDR_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
        }

        private void txtADDR_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // bADDR is set only for edits made while the pointer is over the box, but the changed
            // style is applied on every text change.
            if (txtADDR.IsMouseOver)
            {
                bADDR = true;
            }
            txtADDR.Style = (Style)FindResource("TextBoxRaisedChanged");
        }

        private void txtADDR_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Only Return triggers the check, and the style resets to TextBoxRaised whether or not
            // the check passed.
            if (e.Key == System.Windows.Input.Key.Return)
            {
                validateADDR();
                txtADDR.Style = (Style)FindResource("TextBoxRaised");
            }
        }

        private void txtMASK_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                validateMask();
                txtMASK.Style = (Style)FindResource("TextBoxRaised");
            }
        }

        private void validateMask()
        {
            string sMASK = txtMASK.Text.Trim();
            if (!validateIP(sMASK))
            {
                // Unlike the address check, a failure here leaves selection and focus as they are.
                MessageBox.Show("Invalid Mask", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            if (sMASK != tm.getTmoipCard.MASK)
            {
                tm.getTmoipCard.MASK = sMASK;
                bdrCommit.Background = System.Windows.Media.Brushes.Red;
            }
        }

        private void txtMASK_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
        }

        private void txtMASK_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // The changed highlight appears only for edits made while the pointer is over the box.
            if (txtMASK.IsMouseOver)
            {
                txtMASK.Style = (Style)FindResource("TextBoxRaisedChanged");
            }
        }

        private void txtGWAY_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                // The gateway handler does not reset the box style after Return; only the address
                // and mask handlers do.
                validateGWAY();
            }
        }

        private void txtGWAY_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
        }

        private void validateGWAY()
        {
            string sGWAY = txtGWAY.Text.Trim();
            if (!validateIP(sGWAY))
            {
                MessageBox.Show("Invalid IP Address", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                txtGWAY.SelectAll();
                txtGWAY.Focus();
                return;
            }
            if (sGWAY != tm.getTmoipCard.GWAY)
            {
                tm.getTmoipCard.GWAY = sGWAY;
                bdrCommit.Background = System.Windows.Media.Brushes.Red;
            }
        }

        private void txtGWAY_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            if (txtGWAY.IsMouseOver)
            {
                txtGWAY.Style = (Style)FindResource("TextBoxRaisedChanged");
            }
        }

        private void btnCommit_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Subscribers run before the three checks below, so they see the card values as last
            // stored.
            if (eventProgramIP != null)
            {
                eventProgramIP(this, e);
            }
            // Each check runs on its own: one that fails shows its message and keeps its stored
            // value, and COMT_set below runs regardless.
            validateADDR();
            validateGWAY();
            validateMask();
            tm.getTmoipCard.COMT_set();
            // Returns the border to its idle colour, clearing the pending mark set by the checks.
            bdrCommit.Background = System.Windows.Media.Brushes.AliceBlue ;
        }

        private void cmbTimeSrc_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Only a selection made with the pointer over the box is sent, as its list index; a
            // selection set through the binding from the card only changes the display.
            if (cmbTimeSrc.IsMouseOver)
            {
                tm.getTmoipCard.TSRC = cmbTimeSrc.SelectedIndex.ToString();
            }
        }

        private bool validateIP(string IP)
        {
            if (Regex.Match(IP, @"^0*([1-9]?\d|1\d\d|2[0-4]\d|25[0-5])\.0*([1-9]?\d|1\d\d|2[0-4]\d|25[0-5])\.0*([1-9]?\d|1\d\d|2[0-4]\d|25[0-5])\.0*([1-9]?\d|1\d\d|2[0-4]\d|25[0-5])$").Success) // Regex From Microsoft https://msdn.microsoft.com/en-us/library/ff650303.aspx
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private void UserControl_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            txtADDR.Style = (Style)FindResource("TextBoxRaised");
            txtMASK.Style = (Style)FindResource("TextBoxRaised");
            txtGWAY.Style = (Style)FindResource("TextBoxRaised");

            // Because the handlers are attached here rather than in the markup, text changes made
            // before this runs do not mark a box as changed.
            txtADDR.TextChanged += new System.Windows.Controls.TextChangedEventHandler(txtADDR_TextChanged);
            txtMASK.TextChanged += new System.Windows.Controls.TextChangedEventHandler(txtMASK_TextChanged);
            txtGWAY.TextChanged += new System.Windows.Controls.TextChangedEventHandler(txtGWAY_TextChanged);
        }

        private void txtNTP_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
        }

        private void txtNTP_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                validateNTP();
            }
        }

        private void validateNTP()
        {
            string sNTP = txtNTP.Text.Trim();
            if (!validateIP(sNTP))
            {
                MessageBox.Show("Invalid NTP Server Address", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // Sent as NTPS; an unchanged address is not sent again.
            if (sNTP != tm.getTmoipCard.NTP)
            {
                tm.getTmoipCard.NTP = sNTP;
            }
        }

        private void txtNTP_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            validateNTP();
        }

        private void txtPhys_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // Uses the same lookup as the time status, driving the link square; for example,
            // "100HD" shows yellow and "NoLink" red.
            if (statColor.ContainsKey(txtPhys.Text))
            {
                System.Windows.Media.SolidColorBrush brush = new System.Windows.Media.SolidColorBrush(statColor[txtPhys.Text]);
                rectColorLink.Fill = brush;
            }
        }
    }
}
