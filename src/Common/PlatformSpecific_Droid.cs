/*
 * Reports whether the app runs on an emulator by looking at the build fingerprint.
 */
using System;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Provider;
using Common;

[assembly: Xamarin.Forms.Dependency(typeof(Common.PlatformSpecific_Droid))]

namespace Common
{
    public class PlatformSpecific_Droid : PlatformSpecificInterface
    {
        public bool CheckIfSimulator()
        {
            if (Build.Fingerprint != null)
            {
                // A fingerprint containing "generic" or "vbox" anywhere counts as emulated; a null
                // fingerprint gives false.
                if (Build.Fingerprint.Contains("vbox") || Build.Fingerprint.Contains("generic"))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
