/*
 * The advanced settings window a demodulation panel opens for its channel. It shows the
 * demodulator's loop, sweep, tracking, I/Q swap and video low-pass readings from its DemodData,
 * bound one way, and switches the demodulator AFC, sending DAFC "1" or "0" to the channel.
 */
using System.Windows;

namespace SLTS
{
    /// <summary>
    /// Interaction logic for AdvancedDemodSettings.xaml
    /// </summary>
    public partial class AdvancedDemodSettings : Window
    {
        SystemLine SystemCreator;
        /// <summary>
        /// Index of the demodulator in SystemCreator.DD and demodChannel.
        /// </summary>
        int intTag;

        public AdvancedDemodSettings(SystemLine myCreator, int iTag)
        {
            InitializeComponent();
            SystemCreator = myCreator;
            intTag = iTag;
            this.DataContext = SystemCreator.DD[iTag];
            Title = "Advanced Settings - Demod " + SystemCreator.DD[iTag].Chan;
        }

        private void chkDAFC_Click(object sender, RoutedEventArgs e)
        {
            if (SystemCreator.demodChannel[intTag] != null)
            {
                if (chkDAFC.IsChecked == true)
                    SystemCreator.demodChannel[intTag].DAFC = "1";
                else
                    SystemCreator.demodChannel[intTag].DAFC = "0";
            }
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
