/*
 * Drives the whole app inside a Host by text commands and reads its screens back as text. The
 * update test taps the simulated controller's row, accepts the prompts and starts the update. It
 * then advances the host half a second at a time until the screen says the update is complete, and
 * checks that progress only rose, that programming reported success and that the controller now
 * reports the new revision. The asset test points the resource directory at the temporary folder
 * so the package cannot be found, and expects a null package with exactly one IOException reaching
 * a capturing logger.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Android.Content.Res;
using Android.OS;
using AndroidHost;
using FenvoVex.Logging;
using SimulatedDevices;
using WirelessOneDroid.FirmwareUpdates;
using Xunit;
using static WirelessOne.Tests.TestPlatform;

namespace WirelessOne.Tests.Firmware
{
    /// <summary>
    /// The update job through the host: the service, its binder and the screen flashing the simulated controller.
    /// </summary>
    public class FirmwareUpdateTests
    {
        [Fact]
        public void Update_screen_flashes_both_processors_and_the_controller_comes_back_up_to_date()
        {
            // Bootloaders newer than 1.2 take the current key pair.
            var controller = new SimulatedController("C0:FF:EE:00:00:07", "WirelessONE Update") { SoftwareRevision = "1.3.0", FirmwareRevision = "2.0.0" };
            // The query answers match the revisions set above; the one under 0xA1 is checked again
            // after the update.
            controller.QueryStrings[0xA1] = "1.3.0";
            controller.QueryStrings[0x91] = "2.0.0";
            TestPlatform.Start();
            var host = new Host(new[] { controller }, "--forget");
            // TapRow takes the row number between the last '#' and the first space before the
            // name: a screen holding #3 deviceName "X" leads to the command item deviceListView 3.
            TestPlatform.TapRow(host, "WirelessONE Update");
            host.Run("dialog positive");
            // The update dialog gets up to 30 s to show, longer than the default 15 s.
            Until(host, "dialog \"Update Firmware\"", 30);
            host.Run("dialog positive");
            // The trailing newline requires the button's text to end at Start.
            Until(host, "updateStartButton \"Start\"\n");

            host.Run("tap updateStartButton");
            var screens = new List<string>();
            // With no screens yet, the null-conditional gives null and ?? true keeps the loop
            // going. It stops at the first screen containing the completion text, and fails after
            // 150 s of real time with the last screen as the message.
            for (var end = DateTime.UtcNow.AddSeconds(150); !screens.LastOrDefault()?.Contains("update is complete") ?? true;)
            {
                Assert.True(DateTime.UtcNow < end, screens.LastOrDefault());
                screens.Add(host.Run("wait 0.5"));
            }

            var progress = screens.SelectMany(s => Regex.Matches(s, "flashProgressBar \"(\\d+)\"").Select(m => int.Parse(m.Groups[1].Value))).ToList();
            // Progress values, in the order the screens showed them, must never fall: 10,40,40,95
            // passes, 10,50,30 fails.
            Assert.Equal(progress.OrderBy(p => p), progress);
            Assert.True(progress.Last() >= 95, string.Join(",", progress));
            Assert.Contains(screens, s => s.Contains("flashStatusTextView \"Programming completed successfully. Resetting.\""));
            // One tuple compares all three at once: software revision, the 0xA1 answer and the
            // mode.
            Assert.Equal(("1.4.0", "1.4.0", (byte)0), (controller.SoftwareRevision, controller.QueryStrings[0xA1], controller.Mode));

            // After leaving the update screen, the host must show the controller connected again
            // and raise no dialog over the next two seconds.
            host.Run("tap updateCancelButton1");
            Until(host, "reportStatus \"Connected to WirelessONE Update\"");
            Assert.DoesNotContain("dialog", host.Run("wait 2"));
            host.Dispose();
        }

        [Fact]
        public void A_missing_package_asset_is_reported()
        {
            var logged = new List<Exception>();
            var log = new Log(logged);
            // Kept so the finally block restores it for other tests that load the real assets.
            var assets = Resources.BaseDirectory;
            try
            {
                // On the UI thread, as the service reads it; Output's first use starts an endless async loop that
                // a test's own context would wait for.
                Resources.BaseDirectory = Path.GetTempPath();
                // Send runs the lambda on the UI thread and returns its result, which must be null
                // for a missing file.
                Assert.Null(Looper.MainLooper.Send(() =>
                {
                    Output.ActiveLogs.Add(log);
                    return FirmwareUpdateAssetManager.GetAssetPackage("WirelessONE Package.pkg", new FirmwareUpdateService());
                }));
            }
            finally
            {
                Resources.BaseDirectory = assets;
                Output.ActiveLogs.Remove(log);
            }

            // Exactly one exception must reach the log, of IOException or a subtype.
            Assert.IsAssignableFrom<IOException>(Assert.Single(logged));
        }

        /// <summary>
        /// Ignores plain lines and keeps only the exceptions, in the order they are written.
        /// </summary>
        private class Log : IOutputLogger
        {
            private readonly List<Exception> logged;

            public Log(List<Exception> logged)
            {
                this.logged = logged;
            }

            public void WriteLine(OutputChannel channel, string line)
            {
            }

            public void WriteException(OutputChannel channel, string message, Exception e) => this.logged.Add(e);
        }
    }
}
