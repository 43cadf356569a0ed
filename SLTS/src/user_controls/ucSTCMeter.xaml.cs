/*
 * Turns one demodulator channel's SettingChanged events into a meter display: SCM0 and SCM1
 * readings drive two progress bars, and SCPS offset readings light one of seventeen rectangles in
 * a green, yellow or red band. Events may arrive off the UI thread, so every control change is
 * passed through the application dispatcher. Only one offset light is lit at a time, because
 * lastLED remembers the lit one and the next reading greys it before lighting the new one.
 * ClearSettings returns both bars to zero and every light to grey.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System_Level_Telemetry_Library;

namespace SLTS.user_controls
{
    /// <summary>
    /// User control showing a demod's STC meter readings
    /// </summary>
    public partial class ucSTCMeter : UserControl
    {
        private DemodChannel Source;
        private List<Rectangle> LEDList;
        private Rectangle lastLED;

        /// <summary>
        /// Default Constructor
        /// </summary>
        /// <param name="Channel">The demod object to bind to</param>
        public ucSTCMeter(DemodChannel Channel)
        {
            InitializeComponent();
            // List order matters: the index equals the LED number and grid column, so an index
            // computed from SCPS lights the rectangles left to right even though the layout
            // declares them out of order.
            LEDList = new List<Rectangle>{led0, led1, led2, led3, led4, led5, led6, led7, led8, led9, led10, led11, led12, led13, led14, led15, led16};
            // Starts on led0 so the first SCPS reading has a light to grey even though none is lit
            // yet.
            lastLED = led0;
            Source = Channel;
            grpSTCMeter.Header = @"DMD " + Channel.Chan;
            // register to be notifed of demod changes(registers being read etc.)

            Source.SettingChanged += Source_SettingChanged;
        }

        void Source_SettingChanged(object sender, SettingChangedEventArgs e)
        {
            if (e.Cmd == "SCM0")
            {
                double data;
                // A failed parse leaves data at 0, so an unparsable reading empties the bar rather
                // than being ignored.
                double.TryParse(e.CurrentSetting, out data);
                // Invoke blocks the raising thread until the UI thread has applied the value.
                Application.Current.Dispatcher.Invoke(() =>
                {
                    barSCM0.Value = data;
                });
            }
            else if (e.Cmd == "SCM1")
            {
                double data;
                double.TryParse(e.CurrentSetting, out data);
                Application.Current.Dispatcher.Invoke(() =>
                {
                    barSCM1.Value = data;
                });
            }
            else if (e.Cmd == "SCPS")
            {
                Application.Current.Dispatcher.Invoke(() =>
                {
                    double data;
                    // Non-numeric readings or readings outside -31..32 are dropped and the
                    // previous light stays on. Trace for 12: 12/32 = 0.375, then 3, then 3.5,
                    // index 3 + 8 = 11, and 3.5 falls between 2 and 6 so it shows yellow; a
                    // reading of 0 gives 0.5 and lights led8 green.
                    if (double.TryParse(e.CurrentSetting, out data) && data >= -31 && data <= 32)
                    {
                        data /= 32; // scale between -1 and +1
                        data /= .125; // 16 LEDs between -1 and +1 so each 1/16 away is an LED 
                        data += .5; // this swings from -7.5(MCXO way low) to 8.5(mcxo way off in the other direction), so need to swing it onto the actual LED value
                        // Flooring rounds down, so 3.5 becomes 3 and -2.5 becomes -3;
                        // adding 8 puts zero offset on the centre light.
                        int LEDIndex = (int)Math.Floor(data) + 8; //index into the LED List
                        SolidColorBrush LEDColor;
                        // The colour band is judged on the shifted value including the +0.5, not
                        // on the raw reading.
                        if (Math.Abs(data) >= 6)
                            LEDColor = new SolidColorBrush(Color.FromRgb(230, 0, 38));
                        else if (Math.Abs(data) <= 2)
                            LEDColor = new SolidColorBrush(Color.FromRgb(0, 179, 0));
                        else
                            LEDColor = new SolidColorBrush(Color.FromRgb(255, 242, 0));
                        lastLED.Fill = new SolidColorBrush(Color.FromRgb(119, 119, 119)); // reset what the last led change colored for 
                        LEDList[LEDIndex].Fill = LEDColor;
                        lastLED = LEDList[LEDIndex];
                    }
                });

            }
        }

        /// <summary>
        /// lastLED keeps pointing at the old light, so the next SCPS reading greys a light that is
        /// already grey.
        /// </summary>
        public void ClearSettings()
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                barSCM0.Value = 0;
                barSCM1.Value = 0;
                foreach (Rectangle r in LEDList)
                {
                    r.Fill = new SolidColorBrush(Color.FromRgb(119, 119, 119));
                }
            });
        }
    }
}
