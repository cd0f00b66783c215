/*
 * Simulates a GATT peripheral whose behaviour the tests switch through properties: Visible
 * controls advertising, Failing makes reads return null and writes return false, and Indicating
 * decides whether CreateServices adds the second service. Reads and writes ignore the service and
 * characteristic UUIDs, so every readable characteristic returns the same Stored bytes. Reboot and
 * Indicate forward to the base class to drop links and send an indication.
 */
using System.Collections.Generic;
using Android.Bluetooth;
using Java.Util;

namespace WirelessOne.Tests.Ble
{
    /// <summary>
    /// A small peripheral: one service with a readable, writable characteristic, and while Indicating one
    /// with a readable characteristic that indicates.
    /// </summary>
    public class TestPeripheral : SimulatedPeripheral
    {
        public static readonly UUID Service = UUID.FromString("0000aa00-0000-1000-8000-00805f9b34fb");
        public static readonly UUID Value = UUID.FromString("0000aa01-0000-1000-8000-00805f9b34fb");
        public static readonly UUID IndicatingService = UUID.FromString("0000aa10-0000-1000-8000-00805f9b34fb");
        public static readonly UUID Indicated = UUID.FromString("0000aa11-0000-1000-8000-00805f9b34fb");

        public TestPeripheral(string address, string name = "Tester")
            : base(address, name)
        {
        }

        /// <summary>
        /// Starts at { 1, 2 }; a successful write replaces the array, a refused one leaves it.
        /// </summary>
        public byte[] Stored { get; set; } = { 1, 2 };

        public bool Visible { get; set; } = true;

        public bool Failing { get; set; }

        /// <summary>
        /// Read each time CreateServices runs, so a change affects only later calls.
        /// </summary>
        public bool Indicating { get; set; } = true;

        public override bool Advertising => this.Visible;

        public override IList<BluetoothGattService> CreateServices()
        {
            var service = new BluetoothGattService(Service, GattServiceType.Primary);
            service.AddCharacteristic(new BluetoothGattCharacteristic(Value, GattProperty.Read | GattProperty.Write, GattPermission.Read | GattPermission.Write));
            var indicating = new BluetoothGattService(IndicatingService, GattServiceType.Primary);
            var indicated = new BluetoothGattCharacteristic(Indicated, GattProperty.Read | GattProperty.Indicate, GattPermission.Read);
            // The standard Client Characteristic Configuration descriptor (0x2902), writable so a
            // client can switch indications on.
            indicated.AddDescriptor(new BluetoothGattDescriptor(UUID.FromString("00002902-0000-1000-8000-00805f9b34fb"), GattDescriptorPermission.Write));
            indicating.AddCharacteristic(indicated);
            return this.Indicating ? new List<BluetoothGattService> { service, indicating } : new List<BluetoothGattService> { service };
        }

        public override byte[] OnRead(UUID service, UUID characteristic) => this.Failing ? null : this.Stored;

        public override bool OnWrite(UUID service, UUID characteristic, byte[] value)
        {
            if (this.Failing)
            {
                return false;
            }

            this.Stored = value;
            return true;
        }

        public void Reboot() => this.DropConnections();

        public void Indicate(byte[] value) => this.Notify(IndicatingService, Indicated, value);
    }
}
