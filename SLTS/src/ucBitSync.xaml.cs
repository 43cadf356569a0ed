/*
 * Edits one bit synchronizer, either an input of a bit-sync card or a demodulator's external bit
 * sync, depending on which constructor is used. The lock lamp and the readouts are bound in code
 * to the source's properties for that input (names ending in 0 or 1). On a bit-sync card the rate,
 * loop bandwidth and AGC are written back to the channel, and the Dual setup writes both inputs at
 * once while showing input 0. A demodulator's external bit sync takes only data and clock
 * polarity and the input code; its other readouts are shown read-only.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using ATSCL;

namespace SLTS
{
    /// <summary>
    /// Interaction logic for ucBitSync.xaml
    /// </summary>
    public partial class ucBitSync : UserControl
    {
        /// <summary>
        /// 0 and 1 select a bit-sync card input, 2 the Dual setup of both inputs.
        /// </summary>
        int intCh;
        /// <summary>
        /// bitSync is set only by the first constructor; dmdCh and dmdData only by the second.
        /// </summary>
        System_Level_Telemetry_Library.BitSyncChannel bitSync;
        System_Level_Telemetry_Library.DemodChannel dmdCh;
        DemodData dmdData;

        /// <summary>
        /// Input codes in the same order and spelling as the PN format list of ucBERT. DemodData
        /// maps each position to its code by name.
        /// </summary>
        private List<string> inputCodes = new List<string>() { "NRZ - L", "NRZ - M", "NRZ - S", "NRZ - I", "BIP - L", "BIP - M", "BIP - S", "BIP - I", "DM - M", "DM - S", "MDM - S", "MDM - M" };

        public ucBitSync(System_Level_Telemetry_Library.BitSyncChannel bsc, int iCh)
        {
            InitializeComponent();
            bitSync = bsc;
            intCh = iCh;
            this.DataContext = bitSync;

            // The Dual setup shows input 0's values.
            string strIn = intCh == 1 ? "1" : "0";
            gbBitSync.Header = intCh == 2 ? "Dual Bit Sync" : "Bit Sync " + (intCh + 1);

            bindControls(bitSync, "BS" + strIn + "L", "SRT" + strIn, "B" + strIn + "LB", "AG" + strIn + "E");
            stkExtBS.Visibility = Visibility.Collapsed;
        }

        public ucBitSync(System_Level_Telemetry_Library.DemodChannel dc, DemodData dd, int iCh)
        {
            InitializeComponent();
            dmdCh = dc;
            dmdData = dd;
            intCh = iCh;
            this.DataContext = dmdData;
            gbBitSync.Header = "Ext Bit Sync";

            bindControls(dmdData, "BS0L", "SRT0", "B0LB", "AG0E");
            // The demodulator takes no rate, loop bandwidth or AGC setting from here.
            txtRate.IsReadOnly = true;
            txtLoopBW.IsReadOnly = true;
            chkAGC.IsEnabled = false;

            chkDataInv.SetBinding(CheckBox.IsCheckedProperty, new Binding("xbBSDP") { Source = dmdData, Mode = BindingMode.OneWay });
            chkClockInv.SetBinding(CheckBox.IsCheckedProperty, new Binding("xbBSCP") { Source = dmdData, Mode = BindingMode.OneWay });

            cmbInputCode.ItemsSource = inputCodes;
            dmdData.UpdateInputCodeComboBoxIndexToEnumValueMap(inputCodes);
            cmbInputCode.SetBinding(ComboBox.SelectedIndexProperty, new Binding("xintBSICcmbIndex") { Source = dmdData, Mode = BindingMode.OneWay });
        }

        /// <summary>
        /// The lamp's first value is a fixed true, so BoolBooltoLedColorConverter shows green for a
        /// lock and red otherwise.
        /// </summary>
        private void bindControls(object source, string strLock, string strRate, string strLoopBW, string strAGC)
        {
            MultiBinding lockBinding = new MultiBinding();
            lockBinding.Bindings.Add(new Binding() { Source = true });
            lockBinding.Bindings.Add(new Binding(strLock) { Source = source, Mode = BindingMode.OneWay });
            lockBinding.Converter = new BoolBooltoLedColorConverter();
            BindingOperations.SetBinding(ledLock, ucRoundLED.ledColorProperty, lockBinding);

            txtRate.SetBinding(TextBox.TextProperty, new Binding(strRate) { Source = source, Mode = BindingMode.OneWay });
            txtLoopBW.SetBinding(TextBox.TextProperty, new Binding(strLoopBW) { Source = source, Mode = BindingMode.OneWay });
            chkAGC.SetBinding(CheckBox.IsCheckedProperty, new Binding(strAGC) { Source = source, Mode = BindingMode.OneWay });
        }

        /// <summary>
        /// Takes a whole positive rate; "2.5M" arrives as 2500000. Input 0 is written for Setup 1
        /// and Dual, input 1 for Setup 2 and Dual.
        /// </summary>
        private void txtRate_TextEntered(object sender, NumTextBox.TextEnteredArg e)
        {
            if (bitSync == null)
                return;
            double dRate;
            if (!double.TryParse(e.Text, out dRate) || dRate < 1 || dRate > int.MaxValue)
            {
                MessageBox.Show("Bit Rate Invalid Entry", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            if (intCh != 1)
                bitSync.SRT0 = (int)dRate;
            if (intCh != 0)
                bitSync.SRT1 = (int)dRate;
        }

        private void txtLoopBW_TextEntered(object sender, NumTextBox.TextEnteredArg e)
        {
            if (bitSync == null)
                return;
            decimal dLoopBW;
            if (!decimal.TryParse(e.Text, out dLoopBW) || dLoopBW <= 0)
            {
                MessageBox.Show("Loop Bandwidth Invalid Entry", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            if (intCh != 1)
                bitSync.B0LB = dLoopBW;
            if (intCh != 0)
                bitSync.B1LB = dLoopBW;
        }

        private void chkAGC_Click(object sender, RoutedEventArgs e)
        {
            if (bitSync == null)
                return;
            bool bAGC = chkAGC.IsChecked == true;
            if (intCh != 1)
                bitSync.AG0E = bAGC;
            if (intCh != 0)
                bitSync.AG1E = bAGC;
        }

        /// <summary>
        /// DemodData stores the inverse of the reported BSDP, so a checked box sends "0".
        /// </summary>
        private void chkDataInv_Click(object sender, RoutedEventArgs e)
        {
            if (dmdCh != null)
                dmdCh.BSDP = chkDataInv.IsChecked == true ? "0" : "1";
        }

        /// <summary>
        /// Same inversion as the data polarity, for BSCP.
        /// </summary>
        private void chkClockInv_Click(object sender, RoutedEventArgs e)
        {
            if (dmdCh != null)
                dmdCh.BSCP = chkClockInv.IsChecked == true ? "0" : "1";
        }

        /// <summary>
        /// Sends the code mapped to the picked position, as its InputCodeSettings number. Like the
        /// combos of ucBERT, it sends only while the mouse is over the box, so the binding moving
        /// the selection sends nothing.
        /// </summary>
        private void cmbInputCode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (dmdCh != null && cmbInputCode.IsMouseOver && dmdData.inputCodeComboBoxIndexToEnumValueMap.ContainsKey(cmbInputCode.SelectedIndex))
            {
                dmdCh.BSIC = ((int)dmdData.inputCodeComboBoxIndexToEnumValueMap[cmbInputCode.SelectedIndex]).ToString();
            }
        }
    }
}
