// Stand-in for the data side of the charting library Abt.Controls.SciChart, which no registry here
// serves (see README.md). Only the members SLTS uses: series keep their points and honour
// FifoCapacity; a set of series tells its surface when to redraw or zoom.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Abt.Controls.SciChart
{
    /// <summary>A range of values on an axis.</summary>
    public class DoubleRange
    {
        public DoubleRange(double min, double max)
        {
            Min = min;
            Max = max;
        }

        public double Min { get; set; }
        public double Max { get; set; }

        public override string ToString()
        {
            return "[" + Min + ", " + Max + "]";
        }
    }

    /// <summary>How a surface refits its axes to the data.</summary>
    public enum RangeMode
    {
        None,
        ZoomToFit,
        ZoomToFitY
    }

    /// <summary>The surface a set of series belongs to.</summary>
    public interface ISciChartSurface
    {
        void InvalidateElement();
        void ZoomExtents();
        void ZoomExtentsY();
    }

    /// <summary>One series of points.</summary>
    public interface IDataSeries
    {
        int Count { get; }
        /// <summary>Extent of the X values, null when the series is empty.</summary>
        DoubleRange XRange { get; }
        /// <summary>Extent of the Y values, null when the series is empty.</summary>
        DoubleRange YRange { get; }
        IDataSeriesSet ParentDataSet { get; set; }
        void Clear();
    }

    /// <summary>A series of X,Y points.</summary>
    public interface IXyDataSeries<TX, TY> : IDataSeries
        where TX : IComparable
        where TY : IComparable
    {
        IList<TX> XValues { get; }
        IList<TY> YValues { get; }
        /// <summary>When set, the series keeps only the newest FifoCapacity points.</summary>
        int? FifoCapacity { get; set; }
        void Append(TX x, TY y);
        void Append(IEnumerable<TX> x, IEnumerable<TY> y);
    }

    /// <summary>A series of X,Y points in the order they are appended.</summary>
    public class XyDataSeries<TX, TY> : IXyDataSeries<TX, TY>
        where TX : IComparable
        where TY : IComparable
    {
        private readonly List<TX> _xValues = new List<TX>();
        private readonly List<TY> _yValues = new List<TY>();
        private readonly object _lock = new object();
        private int? _fifoCapacity;

        public IList<TX> XValues { get { lock (_lock) return _xValues.ToArray(); } }
        public IList<TY> YValues { get { lock (_lock) return _yValues.ToArray(); } }

        public int Count { get { lock (_lock) return _xValues.Count; } }

        public IDataSeriesSet ParentDataSet { get; set; }

        public int? FifoCapacity
        {
            get { return _fifoCapacity; }
            set
            {
                lock (_lock)
                {
                    _fifoCapacity = value;
                    TrimToCapacity();
                }
                Invalidate();
            }
        }

        public void Append(TX x, TY y)
        {
            lock (_lock)
            {
                _xValues.Add(x);
                _yValues.Add(y);
                TrimToCapacity();
            }
            Invalidate();
        }

        public void Append(IEnumerable<TX> x, IEnumerable<TY> y)
        {
            lock (_lock)
            {
                using (IEnumerator<TX> ex = x.GetEnumerator())
                using (IEnumerator<TY> ey = y.GetEnumerator())
                {
                    while (ex.MoveNext() && ey.MoveNext())
                    {
                        _xValues.Add(ex.Current);
                        _yValues.Add(ey.Current);
                    }
                }
                TrimToCapacity();
            }
            Invalidate();
        }

        /// <summary>Sets the Y value of the first point whose X value is x; no point is added.</summary>
        public void Update(TX x, TY y)
        {
            lock (_lock)
            {
                int index = _xValues.IndexOf(x);
                if (index < 0)
                    return;
                _yValues[index] = y;
            }
            Invalidate();
        }

        public void Clear()
        {
            lock (_lock)
            {
                _xValues.Clear();
                _yValues.Clear();
            }
            Invalidate();
        }

        public DoubleRange XRange { get { lock (_lock) return RangeOf(_xValues); } }
        public DoubleRange YRange { get { lock (_lock) return RangeOf(_yValues); } }

        private static DoubleRange RangeOf<T>(List<T> values) where T : IComparable
        {
            if (values.Count == 0)
                return null;
            double min = double.MaxValue, max = double.MinValue;
            foreach (T value in values)
            {
                double d = Convert.ToDouble(value);
                if (double.IsNaN(d))
                    continue;
                if (d < min) min = d;
                if (d > max) max = d;
            }
            return min > max ? null : new DoubleRange(min, max);
        }

        private void TrimToCapacity()
        {
            if (_fifoCapacity == null)
                return;
            int excess = _xValues.Count - Math.Max(0, _fifoCapacity.Value);
            if (excess > 0)
            {
                _xValues.RemoveRange(0, excess);
                _yValues.RemoveRange(0, excess);
            }
        }

        private void Invalidate()
        {
            IDataSeriesSet dataSet = ParentDataSet;
            if (dataSet != null)
                dataSet.InvalidateParentSurface(RangeMode.None);
        }
    }

    /// <summary>A series of X,Y points whose X values need not be sorted (a scatter).</summary>
    public class UnsortedXyDataSeries<TX, TY> : XyDataSeries<TX, TY>
        where TX : IComparable
        where TY : IComparable
    {
    }

    /// <summary>The series a surface shows.</summary>
    public interface IDataSeriesSet : IEnumerable<IDataSeries>
    {
        int Count { get; }
        IDataSeries this[int index] { get; }
        ISciChartSurface ParentSurface { get; set; }
        /// <summary>True while a SuspendUpdates token is held: changes do not redraw.</summary>
        bool IsSuspended { get; }
        void Add(IDataSeries series);
        void Clear();
        /// <summary>Holds redraws until the returned token is disposed, then redraws once.</summary>
        IDisposable SuspendUpdates();
        void InvalidateParentSurface(RangeMode rangeMode);
    }

    /// <summary>The series a surface shows, all with X and Y of the given types.</summary>
    public interface IDataSeriesSet<TX, TY> : IDataSeriesSet
        where TX : IComparable
        where TY : IComparable
    {
        /// <summary>Adds a new series that keeps only its newest size points.</summary>
        IXyDataSeries<TX, TY> AddFifoSeries(int size);
    }

    public class DataSeriesSet<TX, TY> : IDataSeriesSet<TX, TY>
        where TX : IComparable
        where TY : IComparable
    {
        private readonly List<IDataSeries> _series = new List<IDataSeries>();
        private int _suspendCount;

        public int Count { get { return _series.Count; } }

        public IDataSeries this[int index] { get { return _series[index]; } }

        public ISciChartSurface ParentSurface { get; set; }

        public bool IsSuspended { get { return _suspendCount > 0; } }

        public void Add(IDataSeries series)
        {
            series.ParentDataSet = this;
            _series.Add(series);
            InvalidateParentSurface(RangeMode.None);
        }

        public IXyDataSeries<TX, TY> AddFifoSeries(int size)
        {
            XyDataSeries<TX, TY> series = new XyDataSeries<TX, TY>();
            series.FifoCapacity = size;
            Add(series);
            return series;
        }

        /// <summary>Removes every series.</summary>
        public void Clear()
        {
            foreach (IDataSeries series in _series)
                series.ParentDataSet = null;
            _series.Clear();
            InvalidateParentSurface(RangeMode.None);
        }

        public IDisposable SuspendUpdates()
        {
            System.Threading.Interlocked.Increment(ref _suspendCount);
            return new UpdateSuspender(this);
        }

        public void InvalidateParentSurface(RangeMode rangeMode)
        {
            ISciChartSurface surface = ParentSurface;
            if (surface == null || IsSuspended)
                return;
            if (rangeMode == RangeMode.ZoomToFit)
                surface.ZoomExtents();
            else if (rangeMode == RangeMode.ZoomToFitY)
                surface.ZoomExtentsY();
            surface.InvalidateElement();
        }

        public IEnumerator<IDataSeries> GetEnumerator()
        {
            return _series.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private sealed class UpdateSuspender : IDisposable
        {
            private DataSeriesSet<TX, TY> _owner;

            public UpdateSuspender(DataSeriesSet<TX, TY> owner)
            {
                _owner = owner;
            }

            public void Dispose()
            {
                DataSeriesSet<TX, TY> owner = System.Threading.Interlocked.Exchange(ref _owner, null);
                if (owner != null && System.Threading.Interlocked.Decrement(ref owner._suspendCount) == 0)
                    owner.InvalidateParentSurface(RangeMode.None);
            }
        }
    }
}
