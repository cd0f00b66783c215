/*
 * Plumbing that links the firmware service to its clients. It holds the state enum, a binder stub
 * that forwards each call to the service instance, the interface an activity implements to hold
 * the bound service, and a connection object that sets and clears that property as Android binds
 * and unbinds.
 */
using System;

using Android.Content;
using Android.OS;

using Com.Wirelessone.WirelessOneAndroid;
using Java.Lang;

namespace WirelessOneDroid.FirmwareUpdates
{
    /// <summary>
    /// Values run 0 to 4 in declaration order and cross the binder as plain ints via
    /// GetServiceState; the fragment compares them as single states.
    /// </summary>
    [Flags]
    public enum ServiceState
    {
        Idle,
        Updating,
        UpdateComplete,
        UpdateCancelled,
        UpdateFailed
    }

    public class FirmwareUpdateServiceBinder : IFirmwareUpdateServiceStub
    {
        private FirmwareUpdateService Service { get; set; }

        public FirmwareUpdateServiceBinder(FirmwareUpdateService service)
        {
            Service = service;
        }

        public override bool GetDeviceState()
        {
            return Service.DeviceState;
        }

        public override string GetStatus()
        {
            return Service.Status;
        }

        public override int GetProgress()
        {
            return Service.Progress;
        }

        public override void StartFlashing()
        {
            Service.FlashDevice();
        }

        /// <summary>
        /// The enum is sent as its int value, and the client casts it back.
        /// </summary>
        public override int GetServiceState()
        {
            return (int)Service.State;
        }

        public override void CancelFlashing()
        {
        }
    }

    public interface IFirmwareUpdateActivity
    {
        IFirmwareUpdateService Service { get; set; }
    }

    public class FirmwareUpdateServiceConnection : Java.Lang.Object, IServiceConnection
    {
        IFirmwareUpdateActivity _activity;

        public FirmwareUpdateServiceConnection(IFirmwareUpdateActivity activity)
        {
            _activity = activity;
        }

        public IFirmwareUpdateService Service { get; private set; }


        public void OnServiceConnected(ComponentName name, IBinder service)
        {
            // AsInterface turns the raw IBinder into the typed interface, and it is pushed to the
            // activity where the fragment looks for it.
            Service = IFirmwareUpdateServiceStub.AsInterface(service);
            _activity.Service = Service;
        }

        public void OnServiceDisconnected(ComponentName name)
        {
            // Clearing the activity's reference on disconnect makes the fragment's polling and
            // button handlers skip the service.
            Service = null;
            _activity.Service = null;
        }
    }

}
