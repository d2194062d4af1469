/*
 * Takes a captured photo, shrinks it, turns it into a base64 JPEG and hands it to a web page
 * through the shared WebView held in CommonValues. The page URL in CommonValues decides which path
 * runs: URLs containing "Camera" get a thresholded black-and-white copy passed to SetImage, and
 * all others get the colour image passed to nativecrop. After handing off, the shared layouts are
 * cleared and the camera is kept or released depending on the capture type. A nested WebViewClient
 * pushes fixed values into a page once it loads, and GetKYCReport saves a base64 image to
 * Downloads and opens the crop activity on it.
 */
using System;
using System.Net.Http;
using AndroidX.Core.Content;
using Android;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Hardware;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using SolviVik;
using SolviVik.Class;
using Java.IO;
using Java.Lang;
using Com.Theartofdev.Edmodo.Cropper;
using static Android.Hardware.Camera;
using Android.Webkit;
using Newtonsoft.Json;
using System.IO;
using String = System.String;
using Uri = Android.Net.Uri;
using Android.Net;

namespace SolviVik
{
    public class CameraPictureCallBack : Java.Lang.Object, Android.Hardware.Camera.IPictureCallback
    {
        /// <summary>
        /// Used only as the log tag when handing the picture to the page fails.
        /// </summary>
        private const string APP_NAME = "SimpleCameraApp";

        private Context _context;
        /// <summary>
        /// Holds the content URI of the last file passed to the crop activity by GetKYCReport.
        /// </summary>
        private Android.Net.Uri mImageCaptureUri;

        public CameraPictureCallBack(Context cont)
        {
            _context = cont;
        }

        /// <summary>
        /// Runs when the camera delivers a shot; any exception falls to the catch, which still
        /// tidies the views and releases the camera.
        /// </summary>
        public void OnPictureTaken(byte[] data, Android.Hardware.Camera camera)
        {
            try
            {
                byte[] realData;
                Android.Graphics.Bitmap bmp = BitmapFactory.DecodeByteArray(data, 0, data.Length);

                float width = bmp.Width;
                float height = bmp.Height;
                // Landscape shots are scaled to 1080 wide and all others to 1920 high, keeping the
                // aspect ratio: 4000x3000 gives ratio 0.27 and 1080x810, while 3000x4000 gives
                // 0.48 and 1440x1920.
                float ratio = (width > height) ? (1080 / width) : (1920 / height);

                float newheight = height * ratio;
                float newwidth = width * ratio;

                Android.Graphics.Bitmap scaledBmp = Android.Graphics.Bitmap.CreateScaledBitmap(bmp, (int)newwidth, (int)newheight, false);


                using (var stream = new MemoryStream())
                {
                    scaledBmp.Compress(Android.Graphics.Bitmap.CompressFormat.Jpeg, 100, stream);
                    realData = stream.ToArray();
                }

                string base64String = Convert.ToBase64String(realData);
                // The capture type is the text after the first '?', so a URL without '?' throws
                // here and goes to the catch.
                var array = Class.CommonValues.CameraPageURL.Split('?');
                var typeofcapture = array[1];

                var myWebView = Class.CommonValues.webView;
                myWebView.SetWebChromeClient(new WebChromeClient());
                myWebView.Settings.JavaScriptCanOpenWindowsAutomatically = true;
                myWebView.Settings.JavaScriptEnabled = true;
                // Camera pages get the thresholded image; the colour base64String built above is
                // only sent on the else path.
                if (Class.CommonValues.CameraPageURL.Contains("Camera"))
                {
                    Android.Graphics.Bitmap bitmap = ToBlackAndWhite(scaledBmp);
                    using (var stream = new MemoryStream())
                    {
                        bitmap.Compress(Android.Graphics.Bitmap.CompressFormat.Jpeg, 100, stream);
                        realData = stream.ToArray();
                    }
                    string base64BlackAndWhite = Convert.ToBase64String(realData);
                    String message = String.Format("javascript:SetImage(" + typeofcapture + ", 'data:image/png;base64," + base64BlackAndWhite + "')");
                    // EvaluateJavascript exists from KitKat on; older versions run the script by
                    // loading it as a javascript: URL.
                    if (Build.VERSION.SdkInt >= BuildVersionCodes.Kitkat)
                    {
                        //For KitKat and more versions

                        myWebView.EvaluateJavascript(message, null);
                    }
                    else
                    {
                        //For older versions

                        myWebView.LoadUrl(message);
                    }

                }
                else
                {
                    string message = String.Format("javascript:nativecrop(" + typeofcapture + ", 'data:image/png;base64," + base64String + "')");
                    if (Build.VERSION.SdkInt >= BuildVersionCodes.Kitkat)
                    {
                        //For KitKat and more versions

                        myWebView.EvaluateJavascript(message, null);
                    }
                    else
                    {
                        //For older versions

                        myWebView.LoadUrl(message);
                    }
                }

                // Clears the preview containers on both paths so the page is visible again.
                Class.CommonValues._frameLayout.RemoveAllViews();
                Class.CommonValues._view.Visibility = ViewStates.Invisible;
                Class.CommonValues._relative.RemoveAllViews();

                // Type "2" ends the session by stopping and releasing the camera; any other type
                // marks the camera as still on.
                if (typeofcapture == "2")
                {
                    Class.CommonValues.Iscameraon = false;
                    camera.StopPreview();
                    camera.Release();
                }
                else
                {
                    Class.CommonValues.Iscameraon = true;
                }
               

            }
            catch (System.Exception e)
            {
                Log.Debug(APP_NAME, "Picture not handed to the page: " + e.Message);
                // Mirrors the normal cleanup but always releases the camera and marks it off.
                Class.CommonValues._frameLayout.RemoveAllViews();
                Class.CommonValues._view.Visibility = ViewStates.Invisible;
                Class.CommonValues._relative.RemoveAllViews();
                Class.CommonValues.Iscameraon = false;
                camera.Release();
            }
        }

        /// <summary>
        /// Builds a new bitmap of the same size and config, visiting every pixel column by column.
        /// </summary>
        public Android.Graphics.Bitmap ToBlackAndWhite(Android.Graphics.Bitmap src)
        {
            int width = src.Width;
            int height = src.Height;
            // Color orignal Image Bitmap
            Android.Graphics.Bitmap bitmap = Android.Graphics.Bitmap.CreateBitmap(width, height, src.GetConfig());
            // Painting Color
            int A, R, G, B;
            int pixel;
            for (int i = 0; i < width; ++i)
            {
                for (int j = 0; j < height; ++j)
                {
                    // get one pixel from the original image
                    pixel = src.GetPixel(i, j);
                    A = Android.Graphics.Color.GetAlphaComponent(pixel);
                    R = Android.Graphics.Color.GetRedComponent(pixel);
                    G = Android.Graphics.Color.GetGreenComponent(pixel);
                    B = Android.Graphics.Color.GetBlueComponent(pixel);
                    // Integer average of the three channels, for example (200 + 100 + 90) / 3 =
                    // 130, which passes the threshold and becomes white with the original alpha;
                    // (100, 100, 100) gives 100, so that pixel is not written and keeps whatever
                    // the new bitmap already holds.
                    int gray = (R + G + B) / 3;
                    if (gray > 120)
                    {
                        gray = 255;
                        // update the corresponding pixel on the output image (also gray scale)
                        bitmap.SetPixel(i, j, Android.Graphics.Color.Argb(A, gray, gray, gray));
                    }
                }
            }
            return bitmap;
        }
        /// <summary>
        /// Once a page has loaded, calls its UpdateData function with nine fixed string arguments,
        /// using the same KitKat split as above.
        /// </summary>
        public class JavaScriptWebViewClient : WebViewClient
        {
            public override void OnPageFinished(WebView view, string url)
            {
                base.OnPageFinished(view, url);

                String message = String.Format("javascript:UpdateData('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}');",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9");
                if (Build.VERSION.SdkInt >= BuildVersionCodes.Kitkat)
                {
                    //For KitKat and more versions

                    view.EvaluateJavascript(message, null);
                }
                else
                {
                    //For older versions

                    view.LoadUrl(message);
                }
            }
        }

        /// <summary>
        /// An empty string does nothing; a null is not equal to "" and reaches FromBase64String,
        /// which throws.
        /// </summary>
        public void GetKYCReport(string base64Image)
        {
            if (base64Image != "")
            {
                byte[] imageBytes = Convert.FromBase64String(base64Image);
                Random rnd = new Random();
                // A random integer name, so separate calls normally write separate files in the
                // Downloads folder.
                string filename = rnd.Next().ToString() + ".jpg";

                string sExternalStorageDirectory = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
                sExternalStorageDirectory = System.IO.Path.Combine(sExternalStorageDirectory, Android.OS.Environment.DirectoryDownloads);

                var storagepath = System.IO.Path.Combine(sExternalStorageDirectory, filename);
                Java.IO.File updatefile = new Java.IO.File(storagepath, "");


                // The crop activity gets the file through a FileProvider content URI rather than a
                // raw path, and receives that URI both as the output extra and as a string.
                Intent intent = new Intent(_context, typeof(CropImage));
                mImageCaptureUri = FileProvider.GetUriForFile(_context, "mobi.myeltelix.fileprovider", updatefile);
                intent.PutExtra("output", mImageCaptureUri);
                intent.PutExtra("return-data", false);
                intent.PutExtra("image-path", mImageCaptureUri.ToString());
                intent.PutExtra("scale", true);
                _context.StartActivity(intent);
                // The bytes are written only after StartActivity has returned.
                System.IO.File.WriteAllBytes(storagepath, imageBytes);

            }

        }


    }
}
