/*
 * Edits the frame-sync settings of one channel, either a bit-sync channel or a demodulator
 * channel, depending on which constructor is used. Each NumTextBox TextEntered handler parses the
 * committed text and checks it. Unparsable or out-of-range text gets a message box; otherwise the
 * value goes to the channel. A non-null dmdCh sends every write to the demodulator as a decimal
 * string; otherwise it goes to the bit-sync channel as a number. The threshold must stay below the
 * pattern length, so changing the length can push a new threshold.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace SLTS
{
    /// <summary>
    /// Interaction logic for ucFrameSync.xaml
    /// </summary>
    public partial class ucFrameSync : UserControl
    {
        int intTag;
        System_Level_Telemetry_Library.BitSyncChannel bitSync;
        /// <summary>
        /// Non-null only in demodulator mode, where bitSync stays null; every handler tests this
        /// field to pick its target channel.
        /// </summary>
        System_Level_Telemetry_Library.DemodChannel dmdCh;
        DemodData dmdData;

        public ucFrameSync(System_Level_Telemetry_Library.BitSyncChannel bsc, int iTag)
        {
            InitializeComponent();
            this.bitSync = bsc;
            this.intTag = iTag;
            // Bindings resolve against the bit-sync channel here, but against DemodData in the
            // demodulator constructor.
            this.DataContext = bitSync;
            unWireAll();
            LoadBoxes();
        }

        public ucFrameSync(System_Level_Telemetry_Library.DemodChannel dsc, DemodData dd, int iTag)
        {
            InitializeComponent();
            this.dmdCh = dsc;
            this.dmdData = dd;
            this.intTag = iTag;
            this.DataContext = dd;
            unWireAll();
            LoadBoxes();
            // Hiding the group also hides the channel combo filled in LoadBoxes.
            grpFrameSyncEn.Visibility = System.Windows.Visibility.Hidden; // no controls required for demodchannel
        }

        private void LoadBoxes()
        {
            // Both modes fill the combo from the same static BitSyncChannel.MuxIn list.
            cmbCH.ItemsSource = System_Level_Telemetry_Library.BitSyncChannel.MuxIn;
        }
        
        private void unWireAll()
        {
           

        }

        private void reWireAll()
        {
           
        }


        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            reWireAll();
        }

        private void txtPattern_TextEntered(object sender, NumTextBox.TextEnteredArg e)
        {
            // Starting at UInt64.MaxValue makes any text that fails hex parsing fall into the
            // range check below and be rejected.
            UInt64 newSync = UInt64.MaxValue;

            try
            {
                newSync = Convert.ToUInt64(e.Text,16);
            }
            catch
            {

            }

            // At most 32 bits are accepted: "FFFFFFFF" (4294967295) passes, "100000000"
            // (4294967296) is rejected.
            if (newSync > Math.Pow(2, 32) - 1)
            {
                MessageBox.Show("Frame Sync Pattern Invalid Entry", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            // The demodulator receives the decimal form, so hex "FF" is stored as "255".
            if (dmdCh != null)
                dmdCh.FSPT = newSync.ToString();
            else
                bitSync.FSPT = (UInt32)newSync; // get value and convert to UInt32  
        }

        private void txtSyncWordLen_TextEntered(object sender, NumTextBox.TextEnteredArg e)
        {
            // 65536 is one past the allowed maximum, so a parse failure is reported as an invalid
            // entry.
            int iLen = 65536;
            try
            {
                iLen = Convert.ToInt32(e.Text);
            }
            catch
            {

            }

            if (iLen > 65535 || iLen < 0)
            {
                MessageBox.Show("Frame Sync Pattern Bit Len Invalid Entry", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            // The length is stored before the threshold check because txtFSThresh_TextEntered
            // reads FSLN to compute its upper limit.
            if (dmdCh != null)
                dmdCh.FSLN = iLen.ToString();
            else
                bitSync.FSLN = iLen;

            // With length 16 and threshold 20, the box shows 15 and the threshold handler is run
            // directly to store it.
            if ((dmdCh != null ? Convert.ToInt32(dmdCh.THRS) : bitSync.THRS) > iLen - 1) // clamp threshold to new length - 1
            {
                txtFSThresh.Text = Math.Max(iLen - 1, 0).ToString();
                txtFSThresh_TextEntered(null, new NumTextBox.TextEnteredArg(txtFSThresh.Text));
            }
        }

        private void txtBitsPerWord_TextEntered(object sender, NumTextBox.TextEnteredArg e)
        {
            int iBPW = 65536;
            try
            {
                iBPW = Convert.ToInt32(e.Text);
            }
            catch
            {

            }

            // Same 0 to 65535 rule and 65536 parse-failure sentinel as the pattern length.
            if (iBPW > 65535 || iBPW < 0)
            {
                MessageBox.Show("Frame Sync Bits Per Word Invalid Entry", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            if (dmdCh != null)
                dmdCh.FBPW = iBPW.ToString();
            else
                bitSync.FBPW = iBPW;
        }

        private void txtWordsPerFrame_TextEntered(object sender, NumTextBox.TextEnteredArg e)
        {
            int iWFM = 65536;
            try
            {
                iWFM = Convert.ToInt32(e.Text);
            }
            catch
            {

            }

            // Same 0 to 65535 rule and parse-failure sentinel as the other word fields.
            if (iWFM > 65535 || iWFM < 0)
            {
                MessageBox.Show("Frame Sync Words Per Frame Invalid Entry", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            if (dmdCh != null)
                dmdCh.WPFM = iWFM.ToString();
            else
                bitSync.WPFM = iWFM;
        }

        private void txtFSThresh_TextEntered(object sender, NumTextBox.TextEnteredArg e)
        {
            int iTHRS = 65536;
            // Fallback limit if FSLN cannot be read; the decrement below runs only after a
            // successful read.
            int maxTHRS = 65535;
            try
            {
                iTHRS = Convert.ToInt32(e.Text);

            }
            catch
            {

            }

            try
            {
                // The limit is the pattern length minus one: with FSLN 32 the threshold may be 0
                // to 31.
                maxTHRS = dmdCh != null ? Convert.ToInt32(dmdCh.FSLN) : bitSync.FSLN;
                maxTHRS = Math.Max(maxTHRS - 1, 0);
            }
            catch { }

            // Values above 65535, including the 65536 parse-failure sentinel, get this error
            // regardless of the pattern length.
            if (iTHRS > 65535)
            {
                MessageBox.Show("Frame Sync Pattern Threshold Invalid Entry", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            // When out of range, the message shows the allowed range, the box reverts to the
            // stored threshold with its text selected, and nothing is written.
            if (iTHRS > maxTHRS || iTHRS < 0)
            {
                MessageBox.Show(String.Format("Frame Sync Pattern Invalide Entry \n Out of Range: 0 to {0}", maxTHRS), "Error", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                try
                {

                    // sender is null when the pattern-length handler calls this method, so the
                    // cast and selection sit inside a try.
                    NumTextBox txtb = sender as NumTextBox;
                    txtb.Text = dmdCh != null ? dmdCh.THRS : bitSync.THRS.ToString() ;
                    txtb.Select(0, txtb.Text.Length);
                }
                catch { }
            }
            else
            {
                if (dmdCh != null)
                    dmdCh.THRS = iTHRS.ToString();
                else
                    bitSync.THRS = iTHRS;
            }
        }

        private void ledFSYNC_ledClicked(object sender, EventArgs e)
        {
            if (dmdCh == null) // ignore if demod channel
                bitSync.FSEN = !bitSync.FSEN;
        }

    }
}
