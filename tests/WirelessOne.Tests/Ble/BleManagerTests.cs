/*
 * After one connect and disconnect through the platform manager, a newly made BleManager that
 * never scans already lists the peripheral as bonded and under its name.
 */
using System.Linq;
using System.Threading.Tasks;
using FenvoVex.IO.BLE;
using FenvoVex.Platforms;
using Xunit;

namespace WirelessOne.Tests.Ble
{
    public class BleManagerTests
    {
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
