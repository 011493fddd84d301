/*
 * Replaces the chart's selection handling so that tapping a pie segment opens a popup for the
 * matching data item.
 */
using System.Collections.Generic;
using Com.Syncfusion.Charts;
using Syncfusion.SfChart.XForms.Droid;
using Monitor.Model.Charts;


namespace Monitor.Droid
{
    public class CustomSelectionBehaviour : ChartSelectionBehavior
    {
        public CustomSelectionBehaviour(Syncfusion.SfChart.XForms.SfChart xFormschart)
        {
            FormsChart = xFormschart;
        }

        public Syncfusion.SfChart.XForms.SfChart FormsChart { get; set; }

        protected override void OnSelectionChanged(ChartSelectionEvent chartSelectionEvent)
        {
            var segments = chartSelectionEvent.SelectedSeries.Segments;
            // Index -1 means nothing is selected, so neither the popup nor the base handling runs.
            if (chartSelectionEvent.SelectedDataPointIndex == -1)
                return;
            PieSegment pieSegment = segments[chartSelectionEvent.SelectedDataPointIndex] as PieSegment;
            // The last segment never opens a popup.
            if (chartSelectionEvent.SelectedDataPointIndex != segments.Count - 1)
            {
                var chartData = chartSelectionEvent.SelectedSeries.ItemsSource as IList<ChartData>;
                for (int j = 0; j < chartData.Count; j++)
                {
                    ChartData data = chartData[j];
                    // Matches by value, not position: the first item whose chartValueUse, cast to
                    // float, equals the segment's Y value wins, so items sharing a value all show
                    // the first one's popup.
                    if ((float)data.chartValueUse == pieSegment.YValue)
                    {
                        Model.Charts.CreateChart.CreatePopup(data);
                        break;
                    }
                }
            }
            base.OnSelectionChanged(chartSelectionEvent);
        }
    }
}
