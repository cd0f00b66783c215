/*
 * Carries the device picked from the device list to handlers of the list fragment's click event.
 */
using FenvoVex.IO.BLE;

namespace ValraDor.IO.BLE.DeviceSelection
{
    public class DeviceListItemClickEventArgs
    {
        public DeviceListItemClickEventArgs(IBleDevice device)
        {
            this.Device = device;
        }

        public IBleDevice Device { get; set; }
    }
}
