/*
 * Checks the Android services the app registers, each resolved through Xamarin.Forms
 * DependencyService after StartTests.Start has launched MainActivity. Each test sets device state
 * on Phone, Build or Environment, calls a Common interface, and checks the result, the files
 * written or the intents started. Xunit makes a new class instance for each test, so the activity
 * field launches the app afresh each time and clears earlier requests, popups and intents.
 */
using System.IO;
using System.Threading.Tasks;
using Android;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Common;
using static Xamarin.Forms.DependencyService;
using Xunit;

namespace Monitor.Droid.Tests
{
    public class ServiceTests
    {
        readonly MainActivity activity = StartTests.Start();

        [Fact]
        public void DeviceIdIsTheSerialWhenRealElseTheAndroidId()
        {
            Build.Serial = "R58M41";
            Assert.Equal("R58M41", Get<IUniqueID>().Get());
            // Build.Serial is static, so it is set back to "unknown" for the second check; the ID
            // must then be 16 lowercase hex digits, the form Phone.AndroidId takes from 8 random
            // bytes.
            Build.Serial = "unknown";
            Assert.Matches("^[0-9a-f]{16}$", Get<IUniqueID>().Get());
        }

        [Fact]
        public async Task ImageFilesReadBackByNameAndByFolder()
        {
            var config = Directory.CreateTempSubdirectory().FullName;
            // .NET on Linux takes the ApplicationData folder from XDG_CONFIG_HOME, so pointing it
            // at a fresh folder keeps these files out of the user's own config and lets the last
            // check find Logs directly under it.
            System.Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
            var files = Get<IFilePath>();
            Assert.True(await files.SaveBytesToFile(new byte[] { 1, 2 }, "a.png"));
            Assert.Equal(new byte[] { 1, 2 }, await files.GetBytesFromFile("a.png"));
            // A name never saved reads back as an empty array, not null and not an exception.
            Assert.Empty(await files.GetBytesFromFile("b.png"));
            // The same bytes come back through the folder form with "Images", so the save is
            // expected to land in an Images folder.
            Assert.Equal(new byte[] { 1, 2 }, files.GetBytes("Images", "a.png"));
            await files.CreateLocalDirectory("Logs");
            Assert.True(Directory.Exists(Path.Combine(config, "Logs")));
        }

        [Fact]
        public void OrientationHandlerSetsTheActivityOrientation()
        {
            var orientation = Get<IOrientationHandler>();
            orientation.ForceLandscape();
            Assert.Equal(ScreenOrientation.Landscape, activity.RequestedOrientation);
            orientation.AllowEither();
            // Unspecified (-1) is the value that lets either orientation apply.
            Assert.Equal(ScreenOrientation.Unspecified, activity.RequestedOrientation);
            orientation.ForcePortrait();
            Assert.Equal(ScreenOrientation.Portrait, activity.RequestedOrientation);
        }

        [Fact]
        public void OnlyAGenericFingerprintIsASimulator()
        {
            Build.Fingerprint = "generic/sdk/generic:11/RSR1/1:userdebug/dev-keys";
            Assert.True(Get<PlatformSpecificInterface>().CheckIfSimulator());
            Build.Fingerprint = "samsung/beyond1/beyond1:12/SP1A/1:user/release-keys";
            Assert.False(Get<PlatformSpecificInterface>().CheckIfSimulator());
        }

        [Fact]
        public async Task SaveAndViewOpensAPdfButOnlyWritesHtml()
        {
            // A fresh Root gives an empty device tree, so the paths below hold only this test's
            // files; Phone.Folder creates folders on first use.
            Phone.Root = Directory.CreateTempSubdirectory().FullName;
            var save = Get<ISave>();
            await save.SaveAndView("a.pdf", "application/pdf", new MemoryStream(new byte[] { 37 }));
            Assert.Equal(new byte[] { 37 }, File.ReadAllBytes(Phone.Root + "/storage/emulated/0/EVVATRA/a.pdf"));
            // Start cleared StartedIntents when the activity field was set, so the PDF's view
            // intent must be the only one.
            var intent = Assert.Single(Phone.StartedIntents);
            Assert.Equal("application/pdf", intent.Type);
            Assert.StartsWith("content://uk.co.evvatra.fileprovider/", intent.Data.ToString());
            Assert.True(intent.Flags.HasFlag(ActivityFlags.GrantReadUriPermission));

            // With external storage not emulated, the file is expected under the app's FilesDir
            // instead; the static flag is set back at once because other tests read it.
            Android.OS.Environment.IsExternalStorageEmulated = false;
            await save.SaveAndView("a.html", "application/html", new MemoryStream(new byte[] { 60 }));
            Android.OS.Environment.IsExternalStorageEmulated = true;
            Assert.True(File.Exists(Phone.Root + "/data/data/uk.co.evvatra.monitor/files/EVVATRA/a.html"));
            // Still the PDF's single intent: this second save started none.
            Assert.Single(Phone.StartedIntents);
        }

        [Fact]
        public void AppVersionAndBuildComeFromTheManifest()
        {
            // These expect versionName 1.0 and versionCode 1 in the AndroidManifest.xml that
            // Phone.AppManifest loads from the test's base directory.
            Assert.Equal("1.0", Get<IAppVersion>().GetVersion());
            Assert.Equal(1, Get<IAppVersion>().GetBuild());
        }
    }
}
