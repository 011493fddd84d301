using System.Collections.ObjectModel;
using Monitor.Model.Charts;
using Xamarin.Forms;

namespace Common
{
    public class App : Application
    {
        // Empty at start; whatever supplies the figures fills it.
        public ObservableCollection<ChartData> ChartItems { get; } = new ObservableCollection<ChartData>();

        public App()
        {
            MainPage = new ContentPage { Content = CreateChart.PieChart(ChartItems) };
        }
    }
}
