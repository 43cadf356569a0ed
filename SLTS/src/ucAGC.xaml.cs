/*
 * Plots a receiver's gain-control level against a running x value while a background loop appends
 * the latest value pushed through dblAGCData every 50 ms into one fixed-size FIFO series. Start,
 * Pause and Reset drive that loop, with Reset also zeroing the x value and clearing the chart. The
 * slider rebuilds the series with a new capacity, and Start and Auto set the Y range from the
 * slope and polarity strings last pushed in. Outside code listens to the start, pause and Auto
 * events.
 */
using SLTS.User_Controls;
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using Abt.Controls.SciChart;

namespace SLTS
{
    /// <summary>
    /// Interaction logic for ucAGC.xaml
    /// </summary>
    public partial class ucAGC : UserControl
    {
        /// <summary>
        /// Set true only at the end of the constructor, so the slider's ValueChanged raised while
        /// XAML applies its initial Value of 20 is ignored and no rebuild runs during
        /// initialisation.
        /// </summary>
        bool bIsLoaded;
        public string strSetTitle
        {
            set
            {
                txtTitle.Text = value;
            }
        }
        /// <summary>
        /// Only stores the value: the worker reads it once per tick, so a value not updated between
        /// ticks is plotted again, and of several updates within one tick only the last is plotted.
        /// </summary>
        public double dblAGCData
        {
            set
            {
                dblmyData = value;
            }
        }
        /// <summary>
        /// Stored for setSlope and only applied to the axis on the next Start or Auto click.
        /// </summary>
        public string sSetSlope
        {
            set
            {
                sSlope = value;
            }
        }
        public string sSetPol
        {
            set
            {
                sPol = value;
            }
        }
        public event EventHandler ucAGCstartButton_Clicked;
        public event EventHandler ucAGCpauseButton_Clicked;
        public event EventHandler ucAGCAuto_Clicked;

        string sPol, sSlope;
        SystemLine systemCreator;
        BackgroundWorker bw;
        /// <summary>
        /// Running x value; kept across Pause so a resumed plot continues where it stopped, and set
        /// back to 0 by Reset and by a slider change.
        /// </summary>
        double t;
        double dblmyData;

        IDataSeriesSet<double, double> dataset;
        /// <summary>
        /// Each sample advances x by 0.04, so 25 samples span one x unit, which is why the slider
        /// value is multiplied by 25.
        /// </summary>
        double dt = 0.04;
        int interval = 50; // time in milliseconds
        /// <summary>
        /// 500 matches the slider's default of 20 × 25.
        /// </summary>
        int FifoSize = 500;

        public ucAGC(SystemLine myCreator)
        {
            // Required to initialize variables
            InitializeComponent();

            systemCreator = myCreator;

            CreateDataSetAndSeries();

            bIsLoaded = true;

        }

        /// <summary>
        /// Replaces the whole data set, so all plotted history is dropped; once the FIFO series
        /// holds FifoSize points each append pushes out the oldest.
        /// </summary>
        private void CreateDataSetAndSeries()
        {
            dataset = new DataSeriesSet<double, double>();
            dataset.AddFifoSeries(FifoSize);
            AGCsurface.DataSet = dataset;
        }

        /// <summary> 
        /// Clears the data on all DataSeries in the IDataSeriesSet 
        /// </summary> 
        private void ClearDataSeries()
        {

            // Return early in case we're called when the DataSeriesSet has not been created yet. 
            if (dataset == null)
            {
                return;
            }

            // Use using statement to ensure updates are resumed if an exception throws 
            using (AGCsurface.SuspendUpdates())
            {
                dataset[0].Clear();

            }
        }

        private void OnNewData(object sender, EventArgs e)
        {
            // Add a new data point. 
            // Thus simple call with x and y means that we don't have to supply an IPointMetadata instance 
            // (which are used to pass things like colors, ohlc data etc) 
            ((IXyDataSeries<double, double>)dataset[0]).Append(t, dblmyData) ;

            t += dt;
        }


        /// <summary>
        /// A new worker is created on every Start; t is not reset, so the plot resumes from the
        /// current x value.
        /// </summary>
        void StartButton_Click(object sender, RoutedEventArgs e)
        {
            setSlope();
            startButton.IsEnabled = false;
            pauseButton.IsEnabled = true;
            resetButton.IsEnabled = true;
            bw = new BackgroundWorker();
            bw.WorkerSupportsCancellation = true;
            bw.DoWork += bw_DoWork;
            bw.RunWorkerAsync();
            if (ucAGCstartButton_Clicked != null)
                ucAGCstartButton_Clicked(this, e);
        }


        void PauseButton_Click(object sender, RoutedEventArgs e)
        {
            // CancelAsync only requests a stop; the loop exits after finishing its current sleep,
            // so one more point can still be appended.
            if (bw != null)
                bw.CancelAsync();
            startButton.IsEnabled = true;
            pauseButton.IsEnabled = false;
            resetButton.IsEnabled = true;
            if (ucAGCpauseButton_Clicked != null)
                ucAGCpauseButton_Clicked(this, e);
        }

        void ResetButton_Click(object sender, RoutedEventArgs e)
        {
            // Goes through the pause handler so the worker is stopped and pause subscribers are
            // told, though they receive null EventArgs.
            PauseButton_Click(this, null);
            startButton.IsEnabled = true;
            pauseButton.IsEnabled = false;
            resetButton.IsEnabled = false;
            t = 0;
            ClearDataSeries();
        }

        void Help_Click(object sender, RoutedEventArgs e)
        {
            MessageBox.Show(
            "• Click on the graph and slide up and down to move zero " +
            "\n• Click and move Y axis legend to change scale " +
            "\n• Doubleclick graph to auto scale to the current content " +
            "\n• Click Auto button to scale to current AGC settings"
            , "AGC Display", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        void OnIsFifoSeriesChanged(object sender, RoutedEventArgs e)
        {
            CreateDataSetAndSeries();

        }


        private void sldFIFO_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (bIsLoaded)
            {
                // For example a slider value of 8 gives 200 points, which at 0.04 per point hold 8
                // x units of history.
                FifoSize = (int)sldFIFO.Value * 25;
                t = 0;
                ClearDataSeries();
                CreateDataSetAndSeries();
            }
        }

        private void slider_ToolTipOpening(object sender, ToolTipEventArgs e)
        {
            Slider slider = sender as Slider;
            slider.ToolTip = "FIFO = " + slider.Value.ToString() + " secs";
        }


        /// <summary>
        /// The event is raised before setSlope, so subscribers can push new slope and polarity
        /// values that this click then applies.
        /// </summary>
        void Auto_Click(object sender, RoutedEventArgs e)
        {
            if (ucAGCAuto_Clicked != null)
                ucAGCAuto_Clicked(this, e);
            setSlope();
       }

        void setSlope()
        {
            // Slope "0", "1" and "2" choose ever wider ranges; any polarity other than "0" mirrors
            // the range about zero, and an unknown slope leaves the current range unchanged.
            switch(sSlope)
            {
                case "0":
                    // -0.5 to 2.5
                    if(sPol =="0")
                        AGCsurface.YAxis.VisibleRange = new DoubleRange(-0.5, 2.5);
                    else
                        AGCsurface.YAxis.VisibleRange = new DoubleRange( -2.5, 0.5);
                    break;
                case "1":
                    // -1 to 6
                    if (sPol == "0")
                        AGCsurface.YAxis.VisibleRange = new DoubleRange(-1, 6);
                    else
                        AGCsurface.YAxis.VisibleRange = new DoubleRange(-6, 1);
                    break;
                case "2":
                    // -1 to 11
                    if (sPol == "0")
                        AGCsurface.YAxis.VisibleRange = new DoubleRange(-1, 11);
                    else
                        AGCsurface.YAxis.VisibleRange = new DoubleRange(-11, 1);
                    break;
            }
        }

        void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            // dataset is read on every pass, so after a slider rebuild the loop appends into the
            // new series without restarting.
            while (!((BackgroundWorker)sender).CancellationPending)
            {
                ((IXyDataSeries<double, double>)dataset[0]).Append(t, dblmyData);
                t += dt;
                Thread.Sleep(interval);
            }
            e.Cancel = true;
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Stops the loop when the control leaves the visual tree.
            if (bw != null)
                bw.CancelAsync();
        }
    }
}
