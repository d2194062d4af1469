// Stand-in for Android.Content of Mono.Android, written from the app's calls. A context keeps its
// preferences and app folders under the device folder (Android.Host.Device.Folder), so what one
// context saves a new one reads, as after an app restart.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Android.App;
using Android.Host;
using Android.Net;
using Android.OS;

namespace Android.Content
{
    public enum FileCreationMode
    {
        Private = 0,
    }

    public enum DialogButtonType
    {
        Positive = -1,
        Negative = -2,
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which)
        {
            Which = which;
        }

        public int Which { get; }
    }

    public class Context : Java.Lang.Object
    {
        public const string ConnectivityService = "connectivity";

        public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
        {
            return new SharedPreferences(Path.Combine(Device.Folder, "shared_prefs", name + ".json"));
        }

        /// <summary>The app's private folder app_&lt;name&gt;, made when missing.</summary>
        public Java.IO.File GetDir(string name, FileCreationMode mode)
        {
            Java.IO.File dir = new Java.IO.File(Device.Folder, "app_" + name);
            Directory.CreateDirectory(dir.AbsolutePath);
            return dir;
        }

        public Java.Lang.Object GetSystemService(string name)
        {
            // Any other service name gives null here, where Android returns the matching system
            // service.
            return name == ConnectivityService ? new ConnectivityManager() : null;
        }

        /// <summary>Like the host: records the intent, creates its activity and runs its OnCreate.</summary>
        public void StartActivity(Intent intent)
        {
            // This runs at once in the caller: the new activity's OnCreate finishes before
            // StartActivity returns, so the caller's next steps, such as a Finish, come after it.
            // Android creates the activity later, after the caller returns, and no OnStart or
            // OnResume runs here.
            Device.StartedIntents.Add(intent);
            Activity activity = (Activity)Activator.CreateInstance(intent.Component);
            Device.Activities.Add(activity);
            activity.OnCreate(null);
        }
    }

    public class Intent : Java.Lang.Object
    {
        public Intent(Context packageContext, Type type)
        {
            Component = type;
        }

        /// <summary>The activity class the intent starts.</summary>
        public Type Component { get; }

        public Bundle Extras { get; } = new Bundle();

        public Intent PutExtra(string name, string value)
        {
            Extras.Put(name, value);
            return this;
        }

        public Intent PutExtra(string name, bool value)
        {
            Extras.Put(name, value);
            return this;
        }

        public Intent PutExtra(string name, IParcelable value)
        {
            Extras.Put(name, value);
            return this;
        }
    }

    public interface ISharedPreferences
    {
        ISharedPreferencesEditor Edit();
        string GetString(string key, string defValue);
        int GetInt(string key, int defValue);
        bool GetBoolean(string key, bool defValue);
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor PutInt(string key, int value);
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        bool Commit();
    }

    /// <summary>One preference file, kept as JSON; read anew on every call.</summary>
    internal class SharedPreferences : ISharedPreferences
    {
        private readonly string file;

        public SharedPreferences(string file)
        {
            this.file = file;
        }

        private Dictionary<string, JsonElement> Load()
        {
            return System.IO.File.Exists(file)
                ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(System.IO.File.ReadAllText(file))
                : new Dictionary<string, JsonElement>();
        }

        public string GetString(string key, string defValue)
        {
            return Load().TryGetValue(key, out JsonElement value) ? value.GetString() : defValue;
        }

        public int GetInt(string key, int defValue)
        {
            return Load().TryGetValue(key, out JsonElement value) ? value.GetInt32() : defValue;
        }

        public bool GetBoolean(string key, bool defValue)
        {
            return Load().TryGetValue(key, out JsonElement value) ? value.GetBoolean() : defValue;
        }

        public ISharedPreferencesEditor Edit()
        {
            return new Editor(this);
        }

        /// <summary>Collects changes; Commit writes them to the file at once. A null string removes its key.</summary>
        private class Editor : ISharedPreferencesEditor
        {
            private readonly SharedPreferences prefs;
            private readonly Dictionary<string, object> changes = new Dictionary<string, object>();

            public Editor(SharedPreferences prefs)
            {
                this.prefs = prefs;
            }

            public ISharedPreferencesEditor PutString(string key, string value)
            {
                changes[key] = value;
                return this;
            }

            public ISharedPreferencesEditor PutInt(string key, int value)
            {
                changes[key] = value;
                return this;
            }

            public ISharedPreferencesEditor PutBoolean(string key, bool value)
            {
                changes[key] = value;
                return this;
            }

            public bool Commit()
            {
                Dictionary<string, object> all = prefs.Load().ToDictionary(p => p.Key, p => (object)p.Value);
                foreach (KeyValuePair<string, object> change in changes)
                {
                    if (change.Value == null)
                        all.Remove(change.Key);
                    else
                        all[change.Key] = change.Value;
                }
                Directory.CreateDirectory(Path.GetDirectoryName(prefs.file));
                System.IO.File.WriteAllText(prefs.file, JsonSerializer.Serialize(all));
                // This is always true here, and a failed write throws instead, where Android
                // returns false.
                return true;
            }
        }
    }
}
