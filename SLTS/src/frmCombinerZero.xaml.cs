/*
 * A small window that hosts one combiner's ucCombinerZero panel, titled with the combiner's name.
 * The panel keeps this window as its owner form.
 */
using System.Windows;

namespace SLTS.AdvantechInstCard
{
    /// <summary>
    /// Interaction logic for frmCombinerZero.xaml
    /// </summary>
    public partial class frmCombinerZero : Window
    {
        public ucCombinerZero cmbZero;

        /// <summary>
        /// intTag indexes SystemCreator.CD and cmbChannel, as in ucCombinerZero.
        /// </summary>
        public frmCombinerZero(SystemLine mySystemCreator, int intTag)
        {
            InitializeComponent();
            Title = mySystemCreator.CD[intTag].xstrCMBName + " Zero";
            cmbZero = new ucCombinerZero(mySystemCreator, this, intTag);
            MainGrid.Children.Add(cmbZero);
        }
    }
}
