/*
 * The manual AGC window a receiver panel opens when its AGC label is switched to Manual. It shows
 * the receiver's manual gain, bound one way to ReceiverData's xstrAGCMan and xdAGCMan, and sends a
 * new gain to the channel's MANG as whole millivolts, 0 to 4095, the same way the receiver panel's
 * own manual gain box does. The typed value is sent on Enter or on leaving the box; the slider
 * sends when a drag ends or a key is released.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System_Level_Telemetry_Library;

namespace SLTS
{
    /// <summary>
    /// Interaction logic for frmManualAGC.xaml
    /// </summary>
    public partial class frmManualAGC : Window
    {
        ReceiverChannel rxChannel;
        ReceiverData rd;

        /// <summary>
        /// strSystem names the system line the receiver belongs to, for the title.
        /// </summary>
        public frmManualAGC(ReceiverChannel rc, ReceiverData rData, string strSystem)
        {
            InitializeComponent();
            rxChannel = rc;
            rd = rData;
            this.DataContext = rd;
            Title = "Manual AGC - " + strSystem;
            txtReceiver.Text = rd.xstrRXName;
        }

        /// <summary>
        /// Steps from rd.xdAGCMan, clamped at 4095, as the receiver panel's step buttons do.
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
            double millivolts = rd.xdAGCMan - 1;
            if (millivolts < 0)
                millivolts = 0;

            sendManualGain(millivolts);
        }

        private void txtManualGain_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                validateAndSendManualGain(txtManualGain.Text);
            }
        }

        /// <summary>
        /// Leaving the box sends only edited text.
        /// </summary>
        private void txtManualGain_LostFocus(object sender, RoutedEventArgs e)
        {
            if (txtManualGain.Text != rd.xstrAGCMan)
                validateAndSendManualGain(txtManualGain.Text);
        }

        private void sldManualGain_DragCompleted(object sender, RoutedEventArgs e)
        {
            sendManualGain(sldManualGain.Value);
        }

        private void sldManualGain_KeyUp(object sender, KeyEventArgs e)
        {
            sendManualGain(sldManualGain.Value);
        }

        /// <summary>
        /// Removes lowercase "v" before parsing; values outside 0 to 4095, or text that does not
        /// parse, show an error, put the bound value back and send nothing.
        /// </summary>
        private void validateAndSendManualGain(string text)
        {
            double gain;
            bool parsed = double.TryParse(text.Replace("v", "").Trim(), out gain);

            if (parsed && gain >= 0 && gain <= 4095)
                sendManualGain(gain);
            else
            {
                MessageBox.Show("Gain is out of Range\n(MIN: 0      MAX: 4095)", "Invalid Value", MessageBoxButton.OK, MessageBoxImage.Hand);
                txtManualGain.Text = rd.xstrAGCMan;
            }
        }

        /// <summary>
        /// The cast truncates toward zero, so 12.9 is sent as "12".
        /// </summary>
        private void sendManualGain(double millivolts)
        {
            if (rxChannel != null)
            {
                rxChannel.MANG = ((int)millivolts).ToString();
            }
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
