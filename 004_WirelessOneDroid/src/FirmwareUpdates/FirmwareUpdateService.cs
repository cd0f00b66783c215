/*
 * Android service that owns the firmware flash and exposes its state through a binder. On creation
 * it sets up the platform and logging if needed, takes the shared device instance, and loads the
 * interlock file and update package from assets. FlashDevice runs the update, moving State to
 * Updating and then to UpdateComplete or UpdateFailed. Progress and Status are written by
 * callbacks during the update, and clients read all of these through the binder returned by
 * OnBind.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;

using iAirPortable;

using FenvoVex.Packages;
using FenvoVex.Data;
using FenvoVex.Logging;
using FenvoVex.Platforms;
using FenvoVex.Threading;

using WirelessOnePortable;

using Com.Wirelessone.WirelessOneAndroid;

namespace WirelessOneDroid.FirmwareUpdates
{
    [Service(Exported = false, Name = "wirelessone.wirelessOneAndroid.FirmwareUpdate")]
    public class FirmwareUpdateService : Service
    {
        private WirelessOneDevice Device { get; set; }

        private Package UpdatePackage { get; set; }
        private Memory Interlock { get; set; }
        public int Progress { get; set; }
        public string Status { get; set; }
        public bool DeviceState => Device.DeviceReady;
        public ServiceState State { get; set; }

        public override void OnCreate()
        {
            Output.WriteLine("ServiceOnCreate");
            base.OnCreate();

            // Only when no platform manager exists yet does it create one and replace the active
            // loggers with a single Android logger.
            if (Platform.Manager == null)
            {
                Platform.Manager = new PlatformManager();
                Output.ActiveLogs.Clear();
                Output.ActiveLogs.Add(new AndroidLogger());
            }

            Device = WirelessOneDevice.Instance;
            Interlock = FirmwareUpdateAssetManager.ReadAssetInterlockFile("KEA128 Interlock.hex", this);
            UpdatePackage = FirmwareUpdateAssetManager.GetAssetPackage("WirelessONE Package.pkg", this);
        }

        /// <summary>
        /// Because this is async void, the binder's StartFlashing call returns at the first await;
        /// exceptions cannot reach the caller, so they are caught and turned into UpdateFailed
        /// here.
        /// </summary>
        public async void FlashDevice()
        {
            State = ServiceState.Updating;

            try
            {
                // The callbacks keep Progress and Status current, and the fragment's polling reads
                // them through the binder.
                await Device.PerformUpdate(UpdatePackage, Interlock, 
                                           i => Progress = i,
                                           s => Status = s);

                State = ServiceState.UpdateComplete;
            }
            catch (Exception e)
            {
                UnexpectedException.LogUnexpectedException(this, e, "Unexpected Exception");
                State = ServiceState.UpdateFailed;
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            State = ServiceState.Idle;
        }

        private FirmwareUpdateServiceBinder Binder { get; set; }

        public override IBinder OnBind(Intent intent)
        {
            // The same binder is reused for every bind.
            Binder = Binder ?? new FirmwareUpdateServiceBinder(this);
            return Binder;
        }
    }
}
