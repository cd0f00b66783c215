/*
 * A BleDeviceFragment subclass records each overridden callback by name in a lock-guarded list,
 * and the test follows one connection through it using the app's shared DeviceController. Setting
 * the requested identifier must lead to setup, enable and a read from the device, and a requested
 * GUI update then leads to a write to it. Clearing the identifier must disable the screen and drop
 * the connection, and Destroy must end with nullify.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenvoVex.IO.BLE;
using ValraDor.IO.BLE.Controls;
using WirelessOne.Tests.Ble;
using Xunit;

namespace WirelessOne.Tests.Library
{
    public class BaseScreenTests
    {
        [Fact]
        public void FragmentFollowsTheControllersConnection()
        {
            var peripheral = TestPlatform.Plug(new TestPeripheral("AA:BB:CC:00:08:11", "Screen device"));
            var screen = new Screen();
            screen.Initialize();

            DeviceController.Instance.RequestedIdentifier = peripheral.Address;
            // TestPlatform.Until returns false on timeout, so Assert.True turns a missing callback
            // into a failure.
            Assert.True(TestPlatform.Until(() => screen.Calls.Contains("from")));
            screen.Update();
            Assert.True(TestPlatform.Until(() => screen.Calls.Contains("to")));
            // Only the first four calls are checked, so later calls do not break the order test.
            Assert.Equal(new[] { "setup Screen device", "enable", "from", "to" }, screen.Calls.Take(4));

            DeviceController.Instance.RequestedIdentifier = null;
            Assert.True(TestPlatform.Until(() => screen.Calls.Contains("disable")));
            Assert.True(TestPlatform.Until(() => !peripheral.IsConnected));
            screen.Destroy();
            Assert.Equal("nullify", screen.Calls.Last());
            TestPlatform.Unplug(peripheral);
        }

        private class Screen : BleDeviceFragment
        {
            private readonly List<string> calls = new List<string>();

            /// <summary>
            /// Returns a copy taken under the lock, so the test can enumerate it while callbacks
            /// add from other threads.
            /// </summary>
            public List<string> Calls
            {
                get
                {
                    lock (this.calls)
                    {
                        return this.calls.ToList();
                    }
                }
            }

            public void Update() => this.RequestGuiUpdate();

            protected override void NullifyCharacteristics() => this.Add("nullify");

            protected override void SetupCharacteristics(IBleDevice device) => this.Add("setup " + device.Name);

            protected override void DisableGui() => this.Add("disable");

            protected override void EnableGui() => this.Add("enable");

            protected override Task<bool> SynchronizeFromDevice()
            {
                this.Add("from");
                return Task.FromResult(true);
            }

            protected override Task SynchronizeToDevice()
            {
                this.Add("to");
                return Task.CompletedTask;
            }

            /// <summary>
            /// The same lock as the getter guards every add.
            /// </summary>
            private void Add(string call)
            {
                lock (this.calls)
                {
                    this.calls.Add(call);
                }
            }
        }
    }
}
