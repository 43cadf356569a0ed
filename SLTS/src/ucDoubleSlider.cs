/*
 * Defines an empty slider control that only loads its XAML layout, which declares no content.
 */
using System.Windows;
using System.Windows.Controls;

namespace SLTS
{
    /// <summary>
    /// Interaction logic for ucDoubleSlider.xaml
    /// </summary>
    public partial class ucDoubleSlider : UserControl
    {
        public ucDoubleSlider()
        {
            InitializeComponent();
        }
    }
}
