using System.Linq;
using System.Threading.Tasks;
using Android.Bluetooth;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V7.App;
using Android.Widget;
using FenvoVex.IO.BLE;
using ValraDor;
using ValraDor.IO.BLE;
using ValraDor.IO.BLE.DeviceSelection;
using WirelessOne.Tests.Ble;
using Xunit;

namespace WirelessOne.Tests.Library
{
    public class DeviceSelectionTests
    {
        private static ListView DialogList(AppCompatActivity activity) => Looper.MainLooper.Send(() =>
            ((activity.SupportFragmentManager.FindFragmentByTag("deviceListDialog") as DeviceListDialogFragment)?.ChildFragmentManager.Fragments.FirstOrDefault() as ListFragment)?.ListView);

        private static int Row(ListView list, string name) => Looper.MainLooper.Send(() =>
            list.Children.ToList().FindIndex(row => row.FindViewById<TextView>(Resource.Id.deviceIdentifierTextView).Text == name));

        [Fact]
        public async Task DialogScansListsMatchingNamesAndReturnsThePickOrNullWhenCancelled()
        {
            var excluded = TestPlatform.Plug(new TestPeripheral("AA:BB:CC:00:08:02", "WirelessONE bootloader"));
            var activity = new AppCompatActivity();
            Looper.MainLooper.Send(() =>
            {
                activity.PerformCreate(null);
                activity.PerformStart();
                activity.PerformResume();
            });
            var selector = new BleDeviceSelector(new[] { "wirelessone" }, new[] { "bootloader" });

            // Comes into range while the dialog shows: its own scan finds it.
            var picking = Looper.MainLooper.Send(() => selector.ShowDeviceList(activity));
            ListView list = null;
            Assert.True(TestPlatform.Until(() => (list = DialogList(activity)) != null));
            var wanted = new TestPeripheral("AA:BB:CC:00:08:01", "WirelessONE selected");
            BluetoothSimulation.Plug(wanted);
            Assert.True(TestPlatform.Until(() => Row(list, wanted.Name) >= 0));
            Assert.Equal(-1, Row(list, excluded.Name));

            list.ClickItem(Row(list, wanted.Name));
            Assert.Equal(wanted.Address, (await picking).Identifier);
            Assert.True(TestPlatform.Until(() => DialogList(activity) == null));

            var cancelling = Looper.MainLooper.Send(() => selector.ShowDeviceList(activity));
            Assert.True(TestPlatform.Until(() => DialogList(activity) != null));
            var dialog = Looper.MainLooper.Send(() => ((DeviceListDialogFragment)activity.SupportFragmentManager.FindFragmentByTag("deviceListDialog")).Dialog);
            dialog.ContentView.FindViewById<Button>(Resource.Id.cancel_button).Tap();
            Assert.Null(await cancelling);
            Assert.False(dialog.IsShowing);

            TestPlatform.Unplug(wanted);
            TestPlatform.Unplug(excluded);
        }
    }
}
