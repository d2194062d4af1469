// Not part of Android: the host side of this stand-in, which a host program or a test drives and
// reads in place of a device and its user.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;

namespace Android.Host
{
    public static class Device
    {
        /// <summary>The device's storage on this machine: ANDROID_DEVICE_DIR, else a folder in the temp dir.</summary>
        public static string Folder = System.Environment.GetEnvironmentVariable("ANDROID_DEVICE_DIR")
            ?? Path.Combine(Path.GetTempPath(), "android-device");

        public static bool Offline;

        /// <summary>The focus modes the cameras support.</summary>
        public static List<string> FocusModes = new List<string> { "auto", Hardware.Camera.Parameters.FocusModeContinuousPicture };

        /// <summary>The picture file the camera sees.</summary>
        public static string PictureFile;

        public static readonly List<Intent> StartedIntents = new List<Intent>();

        /// <summary>The running activities; the last one is on screen.</summary>
        public static readonly List<Activity> Activities = new List<Activity>();

        public static readonly List<AlertDialog> Dialogs = new List<AlertDialog>();

        /// <summary>The cameras open and not released.</summary>
        public static readonly List<Hardware.Camera> Cameras = new List<Hardware.Camera>();

        public static Activity Screen => Activities.LastOrDefault();

        /// <summary>Starts the app's activity marked MainLauncher = true, as the launcher does.</summary>
        public static Activity Launch(Assembly app)
        {
            Type launcher = app.GetTypes().Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            Context launcherContext = new Context();
            launcherContext.StartActivity(new Intent(launcherContext, launcher));
            return Screen;
        }
    }
}
