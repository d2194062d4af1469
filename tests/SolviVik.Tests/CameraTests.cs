/*
 * Runs the app's camera flow end to end: the page follows a "hybrid:" link, the app opens a Camera
 * on the simulated Device, the shutter button is clicked, and the picture returns to the page as a
 * javascript: call carrying a base64 PNG. Picture writes a two-tone JPEG, and Device.PictureFile
 * points the camera at it, so the result can be judged by the brightness of each half. The helpers
 * run in order: LaunchAndFollow, then PressShutter, then SentPicture, which reads the last script
 * sent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Android.Content;
using Android.Graphics;
using Android.Hardware;
using Android.Host;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Com.Theartofdev.Edmodo.Cropper;
using SkiaSharp;
using SolviVik.Class;
using Xunit;

namespace SolviVik.Tests
{
    public class CameraTests : OnDevice
    {
        /// <summary>A JPEG whose left half is light grey (200) and right half dark grey (50).</summary>
        private static string Picture(int width, int height)
        {
            using SKBitmap bitmap = new SKBitmap(width, height);
            bitmap.Erase(new SKColor(200, 200, 200));
            // The first Erase fills the whole bitmap light and this one overwrites only the right
            // half; for width 40 that is x 20 to 40.
            bitmap.Erase(new SKColor(50, 50, 50), new SKRectI(width / 2, 0, width, height));
            // The file sits in Device.Folder, so OnDevice's Dispose deletes it, and the fixed name
            // means a second call overwrites the first picture.
            string file = System.IO.Path.Combine(Device.Folder, "picture.jpg");
            using (FileStream stream = File.Create(file))
                bitmap.Encode(stream, SKEncodedImageFormat.Jpeg, 100);
            return file;
        }

        /// <summary>Launches the app; the page follows the link with the camera seeing the picture.</summary>
        private static WebView LaunchAndFollow(string link, string picture)
        {
            Device.Launch(typeof(MainActivity).Assembly);
            Device.PictureFile = picture;
            // FollowLink first asks ShouldOverrideUrlLoading; the camera links are expected to be
            // taken over by the app, while ordinary links fall through to LoadUrl.
            CommonValues.webView.FollowLink(link);
            return CommonValues.webView;
        }

        private static void PressShutter()
        {
            ((Button)CommonValues._relative.GetChildAt(0)).PerformClick();
        }

        /// <summary>The function, the type and the image of the last script sent to the page.</summary>
        private static (string function, string type, SKBitmap image) SentPicture(WebView web)
        {
            // Captures the function name, a one-digit type and the PNG's base64 data, anchored at
            // both ends so that any extra argument fails the match.
            Match sent = Regex.Match(web.Scripts.Last(), @"^javascript:(\w+)\((\d), 'data:image/png;base64,([^']+)'\)$");
            // The script is passed as the failure message, so a mismatch shows what was actually
            // sent.
            Assert.True(sent.Success, web.Scripts.Last());
            return (sent.Groups[1].Value, sent.Groups[2].Value, SKBitmap.Decode(Convert.FromBase64String(sent.Groups[3].Value)));
        }

        [Fact]
        public void CameraLinkSendsABlackAndWhitePictureAndKeepsTheCameraOpen()
        {
            WebView web = LaunchAndFollow("hybrid:Camera?1", Picture(40, 30));

            Assert.Equal(ViewStates.Visible, CommonValues._view.Visibility);
            Camera camera = Device.Cameras.Single();
            Assert.Equal(0, camera.CameraId);
            // The back camera is expected with a display orientation and a picture rotation of 90
            // degrees.
            Assert.Equal(90, camera.DisplayOrientation);
            Assert.True(camera.Previewing);
            Camera.Parameters set = camera.GetParameters();
            Assert.Equal(Camera.Parameters.FocusModeContinuousPicture, set.FocusMode);
            Assert.Equal(ImageFormatType.Jpeg, set.PictureFormat);
            Assert.Equal(100, set.JpegQuality);
            Assert.Equal(90, set.Rotation);

            PressShutter();

            (string function, string type, SKBitmap image) = SentPicture(web);
            Assert.Equal(("SetImage", "1"), (function, type));
            // The 40x30 source comes back as 1080x810, which keeps its 4:3 ratio at a width of
            // 1080.
            Assert.Equal((1080, 810), (image.Width, image.Height));
            // x 200 lies in the left half (below 540) and x 880 in the right half, so greys of 200
            // and 50 must have been pushed to near white and near black.
            Assert.True(image.GetPixel(200, 400).Red > 245, "light turns white");
            Assert.True(image.GetPixel(880, 400).Red < 10, "dark turns black");
            Assert.Equal(ViewStates.Invisible, CommonValues._view.Visibility);
            // The overlay is hidden and its layouts are emptied, yet Iscameraon stays true: the
            // camera is kept for the next picture.
            Assert.Equal(0, CommonValues._frameLayout.ChildCount);
            Assert.Equal(0, CommonValues._relative.ChildCount);
            Assert.True(CommonValues.Iscameraon);

            web.FollowLink("hybrid:Camera?1");
            // Following the link a second time reuses the same Camera instead of opening another.
            Assert.Same(camera, Device.Cameras.Single());
            PressShutter();
            Assert.Equal("SetImage", SentPicture(web).function);
        }

        [Fact]
        public void PhotoLinkSendsTheColourPictureAndReleasesTheCamera()
        {
            WebView web = LaunchAndFollow("hybrid:Photo?2", Picture(30, 40));

            PressShutter();

            (string function, string type, SKBitmap image) = SentPicture(web);
            Assert.Equal(("nativecrop", "2"), (function, type));
            // The portrait 30x40 source comes back as 1440x1920, still 3:4.
            Assert.Equal((1440, 1920), (image.Width, image.Height));
            // x 300 and x 1140 fall in the left and right halves of a 1440-wide image, and ranges
            // around 200 and 50 show the colours are kept, not thresholded.
            Assert.InRange(image.GetPixel(300, 960).Red, 190, 210);
            Assert.InRange(image.GetPixel(1140, 960).Red, 40, 60);
            Assert.False(CommonValues.Iscameraon);
            Assert.Empty(Device.Cameras);
        }

        [Fact]
        public void WithoutContinuousFocusTheBackCameraIsStillSetAndPreviewing()
        {
            // Only "auto" is offered, so continuous-picture focus cannot be set; the camera must
            // still preview with its rotation set.
            Device.FocusModes = new List<string> { "auto" };

            LaunchAndFollow("hybrid:Camera?1", Picture(40, 30));

            Camera camera = Device.Cameras.Single();
            Assert.True(camera.Previewing);
            Assert.Equal(90, camera.GetParameters().Rotation);
        }

        [Fact]
        public void FrontCameraLinkOpensTheFrontCamera()
        {
            LaunchAndFollow("hybrid:FrontCamera?2", Picture(40, 30));

            Camera camera = Device.Cameras.Single();
            // The front camera is expected to have id 1 and a rotation of 180 instead of 90.
            Assert.Equal(1, camera.CameraId);
            Assert.Equal(180, camera.GetParameters().Rotation);
        }

        [Fact]
        public void AnOrdinaryLinkIsLoadedByTheWebView()
        {
            // No picture is given because an ordinary link must open no camera.
            WebView web = LaunchAndFollow("http://127.0.0.1:8080/next", null);

            Assert.Equal("http://127.0.0.1:8080/next", web.Url);
            Assert.Equal(ViewStates.Invisible, CommonValues._view.Visibility);
            Assert.Empty(Device.Cameras);
        }

        [Fact]
        public void KycImageIsSavedToDownloadsAndHandedToTheCropper()
        {
            byte[] jpeg = File.ReadAllBytes(Picture(8, 8));

            // GetKYCReport takes the JPEG as base64 text.
            new CameraPictureCallBack(new Context()).GetKYCReport(Convert.ToBase64String(jpeg));

            Intent intent = Device.StartedIntents.Single();
            Assert.Equal(typeof(CropImage), intent.Component);
            string download = System.IO.Path.Combine(Android.OS.Environment.ExternalStorageDirectory.AbsolutePath, "Download");
            string saved = Directory.GetFiles(download).Single();
            Assert.Equal(jpeg, File.ReadAllBytes(saved));
            // The output extra is the file-provider prefix followed directly by the saved file's
            // absolute path.
            Assert.Equal("content://mobi.myeltelix.fileprovider" + saved, intent.Extras.Get("output").ToString());

            // Empty input starts no activity, so StartedIntents still holds only the first intent.
            new CameraPictureCallBack(new Context()).GetKYCReport("");
            Assert.Single(Device.StartedIntents);
        }
    }
}
