using System;
using System.Threading;
using AndroidHost;
using FenvoVex.Packages;
using SimulatedDevices;
using WirelessOneDroid;
using Xunit;

namespace WirelessOne.Tests.App
{
    /// <summary>
    /// The app's jobs, each driven through its host with typed touches on a simulated controller.
    /// </summary>
    public class AppJobTests
    {
        [Fact]
        public void StartShowsSplashWithBluetoothEnabledThenDeviceList()
        {
            using var host = Start(new SimulatedController(Address));
            var splash = host.Screen();

            Assert.Contains("bluetooth on", splash);
            Assert.Contains("activity SplashActivity", splash);
            Until(host, "fragment DeviceListFragment");
        }

        [Fact]
        public void DeviceListShowsFoundDevicesPullsToRefreshAndIsRebuilt()
        {
            var controller = new SimulatedController(Address);
            using var host = Start(controller);
            Until(host, "deviceStatus \"Tap to connect\"");

            Assert.Contains("[refreshing]", host.Run("tap deviceListSwipeRefresh"));
            controller.Name = "WirelessONE Garage";
            Assert.DoesNotContain("Garage", host.Run("screen"));
            Until(host, "deviceName \"WirelessONE Garage\"", 12);
        }

        [Fact]
        public void ConnectAsksForPairingSavesTheDeviceAndSecondTapForgetsIt()
        {
            var controller = new SimulatedController(Address);
            using var host = Start(controller);
            Until(host, "Tap to connect");

            Assert.Contains("dialog \"Enable Pairing\"", host.Run("item deviceListView 0"));
            host.Run("dialog positive");
            Until(host, "reportStatus \"Connected to WirelessONE\"");
            Assert.Contains("deviceStatus \"Connected\"", host.Run("hold toolbar"));
            host.Run("item deviceListView 0");
            Until(host, "Tap to connect");
            Assert.False(controller.IsConnected);
        }

        [Fact]
        public void SavedDeviceReconnectsOnNextStartAndLinkDropsWhenLastScreenStops()
        {
            var controller = new SimulatedController(Address);
            using (var first = Connected(controller))
            {
                Assert.Equal("quit", first.Run("quit"));
                Assert.False(controller.IsConnected);
            }

            using var host = Start(controller, false);
            Until(host, "reportStatus \"Connected to WirelessONE\"");
            Assert.True(controller.IsConnected);
        }

        [Fact]
        public void PressureControlSendsATypedValueAndShowsThePressureWhileTheCompressorRuns()
        {
            var controller = new SimulatedController(Address) { RateKpaPerSecond = 20 };
            using var host = Connected(controller);

            host.Run("type pressureValue 20");
            Until(host, "reportStatus \"Current Pressure: ");
            Assert.Equal(138, controller.SetpointKpa);
        }

        [Fact]
        public void PresetFirstTapHighlightsAndSecondTapApplies()
        {
            var controller = new SimulatedController(Address);
            using var host = Connected(controller);

            Assert.Contains("presetName2 \"Tap again to apply\"", host.Run("tap preset2Layout"));
            host.Run("tap preset2Layout");
            Assert.True(Wait(() => controller.ActivePreset == 2));
            Assert.Equal(controller.GetPresetKpa(2), controller.SetpointKpa);
        }

        [Fact]
        public void SettingsWriteTheUnitsToTheControllerAndKeepTheScreenOn()
        {
            var controller = new SimulatedController(Address);
            using var host = Connected(controller);

            Assert.Contains("preference pcuListPreference \"Pressure units\" = PSI", host.Run("menu nav_settings"));
            host.Run("pref pcuListPreference bar");
            Assert.True(Wait(() => controller.Units == 1));
            Assert.Contains("activity MainActivity [keep screen on]", host.Run("pref preventScreenLockPreference true"));
            Assert.Contains("pressureValueUnitTag \"bar\"", host.Run("menu nav_pressure_control"));
        }

        [Fact]
        public void TroubleshootListsCodesShowsDetailsClearsAndShowsUsage()
        {
            var controller = new SimulatedController(Address);
            controller.SetTroubleCode(2, true, false);
            using var host = Connected(controller);

            Assert.Contains("\"Compressor run time exceeded C0102\"", host.Run("menu nav_troubleshoot"));
            host.Run("item TestFailedLayout 0");
            Until(host, "\"The compressor ran longer than allowed");
            Assert.Contains("dialog \"Clear Errors\"", host.Run("tap ClearMenu"));
            host.Run("dialog positive");
            Assert.True(Wait(() => !controller.IsTroubleCodeSet(2, false)));
            host.Run("tap usageDataButton");
            Until(host, "dialog \"Usage Data\" \"Battery Count: 1");
        }

        [Fact]
        public void AboutShowsVersionsAndTheDeviceDetails()
        {
            using var host = Connected(new SimulatedController(Address));

            var about = host.Run("menu nav_about");
            Assert.Contains("appVersionLabel \"App version: 1.0\"", about);
            Until(host, "softwareVersionLabel \"Software revision: 1.4.0\"").Contains("firmwareVersionLabel \"Firmware revision: 1.2.0\"");
            var details = host.Run("tap detailButton");
            Assert.Contains("MCP Bootloader P/N: MCP-BL-100", details);
            Assert.Contains("Device Build: SIM-000001", details);
        }

        [Fact]
        public void UpdatePromptShowsWhenTheControllerFirmwareIsOlder()
        {
            using var host = Connected(new SimulatedController(Address) { SoftwareRevision = "1.3.0" });

            Until(host, "dialog \"Update Firmware\" \"A important firmware update is available. Please update as soon as possible.\" [positive Update] [neutral Dismiss]");
        }

        [Fact]
        public void NavigationByDrawerToolbarBackAndInstructions()
        {
            var controller = new SimulatedController(Address);
            using var host = Connected(controller);

            Assert.Contains("menu nav_about \"About\"", host.Run("menu"));
            Assert.DoesNotContain("menu nav_about", host.Run("back"));
            Assert.Contains("fragment AboutFragment", host.Run("menu nav_about"));
            Assert.Contains("fragment PressureControlFragment", host.Run("back"));
            Assert.Contains("fragment DeviceListFragment", host.Run("hold toolbar"));
            Assert.Contains("fragment PressureControlFragment", host.Run("tap toolbar"));
            Assert.Contains("activity FirmwareUpdateActivity", host.Run("menu nav_firmware"));
            Assert.Contains("activity MainActivity", host.Run("up"));
            Assert.Contains("intent android.intent.action.VIEW https://www.vendor.example/products/compressor-systems/controller/", host.Run("menu nav_instructions"));
            Assert.Contains("no activity", host.Run("back"));
            Assert.True(Wait(() => !controller.IsConnected));
        }

        private const string Address = "C0:FF:EE:00:00:01";

        /// <summary>Starts the app on the controller; fresh: without a saved device, settings or pairings.</summary>
        private static Host Start(SimulatedController controller, bool fresh = true)
        {
            TestPlatform.Start();
            return fresh ? new Host(new[] { controller }, "--forget") : new Host(new[] { controller });
        }

        /// <summary>Starts the app and connects the controller from the device list.</summary>
        private static Host Connected(SimulatedController controller)
        {
            var host = Start(controller);
            Until(host, "Tap to connect");
            host.Run("item deviceListView 0");
            host.Run("dialog positive");
            Until(host, "reportStatus \"Connected to WirelessONE\"");
            return host;
        }

        /// <summary>Lets time pass until the screen shows the text, and returns that screen.</summary>
        private static string Until(Host host, string text, int seconds = 15)
        {
            var screen = host.Screen();
            for (var end = DateTime.UtcNow.AddSeconds(seconds); !screen.Contains(text) && DateTime.UtcNow < end;)
            {
                screen = host.Run("wait 0.2");
            }

            Assert.True(screen.Contains(text), $"Not on the screen: {text}\n{screen}");
            return screen;
        }

        private static bool Wait(Func<bool> condition) => TestPlatform.Until(condition, 10000);
    }
}
