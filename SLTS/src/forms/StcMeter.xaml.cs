/*
 * Builds one ucSTCMeter per DemodChannel, puts each in the grid column for its channel number
 * minus one, and shades it from the channel's FGA1 and DMOD values. It then subscribes to every
 * channel's SettingChanged, so later DMOD changes reshade the meter stored at that same
 * channel-minus-one position.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

using System_Level_Telemetry_Library;

namespace SLTS.forms
{
    /// <summary>
    /// Interaction logic for StcMeter.xaml
    /// </summary>
    public partial class STCMeter : Window
    {
        #region variables
        /// <summary>
        /// Filled in the order the channels are passed; the handler reads it by channel number
        /// minus one.
        /// </summary>
        List<user_controls.ucSTCMeter> STCMeters = new List<user_controls.ucSTCMeter>();
        #endregion

        #region Constructor_destructor
        public STCMeter(List<DemodChannel> Channels)
        {
            InitializeComponent();

            // Unsubscribe from the channels when the window closes so it is not kept alive by them.
            List<DemodChannel> subscribedChannels = Channels.ToList();
            Closed += (s, args) => { foreach (DemodChannel dc in subscribedChannels) dc.SettingChanged -= DC_SettingChanged; };

            foreach (DemodChannel demodChan in Channels)
            {
                // A value that fails to parse leaves 0, which always gives the light shade.
                int.TryParse(demodChan.FGA1, out int FGA1);
                int.TryParse(demodChan.Chan, out int chan);

                STCMeters.Add(new user_controls.ucSTCMeter(demodChan));
                MainGrid.Children.Add(STCMeters.Last());
                STCMeters.Last().SetValue(Grid.ColumnProperty, chan-1);
                MainGrid.ColumnDefinitions[chan-1].Width = new GridLength(300);

                STCMeters.Last().grpSTCMeter.OpacityMask = new SolidColorBrush(Color.FromRgb(153, 153, 153));

                // For example, FGA1 "700" with DMOD "10" gives dark gray, while DMOD "11" gives
                // light gray.
                if (FGA1 >= 645 && demodChan.DMOD != "11")
                    STCMeters.Last().grpSTCMeter.Background = Brushes.DarkGray;
                else
                    STCMeters.Last().grpSTCMeter.Background = Brushes.LightGray;


                // Setting change methods to handle any settings changes the meters need to respond to
                demodChan.SettingChanged += DC_SettingChanged;
            }
        }
        #endregion


        #region eventHandlers
        private void DC_SettingChanged(object sender, SettingChangedEventArgs e)
        {
            DemodChannel DC = sender as DemodChannel;
            if (e.Cmd == "DMOD" && int.TryParse(DC.Chan, out int chan))
            {
                // Invoke runs the change on the UI thread and blocks the raising thread until it
                // finishes.
                Application.Current.Dispatcher.Invoke(() => {
                    if (e.CurrentSetting == "11")
                        STCMeters[chan-1].grpSTCMeter.Background = Brushes.LightGray;
                    else
                    {
                        // Unlike the constructor, FGA1 is not checked here, so any DMOD other than
                        // "11" shades dark and clears the meter.
                        STCMeters[chan-1].grpSTCMeter.Background = Brushes.DarkGray;
                        STCMeters[chan-1].ClearSettings();
                    }
                        
                });
            }
        }
        #endregion
    }
}
