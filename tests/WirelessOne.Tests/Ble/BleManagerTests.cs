using System.Linq;
using System.Threading.Tasks;
using Android.Bluetooth;
using FenvoVex.IO.BLE;
using FenvoVex.Platforms;
using Xunit;

namespace WirelessOne.Tests.Ble
{
    public class BleManagerTests
    {
        public BleManagerTests()
        {
            TestPlatform.Start();
        }

        [Fact]
        public void ScanListsTheDevicesInRange()
        {
            var peripheral = new TestPeripheral("AA:BB:CC:00:01:01", "Scanned");
            BluetoothSimulation.Plug(peripheral);
            var ble = Platform.Manager.Ble;
            int changes = 0;
            ble.DeviceListChanged += (sender, e) => changes++;

            ble.StartScan();
            Assert.True(ble.IsScanning);
            Assert.True(TestPlatform.Until(() => ble.Devices.Any(d => d.Identifier == peripheral.Address)));
            ble.StopScan();

            Assert.False(ble.IsScanning);
            Assert.True(changes > 0);
            var device = ble.Devices.Single(d => d.Identifier == peripheral.Address);
            Assert.Equal("Scanned", device.Name);
            Assert.False(device.IsConnected);
            TestPlatform.Unplug(peripheral);
        }

        [Fact]
        public async Task BondedDevicesAreListedBeforeAnyScan()
        {
            var peripheral = TestPlatform.Plug(new TestPeripheral("AA:BB:CC:00:01:02", "Bonded"));
            var device = Platform.Manager.Ble.Devices.Single(d => d.Identifier == peripheral.Address);
            await device.Connect();
            await device.Disconnect();

            var listed = new BleManager().Devices.Single(d => d.Identifier == peripheral.Address);

            Assert.True(listed.IsBonded);
            Assert.Equal("Bonded", listed.Name);
            TestPlatform.Unplug(peripheral);
        }
    }
}
