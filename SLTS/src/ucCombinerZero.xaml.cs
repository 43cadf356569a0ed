/*
 * Lets an operator switch two combiner settings for one channel, chosen by the tag given at
 * construction. The tag indexes both SystemCreator.CD, whose entry becomes the data context, and
 * SystemCreator.cmbChannel, whose GCZV and CHZC string properties receive "1" or "0" as the two
 * toggle buttons are checked or cleared. The trim row starts collapsed.
 */
using System.Windows;
using System.Windows.Controls;
using SLTS.AdvantechInstCard;

namespace SLTS
{
    public partial class ucCombinerZero : UserControl
    {
        public SystemLine SystemCreator;
        public frmCombinerZero cmbZero;
        int iTag;
        CombinerData cd;

        public ucCombinerZero(SystemLine mySystemCreator, frmCombinerZero frmCmbZero, int intTag)
        {
            InitializeComponent();
            SystemCreator = mySystemCreator;
            cmbZero = frmCmbZero;

            iTag = intTag;
            // The tag must be a valid index into CD, or construction throws.
            cd = SystemCreator.CD[iTag];
            this.DataContext = cd;
            trimVisible(false);
        }

        private void btnDisplayCMBZero_Click(object sender, RoutedEventArgs e)
        {
            // A null IsChecked or a missing channel leaves GCZV unchanged.
            if (btnDisplayCMBZero.IsChecked == true && SystemCreator.cmbChannel[iTag] != null)
                SystemCreator.cmbChannel[iTag].GCZV = "1";
            else if (btnDisplayCMBZero.IsChecked == false && SystemCreator.cmbChannel[iTag] != null)
                SystemCreator.cmbChannel[iTag].GCZV = "0";
        }

        private void btnZero_Click(object sender, RoutedEventArgs e)
        {
            // A null IsChecked or a missing channel leaves CHZC unchanged.
            if (btnZero.IsChecked == true && SystemCreator.cmbChannel[iTag] != null)
                SystemCreator.cmbChannel[iTag].CHZC = "1";
            else if (btnZero.IsChecked == false && SystemCreator.cmbChannel[iTag] != null)
                SystemCreator.cmbChannel[iTag].CHZC = "0";
        }

        /// <summary>
        /// Hiding also sets the row height to 0, because the fixed 80-pixel row would otherwise
        /// keep empty space after its contents collapse.
        /// </summary>
        private void trimVisible(bool b)
        {
            if (b)
            {
                stkTrim.Visibility = Visibility.Visible;
                bdrTrim.Visibility = Visibility.Visible;
                rowTrim.Height = new System.Windows.GridLength(80);
            }
            else
            {
                stkTrim.Visibility = Visibility.Collapsed;
                bdrTrim.Visibility = Visibility.Collapsed;
                rowTrim.Height = new System.Windows.GridLength(0);
            }
        }
    }
}
