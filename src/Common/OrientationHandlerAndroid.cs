/*
 * Lets shared code lock the current Activity to portrait or landscape, or release the lock, by
 * setting its requested orientation.
 */
using Android.App;
using Android.Content.PM;
using Android.Views;

using Common;


using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.Dependency(typeof(Common.OrientationHandlerAndroid))]

namespace Common
{
    public class OrientationHandlerAndroid : BaseDependencyImplementation, IOrientationHandler
    {
        public OrientationHandlerAndroid() {}

        public void AllowEither()
        {
            // Unspecified hands the choice back to the system, undoing ForceLandscape or
            // ForcePortrait.
            base.GetActivity().RequestedOrientation = ScreenOrientation.Unspecified;
        }

        public void ForceLandscape()
        {
            base.GetActivity().RequestedOrientation = ScreenOrientation.Landscape;
        }

        public void ForcePortrait()
        {
            base.GetActivity().RequestedOrientation = ScreenOrientation.Portrait;
        }
    }
}
