/*
 * Drives a simulated BLE peripheral through the platform's device abstraction and checks
 * connecting, failed requests, indications and rediscovery. Find plugs a TestPeripheral into
 * TestPlatform and looks the device up by address in Platform.Manager.Ble. ConnectAndDiscover then
 * connects, discovers and returns the read/write characteristic. Each test uses its own address
 * and unplugs its peripheral at the end, because the platform lasts for the whole process.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using FenvoVex.IO.BLE;
using FenvoVex.Platforms;
using Xunit;

namespace WirelessOne.Tests.Ble
{
    public class BleDeviceTests
    {
        /// <summary>
        /// Guid copies of the peripheral's Java UUIDs, made through their string form so they
        /// compare with the Uuid of discovered services and characteristics.
        /// </summary>
        private static readonly Guid ServiceUuid = new Guid(TestPeripheral.Service.ToString());
        private static readonly Guid ValueUuid = new Guid(TestPeripheral.Value.ToString());
        private static readonly Guid IndicatingUuid = new Guid(TestPeripheral.IndicatingService.ToString());

        private static IBleDevice Find(TestPeripheral peripheral)
        {
            TestPlatform.Plug(peripheral);
            return Platform.Manager.Ble.Devices.Single(d => d.Identifier == peripheral.Address);
        }

        /// <summary>
        /// Also called on a device that is already connected, to rediscover its services; the third
        /// test shows Connect does not fail in that case.
        /// </summary>
        private static async Task<IBleCharacteristic> ConnectAndDiscover(IBleDevice device)
        {
            await device.Connect();
            await device.DiscoverServices();
            return device.Services.Single(s => s.Uuid == ServiceUuid).Characteristics.Single(c => c.Uuid == ValueUuid);
        }

        [Fact]
        public async Task RequestsFailWithoutServicesOrOnAFailedStatus()
        {
            var peripheral = new TestPeripheral("AA:BB:CC:00:02:03");
            var device = Find(peripheral);
            // Discovery before any connection throws InvalidOperationException.
            await Assert.ThrowsAsync<InvalidOperationException>(() => device.DiscoverServices());
            var characteristic = await ConnectAndDiscover(device);

            // From here OnRead returns null and OnWrite false, and both surface as
            // InvalidOperationException; the refused write leaves Stored at { 1, 2 }.
            peripheral.Failing = true;

            await Assert.ThrowsAsync<InvalidOperationException>(() => characteristic.Read());
            await Assert.ThrowsAsync<InvalidOperationException>(() => characteristic.Write(new byte[] { 1 }));
            Assert.Equal(new byte[] { 1, 2 }, peripheral.Stored);
            await device.Disconnect();
            await Assert.ThrowsAsync<InvalidOperationException>(() => characteristic.Read());
            TestPlatform.Unplug(peripheral);
        }

        [Fact]
        public async Task ConnectFailsWhileTheDeviceIsAwayAndLinksDropOnReboot()
        {
            var peripheral = new TestPeripheral("AA:BB:CC:00:02:04");
            var device = Find(peripheral);
            await ConnectAndDiscover(device);

            // Reboot drops the link from the peripheral's side; Until polls until IsConnected
            // turns false.
            peripheral.Reboot();
            Assert.True(TestPlatform.Until(() => !device.IsConnected));

            // With Visible false the peripheral stops advertising, so Connect throws and the
            // device stays disconnected.
            peripheral.Visible = false;
            await Assert.ThrowsAsync<InvalidOperationException>(() => device.Connect());
            Assert.False(device.IsConnected);

            peripheral.Visible = true;
            await ConnectAndDiscover(device);
            Assert.True(device.IsConnected);
            await device.Disconnect();
            TestPlatform.Unplug(peripheral);
        }

        [Fact]
        public async Task IndicationsArriveAndARediscoveryOutlivesAServiceLeavingAndComingBack()
        {
            var peripheral = new TestPeripheral("AA:BB:CC:00:02:05");
            var device = Find(peripheral);
            var characteristic = await ConnectAndDiscover(device);
            var indicated = device.Services.Single(s => s.Uuid == IndicatingUuid).Characteristics.Single();
            var received = new TaskCompletionSource<byte[]>();
            // TrySetResult keeps a second indication from throwing inside the handler.
            indicated.ValueChanged += (c, value) => received.TrySetResult(value);

            await indicated.SetConfiguration(CharacteristicConfiguration.Indicating);
            peripheral.Indicate(new byte[] { 7 });
            Assert.True(TestPlatform.Until(() => received.Task.IsCompleted));
            Assert.Equal(new byte[] { 7 }, await received.Task);

            // The next discovery sees only the first service; Assert.Same checks that the device
            // hands back the same characteristic object.
            peripheral.Indicating = false;
            Assert.Same(characteristic, await ConnectAndDiscover(device));
            Assert.Equal(new byte[] { 1, 2 }, await characteristic.Read());
            peripheral.Indicating = true;
            await ConnectAndDiscover(device);
            // The indicated characteristic object from before the service left still reads once it
            // returns; OnRead ignores UUIDs, so it yields Stored.
            Assert.Equal(new byte[] { 1, 2 }, await indicated.Read());
            await device.Disconnect();
            TestPlatform.Unplug(peripheral);
        }
    }
}
