// Stand-in for Android.Views and Android.Widget of Mono.Android, written from the app's calls.
// A SurfaceView added to a layout gets its surface at once, as on a device: its holder's callbacks
// hear SurfaceCreated, then SurfaceChanged.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
    }

    public enum SurfaceType
    {
        PushBuffers = 3,
    }

    public class View : Java.Lang.Object
    {
        public View(Context context)
        {
            Context = context;
        }

        public Context Context { get; }

        public ViewStates Visibility { get; set; }
    }

    public class ViewGroup : View
    {
        private readonly List<View> children = new List<View>();

        public ViewGroup(Context context) : base(context)
        {
        }

        public int ChildCount => children.Count;

        public View GetChildAt(int index)
        {
            return children[index];
        }

        public void AddView(View child)
        {
            children.Add(child);
            (child as SurfaceView)?.CreateSurface();
        }

        public void RemoveAllViews()
        {
            // A removed SurfaceView fires no SurfaceDestroyed here, unlike Android, where its
            // callbacks hear it when the view leaves the window.
            children.Clear();
        }
    }

    public class Surface : Java.Lang.Object
    {
    }

    public interface ISurfaceHolder
    {
        Surface Surface { get; }
        void AddCallback(ISurfaceHolderCallback callback);
        void SetType(SurfaceType type);
    }

    public interface ISurfaceHolderCallback
    {
        void SurfaceCreated(ISurfaceHolder holder);
        void SurfaceChanged(ISurfaceHolder holder, Format format, int width, int height);
        void SurfaceDestroyed(ISurfaceHolder holder);
    }

    public class SurfaceView : View
    {
        private readonly SurfaceHolder holder = new SurfaceHolder();

        public SurfaceView(Context context) : base(context)
        {
        }

        public ISurfaceHolder Holder => holder;

        internal void CreateSurface()
        {
            holder.Surface = new Surface();
            foreach (ISurfaceHolderCallback callback in holder.Callbacks.ToArray())
            {
                callback.SurfaceCreated(holder);
                // The size is a fixed 1080 by 1920 whatever the layout, while Android reports the
                // surface's own size.
                callback.SurfaceChanged(holder, Format.Rgba8888, 1080, 1920);
            }
        }

        private class SurfaceHolder : ISurfaceHolder
        {
            public readonly List<ISurfaceHolderCallback> Callbacks = new List<ISurfaceHolderCallback>();

            public Surface Surface { get; set; }

            public void AddCallback(ISurfaceHolderCallback callback)
            {
                Callbacks.Add(callback);
            }

            public void SetType(SurfaceType type)
            {
                // Ignored, as by every Android since 3.0.
            }
        }
    }
}

namespace Android.Widget
{
    using Android.Views;

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context)
        {
        }
    }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context)
        {
        }
    }

    public class Button : View
    {
        public Button(Context context) : base(context)
        {
        }

        public string Text { get; set; }

        public event EventHandler Click;

        public bool PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
            // This is always true here, while Android returns false when no click listener was
            // set.
            return true;
        }
    }
}
