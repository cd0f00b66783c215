/*
 * Keeps a table of Bluetooth devices keyed by identifier. The table starts with the bonded devices
 * at construction and grows as LE scan results arrive through OnLeScan, because the manager is its
 * own LE scan callback. Starting a scan begins classic discovery and LE scanning together, and
 * stopping ends both. Adding a device and the scan start and stop all take the same lock, and
 * DeviceListChanged is raised while that lock is held.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Android.App;
using Android.Bluetooth;
using ValraDor.IO.BLE;

namespace FenvoVex.IO.BLE
{
    public class BleManager : Java.Lang.Object, IBleManager, BluetoothAdapter.ILeScanCallback
    {
        protected BluetoothAdapter Adapter;
        protected BluetoothManager Manager;

        public IEnumerable<IBleDevice> Devices => devices.Values;

        public bool BluetoothEnabled => Adapter.IsEnabled;

        public event EventHandler DeviceListChanged;

        private readonly ConcurrentDictionary<string, BleDevice> devices = new ConcurrentDictionary<string, BleDevice>();
        private object lockObject = new object();

        public BleManager()
        {
            Manager = (BluetoothManager)Application.Context.GetSystemService(Android.Content.Context.BluetoothService);
            Adapter = Manager.Adapter;

            foreach (BluetoothDevice device in Adapter.BondedDevices)
            {
                AddDevice(device);
            }
        }

        private void AddDevice(BluetoothDevice device, int? rssi = null, byte[] advertisementBytes = null)
        {
            lock (lockObject)
            {
                try
                {
                    var dev = new BleDevice(device, rssi, advertisementBytes);
                    // A device seen again under the same identifier replaces the earlier entry, so
                    // repeated scan results update its signal strength and advertisement data.
                    devices[dev.Identifier] = dev;
                    DeviceListChanged?.Invoke(this, EventArgs.Empty);
                }
                catch (Exception e)
                {
                    // If building the device fails, the error is only written to the console and
                    // the device is left out of the table.
                    Console.WriteLine(e);
                }
            }
        }

        public void OnLeScan(BluetoothDevice device, int rssi, byte[] scanRecord)
        {
            AddDevice(device, rssi, scanRecord);
        }

        public bool IsScanning => Adapter.IsDiscovering;

        public void StartScan()
        {
            lock (lockObject)
            {
                // This guard checks only classic discovery, and IsScanning does the same, so an LE
                // scan running alone is not detected.
                if (!Adapter.IsDiscovering)
                {
                    Adapter.StartDiscovery();
                    Adapter.StartLeScan(this);
                }
            }
        }

        public void StopScan()
        {
            lock (lockObject)
            {
                // The LE scan is stopped every time, but discovery is cancelled only when it is
                // running.
                Adapter.StopLeScan(this);
                if (Adapter.IsDiscovering)
                {
                    Adapter.CancelDiscovery();
                }
            }
        }
    }
}
