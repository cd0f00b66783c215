/*
 * Binder interface through which clients start or cancel flashing and poll its state, progress,
 * status and device readiness.
 */
namespace Com.Wirelessone.WirelessOneAndroid
{
    public interface IFirmwareUpdateService : Android.OS.IInterface
    {
        void StartFlashing();
        bool GetDeviceState();
        string GetStatus();
        int GetProgress();
        int GetServiceState();
        void CancelFlashing();
    }
}
