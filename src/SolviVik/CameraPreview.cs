using System;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Graphics;
using Android.Hardware;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using Android.Telephony;

namespace SolviVik
{
    /// <summary>
    /// Surface that shows the camera preview and sets the preview and picture parameters whenever
    /// the surface changes.
    /// </summary>
    public class CameraPreview : SurfaceView, ISurfaceHolderCallback
    {
        private Android.Hardware.Camera _camera;
        private static bool _stopped;

        public CameraPreview(Context context, Android.Hardware.Camera camera) : base(context)
        {
            _camera = camera;
            // Rotates only the on-screen preview to portrait. Saved picture rotation is set
            // separately through Parameters.SetRotation.
            _camera.SetDisplayOrientation(90);
            

            Holder.AddCallback(this);
            // deprecated setting, but required on Android versions prior to 3.0
            Holder.SetType(SurfaceType.PushBuffers);
        }

        public void SurfaceChanged(ISurfaceHolder holder, [GeneratedEnum] Format format, int width, int height)
        {
           
            // If your preview can change or rotate, take care of those events here.
            // Make sure to stop the preview before resizing or reformatting it.
            _camera.SetPreviewDisplay(holder);
            if (Holder.Surface == null)
            {
                // preview surface does not exist
                return;
            }

            // stop preview before making changes
            try
            {
                _camera.StopPreview();
            }
            catch (Exception)
            {
                // ignore: tried to stop a non-existent preview
            }



            // start preview with new settings
            try
            {
               
                // getting camera parameters from the camera object
                if (Class.CommonValues.IsForfrontcamera == "1")
                {

                    // The front camera path only sets a 180 rotation. It keeps the default focus
                    // mode and the default preview and picture sizes.
                    Android.Hardware.Camera.Parameters parameter = _camera.GetParameters();
                    parameter.SetRotation(180);
                    _camera.SetParameters(parameter);
                    _camera.StartPreview();
                }
                else
                {
                    Android.Hardware.Camera.Parameters parameter = _camera.GetParameters();

                    // Setting a focus mode the device does not list makes SetParameters throw, so
                    // it is applied only when supported.
                    if (parameter.SupportedFocusModes.Contains(Android.Hardware.Camera.Parameters.FocusModeContinuousPicture))
                    {
                        parameter.FocusMode = Android.Hardware.Camera.Parameters.FocusModeContinuousPicture;    // REQUEST AUTOFOCUS. THIS IS IMPORTANT.
                    }

                    // All Supported Sizes
                    IList<Android.Hardware.Camera.Size> previewSizes = parameter.SupportedPreviewSizes;
                    IList<Android.Hardware.Camera.Size> pictureSizes = parameter.SupportedPictureSizes;

                    // Uses the first listed size of at least 300 wide and 400 high, and the list
                    // order is device-defined. If no size qualifies, index 0 is used. An empty
                    // list throws, and the catch below logs it.
                    int previewIndex = 0;
                     for (int i = 0; i < previewSizes.Count; i++)
                    {
                        if ((previewSizes[i].Width >= 300) && ((previewSizes[i].Height >= 400)))
                        {
                            previewIndex = i;
                            break;
                        }
                    }
                    // Set Preview Size in Parameter
                    parameter.SetPreviewSize(previewSizes[previewIndex].Width, previewSizes[previewIndex].Height);

                    int pictureIndex = 0;
                    for (int i = 0; i < pictureSizes.Count; i++)
                    {
                        if ((pictureSizes[i].Width >= 300) && ((pictureSizes[i].Height >= 400)))
                        {
                            pictureIndex = i;
                            break;
                        }
                    }
                    // Set Picture Size in Parameter
                    parameter.SetPictureSize(pictureSizes[pictureIndex].Width, pictureSizes[pictureIndex].Height);

                    parameter.PictureFormat = Android.Graphics.ImageFormatType.Jpeg;
                    parameter.JpegQuality = 100;

                    // Affects the orientation of the captured JPEG, not the preview.
                    parameter.SetRotation(90);

                    // setting parameters to camera object
                    _camera.SetParameters(parameter);
                    // starting camera preview
                    _camera.StartPreview();
                }
               
            }
            catch (Exception e)
            {
                Android.Util.Log.Debug("", "Error starting camera preview: " + e.Message);
            }
        }

        public void SurfaceCreated(ISurfaceHolder holder)
        {
            // The Surface has been created, now tell the camera where to draw the preview.
            try
            {
                _camera.SetPreviewDisplay(holder);
                _camera.StartPreview();
            }
            catch (Java.IO.IOException e)
            {
                
                throw e;
            }
        }


        public void SurfaceDestroyed(ISurfaceHolder holder)
        {
        }

        protected void onPause()
        {

        }

    }
}
