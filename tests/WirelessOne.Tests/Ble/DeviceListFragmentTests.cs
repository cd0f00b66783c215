using System.Linq;
using Android.OS;
using Android.Support.V7.App;
using Android.Widget;
using FenvoVex.IO.BLE;
using ValraDor;
using ValraDor.IO.BLE.Controls;
using Xunit;

namespace WirelessOne.Tests.Ble
{
    public class DeviceListFragmentTests
    {
        private const int Container = 1000;

        [Fact]
        public void ListsFoundDevicesWithTheirState()
        {
            var peripheral = TestPlatform.Plug(new TestPeripheral("AA:BB:CC:00:03:01", "Listed device"));
            var controller = TestPlatform.OnUiThread(() => new DeviceController());
            var activity = new AppCompatActivity();
            activity.SetContentView(new LinearLayout(activity) { Id = Container });
            activity.PerformCreate(null);
            activity.PerformStart();
            activity.PerformResume();
            var fragment = new DeviceListFragment(filterString: "listed", controller: controller);

            activity.SupportFragmentManager.BeginTransaction().Replace(Container, fragment).Commit();
            Looper.MainLooper.Idle();

            var list = fragment.View.FindViewById<ListView>(Resource.Id.deviceListView);
            var row = list.Children.Single();
            Assert.Equal("Listed device", row.FindViewById<TextView>(Resource.Id.deviceName).Text);
            var status = row.FindViewById<TextView>(Resource.Id.deviceStatus);
            Assert.Equal("Tap to connect", status.Text);

            controller.RequestedIdentifier = peripheral.Address;
            Assert.True(TestPlatform.Until(() => status.Text == "Connected"));

            controller.RequestedIdentifier = null;
            Assert.True(TestPlatform.Until(() => status.Text == "Tap to connect"));
            activity.PerformPause();
            activity.PerformStop();
            activity.PerformDestroy();
            TestPlatform.Unplug(peripheral);
        }
    }
}
