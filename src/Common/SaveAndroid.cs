/*
 * Writes a document stream to an EVVATRA folder on device storage and, unless it is HTML, opens it
 * in a viewer app. The file is exposed through a FileProvider so other apps can read it, with the
 * provider authority chosen by the app name.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Java.IO;
using Xamarin.Essentials;
using Uri = Android.Net.Uri;
using Android.Content;
using Android.Webkit;
using Android.Provider;
using File = Java.IO.File;
using FileOutputStream = Java.IO.FileOutputStream;
using Path = System.IO.Path;

using AndroidX.Core.Content;
using Application = Android.App.Application;

[assembly: Xamarin.Forms.Dependency(typeof(Common.SaveAndroid))]

namespace Common
{
    public class SaveAndroid : ISave
    {
        public async Task SaveAndView(string fileName, String contentType, MemoryStream stream)
        {
            string root = null;
            // Uses shared external storage when it is emulated, otherwise the app's private files
            // folder.
            if (global::Android.OS.Environment.IsExternalStorageEmulated)
            {
                root = global::Android.OS.Environment.ExternalStorageDirectory.ToString();
            }
            else
                root = global::Android.App.Application.Context.FilesDir.Path;

            File myDir = new File(root + "/EVVATRA");

            // Mkdir returns false without error if the folder exists, so repeated saves reuse it.
            myDir.Mkdir();

            File file = new File(myDir, fileName);

            // Deleting first makes each save replace the earlier file of the same name.
            if (file.Exists()) file.Delete();

            try
            {
                using FileOutputStream outs = new FileOutputStream(file);
                stream.Position = 0;
                outs.Write(stream.ToArray());

                outs.Flush();
                outs.Close();
            }
            catch (Exception e)
            {
                // A write error is logged and passed on to the caller; the viewer is not opened.
                System.Console.WriteLine(e);
                throw;
            }

            if (file.Exists() && contentType != "application/html")
            {
                // The MIME type is derived from the file name's extension; for "report.pdf" the
                // extension is "pdf" and the type "application/pdf".
                string ext = Android.Webkit.MimeTypeMap.GetFileExtensionFromUrl(Android.Net.Uri.FromFile(file).ToString());
                string type = MimeTypeMap.Singleton.GetMimeTypeFromExtension(ext);

                Intent intent = new Intent(Intent.ActionView);
                string fileProvider = "uk.co.evvatra.fileprovider";

                if(Xamarin.Essentials.AppInfo.Name =="Stock")
                { fileProvider = "uk.co.evvatra.fileproviderStock"; }

                Android.Net.Uri fileUri = FileProvider.GetUriForFile(
                Application.Context,
                fileProvider,
                 file);
                intent.SetDataAndType(fileUri, type);
                // The read grant lets the viewer open the content URI; NewTask is required because
                // the application context, not an Activity, starts it.
                intent.AddFlags(ActivityFlags.GrantReadUriPermission);
                intent.AddFlags(ActivityFlags.NewTask);
                intent.AddFlags(ActivityFlags.ClearTop);
                Android.App.Application.Context.StartActivity(intent);
            }
        }
    }
}
