/*
 * Each test plugs a simulated controller and builds an XcpController on the UI thread over the
 * app's DeviceController and the bootloader data characteristic. It then points the shared
 * controller at the device, and Disconnect undoes this in reverse order. The first test expects
 * three scalar signals read from the embedded A2L, a written setpoint reaching the device and DAQ
 * updates raising the pressure signal. The second expects a single keep-alive status command in
 * eight seconds, counted by a subclass. The third expects a device with no A2L to stop at
 * LoadingSignals, with an error from Update and no signals.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FenvoVex.IO.BLE;
using FenvoVex.IO.Signals;
using iAirPortable;
using SimulatedDevices;
using ValraDor.IO.BLE;
using Java.Util;
using Xunit;

namespace WirelessOne.Tests.Library
{
    /// <summary>
    /// XcpController following DeviceController.Instance to a simulated controller in application mode.
    /// </summary>
    public class XcpControllerTests
    {
        /// <summary>An XcpController, made on the UI thread as the example makes it, following the device.</summary>
        private static XcpController Follow(SimulatedController device)
        {
            // Built on the UI thread before the identifier is set, so anything it starts runs
            // under the UI thread rather than the test's own context.
            var xcp = TestPlatform.OnUiThread(() => new XcpController(DeviceController.Instance, AirUuids.BootloaderDataUuid));
            DeviceController.Instance.RequestedIdentifier = device.Address;
            return xcp;
        }

        /// <summary>
        /// Clears the identifier and waits for the disconnection before disposing the XcpController
        /// and the simulation, so neither is disposed under a live connection.
        /// </summary>
        private static void Disconnect(SimulatedController device, XcpController xcp)
        {
            DeviceController.Instance.RequestedIdentifier = null;
            Assert.True(TestPlatform.Until(() => !device.IsConnected));
            xcp.Dispose();
            TestPlatform.Unplug(device);
            device.Dispose();
        }

        [Fact]
        public void LoadsTheEmbeddedA2lSyncsSignalsWritesChangesAndReceivesDaqUpdates()
        {
            var device = TestPlatform.Plug(new SimulatedController("AA:BB:CC:00:08:21"));
            var xcp = Follow(device);

            Assert.True(TestPlatform.Until(() => xcp.ControllerState == XcpController.State.Ready));
            // Cast throws if a signal is not a scalar of double, and ToDictionary throws if two
            // signals share a name.
            var signals = xcp.Signals.Cast<IScalar<double>>().ToDictionary(s => s.Name);
            Assert.Equal(new[] { "Preset1", "Pressure", "Setpoint" }, signals.Keys.OrderBy(n => n));
            // Preset1 must hold the simulated device's preset 1 value in kPa.
            Assert.Equal(device.GetPresetKpa(1), signals["Preset1"].Value);

            // The write must reach the device, after which the signal reports itself synced and
            // DAQ updates must carry the pressure to at least 100.
            signals["Setpoint"].Value = 300;
            Assert.True(TestPlatform.Until(() => device.SetpointKpa == 300));
            Assert.True(TestPlatform.Until(() => signals["Setpoint"].IsSynced));
            Assert.True(TestPlatform.Until(() => signals["Pressure"].Value >= 100));

            Disconnect(device, xcp);
        }

        [Fact]
        public void KeepAliveGoesOutEveryFiveSecondsWhileDaqUpdatesTheSignals()
        {
            var device = TestPlatform.Plug(new StatusCountingController("AA:BB:CC:00:08:23") { RateKpaPerSecond = 20 });
            var xcp = Follow(device);
            Assert.True(TestPlatform.Until(() => xcp.ControllerState == XcpController.State.Ready));

            xcp.Signals.Cast<IScalar<double>>().Single(s => s.Name == "Setpoint").Value = 300;
            // At a five-second period the status command goes out at about 5 s and next at about
            // 10 s, so eight seconds allow exactly one. The count covers every write since the
            // simulation was made, so status commands sent while connecting would also fail it.
            Thread.Sleep(8000);
            Assert.Equal(1, device.StatusRequests);

            Disconnect(device, xcp);
        }

        [Fact]
        public async Task DeviceWithoutA2lReportsIt()
        {
            var device = TestPlatform.Plug(new SimulatedController("AA:BB:CC:00:08:22") { A2l = null });
            var xcp = Follow(device);

            // Without an A2L the state must reach LoadingSignals, so the test waits for that
            // instead of Ready.
            Assert.True(TestPlatform.Until(() => xcp.ControllerState == XcpController.State.LoadingSignals));
            // Update must throw with exactly this message, and no signals may be loaded.
            var error = await Assert.ThrowsAsync<InvalidOperationException>(xcp.Update);
            Assert.Equal("Embedded firmware has no A2L file.", error.Message);
            Assert.Empty(xcp.Signals);

            Disconnect(device, xcp);
        }

        /// <summary>Counts the GET_STATUS commands that reach it over XCP.</summary>
        private class StatusCountingController : SimulatedController
        {
            /// <summary>
            /// Bumped with Interlocked so concurrent writes cannot lose a count.
            /// </summary>
            private int statusRequests;

            public StatusCountingController(string address)
                : base(address)
            {
            }

            public int StatusRequests => this.statusRequests;

            public override bool OnWrite(UUID service, UUID characteristic, byte[] value)
            {
                // UUIDs are compared by their string forms; only writes on the bootloader data
                // characteristic whose first byte is 0xFD are counted.
                if (characteristic.ToString() == AirUuids.BootloaderDataUuid.ToString() && value[0] == 0xFD)
                {
                    Interlocked.Increment(ref this.statusRequests);
                }

                // Every write, counted or not, is still passed on to the base simulation.
                return base.OnWrite(service, characteristic, value);
            }
        }
    }
}
