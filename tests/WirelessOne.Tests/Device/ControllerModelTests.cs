/*
 * A class fixture plugs one simulated controller, points the app's device singleton at it and
 * waits until the device reports ready. Every test in the class then shares that connected device,
 * and disposal clears the identifier before unplugging. The tests check three things: a query with
 * no answer times out without spoiling the next query's answer; a package version equal to the
 * device's gives no update priority; and a separate DeviceController connects, switches and lets
 * go as its requested identifier changes.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Serialization;
using FenvoVex.IO.BLE;
using FenvoVex.Packages;
using iAirPortable;
using SimulatedDevices;
using WirelessOnePortable;
using Xunit;

namespace WirelessOne.Tests.Device
{
    /// <summary>
    /// The app's device singleton, made on the UI thread as the app makes it and chosen once for these
    /// tests, on a simulated controller.
    /// </summary>
    public sealed class ChosenController : IAsyncLifetime
    {
        public async Task InitializeAsync()
        {
            Controller = new SimulatedController("AA:BB:CC:DD:EE:51");
            // Plug returns once the app's BLE manager has seen the address in a short scan, or
            // after its five-second wait. The device is then already among the manager's scanned
            // devices when the identifier is set below.
            TestPlatform.Plug(Controller);
            Device = TestPlatform.OnUiThread(() => WirelessOneDevice.Instance);
            await Device.SetDeviceIdentifier(Controller.Address);
            // Wait.Until fails the fixture's set-up if DeviceReady is not true within its default
            // five seconds.
            await Wait.Until(() => Device.DeviceReady);
        }

        public SimulatedController Controller { get; private set; }

        public async Task DisposeAsync()
        {
            // The identifier is cleared while the controller is still plugged in; only then is the
            // simulation unplugged and disposed.
            await Device.SetDeviceIdentifier(null);
            TestPlatform.Unplug(Controller);
            Controller.Dispose();
        }

        public WirelessOneDevice Device { get; private set; }
    }

    /// <summary>
    /// Waits without blocking: a test's continuations may run on the Bluetooth thread.
    /// </summary>
    internal static class Wait
    {
        /// <summary>
        /// Polls every 20 ms and fails through Assert.True once the deadline passes, so a condition
        /// that never holds ends the test instead of hanging it; the default 5000 ms allows about
        /// 250 polls. Task.Delay frees the thread between polls, where Thread.Sleep would hold it.
        /// </summary>
        public static async Task Until(Func<bool> condition, int timeoutMs = 5000)
        {
            var deadline = DateTime.UtcNow.AddMilliseconds(timeoutMs);
            while (!condition())
            {
                Assert.True(DateTime.UtcNow < deadline, "Timed out waiting for the condition.");
                await Task.Delay(20);
            }
        }
    }

    /// <summary>
    /// IClassFixture gives every test in this class the same ChosenController instance, so they all
    /// use one connected device.
    /// </summary>
    public class ControllerModelTests : IClassFixture<ChosenController>
    {
        private readonly WirelessOneDevice device;

        public ControllerModelTests(ChosenController chosen)
        {
            device = chosen.Device;
        }

        [Fact]
        public async Task QueryWithoutAnswerTimesOutAndTheNextOneIsAnswered()
        {
            // The query interface sits on the query characteristic of the control service of the
            // connected device; Single throws if either UUID is absent or appears twice.
            var query = new QueryInterface
            {
                QueryCharacteristic = device.DeviceController.Device.Services
                    .Single(p => p.Uuid == AirUuids.ControlServiceUuid).Characteristics
                    .Single(p => p.Uuid == AirUuids.QueryInterfaceUuid),
            };

            // A request for 0x7F with a 200 ms timeout must end in TimeoutException, as the
            // simulated controller leaves it unanswered.
            await Assert.ThrowsAsync<TimeoutException>(() => query.RequestValue(0x7F, 200));

            // The next request, with 3000 ms, must get a reply whose first byte is the requested
            // 0xA1, so the timed-out request does not spoil the one after it.
            Assert.Equal(0xA1, (await query.RequestValue(0xA1, 3000))[0]);
        }

        /// <summary>
        /// Device 1.4.0 against the packaged 1.4.0 marked Important must give None: equal versions
        /// ask for no update whatever the packaged priority.
        /// </summary>
        [Theory]
        [InlineData("1.4.0", UpdatePriority.None)]
        public void PackagedVersionGivesTheUpdatePriority(string deviceVersion, UpdatePriority expected)
        {
            var xml = "<PackageFirmwareVersion><Version>1.4.0</Version><Priority>Important</Priority></PackageFirmwareVersion>";
            // XmlSerializer reads the elements into the type's members; Deserialize returns
            // object, hence the cast.
            var packaged = (PackageFirmwareVersion)new XmlSerializer(typeof(PackageFirmwareVersion)).Deserialize(new StringReader(xml));

            Assert.Equal(expected, packaged.GetUpdatePriority(deviceVersion));
        }

        [Fact]
        public async Task DeviceControllerFollowsTheRequestedIdentifier()
        {
            var first = new SimulatedController("AA:BB:CC:DD:EE:52");
            var second = new SimulatedController("AA:BB:CC:DD:EE:53");
            TestPlatform.Plug(first);
            TestPlatform.Plug(second);
            // A DeviceController of its own, distinct from DeviceController.Instance, made on the
            // UI thread as the app's own is.
            var deviceController = TestPlatform.OnUiThread(() => new DeviceController());

            deviceController.RequestedIdentifier = first.Address;
            // Ready alone is not enough: the simulation must also report the connection.
            await Wait.Until(() => deviceController.ControllerState == DeviceController.State.Ready && first.IsConnected);
            deviceController.RequestedIdentifier = second.Address;
            // Switching must both move Device to the second address and drop the first
            // controller's connection.
            await Wait.Until(() => deviceController.Device?.Identifier == second.Address && !first.IsConnected);
            deviceController.RequestedIdentifier = null;
            // Null must leave no Device and no open connection to the second controller.
            await Wait.Until(() => deviceController.Device == null && !second.IsConnected);

            TestPlatform.Unplug(first);
            TestPlatform.Unplug(second);
        }
    }
}
