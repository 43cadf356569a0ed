/*
 * One receiver's blocks of the signal-path diagram: tuner, IF bandwidth (SAW) filter, AGC, AM/AGC
 * outputs and AM filter. As in ucCombinerMap, a flash method makes its block pulse by animating the
 * opacity from 1 toward 0.5 over one second, reversing and repeating forever; a single
 * DoubleAnimation and a single Storyboard are shared by every block, and stopflash reuses the same
 * pair to end the pulse.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace SLTS.User_Controls
{
    public partial class ucReceiverMap : UserControl
    {
        /// <summary>
        /// Created once in the constructor and retargeted on each flash call, so its From and To
        /// settings carry over between calls.
        /// </summary>
        DoubleAnimation fade;

        Storyboard sb = new Storyboard();

        public ucReceiverMap()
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

        /// <summary>
        /// The heading over the blocks, such as the receiver's name.
        /// </summary>
        public string strTitle
        {
            set { txtTitle.Text = value; }
        }

        public void flash_Tuner()
        {
            flash(rectTuner);
        }

        public void flash_SAW()
        {
            flash(rectSAW);
        }

        public void flash_AGC()
        {
            flash(rectAGC);
        }

        public void flash_AGC_AM()
        {
            flash(rectAM_AGC);
        }

        public void flashAMfir()
        {
            flash(rectAMFIR);
        }

        private void flash(Rectangle rect)
        {
            // Set again here because stopflash clears To.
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
