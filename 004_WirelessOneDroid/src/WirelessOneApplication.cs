/*
 * Sets up the application and manages the device connection across activities. On create it
 * registers itself for activity lifecycle callbacks and, when no platform manager exists yet,
 * installs the platform manager, logging and the device controller. A count of started activities
 * drives the connection. The first start restores the saved device, or auto-detects one when
 * nothing is saved and no device is set, and the last stop clears the device identifier. Each
 * resume also runs a ten-second BLE scan.
 */
namespace WirelessOneDroid
{
    using System;
    using System.Threading.Tasks;
    using Android.App;
    using Android.Content;
    using Android.OS;
    using Android.Runtime;
    using FenvoVex.IO.BLE;
    using iAirPortable;
    using FenvoVex.Logging;
    using FenvoVex.Platforms;
    using System.Linq;
    using Android.Preferences;
    using WirelessOnePortable;

    [Application]
    public class WirelessOneApplication : Application, Application.IActivityLifecycleCallbacks
    {
        /// <summary>
        /// Number of started activities not yet stopped; it never goes below zero.
        /// </summary>
        private int activityCount;

        public WirelessOneApplication(IntPtr handle, JniHandleOwnership transfer)
            : base(handle, transfer)
        {
        }

        public WirelessOneDevice Device => WirelessOneDevice.Instance;

        public override void OnCreate()
        {
            base.OnCreate();
            this.RegisterActivityLifecycleCallbacks(this);

            // This setup is skipped when a platform manager already exists, so it runs only once
            // per process.
            if (Platform.Manager == null)
            {
                Platform.Manager = new PlatformManager();

                Output.ActiveLogs.Clear();
                Output.ActiveLogs.Add(new AndroidLogger());

                DeviceController.Instance = new DeviceController();

                AndroidEnvironment.UnhandledExceptionRaiser += (e, args) => Output.WriteException(args.Exception, OutputChannel.All, "Unhandled exception.");
            }
        }

        public async void OnActivityStarted(Activity activity)
        {
            // Only the first visible activity restores a device, so moving between screens does
            // not reconnect again. It is counted before the restore is awaited, so a stop during
            // that wait finds it.
            if (this.activityCount++ == 0)
            {
                ISharedPreferences preferences = PreferenceManager.GetDefaultSharedPreferences(this);
                string savedDeviceAddress = preferences.GetString("SavedDeviceIdentifier", null);
                if (savedDeviceAddress != null)
                {
                    // A saved device is restored only when the BLE manager currently lists it. A
                    // missing manager counts as not found.
                    if (Platform.Manager?.Ble?.Devices.Any(p => p.Identifier == savedDeviceAddress) ?? false)
                    {
                        await this.Device.SetDeviceIdentifier(savedDeviceAddress);
                    }
                }
                else if (this.Device.DeviceIdentifier == null)
                {
                    IBleDevice device;

                    if (BleManagerExtentions.TryAutoDetectDevice(Platform.Manager?.Ble, null, out device, WirelessOneDevice.DeviceNames, null))
                    {
                        await this.Device.SetDeviceIdentifier(device.Identifier);
                    }
                }
            }
        }

        /// <summary>
        /// The identifier is cleared when the count reaches zero, which means no activity of the
        /// app is started. An unmatched stop leaves the count at zero and still clears it.
        /// </summary>
        public async void OnActivityStopped(Activity activity)
        {
            if (this.activityCount > 0)
            {
                this.activityCount--;
            }

            if (this.activityCount == 0)
            {
                await this.Device.SetDeviceIdentifier(null);
            }
        }

        public void OnActivityCreated(Activity activity, Bundle savedInstanceState)
        {
        }

        public void OnActivityDestroyed(Activity activity)
        {
        }

        public void OnActivityPaused(Activity activity)
        {
        }

        public async void OnActivityResumed(Activity activity)
        {
            // Every resumed activity starts its own scan and stops it ten seconds later, even if
            // another resume started a scan in between.
            Platform.Manager.Ble.StartScan();
            await Task.Delay(10000);
            Platform.Manager.Ble.StopScan();
        }

        public void OnActivitySaveInstanceState(Activity activity, Bundle outState)
        {
        }
    }
}
