/*
 * Drives the whole app through a Host built over simulated controllers, issuing text commands such
 * as tap, hold, type, menu, pref, dialog, back and wait, and checking the text each command
 * returns or the controller's own state. Start prepares the platform and creates the host, with
 * --forget for a fresh run. Connected goes further: it taps the controller's row and accepts the
 * pairing dialog until the connected status appears. Each test owns its host through using, so the
 * host is disposed when the test ends, and two tests reuse one controller across two hosts to
 * check what a restart keeps. Controller state that follows a touch is checked through Wait rather
 * than read once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.Runtime;
using Android.Support.V4.App;
using AndroidHost;
using FenvoVex.Packages;
using SimulatedDevices;
using WirelessOneDroid;
using WirelessOneDroid.Fragments;
using WirelessOnePortable;
using Xunit;
using static WirelessOne.Tests.TestPlatform;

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
            // The splash screen is captured at once, before it hands over to the device list, so
            // the Bluetooth state and the splash activity are checked on that first screen.
            using var host = Start(new SimulatedController(Address, Name));
            var splash = host.Screen();

            Shows("bluetooth on", splash);
            Shows("activity SplashActivity", splash);
            Until(host, "fragment DeviceListFragment");
        }

        [Fact]
        public void LeavingTheSplashDuringItsWaitOpensNothing()
        {
            using var host = Start(new SimulatedController(Address, Name));

            // Back during the splash leaves no activity, and a further wait of 5 must still open
            // nothing, so whatever the splash was about to open must not open once it is left.
            Shows("no activity", host.Run("back"));
            Shows("no activity", host.Run("wait 5"));
        }

        [Fact]
        public void DeviceListOpenedAgainKeepsOneRefreshTimer()
        {
            using var host = Start(new SimulatedController(Address, Name));
            Until(host, "fragment DeviceListFragment");
            // The list has been showing for a while before it is reopened from the drawer, so the
            // reopening happens while its refresh is already under way.
            host.Run("wait 3");

            host.Run("menu nav_devices");
            // The fragment instance is kept, and after another wait of 8 the list must still be
            // the very same object, which Assert.Same checks by reference.
            var list = DeviceList(host);
            host.Run("wait 8");
            Assert.Same(list, DeviceList(host));
        }

        [Fact]
        public void DeviceListShowsFoundDevicesPullsToRefreshAndIsRebuilt()
        {
            var controller = new SimulatedController(Address, Name);
            using var host = Start(controller);
            Until(host, "deviceStatus \"Tap to connect\"");

            Shows("[refreshing]", host.Run("tap deviceListSwipeRefresh"));
            controller.Name = "WirelessONE Garage";
            // Right after the rename the new name must not be on screen yet; only a later rebuild
            // of the list, waited for with a limit of 12, may show it.
            Assert.DoesNotContain("Garage", host.Run("screen"));
            Until(host, "deviceName \"WirelessONE Garage\"", 12);
        }

        [Fact]
        public void ADeniedLocationPermissionIsExplainedBeforeItIsAskedAgain()
        {
            // Answers is cleared between TestPlatform.Start and creating the host, which is why
            // this test builds its Host itself instead of calling Start; answers recorded before
            // it cannot settle the permission request.
            TestPlatform.Start();
            ActivityCompat.Answers.Clear();
            using var host = new Host(new[] { new SimulatedController(Address, Name) }, "--forget");
            Until(host, "dialog \"Allow ");

            // Refusing the permission and then opening the device list shows a snackbar explaining
            // it, and acting on the snackbar brings back the same permission dialog.
            host.Run("dialog negative");
            Shows("snackbar \"Location access is required", host.Run("menu nav_devices"));
            Shows("dialog \"Allow ", host.Run("snackbar"));
        }

        [Fact]
        public void ConnectAsksForPairingSavesTheDeviceAndSecondTapForgetsIt()
        {
            var controller = new SimulatedController(Address, Name);
            using var host = Start(controller);
            Until(host, "Tap to connect");

            // The first tap on the row raises the pairing dialog; after accepting it the device is
            // saved, and a second tap on the same row disconnects it, which the controller's
            // IsConnected confirms.
            Shows("dialog \"Enable Pairing\"", TapRow(host, Name));
            host.Run("dialog positive");
            Until(host, "reportStatus \"Connected to WirelessONE");
            // Holding the toolbar opens the device list, where the row's status can be read while
            // connected.
            Shows("deviceStatus \"Connected\"", host.Run("hold toolbar"));
            TapRow(host, Name);
            Until(host, "Tap to connect");
            Assert.False(controller.IsConnected);
        }

        [Fact]
        public void SavedDeviceReconnectsOnNextStartAndLinkDropsWhenLastScreenStops()
        {
            var controller = new SimulatedController(Address, Name);
            // The first host connects, saves the device and quits; quitting must already have
            // dropped the link before the host is disposed.
            using (var first = Connected(controller))
            {
                Assert.Equal("quit", first.Run("quit"));
                Assert.False(controller.IsConnected);
            }

            // Started without --forget, so the device saved by the first host is kept and the app
            // must reconnect on its own, with no tap on a row.
            using var host = Start(controller, false);
            Until(host, "reportStatus \"Connected to WirelessONE");
            Assert.True(controller.IsConnected);
        }

        [Fact]
        public void PressureControlSendsATypedValueAndShowsThePressureWhileTheCompressorRuns()
        {
            var controller = new SimulatedController(Address, Name) { RateKpaPerSecond = 20 };
            using var host = Connected(controller);

            host.Run("type pressureValue 20");
            Until(host, "reportStatus \"Current Pressure: ");
            // The typed 20 is in the default PSI units and reaches the controller in kPa: 20 ×
            // 6.895 ≈ 137.9, rounded to 138.
            Assert.Equal(138, controller.SetpointKpa);
        }

        [Fact]
        public void PresetFirstTapHighlightsAndSecondTapApplies()
        {
            var controller = new SimulatedController(Address, Name);
            using var host = Connected(controller);

            // The first tap only highlights the preset and asks for another; only the second makes
            // it the controller's active preset with that preset's value as the setpoint.
            Shows("presetName2 \"Tap again to apply\"", host.Run("tap preset2Layout"));
            host.Run("tap preset2Layout");
            Assert.True(Wait(() => controller.ActivePreset == 2));
            Assert.Equal(controller.GetPresetKpa(2), controller.SetpointKpa);
        }

        [Fact]
        public void SettingsWriteTheUnitsToTheControllerAndKeepTheScreenOn()
        {
            var controller = new SimulatedController(Address, Name);
            using var host = Connected(controller);

            // PSI is the default unit; choosing bar must reach the controller as Units 1, and the
            // pressure screen must then label its value in bar.
            Shows("preference pcuListPreference \"Pressure units\" = PSI", host.Run("menu nav_settings"));
            host.Run("pref pcuListPreference bar");
            Assert.True(Wait(() => controller.Units == 1));
            // Turning on the keep-screen-on preference marks the current activity at once.
            Shows("activity MainActivity [keep screen on]", host.Run("pref preventScreenLockPreference true"));
            Shows("pressureValueUnitTag \"bar\"", host.Run("menu nav_pressure_control"));
        }

        [Fact]
        public void TroubleshootListsCodesShowsDetailsClearsAndShowsUsage()
        {
            var controller = new SimulatedController(Address, Name);
            // Codes 2 and 3 are set with opposite flags, and each must appear in the list with its
            // own name and code.
            controller.SetTroubleCode(2, true, false);
            controller.SetTroubleCode(3, false, true);
            using var host = Connected(controller);

            var codes = host.Run("menu nav_troubleshoot");
            Shows("\"Compressor run time exceeded C0102\"", codes);
            Shows("\"Exhaust valve fault V0201\"", codes);
            // Tapping the first failed-test row opens that code's description.
            host.Run("item TestFailedLayout 0");
            Until(host, "\"The compressor ran longer than allowed");
            Shows("dialog \"Clear Errors\"", host.Run("tap ClearMenu"));
            host.Run("dialog positive");
            // Clearing is checked on the controller through Wait, since the write arrives after
            // the dialog closes.
            Assert.True(Wait(() => !controller.IsTroubleCodeSet(2, false)));
            host.Run("tap usageDataButton");
            Until(host, "dialog \"Usage Data\" \"Battery Count: 1");
        }

        [Fact]
        public void AboutShowsVersionsAndTheDeviceDetails()
        {
            // An 18-character part number leaves one NUL at the end of the 20-byte query reply.
            var controller = new SimulatedController(Address, Name);
            controller.QueryStrings[0x90] = "MCP-BL-100-REV-A01";
            using var host = Connected(controller);

            var about = host.Run("menu nav_about");
            Shows("appVersionLabel \"App version: 1.0\"", about);
            // The software revision appears later than the screen opens, so the screen that Until
            // returns is the one checked for the firmware revision as well.
            Shows("firmwareVersionLabel \"Firmware revision: 1.2.0\"", Until(host, "softwareVersionLabel \"Software revision: 1.4.0\""));
            var details = host.Run("tap detailButton");
            // The newline right after the part number shows that the reply's trailing NUL is not
            // carried into the text.
            Shows("MCP Bootloader P/N: MCP-BL-100-REV-A01\n", details);
            Shows("Device S/N: SIM-000001", details);
        }

        [Fact]
        public void UpdatePromptShowsWhenTheControllerFirmwareIsOlder()
        {
            // 1.3.0 is older than the 1.4.0 shown for a default controller, which raises the
            // regular prompt with a neutral Dismiss.
            using var host = Connected(new SimulatedController(Address, Name) { SoftwareRevision = "1.3.0" });

            Until(host, "dialog \"Update Firmware\" \"A important firmware update is available. Please update as soon as possible.\" [positive Update] [neutral Dismiss]");
        }

        [Fact]
        public void NavigationByDrawerToolbarBackAndInstructions()
        {
            var controller = new SimulatedController(Address, Name);
            using var host = Connected(controller);

            Shows("menu nav_about \"About\"", host.Run("menu"));
            // Back closes the open drawer before it leaves any screen.
            Assert.DoesNotContain("menu nav_about", host.Run("back"));
            Shows("fragment AboutFragment", host.Run("menu nav_about"));
            Shows("fragment PressureControlFragment", host.Run("back"));
            // Holding the toolbar goes to the device list and tapping it returns to pressure
            // control, while the firmware entry opens another activity that up returns from.
            Shows("fragment DeviceListFragment", host.Run("hold toolbar"));
            Shows("fragment PressureControlFragment", host.Run("tap toolbar"));
            Shows("activity FirmwareUpdateActivity", host.Run("menu nav_firmware"));
            Shows("activity MainActivity", host.Run("up"));
            // The instructions entry hands a VIEW intent to the system instead of opening a screen
            // of the app.
            Shows("intent android.intent.action.VIEW https://www.vendor.example/products/compressor-systems/controller/", host.Run("menu nav_instructions"));
            // Back from the last screen ends the app, and the link must drop with it.
            Shows("no activity", host.Run("back"));
            Assert.True(Wait(() => !controller.IsConnected));
        }

        [Fact]
        public void SplashAppliesTheSavedKeepScreenOnSetting()
        {
            var controller = new SimulatedController(Address, Name);
            // The first host only saves the preference; the second, started without --forget, must
            // apply it as soon as the splash appears.
            using (var first = Start(controller))
            {
                Until(first, "fragment DeviceListFragment");
                first.Run("menu nav_settings");
                first.Run("pref preventScreenLockPreference true");
            }

            using var host = Start(controller, false);
            Shows("activity SplashActivity [keep screen on]", host.Screen());
        }

        [Fact]
        public void AConnectionThatDoesNotGetReadyIsCancelledFromItsDialog()
        {
            // With Pairable off the connection never gets ready, leaving the Connecting dialog on
            // screen.
            var controller = new SimulatedController(Address, Name) { Pairable = false };
            using var host = Start(controller);
            Until(host, "Tap to connect");

            TapRow(host, Name);
            host.Run("dialog positive");
            Until(host, "dialog \"\" \"Connecting...\"");
            // Back cancels the attempt: the dialog goes, the link is dropped and the device list
            // stays.
            Assert.DoesNotContain("Connecting...", host.Run("back"));
            Assert.True(Wait(() => !controller.IsConnected));
            Shows("fragment DeviceListFragment", host.Screen());
        }

        [Fact]
        public void UpAndDownStepTheValueByTapAndHoldAndOutOfRangeValuesAreRefused()
        {
            var controller = new SimulatedController(Address, Name);
            using var host = Connected(controller);

            // A tap steps the value by 1 and a hold keeps stepping, here up to 3; a tap down then
            // gives 2, sent as 2 × 6.895 ≈ 13.8, rounded to 14.
            Shows("pressureValue \"1\"", host.Run("tap upButton"));
            host.Run("hold upButton");
            Until(host, "pressureValue \"3\"");
            Shows("pressureValue \"2\"", host.Run("tap downButton"));
            Assert.True(Wait(() => controller.SetpointKpa == 14));
            // Typing 150 leaves 15, so the field keeps two digits; a lone point is refused with a
            // toast and the last good value 2 stays.
            Shows("pressureValue \"15\"", host.Run("type pressureValue 150"));
            var refused = host.Run("type pressureValue .");
            Shows("toast \"Invalid pressure value.\"", refused);
            Shows("pressureValue \"2\"", refused);
        }

        [Fact]
        public void APresetStoresTheShownValueOnLongPressAndItsDialogEditsNameAndValue()
        {
            var controller = new SimulatedController(Address, Name);
            using var host = Connected(controller);
            host.Run("type pressureValue 30");

            // Holding a preset offers to store the shown value: 30 is stored as 30 × 6.895 ≈
            // 206.8, rounded to 207.
            Shows("dialog \"Adjust Preset\" \"Set the value of Preset 1 to 30?\"", host.Run("hold preset1Layout"));
            host.Run("dialog positive");
            Assert.True(Wait(() => controller.GetPresetKpa(1) == 207));
            // Preset 3's dialog starts from its stored value, 100; saving Trailer and 45 stores 45
            // × 6.895 ≈ 310.3, rounded to 310.
            Shows("presetValueEditText \"100\"", host.Run("tap rightImageButton3"));
            host.Run("type presetNameEditText Trailer");
            host.Run("type presetValueEditText 45");
            host.Run("dialog positive");
            Assert.True(Wait(() => controller.GetPresetName(3) == "Trailer" && controller.GetPresetKpa(3) == 310));
            host.Run("tap rightImageButton3");
            // As in the value field, 999 is cut to 99, and a lone point is refused, so preset 3
            // keeps 310.
            Shows("presetValueEditText \"99\"", host.Run("type presetValueEditText 999"));
            host.Run("type presetValueEditText .");
            Shows("toast \"Invalid pressure value.\"", host.Run("dialog positive"));
            Assert.Equal(310, controller.GetPresetKpa(3));
        }

        [Fact]
        public void ACriticalUpdateDisconnectsWhenDismissed()
        {
            var controller = new SimulatedController(Address, Name) { SoftwareRevision = "1.3.0" };
            // The priority is raised before the tap that connects, so the version check after
            // connecting already sees a critical update.
            using var host = Connected(controller, main => main.VersionInfo.BcpPackageFirmwareVersion.Priority = UpdatePriority.Critical);

            Until(host, "dialog \"Update Firmware\" \"A critical firmware update is required.");
            // Back does not close a critical prompt; only Dismiss does, and it disconnects the
            // controller.
            Shows("dialog \"Update Firmware\"", host.Run("back"));
            host.Run("dialog neutral");
            Assert.True(Wait(() => !controller.IsConnected));
        }

        [Fact]
        public void AnOlderModuleFirmwareGetsTheRegularPrompt()
        {
            var controller = new SimulatedController(Address, Name);
            // The older version gives the regular prompt, whose Dismiss is the negative button
            // rather than the neutral one of the important prompt.
            controller.QueryStrings[0xA1] = "1.3.0";
            using var host = Connected(controller);

            Until(host, "dialog \"Update Firmware\" \"A firmware update is available.\" [positive Update] [negative Dismiss]");
        }

        [Fact]
        public void AnUnreadableFirmwareVersionIsReported()
        {
            // A revision that is not a version number gets a prompt of its own.
            using var host = Connected(new SimulatedController(Address, Name) { SoftwareRevision = "unknown" });

            Until(host, "dialog \"Update Firmware\" \"Unable to determine the firmware version.\"");
        }

        [Fact]
        public void UsageTimesShowWholeHours()
        {
            using var host = Connected(new SimulatedController(Address, Name));
            host.Run("menu nav_troubleshoot");
            var fragment = ((MainActivity)host.Activity).SupportFragmentManager.Fragments.OfType<TroubleshootFragment>().Single();

            // UsageData is set after the fragment is shown, so UsageDataString formats the new
            // value when it is read: 5400 seconds are 1 hour, 30 minutes and 0 seconds.
            WirelessOneDevice.Instance.UsageData.ManifoldOnTimeSeconds = 5400;
            Shows("Manifold Time: 1:30:00", fragment.UsageDataString);
        }

        [Fact]
        public void AWriteTheControllerRefusesIsLoggedAndTheAppCarriesOn()
        {
            // Refusing stays off while Connected runs, so the connection itself succeeds.
            var controller = new RefusingController();
            using var host = Connected(controller);
            var escaped = new List<Exception>();
            // Any exception that reaches the Android unhandled-exception hook is recorded; the
            // handler is removed in finally so later tests do not add to this list.
            EventHandler<RaiseThrowableEventArgs> record = (sender, args) => escaped.Add(args.Exception);
            AndroidEnvironment.UnhandledExceptionRaiser += record;
            try
            {
                controller.Refusing = true;
                host.Run("type pressureValue 20");
                host.Run("wait 4");
                host.Run("menu nav_settings");
                host.Run("pref pcuListPreference bar");
                host.Run("menu nav_troubleshoot");
                host.Run("tap ClearMenu");
                host.Run("dialog positive");
                // Pressure, units and clearing each cause a write the controller refuses, and the
                // waits give their failures time to surface.
                host.Run("wait 1");
            }
            finally
            {
                AndroidEnvironment.UnhandledExceptionRaiser -= record;
            }

            // No exception escaped, and the refused setpoint was never stored, so the controller
            // still holds 0.
            Assert.Empty(escaped);
            Assert.Equal(0, controller.SetpointKpa);
        }

        /// <summary>
        /// Every controller in these tests uses this address, RefusingController included.
        /// </summary>
        private const string Address = "C0:FF:EE:00:00:01";

        /// <summary>The test's controller by name, apart from the devices other tests' scans left in the list.</summary>
        private const string Name = "WirelessONE App";

        /// <summary>Starts the app on the controller; fresh: without a saved device, settings or pairings.</summary>
        private static Host Start(SimulatedController controller, bool fresh = true)
        {
            TestPlatform.Start();
            // --forget is passed only on a fresh start; without it, what an earlier host saved is
            // kept.
            return fresh ? new Host(new[] { controller }, "--forget") : new Host(new[] { controller });
        }

        /// <summary>Starts the app and connects the controller from the device list.</summary>
        private static Host Connected(SimulatedController controller, Action<MainActivity> beforeConnecting = null)
        {
            var host = Start(controller);
            Until(host, "Tap to connect");
            // The hook runs once the row is listed but before it is tapped, so its changes to the
            // main activity are in place when the connection is made.
            beforeConnecting?.Invoke((MainActivity)host.Activity);
            TapRow(host, Name);
            host.Run("dialog positive");
            Until(host, "reportStatus \"Connected to WirelessONE");
            return host;
        }

        /// <summary>
        /// The fragment is looked up on the UI thread, and Single fails unless there is exactly
        /// one.
        /// </summary>
        private static ValraDor.IO.BLE.Controls.DeviceListFragment DeviceList(Host host) =>
            OnUiThread(() => ((MainActivity)host.Activity).SupportFragmentManager.Fragments.OfType<ValraDor.IO.BLE.Controls.DeviceListFragment>().Single());

        /// <summary>
        /// Every controller check in these tests waits with the same limit of 10000.
        /// </summary>
        private static bool Wait(Func<bool> condition) => TestPlatform.Until(condition, 10000);

        /// <summary>A controller that answers every write with a failure status while Refusing is set.</summary>
        private sealed class RefusingController : SimulatedController
        {
            public RefusingController()
                : base(AppJobTests.Address, AppJobTests.Name)
            {
            }

            public bool Refusing { get; set; }

            /// <summary>
            /// While Refusing is set the write reports failure without reaching the base, so
            /// nothing is stored; otherwise the base decides.
            /// </summary>
            public override bool OnWrite(Java.Util.UUID service, Java.Util.UUID characteristic, byte[] value) => !this.Refusing && base.OnWrite(service, characteristic, value);
        }
    }
}
