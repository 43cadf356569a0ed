/*
 * Shows the FPGA temperature of up to three demodulators, coloured against DemodData's shared high
 * and critical limits. On opening it fills each label and attaches one PropertyChanged handler per
 * demodulator. That handler refreshes its label on the UI thread whenever the temperature or STC
 * state changes. The handlers are kept so that closing can detach exactly the same delegates.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System_Level_Telemetry_Library;

namespace SLTS.forms
{
    public partial class DemodTempStatusWindow : Window
    {
        SystemLine creator;
        /// <summary>
        /// One slot per label, kept because an anonymous handler can be removed only by passing the
        /// same delegate instance.
        /// </summary>
        private System.ComponentModel.PropertyChangedEventHandler[] _handlers = new System.ComponentModel.PropertyChangedEventHandler[3];

        public DemodTempStatusWindow(SystemLine myCreator)
        {
            InitializeComponent();
            creator = myCreator;
            SubscribeUpdates();
            Closed += DemodTempStatusWindow_Closed;
        }

        private void SubscribeUpdates()
        {
            Label[] labels = { lblTemp1, lblTemp2, lblTemp3 };
            for (int i = 0; i < Math.Min(creator.DD.Count, 3); i++)
            {
                // A copy of the loop counter, so each handler captures its own index and not the
                // counter's final value.
                int idx = i;
                _handlers[idx] = (s, e) =>
                {
                    // Any other property change is ignored.
                    if (e.PropertyName == "xdFpgaTemp" || e.PropertyName == "IsInSTC")
                    {
                        Dispatcher.Invoke(() => UpdateTempLabel(labels[idx], creator.DD[idx]));
                    }
                };
                creator.DD[i].PropertyChanged += _handlers[idx];
                UpdateTempLabel(labels[i], creator.DD[i]);
            }
        }

        private void DemodTempStatusWindow_Closed(object sender, EventArgs e)
        {
            // Uses the same bound as subscription, and slots that were never filled stay null and
            // are skipped.
            for (int i = 0; i < Math.Min(creator.DD.Count, 3); i++)
            {
                if (_handlers[i] != null)
                    creator.DD[i].PropertyChanged -= _handlers[i];
            }
        }

        private void UpdateTempLabel(Label lbl, DemodData dd)
        {
            // While in STC no temperature is shown and the colours return to plain.
            if (dd.IsInSTC)
            {
                lbl.Content = "N/A";
                lbl.Background = Brushes.Transparent;
                lbl.Foreground = Brushes.Black;
                return;
            }

            double temp = dd.xdFpgaTemp;
            lbl.Content = temp.ToString("0.0") + " C";

            // The critical limit is tested first, so a temperature above both limits shows red,
            // and reaching a limit counts as over it. With limits of 70 and 85, a temperature of
            // 72 shows yellow and 90 shows red.
            if (temp >= DemodData.CriticalTempThreshold)
            {
                lbl.Background = Brushes.Red;
                lbl.Foreground = Brushes.White;
            }
            else if (temp >= DemodData.HighTempThreshold)
            {
                lbl.Background = Brushes.Yellow;
                lbl.Foreground = Brushes.Black;
            }
            else
            {
                lbl.Background = Brushes.Transparent;
                lbl.Foreground = Brushes.Black;
            }
        }
    }
}
