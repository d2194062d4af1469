// Stand-in for Android.OS, Android.Runtime, Android.Util and Android.Telephony of Mono.Android,
// written from the app's calls. External storage is a folder under the device folder.
using System;
using System.Collections.Generic;
using System.IO;
using Android.Host;

namespace Android.OS
{
    public interface IParcelable
    {
    }

    public class Bundle : Java.Lang.Object
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        internal void Put(string key, object value)
        {
            values[key] = value;
        }

        public object Get(string key)
        {
            return values.TryGetValue(key, out object value) ? value : null;
        }
    }

    public enum BuildVersionCodes
    {
        Kitkat = 19,
        R = 30,
    }

    public static class Build
    {
        public static class VERSION
        {
            /// <summary>The device runs Android 11.</summary>
            public static BuildVersionCodes SdkInt => BuildVersionCodes.R;
        }
    }

    public static class Environment
    {
        public static string DirectoryDownloads => "Download";

        /// <summary>The device's sdcard folder, which holds a Download folder as a device's does.</summary>
        public static Java.IO.File ExternalStorageDirectory
        {
            get
            {
                Java.IO.File sdcard = new Java.IO.File(Device.Folder, "sdcard");
                Directory.CreateDirectory(Path.Combine(sdcard.AbsolutePath, DirectoryDownloads));
                return sdcard;
            }
        }
    }
}

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }
}

namespace Android.Util
{
    public static class Log
    {
        /// <summary>Writes to standard error.</summary>
        public static int Debug(string tag, string msg)
        {
            Console.Error.WriteLine("D/" + tag + ": " + msg);
            return 0;
        }
    }
}

namespace Android.Telephony
{
    /// <summary>Nothing of it is called: it is here so that the app's using line compiles.</summary>
    public class TelephonyManager : Java.Lang.Object
    {
    }
}
