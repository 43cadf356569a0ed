/*
 * Gives direct register access to up to three demodulator channels of a SystemLine, edits the
 * shared temperature warning limits, and inspects or holds the outgoing command queue. Each row
 * sends a read or write through its DemodChannel and shows the answer when that channel's RegRead
 * event fires, marshalled onto the UI thread. A data box border turns red when a read is sent and
 * gets its original brush back when the reply arrives. The threshold boxes write straight into
 * DemodData's static limits, which the temperature status window also reads. When RSC exists, a
 * one-second timer polls the queue count, and closing the window stops the timer and releases any
 * hold.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System_Level_Telemetry_Library;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Threading;

namespace SLTS.forms
{
    /// <summary>
    /// Interaction logic for DemodDebugWindow.xaml
    /// </summary>
    public partial class DemodDebugWindow : Window
    {
        /// <summary>
        /// The parent that opened this debug window
        /// </summary>
        SystemLine creator;
        /// <summary>
        /// A channel stays null when the SystemLine has too few channels; its row's buttons are
        /// then disabled and the ?. calls send nothing.
        /// </summary>
        DemodChannel demod1, demod2, demod3;
        /// <summary>
        /// The data box's original border, saved so a completed read can undo the red pending
        /// marker.
        /// </summary>
        Brush brush;
        DispatcherTimer queueCountTimer;
        /// <summary>
        /// Typing these digits in order while the window has focus reveals the collapsed Hold Queue
        /// button.
        /// </summary>
        private const string holdQueueRevealCode = "14301430";
        /// <summary>
        /// Keeps only the newest digits typed, as a sliding window the length of the reveal code.
        /// </summary>
        private string holdQueueKeyBuffer = "";

        /// <summary>
        /// With a null myCreator no channel is bound and the queue controls are disabled, so reads
        /// and writes reach no demodulator.
        /// </summary>
        public DemodDebugWindow(SystemLine myCreator)
        {
            InitializeComponent();
            
            // Captured before any read can turn the border red.
            brush = txtData1.BorderBrush;
            creator = myCreator;
            if (creator != null)
            {
                // Each index is checked on its own, so a line with two channels binds rows 1 and 2
                // and disables row 3.
                if (creator.demodChannel.Count > 0)
                {
                    demod1 = creator.demodChannel[0];
                    demod1.RegRead += Demod1_RegRead;
                }
                else
                {
                    btnRead1.IsEnabled = false;
                    btnWrite1.IsEnabled = false;
                }
                if (creator.demodChannel.Count > 1)
                {
                    demod2 = creator.demodChannel[1];
                    demod2.RegRead += Demod2_RegRead;
                }
                else
                {
                    btnRead2.IsEnabled = false;
                    btnWrite2.IsEnabled = false;
                }
                if (creator.demodChannel.Count > 2)
                {
                    demod3 = creator.demodChannel[2];
                    demod3.RegRead += Demod3_RegRead;
                }
                else
                {
                    btnRead3.IsEnabled = false;
                    btnWrite3.IsEnabled = false;
                }
                Closed += (s, e) =>
                {
                    if (demod1 != null) demod1.RegRead -= Demod1_RegRead;
                    if (demod2 != null) demod2.RegRead -= Demod2_RegRead;
                    if (demod3 != null) demod3.RegRead -= Demod3_RegRead;
                };
            }
            txtHighThreshold.Text = DemodData.HighTempThreshold.ToString("0.0");
            txtCriticalThreshold.Text = DemodData.CriticalTempThreshold.ToString("0.0");

            if (creator != null && creator.RSC != null)
            {
                UpdateQueueCount();
                // Starts the toggle in the queue's current hold state rather than assuming it is
                // released.
                btnHoldQueue.IsChecked = creator.RSC.HoldOutputQueue;

                queueCountTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
                queueCountTimer.Tick += (s, e) => UpdateQueueCount();
                queueCountTimer.Start();

                // Closing always clears the hold, so a hold set here does not outlive the window.
                Closed += (s, e) =>
                {
                    queueCountTimer.Stop();
                    creator.RSC.HoldOutputQueue = false;
                };
            }
            else
            {
                btnDumpQueue.IsEnabled = false;
                btnHoldQueue.IsEnabled = false;
                txtQueueCount.Text = "n/a";
            }
        }

        /// <summary>
        /// Called only from the block that found creator and RSC non-null, which is also the only
        /// place the timer starts.
        /// </summary>
        private void UpdateQueueCount()
        {
            txtQueueCount.Text = creator.RSC.OutputQueueCount.ToString();
        }

        private void btnHoldQueue_Click(object sender, RoutedEventArgs e)
        {
            if (creator != null && creator.RSC != null)
            {
                // A null IsChecked counts as not held.
                creator.RSC.HoldOutputQueue = btnHoldQueue.IsChecked.GetValueOrDefault();
            }
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            int digit = -1;
            // Top-row and keypad digits both count; any other key returns early and leaves the
            // buffer as it is. As a preview event it also sees digits typed into the address, data
            // and threshold boxes.
            if (e.Key >= Key.D0 && e.Key <= Key.D9) digit = e.Key - Key.D0;
            else if (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) digit = e.Key - Key.NumPad0;
            if (digit < 0) return;

            holdQueueKeyBuffer += (char)('0' + digit);
            // Drops the oldest digit once the buffer is longer than the code, so a match occurs
            // whenever the last eight digits typed equal the code.
            if (holdQueueKeyBuffer.Length > holdQueueRevealCode.Length)
                holdQueueKeyBuffer = holdQueueKeyBuffer.Substring(holdQueueKeyBuffer.Length - holdQueueRevealCode.Length);

            if (holdQueueKeyBuffer == holdQueueRevealCode)
            {
                btnHoldQueue.Visibility = Visibility.Visible;
                // The button stays visible; clearing the buffer means the full sequence must be
                // typed again before it matches.
                holdQueueKeyBuffer = "";
            }
        }

        private void btnDumpQueue_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Any exception while writing the log is shown in an error box instead of escaping
                // the click handler.
                string logPath = creator.RSC.WriteOutputQueueLog();
                var r = MessageBox.Show(
                    "Output queue log written to:\n\n" + logPath + "\n\nOpen containing folder?",
                    "Output Queue Log", MessageBoxButton.YesNo, MessageBoxImage.Information);
                if (r == MessageBoxResult.Yes)
                    System.Diagnostics.Process.Start("explorer.exe", "/select,\"" + logPath + "\"");
            }
            catch (Exception ex)
            {
                MessageBox.Show("Failed to write output queue log:\n\n" + ex.Message,
                    "Output Queue Log", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        void Demod1_RegRead(object sender, DemodChannel.RegReadEventArgs e)
        {
            // RegRead can be raised on another thread; the handler calls itself again through the
            // dispatcher and does its work on that second pass.
            if (!this.CheckAccess())
            {
                this.Dispatcher.Invoke(() => Demod1_RegRead(sender, e));
            }
            else
            {
                txtAddress1.Text = e.address.ToString();
                // The format follows the Hex box at the moment the reply arrives, and X4 pads to
                // four upper-case digits, so 255 shows as 00FF; the address is always decimal.
                txtData1.Text = (chkHex1.IsChecked.Value) ? e.data.ToString("X4") : e.data.ToString();
                // Restores the saved brush, clearing the red border set when the read was sent.
                txtData1.BorderBrush = brush;
            }
        }

        void Demod2_RegRead(object sender, DemodChannel.RegReadEventArgs e)
        {
            if (!this.CheckAccess())
            {
                this.Dispatcher.Invoke(() => Demod2_RegRead(sender, e));
            }
            else
            {
                txtAddress2.Text = e.address.ToString();
                txtData2.Text = (chkHex2.IsChecked.Value) ? e.data.ToString("X4") : e.data.ToString();
                txtData2.BorderBrush = brush;
            }
        }

        void Demod3_RegRead(object sender, DemodChannel.RegReadEventArgs e)
        {
            if (!this.CheckAccess())
            {
                this.Dispatcher.Invoke(() => Demod3_RegRead(sender, e));
            }
            else
            {
                txtAddress3.Text = e.address.ToString();
                txtData3.Text = (chkHex3.IsChecked.Value) ? e.data.ToString("X4") : e.data.ToString();
                txtData3.BorderBrush = brush;
            }
        }

        /// <summary>
        /// currHex is the box's new state, so the text is parsed in the old format: turning Hex on
        /// reads 255 as decimal and shows 00FF, and turning it off reads 00FF as hex and shows 255.
        /// NumberStyles.None allows no sign or spaces, and text that is not a valid ushort is left
        /// unchanged.
        /// </summary>
        private void swithchHex(TextBox txtbox, bool currHex)
        {
            NumberStyles style = (currHex) ? NumberStyles.None: NumberStyles.HexNumber | NumberStyles.AllowHexSpecifier;
            ushort outVal;

            txtbox.Text = ( ushort.TryParse(txtbox.Text, style, CultureInfo.InvariantCulture, out outVal)) ? (currHex) ? outVal.ToString("X4") : outVal.ToString() : txtbox.Text;
        }

        private void DemodCDRG( DemodChannel dmd, bool hex, string address, string data)
        {
            byte addr;

            // The address is always decimal and must fit a byte (0 to 255); a bad address or a
            // data value outside 0 to 65535 sends nothing.
            if (byte.TryParse(address, out addr))
            {
                NumberStyles style = (hex) ? NumberStyles.HexNumber | NumberStyles.AllowHexSpecifier : NumberStyles.None;
                ushort val;
                if (ushort.TryParse(data, style, CultureInfo.InvariantCulture, out val))
                {
                    dmd?.SendCDRG(addr, val);
                }
            }
        }

        private void chkHex1_Click(object sender, RoutedEventArgs e)
        {
            swithchHex(txtData1, chkHex1.IsChecked.Value);
        }

        private void chkHex2_Click(object sender, RoutedEventArgs e)
        {
            swithchHex(txtData2, chkHex2.IsChecked.Value);
        }

        private void chkHex3_Click(object sender, RoutedEventArgs e)
        {
            swithchHex(txtData3, chkHex3.IsChecked.Value);
        }

        private void btnRead1_Click(object sender, RoutedEventArgs e)
        {
            //turn data box red until the register read comes back
            txtData1.BorderBrush = Brushes.Red;
            byte addr;

            // If the address does not parse, no read is sent and the border stays red, since no
            // reply will come to restore it.
            if (byte.TryParse(txtAddress1.Text, out addr))
                demod1?.SendRDRG(addr);
        }

        private void btnWrite1_Click(object sender, RoutedEventArgs e)
        {
            DemodCDRG(demod1, chkHex1.IsChecked.Value, txtAddress1.Text, txtData1.Text);
            // Each write is followed by a read of the same address so the box shows what the
            // register now holds; the read is sent even when the write was rejected.
            btnRead1_Click(sender, e);
        }

        private void btnRead2_Click(object sender, RoutedEventArgs e)
        {
            //turn data box red until the register read comes back
            txtData2.BorderBrush = Brushes.Red;
            byte addr;

            if (byte.TryParse(txtAddress2.Text, out addr))
                demod2?.SendRDRG(addr);
        }

        private void btnWrite2_Click(object sender, RoutedEventArgs e)
        {
            DemodCDRG(demod2, chkHex2.IsChecked.Value, txtAddress2.Text, txtData2.Text);
            btnRead2_Click(sender, e);
        }

        private void btnRead3_Click(object sender, RoutedEventArgs e)
        {
            //turn data box red until the register read comes back
            txtData3.BorderBrush = Brushes.Red;
            byte addr;

            if (byte.TryParse(txtAddress3.Text, out addr))
                demod3?.SendRDRG(addr);
        }

        private void btnWrite3_Click(object sender, RoutedEventArgs e)
        {
            DemodCDRG(demod3, chkHex3.IsChecked.Value, txtAddress3.Text, txtData3.Text);
            btnRead3_Click(sender, e);
        }

        private void txtHighThreshold_LostFocus(object sender, RoutedEventArgs e)
        {
            ApplyHighThreshold();
        }

        private void txtCriticalThreshold_LostFocus(object sender, RoutedEventArgs e)
        {
            ApplyCriticalThreshold();
        }

        /// <summary>
        /// Shared by both threshold boxes: Enter applies whichever box raised the event, the same
        /// as leaving that box.
        /// </summary>
        private void txtThreshold_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                if (sender == txtHighThreshold)
                    ApplyHighThreshold();
                else
                    ApplyCriticalThreshold();
            }
        }

        /// <summary>
        /// Parsing uses the current culture, so whether a comma or a point is the decimal separator
        /// depends on the machine's settings; any number that parses is stored.
        /// </summary>
        private void ApplyHighThreshold()
        {
            double value;
            if (double.TryParse(txtHighThreshold.Text, out value))
            {
                DemodData.HighTempThreshold = value;
            }
            else
            {
                // Reverts to the (possibly unchanged) current value, rejecting non-numeric input.
                txtHighThreshold.Text = DemodData.HighTempThreshold.ToString("0.0");
            }
        }

        /// <summary>
        /// Follows the same rules as the high limit: culture-based parsing, and text that does not
        /// parse reverts to the stored limit.
        /// </summary>
        private void ApplyCriticalThreshold()
        {
            double value;
            if (double.TryParse(txtCriticalThreshold.Text, out value))
            {
                DemodData.CriticalTempThreshold = value;
            }
            else
            {
                txtCriticalThreshold.Text = DemodData.CriticalTempThreshold.ToString("0.0");
            }
        }
    }
}
