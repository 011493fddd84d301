/*
 * Launches MainActivity as the launcher does and checks what the start leaves on Phone: the
 * orientation, the storage permission request, the rendered views, and the popups that chart taps
 * show. Start clears the request, popup and intent lists first, because Phone's state is static
 * and outlives each launch. Granted is not cleared there, so tests that depend on it clear or fill
 * it themselves. Parallel runs are off because all tests share that static state.
 */
using Android;
using Android.Content.PM;
using Common;
using Monitor.Model.Charts;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Monitor.Droid.Tests
{
    public class StartTests
    {
        const string Storage = Manifest.Permission.WriteExternalStorage;

        // Clears what an earlier start left open, then starts the app as the launcher does.
        public static MainActivity Start()
        {
            Phone.Requests.Clear();
            Phone.Popups.Clear();
            Phone.StartedIntents.Clear();
            return (MainActivity)Phone.Launch(typeof(MainActivity).Assembly);
        }

        [Fact]
        public void StartIsPortraitAsksForStorageUnlessGrantedAndShowsThePieChart()
        {
            Phone.Granted.Clear();
            var activity = Start();
            Assert.Equal(ScreenOrientation.Portrait, activity.RequestedOrientation);
            Assert.Equal(new[] { Storage }, Assert.Single(Phone.Requests).Permissions);
            // Views follow LoadApplication's order, the page first and then its descendants, so
            // index 1 is the chart set as the page's content.
            Assert.IsType<ContentPage>(activity.Views[0].View);
            var chart = Assert.IsType<Syncfusion.SfChart.XForms.SfChart>(activity.Views[1].View);
            Assert.Same(((App)Application.Current).ChartItems, chart.Series[0].ItemsSource);

            // With storage already granted, the second start asks for nothing.
            Phone.Granted.Add(Storage);
            Start();
            Assert.Empty(Phone.Requests);
        }

        [Fact]
        public void ADeniedPermissionIsAskedForAgainAndAGrantReachesTheActivity()
        {
            Phone.Granted.Clear();
            Start();
            // A denial removes the permission from Granted, so the next start asks again.
            Phone.Answer(false);
            var activity = Start();
            Assert.Equal(new[] { Storage }, Assert.Single(Phone.Requests).Permissions);
            Phone.Answer(true);
            // Answer passes one result for each permission, which the base
            // OnRequestPermissionsResult stores in GrantResults.
            Assert.Equal(new[] { Permission.Granted }, activity.GrantResults);
        }

        [Fact]
        public void TapOnASliceOpensItsPopupButNotOnTheLastSliceOrWhenCleared()
        {
            var activity = Start();
            // Items added after the start still reach the native series, because ChartSeries
            // rebuilds its segments on CollectionChanged.
            foreach (var value in new[] { 12.5, 30, 4 })
                ((App)Application.Current).ChartItems.Add(new ChartData { Label = "L" + value, chartValueUse = value });
            var chart = (Com.Syncfusion.Charts.SfChart)activity.Views[1].NativeView;

            // Index 1 is the item with value 30, so the popup is expected to show "L30" and the
            // text "30" from chartValueUse.ToString().
            chart.Tap(chart.Series[0], 1);
            var popup = Assert.Single(Phone.Popups);
            Assert.Equal("L30", popup.PopupView.HeaderTitle);
            Assert.Equal("30", ((Label)popup.PopupView.ContentTemplate.CreateContent()).Text);

            Phone.Popups.Clear();
            // Tapping index 1 again sets the selection to -1, and index 2 is the last of the three
            // slices; the test expects no popup from either tap.
            chart.Tap(chart.Series[0], 1);
            chart.Tap(chart.Series[0], 2);
            Assert.Empty(Phone.Popups);
        }
    }
}
