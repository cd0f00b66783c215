/*
 * Creates a new BleManager for each instance. Files and Usb are never assigned, so they stay null.
 */
using FenvoVex.IO.BLE;
using FenvoVex.IO.Files;
using FenvoVex.IO.USB;

namespace FenvoVex.Platforms
{
    public class PlatformManager : IPlatformManager
    {
        public IFileManager Files { get; }
        public IUsbManager Usb { get; }
        public IBleManager Ble { get; } = new BleManager();
    }
}
