/*
 * Controls BLE scanning through StartScan and StopScan, exposes the found Devices and raises
 * DeviceListChanged when that list changes.
 */
namespace FenvoVex.IO.BLE
{
    using System.Collections.Generic;
    using System;

    public interface IBleManager
    {
        event EventHandler DeviceListChanged;

        void StartScan();

        void StopScan();

        bool IsScanning { get; }

        bool BluetoothEnabled { get; }

        IEnumerable<IBleDevice> Devices { get; }
    }
}
