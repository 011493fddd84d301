/*
 * Supplies a device identifier: the hardware serial when it looks usable, else the Android ID from
 * secure settings.
 */
using System;

[assembly: Xamarin.Forms.Dependency(typeof(Common.DeviceIDAndroid))]

namespace Common
{
    public class DeviceIDAndroid : IUniqueID
    {
        public string Get()
        {
            var sIdentifier = Android.OS.Build.Serial;

            // An empty serial, "unknown" or "0" counts as no serial; if the fallback lookup
            // throws, a warning is logged and the unusable serial is returned.
            if (string.IsNullOrWhiteSpace(sIdentifier) || sIdentifier == "unknown" || sIdentifier == "0")
            {
                try
                {
                    var context = Android.App.Application.Context;

                    sIdentifier = Android.Provider.Settings.Secure.GetString(
                                       context.ContentResolver,
                                       Android.Provider.Settings.Secure.AndroidId);
                }
                catch (Exception ex)
                {
                    Android.Util.Log.Warn("DeviceInfo", "Unable to get id: " + ex);
                }
            }

            return sIdentifier;
        }
    }
}
