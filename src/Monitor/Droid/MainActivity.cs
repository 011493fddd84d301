/*
 * Starts the Android app: sets up Xamarin.Forms, Essentials and Syncfusion, asks for storage
 * permission, and loads the shared App. It also swaps each chart's selection behaviour for
 * CustomSelectionBehaviour as chart views are created natively.
 */
using System;

using Android.App;
using Android.Content.PM;
using Android.Runtime;
using Xamarin.Forms.Platform.Android;
using Android.OS;
using Syncfusion.SfChart.XForms.Droid;
using Com.Syncfusion.Charts;
using Syncfusion.XForms.Android.PopupLayout;
using AndroidX.Core.App;
using AndroidX.Core.Content;

namespace Monitor.Droid
{
    [Activity(Label = "Monitor", Icon = "@mipmap/icon", Theme = "@style/MainTheme", MainLauncher = true, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation)]
    public class MainActivity : FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Unhandled Android exceptions have their private stack_trace field cleared by
            // reflection and are then rethrown.
            AndroidEnvironment.UnhandledExceptionRaiser += (sender, args) => {
                typeof(Exception).GetField("stack_trace", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(args.Exception, null);
                throw args.Exception;
            };
            FormsAppCompatActivity.TabLayoutResource = Resource.Layout.Tabbar;
            FormsAppCompatActivity.ToolbarResource = Resource.Layout.Toolbar;

            base.OnCreate(savedInstanceState);
            // Forms.Init must precede LoadApplication and any dependency service, since it sets
            // Forms.Context, which GetActivity casts to Activity.
            Xamarin.Forms.Forms.Init(this, savedInstanceState);
            Xamarin.Essentials.Platform.Init(this, savedInstanceState);

            SfPopupLayoutRenderer.Init();
            // Subscribed before LoadApplication, so charts on the first page are also caught.
            Xamarin.Forms.Forms.ViewInitialized += Forms_ViewInitialized;

            // Starts in portrait; OrientationHandlerAndroid can change this later, and
            // ConfigurationChanges keeps the activity alive on rotation.
            RequestedOrientation = ScreenOrientation.Portrait;

            // Runtime permission requests exist from Android 6.0 (API 23); older versions grant it
            // at install. The request is asynchronous, so the app loads without waiting for the
            // answer.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.M && !PermissionGrantedForExternalStorage)
            {
                RequestPermission();
            }

            LoadApplication(new Common.App());
        }
        int PERMISSION_REQUEST_CODE = 1;

        private bool PermissionGrantedForExternalStorage
        {
            get
            {
                if (ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.WriteExternalStorage) == Permission.Granted)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        void RequestPermission()
        {
            // Asks again after a denial too, so storage can still be granted on a later start.
            ActivityCompat.RequestPermissions(this, new String[] { Android.Manifest.Permission.WriteExternalStorage }, PERMISSION_REQUEST_CODE);
        }
        /// <summary>
        /// Only passes the result on; a denied request is not handled here.
        /// </summary>
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        private void Forms_ViewInitialized(object sender, Xamarin.Forms.ViewInitializedEventArgs e)
        {
            if (e.NativeView is SfChart nativechart)
            {
                var sfchart = e.View as Syncfusion.SfChart.XForms.SfChart;
                // Assumes the Forms ChartBehaviors list and the native Behaviors list share order,
                // so the selection behaviour at index i is replaced in place at the same native
                // index.
                for (int i = 0; i < sfchart.ChartBehaviors.Count; i++)
                {
                    if (sfchart.ChartBehaviors[i] is Syncfusion.SfChart.XForms.ChartSelectionBehavior selectionBehavior)
                    {
                        var customSelectionBehaviour = new CustomSelectionBehaviour(sfchart);
                        var propertiesChanged = SfChartRenderer.GetPropertiesChanged(typeof(Syncfusion.SfChart.XForms.ChartSelectionBehavior), selectionBehavior);
                        nativechart.Behaviors.RemoveAt(i);
                        nativechart.Behaviors.Insert(i, customSelectionBehaviour);
                    }
                }
            }
        }
    }
}
