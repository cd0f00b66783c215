using System.Collections.Generic;
using Android.Bluetooth;
using Java.Util;

namespace WirelessOne.Tests.Ble
{
    /// <summary>
    /// A small peripheral: one service with a readable, writable characteristic that notifies its writes,
    /// and a read-only one.
    /// </summary>
    public class TestPeripheral : SimulatedPeripheral
    {
        public static readonly UUID Service = UUID.FromString("0000aa00-0000-1000-8000-00805f9b34fb");
        public static readonly UUID Value = UUID.FromString("0000aa01-0000-1000-8000-00805f9b34fb");
        public static readonly UUID Fixed = UUID.FromString("0000aa02-0000-1000-8000-00805f9b34fb");

        public TestPeripheral(string address, string name = "Tester")
            : base(address, name)
        {
        }

        public byte[] Stored { get; set; } = { 1, 2 };

        public bool Visible { get; set; } = true;

        public bool Failing { get; set; }

        public override bool Advertising => this.Visible;

        public override IList<BluetoothGattService> CreateServices()
        {
            var service = new BluetoothGattService(Service, GattServiceType.Primary);
            var value = new BluetoothGattCharacteristic(Value, GattProperty.Read | GattProperty.Write | GattProperty.Notify, GattPermission.Read | GattPermission.Write);
            value.AddDescriptor(new BluetoothGattDescriptor(UUID.FromString("00002902-0000-1000-8000-00805f9b34fb"), GattDescriptorPermission.Read | GattDescriptorPermission.Write));
            service.AddCharacteristic(value);
            service.AddCharacteristic(new BluetoothGattCharacteristic(Fixed, GattProperty.Read, GattPermission.Read));
            return new List<BluetoothGattService> { service };
        }

        public override byte[] OnRead(UUID service, UUID characteristic) => this.Failing ? null : characteristic.Equals(Value) ? this.Stored : new byte[] { 7 };

        public override bool OnWrite(UUID service, UUID characteristic, byte[] value)
        {
            if (this.Failing || !characteristic.Equals(Value))
            {
                return false;
            }

            this.Stored = value;
            this.Notify(service, characteristic, value);
            return true;
        }

        public void Reboot() => this.DropConnections();
    }
}
