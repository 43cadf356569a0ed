/*
 * Builds a diagram of up to four demodulator channels, collapsing every element that belongs to a
 * channel beyond the count given at construction, then lets callers make one block pulse in
 * opacity. The constructor collects each channel's demodulator, FIR, video FIR and video mux
 * elements into four index-matched arrays, which the indexed flash_ methods look up by zero-based
 * channel number. All flashing shares one DoubleAnimation and one Storyboard, so each call points
 * that animation at its target before starting it, and stopflash reuses the same pair with
 * different bounds.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.Drawing.Imaging;

namespace SLTS
{
    public partial class ucDemodMap : UserControl
    {
        /// <summary>
        /// These arrays are filled in the constructor so that index i holds the element for channel
        /// i+1; rectDemod0 belongs to the channel whose other parts carry Ch1 in their names.
        /// </summary>
        Rectangle[] rectDemod = new Rectangle[4];
        Image[] imgFIR = new Image[4];
        Image[] imgVideo = new Image[4];
        Rectangle[] rectVideoMux = new Rectangle[4];

        /// <summary>
        /// Pulse animation shared by every flash call; it is built at the end of the constructor
        /// and retuned by flash and stopflash.
        /// </summary>
        DoubleAnimation fade;
        /// <summary>
        /// Single storyboard that every flash and stopflash call adds fade to and then starts.
        /// </summary>
        Storyboard sb = new Storyboard();

        /// <summary>
        /// Channel count from the constructor; the indexed flash_ methods ignore any index at or
        /// above it.
        /// </summary>
        int m_numDemods;
        public ucDemodMap(int numDemods)
        {
            InitializeComponent();
            m_numDemods = numDemods;
            rectDemod[0] = rectDemod0;
            // Channel k (0-based) stays visible only when numDemods > k, so numDemods 2 shows
            // indexes 0 and 1 and collapses 2 and 3. A count above 4 shows all four, and 0 or less
            // hides them all.
            rectDemod[0].Visibility = m_numDemods > 0 ? Visibility.Visible : Visibility.Collapsed;
            rectDemod[1] = rectDemod1;
            rectDemod[1].Visibility = m_numDemods > 1 ? Visibility.Visible : Visibility.Collapsed;
            rectDemod[2] = rectDemod2;
            rectDemod[2].Visibility = m_numDemods > 2 ? Visibility.Visible : Visibility.Collapsed;
            rectDemod[3] = rectDemod3;
            rectDemod[3].Visibility = m_numDemods > 3 ? Visibility.Visible : Visibility.Collapsed;

            imgFIR[0] = imgFIR0;
            imgFIR[0].Visibility = m_numDemods > 0 ? Visibility.Visible : Visibility.Collapsed;
            imgFIR[1] = imgFIR1;
            imgFIR[1].Visibility = m_numDemods > 1 ? Visibility.Visible : Visibility.Collapsed;
            imgFIR[2] = imgFIR2;
            imgFIR[2].Visibility = m_numDemods > 2 ? Visibility.Visible : Visibility.Collapsed;
            imgFIR[3] = imgFIR3;
            imgFIR[3].Visibility = m_numDemods > 3 ? Visibility.Visible : Visibility.Collapsed;

            imgVideo[0] = imgVideoFIR0;
            imgVideo[0].Visibility = m_numDemods > 0 ? Visibility.Visible : Visibility.Collapsed;
            imgVideo[1] = imgVideoFIR1;
            imgVideo[1].Visibility = m_numDemods > 1 ? Visibility.Visible : Visibility.Collapsed;
            imgVideo[2] = imgVideoFIR2;
            imgVideo[2].Visibility = m_numDemods > 2 ? Visibility.Visible : Visibility.Collapsed;
            imgVideo[3] = imgVideoFIR3;
            imgVideo[3].Visibility = m_numDemods > 3 ? Visibility.Visible : Visibility.Collapsed;

            rectVideoMux[0] = rectVideoMux0;
            rectVideoMux[0].Visibility = m_numDemods > 0 ? Visibility.Visible : Visibility.Collapsed;
            rectVideoMux[1] = rectVideoMux1;
            rectVideoMux[1].Visibility = m_numDemods > 1 ? Visibility.Visible : Visibility.Collapsed;
            rectVideoMux[2] = rectVideoMux2;
            rectVideoMux[2].Visibility = m_numDemods > 2 ? Visibility.Visible : Visibility.Collapsed;
            rectVideoMux[3] = rectVideoMux3;
            rectVideoMux[3].Visibility = m_numDemods > 3 ? Visibility.Visible : Visibility.Collapsed;


            // The blocks run cumulatively rather than as else-if, so a small count triggers every
            // block above it. With numDemods 2, both the <4 and <3 blocks run and collapse the Ch4
            // and Ch3 lines, connectors, labels, red overlays and main rectangles, while Ch1 and
            // Ch2 stay.
            if (m_numDemods < 4)
            {
                lineVid0OutToVidDistCh4Vid0.Visibility = Visibility.Collapsed;
                lineVid0OutToVidDistCh4Vid1.Visibility = Visibility.Collapsed;
                Ch4Vid0OutConnector.Visibility = Visibility.Collapsed;
                Ch4Vid0OutConnectorLbl.Visibility = Visibility.Collapsed;
                Ch4Vid1OutConnector.Visibility = Visibility.Collapsed;
                Ch4Vid1OutConnectorLbl.Visibility = Visibility.Collapsed;
                rectVideoMux3Red.Visibility = Visibility.Collapsed;
                textBlock5_Copy2.Visibility = Visibility.Collapsed;
                lineVidDistToDemodCh4.Visibility = Visibility.Collapsed;
                textBlock4_Copy2.Visibility = Visibility.Collapsed;
                textBlock1_Copy6.Visibility = Visibility.Collapsed;
                textBlock1_Copy7.Visibility = Visibility.Collapsed;
                textBlock_Copy2.Visibility = Visibility.Collapsed;
                rectDemod3Red.Visibility = Visibility.Collapsed; 
                lineDemodToDmdInputSwitchCh4.Visibility = Visibility.Collapsed; 
                imgFIR3Red.Visibility = Visibility.Collapsed; 
                imgVideoFIR3Red.Visibility = Visibility.Collapsed; 
                MainDemodRect4.Visibility = Visibility.Collapsed;
            }
            if (m_numDemods < 3)
            {
                lineVid0OutToVidDistCh3Vid0.Visibility = Visibility.Collapsed;
                lineVid0OutToVidDistCh3Vid1.Visibility = Visibility.Collapsed;
                Ch3Vid0OutConnector.Visibility = Visibility.Collapsed;
                Ch3Vid0OutConnectorLbl.Visibility = Visibility.Collapsed;
                Ch3Vid1OutConnector.Visibility = Visibility.Collapsed;
                Ch3Vid1OutConnectorLbl.Visibility = Visibility.Collapsed;
                rectVideoMux2Red.Visibility = Visibility.Collapsed;
                textBlock5_Copy1.Visibility = Visibility.Collapsed;
                lineVidDistToDemodCh3.Visibility = Visibility.Collapsed;
                textBlock4_Copy1.Visibility = Visibility.Collapsed;
                textBlock1_Copy5.Visibility = Visibility.Collapsed;
                textBlock1_Copy4.Visibility = Visibility.Collapsed;
                textBlock_Copy1.Visibility = Visibility.Collapsed;
                lineDemodToDmdInputSwitchCh3.Visibility = Visibility.Collapsed;
                rectDemod2Red.Visibility = Visibility.Collapsed;
                imgVideoFIR2Red.Visibility = Visibility.Collapsed;
                imgFIR2Red.Visibility = Visibility.Collapsed;
                imgVideoFIR2Red.Visibility = Visibility.Collapsed;
                MainDemodRect3.Visibility = Visibility.Collapsed;
            }
            if (m_numDemods < 2)
            {
                lineVid0OutToVidDistCh2Vid0.Visibility = Visibility.Collapsed;
                lineVid0OutToVidDistCh2Vid1.Visibility = Visibility.Collapsed;
                Ch2Vid0OutConnector.Visibility = Visibility.Collapsed;
                Ch2Vid0OutConnectorLbl.Visibility = Visibility.Collapsed;
                Ch2Vid1OutConnector.Visibility = Visibility.Collapsed;
                Ch2Vid1OutConnectorLbl.Visibility = Visibility.Collapsed;
                textBlock5_Copy.Visibility = Visibility.Collapsed;
                rectVideoMux1Red.Visibility = Visibility.Collapsed;
                lineVidDistToDemodCh2.Visibility = Visibility.Collapsed;
                textBlock4_Copy.Visibility = Visibility.Collapsed;
                textBlock1_Copy3.Visibility = Visibility.Collapsed;
                textBlock1_Copy4.Visibility = Visibility.Collapsed;
                textBlock_Copy.Visibility = Visibility.Collapsed;
                rectDemod1Red.Visibility = Visibility.Collapsed;
                imgVideoFIR1Red.Visibility = Visibility.Collapsed;
                lineDemodToDmdInputSwitchCh2.Visibility = Visibility.Collapsed;
                imgFIR1Red.Visibility = Visibility.Collapsed;
                imgVideoFIR1Red.Visibility = Visibility.Collapsed;
                MainDemodRect2.Visibility = Visibility.Collapsed;
                textBlock1_Copy2.Visibility = Visibility.Collapsed;
            }
            // With a count of 0 or less this last block also runs; rectDemodInput and textBlock18
            // are never collapsed, so they stay visible.
            if (m_numDemods < 1)
            {
                lineVid0OutToVidDistCh1Vid0.Visibility = Visibility.Collapsed;
                lineVid0OutToVidDistCh1Vid1.Visibility = Visibility.Collapsed;
                Ch1Vid0OutConnector.Visibility = Visibility.Collapsed;
                Ch1Vid0OutConnectorLbl.Visibility = Visibility.Collapsed;
                Ch1Vid1OutConnector.Visibility = Visibility.Collapsed;
                Ch1Vid1OutConnectorLbl.Visibility = Visibility.Collapsed;
                textBlock5.Visibility = Visibility.Collapsed;
                rectVideoMux0Red.Visibility = Visibility.Collapsed;
                lineVidDistToDemodCh1.Visibility = Visibility.Collapsed;
                textBlock4.Visibility = Visibility.Collapsed;
                textBlock1_Copy1.Visibility = Visibility.Collapsed;
                rectDemod0Red.Visibility = Visibility.Collapsed;
                imgFIR0Red.Visibility = Visibility.Collapsed;
                imgVideoFIR0Red.Visibility = Visibility.Collapsed;
                textBlock.Visibility = Visibility.Collapsed;
                lineDemodToDmdInputSwitchCh1.Visibility = Visibility.Collapsed;
                MainDemodRect1.Visibility = Visibility.Collapsed;
                textBlock1_Copy.Visibility = Visibility.Collapsed;
            }

            // Opacity goes from 1 down to 0.5 over one second and back, repeating forever, so one
            // pulse cycle lasts two seconds. Nothing moves until a flash call starts the
            // storyboard.
            fade = new DoubleAnimation { From = 1, To = 0.5, Duration = TimeSpan.FromSeconds(1) };
            fade.AutoReverse = true;
            fade.RepeatBehavior = RepeatBehavior.Forever;
        }

        /// <summary>
        /// Sets To back to 0.5 because stopflash clears it, then points the shared animation at
        /// this image's Opacity and starts the storyboard.
        /// </summary>
        void flash(Image img)
        {
            fade.To = 0.5;
            Storyboard.SetTarget(fade, img);
            Storyboard.SetTargetProperty(fade, new PropertyPath(Image.OpacityProperty));
            sb.Children.Add(fade);
            sb.Begin();
        }

        /// <summary>
        /// Works the same way as the Image overload, but for a Rectangle.
        /// </summary>
        void flash(Rectangle rect)
        {
            fade.To = 0.5;
            Storyboard.SetTarget(fade, rect);
            Storyboard.SetTargetProperty(fade, new PropertyPath(Rectangle.OpacityProperty));
            sb.Children.Add(fade);
            sb.Begin();
        }

        /// <summary>
        /// Reuses the shared animation with From 1 and no To, so the current target animates from 1
        /// toward its base opacity instead of down to 0.5; the next flash call sets To again. Any
        /// exception here is caught and dropped, so callers never see one.
        /// </summary>
        public void stopflash()
        {
            try
            {
                fade.From = 1;
                fade.To = null;
                sb.Children.Add(fade);
                sb.Begin();
            }
            catch
            {
                //ignore
            }
        }

        public void flash_VideoFIR(int i)
        {
            // Does nothing unless i is below both 4 and the channel count. With numDemods 2,
            // flash_VideoFIR(1) pulses imgVideoFIR1 and flash_VideoFIR(2) is ignored.
            if (i < imgVideo.Count() && i < m_numDemods)
            {
                flash(imgVideo[i]);
            }
        }

        public void flash_Demod(int i)
        {
            // Applies the same bounds rule as flash_VideoFIR to the demodulator rectangles.
            if (i < rectDemod.Count() && i < m_numDemods)
            {
                flash(rectDemod[i]);
            }
        }

        public void flash_FIR(int i)
        {
            // Applies the same bounds rule to the FIR images.
            if (i < imgFIR.Count() && i < m_numDemods)
            {
                flash(imgFIR[i]);
            }
        }

        /// <summary>
        /// The input block is shared by all channels, so this call has no index and no
        /// channel-count check.
        /// </summary>
        public void flash_InputMux()
        {
            flash(rectDemodInput);
        }

        public void flash_VideoMux(int i)
        {
            // Applies the same bounds rule to the video mux rectangles.
            if (i < rectVideoMux.Count() && i < m_numDemods)
            {
                flash(rectVideoMux[i]);
            }
        }
    }
}
