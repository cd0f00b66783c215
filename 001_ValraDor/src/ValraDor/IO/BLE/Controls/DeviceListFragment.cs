/*
 * Support-library fragment showing the filtered device list, with pull-to-refresh scanning and a
 * location permission check on every resume. OnCreateView inflates the layout, hides the header
 * unless requested, and wires the refresh and item-click handlers. It then attaches a
 * DeviceListAdapter bound to the given or shared controller, and OnDestroyView unhooks the two
 * handlers. A tapped row is resolved to its device, which is passed to DeviceClicked.
 */
using System;
using System.Threading.Tasks;
using FenvoVex.IO.BLE;
using FenvoVex.Logging;
using FenvoVex.Platforms;
using Android;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Support.V4.Content;
using Android.Support.V4.Widget;
using Android.Support.Design.Widget;
using Android.Views;
using Android.Widget;

namespace ValraDor.IO.BLE.Controls
{
	public class DeviceListFragment : Android.Support.V4.App.Fragment
	{
		protected DeviceListAdapter DeviceAdapter;
		protected SwipeRefreshLayout DeviceListSwipeRefresh;
		protected bool ShowHeader { get; set; }

		/// <summary>
		/// The default returns a completed task, so awaiting it with no handler assigned finishes
		/// at once.
		/// </summary>
		public Func<IBleDevice, Task> DeviceClicked { get; set; } = device => Task.FromResult (false);

		private string FilterString { get; }

		private DeviceController Controller { get; }

		private View BaseLayout { get; set; }

		public DeviceListFragment (bool showHeader = false, string filterString = "", DeviceController controller = null)
		{
			FilterString = filterString;
			ShowHeader = showHeader;
			// A null controller falls back to the shared instance.
			Controller = controller ?? DeviceController.Instance;
		}

		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			try {
				// OnCreate is invoked here directly, before inflation.
				OnCreate (savedInstanceState);
				var view = inflater.Inflate (Resource.Layout.DeviceList, container, false);
				BaseLayout = view;
				var deviceListView = view.FindViewById<ListView> (Resource.Id.deviceListView);
				var headerView = view.FindViewById (Resource.Id.deviceHeaderView);
				if (!ShowHeader) {
					headerView.Visibility = ViewStates.Gone;
				}
				DeviceListSwipeRefresh = view.FindViewById<SwipeRefreshLayout> (Resource.Id.deviceListSwipeRefresh);
				DeviceListSwipeRefresh.Refresh += DeviceListSwipeRefresh_Refresh;
				deviceListView.ItemClick += DeviceListView_ItemClick;

				DeviceAdapter = new DeviceListAdapter (this, inflater, FilterString, Controller);
				deviceListView.Adapter = DeviceAdapter;
				return view;
			}
			catch (Exception ex) {
				Console.WriteLine (ex);
			}

			return null;
		}

		public override void OnResume ()
		{
			base.OnResume ();
			CheckLocationPermission ();
		}

		protected async void DeviceListView_ItemClick (object sender, AdapterView.ItemClickEventArgs e)
		{
			var device = DeviceAdapter.GetBleDevice (e.Position);
			await DeviceClicked.Invoke (device);
		}

		protected async void DeviceListSwipeRefresh_Refresh (object sender, EventArgs e)
		{
			await DetectDevices ();
		}

		private async Task DetectDevices ()
		{
			// The spinner stays on for the whole scan window: scanning starts, runs for 10
			// seconds, then stops.
			DeviceListSwipeRefresh.Refreshing = true;
			Platform.Manager.Ble.StartScan ();
			await Task.Delay (10000);
			Platform.Manager.Ble.StopScan ();
			DeviceListSwipeRefresh.Refreshing = false;
		}

		public override void OnDestroyView ()
		{
			base.OnDestroyView ();
			try {
				var deviceListView = View.FindViewById<ListView> (Resource.Id.deviceListView);
				DeviceListSwipeRefresh.Refresh -= DeviceListSwipeRefresh_Refresh;
				deviceListView.ItemClick -= DeviceListView_ItemClick;
			}
			catch (Exception ex) {
				Console.WriteLine (ex);
			}
		}

		public void CheckLocationPermission ()
		{
			// Runtime permission checks apply only from API level 23.
			if ((int)Build.VERSION.SdkInt >= 23) {
				if (ContextCompat.CheckSelfPermission (Activity, Manifest.Permission.AccessFineLocation) != Permission.Granted) {
					// When the system advises a rationale, the request waits for the snackbar's OK
					// action; otherwise it is sent at once, and both paths ask for coarse and fine
					// location with request code 0.
					if (Android.Support.V4.App.ActivityCompat.ShouldShowRequestPermissionRationale (Activity, Manifest.Permission.AccessFineLocation)) {
						Snackbar.Make (BaseLayout, "Location access is required to scan for nearby WirelessONE Devices.", Snackbar.LengthIndefinite).SetAction ("OK", (v) => {
							RequestPermissions (
								new [] { Manifest.Permission.AccessCoarseLocation, Manifest.Permission.AccessFineLocation },
								0
							);
						}).Show ();
					}
					else {
						RequestPermissions (
							new [] { Manifest.Permission.AccessCoarseLocation, Manifest.Permission.AccessFineLocation },
							0
						);
					}
				}
			}
		}
	}
}
