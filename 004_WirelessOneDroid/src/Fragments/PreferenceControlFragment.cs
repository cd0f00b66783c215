/*
 * Shows a keep-screen-on checkbox and a pressure unit list on the settings screen, and ties them
 * to the hosting activity's device and to shared preferences. OnCreate takes the device from the
 * activity and inflates the preference XML. OnCreateView then looks up both preferences by key,
 * applies the stored screen-lock choice and hooks the change handlers, so it relies on that
 * inflation having happened first. While the fragment is resumed, the device's ready-state event
 * enables the unit list and fills it from the device. Picking a unit sets it on the device and
 * writes the unit configuration back.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Support.V7.Preferences;
using FenvoVex;
using WirelessOnePortable;
using static WirelessOnePortable.WirelessOneEnums;
using Java.Lang;
using FenvoVex.Logging;

namespace WirelessOneDroid.Fragments
{
    public class PreferenceControlFragment : PreferenceFragmentCompat
    {
        /// <summary>
        /// These are Java strings so the unit handler can compare them with the Java object the
        /// list reports as its new value; their text also fills the list's entries and values.
        /// </summary>
        private readonly Java.Lang.String barString = new Java.Lang.String("bar");
        private readonly Java.Lang.String psiString = new Java.Lang.String("PSI");
        private ISharedPreferences preferences;
        private ListPreference unitConfiguration;
        private CheckBoxPreference preventScreenLockPreference;

        public WirelessOneDevice Device { get; set; }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // This is null when the activity does not implement IWirelessOneDeviceActivity or has
            // no device; the error is only logged and creation carries on.
            this.Device = (this.Activity as IWirelessOneDeviceActivity)?.Device;

            if (Device == null)
            {
                Output.WriteLine(OutputChannel.Error, 
                    $"{nameof(PressureControlFragment)} Could not find Device in Activity");
            }
            this.preferences = this.PreferenceManager.SharedPreferences;
            // OnCreateView finds the checkbox and the unit list by key, so they must be inflated
            // here first.
            this.AddPreferencesFromResource(Resource.Xml.PreferenceFragment);
        }

        public override void OnPause()
        {
            base.OnPause();
            // Unsubscribing here stops ready-state updates while paused; OnResume subscribes
            // again.
            this.Device.ReadyStateChanged -= DeviceOnReadyStateChanged;
        }

        public override void OnResume()
        {
            base.OnResume();
            this.Device.ReadyStateChanged += DeviceOnReadyStateChanged;
            // This applies the current state at once, because any change that happened while
            // paused was not delivered.
            this.SetControlsState(Device.DeviceReady);
        }
        private void DeviceOnReadyStateChanged(bool b)
        {
            SetControlsState(b);
        }

        /// <summary>
        /// When ready, the list is enabled and refreshed from the device; when not ready, it is
        /// only disabled and keeps the last shown value.
        /// </summary>
        private void SetControlsState(bool state)
        {

            if (state)
            {
                SetGuiState(true);
                SyncSettingsGui();
                return;
            }
            SetGuiState(false);
        }

        private void SetGuiState(bool guiEnable)
        {
            this.unitConfiguration.Enabled = guiEnable;
        }

        private void SyncSettingsGui()
        {
            // The summary is the enum name lowercased, for example PressureUnits.PSI gives "psi"
            // and PressureUnits.Bar gives "bar"; the value is the matching entry value.
            this.unitConfiguration.Summary = Device.UnitConfig.UnitsConfiguration.ToString().ToLower();
            // Any unit other than PSI maps to the bar entry value.
            this.unitConfiguration.Value = (Device.UnitConfig.UnitsConfiguration == PressureUnits.PSI ? this.psiString : this.barString).ToString();
            this.unitConfiguration.SetDefaultValue(Device.UnitConfig.UnitsConfiguration.ToString().ToLower());
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            try
            {
                this.preferences = PreferenceManager.SharedPreferences;
                this.preventScreenLockPreference = (CheckBoxPreference)FindPreference("preventScreenLockPreference");
                // This applies the saved keep-screen-on choice, which is off when nothing has been
                // stored yet.
                SetLockSettingFlags(preferences.GetBoolean("preventScreenLockPreference", false));
                this.preventScreenLockPreference.PreferenceChange += PreventScreenLockPreferencePreferenceChange;

                this.unitConfiguration = (ListPreference)FindPreference("pcuListPreference");
                // Entries and entry values are the same text, PSI then bar, so a selection yields
                // one of the strings the change handler compares against.
                this.unitConfiguration.SetEntries(new[] { string.Format("{0}", this.psiString), string.Format("{0}", this.barString) });
                this.unitConfiguration.SetEntryValues(new[] { string.Format("{0}", this.psiString), string.Format("{0}", this.barString) });
                this.unitConfiguration.PreferenceChange += UnitConfigurationPreferenceChange;
            }
            catch (System.Exception ex)
            {
                // A failure here is logged and the view is still returned, with only the steps
                // before the failure done.
                FenvoVex.Logging.Output.WriteException(ex);
            }

            return view;
        }

        /// <summary>
        /// Because this is an async void event handler, errors from the awaited write are caught
        /// and logged here rather than reaching a caller.
        /// </summary>
        private async void UnitConfigurationPreferenceChange(object sender, Preference.PreferenceChangeEventArgs e)
        {
            try
            {
                // Any value not equal to the PSI string, including a non-string that casts to
                // null, selects bar.
                if (psiString.Equals(e.NewValue as Java.Lang.String))
                {
                    this.unitConfiguration.Summary = this.psiString.ToString();
                    this.Device.UnitConfig.UnitsConfiguration = PressureUnits.PSI;
                }
                else
                {
                    this.unitConfiguration.Summary = this.barString.ToString();
                    this.Device.UnitConfig.UnitsConfiguration = PressureUnits.Bar;
                }
                // The device's unit is already changed before this write, so it keeps the new unit
                // even if the write throws.
                await this.Device.UnitConfig.Write();
            }
            catch (System.Exception ex)
            {
                FenvoVex.Logging.Output.WriteException(ex);
            }
        }

        private void PreventScreenLockPreferencePreferenceChange(object sender, Preference.PreferenceChangeEventArgs e)
        {
            try
            {
                SetLockSettingFlags((bool)e.NewValue);
                this.preferences = PreferenceManager.SharedPreferences;
                // This is the same key SplashActivity reads at startup; Commit writes
                // synchronously.
                this.preferences.Edit().PutBoolean("preventScreenLockPreference", (bool)e.NewValue).Commit();
            }
            catch (Java.Lang.Exception ex)
            {
                Output.WriteException(ex);
            }
        }

        /// <summary>
        /// This adds or clears KeepScreenOn on the hosting activity's window; it is called at view
        /// creation and on every checkbox change.
        /// </summary>
        public void SetLockSettingFlags(bool value)
        {
            try
            {
                if (value)
                {
                    this.Activity.Window.AddFlags(WindowManagerFlags.KeepScreenOn);
                }
                else
                {
                    this.Activity.Window.ClearFlags(WindowManagerFlags.KeepScreenOn);
                }
            }
            catch (Java.Lang.Exception ex)
            {
                Output.WriteException(ex);
            }
        }

        /// <summary>
        /// Preferences are loaded by AddPreferencesFromResource in OnCreate instead.
        /// </summary>
        public override void OnCreatePreferences(Bundle savedInstanceState, string rootKey)
        {
            /*Not in use*/
        }
    }
}
