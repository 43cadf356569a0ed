/*
 * Shows a channel's spectrum. UpdateData takes little-endian 16-bit bin magnitudes, averages each
 * bin over up to avgNum recent frames kept in prevData, converts the means to dB and replaces the
 * plotted frame on the UI thread. Axis ticks are rescaled whenever the bin count changes. The span
 * combo box writes its index into the channel's formSpan. UpdateSpan moves the combo box to a span
 * reported from elsewhere, unhooking the handler so that move is not written back. The start
 * checkbox and combo box take the channel as DataContext, while the rest binds to this control.
 */
using Abt.Controls.SciChart;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System_Level_Telemetry_Library;
using System.Windows.Threading;

namespace SLTS
{
    /// <summary>
    /// Interaction logic for ucSpectrum.xaml
    /// </summary>
    public partial class ucSpectrum : UserControl, INotifyPropertyChanged
    {
        private IDataSeriesSet<double, double> _dataSet;
        System.ComponentModel.BackgroundWorker bw;
        private IXyDataSeries<double, double> _series0;
        /// <summary>
        /// Initial FIFO capacity only; UpdateData resets the capacity to each frame's bin count.
        /// </summary>
        private const int Count = 5000;
        int interval = 50;
        private System.Random _random = new System.Random();
        public SpectralChannel AttachedChannel;
        public event PropertyChangedEventHandler PropertyChanged;

        // List of sub-lists to hold 8x previous data to average as needed
        public List<List<double>> prevData = new List<List<double>>() { new List<double>(), new List<double>(), new List<double>(), new List<double>(),
            new List<double>(), new List<double>(), new List<double>(), new List<double>()};
        /// <summary>
        /// Frames averaged per bin, at most 8 because prevData holds eight lists. It is 1 when the
        /// channel averages in hardware, so only the newest frame is used.
        /// </summary>
        public int avgNum = 8;

        public ucSpectrum(SpectralChannel Ch)
        {
            InitializeComponent();
            this.AttachedChannel = Ch;
            this.comboBox.DataContext = this.AttachedChannel;
            this.chkStart.DataContext = this.AttachedChannel;
            this.DataContext = this;                                 // To make XAML code work without data context
            _dataSet = new DataSeriesSet<double, double>();
            this._series0 = _dataSet.AddFifoSeries(Count);
            this.sciSurface.DataSet = _dataSet;
            XVisibleRange = new DoubleRange(0.0, 2499);
            _yVisibleRange = new DoubleRange(-80.0, 30.0);
            this.chkStart.Content = "Ch " + Ch.Chan + " Start";
            if (Ch.HardWareAverage) avgNum = 1;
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
                return "Power (dB)";
            }
        }

        DoubleRange _yVisibleRange;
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

        public IDataSeriesSet<double, double> ChartData
        {
            get
            {
                return _dataSet;
            }
            set
            {
                _dataSet = value;
                OnPropertyChanged("ChartData");
            }
        }

        private void ZoomExtents()
        {
            _dataSet.InvalidateParentSurface(RangeMode.ZoomToFitY);
        }


        /// <summary>
        /// Exact values select their item: 40, 20, 10, 5 and 1 are indexes 0 to 4. Other numbers
        /// snap to a nearby item, so 12 selects 10, 3 selects 5 unless 5 or 1 is already chosen,
        /// and 30 selects 40 unless 40 or 20 is. Invoke runs the change synchronously on the UI
        /// thread.
        /// </summary>
        public void UpdateSpan(string Span)
        {
            this.Dispatcher.Invoke(() =>              
            {
                comboBox.SelectionChanged -= comboBox_SelectionChanged;
                if (Span == "20" && comboBox.SelectedIndex != 1)
                    comboBox.SelectedIndex = 1;
                else if (Span == "10" && comboBox.SelectedIndex != 2)
                    comboBox.SelectedIndex = 2;
                else if (Span == "5" && comboBox.SelectedIndex != 3)
                    comboBox.SelectedIndex = 3;
                else if (Span == "1" && comboBox.SelectedIndex != 4)
                    comboBox.SelectedIndex = 4;
                else if (Span == "40" && comboBox.SelectedIndex != 0)
                    comboBox.SelectedIndex = 0;
                else if (int.TryParse(Span, out int span_number))
                {
                    if (span_number < 7 && comboBox.SelectedIndex < 3)
                        comboBox.SelectedIndex = 3;
                    else if (span_number > 7 && span_number < 17 && comboBox.SelectedIndex != 2)
                        comboBox.SelectedIndex = 2;
                    else if (span_number >= 17 && comboBox.SelectedIndex > 1)
                        comboBox.SelectedIndex = 0;
                }
                comboBox.SelectionChanged += comboBox_SelectionChanged;               
            });
        }


        int prevLen = 0;
        /// <summary>
        /// Tick spacing follows the bin count, so 2047 bins give a major delta of 1023.5 and a minor
        /// delta of 204.7. The change goes through the chart's dispatcher whatever thread calls
        /// UpdateData.
        /// </summary>
        private void xDelta(int len) // len is the number of bins (elements of the input bin array)
        {
            sciSurface.Dispatcher.Invoke(() => {
                if (sciSurface.XAxis is NumericAxis axis)
                {
                    axis.MajorDelta = len / 2.0;
                    axis.MinorDelta = len / 10.0;
                }
            });
        }

        public void UpdateData( byte[] newData)
        {
           
            // The last 16-bit pair is not used, so 4096 bytes give 2047 bins.
            int count = newData.Length / 2 - 1; // divide by 2 because the bin values are 16-bit words but newdata is 8-bit bytes!
            int avgCtr = 0;// test added for incrementing when avgNum (8) values have been saved;
            ushort temp16 = 0;

            if (prevLen != count) // factored out from below so not checking for each of count values;
            {
                prevLen = count;
                xDelta(count);
            }

            // In the shift below, the list at index avgNum - 1 is dropped. With avgNum of 1 the
            // shift loop does nothing and only the new list is kept.
            var xValues = new double[count];
            var yValues = new double[count];

            // shift the Put new data into first list, leaving 7 previous  data lists intact
            // Reset first list and put new data into it.
            for (int i = avgNum - 2; i >= 0; i--)
                // shifting data from 6 down to 0 into 7 down to 1;
                prevData[i + 1] = prevData[i];


            // individual data objects need to be recreated (shifted assignment does not work!)
            prevData[0] = new List<double>();
            for (int i = 0; i < count * 2; i++)
            {
                // An even byte is held as the low byte and the next odd byte supplies the high
                // byte, so 0x10 then 0x02 gives 0x0210, which is 528. A bin is finished only on
                // the odd byte.
                if ((i & 1) == 1) //if Odd because 16-word encoded at even index (b7-0) and at the next odd position (b15-8) i.e. ms
                {
                    // left shift is "(ushort)" due to bracket placement to avoid "nan" result for graph??
                    temp16 |= (ushort)(newData[i] << 8);
                    // put values in bottom level list
                    prevData[0].Add(temp16);

                    xValues[i / 2] = i / 2;
                    yValues[i / 2] = 0.0;
                    //average 8 previous data ...
                    for (int j = 0; j < avgNum; j++)
                    {
                        // Frames are summed from newest to oldest, stopping at the first older
                        // frame whose length differs from this frame's, such as an empty list
                        // before eight frames have arrived. Frame 0 is always used, since it
                        // already holds this bin. avgCtr counts the frames used so the sum becomes
                        // their mean.
                        if (prevData[j].Count != count && j != 0)
                            break;
                        else
                        { 
                             yValues[i / 2] += prevData[j][i / 2];avgCtr++;
                        }
                    }
                    yValues[i / 2] /= avgCtr;
                    avgCtr = 0;

                    // Means above 6 become 20·log10(mean) - 84, so a mean of 1000 gives -24 dB.
                    // Anything lower is pinned at -68 dB, near what the formula gives at 6.
                    if (yValues[i / 2] > 6.0f)    // 40 dB min to correspond to 53 min log reading
                        yValues[i / 2] = (Math.Log10(yValues[i / 2]) * 20.0f)  - 84.0f;
                    else
                        yValues[i / 2] = - 68.0f;
                         
                        
                }

                else
                    temp16 = newData[i];




            }
            int cap = count;
            // The capacity equals the bin count, so the FIFO holds exactly one frame and each
            // append pushes the previous frame out.
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                _series0.FifoCapacity = cap;
                _series0.Append(xValues, yValues);
            }));
        }




        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {

        }



        /// <summary>
        /// Stores the item index, not the span value, in the channel: 0 for 40 through 4 for 1.
        /// </summary>
        private void comboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            AttachedChannel.formSpan = comboBox.SelectedIndex;

        }
    }
}
