// Stand-in for Xamarin.Essentials' Android part (the served package's netstandard build throws for
// these): Platform.Init and AppInfo.Name, the application label in the app's manifest.
using Android;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        public static void Init(global::Android.App.Activity activity, global::Android.OS.Bundle bundle)
        {
        }
    }

    public static class AppInfo
    {
        public static string Name => (string)Phone.AppManifest.Element("application").Attribute(Phone.AndroidNs + "label");
    }
}
