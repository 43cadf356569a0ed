/*
 * Collects block size, code rate and derandomization as combo indexes, plus a data rate whose
 * ceiling depends on FpgaVersion, MpuVersion and the chosen code rate. The caller sets the
 * versions, InitialDataRateHz and any selections before showing the dialog, because Window_Loaded
 * reads them to clamp and fill the rate box. Every edit revalidates the text silently, while focus
 * loss or Enter also reverts bad input and reports range errors. Submit stays disabled until the
 * rate is valid and all three combos have a selection; after a true DialogResult the caller reads
 * DataRateHz and the selection properties.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace SLTS
{
    /// <summary>
    /// Interaction logic for LdpcDiaglog.xaml
    /// </summary>
    public partial class LdpcDiaglog : Window
    {
        // --- Version thresholds ---
        // Firmware versions that extend the maximum rate, and the fixed
        // 1 kbps lower limit.
        private const int QUAD_LDPC_FPGA_VER = 819;
        private const int LDPC_IMPROVED_MPU_VER = 111;
        /// <summary>
        /// Also serves as the kilo multiplier in FormatHz and ParseHz, so changing the minimum
        /// changes how "k" values are read and shown.
        /// </summary>
        private const double LDPC_MIN_RATE = 1000.0;

        // Firmware versions used to compute the maximum settable data rate.
        public int FpgaVersion { get; set; }
        public int MpuVersion { get; set; }

        // Current rate (Hz) used to pre-populate the data rate field.
        public double InitialDataRateHz { get; set; }

        // Data rate (Hz) confirmed by the user; read by the caller after a
        // successful (DialogResult == true) close.
        public double DataRateHz { get; private set; }

        // True only while txtDataRate holds a complete, in-range value.
        private bool _dataRateValid;
        // Last valid data rate (Hz), used to revert an invalid edit on demand.
        private double _lastValidRate;

        public int BlockSizecomboBoxSelected
        {
            get { return BlockSizecomboBox.SelectedIndex; }
            // Indexes outside the current item list, including -1, are dropped silently and the
            // existing selection stays, so items must be present before these setters are used.
            set { if (value >= 0 && value < BlockSizecomboBox.Items.Count) { BlockSizecomboBox.SelectedIndex = value; } }
        }
        public int RatecomboBoxSelected
        {
            get { return RatecomboBox.SelectedIndex; }
            set { if (value >= 0 && value < RatecomboBox.Items.Count) { RatecomboBox.SelectedIndex = value; } }
        }
        public int DerandomcomboBoxSelected
        {
            get { return DerandomcomboBox.SelectedIndex; }
            set { if (value >= 0 && value < DerandomcomboBox.Items.Count) { DerandomcomboBox.SelectedIndex = value; } }
        }

        public LdpcDiaglog()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            UpdateTooltip();

            // Pre-populate the data rate field from the supplied current
            // value, clamped to what the firmware allows for the current
            // code rate.
            double max = ComputeLdpcMax();
            // For example, an initial 0 becomes 1,000 Hz, and 25,000,000 against a 20 Mbps ceiling
            // becomes 20,000,000.
            double initial = Math.Min(Math.Max(InitialDataRateHz, LDPC_MIN_RATE), max);
            // Setting Text raises TextChanged, which runs the silent validation; the next three
            // lines then set the same fields to the clamped value.
            txtDataRate.Text = FormatHz(initial);
            _lastValidRate = initial;
            DataRateHz = initial;
            _dataRateValid = true;

            UpdateSubmitEnabled();
        }

        // Maximum settable data rate (Hz) for the current version set and
        // code rate.
        private double ComputeLdpcMax()
        {
            // With no code rate selected the index is -1, which falls to the 20 Mbps result in
            // every version branch.
            int idx = RatecomboBox.SelectedIndex;
            // The FPGA check wins over the MPU one; e.g. FPGA 819 with index 3 gives 30 Mbps, FPGA
            // 800 with MPU 111 and index 1 gives 14 Mbps, and older versions with index 2 give 15
            // Mbps.
            if (FpgaVersion >= QUAD_LDPC_FPGA_VER)
            {
                return (idx == 3) ? 3.0e7 : 2.0e7;
            }
            if (MpuVersion >= LDPC_IMPROVED_MPU_VER)
            {
                return (idx == 1) ? 1.4e7 : 2.0e7;
            }
            switch (idx)
            {
                case 2: return 1.5e7;
                case 1: return 1.0e7;
                default: return 2.0e7;
            }
        }

        // Tooltip shows the allowed range as "1k to <max>M".
        private void UpdateTooltip()
        {
            double max = ComputeLdpcMax();
            // For example, a ceiling of 1.4e7 shows as "1k to 14M".
            txtDataRate.ToolTip = new ToolTip() { Content = "1k to " + (max / 1.0e6).ToString() + "M" };
        }

        private void UpdateSubmitEnabled()
        {
            btnSubmit.IsEnabled = _dataRateValid &&
                                  BlockSizecomboBox.SelectedIndex >= 0 &&
                                  RatecomboBox.SelectedIndex >= 0 &&
                                  DerandomcomboBox.SelectedIndex >= 0;
        }

        // Parses and range-checks the data rate field; sets _dataRateValid/
        // DataRateHz/_lastValidRate. showError=true reverts an invalid value
        // and reports an out-of-range one in a message box; false is the
        // silent TextChanged path.
        private bool ValidateDataRate(bool showError)
        {
            double max = ComputeLdpcMax();
            double hz;
            try
            {
                hz = ParseHz(txtDataRate.Text);
            }
            catch
            {
                if (showError)
                {
                    txtDataRate.Text = FormatHz(_lastValidRate);
                }
                _dataRateValid = false;
                UpdateSubmitEnabled();
                return false;
            }

            // The range is inclusive; e.g. "12M" parses to 12,000,000 and fails against a 10 Mbps
            // ceiling, while exactly 10,000,000 passes.
            if (hz < LDPC_MIN_RATE || hz > max)
            {
                if (showError)
                {
                    // With those numbers the text reads "12M is out of Range (MIN: 1,000 Hz, MAX:
                    // 10,000,000 Hz)", using the current culture's group separator.
                    MessageBox.Show(txtDataRate.Text + " is out of Range (MIN: " + LDPC_MIN_RATE.ToString("###,###") + " Hz, MAX: " + max.ToString("###,###,###") + " Hz)", "Invalid Value", MessageBoxButton.OK, MessageBoxImage.Hand);
                    txtDataRate.Text = FormatHz(_lastValidRate);
                    txtDataRate.SelectAll();
                }
                _dataRateValid = false;
                UpdateSubmitEnabled();
                return false;
            }

            // Only an accepted value advances _lastValidRate, so every revert returns to the last
            // value that passed.
            _lastValidRate = hz;
            DataRateHz = hz;
            _dataRateValid = true;
            UpdateSubmitEnabled();
            return true;
        }

        private void txtDataRate_LostFocus(object sender, RoutedEventArgs e)
        {
            ValidateDataRate(true);
        }

        private void txtDataRate_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                ValidateDataRate(true);
            }
        }

        private void txtDataRate_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Runs on every keystroke and whenever code sets Text, so this path only updates state
            // and never shows a message or rewrites the box.
            ValidateDataRate(false);
        }

        private void RatecomboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UpdateTooltip();

            // A different code rate may lower the maximum data rate; if the
            // current value now exceeds it, clamp it silently.
            if (_dataRateValid)
            {
                double max = ComputeLdpcMax();
                // For example, with older firmware a 20 Mbps rate switched to index 1 drops to 10
                // Mbps and the box shows "10.0 Mbps"; an invalid entry is left for the next
                // validation.
                if (DataRateHz > max)
                {
                    DataRateHz = max;
                    _lastValidRate = max;
                    txtDataRate.Text = FormatHz(max);
                    _dataRateValid = true;
                }
            }

            UpdateSubmitEnabled();
        }

        private void Combo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UpdateSubmitEnabled();
        }

        private void SubmitButton_Click(object sender, RoutedEventArgs e)
        {
            // WPF allows setting DialogResult only on a window opened with ShowDialog, and setting
            // it already closes that window.
            DialogResult = true;
            Close();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        // --- Private unit-formatting/parsing helpers ---
        private static string FormatHz(double hz)
        {
            // Values from 100,000 up show in Mbps, e.g. 250,000 as "0.25 Mbps", and 1,000 to
            // 99,999 in kbps, e.g. 50,000 as "50.0 kbps"; the decimal places keep 1 bps
            // resolution.
            if (hz >= 1.0e5)
            {
                return (hz / 1.0e6).ToString("0.0#####") + " Mbps";
            }
            if (hz >= 1.0e3)
            {
                return (hz / 1.0e3).ToString("0.0##") + " kbps";
            }
            return hz.ToString("0") + " bps";
        }

        private static double ParseHz(string text)
        {
            // Null is treated as empty, and trimming lets "10 Mbps" and " 10M" read alike.
            text = (text ?? "").Trim();
            string upper = text.ToUpperInvariant();
            double multiplier = 1.0;
            int suffixLength = 0;

            // Longer suffixes are tested before shorter ones they end with, so "Mbps" is not taken
            // as "bps"; matching ignores case, so "m" means mega, and text with no suffix is read
            // as plain Hz.
            if (upper.EndsWith("MBPS"))
            {
                multiplier = 1.0e6;
                suffixLength = 4;
            }
            else if (upper.EndsWith("KBPS"))
            {
                multiplier = 1.0e3;
                suffixLength = 4;
            }
            else if (upper.EndsWith("MBP"))
            {
                multiplier = 1.0e6;
                suffixLength = 3;
            }
            else if (upper.EndsWith("KBP"))
            {
                multiplier = 1.0e3;
                suffixLength = 3;
            }
            else if (upper.EndsWith("BPS"))
            {
                multiplier = 1.0;
                suffixLength = 3;
            }
            else if (upper.EndsWith("MB"))
            {
                multiplier = 1.0e6;
                suffixLength = 2;
            }
            else if (upper.EndsWith("KB"))
            {
                multiplier = 1.0e3;
                suffixLength = 2;
            }
            else if (upper.EndsWith("HZ"))
            {
                multiplier = 1.0;
                suffixLength = 2;
            }
            else if (upper.EndsWith("M"))
            {
                multiplier = 1.0e6;
                suffixLength = 1;
            }
            else if (upper.EndsWith("K"))
            {
                multiplier = 1.0e3;
                suffixLength = 1;
            }

            string numberText = text.Substring(0, text.Length - suffixLength);
            return Convert.ToDouble(numberText) * multiplier;
        }
    }
}
