/*
 * Launches the app on the simulated Device and checks what it leaves in the static CommonValues:
 * the WebView it builds, the page URL it loads and the scripts it sends. OnDevice gives each test
 * a fresh device, so a web link saved, or the Offline flag set, before Device.Launch decides what
 * the launch sees. The dialog test plays the page by calling the chrome client's alert and confirm
 * hooks directly, then answers the native dialog they raise.
 */
using System.Linq;
using Android.App;
using Android.Content;
using Android.Host;
using Android.Views;
using Android.Webkit;
using SolviVik.Class;
using Xunit;

namespace SolviVik.Tests
{
    public class AppStartTests : OnDevice
    {
        [Fact]
        public void LaunchShowsTheSavedWebLinkAndUpdatesThePage()
        {
            // The link is saved before Launch because the app reads it while starting, as the Url
            // assertion below shows.
            new ConfigData(new Context()).SaveWeblink("http://127.0.0.1:8080/home");

            Activity screen = Device.Launch(typeof(MainActivity).Assembly);

            Assert.IsType<LoginActivity>(screen);
            WebView web = CommonValues.webView;
            Assert.Same(web, ((ViewGroup)screen.ContentView).GetChildAt(0));
            Assert.True(web.Settings.JavaScriptEnabled);
            Assert.Equal("http://127.0.0.1:8080/home", web.Url);
            // Exactly one entry is expected, because LoadUrl files a "javascript:" URL into
            // Scripts and returns without navigating, so the home page appears only in Url.
            Assert.Equal(new[] { "javascript:UpdateData('1','2','3','4','5','6','7','8','9');" }, web.Scripts);
            Assert.Equal(ViewStates.Invisible, CommonValues._view.Visibility);
        }

        [Fact]
        public void OfflineNoPageIsLoaded()
        {
            new ConfigData(new Context()).SaveWeblink("http://127.0.0.1:8080/home");
            // With Offline set, the assertions expect no LoadUrl call at all: Url stays null and
            // Scripts stays empty.
            Device.Offline = true;

            Device.Launch(typeof(MainActivity).Assembly);

            Assert.Null(CommonValues.webView.Url);
            Assert.Empty(CommonValues.webView.Scripts);
        }

        [Fact]
        public void PageAlertAndConfirmComeUpAsNativeDialogs()
        {
            Device.Launch(typeof(MainActivity).Assembly);
            WebView web = CommonValues.webView;

            JsResult alert = new JsResult();
            // Returning true tells the WebView that the app handled the alert itself, and exactly
            // one native dialog is expected.
            Assert.True(web.WebChromeClient.OnJsAlert(web, web.Url, "Saved", alert));
            AlertDialog dialog = Device.Dialogs.Single();
            Assert.Equal("Saved", dialog.Message);
            Assert.False(dialog.Cancelable);
            // A null negative button and Cancelable false leave confirming as the only way to
            // close an alert.
            Assert.Null(dialog.GetButton((int)DialogButtonType.Negative));
            dialog.GetButton((int)DialogButtonType.Positive).PerformClick();
            Assert.True(alert.Confirmed);
            Assert.False(dialog.IsShowing);

            JsResult confirm = new JsResult();
            Assert.True(web.WebChromeClient.OnJsConfirm(web, web.Url, "Delete?", confirm));
            // Last, not Single, because the dismissed alert dialog is still listed in
            // Device.Dialogs.
            dialog = Device.Dialogs.Last();
            Assert.Equal("Ok", dialog.GetButton((int)DialogButtonType.Positive).Text);
            // The negative button cancels, so Confirmed becomes false rather than staying null.
            dialog.GetButton((int)DialogButtonType.Negative).PerformClick();
            Assert.False(confirm.Confirmed);
        }
    }
}
