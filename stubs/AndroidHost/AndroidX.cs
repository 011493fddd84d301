// Stand-in for AndroidX.Core (FileProvider, ContextCompat, ActivityCompat) on the stand-in device.
using System;
using System.IO;
using System.Linq;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;

namespace AndroidX.Core.Content
{
    public class FileProvider
    {
        // Only an authority that a provider in the app's manifest declares gives a content URI.
        public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file)
        {
            if (!Phone.AppManifest.Descendants("provider").Any(p => ((string)p.Attribute(Phone.AndroidNs + "authorities")).Split(';').Contains(authority)))
                throw new ArgumentException("No provider with authority " + authority);
            return new Android.Net.Uri("content://" + authority + "/" + Path.GetRelativePath(Phone.Root, file.Path));
        }
    }

    public static class ContextCompat
    {
        public static Permission CheckSelfPermission(Context context, string permission) => Phone.Granted.Contains(permission) ? Permission.Granted : Permission.Denied;
    }
}

namespace AndroidX.Core.App
{
    public static class ActivityCompat
    {
        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode) => Phone.Requests.Add((activity, permissions, requestCode));
    }
}
