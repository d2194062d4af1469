// Stand-in for Android.Webkit of Mono.Android, written from the app's calls. A browser is not rebuilt:
// loading a page sets Url and tells the client the page finished; a script sent to the page is
// recorded in order (Scripts). The host plays the page: it follows a link (FollowLink) and calls the
// chrome client's OnJsAlert and OnJsConfirm with a JsResult whose answer it reads.
using System.Collections.Generic;
using Android.Content;
using Android.Views;

namespace Android.Webkit
{
    public interface IValueCallback
    {
    }

    public class WebSettings : Java.Lang.Object
    {
        public bool JavaScriptEnabled { get; set; }

        public bool JavaScriptCanOpenWindowsAutomatically { get; set; }
    }

    public class WebViewClient : Java.Lang.Object
    {
        public virtual bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            return false;
        }

        public virtual void OnPageFinished(WebView view, string url)
        {
        }
    }

    public class WebChromeClient : Java.Lang.Object
    {
        public virtual bool OnJsAlert(WebView view, string url, string message, JsResult result)
        {
            return false;
        }

        public virtual bool OnJsConfirm(WebView view, string url, string message, JsResult result)
        {
            return false;
        }
    }

    public class JsResult : Java.Lang.Object
    {
        /// <summary>True once confirmed, false once cancelled, null while the page waits.</summary>
        public bool? Confirmed { get; private set; }

        public void Confirm()
        {
            Confirmed = true;
        }

        public void Cancel()
        {
            Confirmed = false;
        }
    }

    public class WebView : View
    {
        public WebView(Context context) : base(context)
        {
        }

        public WebSettings Settings { get; } = new WebSettings();

        public WebViewClient WebViewClient { get; private set; }

        public WebChromeClient WebChromeClient { get; private set; }

        public string Url { get; private set; }

        /// <summary>The scripts sent to the page, in order.</summary>
        public List<string> Scripts { get; } = new List<string>();

        public void SetWebViewClient(WebViewClient client)
        {
            WebViewClient = client;
        }

        public void SetWebChromeClient(WebChromeClient client)
        {
            WebChromeClient = client;
        }

        public void LoadUrl(string url)
        {
            if (url.StartsWith("javascript:"))
            {
                Scripts.Add(url);
                return;
            }
            Url = url;
            WebViewClient?.OnPageFinished(this, url);
        }

        public void EvaluateJavascript(string script, IValueCallback resultCallback)
        {
            Scripts.Add(script);
        }

        /// <summary>The page follows a link: the client may take it over, else the WebView loads it.</summary>
        public void FollowLink(string url)
        {
            if (WebViewClient == null || !WebViewClient.ShouldOverrideUrlLoading(this, url))
                LoadUrl(url);
        }
    }
}
