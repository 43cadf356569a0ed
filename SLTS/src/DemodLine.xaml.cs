/*
 * Shows one demodulator's row, bound to SystemCreator.DD at the given index and titled with its
 * channel, and on double-click reports this row to SystemCreator.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace SLTS
{
    /// <summary>
    /// Interaction logic for DemodLine.xaml
    /// </summary>
    public partial class DemodLine : UserControl
    {
        private int iTag;
        private SystemLine SystemCreator;                  //Access to Create routine

        public DemodLine(SystemLine myCreator, int intTag)
        {
            InitializeComponent();
            SystemCreator = myCreator;                       //Reference to Created Config Class
            this.DataContext = SystemCreator.DD[intTag];
            txtCh.Text = "Demod " + SystemCreator.DD[intTag].Chan;
        }
        /// <summary>
        /// Row number reported on double-click; the constructor does not set it, so it stays 0
        /// until the caller assigns it.
        /// </summary>
        public int xiTag
        {
            set { iTag = (value); }
        }
        private void UserControl_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            SystemCreator.intRow = iTag;
        }
    }
}
