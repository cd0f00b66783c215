using System;
using System.IO;
using System.Linq;
using System.Threading;
using Android;
using Android.App;
using Android.Bluetooth;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using AndroidHost;
using FenvoVex.IO.BLE;
using FenvoVex.Platforms;
using Xunit;

namespace WirelessOne.Tests
{
    /// <summary>
    /// Sets up the Android stand-in once per process as the app's start does (application context, UI thread,
    /// the platform and the device controller), and plugs simulated peripherals in and out.
    /// </summary>
    public static class TestPlatform
    {
        private static readonly object Gate = new object();
        private static bool started;

        public static void Start()
        {
            lock (Gate)
            {
                // At each start, the location permission the device list asks for is granted as a user who allows it would.
                Array.ForEach(new[] { Manifest.Permission.AccessCoarseLocation, Manifest.Permission.AccessFineLocation }, p => ActivityCompat.Answers[p] = Permission.Granted);
                if (started)
                {
                    return;
                }

                started = true;
                Environment.SetEnvironmentVariable("ANDROID_SHARED_PREFS", Path.Combine(Path.GetTempPath(), $"wirelessone-tests-{Environment.ProcessId}.xml"));
                Resources.Register(typeof(ValraDor.Resource));
                if (Application.Context == null)
                {
                    new Application(IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
                }

                // As WirelessOneApplication.OnCreate does on the UI thread, when nothing has set the platform yet.
                OnUiThread(() =>
                {
                    if (Platform.Manager == null)
                    {
                        Platform.Manager = new PlatformManager();
                        DeviceController.Instance = new DeviceController();
                    }
                });
            }
        }

        /// <summary>
        /// Runs code on the UI thread, as the app's lifecycle calls run. Loops that never end (a DeviceController's
        /// UpdateLoop is an async void) must start here: xunit waits for the async voids begun on a test's own thread.
        /// </summary>
        public static T OnUiThread<T>(Func<T> function) => Looper.MainLooper.Send(function);

        public static void OnUiThread(Action action) => Looper.MainLooper.Send(action);

        /// <summary>Plugs a peripheral in and lets the app's BLE manager find it with a short scan.</summary>
        public static T Plug<T>(T peripheral)
            where T : SimulatedPeripheral
        {
            Start();
            BluetoothSimulation.Plug(peripheral);
            var ble = Platform.Manager.Ble;
            ble.StartScan();
            Until(() => ble.Devices.Any(d => d.Identifier == peripheral.Address));
            ble.StopScan();
            return peripheral;
        }

        public static void Unplug(SimulatedPeripheral peripheral) => BluetoothSimulation.Unplug(peripheral);

        /// <summary>Waits until the condition holds; false if it did not within the time.</summary>
        public static bool Until(Func<bool> condition, int timeoutMs = 5000)
        {
            var deadline = DateTime.UtcNow.AddMilliseconds(timeoutMs);
            while (!condition())
            {
                if (DateTime.UtcNow > deadline)
                {
                    return false;
                }

                Thread.Sleep(10);
            }

            return true;
        }

        /// <summary>Taps the device list's row of the named controller in the host.</summary>
        public static string TapRow(Host host, string name)
        {
            var screen = Until(host, $"deviceName \"{name}\"");
            var row = screen.Substring(0, screen.IndexOf($"deviceName \"{name}\""));
            row = row.Substring(row.LastIndexOf('#') + 1);
            return host.Run("item deviceListView " + row.Substring(0, row.IndexOf(' ')));
        }

        /// <summary>Lets time pass in the host until its screen shows the text, and returns that screen.</summary>
        public static string Until(Host host, string text, int seconds = 15)
        {
            var screen = host.Screen();
            for (var end = DateTime.UtcNow.AddSeconds(seconds); !screen.Contains(text) && DateTime.UtcNow < end;)
            {
                screen = host.Run("wait 0.2");
            }

            Shows(text, screen);
            return screen;
        }

        public static void Shows(string text, string screen) => Assert.True(screen.Contains(text), $"Not on the screen: {text}\n{screen}");
    }
}
