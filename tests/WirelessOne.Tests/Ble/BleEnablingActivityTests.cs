using System.Collections.Generic;
using Android.App;
using Android.Bluetooth;
using Android.Content;
using Android.OS;
using ValraDor.IO.BLE;
using Xunit;

namespace WirelessOne.Tests.Ble
{
    public class BleEnablingActivityTests
    {
        [Fact]
        public void AsksToTurnBluetoothOnAndReportsTheAnswer()
        {
            TestPlatform.Start();
            var previousHost = Application.Host;
            var user = new EnableAnswer();
            Application.Host = user;
            try
            {
                var activity = new EnablingActivity();
                Assert.True(Enable(activity));
                Assert.Empty(user.Requests);

                BluetoothSimulation.Enabled = false;
                Assert.False(Enable(activity));

                user.Agrees = true;
                Assert.True(Enable(activity));
                Assert.Equal(new[] { BluetoothAdapter.ActionRequestEnable, BluetoothAdapter.ActionRequestEnable }, user.Requests);
            }
            finally
            {
                Application.Host = previousHost;
                BluetoothSimulation.Enabled = true;
            }
        }

        private static bool Enable(BleEnablingActivity activity)
        {
            var answer = TestPlatform.OnUiThread(() => activity.EnableBluetooth());
            Assert.True(answer.Wait(5000));
            return answer.Result;
        }

        private class EnablingActivity : BleEnablingActivity
        {
        }

        /// <summary>Answers the system's "turn Bluetooth on?" request as the user would.</summary>
        private class EnableAnswer : IAppHost
        {
            public bool Agrees { get; set; }

            public List<string> Requests { get; } = new List<string>();

            public void StartActivity(Activity from, Intent intent, int requestCode)
            {
                this.Requests.Add(intent.Action);
                BluetoothSimulation.Enabled = this.Agrees;
                Looper.MainLooper.Post(() => from.PerformActivityResult(requestCode, this.Agrees ? Result.Ok : Result.Canceled, null));
            }

            public void Finish(Activity activity)
            {
            }

            public void StartService(Intent service)
            {
            }

            public bool BindService(Intent service, IServiceConnection connection, Bind flags) => false;

            public void UnbindService(IServiceConnection connection)
            {
            }

            public bool StopService(Intent service) => false;
        }
    }
}
