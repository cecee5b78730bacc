// The stand-in device's DeviceInfo (see Xamarin.Essentials.csproj): its Android version comes
// from the environment variable ANDROID_VERSION, 13 when unset.
using System;

namespace Xamarin.Essentials
{
    public static class DeviceInfo
    {
        public static Version Version
        {
            get
            {
                var version = Environment.GetEnvironmentVariable("ANDROID_VERSION") ?? "13";
                return Version.Parse(version.Contains(".") ? version : version + ".0");
            }
        }
    }
}
