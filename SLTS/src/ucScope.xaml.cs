using Abt.Controls.SciChart;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.Eventing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Threading;

namespace SLTS
{
    /// <summary>
    /// Interaction logic for ucScope.xaml
    /// </summary>
    public partial class ucScope : UserControl, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Spacing between x positions; sciSurface_Loaded recomputes it from the demodulator's rate
        /// before it builds them.
        /// </summary>
        private double dxInterval = 8f;
        double[] dIinterp = new double[32];
        /// <summary>
        /// Shared x positions for all traces. With 29 entries, only the first 29 values of each
        /// 32-value row are drawn.
        /// </summary>
        double[] im = new double[29]; //real and imaginary axis for each constellation point
        int iTag;
        List<XyDataSeries<double, double>> _series = new List<XyDataSeries<double, double>>(32);
        double min = 1000f, max = 1000f;
        public SystemLine SystemCreator;
        int iDemod;
        string strXAxisTitle = "Time (μs)";

        /// <summary>
        /// Taps for interpolator, which passes 31 as ntaps and sizes its z buffer at twice this
        /// array's length.
        /// </summary>
        private static double[] fir = { -0.00210924424373194, -0.0031436329944948, -0.00242361117242418, -5.32877625024784e-10, 0.0177557088162929, 0.0271858745181335, 0.0216380963384001, 2.77301959756453e-09, -0.0770668051054344, -0.12522323509001, -0.107706815012511, -6.37859895844594e-09, 0.28760176755082, 0.601180543015472, 0.86231025624766, 1.00000000827463, 0.86231025624766, 0.601180543015472, 0.28760176755082, -6.37859895844594e-09, -0.107706815012511, -0.12522323509001, -0.0770668051054344, 2.77301959756453e-09, 0.0216380963384001, 0.0271858745181335, 0.0177557088162929, -5.32877625024784e-10, -0.00242361117242418, -0.0031436329944948, -0.00210924424373194 };



        /// <summary>
        /// setButtons reads SystemCreator, iTag and iDemod, so they must be set first. The control
        /// is its own DataContext so the axis bindings in the XAML reach its properties.
        /// </summary>
        public ucScope(SystemLine myCreator, int intDemod, int intTag)
        {
            InitializeComponent();

            this.SystemCreator = myCreator;
            this.iTag = intTag;
            this.iDemod = intDemod;
            setButtons();

            this.DataContext = this;
        }

        /// <summary>
        /// Fixes the channel from iTag (0 is I, anything else Q) and then disables the group box,
        /// so the radio buttons only show the channel and cannot change it. The constellation
        /// button is always hidden for Q.
        /// </summary>
        void setButtons()
        {
            if (iTag == 0)
            {
                rbIData.IsChecked = true;
                rbQData.IsChecked = false;
            }
            else
            {
                rbIData.IsChecked = false;
                rbQData.IsChecked = true;
                btnConst.Visibility = Visibility.Hidden;
            }
            //Hide Constellation Graphic for firmware 628S >= R14 and 2S >= R10
            if ((SystemCreator.DD[iDemod].xintDemodMode == 0 || SystemCreator.DD[iDemod].xintDemodMode == 1 || SystemCreator.DD[iDemod].xintDemodMode == 13 || SystemCreator.DD[iDemod].xintDemodMode == 2 || SystemCreator.DD[iDemod].xintDemodMode == 19)) // FEC or SDI with FEC
            {
                // For the listed demod modes the button is also hidden when the card's part number
                // and revision meet a threshold. Trim('R') strips the letter, so a revision of R12
                // parses to 12. A revision that does not parse lands in the empty catch and leaves
                // the button as it was.
                if (SystemCreator.CRD[SystemCreator.DD[iDemod].xintCard].xstrPN == "PCR2S")
                {
                    try
                    {
                        if (Convert.ToInt32(SystemCreator.CRD[SystemCreator.DD[iDemod].xintCard].xstrRev.Trim('R')) >= 10)
                        {
                            btnConst.Visibility = Visibility.Hidden;
                        }
                    }
                    catch
                    { }
                }
                else if (SystemCreator.CRD[SystemCreator.DD[iDemod].xintCard].xstrPN == "PCR628S")
                {
                    try
                    {
                        if (Convert.ToInt32(SystemCreator.CRD[SystemCreator.DD[iDemod].xintCard].xstrRev.Trim('R')) >= 14)
                        {
                            btnConst.Visibility = Visibility.Hidden;
                        }
                    }
                    catch
                    { }
                }
            }
            gb.IsEnabled = false;
        }

        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        public string YAxisTitle
        {
            get
            {
                return "Voltage (mV)";
            }
        }

        public string XAxisTitle
        {
            get
            {
                return strXAxisTitle;
            }
            set
            {
                strXAxisTitle = value;
                OnPropertyChanged("XAxisTitle");
            }
        }

        DoubleRange _yVisibleRange;
        /// <summary>
        /// Bound TwoWay to the Y axis, so zooming on the chart writes back here and setting it from
        /// code moves the axis.
        /// </summary>
        public DoubleRange YVisibleRange
        {
            get { return this._yVisibleRange; }
            set
            {
                this._yVisibleRange = value;
                OnPropertyChanged("YVisibleRange");
            }
        }

        DoubleRange _xVisibleRange;
        public DoubleRange XVisibleRange
        {
            get { return this._xVisibleRange; }
            set
            {
                this._xVisibleRange = value;
                OnPropertyChanged("XVisibleRange");
            }
        }




        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {

        }

        private void interp(double[] dI)
        {
            int q = 0;

            if (dI != null)
            {
                int iTemp;
                double[] dIext = { (2.0f * dI[0]) - dI[1], dI[0], dI[1], dI[2], dI[3], dI[4], dI[5], dI[6], dI[7], (2.0f * dI[7]) - dI[6] };
                for (int T = 0; T < 7; T++)
                {
                    for (q = 0; q < 7; q++)
                    {
                        iTemp = q + T * 6 + T;
                        dIinterp[iTemp] = CubicInterpolate(dIext[T], dIext[T + 1], dIext[T + 2], dIext[T + 3], 0.142857 * q);
                    }
                }
            }
        }

        private double CubicInterpolate(double y0, double y1,
           double y2, double y3,
           double mu)
        {
            double a, b, c, d;

            double mu2 = mu * mu;

            a = -0.5 * y0 + 1.5 * y1 - 1.5 * y2 + 0.5 * y3;
            b = y0 - 2.5 * y1 + 2.0 * y2 - 0.5 * y3;
            c = -0.5 * y0 + 0.5 * y2;
            d = y1;

            return a * mu * mu2 + b * mu2 + c * mu + d;
        }

        private void sciSurface_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            sciSurface.ZoomExtents();
        }

        /// <summary>
        /// Bubbling lets any container above the control handle the request through Constell
        /// without holding a reference to it.
        /// </summary>
        public static readonly RoutedEvent ConstellEvent = EventManager.RegisterRoutedEvent("Constellation", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ucScope));

        // Provide CLR accessors for the event 
        public event RoutedEventHandler Constell
        {
            add { AddHandler(ConstellEvent, value); }
            remove { RemoveHandler(ConstellEvent, value); }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            RaiseEvent(new RoutedEventArgs(ConstellEvent, this));
        }

        /// <summary>
        /// Upsamples by r by feeding each input sample to the FIR followed by r-1 zeros, so 256
        /// samples with r of 4 give 1024 values. The first 16 filter outputs are discarded to skip
        /// the filter's start-up delay, and the loop runs 15 passes past the input, feeding zeros,
        /// to keep filling ret. z is local and starts at zero, so every call begins with an empty
        /// filter and calls share no state.
        /// </summary>
        private double[] interpolator(double[] samples, int r)
        {
            double[] z = new double[fir.Length * 2];
            int j;
            int p_state = 0;
            int l;
            double[] ret = new double[samples.Length * r];

            for (j = 0; j < samples.Length * r + 15; j++)
            {
                l = j / r;
                if (j > 15)
                {
                    if (j % r == 0 && l < samples.Length)
                    {
                        ret[j - 16] = fir_double_z(samples[l], 31, ref fir, ref z, ref p_state);
                    }
                    else
                    {
                        ret[j - 16] = fir_double_z(0.0d, 31, ref fir, ref z, ref p_state);
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// One delay-line FIR step. The input is written at p_state and at p_state + ntaps, so
        /// z[p_state] through z[p_state + ntaps - 1] always hold the latest ntaps inputs, newest
        /// first, and the sum is one straight dot product with h. p_state then steps down, wrapping
        /// from 0 to ntaps - 1 (30 for 31 taps), so z must hold at least 2 * ntaps values.
        /// </summary>
        private double fir_double_z(double input, int ntaps, ref double[] h, ref double[] z, ref int p_state)
        {
            double out1;
            int i;
            int j_h = 0;
            z[p_state] = z[p_state + ntaps] = input;              // Z buffer stores both two loops of the input samples (as if it's an array twice as long)
                                                                  // this eliminates the need for one check on each pass of the for loop to wrap around the p_state index
            int j_z = p_state;

            out1 = 0.0f;
            for (i = 0; i < ntaps; i++)
            {
                out1 += h[j_h++] * z[j_z++];
            }
            if (--p_state < 0)                                   // This weird bit sets the next pass to the second lot of samples in Z buffer (unwrapping the index)
                p_state += ntaps;

            return out1;
        }

        DispatcherTimer timer;
        /// <summary>
        /// Set on unload and checked in the UI callback, so a frame arriving after the DataSet is
        /// cleared is dropped and the timer stays stopped.
        /// </summary>
        bool _unloaded;

        /// <summary>
        /// The timer stays stopped until the UI callback restarts it, so only one fetch runs at a
        /// time even when fetching takes longer than 500 ms. Fields are copied to locals so the
        /// worker reads fixed values.
        /// </summary>
        void Timer_Tick(object sender, EventArgs e)
        {
            timer.Stop(); // ensure we don't queue up more than one background operation
            int tag = this.iTag;
            int demodIdx = this.iDemod;
            double[] imCopy = this.im;
            SystemLine creator = this.SystemCreator;

            Task.Run(() =>
            {
                var rawdata = creator.demodChannel[demodIdx].GetEyeConstSdiRawDataArray();
                double[] iQ = new double[256];
                if (tag == 0) // I Channel
                {
                    for (int jj = 0; jj < rawdata.Length - 1; jj += 4)
                        iQ[jj / 4] = (((short)((rawdata[jj] << 8) | rawdata[jj + 1]))) / 32768.0;
                }
                else
                {
                    for (int jj = 0; jj < rawdata.Length - 1; jj += 4)
                        iQ[jj / 4] = (((short)((rawdata[jj + 2] << 8) | rawdata[jj + 3]))) / 32768.0;
                }

                // The 1024 upsampled values are cut into 32 consecutive rows of 32, one row per
                // trace.
                var src = interpolator(iQ, 4);
                var rows = new double[32][];
                for (int i = 0; i < 32; ++i)
                {
                    rows[i] = new double[32];
                    System.Array.Copy(src, i * 32, rows[i], 0, 32);
                }

                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    if (_unloaded) return;
                    using (sciSurface.DataSet.SuspendUpdates())
                    {
                        for (int i = 0; i < 32; i++)
                        {
                            // When the first three values of row 0 all lie within ±0.002, series 0
                            // is cleared before it is written. Each row's first 29 values then go
                            // to the x positions in imCopy.
                            if (i == 0 && rows[0][0] > -0.002 && rows[0][0] < 0.002 && rows[0][1] > -0.002 && rows[0][1] < 0.002 && rows[0][2] > -0.002 && rows[0][2] < 0.002)
                            {
                                _series[0].Clear();
                                _series[0].Append(imCopy, new double[imCopy.Length]);
                            }
                            for (int n = 0; n < imCopy.Length; n++)
                                _series[i].Update(imCopy[n], rows[i][n]);
                        }
                    }
                    timer.Start(); // allow more data processing
                }));
            });
        }

        /// <summary>
        /// dxInterval is 71428.57 divided by the demodulator's rate. Rate B is used only for the Q
        /// channel in modes 6 and 7, and rate A otherwise, so the x positions run from 0 to 28 *
        /// dxInterval. Each of the 32 series starts with those x values and zero y values.
        /// </summary>
        private void sciSurface_Loaded(object sender, RoutedEventArgs re)
        {
            _unloaded = false;
            _series.Clear();
            sciSurface.DataSet = new DataSeriesSet<double, double>();
            for (int i = 0; i < im.Length; i++)
            {
                if (iTag == 0) //I Channel
                    dxInterval = 71428.57 / SystemCreator.DD[iDemod].xdRateA;
                else if (SystemCreator.DD[iDemod].xintDemodMode == 6 || SystemCreator.DD[iDemod].xintDemodMode == 7) //Q Channel and DVB-S2/S2x
                    dxInterval = 71428.57 / SystemCreator.DD[iDemod].xdRateB;
                else
                    dxInterval = 71428.57 / SystemCreator.DD[iDemod].xdRateA;

                im[i] = i * dxInterval;
            }
            double[] zBuff = new double[32];
            for (int i = 0; i < 32; i++)
            {
                _series.Add(new XyDataSeries<double, double>());
                sciSurface.DataSet.Add(_series[i]);
                _series[i].Append(im, zBuff);
            }
            // The axes start on the full x span and on [-1, 1], the range of the scaled samples.
            XVisibleRange = new DoubleRange(0.0, im[im.Length - 1]);
            YVisibleRange = new DoubleRange(-1.0, 1.0);
            // Create new WPF Timer
            timer = new DispatcherTimer(DispatcherPriority.Render);
            timer.Interval = TimeSpan.FromMilliseconds(500);
            timer.Tick += Timer_Tick;
            timer.Start();
        }

        /// <summary>
        /// _unloaded is set first so a pending callback sees it. Unhooking Tick and stopping the
        /// timer prevent further fetches.
        /// </summary>
        private void sciSurface_Unloaded(object sender, RoutedEventArgs re)
        {
            _unloaded = true;
            timer.Stop();
            timer.Tick -= Timer_Tick;
            sciSurface.DataSet.Clear(); // release unmanaged memory
        }
    }
}
