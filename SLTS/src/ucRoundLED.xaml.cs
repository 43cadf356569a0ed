/*
 * Shows a round lamp whose fill is chosen by an integer color code, in the same codes as
 * ucSquareLED. Setting ledColor, from code or through a binding, fires a value-changed handler
 * that passes the new code to setColor, which fills the lamp with the matching brush.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace SLTS
{
    /////////////////////////////////////
    // LEDs Used to Indicate Lock and  //
    // Status (Green, Red and Black)   //
    /////////////////////////////////////
    public partial class ucRoundLED : UserControl
    {
        public static readonly DependencyProperty ledColorProperty =
            DependencyProperty.Register("ledColor", typeof(int), typeof(ucRoundLED),
              new PropertyMetadata(0));

        /// <summary>
        /// Codes follow the order of enumColor, so 0 is red, 1 is black and 2 is green. The default
        /// is 0.
        /// </summary>
        public int ledColor { get { return (int)GetValue(ledColorProperty); } set { SetValue(ledColorProperty, value); } }

        /// <summary>
        /// The position of each name is the code that setColor and ledColor accept, as in
        /// ucSquareLED.
        /// </summary>
        public enum enumColor
        {
            Red, Black, Green, Blue, Grey, Orange, Purple, Yellow
        }

        public ucRoundLED()
        {
            InitializeComponent();
            watchLedColor(ledColorProperty);
        }

        /// <summary>
        /// Write-only. Any code outside 0 to 7 falls to black.
        /// </summary>
        public int setColor
        {
            set
            {
                switch (value)
                {
                    case (int)enumColor.Red:
                        MainEllipse.Fill = Brushes.Red;
                        break;
                    case (int)enumColor.Green:
                        MainEllipse.Fill = Brushes.LimeGreen;
                        break;
                    case (int)enumColor.Blue:
                        MainEllipse.Fill = Brushes.Blue;
                        break;
                    case (int)enumColor.Grey:
                        MainEllipse.Fill = Brushes.Gray;
                        break;
                    case (int)enumColor.Orange:
                        MainEllipse.Fill = Brushes.Orange;
                        break;
                    case (int)enumColor.Purple:
                        MainEllipse.Fill = Brushes.Purple;
                        break;
                    case (int)enumColor.Yellow:
                        MainEllipse.Fill = Brushes.Yellow;
                        break;
                    default:
                        MainEllipse.Fill = Brushes.Black;
                        break;
                }
            }
        }

        /// <summary>
        /// Subscribes to changes of the given property on this instance, so each new ledColor value
        /// is pushed into setColor. The constructor makes this subscription, which is dropped on
        /// Unloaded and made again on Loaded.
        /// </summary>
        private void watchLedColor(DependencyProperty dp)
        {
            DependencyPropertyDescriptor desc = DependencyPropertyDescriptor.FromProperty(dp, typeof(ucRoundLED));
            EventHandler handler = delegate (object asender, EventArgs args)
            {
                setColor = (int)GetValue(ledColorProperty);
            };
            desc.AddValueChanged(this, handler);
            Unloaded += delegate { desc.RemoveValueChanged(this, handler); };
            Loaded += delegate { desc.RemoveValueChanged(this, handler); desc.AddValueChanged(this, handler); };
        }
    }
}
