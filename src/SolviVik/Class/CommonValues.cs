using Android.Views;
using Android.Webkit;
using Android.Widget;

namespace SolviVik.Class
{
    /// <summary>
    /// Values shared by the login screen, the camera preview and the picture callback.
    /// </summary>
    public static class CommonValues
    {
        /// <summary>The hybrid: link that opened the camera, such as "hybrid:Camera?1".</summary>
        public static string CameraPageURL;
        public static WebView webView;
        /// <summary>Holds the camera preview.</summary>
        public static FrameLayout _frameLayout;
        /// <summary>Holds the shutter button.</summary>
        public static RelativeLayout _relative;
        /// <summary>The camera screen that holds both; shown while the camera is open.</summary>
        public static View _view;
        /// <summary>The camera is still open and can be used again.</summary>
        public static bool Iscameraon;
        /// <summary>"1" for the front camera.</summary>
        public static string IsForfrontcamera;
    }
}
