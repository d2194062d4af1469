/*
 * Hosts a web page in a full-screen WebView and lets that page open a native camera over itself.
 * OnCreate builds the WebView and an invisible camera layer stacked above it, and stores both in
 * CommonValues. It loads the configured link only when a network is connected. The page asks for
 * the camera by navigating to a hybrid: link, which HybridWebViewClient hands to OpenCamera
 * instead of loading; OpenCamera fills the CommonValues layouts built in OnCreate, so OnCreate
 * must run first. JavaScript alert and confirm calls become native dialogs.
 */
using Android.App;
using Android.OS;
using Microsoft.AppCenter.Crashes;
using XR = Xamarin.Essentials;
using Microsoft.AppCenter.Analytics;
using Android.Webkit;
using Android.Content;
using Android.Net;
using Android.Views;
using Android.Widget;
using SolviVik.Class;

namespace SolviVik
{
    [Activity(Label = "LoginActivity", Exported = false)]
    public class LoginActivity : Activity
    {
        private WebView webView;
        // Static like CommonValues.Iscameraon, which tells whether this camera is still open.
        private static Android.Hardware.Camera camera;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            webView = new WebView(this);
            webView.Settings.JavaScriptEnabled = true;
            // Routes every navigation through HybridWebViewClient, which is how hybrid: links
            // reach OpenCamera.
            webView.SetWebViewClient(new HybridWebViewClient());
            webView.SetWebChromeClient(new HybridWebChromeClient(this));
            CommonValues.webView = webView;

            // The camera screen: the preview with the shutter over it, hidden until a page opens the camera.
            CommonValues._frameLayout = new FrameLayout(this);
            CommonValues._relative = new RelativeLayout(this);
            FrameLayout cameraScreen = new FrameLayout(this) { Visibility = ViewStates.Invisible };
            cameraScreen.AddView(CommonValues._frameLayout);
            cameraScreen.AddView(CommonValues._relative);
            CommonValues._view = cameraScreen;

            FrameLayout root = new FrameLayout(this);
            root.AddView(webView);
            // Added after the WebView, so the camera layer draws on top of the page once it is
            // made visible.
            root.AddView(cameraScreen);
            SetContentView(root);
            // With no connection nothing is loaded and the WebView stays blank.
            if (checkInternetConnection(this))
                webView.LoadUrl(new ConfigData(this).ReadWeblink());
        }

        /// <summary>
        /// Opens the camera over the page for a hybrid: link, such as "hybrid:Camera?1"; the camera
        /// is opened again only when the last picture released it.
        /// </summary>
        private void OpenCamera(string url)
        {
            CommonValues.CameraPageURL = url;
            // Any link containing "Front" picks camera 1, for example "hybrid:FrontCamera" gives
            // "1"; "hybrid:Camera?1" has no "Front" and gives "0", so camera 0.
            CommonValues.IsForfrontcamera = url.Contains("Front") ? "1" : "0";
            if (!CommonValues.Iscameraon)
                camera = Android.Hardware.Camera.Open(CommonValues.IsForfrontcamera == "1" ? 1 : 0);
            CommonValues._frameLayout.AddView(new CameraPreview(this, camera));
            Button shutter = new Button(this) { Text = "Capture" };
            shutter.Click += (sender, e) => camera.TakePicture(null, null, new CameraPictureCallBack(this));
            CommonValues._relative.AddView(shutter);
            CommonValues._view.Visibility = ViewStates.Visible;
        }

        private class HybridWebViewClient : CameraPictureCallBack.JavaScriptWebViewClient
        {
            public HybridWebViewClient()
            {
            }

            public override bool ShouldOverrideUrlLoading(WebView view, string url)
            {
                // Returning false lets the WebView load every other link itself, while returning
                // true cancels the hybrid: navigation. The cast holds because the WebView was
                // built with this activity as its context.
                if (!url.StartsWith("hybrid:"))
                    return false;
                ((LoginActivity)view.Context).OpenCamera(url);
                return true;
            }
        }

        private class HybridWebChromeClient : WebChromeClient
        {
            private Context context;

            public HybridWebChromeClient(Context context)
            {
                this.context = context;
            }

            public override bool OnJsAlert(WebView view, string url, string message, JsResult result)
            {
                // Not cancelable, so the JsResult is always settled through the button and the
                // page's script is not left waiting.
                new AlertDialog.Builder(context)
                    .SetMessage(message)
                    .SetCancelable(false)
                    .SetPositiveButton("Ok", (sender, args) => result.Confirm())
                    .Create()
                    .Show();
                return true;
            }

            public override bool OnJsConfirm(WebView view, string url, string message, JsResult result)
            {
                // Ok confirms and Cancel cancels, so the page's confirm() call gets true or false.
                new AlertDialog.Builder(context)
                    .SetMessage(message)
                    .SetCancelable(false)
                    .SetPositiveButton("Ok", (sender, args) => result.Confirm())
                    .SetNegativeButton("Cancel", (sender, args) => result.Cancel())
                    .Create()
                    .Show();
                return true;
            }
        }

        public static bool checkInternetConnection(Context context)
        {
            ConnectivityManager connectivityManager = (ConnectivityManager)context.GetSystemService(Context.ConnectivityService);
            NetworkInfo activeNetworkInfo = connectivityManager.ActiveNetworkInfo;
            // Returns true only when an active network exists and is both available and connected;
            // a null network or either flag being false yields false.
            if (activeNetworkInfo != null && activeNetworkInfo.IsAvailable && activeNetworkInfo.IsConnected)
            {
                /* its working */
                return true;
            }
            else
                return false;
        }
    }
}
