/*
 * Feeds a list view with the BLE devices the manager reports, keeping only those whose names pass
 * two substring filters and skipping repeats by identifier. The constructor subscribes to the
 * manager's device-list change event and then runs one check straight away. Each check verifies
 * permissions and walks the devices on a background task, then posts every device to the UI
 * thread, where it is tested and appended. Devices are only added, never removed, and each is
 * keyed by its list position, so the keys run from 0 to Count-1.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Views;
using Android.Widget;
using FenvoVex.IO.BLE;

namespace ValraDor.IO.BLE.DeviceSelection
{
    public class DeviceListAdapter : BaseAdapter<IBleDevice>
    {
        private Activity Activity { get; }
        private IBleManager Manager { get; }
        private string[] DeviceNameFilterStrings { get; }
        private string[] InvalidDeviceNameFilterStrings { get; }

        /// <summary>
        /// Keyed by list position; each new key is the current Count, so the indexer can look up a
        /// position directly.
        /// </summary>
        private ConcurrentDictionary<int, IBleDevice> Controllers { get; } = new ConcurrentDictionary<int, IBleDevice>();

        public DeviceListAdapter(Activity activity, IBleManager manager, string[] deviceNameFilterStrings = null, string[] invalidDeviceNameFilterStrings = null)
            : base()
        {
            this.Activity = activity;
            this.Manager = manager;
            // A null filter list becomes empty, and the filter methods treat an empty list as
            // letting every name through.
            this.DeviceNameFilterStrings = deviceNameFilterStrings ?? new string[0];
            this.InvalidDeviceNameFilterStrings = invalidDeviceNameFilterStrings ?? new string[0];

            this.Manager.DeviceListChanged += (sender, e) => this.CheckControllers();
            this.CheckControllers();
        }

        private async void CheckControllers()
        {
            await Task.Run(() =>
            {
                this.Manager.CheckPermissions();
                // Keeps overlapping checks, started by repeated change events, from enumerating
                // the manager's devices at the same time.
                lock (this.Controllers)
                {
                    this.Manager.ForEachDevice(p =>
                    {
                        var controllerModel = p;
                        this.Activity.RunOnUiThread(() =>
                        {
                            // Runs on the UI thread, so the duplicate test, the append at key
                            // Count and NotifyDataSetChanged happen on the same thread as the list
                            // view's reads of Count and the indexer.
                            if (!this.Controllers.Values.Any(o => o.Identifier == controllerModel.Identifier) && this.MatchesDeviceNameFilter(controllerModel) && this.PassesInvalidDeviceNameFilter(controllerModel))
                            {
                                this.Controllers.TryAdd(this.Count, controllerModel);
                                this.NotifyDataSetChanged();
                            }
                        });
                    });
                }
            });
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView ?? this.Activity.LayoutInflater.Inflate(Resource.Layout.device_list_item, parent, false);

            var name = view.FindViewById<TextView>(Resource.Id.deviceIdentifierTextView);
            var connectionState = view.FindViewById<TextView>(Resource.Id.deviceConnectionStateTextView);
            var signalStrengthImage = view.FindViewById<ImageView>(Resource.Id.signalStrengthImage);
            var controller = this[position];

            // Blank or whitespace-only names show as "Unknown".
            name.Text = $"{(string.IsNullOrWhiteSpace(controller.Name) ? "Unknown" : controller.Name)}";
            // Connected outranks bonded, so a device that is both connected and bonded shows
            // "Connected".
            connectionState.Text = $"{(controller.IsConnected ? "Connected" : controller.IsBonded ? "Paired" : "Not Paired")}";

            signalStrengthImage.Drawable.SetLevel(GetSignalImageLevelFromRssi(controller.AdvertisementRssi));

            return view;
        }

        public override int Count
        {
            get
            {
                return this.Controllers.Count;
            }
        }

        public override IBleDevice this[int position]
        {
            get
            {
                return this.Controllers[position];
            }
        }

        /// <summary>
        /// Maps RSSI in dBm to a drawable level in 0..10000. Null or -100 and below give 0;
        /// otherwise rssi+100 is clamped to 21..50 and multiplied by 200, so levels run
        /// 4200..10000. Example: -70 gives 30, so 6000; -90 gives 10, raised to 21, so 4200; -40
        /// gives 60, capped at 50, so 10000.
        /// </summary>
        private static int GetSignalImageLevelFromRssi(int? rssi)
        {
            if (rssi == null || rssi <= -100)
            {
                return 0;
            }
            else
            {
                return Math.Min(Math.Min(Math.Max(rssi.Value + 100, 21), 50) * 200, 10000);
            }
        }

        private bool MatchesDeviceNameFilter(IBleDevice device)
        {
            // Case-insensitive substring test in the current culture. An empty list accepts every
            // device; otherwise at least one filter must occur in the name. A null name matches
            // none because the lifted comparison is false. Example: filter "sensor" matches "My
            // Sensor 2".
            return this.DeviceNameFilterStrings.Length == 0 || this.DeviceNameFilterStrings.Any(filter => device.Name?.IndexOf(filter, StringComparison.CurrentCultureIgnoreCase) >= 0);
        }

        private bool PassesInvalidDeviceNameFilter(IBleDevice device)
        {
            // Rejects a device whose name contains any listed string; a null name makes every
            // comparison false, so it passes.
            return this.InvalidDeviceNameFilterStrings.Length == 0 || this.InvalidDeviceNameFilterStrings.All(filter => !(device.Name?.IndexOf(filter, StringComparison.CurrentCultureIgnoreCase) >= 0));
        }
    }
}
