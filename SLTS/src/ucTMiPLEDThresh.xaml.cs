/*
 * Watches one TMoIP channel and reports a lamp color through the changeLED event every 1.5
 * seconds. On each tick the timer handler stops its timer and reads the channel's flow flag and
 * status text. It raises "black" when nothing flows, "green" when the status is Ok or Transmitting
 * and "red" otherwise, then restarts the timer. The two text boxes keep the minimum PCM rate
 * strictly below the maximum, and the check boxes set per-parameter enable flags.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System_Level_Telemetry_Library;

namespace SLTS
{
    ///////////////////////
    // TMoIP LED Status  //
    ///////////////////////
    public partial class ucTMIPLedThresh : UserControl
    {
        public ucTMIPLedThresh(TMoIPCardData tmCardData, TMoIPChannelData tmChData)
        {
            InitializeComponent();
            cd = tmCardData;
            chD = tmChData;
            setTimer();
        }

        /// <summary>
        /// The color arrives as a lowercase name: "black", "green" or "red".
        /// </summary>
        public delegate void LED_EventHandler(object sender, string color); // Delegate to change the color for LED

        public event LED_EventHandler changeLED; // Event for delegate

        private bool bLEDON;

        private TMoIPCardData cd;

        private TMoIPChannelData chD;

        /// <summary>
        /// Index 5 starts true and is set true again on every tick. The other five follow check box
        /// clicks.
        /// </summary>
        private bool[] bBoolParamEnabled = new bool[]{  // 1st: CA, 2nd: Tx, 3rd: ReTx, 4th: Pkt Drops, 5th: Oops, 6th: PCM Rate
            false, false, false, false, false, true };

        /// <summary>
        /// The defaults are 50,000,000 and 100,000,000, and the validators keep the minimum
        /// strictly below the maximum.
        /// </summary>
        private int iminPCMRate = 50000000;

        private int imaxPCMRate = 100000000;

        private enum enumStatus
        {
            Idle, Errored
        }

        private System.Timers.Timer _timer;

        /// <summary>
        /// The timer has no synchronizing object, so OnTimedEvent and every changeLED handler run
        /// on a thread-pool thread. Subscribers that touch UI elements must marshal to the
        /// dispatcher.
        /// </summary>
        private void setTimer()
        {
            _timer = new System.Timers.Timer();
            _timer.Interval = 1500;         // setting 1.5 second timer period

            _timer.Elapsed += OnTimedEvent;
            _timer.Enabled = true;
            _timer.Start();
        }

        private void OnTimedEvent(Object source, System.Timers.ElapsedEventArgs e)
        {
            // Stopping first and restarting at the end keeps ticks from overlapping when a check
            // takes longer than the interval.
            _timer.Stop();

            bool bFaultFound = false;

            int xPCMRate;

            bBoolParamEnabled[5] = true;

            // If the parse fails, xPCMRate is 0. With invariant culture and AllowThousands,
            // "60,000,000" reads as 60000000.
            Int32.TryParse(chD.xstrPCMRate, NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out xPCMRate);

            // The match is exact and case-sensitive, so "ok" or "Idle" counts as a fault.
            if (chD.xstrSTAT != "Ok" && chD.xstrSTAT != "Transmitting")   // fault
            {
                bFaultFound = true;
            }

            // The flow flag outranks the status: with no flow the lamp is black even when the
            // status is faulted.
            if (chD.xbFLOW == false)
                {
                LED_EventHandler handler = this.changeLED;

                if (null != handler)
                {
                    handler(this, "black");
                }
            }
            else
            {
                if (bFaultFound == false)
                {
                    LED_EventHandler handler = this.changeLED;

                    if (null != handler)
                    {
                        handler(this, "green");
                    }
                }

                else
                {
                    LED_EventHandler handler = this.changeLED;

                    if (null != handler)
                    {
                        handler(this, "red");
                    }
                }
            }
            _timer.Start();
        }

        public bool xbLEDON
        {
            get
            {
                return bLEDON;
            }
            set
            {
                bLEDON = value;
            }
        }

        /// <summary>
        /// Picks the flag by the clicked box's x:Name, so renaming a box in XAML stops its flag
        /// from updating. IsChecked.Value assumes a two-state box.
        /// </summary>
        private void click_Enable(object sender, RoutedEventArgs e)
        {
            string sSenderName = ((FrameworkElement)sender).Name;

            switch (sSenderName)
            {
                case "chk1":
                    bBoolParamEnabled[0] = chk1.IsChecked.Value;
                    break;
                case "chk2":
                    bBoolParamEnabled[1] = chk2.IsChecked.Value;
                    break;
                case "chk3":
                    bBoolParamEnabled[2] = chk3.IsChecked.Value;
                    break;
                case "chk4":
                    bBoolParamEnabled[3] = chk4.IsChecked.Value;
                    break;
                case "chk5":
                    bBoolParamEnabled[4] = chk5.IsChecked.Value;
                    break;            
            }
        }

        private void txtMinRate_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                validateMinRate();
            }
        }

        private void txtMinRate_LostFocus(object sender, RoutedEventArgs e)
        {
            validateMinRate();
        }

        private void txtMinRate_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Marks the box as edited with the TextBoxRaisedChanged resource. FindResource throws
            // if that style cannot be found.
            txtMinRate.Style = (Style)(FindResource("TextBoxRaisedChanged"));
        }

        /// <summary>
        /// Accepts only a plain integer below the current maximum: with a maximum of 100000000,
        /// 99999999 is kept but 100000000 is rejected. int.TryParse without a thousands style also
        /// rejects "60,000,000". On rejection the text is selected and focus returns so the user
        /// can retype.
        /// </summary>
        private void validateMinRate()
        {
            int iTemp;

            if (int.TryParse(txtMinRate.Text, out iTemp))
            {
                if (iTemp < imaxPCMRate)
                {
                    iminPCMRate = iTemp;
                }
                else
                {
                    MessageBox.Show("Invalid Rate",
                        "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    txtMinRate.SelectAll();
                    txtMinRate.Focus();
                }
            }
            else
            {
                MessageBox.Show("Invalid Rate",
                    "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                txtMinRate.SelectAll();
                txtMinRate.Focus();
            }

        }

        private void txtMaxRate_LostFocus(object sender, RoutedEventArgs e)
        {
            validateMaxRate();
        }

        private void txtMaxRate_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                validateMaxRate();
            }
        }

        /// <summary>
        /// Mirrors validateMinRate: the new maximum must be strictly above the current minimum, so
        /// with a minimum of 50000000 the entry 50000000 is rejected.
        /// </summary>
        private void validateMaxRate()
        {
            int iTemp;

            if (int.TryParse(txtMaxRate.Text, out iTemp))
            {
                if (iTemp > iminPCMRate)
                {
                    imaxPCMRate = iTemp;
                }
                else
                {
                    MessageBox.Show("Invalid Rate",
                        "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    txtMaxRate.SelectAll();
                    txtMaxRate.Focus();
                }
            }
            else
            {
                MessageBox.Show("Invalid Rate",
                    "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                txtMaxRate.SelectAll();
                txtMaxRate.Focus();
            }

        }

        private void txtMaxRate_TextChanged(object sender, TextChangedEventArgs e)
        {
            txtMaxRate.Style = (Style)(FindResource("TextBoxRaisedChanged"));
        }
    }
}
