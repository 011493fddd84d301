// Does the device launcher's part: starts the app's MainLauncher activity and prints the screen.
using System;
using System.Linq;
using System.Reflection;
using Android;
using Com.Syncfusion.Charts;
using Xamarin.Forms.Platform.Android;

var activity = (FormsAppCompatActivity)Phone.Launch(Assembly.Load("Monitor.Droid"));
Console.WriteLine($"{activity.GetType().FullName}, orientation {activity.RequestedOrientation}");
foreach (var request in Phone.Requests)
    Console.WriteLine("asks for " + string.Join(", ", request.Permissions));
foreach (var shown in activity.Views)
{
    Console.WriteLine($"{shown.View.GetType().FullName} on {shown.NativeView.GetType().FullName}");
    foreach (var series in (shown.NativeView as SfChart)?.Series ?? new())
        Console.WriteLine("  slices: " + string.Join(", ", series.Segments.Cast<PieSegment>().Select(s => s.YValue)));
}
foreach (var popup in Phone.Popups)
    Console.WriteLine($"popup {popup.PopupView.HeaderTitle}: {(popup.PopupView.ContentTemplate.CreateContent() as Xamarin.Forms.Label)?.Text}");
