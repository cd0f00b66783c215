using FenvoVex.IO.BLE;
using Android.Views;
using Android.Widget;
using Fragment = Android.Support.V4.App.Fragment;
using IListAdapter = Android.Widget.IListAdapter;
using ListFragment = Android.Support.V4.App.ListFragment;

namespace ValraDor.IO.BLE.DeviceSelection
{
    /// <summary>
    /// Hosts a DeviceListAdapter and raises OnDeviceListItemClick with the tapped device.
    /// </summary>
    public class DeviceListFragment : ListFragment
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceListFragment" /> class.
        /// </summary>
        public DeviceListFragment(IBleManager manager, string[] deviceNameFilterStrings, string[] invalidDeviceNameFilterStrings)
           : base()
        {
            this.Manager = manager;
            this.DeviceNameFilterStrings = deviceNameFilterStrings;
            this.InvalidDeviceNameFilterStrings = invalidDeviceNameFilterStrings;
        }

        public delegate void DeviceListItemClickedEventHandler(object sender, DeviceListItemClickEventArgs args);

        public event DeviceListItemClickedEventHandler OnDeviceListItemClick;

        private DeviceListAdapter DeviceListAdapter { get; set; }

        private IBleManager Manager { get; }

        private string[] DeviceNameFilterStrings { get; }

        private string[] InvalidDeviceNameFilterStrings { get; }

        /// <summary>
        /// Called when the fragment is first created.
        /// </summary>
        /// <param name="savedInstanceState">Saved instance state.</param>
        public override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            // Saved state is not handed to the base, so the list is rebuilt from the manager's
            // current devices each time.
            base.OnCreate(null);
            // Built here rather than in the constructor because the adapter needs the attached
            // Activity. It uses it for RunOnUiThread and to inflate rows.
            this.DeviceListAdapter = new DeviceListAdapter(this.Activity, this.Manager, this.DeviceNameFilterStrings, this.InvalidDeviceNameFilterStrings);
            this.ListAdapter = this.DeviceListAdapter;
        }

        /// <summary>
        /// Creates and returns the view hierarchy associated with the fragment.
        /// </summary>
        /// <param name="inflater">The LayoutInflater object that can be used to inflate any views in the fragment.</param>
        /// <param name="container">If non-null, this is the parent view that the fragment's UI will be attached to.</param>
        /// <param name="savedInstanceState">If non-null, this fragment is being re-constructed from a previous saved state as given here.</param>
        /// <returns>The inflated view of the fragment.</returns>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.device_list, container, false);
        }

        /// <summary>
        /// Raises the device click event for the clicked list item.
        /// </summary>
        /// <param name="l">Current list view.</param>
        /// <param name="v">The view that was clicked.</param>
        /// <param name="position">The position of the view in the adapter.</param>
        /// <param name="id">The row ID of the item that was clicked. </param>
        public override void OnListItemClick(ListView l, View v, int position, long id)
        {
            base.OnListItemClick(l, v, position, id);
            // The adapter exists only after OnCreate; a click before that raises no event.
            if (this.DeviceListAdapter != null)
            {
                // Position maps straight to the adapter's insertion-order key.
                this.OnDeviceListItemClick?.Invoke(this, new DeviceListItemClickEventArgs(this.DeviceListAdapter[position]));
            }
        }
    }
}
