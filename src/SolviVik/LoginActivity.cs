using Android.App;
using Android.OS;
using Microsoft.AppCenter.Crashes;
using XR = Xamarin.Essentials;
using Microsoft.AppCenter.Analytics;
using Android.Webkit;
using Android.Content;
using Android.Net;

namespace SolviVik
{
    /// <summary>
    /// Exported is false, so only this app can start this activity.
    /// </summary>
    [Activity(Label = "LoginActivity", Exported = false)]
    public class LoginActivity : Activity
    {
        private WebView webView;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
        private class HybridWebViewClient : WebViewClient
        {
            public HybridWebViewClient()
            {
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
                // Returning true tells the WebView the app shows the alert itself; the page's
                // script stays blocked until result.Confirm() runs, so the only button must always
                // call it.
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
                // Cancelable is false so the dialog can't be dismissed without a button; each
                // button resolves the JsResult, with OK giving true and Cancel giving false to the
                // page's confirm().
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
            // Returns true only when an active network exists and reports both available and
            // connected; no active network (null) counts as offline.
            ConnectivityManager connectivityManager = (ConnectivityManager)context.GetSystemService(Context.ConnectivityService);
            NetworkInfo activeNetworkInfo = connectivityManager.ActiveNetworkInfo;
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
