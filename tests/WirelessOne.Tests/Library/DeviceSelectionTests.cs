/*
 * Runs the device selection dialog in a started activity against simulated peripherals. Started
 * brings a fresh activity through create, start and resume on the UI thread, and DialogList
 * returns the dialog's list, or null when no dialog shows. Row gives a name's row index or -1,
 * Shown starts a selection and waits for the list, and Cancel taps the dialog's cancel button. The
 * tests cover name filtering, picking and cancelling, a single report per pick, the blocking
 * selection off the UI thread, rows left collectable after rebuilding, nameless devices shown as
 * Unknown, and a cancelled dialog leaving no scan or timer running.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.Bluetooth;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using FenvoVex.IO.BLE;
using FenvoVex.Platforms;
using ValraDor;
using ValraDor.IO.BLE;
using ValraDor.IO.BLE.DeviceSelection;
using WirelessOne.Tests.Ble;
using Xunit;

namespace WirelessOne.Tests.Library
{
    public class DeviceSelectionTests
    {
        private static AppCompatActivity Started()
        {
            TestPlatform.Start();
            var activity = new AppCompatActivity();
            Looper.MainLooper.Send(() =>
            {
                activity.PerformCreate(null);
                activity.PerformStart();
                activity.PerformResume();
            });
            return activity;
        }

        /// <summary>
        /// Each cast or ?. step gives null when the dialog or its list is not there yet, or no
        /// longer, so callers can poll both for its showing and for its going.
        /// </summary>
        private static ListView DialogList(AppCompatActivity activity) => Looper.MainLooper.Send(() =>
            ((activity.SupportFragmentManager.FindFragmentByTag("deviceListDialog") as DeviceListDialogFragment)?.ChildFragmentManager.Fragments.FirstOrDefault() as ListFragment)?.ListView);

        /// <summary>
        /// FindIndex returns -1 when no current row's identifier text equals the name.
        /// </summary>
        private static int Row(ListView list, string name) => Looper.MainLooper.Send(() =>
            list.Children.ToList().FindIndex(row => row.FindViewById<TextView>(Resource.Id.deviceIdentifierTextView).Text == name));

        /// <summary>
        /// Returns the selection's task before anything is picked, after asserting the list appears
        /// within five seconds.
        /// </summary>
        private static Task<IBleDevice> Shown(AppCompatActivity activity, BleDeviceSelector selector)
        {
            var showing = Looper.MainLooper.Send(() => selector.ShowDeviceList(activity));
            Assert.True(TestPlatform.Until(() => DialogList(activity) != null));
            return showing;
        }

        private static Android.App.Dialog Cancel(AppCompatActivity activity)
        {
            // Returns the dialog so callers can check that it closed or reach its other views
            // afterwards.
            var dialog = Looper.MainLooper.Send(() => ((DeviceListDialogFragment)activity.SupportFragmentManager.FindFragmentByTag("deviceListDialog")).Dialog);
            dialog.ContentView.FindViewById<Button>(Resource.Id.cancel_button).Tap();
            return dialog;
        }

        [Fact]
        public async Task DialogScansListsMatchingNamesAndReturnsThePickOrNullWhenCancelled()
        {
            // The selector below includes names containing wirelessone and excludes those
            // containing bootloader. This name matches the include word only when case is ignored,
            // as the wanted one also does, yet must be left out for its excluded word.
            var excluded = TestPlatform.Plug(new TestPeripheral("AA:BB:CC:00:08:02", "WirelessONE bootloader"));
            // With an include filter set, a nameless device must not appear, not even as Unknown.
            var nameless = TestPlatform.Plug(new TestPeripheral("AA:BB:CC:00:08:03", null));
            var activity = Started();
            var selector = new BleDeviceSelector(new[] { "wirelessone" }, new[] { "bootloader" });

            // Comes into range while the dialog shows: its own scan finds it.
            var picking = Shown(activity, selector);
            var list = DialogList(activity);
            var wanted = new TestPeripheral("AA:BB:CC:00:08:01", "WirelessONE selected");
            // Plugged straight into the simulation without TestPlatform.Plug's scan, so only the
            // dialog's own scan can find it.
            BluetoothSimulation.Plug(wanted);
            Assert.True(TestPlatform.Until(() => Row(list, wanted.Name) >= 0));
            Assert.Equal(-1, Row(list, excluded.Name));
            Assert.Equal(-1, Row(list, "Unknown"));

            list.ClickItem(Row(list, wanted.Name));
            // The pick completes the pending task with that device, and the dialog must then
            // close.
            Assert.Equal(wanted.Address, (await picking).Identifier);
            Assert.True(TestPlatform.Until(() => DialogList(activity) == null));

            // The same selector can show again; cancelling completes it with null and closes the
            // dialog.
            var cancelling = Shown(activity, selector);
            var dialog = Cancel(activity);
            Assert.Null(await cancelling);
            Assert.False(dialog.IsShowing);

            TestPlatform.Unplug(wanted);
            TestPlatform.Unplug(excluded);
            TestPlatform.Unplug(nameless);
        }

        [Fact]
        public async Task APickIsReportedOnceAndTheBlockingListWaitsOnlyOffTheUiThread()
        {
            var wanted = TestPlatform.Plug(new TestPeripheral("AA:BB:CC:00:08:05", "WirelessONE once"));
            var activity = Started();
            var listener = new Listener();
            // Shown directly with a listener in place of a selector, filtering on the exact name.
            Looper.MainLooper.Send(() => new DeviceListDialogFragment(activity, listener, new[] { wanted.Name }, new string[0]).Show(activity.SupportFragmentManager, "deviceListDialog"));
            Assert.True(TestPlatform.Until(() => DialogList(activity) != null && Row(DialogList(activity), wanted.Name) == 0));
            DialogList(activity).ClickItem(0);
            // One selection and nothing else, not even a cancellation as the dialog closes.
            Assert.Equal(new[] { "selected " + wanted.Address }, listener.Calls);

            var selector = new BleDeviceSelector(new[] { wanted.Name }, new string[0]);
            // The blocking call must refuse to run on the UI thread; from a pool thread it waits
            // until the pick.
            Assert.Throws<InvalidOperationException>(() => Looper.MainLooper.Send(() => selector.ShowDeviceListSync(activity)));
            var picking = Task.Run(() => selector.ShowDeviceListSync(activity));
            Assert.True(TestPlatform.Until(() => DialogList(activity) != null && Row(DialogList(activity), wanted.Name) == 0));
            DialogList(activity).ClickItem(0);
            Assert.Equal(wanted.Address, (await picking).Identifier);
            TestPlatform.Unplug(wanted);
        }

        [Fact]
        public void TheAppsDeviceListLetsGoOfARowBuiltAgain()
        {
            var peripheral = TestPlatform.Plug(new TestPeripheral("AA:BB:CC:00:08:06", "Row keeper"));
            var activity = Started();
            var adapter = Looper.MainLooper.Send(() => new ValraDor.IO.BLE.Controls.DeviceListAdapter(new Fragment(), LayoutInflater.From(activity), peripheral.Name, DeviceController.Instance));

            // Holds the first row view only weakly before the row is built again with no view to
            // reuse. After a collection, a finalizer pass and a second collection, the first view
            // must be gone, so nothing the adapter keeps still refers to it.
            var first = Looper.MainLooper.Send(() => new WeakReference(adapter.GetView(0, null, null)));
            Looper.MainLooper.Send(() => adapter.GetView(0, null, null));
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
            Assert.False(first.IsAlive);
            TestPlatform.Unplug(peripheral);
        }

        [Fact]
        public async Task NamelessDeviceIsListedAsUnknownPastAnExcludingFilter()
        {
            var nameless = TestPlatform.Plug(new TestPeripheral("AA:BB:CC:00:08:04", null));
            var activity = Started();

            // With an empty include list and only an exclude filter, the nameless device must show
            // as Unknown.
            var cancelling = Shown(activity, new BleDeviceSelector(new string[0], new[] { "bootloader" }));
            Assert.True(TestPlatform.Until(() => Row(DialogList(activity), "Unknown") >= 0));
            Cancel(activity);
            Assert.Null(await cancelling);
            TestPlatform.Unplug(nameless);
        }

        [Fact]
        public async Task ACancelledDialogStopsItsScanAndItsTimer()
        {
            var activity = Started();

            var cancelling = Shown(activity, new BleDeviceSelector(new[] { "wirelessone" }, new string[0]));
            // The scan button is taken from the dismissed dialog so its text can still be read
            // after the wait.
            var scanButton = Cancel(activity).ContentView.FindViewById<Button>(Resource.Id.scan_button);
            Assert.Null(await cancelling);
            // Cancelling must also stop the BLE manager's scan.
            Assert.False(Platform.Manager.Ble.IsScanning);

            // A running timer would stop the scans begun after it and turn the button back to "Scan" at 10 s.
            Thread.Sleep(11000);
            Assert.Equal("Stop", scanButton.Text);
        }

        /// <summary>
        /// Records the dialog's callbacks as text, in call order.
        /// </summary>
        private class Listener : IDeviceListDialogListener
        {
            public List<string> Calls { get; } = new List<string>();

            public void OnDialogCancelled() => this.Calls.Add("cancelled");

            public void OnDeviceSelected(IBleDevice device) => this.Calls.Add("selected " + device.Identifier);
        }
    }
}
