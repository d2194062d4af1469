using System;
using System.Collections.Generic;
using System.IO;
using Android.Hardware;
using Android.Host;
using SolviVik.Class;
using Xunit;

// The device and the app's shared values are static, as in one app process: tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SolviVik.Tests
{
    /// <summary>Each test runs on a new device with its own folder, and a newly started app process.</summary>
    public abstract class OnDevice : IDisposable
    {
        protected OnDevice()
        {
            Device.Folder = Directory.CreateTempSubdirectory("solvivik-device-").FullName;
            Device.Offline = false;
            Device.PictureFile = null;
            Device.FocusModes = new List<string> { "auto", Camera.Parameters.FocusModeContinuousPicture };
            Device.StartedIntents.Clear();
            Device.Activities.Clear();
            Device.Dialogs.Clear();
            Device.Cameras.Clear();
            CommonValues.Iscameraon = false;
        }

        public void Dispose()
        {
            Directory.Delete(Device.Folder, true);
        }
    }
}
