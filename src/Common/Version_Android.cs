/*
 * Reads the installed package's version name and numeric version code for shared code.
 */
using Android.Content.PM;
using Android.Content;

[assembly: Xamarin.Forms.Dependency(typeof(Common.Version_Android))]

namespace Common
{
    public class Version_Android : IAppVersion
    {
        public string GetVersion()
        {
            Context context = Android.App.Application.Context;
            PackageManager manager = context.PackageManager;
            // Flags 0 asks for basic package info only, which holds both version fields.
            Android.Content.PM.PackageInfo info = manager.GetPackageInfo(context.PackageName, 0);
            return info.VersionName;
        }

        public int GetBuild()
        {
            Context context = Android.App.Application.Context;
            PackageManager manager = context.PackageManager;
            Android.Content.PM.PackageInfo info = manager.GetPackageInfo(context.PackageName, 0);
            // The integer version code, separate from the display string returned by GetVersion.
            return info.VersionCode ;
        }
    }
}
