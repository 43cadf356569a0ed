/*
 * Makes blocks of the signal-path diagram pulse by animating their opacity from 1 toward 0.5 over
 * one second, reversing and repeating forever. A single DoubleAnimation and a single Storyboard
 * are shared by every block. Each public flash method retargets that animation to its element and
 * restarts the storyboard, and stopflash reuses the same pair to end the pulse.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace SLTS
{
    public partial class ucCombinerMap : UserControl
    {
        /// <summary>
        /// Created once in the constructor and retargeted on each flash call, so its From and To
        /// settings carry over between calls.
        /// </summary>
        DoubleAnimation fade;

        Storyboard sb = new Storyboard();

        public ucCombinerMap()
        {
            InitializeComponent();
            fade = new DoubleAnimation
            {
                From = 1,
                To = 0.5,
                Duration = System.TimeSpan.FromSeconds(1),
                AutoReverse = true,
                RepeatBehavior = RepeatBehavior.Forever
            };
        }



        public void flash_Combiner()
        {
            flash(rectCombiner);
        }

        public void flash_AM_FIR()
        {
            flash(imgAMFIR);
        }

        public void flash_AM_AGC()
        {
            flash(rectAM_AGC);
        }

        private void flash(Image img)
        {
            // Set again here because stopflash clears To.
            fade.To = 0.5;

            Storyboard.SetTarget(fade, img);
            Storyboard.SetTargetProperty(fade, new System.Windows.PropertyPath(UIElement.OpacityProperty));

            sb.Children.Add(fade);

            sb.Begin();
        }

        private void flash(Rectangle rect)
        {
            fade.To = 0.5;

            Storyboard.SetTarget(fade, rect);
            Storyboard.SetTargetProperty(fade, new System.Windows.PropertyPath(UIElement.OpacityProperty));

            sb.Children.Add(fade);

            sb.Begin();
        }

        public void stopflash()
        {
            try
            {
                fade.From = 1;
                // A null To makes the animation run from 1 to the opacity's base value instead of
                // toward 0.5.
                fade.To = null;

                sb.Children.Add(fade);

                sb.Begin();
            }
            catch
            {

            }
        }

    }
}
