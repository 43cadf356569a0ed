/*
 * Lets a user edit one channel's settings and writes each accepted value, as a string, to the
 * object returned by tmd.getTmoipChannel. Combo boxes are filled in a fixed order, and when the
 * user changes one with the pointer over it, the handler sends its selected index or a mapped enum
 * value. Text boxes are range-checked on Enter and, for most fields, on losing focus; rejected
 * input raises an error box and is not sent. Each edit switches a text box to the
 * "TextBoxRaisedChanged" style, and running its validation restores "TextBoxRaised". The header
 * and buffering choices also set visibility flags on tmd, which is the DataContext.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;



namespace SLTS
{
    /// <summary>
    /// Interaction logic for ucTMoIPCh.xaml
    /// </summary>
    public partial class ucTMoIPCh : UserControl
    {
        ////// Declarations /////
        #region “Declarations”
        private int iTag;                                   // BindingExpression tag

        private int iCard;

        public SystemLine SystemCreator;                    // Test System Instrument Creator

        /// <summary>
        /// The handlers that check getTmoipChannel for null drop the value when it is null.
        /// </summary>
        public TMoIPChannelData tmd;                        // TMoIP Channel Data Object

        private bool txtRMIPChanged = false;                          // Flag to indicate RMIP text box has changed

        /// <summary>
        /// The cmbDSIN handler builds these names as "DMD_" + digit + "_" + side, so renaming a
        /// member stops that selection from being sent. Each value is 2 × (number − 1), plus 1 for
        /// side B.
        /// </summary>
        enum DMD_SRC_VAL
        {
            DMD_1_A = 0x00, DMD_1_B = 0x01,
            DMD_2_A = 0x02, DMD_2_B = 0x03,
            DMD_3_A = 0x04, DMD_3_B = 0x05
        }
        #endregion

        // Constructor///
        #region “Constructor”
        public ucTMoIPCh(TMoIPChannelData tmCh)
        {
            InitializeComponent();
            tmd = tmCh;
            // The channel data is set as DataContext before the lists are filled, so the XAML
            // resolves against this tmd.
            this.DataContext = tmd;
            loadBoxes();
        }
        #endregion

        private void loadBoxes()
        {
            // Several handlers send SelectedIndex as the setting, so the order of each list is the
            // value sent. For example, "Multicast" is sent as "2", and validateRMIP treats index 2
            // as multicast.
            cmbPROT.ItemsSource = new List<string> { "UDP", "RUDP", "Multicast" };
            cmbHEAD.ItemsSource = new List<string> { "CH10", "RCC 218-10", "RCC 218-20", "Cortex TMoIP" };
            cmbINPZ.ItemsSource = new List<string> { "50 Ω", "75 Ω", "High-Z" };
            cmbBUFF.ItemsSource = new List<string> { "Min. Latency", "Max. BW", "Per PCM Frame", "Bytes Per Packet" };
            cmbDSIN.ItemsSource = new List<string> { "CH1 A", "CH1 B", "CH2 A", "CH2 B", "CH3 A", "CH3 B" };
            cmbFrameSynceAlignment.ItemsSource = new List<string> { "Packed", "Byte Aligned" };
            cmbFsFrameMode.ItemsSource = new List<string> { "Per Words", "Per Bits" };
        }


        #region “User Controller”
       
        private void btnFLOW_Click(object sender, RoutedEventArgs e)
        {
            if(tmd.getTmoipChannel != null)
            { 
                 // IsChecked is a nullable bool, so both unchecked and indeterminate send "0".
                 if (btnFLOW.IsChecked == true)
                {
                    tmd.getTmoipChannel.FLOW = "1";
                }
                else
                {
                    tmd.getTmoipChannel.FLOW = "0";
                }
            }
        }

        

        private void txtRMIP_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter validates at once. Any other key marks the box as edited, so that a later loss
            // of focus validates it.
            if (e.Key == Key.Enter)
            {                
                validateRMIP();                
            }
            else
            {
                txtRMIPChanged = true;
            }
        }
        private void txtRMIP_LostFocus(object sender, RoutedEventArgs e)
        {
            // Leaving the box without typing skips validation and its error box.
            if (txtRMIPChanged)
                validateRMIP();
        }

        private void txtRMIP_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Flags the box as holding text not yet sent.
            txtRMIP.Style = (Style)FindResource("TextBoxRaisedChanged");
        }

        private void validateRMIP()
        {
            string sIP = txtRMIP.Text;
            //Validate IP string from   https://www.codeproject.com/Questions/1118593/Validate-IP-address-using-Regex
            if(cmbPROT.SelectedIndex != 2)
            { 
                if (Regex.Match(sIP, @"^(([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])\.){3}([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])$").Success)
                {
                    if (tmd.getTmoipChannel != null)
                    {
                        tmd.getTmoipChannel.RMIP = sIP;
                    }
                }
                else
                {
                    // Selecting the text and refocusing leaves the bad entry ready to retype.
                    MessageBox.Show("Invalid IP Address", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    txtRMIP.SelectAll();
                    txtRMIP.Focus();
                }

            }
            else
            {
                if (Regex.Match(sIP, @"^(([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])\.){3}([0-9]|[1-9][0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])$").Success)
                {
                    int iDotIndex = sIP.IndexOf(".");
                    int iMIP = Convert.ToInt32(sIP.Substring(0, iDotIndex));
                    if (iMIP >= 224 && iMIP <= 239)
                    {
                        if (tmd.getTmoipChannel != null)
                        {
                            tmd.getTmoipChannel.RMIP = sIP;
                        }
                    }
                    else
                    {
                        MessageBox.Show("Invalid IP Address", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
                else
                {
                    MessageBox.Show("Invalid IP Address", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                }

            }
            // The style is reset and the flag cleared whether or not the address was accepted.
            txtRMIP.Style = (Style)FindResource("TextBoxRaised");
            txtRMIPChanged = false;
        }

        private void cmbPROT_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            
            // Only a selection made while the pointer is over the box is sent. A selection set
            // from code or from the keyboard with the pointer elsewhere only changes the display.
            if (cmbPROT.IsMouseOver)
            {
                if (tmd.getTmoipChannel != null)
                {
                    // UDP is sent as "0", RUDP as "1" and Multicast as "2".
                    tmd.getTmoipChannel.PROT = (cmbPROT.SelectedIndex).ToString();
                }
            }
        }
        private void cmbHEAD_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The displayed text is mapped to a DataHeaderOptions value, and that enum's integer
            // value is what the instrument receives.
            TMoIPChannelData.DataHeaderOptions sHEAD = tmd.GetDataHeaderOptionFromComboBoxSelection(cmbHEAD.SelectedItem.ToString());
            if (cmbHEAD.IsMouseOver)
            {
                
                if (tmd.getTmoipChannel != null)
                {
                    tmd.getTmoipChannel.HEAD = ((int)sHEAD).ToString();
                }
            }

            if(tmd != null)
            { 
                // This runs for every selection, including ones not sent, so the CH10 flag always
                // follows the displayed header.
                tmd.xbCH10Visibility = (sHEAD == TMoIPChannelData.DataHeaderOptions.CH10);
            }

        }
        private void txtMTUS_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                validateMTUS();
            }
        }

        private void txtMTUS_LostFocus(object sender, RoutedEventArgs e)
        {
            // Unlike the address box, this validates on every loss of focus, even without an edit.
            validateMTUS();
        }

        private void txtMTUS_TextChanged(object sender, TextChangedEventArgs e)
        {
            txtMTUS.Style = (Style)FindResource("TextBoxRaisedChanged");

        }

        private void validateMTUS()
        {
            // AllowThousands with the invariant culture accepts "1,200" as 1200. It rejects a
            // sign, surrounding spaces and decimals, so " 1200" and "-1" fail.
            if (int.TryParse(txtMTUS.Text, NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out int iMTUS) && iMTUS <= 1500 && iMTUS >= 1000)
            {

                if (tmd.getTmoipChannel != null)
                {
                    tmd.getTmoipChannel.MTUS = iMTUS.ToString();
                }
            }
            else
            {
                MessageBox.Show("Invalid MTU Size\n Valid Range: 1000 - 1500", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            txtMTUS.Style = (Style)FindResource("TextBoxRaised");
        }

        private void cmbBUFF_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbBUFF.IsMouseOver)
            {
                if (tmd.getTmoipChannel != null)
                { 
                    // The index is sent as the buffering mode, for example "3" for "Bytes Per
                    // Packet".
                    tmd.getTmoipChannel.BUFF = (cmbBUFF.SelectedIndex).ToString();
                }
            }


            if(tmd.isFsAvail)
            {
                // Frame-sync fields are shown only for "Per PCM Frame" (index 2), and only when
                // tmd reports frame sync as available. The status border is highlighted while they
                // show.
                tmd.xbFsVisibility = (cmbBUFF.SelectedIndex == 2);
                borderFSStat.Background = (tmd.xbFsVisibility) ? Brushes.AliceBlue : this.Background;
            }

            // Runs for every selection, so the bytes-per-packet field tracks the displayed mode.
            tmd.xbBytesPerPacketVisibility = cmbBUFF.SelectedIndex == 3;
        }

        private void cmbDSIN_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if(cmbDSIN.IsMouseOver)
            {
                if(tmd.getTmoipChannel != null)
                { 
                    // For example, "CH2 B" contains "2" but not "1", so the number is "2". It has
                    // no "A" but has a "B", so the name is "DMD_2_B", which is 0x03 and is sent as
                    // "3".
                    string selected = cmbDSIN.SelectedItem?.ToString() ?? string.Empty;
                    string channelNum = new[] { "1", "2", "3" }.FirstOrDefault(selected.Contains);
                    string channelSource = selected.Contains("A") ? "A" : selected.Contains("B") ? "B" : null;
                    // A null selection yields an empty string, so no number matches and nothing is
                    // sent.
                    if (channelNum != null && channelSource != null && Enum.TryParse("DMD_" + channelNum + "_" + channelSource, out DMD_SRC_VAL ret))
                    {
                        tmd.getTmoipChannel.DSIN = ((int)ret).ToString();
                    }
                }
            }
        }

        private void cmbINPZ_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbINPZ.IsMouseOver)
            {
                if (tmd.getTmoipChannel != null)
                {
                    // "50 Ω" is sent as "0", "75 Ω" as "1" and "High-Z" as "2".
                    tmd.getTmoipChannel.INPZ = (cmbINPZ.SelectedIndex).ToString();
                }
            }
        }


        private void btnReset_Click(object sender, RoutedEventArgs e)
        {
            tmd.getTmoipChannel?.ICLR_set();
        }
        private void txtPORT_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                validatePort();
            }
        }

        private void validatePort()
        {
            // Same parsing rules as the MTU box. For example, "5,000" is sent as "5000" and "80"
            // is rejected.
            if(int.TryParse(txtPORT.Text, NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out int iPORT) && iPORT >= 1500 && iPORT <= 65535)
            {
                if (tmd.getTmoipChannel != null)
                {
                    tmd.getTmoipChannel.PORT = iPORT.ToString();
                }
            }
            else
            {
                MessageBox.Show("Invalid Port\n Valid Range: 1500 - 65535", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            // The port is validated only on Enter, so the changed style stays until Enter is
            // pressed.
            txtPORT.Style = (Style)FindResource("TextBoxRaised");
        }
        private void txtPORT_LostFocus(object sender, RoutedEventArgs e)
        {
            //Setting is there is keys are pressed, so to Styling here
        }

        private void txtPORT_TextChanged(object sender, TextChangedEventArgs e)
        {
            txtPORT.Style = (Style)FindResource("TextBoxRaisedChanged");
        }

        private void txtID10_TextChanged(object sender, TextChangedEventArgs e)
        {

        }
        private void txtID10_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {               
                if (tmd.getTmoipChannel != null)
                {
                    // Checked only on Enter and only when a channel exists; otherwise the typed ID
                    // is ignored silently.
                    if (int.TryParse(txtCH10ID.Text, NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out int iId10) && iId10 >= 0 && iId10 <= 65535)
                    {
                        tmd.getTmoipChannel.ID10 = iId10.ToString();
                    }
                    else
                    {
                        MessageBox.Show("Invalid CH10 ID\n Valid Range: 0 - 65535", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }
        }


        private void cmbENDN_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbEndian.IsMouseOver)
            {
                if (tmd.getTmoipChannel != null)
                {
                    // The endian choice is sent as its list index.
                    tmd.getTmoipChannel.ENDN = (cmbEndian.SelectedIndex).ToString();
                }
            }
        }

        private void txtSPRT_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                if (tmd.getTmoipChannel != null)
                {
                    // Same range and parsing as the destination port, but nothing is sent or shown
                    // when no channel exists.
                    if (int.TryParse(txtSourcePort.Text, NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out int iPort) && iPort >= 1500 && iPort <= 65535)
                    {
                        tmd.getTmoipChannel.SPRT = iPort.ToString();
                    }
                    else
                    {
                        MessageBox.Show("Invalid Port\n Valid Range: 1500 - 65535", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }
        }

        private void txtSPRT_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        /// <summary>
        /// Parses val as T (int or uint), in hex or decimal, and checks it against min–max
        /// inclusive. On success it passes the string to func, converted if hex and sendAsHex
        /// differ. Any other T leaves valid false, so it always shows the error.
        /// </summary>
        private void validateNum<T>(string val,uint min,uint max,Action<string> func, string title, object sender,bool hex = false,bool sendAsHex = false)
        {
            bool valid = false;
            if(typeof(T) == typeof(int)) {
                int num;
                // Convert.ChangeType throws OverflowException for a uint bound above int.MaxValue,
                // so int callers must keep both bounds within int.
                int min_val = (int)Convert.ChangeType(min, typeof(int));
                int max_val = (int)Convert.ChangeType(max, typeof(int));
                // HexNumber accepts hex digits and surrounding spaces but no "0x" prefix or
                // thousands separators. AllowThousands accepts decimal digits with commas.
                valid = int.TryParse(val, hex ? NumberStyles.HexNumber : NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out num);
                valid = valid && num >= min_val && num <= max_val;
                if (valid)
                {
                    // Hex input sent as decimal: "1F" becomes "31". Decimal input sent as hex: 255
                    // becomes "FF". Otherwise the text goes out as typed.
                    if (hex && !sendAsHex)
                        val = num.ToString();
                    else if (!hex && sendAsHex)
                        val = num.ToString("X");
                }   
            }
            else if(typeof(T) == typeof(uint)) {
                uint num;
                uint min_val = (uint)Convert.ChangeType(min, typeof(uint));
                uint max_val = (uint)Convert.ChangeType(max, typeof(uint));
                valid = uint.TryParse(val, hex ? NumberStyles.HexNumber : NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out num);
                valid = valid && num >= min_val && num <= max_val;
                if (valid)
                {
                    if (hex && !sendAsHex)
                    {
                        

                        val = num.ToString();
                    }
                    else if (!hex && sendAsHex)
                    { 
                        val = num.ToString("X");
                    }
                }
            }
            if (valid)
            {
                func(val);
            }
            else{
                // Bounds are shown in the entry's base. With hex they appear as "0 - FFFFFFFF"; an
                // empty format string gives plain decimal.
                MessageBox.Show(title  + "\n Valid Range: " + min.ToString(hex ? "X" : "") + " - " + max.ToString(hex ? "X" : ""), "Error", MessageBoxButton.OK, MessageBoxImage.Error);                
            }
            // The style is restored after both success and failure, but only when the sender is a
            // TextBox.
            if(sender is TextBox txBox)
            {
                txBox.Style = (Style)FindResource("TextBoxRaised");
            }
        }
        /// <summary>
        /// Shared TextChanged handler for the boxes validated through validateNum.
        /// </summary>
        private void textTBchange(object sender, TextChangedEventArgs e)
        {
            if(sender is TextBox txBox)
            { 
                txBox.Style = (Style)FindResource("TextBoxRaisedChanged");
            }
        }
        private void txtFrameSynce_LostFocus(object sender, RoutedEventArgs e)
        {
            // Frame sync is typed in hex over the full uint range and forwarded as decimal. For
            // example, "EB90" is sent as "60304".
            validateNum<uint>(txtFrameSynce.Text, 0, uint.MaxValue,x=> { if (tmd.getTmoipChannel != null) { tmd.getTmoipChannel.FSPT = x; } }, "Frame Sync", sender, true,false);
        }

        private void txtFrameSynce_KeyDown(object sender,KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                // Enter reuses the focus-loss validation with the same sender, so its style is
                // reset too.
                txtFrameSynce_LostFocus(sender, new RoutedEventArgs());
            }
        }

        private void txtFrameSynceBits_LostFocus(object sender, RoutedEventArgs e)
        {
            // Decimal, 8 to 32.
            validateNum<int>(txtFrameSynceBits.Text, 8, 32, x => { if (tmd.getTmoipChannel != null) { tmd.getTmoipChannel.FSLN = x; } }, "Frame Sync Bits", sender, false,false);
        }

        private void txtFrameSynceBits_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.Key == Key.Enter)
            {
                txtFrameSynceBits_LostFocus(sender, new RoutedEventArgs());
            }
        }
        private void txtFrameSynceMask_LostFocus(object sender, RoutedEventArgs e)
        {
            // Hex like the frame sync pattern, over the full uint range, and sent as decimal.
            validateNum<uint>(txtFrameSynceMask.Text, 0, uint.MaxValue, x => { if (tmd.getTmoipChannel != null) { tmd.getTmoipChannel.FSMK = x; } }, "Frame Sync Mask", sender, true,false);
        }
        private void txtFrameSynceMask_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                txtFrameSynceMask_LostFocus(sender, new RoutedEventArgs());
            }
        }
        private void txtFsBitsPerWordt_LostFocus(object sender, RoutedEventArgs e)
        {
            // Decimal, 8 to 16, parsed as uint.
            validateNum<uint>(txtFsBitsPerWordt.Text, 8, 16, x => { if (tmd.getTmoipChannel != null) { tmd.getTmoipChannel.FSBW = x; } }, "Frame Sync Bits Per Word", sender, false,false);
        }

        private void txtFsBitsPerWordt_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                txtFsBitsPerWordt_LostFocus(sender, new RoutedEventArgs());
            }
        }

        private void txtFsWordsPerFrame_LostFocus(object sender, RoutedEventArgs e)
        {
            // Decimal, 1 to 65000.
            validateNum<int>(txtFsWordsPerFrame.Text, 1, 65000, x => { if (tmd.getTmoipChannel != null) { tmd.getTmoipChannel.FSWF = x; } }, "Frame Sync Words Per Frame", sender, false,false);
        }

        private void txtFsWordsPerFrame_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                txtFsWordsPerFrame_LostFocus(sender, new RoutedEventArgs());
            }
        }



        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            String sTemp = iTag.ToString();


            // Starts every validated text box in the normal style when the control loads.
            txtMTUS.Style = (Style)FindResource("TextBoxRaised");
            txtRMIP.Style = (Style)FindResource("TextBoxRaised");
            txtPORT.Style = (Style)FindResource("TextBoxRaised");
            this.txtFrameSynce.Style = this.txtFsBitsPerWordt.Style = this.txtFsWordsPerFrame.Style = this.txtFrameSynceBits.Style = this.txtFrameSynceMask.Style = this.txtBytesPerPacket.Style = (Style)FindResource("TextBoxRaised");


            txtRMIP.TextChanged += new TextChangedEventHandler(txtRMIP_TextChanged);
            cmbPROT.SelectionChanged += new SelectionChangedEventHandler(cmbPROT_SelectionChanged);
            cmbHEAD.SelectionChanged += new SelectionChangedEventHandler(cmbHEAD_SelectionChanged);
            txtMTUS.TextChanged += new TextChangedEventHandler(txtMTUS_TextChanged);
            cmbBUFF.SelectionChanged += new SelectionChangedEventHandler(cmbBUFF_SelectionChanged);
            cmbINPZ.SelectionChanged += new SelectionChangedEventHandler(cmbINPZ_SelectionChanged);
            
        }
        #endregion

        private void cmbFrameSynceAlignment_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if(cmbFrameSynceAlignment.IsMouseOver)
            {
                if(tmd.getTmoipChannel != null)
                {
                    // "Packed" is sent as "0" and "Byte Aligned" as "1".
                    tmd.getTmoipChannel.FSAL = (cmbFrameSynceAlignment.SelectedIndex).ToString();
                }
            }
        }

        private void cmbFsFrameMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbFsFrameMode.IsMouseOver)
            {
                if (tmd.getTmoipChannel != null)
                {
                    // "Per Words" is sent as "0" and "Per Bits" as "1".
                    tmd.getTmoipChannel.FSMO = (cmbFsFrameMode.SelectedIndex).ToString();
                }
            }
        }

        private void txtBytesPerPacket_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                txtBytesPerPacket_LostFocus(sender, new RoutedEventArgs());
            }
        }

        private void txtBytesPerPacket_LostFocus(object sender, RoutedEventArgs e)
        {
            // Decimal, 10 to 65350. The field is shown only for the "Bytes Per Packet" buffering
            // mode.
            validateNum<int>(txtBytesPerPacket.Text, 10, 65350, x => { if (tmd.getTmoipChannel != null) { tmd.getTmoipChannel.BPPK = x; } }, "Bytes Per Packet", sender, false,false);
        }
    }
}
