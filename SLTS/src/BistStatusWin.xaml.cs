/*
 * Progress window of one self-test run. BIST opens it when a run starts and shows its
 * MainStatusText and SubStatusText through the bindings. Cancel asks BIST to cancel the run; the
 * window stays open until the worker has finished cleaning up, sets doneCancelling and closes it
 * through its dispatcher.
 */
using System.ComponentModel;
using System.Windows;

namespace SLTS
{
    /// <summary>
    /// Interaction logic for BistStatusWin.xaml
    /// </summary>
    public partial class BistStatusWin : Window
    {
        private BIST myBist;

        /// <summary>
        /// Set by BIST's worker just before it closes the window; until then closing the window
        /// cancels the run instead.
        /// </summary>
        public bool doneCancelling;

        public BistStatusWin(BIST bist)
        {
            InitializeComponent();
            myBist = bist;
            // The status texts are properties of the BIST panel.
            DataContext = myBist;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            btnCancel.IsEnabled = false;
            myBist.CancelTest();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if (!doneCancelling)
            {
                e.Cancel = true;
                if (btnCancel.IsEnabled)
                {
                    btnCancel.IsEnabled = false;
                    myBist.CancelTest();
                }
            }
        }
    }
}
