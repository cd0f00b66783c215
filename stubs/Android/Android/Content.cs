// Stand-in for Android.Content: contexts, intents, preferences and service connections.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.OS;

namespace Android.Content
{
    [Flags]
    public enum ActivityFlags
    {
        ClearTop = 67108864,
    }

    [Flags]
    public enum Bind
    {
        AutoCreate = 1,
    }

    public enum DialogButtonType
    {
        Positive = -1,
        Negative = -2,
        Neutral = -3,
    }

    /// <summary>Stand-in: the app's context; system services, resources, assets, and services through the host.</summary>
    public abstract class Context : Java.Lang.Object
    {
        public const string BluetoothService = "bluetooth";
        public const string InputMethodService = "input_method";

        public virtual Context ApplicationContext => Application.Context;

        public virtual Android.Content.Res.Resources Resources => Android.Content.Res.Resources.System;

        public virtual Android.Content.Res.AssetManager Assets => Android.Content.Res.AssetManager.Instance;

        public virtual Android.Content.PM.PackageManager PackageManager => Android.Content.PM.PackageManager.Instance;

        public virtual string PackageName => Android.Content.PM.PackageManager.Instance.Name;

        /// <summary>
        /// Only these two names give a service here; any other name gives null, unlike Android,
        /// which also returns managers for its other system services.
        /// </summary>
        public virtual Java.Lang.Object GetSystemService(string name)
        {
            switch (name)
            {
                case BluetoothService:
                    return Android.Bluetooth.BluetoothManager.Instance;
                case InputMethodService:
                    return Android.Views.InputMethods.InputMethodManager.Instance;
                default:
                    return null;
            }
        }

        /// <summary>
        /// The component name comes from the intent's type even with no host set, whereas Android
        /// returns null when no such service exists.
        /// </summary>
        public virtual ComponentName StartService(Intent service)
        {
            Application.Host?.StartService(service);
            return new ComponentName(this.PackageName, service.Component?.FullName);
        }

        public virtual bool BindService(Intent service, IServiceConnection conn, Bind flags) => Application.Host?.BindService(service, conn, flags) ?? false;

        public virtual void UnbindService(IServiceConnection conn) => Application.Host?.UnbindService(conn);

        public virtual bool StopService(Intent service) => Application.Host?.StopService(service) ?? false;

        public void StartActivity(Intent intent) => Application.Host?.StartActivity(this as Activity, intent, -1);
    }

    /// <summary>Stand-in: a context that passes on to the application context.</summary>
    public class ContextWrapper : Context
    {
    }

    /// <summary>Stand-in: an intent names an action (and data) or a component type.</summary>
    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";

        public Intent(string action)
        {
            this.Action = action;
        }

        public Intent(string action, Android.Net.Uri uri)
            : this(action)
        {
            this.Data = uri;
        }

        /// <summary>
        /// The context is ignored and no action is set; Android takes the package from the context
        /// to form the component name.
        /// </summary>
        public Intent(Context packageContext, Type type)
        {
            this.Component = type;
        }

        public string Action { get; }

        public Android.Net.Uri Data { get; }

        /// <summary>Stand-in: the activity or service class the intent names.</summary>
        public Type Component { get; }

        public ActivityFlags Flags { get; private set; }

        public Intent SetFlags(ActivityFlags flags)
        {
            this.Flags = flags;
            return this;
        }

        /// <summary>
        /// Gives the component's type name or the action and data, not Android's "Intent { ... }"
        /// form.
        /// </summary>
        public override string ToString() => this.Component?.FullName ?? (this.Action + " " + this.Data).Trim();
    }

    public class ComponentName : Java.Lang.Object
    {
        public ComponentName(string pkg, string cls)
        {
            this.PackageName = pkg;
            this.ClassName = cls;
        }

        public string PackageName { get; }

        public string ClassName { get; }
    }

    public interface IServiceConnection
    {
        void OnServiceConnected(ComponentName name, IBinder service);

        void OnServiceDisconnected(ComponentName name);
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which)
        {
            this.Which = which;
        }

        public int Which { get; }
    }

    public interface ISharedPreferences
    {
        bool GetBoolean(string key, bool defValue);

        string GetString(string key, string defValue);

        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutString(string key, string value);

        ISharedPreferencesEditor PutBoolean(string key, bool value);

        bool Commit();
    }

    /// <summary>
    /// Stand-in: the app's shared preferences, kept in one file: $ANDROID_SHARED_PREFS if set, else
    /// shared_prefs.xml beside the program.
    /// </summary>
    public sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        private static readonly Lazy<SharedPreferences> DefaultPreferences = new Lazy<SharedPreferences>(() => new SharedPreferences());
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        private SharedPreferences()
        {
            if (File.Exists(this.FilePath))
            {
                foreach (var element in XDocument.Load(this.FilePath).Root.Elements())
                {
                    // Only boolean elements keep their type here; int, long and float elements are
                    // read back as strings, unlike Android, which restores each stored type.
                    this.values[(string)element.Attribute("name")] = element.Name == "boolean" ? (object)((string)element.Attribute("value") == "true") : element.Value;
                }
            }
        }

        public static SharedPreferences Default => DefaultPreferences.Value;

        public string FilePath => Environment.GetEnvironmentVariable("ANDROID_SHARED_PREFS") ?? Path.Combine(AppContext.BaseDirectory, "shared_prefs.xml");

        /// <summary>
        /// A stored value of another type gives the default here, where Android throws a
        /// ClassCastException.
        /// </summary>
        public bool GetBoolean(string key, bool defValue) => this.Get(key) is bool value ? value : defValue;

        public string GetString(string key, string defValue) => this.Get(key) as string ?? defValue;

        public ISharedPreferencesEditor Edit() => new Editor(this);

        internal object Get(string key)
        {
            lock (this.values)
            {
                return this.values.TryGetValue(key, out var value) ? value : null;
            }
        }

        private void Save(Dictionary<string, object> changes)
        {
            lock (this.values)
            {
                foreach (var change in changes)
                {
                    // A null value removes the key, as Android does.
                    if (change.Value == null)
                    {
                        this.values.Remove(change.Key);
                    }
                    else
                    {
                        this.values[change.Key] = change.Value;
                    }
                }

                new XDocument(new XElement("map", this.values.Select(v => v.Value is bool b
                    ? new XElement("boolean", new XAttribute("name", v.Key), new XAttribute("value", b ? "true" : "false"))
                    : new XElement("string", new XAttribute("name", v.Key), v.Value)))).Save(this.FilePath);
            }
        }

        private sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            private readonly SharedPreferences preferences;
            private readonly Dictionary<string, object> changes = new Dictionary<string, object>();

            public Editor(SharedPreferences preferences)
            {
                this.preferences = preferences;
            }

            public ISharedPreferencesEditor PutString(string key, string value)
            {
                this.changes[key] = value;
                return this;
            }

            public ISharedPreferencesEditor PutBoolean(string key, bool value)
            {
                this.changes[key] = value;
                return this;
            }

            public bool Commit()
            {
                this.preferences.Save(this.changes);
                return true;
            }
        }
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation
    {
        Unspecified = -1,
        Landscape = 0,
        Portrait = 1,
    }

    public enum Permission
    {
        Denied = -1,
        Granted = 0,
    }

    [Flags]
    public enum PackageInfoFlags
    {
        Activities = 1,
    }

    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }

        public string VersionName { get; set; }
    }

    /// <summary>Stand-in: the installed package (name and version from the host, or the entry assembly).</summary>
    public class PackageManager : Java.Lang.Object
    {
        internal static readonly PackageManager Instance = new PackageManager();

        /// <summary>Stand-in hook: the package name (the manifest's).</summary>
        public string Name { get; set; } = "app";

        /// <summary>Stand-in hook: the version name (the manifest's).</summary>
        public string VersionName { get; set; } = "1.0";

        /// <summary>
        /// Any package name gets an answer carrying this app's version, where Android throws
        /// NameNotFoundException for a package that is not installed.
        /// </summary>
        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags) => new PackageInfo { PackageName = packageName, VersionName = this.VersionName };
    }
}
