/*
 * Holds the fixed GATT UUIDs that discovered services and characteristics are matched against,
 * each parsed once into a static readonly Guid. The standard ones place a 16-bit number in the
 * Bluetooth base UUID 0000xxxx-0000-1000-8000-00805f9b34fb.
 */
using System;

namespace iAirPortable
{
    /// <summary>
    /// GATT UUIDs of the controller. The device information ones are the standard Bluetooth ones;
    /// the control and bootloader ones are the controller's own.
    /// </summary>
    public static class AirUuids
    {
        /// <summary>
        /// Device Information service 0x180A; the six characteristics below, 0x2A24 to 0x2A29,
        /// belong to it.
        /// </summary>
        public static readonly Guid DeviceInfoServiceUuid = new Guid("0000180a-0000-1000-8000-00805f9b34fb");
        public static readonly Guid ManufacturerNameUuid = new Guid("00002a29-0000-1000-8000-00805f9b34fb");
        public static readonly Guid ModelNumberUuid = new Guid("00002a24-0000-1000-8000-00805f9b34fb");
        public static readonly Guid SerialNumberUuid = new Guid("00002a25-0000-1000-8000-00805f9b34fb");
        public static readonly Guid HarwareRevisionUuid = new Guid("00002a27-0000-1000-8000-00805f9b34fb");
        public static readonly Guid FirmwareRevisionUuid = new Guid("00002a26-0000-1000-8000-00805f9b34fb");
        public static readonly Guid SoftwareRevisionUuid = new Guid("00002a28-0000-1000-8000-00805f9b34fb");

        /// <summary>
        /// WirelessOneDevice looks this service up and takes its own characteristics, 6e4a1010
        /// onward, from it; these UUIDs differ only in the first group.
        /// </summary>
        public static readonly Guid ControlServiceUuid = new Guid("6e4a1000-3c1f-4b8e-9a57-0f2a1d5c7b10");
        public static readonly Guid DiagnosticStatusUuid = new Guid("6e4a1001-3c1f-4b8e-9a57-0f2a1d5c7b10");
        public static readonly Guid DiagnosticClearUuid = new Guid("6e4a1002-3c1f-4b8e-9a57-0f2a1d5c7b10");
        public static readonly Guid QueryInterfaceUuid = new Guid("6e4a1003-3c1f-4b8e-9a57-0f2a1d5c7b10");
        public static readonly Guid McpVersionUuid = new Guid("6e4a1004-3c1f-4b8e-9a57-0f2a1d5c7b10");

        /// <summary>
        /// XcpInterface.Open runs its XCP transport over the data characteristic of this service.
        /// </summary>
        public static readonly Guid BootloaderServiceUuid = new Guid("6e4a2000-3c1f-4b8e-9a57-0f2a1d5c7b10");
        public static readonly Guid BootloaderStatusUuid = new Guid("6e4a2001-3c1f-4b8e-9a57-0f2a1d5c7b10");
        public static readonly Guid BootloaderDataUuid = new Guid("6e4a2002-3c1f-4b8e-9a57-0f2a1d5c7b10");
    }
}
