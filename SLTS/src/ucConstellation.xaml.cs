/*
 * Plots raw samples from one demodulator as a scatter constellation on a SciChart surface. When
 * the surface loads, it creates a FIFO series, fixes both axes to ±5500, appends a first block of
 * points and starts a 500 ms timer. On each tick the timer reads the demodulator's raw byte array,
 * decodes it into X/Y points and appends them. Unloading the surface stops the timer and clears
 * the data set. The button raises a bubbling routed event for a parent to handle, and a
 * double-click zooms to the data.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Abt.Controls.SciChart;
using System.ComponentModel;

namespace SLTS
{
    public partial class ucConstellation : UserControl, INotifyPropertyChanged
    {
        public SystemLine SystemCreator;
        int iDemod;

        /// <summary>
        /// Bubbles up the element tree, so any ancestor can handle it through ConstEvent or
        /// AddHandler.
        /// </summary>
        public static readonly RoutedEvent ConstellEvent = EventManager.RegisterRoutedEvent("Constellation", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ucConstellation));
        public event RoutedEventHandler ConstEvent
        {
            add { this.AddHandler(ConstellEvent, value); }
            remove { this.RemoveHandler(ConstellEvent, value); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        const int Count = 8;
        /// <summary>
        /// Appended once when the surface loads, before any sample arrives.
        /// </summary>
        double[] dx = new double[256];
        double[] dy = new double[256];

        private DoubleRange _yVisibleRange;
        private DoubleRange _xVisibleRange;

        private DispatcherTimer timer;
        private UnsortedXyDataSeries<double, double> _series;

        public ucConstellation(SystemLine myCreator, int intDemod)
        {
            InitializeComponent();
            SystemCreator = myCreator;
            iDemod = intDemod;
            this.DataContext = this;
        }

        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {

        }

        void sciSurface_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            sciSurface.ZoomExtents();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseEvent(new RoutedEventArgs(ConstellEvent, this));
        }

        void Timer_Tick(object sender, EventArgs e)
        {
            double[] xDat = new double[256];
            double[] yDat = new double[256];

            // iDemod must be a valid index into demodChannel.
            byte[] btData = SystemCreator.demodChannel[iDemod].GetEyeConstSdiRawDataArray();

            // Each sample takes four bytes: a big-endian signed 16-bit X, then Y, each divided by
            // 5 in integer arithmetic. For example, bytes 0x01,0xF4 give 500, which becomes 100,
            // and bytes 0xFF,0x9C give -100, which becomes -20.
            for (int ii = 0; ii < btData.Length - 1; ii += 4)
            {
                xDat[ii / 4] = (short)((btData[ii] << 8) | btData[ii + 1]) / 5;
                yDat[ii / 4] = (short)((btData[ii + 2] << 8) | btData[ii + 3]) / 5;
            }

            // All 256 slots are appended, including any the bytes did not fill. With FifoCapacity
            // 90, only the newest 90 points stay on the chart.
            _series.Append(xDat, yDat);
        }

        void sciSurface_Loaded(object sender, RoutedEventArgs re)
        {
            sciSurface.DataSet = new DataSeriesSet<double, double>();
            _series = new UnsortedXyDataSeries<double, double>()
            {
                FifoCapacity = 90
            };
            // The ranges are fixed here. A double-click ZoomExtents replaces them with the data
            // extents.
            sciSurface.XAxis.VisibleRange = _xVisibleRange = new DoubleRange(-5500, 5500);
            sciSurface.YAxis.VisibleRange = _yVisibleRange = new DoubleRange(-5500, 5500);
            _series.Append(dx, dy);
            sciSurface.DataSet.Add(_series);

            // The timer ticks on the UI thread, so Timer_Tick can append to the series without
            // marshalling.
            timer = new DispatcherTimer(DispatcherPriority.Render);
            timer.Interval = TimeSpan.FromMilliseconds(500);
            timer.Tick += Timer_Tick;
            timer.Start();
        }

        void sciSurface_Unloaded(object sender, RoutedEventArgs re)
        {
            timer.Stop();
            // Unsubscribing stops the surface from polling the demodulator after it leaves the
            // tree. A later Loaded builds a fresh series and timer.
            timer.Tick -= Timer_Tick;
            sciSurface.DataSet.Clear();
        }
    }
}
