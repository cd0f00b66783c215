/*
 * Wraps an Android GATT service. At construction it builds one BleCharacteristic for each
 * underlying characteristic, and each one is linked to this service and the given device.
 */
using Android.Bluetooth;
using System;
using System.Linq;

namespace FenvoVex.IO.BLE
{
    public class BleService : IBleService
    {
        private readonly System.Collections.Generic.List<BleCharacteristic> characteristics;

        internal BluetoothGattService BaseService { get; set; }

        public BleService(ValraDor.IO.BLE.BleDevice device,
            BluetoothGattService service)
        {
            Device = device;
            BaseService = service;
            Uuid = new Guid(BaseService.Uuid.ToString());
            // Select is turned into a list right away, so characteristics added to the base
            // service later do not show up here.
            characteristics = new System.Collections.Generic.List<BleCharacteristic>(
                           BaseService.Characteristics.Select(o => new BleCharacteristic(device, this, o)));
        }

        public IBleDevice Device { get; }

        public Guid Uuid { get; }

        public System.Collections.Generic.IEnumerable<IBleCharacteristic> Characteristics => characteristics;
    }
}
