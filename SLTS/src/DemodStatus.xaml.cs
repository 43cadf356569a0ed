/*
 * Shows the status of one demodulator bound to SystemCreator.DD at the given index. The mode text
 * decides whether the second rate is shown, and a button sets the held SDI maximum back to zero.
 */
using System.Windows;
using System.Windows.Controls;

namespace SLTS
{
    /// <summary>
    /// Interaction logic for DemodStatus.xaml
    /// </summary>
    public partial class DemodStatus : UserControl
    {
        private SystemLine systemCreator;
        /// <summary>
        /// Starts as an empty DemodData so the field is never null; the constructor then swaps in
        /// the shared entry that SDI_Click writes to.
        /// </summary>
        private DemodData dd = new DemodData("");

        public DemodStatus( SystemLine myCreator, int iTag)
        {
            InitializeComponent();

            systemCreator = myCreator;
            dd = systemCreator.DD[iTag];
            this.DataContext = dd;
        }
        /// <summary>
        /// Matches the mode text exactly and case-sensitively. Only AUQPSK and AQPSK show the B
        /// rate and every other listed mode hides it. Text that is not listed leaves the visibility
        /// as it was, so a mode change to an unknown name keeps the previous state.
        /// </summary>
        private void txtDemod_TextChanged(object sender, TextChangedEventArgs e)
        {
            switch (txtDemod.Text)
            {
                case "PCM-FM":
                case "FM":
                    this.BVisible(false);
                    break;
                case "NTSC":
                case "NTSC-Video":
                    this.BVisible(false);
                    break;
                case "GMSK":
                    this.BVisible(false);
                    break;
                case "TRELLIS FM":
                case "Trellis FM":
                    this.BVisible(false);
                    break;
                case "PM":
                    this.BVisible(false);
                    break;
                case "BPSK":
                    this.BVisible(false);
                    break;
                case "QPSK":
                    this.BVisible(false);
                    break;
                case "UQPSK":
                    this.BVisible(false);
                    break;
                case "AUQPSK":
                    this.BVisible(true);
                    break;
                case "AQPSK":
                    this.BVisible(true);
                    break;
                case "SOQPSK":
                    this.BVisible(false);
                    break;
                case "SOQPSK-STC":
                    this.BVisible(false);
                    break;
                case "SOQPSK/LDPC":
                    this.BVisible(false);
                    break;
                case "Multi-h CPM":
                case "MULTI-H CPM":
                    this.BVisible(false);
                    break;
            }
        }
        /// <summary>
        /// Shows or collapses the B rate box and its label together; Collapsed also removes their
        /// space from the layout.
        /// </summary>
        private void BVisible(bool bVis)
        {
            if (bVis == true)
            {
                txtRateB.Visibility = Visibility.Visible;
                lblRateB.Visibility = Visibility.Visible;
            }
            else
            {
                txtRateB.Visibility = Visibility.Collapsed;
                lblRateB.Visibility = Visibility.Collapsed;
            }

        }

        private void SDI_Click(object sender, RoutedEventArgs e)
        {
            // Sets the held SDI maximum on the shared DemodData to 0.0.
            dd.xdSDIMax = 0.0;
        }
    }
}
