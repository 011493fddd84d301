// Stand-in for Syncfusion SfChart (no registry here serves it): the Forms chart, its Android
// renderer and the native chart, with what the project calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(Syncfusion.SfChart.XForms.SfChart), typeof(Syncfusion.SfChart.XForms.Droid.SfChartRenderer))]

namespace Syncfusion.SfChart.XForms
{
    public class SfChart : View
    {
        public List<BindableObject> ChartBehaviors { get; } = new();
        public List<PieSeries> Series { get; } = new();
    }

    public class ChartSelectionBehavior : BindableObject
    {
    }

    public class PieSeries : BindableObject
    {
        public object ItemsSource { get; set; }
        public string XBindingPath { get; set; }
        public string YBindingPath { get; set; }
    }
}

namespace Syncfusion.SfChart.XForms.Droid
{
    public class SfChartRenderer : IVisualElementRenderer
    {
        public Android.Views.View View { get; private set; }

        /// <summary>
        /// Copies series and behaviors once and drops XBindingPath; the real renderer keeps the
        /// native chart in step with later changes.
        /// </summary>
        public void SetElement(VisualElement element)
        {
            var chart = (XForms.SfChart)element;
            var native = new Com.Syncfusion.Charts.SfChart();
            foreach (var series in chart.Series)
                native.Series.Add(new Com.Syncfusion.Charts.ChartSeries { YBindingPath = series.YBindingPath, ItemsSource = series.ItemsSource });
            foreach (var behavior in chart.ChartBehaviors.OfType<XForms.ChartSelectionBehavior>())
                native.Behaviors.Add(new Com.Syncfusion.Charts.ChartSelectionBehavior());
            View = native;
        }

        // The type's bindable properties that are set on the object.
        public static List<BindableProperty> GetPropertiesChanged(Type type, BindableObject bindable) =>
            type.GetFields(BindingFlags.Public | BindingFlags.Static).Select(f => f.GetValue(null)).OfType<BindableProperty>().Where(bindable.IsSet).ToList();
    }
}

namespace Com.Syncfusion.Charts
{
    public class SfChart : Android.Views.View
    {
        public List<ChartSelectionBehavior> Behaviors { get; } = new();
        public List<ChartSeries> Series { get; } = new();

        // A touch on a data point; a touch on the selected one clears the selection.
        public void Tap(ChartSeries series, int index)
        {
            var selection = new ChartSelectionEvent { SelectedSeries = series, SelectedDataPointIndex = series.SelectedDataPointIndex == index ? -1 : index };
            foreach (var behavior in Behaviors.ToList())
                behavior.OnSelectionChanged(selection);
        }
    }

    public class ChartSelectionBehavior
    {
        protected internal virtual void OnSelectionChanged(ChartSelectionEvent chartSelectionEvent) =>
            chartSelectionEvent.SelectedSeries.SelectedDataPointIndex = chartSelectionEvent.SelectedDataPointIndex;
    }

    public class ChartSelectionEvent
    {
        public ChartSeries SelectedSeries { get; internal set; }
        public int SelectedDataPointIndex { get; internal set; }
    }

    public class PieSegment
    {
        public float YValue { get; internal set; }
    }

    // Pie is the only kind drawn: a PieSegment for each item.
    public class ChartSeries
    {
        object itemsSource;

        public List<object> Segments { get; } = new();
        public int SelectedDataPointIndex { get; set; } = -1;
        public string YBindingPath { get; set; }

        public object ItemsSource
        {
            get => itemsSource;
            set
            {
                itemsSource = value;
                if (value is INotifyCollectionChanged items)
                    items.CollectionChanged += (sender, e) => MakeSegments();
                MakeSegments();
            }
        }

        void MakeSegments()
        {
            Segments.Clear();
            foreach (var item in (IEnumerable)itemsSource)
                Segments.Add(new PieSegment { YValue = Convert.ToSingle(item.GetType().GetProperty(YBindingPath).GetValue(item)) });
        }
    }
}
