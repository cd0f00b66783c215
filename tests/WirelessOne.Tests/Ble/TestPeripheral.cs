using System.Collections.Generic;
using Android.Bluetooth;
using Java.Util;

namespace WirelessOne.Tests.Ble
{
    /// <summary>
    /// A small peripheral: one service with a readable, writable characteristic.
    /// </summary>
    public class TestPeripheral : SimulatedPeripheral
    {
        public static readonly UUID Service = UUID.FromString("0000aa00-0000-1000-8000-00805f9b34fb");
        public static readonly UUID Value = UUID.FromString("0000aa01-0000-1000-8000-00805f9b34fb");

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
            service.AddCharacteristic(new BluetoothGattCharacteristic(Value, GattProperty.Read | GattProperty.Write, GattPermission.Read | GattPermission.Write));
            return new List<BluetoothGattService> { service };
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
    }
}
