// Stand-in for Android.Hardware.Camera of Mono.Android (a device), written from the app's calls.
// The camera sees the picture file that the host names (Android.Host.Device.PictureFile).
using System.Collections.Generic;
using Android.Graphics;
using Android.Host;
using Android.Views;
using SkiaSharp;

namespace Android.Hardware
{
    public class Camera : Java.Lang.Object
    {
        /// <summary>The device's fixed list of preview and picture sizes.</summary>
        private static readonly IList<Size> Sizes = new[] { new Size(1920, 1080), new Size(1280, 720), new Size(640, 480) };

        private Parameters parameters = new Parameters();
        private bool released;

        private Camera(int cameraId)
        {
            CameraId = cameraId;
        }

        /// <summary>0 is the back camera, 1 the front one.</summary>
        public int CameraId { get; }

        public int DisplayOrientation { get; private set; }

        public bool Previewing { get; private set; }

        /// <summary>Opens a camera; one that is open already and not released refuses.</summary>
        public static Camera Open(int cameraId)
        {
            if (Device.Cameras.Exists(c => c.CameraId == cameraId))
                throw new Java.Lang.RuntimeException("Fail to connect to camera service");
            Camera camera = new Camera(cameraId);
            Device.Cameras.Add(camera);
            return camera;
        }

        public void SetDisplayOrientation(int degrees)
        {
            CheckNotReleased();
            DisplayOrientation = degrees;
        }

        public void SetPreviewDisplay(ISurfaceHolder holder)
        {
            CheckNotReleased();
        }

        public void StartPreview()
        {
            CheckNotReleased();
            Previewing = true;
        }

        public void StopPreview()
        {
            CheckNotReleased();
            Previewing = false;
        }

        public Parameters GetParameters()
        {
            CheckNotReleased();
            return parameters.Copy();
        }

        /// <summary>Refuses, as a device does, a focus mode that it does not support.</summary>
        public void SetParameters(Parameters parameters)
        {
            CheckNotReleased();
            if (!parameters.SupportedFocusModes.Contains(parameters.FocusMode))
                throw new Java.Lang.RuntimeException("setParameters failed");
            this.parameters = parameters.Copy();
        }

        /// <summary>
        /// Takes the picture while the preview runs: stops the preview and hands the JPEG of the
        /// picture file, at the set quality, to the jpeg callback.
        /// </summary>
        public void TakePicture(IShutterCallback shutter, IPictureCallback raw, IPictureCallback jpeg)
        {
            CheckNotReleased();
            if (!Previewing)
                throw new Java.Lang.RuntimeException("takePicture failed");
            Previewing = false;
            shutter?.OnShutter();
            byte[] data;
            using (SKBitmap picture = SKBitmap.Decode(Device.PictureFile))
            using (SKData encoded = picture.Encode(SKEncodedImageFormat.Jpeg, parameters.JpegQuality))
                data = encoded.ToArray();
            jpeg?.OnPictureTaken(data, this);
        }

        public void Release()
        {
            released = true;
            Previewing = false;
            Device.Cameras.Remove(this);
        }

        private void CheckNotReleased()
        {
            if (released)
                throw new Java.Lang.RuntimeException("Camera is being used after Camera.release() was called");
        }

        public interface IShutterCallback
        {
            void OnShutter();
        }

        public interface IPictureCallback
        {
            void OnPictureTaken(byte[] data, Camera camera);
        }

        public class Size : Java.Lang.Object
        {
            public Size(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public int Width { get; }

            public int Height { get; }
        }

        public class Parameters : Java.Lang.Object
        {
            public const string FocusModeContinuousPicture = "continuous-picture";

            public string FocusMode { get; set; } = "auto";

            public ImageFormatType PictureFormat { get; set; } = ImageFormatType.Jpeg;

            public int JpegQuality { get; set; } = 85;

            public IList<string> SupportedFocusModes => Device.FocusModes;

            public IList<Size> SupportedPreviewSizes => Sizes;

            public IList<Size> SupportedPictureSizes => Sizes;

            public Size PreviewSize { get; private set; } = Sizes[0];

            public Size PictureSize { get; private set; } = Sizes[0];

            /// <summary>The rotation set for pictures (for the host).</summary>
            public int Rotation { get; private set; }

            public void SetPreviewSize(int width, int height)
            {
                PreviewSize = new Size(width, height);
            }

            public void SetPictureSize(int width, int height)
            {
                PictureSize = new Size(width, height);
            }

            public void SetRotation(int rotation)
            {
                Rotation = rotation;
            }

            internal Parameters Copy()
            {
                return (Parameters)MemberwiseClone();
            }
        }
    }
}
