/*
 * Edits one tape channel of a system line; the constructor picks the channel by index and makes it
 * the data context. Frequency text is checked on Enter or on focus loss, and it may be a plain
 * number or end in K or M. Only values from 75 kHz to 15 MHz are written to TFREQ and redisplayed
 * in k or M form. Each gain slider writes its rounded-down value into the channel when a drag
 * ends.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System_Level_Telemetry_Library;

namespace SLTS
{
    ///////////////////////
    // Tape Player       //
    ///////////////////////
    public partial class ucTape : UserControl
    {
        public ucTape(SystemLine systemCreator, int iTag)
        {
            InitializeComponent();
            loadBoxes();

            // iTag indexes tapeChannel directly, so it must be a valid index into that collection.
            td = systemCreator.tapeChannel[iTag];
            DataContext = td;
        }

        private TapeChannel td;

        private void loadBoxes()
        {
        }

        /// <summary>
        /// When nfreq is non-empty, it replaces the box text as the string to check. For example,
        /// "250k" gives multiplier 1000 and number 250, so 250000 Hz is stored and the box shows
        /// "250 k".
        /// </summary>
        private void validateFreq(string nfreq = null)
        {
            string sFreq;
            double dFreq;
            double dMult = 1;
            string str = txtFreq.Text;
            if (!string.IsNullOrEmpty(nfreq))
            {
                str = nfreq;
            }
            int stringLength = txtFreq.Text.Length;
            try
            {
                // On empty text this call gets a start index of -1 and throws. The empty catch
                // then leaves both the box and TFREQ as they were.
                str.Substring(stringLength - 1, 1);
                if (str.EndsWith("K", StringComparison.InvariantCultureIgnoreCase))
                {
                    dMult = 1000;
                    sFreq = str.Substring(0, stringLength - 1);
                }
                else if (str.EndsWith("M", StringComparison.InvariantCultureIgnoreCase))
                {
                    dMult = 1000000;
                    sFreq = str.Substring(0, stringLength - 1);
                }
                else
                {
                    sFreq = str.Substring(0, stringLength);
                }

                // check for correct range ===
                if (Double.TryParse(sFreq, out dFreq))
                {
                    dFreq = dFreq * dMult;
                    // Both ends are inclusive: "75k" passes, while "74.9k" and "20M" are rejected.
                    if (dFreq >= 75000 && dFreq <= 15000000)
                    {
                        formatFreq(dFreq);
                        if ((td != null))
                        {
                            td.TFREQ = (int)dFreq;
                        }
                    }
                    else  // error msg
                    {
                        MessageBox.Show("Frequency is between 75 kHz and 15 MHz", "Error",
                            MessageBoxButton.OK, MessageBoxImage.Error);

                        // On rejection the box reverts to the stored frequency as a plain Hz
                        // number, such as "250000", not in k or M form.
                        txtFreq.Text = td.TFREQ.ToString();
                    }
                }

                else // error msg
                {
                    MessageBox.Show("Frequency is between 75 kHz and 15 MHz", "Error",
                        MessageBoxButton.OK, MessageBoxImage.Error);

                    txtFreq.Text = td.TFREQ.ToString();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Values of 1 MHz and up show in M with at most three decimals, so 1500000 gives "1.5 M".
        /// Lower values show whole k, so 75000 gives "75 k".
        /// </summary>
        private void formatFreq(double dFREQ)
        {
            if (dFREQ >= 1000000)
            {
                txtFreq.Text = (dFREQ / 1000000).ToString("0.###") + " M";
            }
            else
            {
                txtFreq.Text = (dFREQ / 1000).ToString("0") + " k";
            }
        }

        private void txtFreq_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                validateFreq();
            }
        }

        private void txtFreq_LostFocus(object sender, RoutedEventArgs e)
        {
            validateFreq();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// The cast truncates, so 127.9 is stored as 127. Gains are written only when a drag ends,
        /// not while the thumb moves.
        /// </summary>
        private void sldrCh1Gain_DragCompleted(object sender, RoutedEventArgs e)
        {
            td.TGAINCH1 = (int)sldrCh1Gain.Value;
        }

        private void sldrCmbGain_DragCompleted(object sender, RoutedEventArgs e)
        {
            td.TGAINCMB = (int)sldrCmbGain.Value;
        }

        private void sldrCh2Gain_DragCompleted(object sender, RoutedEventArgs e)
        {
            td.TGAINCH2 = (int)sldrCh2Gain.Value;
        }
    }
}
