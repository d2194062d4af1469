// Stand-ins for the Android libraries the app uses that are not served here, written from the app's
// calls: AndroidX's FileProvider, the image cropper's CropImage activity, and AppCenter (whose
// namespaces the app only names).
using Android.Content;

namespace AndroidX.Core.Content
{
    public class FileProvider : Java.Lang.Object
    {
        /// <summary>A content:// URI of the given authority for the file.</summary>
        public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file)
        {
            return Android.Net.Uri.Parse("content://" + authority + file.AbsolutePath);
        }
    }
}

namespace Com.Theartofdev.Edmodo.Cropper
{
    /// <summary>The cropper's activity: it does nothing here.</summary>
    public class CropImage : Android.App.Activity
    {
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public static class Crashes
    {
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
    }
}
