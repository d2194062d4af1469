// The host's part, in place of a device: saves the web link the app is to show, launches the app's
// launcher activity on the Android stand-in and prints what the app shows. Given a page link and a
// picture file, it also plays the user: the page follows the link and the shutter is pressed.
using System;
using System.Text.RegularExpressions;
using Android.App;
using Android.Content;
using Android.Host;
using Android.Views;
using Android.Widget;
using SolviVik;
using SolviVik.Class;

if (args.Length != 1 && args.Length != 3)
{
    Console.Error.WriteLine("usage: Launch <web link> [<page link> <picture file>]");
    return 2;
}
new ConfigData(new Context()).SaveWeblink(args[0]);
Activity screen = Device.Launch(typeof(ConfigData).Assembly);
Console.WriteLine("on screen: " + screen.GetType().Name);
Console.WriteLine("page loaded: " + (CommonValues.webView.Url ?? "none (the device is offline)"));
if (args.Length == 3)
{
    Device.PictureFile = args[2];
    CommonValues.webView.FollowLink(args[1]);
    if (CommonValues._view.Visibility == ViewStates.Visible)
    {
        Console.WriteLine("camera open over the page; pressing the shutter");
        ((Button)CommonValues._relative.GetChildAt(0)).PerformClick();
    }
    else
        Console.WriteLine("page loaded: " + CommonValues.webView.Url);
}
foreach (string script in CommonValues.webView.Scripts)
    Console.WriteLine("script sent to the page: "
        + Regex.Replace(script, "(base64,[A-Za-z0-9+/]{16})[A-Za-z0-9+/=]+", m => m.Groups[1].Value + "... (" + m.Length + " characters)"));
return 0;
