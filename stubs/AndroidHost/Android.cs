// Stand-in for Mono.Android (Android.*, Java.*) and the device it runs on: only what the project calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Xml.Linq;
using Android.Content.PM;

namespace Android
{
    // The device: its folders, what the user granted, and what is on its screen.
    public static class Phone
    {
        public static string Root = Path.Combine(Path.GetTempPath(), "android-phone");
        public static readonly string AndroidId = Convert.ToHexStringLower(RandomNumberGenerator.GetBytes(8));
        public static readonly HashSet<string> Granted = new();
        public static readonly List<(App.Activity Activity, string[] Permissions, int RequestCode)> Requests = new();
        public static readonly List<Content.Intent> StartedIntents = new();
        public static readonly List<Syncfusion.XForms.PopupLayout.SfPopupLayout> Popups = new();
        internal static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";

        static XElement manifest;

        internal static XElement AppManifest => manifest ??= XElement.Load(Path.Combine(AppContext.BaseDirectory, "AndroidManifest.xml"));

        internal static Java.IO.File Folder(string path) => new Java.IO.File(Directory.CreateDirectory(Path.Combine(Root, path)).FullName);

        public static App.Activity Launch(Assembly app)
        {
            var type = app.GetTypes().Single(t => t.GetCustomAttribute<App.ActivityAttribute>()?.MainLauncher == true);
            var activity = (App.Activity)Activator.CreateInstance(type);
            activity.Create(null);
            return activity;
        }

        // The user's answer to the oldest open permission request.
        public static void Answer(bool grant)
        {
            var (activity, permissions, requestCode) = Requests[0];
            Requests.RemoveAt(0);
            foreach (var permission in permissions)
            {
                if (grant)
                    Granted.Add(permission);
                else
                    Granted.Remove(permission);
            }
            activity.OnRequestPermissionsResult(requestCode, permissions, permissions.Select(p => grant ? Permission.Granted : Permission.Denied).ToArray());
        }
    }

    public static class Manifest
    {
        public static class Permission
        {
            public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
        }
    }
}

namespace Android.App
{
    public sealed class ActivityAttribute : Attribute
    {
        public string Label, Icon, Theme;
        public bool MainLauncher;
        public ConfigChanges ConfigurationChanges;
    }

    public class Application
    {
        public static Content.Context Context { get; } = new();
    }

    public class Activity : Content.Context
    {
        public ScreenOrientation RequestedOrientation { get; set; }

        public Permission[] GrantResults { get; private set; }

        internal void Create(OS.Bundle savedInstanceState) => OnCreate(savedInstanceState);

        /// <summary>
        /// Empty here; Android throws if an override does not call the base OnCreate.
        /// </summary>
        protected virtual void OnCreate(OS.Bundle savedInstanceState)
        {
        }

        /// <summary>
        /// Android's default does nothing; this stub's base stores the results in GrantResults,
        /// which Android's Activity does not have.
        /// </summary>
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) => GrantResults = grantResults;
    }
}

namespace Android.Content
{
    public class Context : Java.Lang.Object
    {
        public string PackageName => (string)Phone.AppManifest.Attribute("package");
        public ContentResolver ContentResolver { get; } = new();
        public PackageManager PackageManager { get; } = new();
        public Java.IO.File FilesDir => Phone.Folder("data/data/" + PackageName + "/files");

        /// <summary>
        /// Only records the intent; Android would start a matching activity and throw if none
        /// handles it.
        /// </summary>
        public void StartActivity(Intent intent) => Phone.StartedIntents.Add(intent);
    }

    public class ContentResolver
    {
    }

    [Flags]
    public enum ActivityFlags
    {
        GrantReadUriPermission = 0x1,
        ClearTop = 0x4000000,
        NewTask = 0x10000000
    }

    public class Intent
    {
        public const string ActionView = "android.intent.action.VIEW";

        public Intent(string action) => Action = action;

        public string Action { get; }
        public Net.Uri Data { get; private set; }
        public string Type { get; private set; }
        public ActivityFlags Flags { get; private set; }

        public Intent SetDataAndType(Net.Uri data, string type)
        {
            (Data, Type) = (data, type);
            return this;
        }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation
    {
        Unspecified = -1,
        Landscape = 0,
        Portrait = 1
    }

    [Flags]
    public enum ConfigChanges
    {
        Orientation = 0x80,
        ScreenSize = 0x400
    }

    public enum Permission
    {
        Denied = -1,
        Granted = 0
    }

    public class PackageInfo
    {
        public string VersionName { get; internal set; }
        public int VersionCode { get; internal set; }
    }

    public class PackageManager
    {
        /// <summary>
        /// Ignores both arguments and reads the app's own manifest; Android throws for a package
        /// that is not installed.
        /// </summary>
        public PackageInfo GetPackageInfo(string packageName, int flags)
        {
            var manifest = Phone.AppManifest;
            return new PackageInfo { VersionName = (string)manifest.Attribute(Phone.AndroidNs + "versionName"), VersionCode = (int)manifest.Attribute(Phone.AndroidNs + "versionCode") };
        }
    }
}

namespace Android.Net
{
    public class Uri
    {
        readonly string text;

        internal Uri(string text) => this.text = text;

        public static Uri FromFile(Java.IO.File file) => new Uri("file://" + file.Path);

        public override string ToString() => text;
    }
}

namespace Android.OS
{
    public class Bundle
    {
    }

    public enum BuildVersionCodes
    {
        M = 23
    }

    public static class Build
    {
        public static string Serial = "unknown";
        public static string Fingerprint = "standin/phone/phone:13/TQ3A/1:user/release-keys";

        public static class VERSION
        {
            public static BuildVersionCodes SdkInt = (BuildVersionCodes)33;
        }
    }

    public static class Environment
    {
        public static bool IsExternalStorageEmulated = true;
        public static Java.IO.File ExternalStorageDirectory => Phone.Folder("storage/emulated/0");
    }
}

namespace Android.Provider
{
    public static class Settings
    {
        public static class Secure
        {
            public const string AndroidId = "android_id";

            /// <summary>
            /// Other setting names give null here, where Android returns their stored values.
            /// </summary>
            public static string GetString(Content.ContentResolver resolver, string name) => name == AndroidId ? Phone.AndroidId : null;
        }
    }
}

namespace Android.Runtime
{
    public class RaiseThrowableEventArgs : EventArgs
    {
        public Exception Exception { get; }
    }

    public static class AndroidEnvironment
    {
        /// <summary>
        /// Never raised in this stub, unlike Xamarin.Android, which raises it for unhandled Java
        /// exceptions.
        /// </summary>
        public static event EventHandler<RaiseThrowableEventArgs> UnhandledExceptionRaiser;
    }
}

namespace Android.Util
{
    public static class Log
    {
        /// <summary>
        /// Writes to standard error here, not to the device log.
        /// </summary>
        public static void Warn(string tag, string msg) => Console.Error.WriteLine("W/" + tag + ": " + msg);
    }
}

namespace Android.Views
{
    public class View : Java.Lang.Object
    {
    }
}

namespace Android.Webkit
{
    public class MimeTypeMap
    {
        public static MimeTypeMap Singleton { get; } = new();

        public static string GetFileExtensionFromUrl(string url) => Path.GetExtension(url).TrimStart('.');

        /// <summary>
        /// An unknown extension gets HeyRed.Mime's fallback type here, where Android returns null.
        /// </summary>
        public string GetMimeTypeFromExtension(string extension) => HeyRed.Mime.MimeTypesMap.GetMimeType("file." + extension);
    }
}

namespace Java.Lang
{
    public class Object
    {
    }
}

namespace Java.IO
{
    public class File : Lang.Object
    {
        public File(string path) => Path = path;

        public File(File parent, string name) : this(System.IO.Path.Combine(parent.Path, name))
        {
        }

        public string Path { get; }

        public bool Exists() => System.IO.File.Exists(Path) || Directory.Exists(Path);

        public bool Mkdir() => !Exists() && Directory.Exists(System.IO.Path.GetDirectoryName(Path)) && Directory.CreateDirectory(Path).Exists;

        /// <summary>
        /// Handles files only; Java's delete also removes an empty directory.
        /// </summary>
        public bool Delete()
        {
            var exists = System.IO.File.Exists(Path);
            System.IO.File.Delete(Path);
            return exists;
        }

        public override string ToString() => Path;
    }

    public class FileOutputStream : FileStream
    {
        public FileOutputStream(File file) : base(file.Path, FileMode.Create)
        {
        }
    }
}
