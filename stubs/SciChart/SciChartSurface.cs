// Stand-in for the WPF side of the charting library Abt.Controls.SciChart, which no registry here
// serves (see README.md). Only the members SLTS uses: a surface control that holds its data set,
// axes, renderable series and chart modifier, and fits the axes to the data. It draws no chart.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;

[assembly: XmlnsDefinition("http://schemas.abtsoftware.co.uk/scichart", "Abt.Controls.SciChart")]
[assembly: XmlnsPrefix("http://schemas.abtsoftware.co.uk/scichart", "s")]

namespace Abt.Controls.SciChart
{
    /// <summary>An axis of a surface; VisibleRange is the range it shows.</summary>
    public abstract class AxisBase : FrameworkElement
    {
        public static readonly DependencyProperty VisibleRangeProperty = DependencyProperty.Register(
            "VisibleRange", typeof(DoubleRange), typeof(AxisBase),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly DependencyProperty AxisTitleProperty = DependencyProperty.Register(
            "AxisTitle", typeof(string), typeof(AxisBase), new PropertyMetadata(null));

        public DoubleRange VisibleRange
        {
            get { return (DoubleRange)GetValue(VisibleRangeProperty); }
            set { SetValue(VisibleRangeProperty, value); }
        }

        public string AxisTitle
        {
            get { return (string)GetValue(AxisTitleProperty); }
            set { SetValue(AxisTitleProperty, value); }
        }
    }

    /// <summary>An axis of numbers, with the spacing of its major and minor ticks.</summary>
    public class NumericAxis : AxisBase
    {
        public static readonly DependencyProperty MajorDeltaProperty = DependencyProperty.Register(
            "MajorDelta", typeof(double), typeof(NumericAxis), new PropertyMetadata(1.0));

        public static readonly DependencyProperty MinorDeltaProperty = DependencyProperty.Register(
            "MinorDelta", typeof(double), typeof(NumericAxis), new PropertyMetadata(0.2));

        public double MajorDelta
        {
            get { return (double)GetValue(MajorDeltaProperty); }
            set { SetValue(MajorDeltaProperty, value); }
        }

        public double MinorDelta
        {
            get { return (double)GetValue(MinorDeltaProperty); }
            set { SetValue(MinorDeltaProperty, value); }
        }
    }

    /// <summary>How one series of the data set is drawn.</summary>
    public abstract class BaseRenderableSeries : FrameworkElement
    {
        public static readonly DependencyProperty SeriesColorProperty = DependencyProperty.Register(
            "SeriesColor", typeof(Color), typeof(BaseRenderableSeries), new PropertyMetadata(Colors.White));

        public Color SeriesColor
        {
            get { return (Color)GetValue(SeriesColorProperty); }
            set { SetValue(SeriesColorProperty, value); }
        }
    }

    /// <summary>
    /// The body is empty. In this stub a line series keeps only its SeriesColor and renders
    /// nothing, unlike SciChart's FastLineRenderableSeries, which draws the series as a line on the
    /// surface.
    /// </summary>
    public class FastLineRenderableSeries : BaseRenderableSeries
    {
    }

    public class XyScatterRenderableSeries : BaseRenderableSeries
    {
    }

    /// <summary>A mouse behaviour of a surface.</summary>
    public abstract class ChartModifierBase : FrameworkElement
    {
    }

    /// <summary>Drags the Y axis to scale it.</summary>
    public class YAxisDragModifier : ChartModifierBase
    {
    }

    /// <summary>
    /// The chart control: holds the data set, the axes, the renderable series and the chart modifier.
    /// The axes, series and modifier are its logical children, so they bind to its DataContext.
    /// </summary>
    public class SciChartSurface : Control, ISciChartSurface
    {
        public static readonly DependencyProperty DataSetProperty = DependencyProperty.Register(
            "DataSet", typeof(IDataSeriesSet), typeof(SciChartSurface),
            new PropertyMetadata(null, OnDataSetChanged));

        public static readonly DependencyProperty XAxisProperty = DependencyProperty.Register(
            "XAxis", typeof(AxisBase), typeof(SciChartSurface),
            new PropertyMetadata(null, OnChildChanged));

        public static readonly DependencyProperty YAxisProperty = DependencyProperty.Register(
            "YAxis", typeof(AxisBase), typeof(SciChartSurface),
            new PropertyMetadata(null, OnChildChanged));

        public static readonly DependencyProperty ChartModifierProperty = DependencyProperty.Register(
            "ChartModifier", typeof(ChartModifierBase), typeof(SciChartSurface),
            new PropertyMetadata(null, OnChildChanged));

        private readonly ObservableCollection<BaseRenderableSeries> _renderableSeries =
            new ObservableCollection<BaseRenderableSeries>();
        private readonly List<object> _logicalChildren = new List<object>();
        private readonly DataSeriesSet<double, double> _ownUpdates = new DataSeriesSet<double, double>();

        public SciChartSurface()
        {
            _renderableSeries.CollectionChanged += (s, e) =>
            {
                if (e.OldItems != null)
                    foreach (object item in e.OldItems)
                        RemoveChild(item);
                if (e.NewItems != null)
                    foreach (object item in e.NewItems)
                        AddChild(item);
            };
        }

        public IDataSeriesSet DataSet
        {
            get { return (IDataSeriesSet)GetValue(DataSetProperty); }
            set { SetValue(DataSetProperty, value); }
        }

        public AxisBase XAxis
        {
            get { return (AxisBase)GetValue(XAxisProperty); }
            set { SetValue(XAxisProperty, value); }
        }

        public AxisBase YAxis
        {
            get { return (AxisBase)GetValue(YAxisProperty); }
            set { SetValue(YAxisProperty, value); }
        }

        public ChartModifierBase ChartModifier
        {
            get { return (ChartModifierBase)GetValue(ChartModifierProperty); }
            set { SetValue(ChartModifierProperty, value); }
        }

        public ObservableCollection<BaseRenderableSeries> RenderableSeries
        {
            get { return _renderableSeries; }
        }

        /// <summary>Holds redraws of the surface and its data set until the token is disposed.</summary>
        public IDisposable SuspendUpdates()
        {
            IDataSeriesSet dataSet = DataSet;
            IDisposable own = _ownUpdates.SuspendUpdates();
            IDisposable data = dataSet != null ? dataSet.SuspendUpdates() : null;
            return new Suspender(own, data, this);
        }

        /// <summary>Fits both axes to the extents of the data.</summary>
        public void ZoomExtents()
        {
            RunOnUiThread(() =>
            {
                SetRange(XAxis, Extent(s => s.XRange));
                SetRange(YAxis, Extent(s => s.YRange));
            });
        }

        /// <summary>Fits the Y axis to the extents of the data.</summary>
        public void ZoomExtentsY()
        {
            RunOnUiThread(() => SetRange(YAxis, Extent(s => s.YRange)));
        }

        public void InvalidateElement()
        {
            if (_ownUpdates.IsSuspended)
                return;
            RunOnUiThread(InvalidateVisual);
        }

        protected override IEnumerator LogicalChildren
        {
            get { return _logicalChildren.GetEnumerator(); }
        }

        private DoubleRange Extent(Func<IDataSeries, DoubleRange> rangeOf)
        {
            IDataSeriesSet dataSet = DataSet;
            if (dataSet == null)
                return null;
            DoubleRange extent = null;
            foreach (IDataSeries series in dataSet)
            {
                DoubleRange range = rangeOf(series);
                if (range == null)
                    continue;
                extent = extent == null
                    ? new DoubleRange(range.Min, range.Max)
                    : new DoubleRange(Math.Min(extent.Min, range.Min), Math.Max(extent.Max, range.Max));
            }
            return extent;
        }

        private static void SetRange(AxisBase axis, DoubleRange range)
        {
            if (axis != null && range != null)
                axis.VisibleRange = range;
        }

        private void RunOnUiThread(Action action)
        {
            if (Dispatcher.CheckAccess())
                action();
            else
                Dispatcher.BeginInvoke(action);
        }

        private void AddChild(object child)
        {
            if (child == null)
                return;
            _logicalChildren.Add(child);
            AddLogicalChild(child);
        }

        private void RemoveChild(object child)
        {
            if (child == null)
                return;
            _logicalChildren.Remove(child);
            RemoveLogicalChild(child);
        }

        private static void OnChildChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SciChartSurface surface = (SciChartSurface)d;
            surface.RemoveChild(e.OldValue);
            surface.AddChild(e.NewValue);
        }

        private static void OnDataSetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SciChartSurface surface = (SciChartSurface)d;
            IDataSeriesSet oldSet = e.OldValue as IDataSeriesSet;
            if (oldSet != null && oldSet.ParentSurface == surface)
                oldSet.ParentSurface = null;
            IDataSeriesSet newSet = e.NewValue as IDataSeriesSet;
            if (newSet != null)
                newSet.ParentSurface = surface;
            surface.InvalidateElement();
        }

        private sealed class Suspender : IDisposable
        {
            private readonly IDisposable _own;
            private readonly IDisposable _data;
            private readonly SciChartSurface _surface;

            public Suspender(IDisposable own, IDisposable data, SciChartSurface surface)
            {
                _own = own;
                _data = data;
                _surface = surface;
            }

            public void Dispose()
            {
                if (_data != null)
                    _data.Dispose();
                _own.Dispose();
                _surface.InvalidateElement();
            }
        }
    }
}
