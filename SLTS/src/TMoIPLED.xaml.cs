/*
 * Shows up to three channel indicators in a fixed three-column grid, hiding the unused columns
 * according to the card's channel count. Callers set each indicator's colour by name through
 * changeLED, which can be called from any thread because it dispatches the change to the UI
 * thread.
 */
using System;

using System.Windows;
using System.Windows.Controls;


namespace SLTS
{
    /// <summary>
    /// Interaction logic for ucTMoIPLED.xaml
    /// </summary>
    public partial class ucTMoIPLED : System.Windows.Controls.UserControl
    {
        private TMoIPCardData tmCrdD;
        private TMIPDataContext tm;
        private int intNoChannels;

        public ucTMoIPLED(TMoIPCardData tmCardData)
        {
            InitializeComponent();

            tmCrdD = tmCardData;
            tm = new TMIPDataContext();
            // bind the display data box to the TMIPdataContext
            tm.tmdat = tmCrdD.xlstTMChannel;
            this.DataContext = tm;
            loadLEDs();
        }

       
        /// <summary>
        /// With 1 channel only column 0 stays visible, and with 2 channels columns 0 and 1; any
        /// other count leaves all three shown. Hidden rather than Collapsed keeps the empty
        /// columns' space, so the visible LEDs stay in place.
        /// </summary>
        private void loadLEDs()
        {
            intNoChannels = tmCrdD.xintNoChannels;
            switch(intNoChannels)
            {
                case 1:
                    txt2.Visibility = Visibility.Hidden;
                    txt3.Visibility = Visibility.Hidden;
                    LED2.Visibility = Visibility.Hidden;
                    LED3.Visibility = Visibility.Hidden;
                    break;
                case 2:
                    txt3.Visibility = Visibility.Hidden;
                    LED3.Visibility = Visibility.Hidden;
                    break;
                    
            }

        }  // end of loadLEDs

        /// <summary>
        /// Changes the color of a channel LED.
        /// </summary>
        public void changeLED(object sender, string str, int ch)
        {
            int intColor;

            // Any exception from the dispatch is swallowed, so a failed colour change leaves the
            // LED as it was and the caller is not told.
            try
            {
                intColor = 0;
                // "red" gives code 0, "black" 1 and "green" 2. Any other text, including null or a
                // different case such as "Red", falls to default and gives 1, the same as black.
                switch (str)
                {
                    case "black":
                        intColor = 1;
                        break;
                    case "red":
                        intColor = 0;
                        break;
                    case "green":
                        intColor = 2;
                        break;	
                    default:
                        intColor = 1;
                        break;
                }

                // ch is zero-based: 0 sets LED1 and 2 sets LED3, and any other value changes
                // nothing. Invoke runs the assignment on the UI thread and waits for it to finish.
                switch (ch)
                {
                    case 0:
						this.Dispatcher.Invoke(new Action(() => LED1.ledColor = intColor));
                        break;
                    case 1:
						this.Dispatcher.Invoke(new Action(() => LED2.ledColor = intColor));
                        break;
                    case 2:
						this.Dispatcher.Invoke(new Action(() => LED3.ledColor = intColor));           
                        break;

                }
            }
            catch (Exception) { }
        }
    }
}
