// Stand-in for Android.Graphics of Mono.Android, written from the app's calls; the image work is
// done by SkiaSharp.
using System;
using System.IO;
using SkiaSharp;

namespace Android.Graphics
{
    public enum Format
    {
        Rgba8888 = 1,
    }

    public enum ImageFormatType
    {
        Jpeg = 256,
    }

    public class Bitmap : Java.Lang.Object
    {
        private readonly SKBitmap bitmap;

        internal Bitmap(SKBitmap bitmap)
        {
            this.bitmap = bitmap;
        }

        public enum CompressFormat
        {
            Jpeg,
        }

        public enum Config
        {
            Argb8888,
        }

        public int Width => bitmap.Width;

        public int Height => bitmap.Height;

        public Config GetConfig()
        {
            // This is a fixed value: every bitmap here reports Argb8888, while Android gives the
            // bitmap's own config.
            return Config.Argb8888;
        }

        /// <summary>A new bitmap, all of it transparent.</summary>
        public static Bitmap CreateBitmap(int width, int height, Config config)
        {
            SKBitmap created = new SKBitmap(width, height);
            created.Erase(SKColors.Transparent);
            return new Bitmap(created);
        }

        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter)
        {
            SKSamplingOptions sampling = filter ? new SKSamplingOptions(SKFilterMode.Linear) : SKSamplingOptions.Default;
            return new Bitmap(src.bitmap.Resize(new SKImageInfo(dstWidth, dstHeight), sampling));
        }

        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            return bitmap.Encode(stream, SKEncodedImageFormat.Jpeg, quality);
        }

        /// <summary>The pixel as an ARGB int.</summary>
        public int GetPixel(int x, int y)
        {
            return (int)(uint)bitmap.GetPixel(x, y);
        }

        public void SetPixel(int x, int y, Color color)
        {
            // There is no mutability check here: Android throws IllegalStateException when
            // SetPixel is called on an immutable bitmap, such as one decoded by BitmapFactory.
            bitmap.SetPixel(x, y, new SKColor((uint)color.ToArgb()));
        }
    }

    public static class BitmapFactory
    {
        /// <summary>The decoded image, or null when the data is no image.</summary>
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length)
        {
            SKBitmap decoded = SKBitmap.Decode(new ReadOnlySpan<byte>(data, offset, length));
            return decoded == null ? null : new Bitmap(decoded);
        }
    }

    public struct Color
    {
        private readonly int argb;

        public Color(int argb)
        {
            this.argb = argb;
        }

        public static Color Argb(int alpha, int red, int green, int blue)
        {
            return new Color(alpha << 24 | red << 16 | green << 8 | blue);
        }

        public int ToArgb()
        {
            return argb;
        }

        public static int GetAlphaComponent(int color)
        {
            return (color >> 24) & 0xFF;
        }

        public static int GetRedComponent(int color)
        {
            return (color >> 16) & 0xFF;
        }

        public static int GetGreenComponent(int color)
        {
            return (color >> 8) & 0xFF;
        }

        public static int GetBlueComponent(int color)
        {
            return color & 0xFF;
        }
    }
}
