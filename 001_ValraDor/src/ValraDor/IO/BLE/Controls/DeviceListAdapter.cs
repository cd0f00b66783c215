/*
 * Lists the platform's BLE devices whose names contain FilterString, ignoring case and sorted by
 * name, each with a connection hint from the controller. Count, GetItem and GetBleDevice each
 * rebuild that filtered, sorted list from Platform.Manager.Ble.Devices. A position is therefore
 * valid only for the device set at the moment of the call. GetView builds a fresh row, sets its
 * name and hint, and hooks a per-position handler on the controller's StateChanged that refreshes
 * the hint.
 */
using System.Linq;
using FenvoVex.IO.BLE;
using FenvoVex.Logging;
using FenvoVex.Platforms;
using ValraDor.Controls;

namespace ValraDor.IO.BLE.Controls
{
	public class DeviceListAdapter : Android.Widget.BaseAdapter
	{
		private readonly Android.Views.LayoutInflater layoutInflater;
		private readonly Android.Support.V4.App.Fragment parentFragment;
		/// <summary>
		/// One state handler per list position, so rebuilding a row replaces its earlier
		/// subscription.
		/// </summary>
		private readonly System.Collections.Generic.Dictionary<int, System.Action<IBleDevice, DeviceController.State>> rowHandlers = new System.Collections.Generic.Dictionary<int, System.Action<IBleDevice, DeviceController.State>> ();

        public string FilterString { get; set; } = "";

        public DeviceController Controller { get; }

		public DeviceListAdapter (Android.Support.V4.App.Fragment fragment, Android.Views.LayoutInflater inflater, string filterString, DeviceController controller)
		{
			parentFragment = fragment;
			layoutInflater = inflater;
			FilterString = filterString;
			Controller = controller;

			NotifyDataSetChanged ();
		}

		public IBleDevice GetBleDevice (int position)
		{
			// Null devices and null names drop out because a null compared with 0 is false; an
			// empty FilterString matches every named device because IndexOf returns 0.
			return Platform.Manager.Ble.Devices.Where (p => p?.Name?.IndexOf (FilterString, System.StringComparison.CurrentCultureIgnoreCase) >= 0).OrderBy (p => p?.Name).ToArray () [position];
		}

		public override Android.Views.View GetView (int position, Android.Views.View convertView, Android.Views.ViewGroup parent)
		{
			// convertView is not reused; each call inflates a new row.
			var view = layoutInflater.Inflate (Resource.Layout.DeviceItem, parent, false);
			var deviceNameTextView = view.FindViewById<AutoResizeButton> (Resource.Id.deviceName);
			var deviceHintTextView = view.FindViewById<AutoResizeButton> (Resource.Id.deviceStatus);

			var device = GetBleDevice (position);
			deviceNameTextView.Text = device.Name;
			string hintText = "Device State Unknown";

			Output.WriteLine ($"Device ID {device.Identifier} RI {Controller.RequestedIdentifier}");

			// Only the device the controller was asked to connect shows Connected or Connecting;
			// every other row shows the tap prompt.
			if (device.Identifier == Controller.RequestedIdentifier) {
				hintText = Controller.ControllerState == DeviceController.State.Connected ? "Connected" : "Connecting";
			}
			else {
				hintText = "Tap to connect";
			}

			deviceHintTextView.Text = hintText;

			// The label is set through RunOnUiThread, and the update is skipped once the fragment
			// has no activity. Each position keeps one handler: the row built before for it drops
			// its own, and a row of a fragment without an activity drops its at the next change.
			if (rowHandlers.TryGetValue (position, out var oldHandler)) {
				Controller.StateChanged -= oldHandler;
			}

			System.Action<IBleDevice, DeviceController.State> handler = null;
			// The handler rewrites the hintText captured from this call and the row's label view,
			// for the device captured here.
			handler = (bleDevice, state) => {
				if (parentFragment.Activity == null) {
					Controller.StateChanged -= handler;
				}

				if (device.Identifier == Controller.RequestedIdentifier) {
					hintText = Controller.ControllerState == DeviceController.State.Connected ? "Connected" : "Connecting";
				}
				else {
					hintText = "Tap to connect";
				}

				parentFragment.Activity?.RunOnUiThread (() => {
					deviceHintTextView.Text = hintText;
				});
			};
			rowHandlers [position] = handler;
			Controller.StateChanged += handler;

			return view;
		}

		public override Java.Lang.Object GetItem (int position)
		{
			var item = Platform.Manager.Ble.Devices.Where (p => p?.Name?.IndexOf (FilterString, System.StringComparison.CurrentCultureIgnoreCase) >= 0).OrderBy (p => p?.Name).ToArray () [position];
			// Wrapped because the base adapter hands items out as Java objects.
			return new JavaObjectWrapper<IBleDevice> { Obj = item };
		}

		public override long GetItemId (int position)
		{
			// The id is the position in the filtered, sorted list, not a value tied to the device.
			return position;
		}

		public override int Count
		{
			get
			{
				var count = Platform.Manager.Ble.Devices.Where (p => p?.Name?.IndexOf (FilterString, System.StringComparison.CurrentCultureIgnoreCase) >= 0).OrderBy (p => p?.Name).Count ();
				return count;
			}
		}
	}
}
