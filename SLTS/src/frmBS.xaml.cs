/*
 * Window holding a demodulator's bit sync, frame sync and BERT panel (ucBSstat2 built from the
 * demodulator's data and channel). The panel decides from the demodulator's mode and hardware
 * which parts it shows, so Reconfigure, called after a mode change, replaces it with a panel built
 * anew from the same arguments.
 */
using System.Windows;
using System_Level_Telemetry_Library;

namespace SLTS
{
    /// <summary>
    /// Interaction logic for frmBS.xaml
    /// </summary>
    public partial class frmBS : Window
    {
        private ucBSstat2 ucBS;

        /// <summary>
        /// intTag is the demodulator's index, handed to the panel as its tag; intDmdNum is the
        /// demodulator's number as the system shows it, used in the title.
        /// </summary>
        public frmBS(DemodData dmc, int intTag, DemodChannel dc, int intDmdNum)
        {
            InitializeComponent();
            loadPanel(dmc, intTag, dc, intDmdNum);
        }

        public void Reconfigure(DemodData dmc, int intTag, DemodChannel dc, int intDmdNum)
        {
            BSGrid.Children.Clear();
            loadPanel(dmc, intTag, dc, intDmdNum);
        }

        private void loadPanel(DemodData dmc, int intTag, DemodChannel dc, int intDmdNum)
        {
            this.Title = "BERT - Demod " + intDmdNum;
            ucBS = new ucBSstat2(dmc, intTag, dc);
            BSGrid.Children.Add(ucBS);
        }
    }
}
