/*
 * Shows the full status panel for one receiver, bound to the ReceiverData entry that the owning
 * SystemLine holds at the given index. Setting xiDemodTag to zero or more overlays a DemodStatus
 * panel on the grid. The context menus reset the stored signal and AGC peaks, and on load the
 * playback row is hidden when the owner counts no tape or tric devices.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Media.Animation;


namespace SLTS
{
    /// <summary>
    /// Interaction logic for RxStatus1.xaml
    /// </summary>
    public partial class RxStatus1 : UserControl
    {
        public SystemLine SystemCreator;
        private ReceiverData rd;
        private int intDemod = -1;
        private DemodStatus demodStatus;

        public RxStatus1(SystemLine myCreator, int iTag)
        {
            InitializeComponent();
            SystemCreator = myCreator;

            rd = SystemCreator.RD[iTag];
            this.DataContext = rd;
        }

        public int xiDemodTag
        {
            set
            {
                intDemod = value;
                setDemod(intDemod);
            }

            get
            {
                return intDemod;
            }
        }

        private void setDemod(int intDemodNo)
        {
            if (intDemodNo > -1)
            {
                demodStatus = new DemodStatus(this.SystemCreator, intDemodNo);
                Grid.SetRow(demodStatus, 1);
                // Rows 1 to 5 hold playback, the toggle buttons, AFC, the signal bar and
                // bandwidth, so the panel covers them and leaves the frequency and AGC bar rows
                // visible.
                Grid.SetRowSpan(demodStatus, 5);
                rxGrid.Children.Add(demodStatus);
            }
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        private void RSSI_Click(object sender, RoutedEventArgs e)
        {
            // The peak is reset to -100, so the next readings set a new maximum.
            rd.xdRSSIMax = -100;
        }

        private void AGC1_Click(object sender, RoutedEventArgs e)
        {
            rd.xdAGC1Max = -100;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (SystemCreator.intTapeCount == 0 && SystemCreator.intTricCount == 0)
            {
                // Hidden rather than Collapsed, so row 1 keeps its height.
                stkPlayback.Visibility = Visibility.Hidden;
            }
        }
    }
}
