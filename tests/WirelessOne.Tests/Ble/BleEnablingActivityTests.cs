/*
 * Starts the app host with no simulated controllers and the declining flag, then checks that the
 * splash reports Bluetooth off and still moves on to the device list.
 */
using System;
using Android.Bluetooth;
using AndroidHost;
using SimulatedDevices;
using Xunit;

namespace WirelessOne.Tests.Ble
{
    public class BleEnablingActivityTests : IDisposable
    {
        [Fact]
        public void SplashGoesOnToTheDeviceListWhenTheUserDeclinesToTurnBluetoothOn()
        {
            TestPlatform.Start();
            using var host = new Host(new SimulatedController[0], "--forget", "--decline-bluetooth");

            var screen = host.Screen();
            Assert.Contains("bluetooth off", screen);
            Assert.Contains("activity SplashActivity", screen);
            // Until waits for the screen text to contain the fragment name and returns that
            // screen.
            screen = TestPlatform.Until(host, "fragment DeviceListFragment");
            Assert.Contains("bluetooth off", screen);
        }

        /// <summary>The adapter back on for the other tests.</summary>
        public void Dispose() => BluetoothSimulation.Enabled = true;
    }
}
