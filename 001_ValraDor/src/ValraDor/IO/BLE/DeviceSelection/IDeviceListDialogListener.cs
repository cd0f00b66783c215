using FenvoVex.IO.BLE;

namespace ValraDor.IO.BLE.DeviceSelection
{
    /// <summary>
    /// Told by the DeviceListDialogFragment how the user left the device list.
    /// </summary>
    public interface IDeviceListDialogListener
    {
        void OnDialogCancelled();

        void OnDeviceSelected(IBleDevice device);
    }
}
