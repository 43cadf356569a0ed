/*
 * Shows one receiver's frequency, signal strength and bandwidth in a three-column row whose
 * bindings read the ReceiverData entry that the owning SystemLine holds at the given index.
 * Double-clicking the row writes its row number back to that SystemLine, so the owner learns which
 * row was picked.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Automation;
using System.Windows.Input;
using System.Windows.Automation.Peers;
using System.Windows.Media.Animation;

namespace SLTS
{
    /// <summary>
    /// Interaction logic for RxLine.xaml
    /// </summary>
    public partial class RxLine : UserControl
    {
        private int iTag;
        public int iRow;

        private ReceiverData rd = new ReceiverData();
        private SystemLine SystemCreator;
        /// <summary>
        /// Stays at -1 until xiDemodTag is set.
        /// </summary>
        private int iDemodTag = -1;

        public RxLine(SystemLine myCreator, int intTag)
        {
            InitializeComponent();
            SystemCreator = myCreator;

            iTag = intTag;
            // intTag must be a valid index into SystemCreator.RD, and the shared entry becomes the
            // DataContext so the bindings follow its live values.
            rd = SystemCreator.RD[iTag];
            this.DataContext = rd;
        }

        private void UserControl_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // iRow is assigned by the owner, and stays 0 if it never sets it.
            SystemCreator.intRow = iRow;
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        public int xiTag
        {
            set
            {
                iTag = value;
            }
        }


        public int xiDemodTag
        {
            get
            {
                return iDemodTag;
            }
            set
            {
                iDemodTag = value;
            }
        }
    }
}
