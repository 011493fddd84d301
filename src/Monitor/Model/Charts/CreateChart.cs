using System.Collections.Generic;
using Syncfusion.SfChart.XForms;
using Syncfusion.XForms.PopupLayout;
using Xamarin.Forms;

namespace Monitor.Model.Charts
{
    public static class CreateChart
    {
        /// <summary>
        /// A pie slice per item and a selection behaviour, which the Android head swaps for its own.
        /// </summary>
        public static SfChart PieChart(IList<ChartData> items)
        {
            var chart = new SfChart();
            chart.Series.Add(new PieSeries { ItemsSource = items, XBindingPath = nameof(ChartData.Label), YBindingPath = nameof(ChartData.chartValueUse) });
            chart.ChartBehaviors.Add(new ChartSelectionBehavior());
            return chart;
        }

        public static void CreatePopup(ChartData data)
        {
            var popup = new SfPopupLayout();
            popup.PopupView.HeaderTitle = data.Label;
            popup.PopupView.ContentTemplate = new DataTemplate(() => new Label { Text = data.chartValueUse.ToString() });
            popup.Show();
        }
    }
}
