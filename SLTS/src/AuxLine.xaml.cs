/*
 * Shows one auxiliary IF input of the system, the row that a demodulator fed from neither a
 * receiver nor a combiner sits on. The label is the name given to the constructor, or "AUX IF"
 * followed by the input's 1-based number. Double-clicking the row reports its row number to the
 * owning SystemLine, like the receiver and combiner rows.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace SLTS
{
    /// <summary>
    /// Interaction logic for AuxLine.xaml
    /// </summary>
    public partial class AuxLine : UserControl
    {
        private int iTag;
        private SystemLine SystemCreator;

        /// <summary>
        /// Grid row this line sits in; the owner sets it when it places the line, and the
        /// IF-switch pass puts the auxiliary demodulator on that row.
        /// </summary>
        public int xiRow;

        public AuxLine(SystemLine myCreator, int intTag)
            : this(myCreator, intTag, "AUX IF " + (intTag + 1))
        {
        }

        public AuxLine(SystemLine myCreator, int intTag, string name)
        {
            InitializeComponent();
            SystemCreator = myCreator;
            iTag = intTag;
            txtName.Text = name;
        }

        private void UserControl_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            SystemCreator.intRow = xiRow;
        }
    }
}
