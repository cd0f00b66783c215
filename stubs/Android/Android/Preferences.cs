// Stand-in for Android.Preferences and Android.Support.V7.Preferences: preferences read from Resources/xml/NAME.xml,
// kept in the shared preferences file; a host chooses a value with Preference.Choose.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Preferences
{
    public static class PreferenceManager
    {
        public static ISharedPreferences GetDefaultSharedPreferences(Context context) => SharedPreferences.Default;
    }

    /// <summary>Stand-in: the framework preference fragment (only a base class here).</summary>
    public class PreferenceFragment : Android.App.Fragment
    {
    }
}

namespace Android.Support.V7.Preferences
{
    public class PreferenceManager : Java.Lang.Object
    {
        public ISharedPreferences SharedPreferences => Android.Content.SharedPreferences.Default;
    }

    /// <summary>Stand-in: a preference with a key, title, summary and persisted value.</summary>
    public class Preference : Java.Lang.Object
    {
        private object defaultValue;

        public Preference(AttributeSet attrs)
        {
            this.Key = attrs.Get("key");
            this.Title = attrs.Text("title");
            this.Summary = attrs.Text("summary");
            this.Enabled = attrs.Get("enabled") != "false";
            this.defaultValue = attrs.Get("defaultValue");
        }

        public event EventHandler<PreferenceChangeEventArgs> PreferenceChange;

        public string Key { get; }

        public string Title { get; set; }

        public string Summary { get; set; }

        public bool Enabled { get; set; }

        /// <summary>Stand-in hook: the value shown (the stored one, else the default).</summary>
        public virtual string Value
        {
            get
            {
                var stored = SharedPreferences.Default.Get(this.Key)?.ToString();
                return stored?.ToLowerInvariant() == "true" ? "true" : stored ?? this.defaultValue?.ToString();
            }

            set => SharedPreferences.Default.Edit().PutString(this.Key, value).Commit();
        }

        public void SetDefaultValue(Java.Lang.Object value) => this.defaultValue = value;

        /// <summary>Stand-in hook: the user chooses a value, on the UI thread.</summary>
        public void Choose(string value) => Looper.MainLooper.Send(() =>
        {
            if (!this.Enabled)
            {
                return;
            }

            // Handlers cannot refuse the change: the value is stored after them whenever the
            // preference is enabled, while in Android a change listener returning false keeps it
            // from being saved.
            this.PreferenceChange?.Invoke(this, new PreferenceChangeEventArgs(this, this.Wrap(value)));
            this.Store(value);
        });

        protected virtual Java.Lang.Object Wrap(string value) => new Java.Lang.String(value);

        protected virtual void Store(string value) => this.Value = value;

        public class PreferenceChangeEventArgs : EventArgs
        {
            public PreferenceChangeEventArgs(Preference preference, Java.Lang.Object newValue)
            {
                this.Preference = preference;
                this.NewValue = newValue;
            }

            public Preference Preference { get; }

            public Java.Lang.Object NewValue { get; }
        }
    }

    public class CheckBoxPreference : Preference
    {
        public CheckBoxPreference(AttributeSet attrs)
            : base(attrs)
        {
        }

        public bool Checked => SharedPreferences.Default.GetBoolean(this.Key, base.Value == "true");

        public override string Value
        {
            get => this.Checked ? "true" : "false";
            set => SharedPreferences.Default.Edit().PutBoolean(this.Key, value == "true").Commit();
        }

        protected override Java.Lang.Object Wrap(string value) => new Java.Lang.Boolean(value == "true");
    }

    public class ListPreference : Preference
    {
        public ListPreference(AttributeSet attrs)
            : base(attrs)
        {
        }

        /// <summary>
        /// Entries start empty and are not read from the entries and entryValues attributes, which
        /// Android fills from the XML.
        /// </summary>
        public string[] Entries { get; private set; } = new string[0];

        public string[] EntryValues { get; private set; } = new string[0];

        public void SetEntries(string[] entries) => this.Entries = entries;

        public void SetEntryValues(string[] entryValues) => this.EntryValues = entryValues;
    }

    /// <summary>Stand-in: a fragment listing the preferences of an xml resource; its view is an empty list.</summary>
    public abstract class PreferenceFragmentCompat : Android.Support.V4.App.Fragment
    {
        private readonly List<Preference> preferences = new List<Preference>();

        public PreferenceManager PreferenceManager { get; } = new PreferenceManager();

        /// <summary>Stand-in hook: the preferences on screen.</summary>
        public IReadOnlyList<Preference> Preferences => this.preferences;

        public abstract void OnCreatePreferences(Bundle savedInstanceState, string rootKey);

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            this.OnCreatePreferences(savedInstanceState, null);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => new LinearLayout(this.Activity);

        public void AddPreferencesFromResource(int preferencesResId)
        {
            var path = Resources.ResourcePath(Path.Combine("xml", Resources.GetName(preferencesResId).Name + ".xml"));
            foreach (var element in XDocument.Load(path).Descendants())
            {
                var attrs = new AttributeSet(element.Attributes().ToDictionary(a => a.Name.LocalName, a => a.Value));
                // Only these three element kinds become preferences; others such as
                // PreferenceCategory or SwitchPreferenceCompat are skipped, where Android inflates
                // them too.
                switch (element.Name.LocalName)
                {
                    case "CheckBoxPreference":
                        this.preferences.Add(new CheckBoxPreference(attrs));
                        break;
                    case "ListPreference":
                        this.preferences.Add(new ListPreference(attrs));
                        break;
                    case "Preference":
                        this.preferences.Add(new Preference(attrs));
                        break;
                }
            }
        }

        public Preference FindPreference(string key) => this.preferences.FirstOrDefault(p => p.Key == key);
    }
}
