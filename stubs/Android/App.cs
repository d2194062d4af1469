// Stand-in for Android.App of Mono.Android: activities and alert dialogs, written from the app's calls.
// The host side (Android.Host.Device) sees the running activities and the dialogs shown.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Host;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public bool Exported { get; set; }
    }

    public class Activity : Context
    {
        /// <summary>What the activity shows (for the host).</summary>
        public View ContentView { get; private set; }

        protected internal virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public void SetContentView(View view)
        {
            ContentView = view;
        }

        public void Finish()
        {
            // No OnPause, OnStop or OnDestroy runs here, unlike Android.
            Device.Activities.Remove(this);
        }
    }

    public class AlertDialog : Java.Lang.Object
    {
        private readonly Dictionary<int, Button> buttons = new Dictionary<int, Button>();

        /// <summary>The message shown (for the host).</summary>
        public string Message { get; private set; }

        public bool Cancelable { get; private set; } = true;

        public bool IsShowing { get; private set; }

        public void Show()
        {
            IsShowing = true;
            Device.Dialogs.Add(this);
        }

        public void Dismiss()
        {
            IsShowing = false;
        }

        /// <summary>The button of a DialogButtonType, or null when the dialog has none.</summary>
        public Button GetButton(int whichButton)
        {
            return buttons.TryGetValue(whichButton, out Button button) ? button : null;
        }

        public class Builder
        {
            private readonly Context context;
            private readonly AlertDialog dialog = new AlertDialog();

            public Builder(Context context)
            {
                this.context = context;
            }

            public Builder SetMessage(string message)
            {
                dialog.Message = message;
                return this;
            }

            public Builder SetCancelable(bool cancelable)
            {
                dialog.Cancelable = cancelable;
                return this;
            }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                return SetButton(DialogButtonType.Positive, text, handler);
            }

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                return SetButton(DialogButtonType.Negative, text, handler);
            }

            private Builder SetButton(DialogButtonType which, string text, EventHandler<DialogClickEventArgs> handler)
            {
                // A press calls the handler, then closes the dialog.
                Button button = new Button(context) { Text = text };
                button.Click += (sender, e) =>
                {
                    // A null handler throws here when the button is pressed, while Android accepts
                    // null and just closes the dialog.
                    handler(dialog, new DialogClickEventArgs((int)which));
                    dialog.Dismiss();
                };
                dialog.buttons[(int)which] = button;
                return this;
            }

            public AlertDialog Create()
            {
                // This gives the same dialog on every call, unlike Android, which builds a new one
                // each time.
                return dialog;
            }
        }
    }
}
