/*
 * Checks the TryAutoDetectDevice extension against a stub manager holding three fixed devices.
 * Device and Manager implement the BLE interfaces only far enough to expose name, identifier and
 * bond state; their connection calls complete at once and do nothing.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FenvoVex.IO.BLE;
using Xunit;

namespace WirelessOne.Tests.Core
{
    public class BleManagerTests
    {
        private class Device : IBleDevice
        {
            public Device(string name, string identifier, bool bonded)
            {
                Name = name;
                Identifier = identifier;
                IsBonded = bonded;
            }

            public event Action<IBleDevice> StateChanged;
            public string Name { get; }
            public string Identifier { get; }
            public bool IsBonded { get; }
            public int? AdvertisementRssi { get; set; }
            public byte[] AdvertisementBytes { get; set; }
            public bool ServicesDiscovered => false;
            public bool IsConnected => false;
            public IEnumerable<IBleService> Services => new IBleService[0];
            public Task Connect() => Task.CompletedTask;
            public Task Disconnect() => Task.CompletedTask;
            public Task DiscoverServices() => Task.CompletedTask;
        }

        private class Manager : IBleManager
        {
            public event EventHandler DeviceListChanged;
            public bool IsScanning => false;
            public bool BluetoothEnabled => true;
            public IEnumerable<IBleDevice> Devices { get; set; }
            public void StartScan() { }
            public void StopScan() { }
        }

        [Fact]
        public void Auto_detect_takes_the_saved_device_or_a_bonded_one_whose_name_matches()
        {
            var manager = new Manager
            {
                Devices = new IBleDevice[]
                {
                    new Device("WirelessONE", "A", false),
                    new Device("WirelessONE Test", "B", true),
                    new Device("wirelessone", "C", true),
                },
            };

            // A saved identifier picks device A even though it is not bonded.
            Assert.True(manager.TryAutoDetectDevice("A", out var saved, null, null));
            Assert.Equal("A", saved.Identifier);
            // With no saved identifier, B is bonded and its name holds "WirelessONE" but it is
            // skipped when "Test" is passed as the last argument, and C is chosen although its
            // name differs in case.
            Assert.True(manager.TryAutoDetectDevice(null, out var bonded, new[] { "WirelessONE" }, new[] { "Test" }));
            Assert.Equal("C", bonded.Identifier);
            // No bonded name matches "Other", so the call returns false and sets the out value to
            // null.
            Assert.False(manager.TryAutoDetectDevice(null, out var none, new[] { "Other" }, null));
            Assert.Null(none);
            // Called statically with a null manager, it returns false instead of throwing.
            Assert.False(BleManagerExtentions.TryAutoDetectDevice(null, null, out none, null, null));
        }
    }
}
