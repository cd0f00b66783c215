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
            TestPlatform.Start();
            Controller = new SimulatedController("AA:BB:CC:DD:EE:51") { RateKpaPerSecond = 2000 };
            Controller.SetTroubleCode(2, true, false);
            TestPlatform.Plug(Controller);
            Device = TestPlatform.OnUiThread(() => WirelessOneDevice.Instance);
            await Device.SetDeviceIdentifier(Controller.Address);
            await Wait.Until(() => Device.DeviceReady);
            TestFailedWhenReady = Device.Diagnostics.TroubleCodes.Where(p => p.TestFailed).Select(p => (int)p.Index).ToArray();
        }

        public SimulatedController Controller { get; private set; }

        public int[] TestFailedWhenReady { get; private set; }

        public async Task DisposeAsync()
        {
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

    public class ControllerModelTests : IClassFixture<ChosenController>
    {
        private readonly SimulatedController controller;
        private readonly WirelessOneDevice device;
        private readonly ChosenController chosen;

        public ControllerModelTests(ChosenController chosen)
        {
            this.chosen = chosen;
            controller = chosen.Controller;
            device = chosen.Device;
        }

        [Fact]
        public void ChoosingTheDeviceReadsModeMetadataTroubleCodesAndValues()
        {
            Assert.Equal(ApplicationMode.Application, device.CurrentApplicationMode);
            Assert.Equal("1.2.0", device.Metadata.FirmwareRevision);
            Assert.Equal("1.2.0", device.Metadata.McpBootloaderVersion);
            Assert.Equal("1.4.0", device.Metadata.McpVersion);
            Assert.Equal("SIM-000001", device.Metadata.DeviceMetadataSerialNumber);
            Assert.Equal(new[] { 2 }, chosen.TestFailedWhenReady);
            Assert.Equal("Preset 3", device.Preset3.Name);
            Assert.Equal(controller.GetPresetKpa(3), device.Preset3.SetpointKpa);
        }

        [Fact]
        public async Task SetpointWriteMovesTheReportedPressure()
        {
            var compressorSeen = false;
            device.Setpoint.SetpointKpa = controller.CurrentPressureKpa + 300;
            device.Setpoint.ActivePreset = 0;

            await device.Setpoint.Write(false);

            await Wait.Until(() =>
            {
                compressorSeen |= device.Status.IsCompressorOn;
                return device.Status.CurrentPressureKpa == device.Setpoint.SetpointKpa && !device.Status.IsCompressorOn;
            });
            Assert.True(compressorSeen);
        }

        [Fact]
        public async Task PresetAndUnitsWrittenAreReadBackAfterReconnecting()
        {
            device.Preset1.Name = "Towing";
            await device.Preset1.ApplyName(false);
            device.Preset1.SetpointKpa = 414;
            await device.Preset1.ApplyValue(false);
            device.UnitConfig.UnitsConfiguration = WirelessOneEnums.PressureUnits.Bar;
            await device.UnitConfig.Write();
            device.Preset1.Name = null;
            device.Preset1.SetpointKpa = 0;
            device.UnitConfig.UnitsConfiguration = WirelessOneEnums.PressureUnits.Psi;

            await device.SetDeviceIdentifier(null);
            await Wait.Until(() => device.DeviceController.Device == null && !controller.IsConnected);
            await device.SetDeviceIdentifier(controller.Address);
            await Wait.Until(() => device.DeviceReady);

            Assert.Equal("Towing", device.Preset1.Name);
            Assert.Equal(414, device.Preset1.SetpointKpa);
            Assert.Equal(WirelessOneEnums.PressureUnits.Bar, device.UnitConfig.UnitsConfiguration);
            device.UnitConfig.UnitsConfiguration = WirelessOneEnums.PressureUnits.PSI;
            await device.UnitConfig.Write();
            Assert.Equal(0, controller.Units);
        }

        [Fact]
        public async Task TroubleCodeIsReadDetailedAndCleared()
        {
            var code = device.Diagnostics.TroubleCodes.Single(p => p.Index == 4);
            controller.SetTroubleCode(4, false, true);
            await Wait.Until(() => code.Pending);

            await device.Diagnostics.GetDetailedTroubleCode(code);

            Assert.True(code.DetailsPresent);
            Assert.Equal(0x0C, code.StatusMask);
            Assert.Equal(8, code.SnapShotData.Length);

            await device.Diagnostics.ClearTroubleCodes();

            await Wait.Until(() => !code.Pending && device.Diagnostics.TroubleCodes.All(p => !p.TestFailed));
        }

        [Fact]
        public async Task UsageDataIsRead()
        {
            await device.UsageData.ReadUsage();

            Assert.Equal(1u, device.UsageData.IgnitionCount);
            Assert.Equal(controller.CompressorCycleCount, device.UsageData.CompressorCycleCount);
            Assert.Equal(controller.ValveCycleCount, device.UsageData.ValveCycleCount);
        }

        [Fact]
        public async Task QueryWithoutAnswerTimesOutAndTheNextOneIsAnswered()
        {
            var query = new QueryInterface
            {
                QueryCharacteristic = device.DeviceController.Device.Services
                    .Single(p => p.Uuid == AirUuids.ControlServiceUuid).Characteristics
                    .Single(p => p.Uuid == AirUuids.QueryInterfaceUuid),
            };

            await Assert.ThrowsAsync<TimeoutException>(() => query.RequestValue(0x7F, 200));

            Assert.Equal(0xA1, (await query.RequestValue(0xA1, 3000))[0]);
        }

        [Theory]
        [InlineData("1.3.9", UpdatePriority.Important)]
        [InlineData("1.4.0", UpdatePriority.None)]
        [InlineData("1.10.0", UpdatePriority.None)]
        [InlineData(null, UpdatePriority.Error)]
        public void PackagedVersionGivesTheUpdatePriority(string deviceVersion, UpdatePriority expected)
        {
            var xml = "<PackageFirmwareVersion><Version>1.4.0</Version><Priority>Important</Priority></PackageFirmwareVersion>";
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
            var deviceController = TestPlatform.OnUiThread(() => new DeviceController());

            deviceController.RequestedIdentifier = first.Address;
            await Wait.Until(() => deviceController.ControllerState == DeviceController.State.Ready && first.IsConnected);
            deviceController.RequestedIdentifier = second.Address;
            await Wait.Until(() => deviceController.Device?.Identifier == second.Address && !first.IsConnected);
            deviceController.RequestedIdentifier = null;
            await Wait.Until(() => deviceController.Device == null && !second.IsConnected);

            TestPlatform.Unplug(first);
            TestPlatform.Unplug(second);
        }
    }
}
