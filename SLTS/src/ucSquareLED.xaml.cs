/*
 * Shows a square lamp whose color is an image brush on a button, chosen by an integer color code.
 * Setting ledColor fires a value-changed handler that passes the new code to setColor, which loads
 * the matching image. In switch mode a click turns the lamp red and starts a one-second timer that
 * turns it black on the UI thread. Every click also raises ledClicked, whether or not switch mode
 * is on.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace SLTS
{
    /////////////////////////////////////
    // LEDs Used to Indicate Threshold //
    // Status (Green, Red and Yellow)  //
    /////////////////////////////////////
    public partial class ucSquareLED : UserControl
    {
        // Create ledColor Dependency Property
        // THIS IS NOT DOCUMENTED WELL IN TUTORIALS
        public static readonly DependencyProperty ledColorProperty =
            DependencyProperty.Register("ledColor", typeof(int), typeof(ucSquareLED),
              new PropertyMetadata(0,
              new PropertyChangedCallback(OnItemsPropertyChanged)));

        /// <summary>
        /// Codes follow the order of enumColor, so 0 is red, 1 is black and 7 is yellow. The
        /// default is 0.
        /// </summary>
        public int ledColor { get { return (int)GetValue(ledColorProperty); } set { SetValue(ledColorProperty, value); } }  // Have LED ledClicked from outside UC

        private bool isSwitch;
        /// <summary>
        /// Shared by all instances and replaced on every click. Each timer still stops itself,
        /// because the handler stops it through its sender rather than through this field.
        /// </summary>
        private static System.Timers.Timer timer;

        public event EventHandler ledClicked;

        /// <summary>
        /// The position of each name is the code that setColor and ledColor accept. Reordering the
        /// members changes which image every existing code shows.
        /// </summary>
        public enum enumColor
        {
            Red, Black, Green, Blue, Grey, Orange, Purple, Yellow
        }

        public ucSquareLED()
        {
            InitializeComponent();
            watchLedColor(ledColorProperty);
        }

        /// <summary>
        /// Write-only. Each set builds a new BitmapImage from a pack URI in the application's
        /// resources. Any code outside 0 to 7 falls to the default black image, so 9 shows
        /// square_black.png.
        /// </summary>
        public int setColor
        {
            set
            {
                Uri ImageFilePath = new Uri("pack://application:,,,/user controls/Images/square_black.png");

                switch (value)
                {
                    case (int)enumColor.Red:
                        MainButton.Background = new System.Windows.Media.ImageBrush(new BitmapImage(new Uri(@"pack://application:,,,/user controls/Images/square_red.png", UriKind.RelativeOrAbsolute)));
                        break;
                    case (int)enumColor.Black:
                        MainButton.Background = new System.Windows.Media.ImageBrush(new BitmapImage(ImageFilePath));
                        break;
                    case (int)enumColor.Green:
                        MainButton.Background = new System.Windows.Media.ImageBrush(new BitmapImage(new Uri(@"pack://application:,,,/user controls/Images/square_green.png", UriKind.RelativeOrAbsolute)));
                        break;
                    case (int)enumColor.Blue:
                        MainButton.Background = new System.Windows.Media.ImageBrush(new BitmapImage(new Uri(@"pack://application:,,,/user controls/Images/square_blue.png", UriKind.RelativeOrAbsolute)));
                        break;
                    case (int)enumColor.Grey:
                        MainButton.Background = new System.Windows.Media.ImageBrush(new BitmapImage(new Uri(@"pack://application:,,,/user controls/Images/square_grey.png", UriKind.RelativeOrAbsolute)));
                        break;
                    case (int)enumColor.Orange:
                        MainButton.Background = new System.Windows.Media.ImageBrush(new BitmapImage(new Uri(@"pack://application:,,,/user controls/Images/square_orange.png", UriKind.RelativeOrAbsolute)));
                        break;
                    case (int)enumColor.Purple:
                        MainButton.Background = new System.Windows.Media.ImageBrush(new BitmapImage(new Uri(@"pack://application:,,,/user controls/Images/square_purple.png", UriKind.RelativeOrAbsolute)));
                        break;
                    case (int)enumColor.Yellow:
                        MainButton.Background = new System.Windows.Media.ImageBrush(new BitmapImage(new Uri(@"pack://application:,,,/user controls/Images/square_yellow.png", UriKind.RelativeOrAbsolute)));
                        break;

                    default:
                        MainButton.Background = new System.Windows.Media.ImageBrush(new BitmapImage(new Uri(@"pack://application:,,,/user controls/Images/square_black.png", UriKind.RelativeOrAbsolute)));
                        break;
                }
            }
        }

        /// <summary>
        /// Write-only flag read by the click handler. While it is false, a click only raises
        /// ledClicked and leaves the color alone.
        /// </summary>
        public bool bSwitch
        {
            set
            {
                isSwitch = value;
            }
        }

        /// <summary>
        /// Subscribes to changes of the given property on this instance, so each new ledColor value
        /// is pushed into setColor. The constructor makes this subscription, which is dropped on
        /// Unloaded and made again on Loaded.
        /// </summary>
        private void watchLedColor(DependencyProperty dp)
        {
            DependencyPropertyDescriptor desc = DependencyPropertyDescriptor.FromProperty(dp, typeof(ucSquareLED));
            EventHandler handler = delegate (object asender, EventArgs args)
            {
                setColor = (int)GetValue(ledColorProperty);
            };
            desc.AddValueChanged(this, handler);
            Unloaded += delegate { desc.RemoveValueChanged(this, handler); };
            Loaded += delegate { desc.RemoveValueChanged(this, handler); desc.AddValueChanged(this, handler); };
        }

        private void MainButton_Click(object sender, EventArgs e)
        {
            if (isSwitch)
            {
                setColor = 0;
                // A new timer is made on every click, so two clicks within a second each start
                // their own one-shot timer.
                timer = new System.Timers.Timer(1000);
                timer.Elapsed += new System.Timers.ElapsedEventHandler(timer_Elapsed);
                timer.Enabled = true;
            }

            if (ledClicked != null)
            {
                ledClicked(new object(), new EventArgs());
            }
        }

        /// <summary>
        /// Stops the timer after its first tick so the flash happens only once. Elapsed runs on a
        /// thread-pool thread, and MainButton may only be touched on the UI thread, so the color
        /// change goes through Dispatcher.Invoke.
        /// </summary>
        private void timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            ((System.Timers.Timer)sender).Stop();
            // Code 1 is black, so the lamp ends dark rather than returning to its previous color.
            Dispatcher.Invoke(new Action(() => setColor = 1));
        }

        /// <summary>
        /// Does nothing. Color changes reach the button through the handler added in watchLedColor.
        /// </summary>
        private static void OnItemsPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {

        }
    }
}
