/*
 * Window around one channel's spectrum display. The constructor places a ucSpectrum for the
 * channel and joins the channel to it: each spectrum frame the channel receives goes to the
 * display's UpdateData, and each span the system reports moves the display's span selector. The
 * display's start checkbox switches the channel's spectrum data on and off. Closing the window
 * switches the data off and lets go of both events.
 */
using System;
using System.Windows;
using System_Level_Telemetry_Library;

namespace SLTS
{
    /// <summary>
    /// Interaction logic for Spectrum.xaml
    /// </summary>
    public partial class Spectrum : Window
    {
        int intTag;
        SpectralChannel specChan;
        ucSpectrum ucSpec;

        /// <summary>
        /// The span selector starts on the channel's last known span; moving it there through
        /// UpdateSpan sends nothing to the system.
        /// </summary>
        public Spectrum(int iTag, SpectralChannel Ch)
        {
            InitializeComponent();
            intTag = iTag;
            specChan = Ch;
            this.Title = "Spectrum " + Ch.Designator;

            ucSpec = new ucSpectrum(Ch);
            SpecGrid.Children.Add(ucSpec);
            ucSpec.UpdateSpan(Ch.ChannelParameterDict["SPAN"]);

            specChan.SpectralDataReceived += ucSpec.UpdateData;
            specChan.SpectralSpanReceived += ucSpec.UpdateSpan;
        }

        /// <summary>
        /// The frames stop at the system only when they were on, so closing a stopped window sends
        /// nothing.
        /// </summary>
        private void Window_Closed(object sender, EventArgs e)
        {
            specChan.SpectralDataReceived -= ucSpec.UpdateData;
            specChan.SpectralSpanReceived -= ucSpec.UpdateSpan;
            if (specChan.formData)
                specChan.formData = false;
        }
    }
}
