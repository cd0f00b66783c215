/*
 * Hosts a device picker that scans for BLE devices while it is open. Creating the view inserts a
 * child list fragment, starts a scan and starts a one-shot 10-second timeout, and the scan button
 * toggles scanning by hand. A picked device goes to the listener through OnDeviceSelected, and
 * cancelling or dismissing reports OnDialogCancelled. The cancel and selection paths set the
 * listener to null before Dismiss, so the dismissal handler does not report a second time. When
 * the fragment is embedded rather than shown as a dialog, the cancel button is hidden and a
 * selection does not close it.
 */
using System;
using System.Timers;
using Android.OS;
using Android.Views;
using Android.Widget;
using FenvoVex.IO.BLE;
using FenvoVex.Platforms;
using Fragment = Android.Support.V4.App.Fragment;
using FragmentTransaction = Android.Support.V4.App.FragmentTransaction;
using DialogFragment = Android.Support.V4.App.DialogFragment;

namespace ValraDor.IO.BLE.DeviceSelection
{
    public class DeviceListDialogFragment : DialogFragment
    {
        private Button scanButton;
        private Button cancelButton;
        private TextView titleTextView;
        private ProgressBar scanProgressBar;
        private DeviceListFragment deviceListFragment;
        private readonly Android.App.Activity activity;
        private IDeviceListDialogListener listener;
        private string[] DeviceNameFilterStrings { get; }
        private string[] InvalidDeviceNameFilterStrings { get; }
        private Timer ScanTimeoutTimer { get; }

        public DeviceListDialogFragment(Android.App.Activity activity, IDeviceListDialogListener listener, string[] deviceNameFilterStrings, string[] invalidDeviceNameFilterStrings)
            : base()
        {
            this.listener = listener;
            this.activity = activity;

            this.DeviceNameFilterStrings = deviceNameFilterStrings;
            this.InvalidDeviceNameFilterStrings = invalidDeviceNameFilterStrings;

            // 10000 ms with AutoReset off, so the timeout fires once per Start; each start of a
            // scan starts it again.
            this.ScanTimeoutTimer = new Timer(10000) { AutoReset = false };
            this.ScanTimeoutTimer.Elapsed += this.ScanTimeoutTimer_Elapsed;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // A theme of 0 keeps the style's default theme.
            this.SetStyle(DialogFragment.StyleNormal, 0);
        }

        public override Android.App.Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var dialog = base.OnCreateDialog(savedInstanceState);
            dialog.DismissEvent += this.Dialog_DismissEvent;
            // The title feature must be requested before the window gets its content, which is why
            // it happens here and not in OnCreateView.
            dialog.Window.RequestFeature(WindowFeatures.NoTitle);

            return dialog;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = inflater.Inflate(Resource.Layout.device_list_dialog, container, false);

            this.titleTextView = view.FindViewById<TextView>(Resource.Id.title);
            this.scanProgressBar = view.FindViewById<ProgressBar>(Resource.Id.scanningProgress);
            this.scanButton = view.FindViewById<Button>(Resource.Id.scan_button);
            this.cancelButton = view.FindViewById<Button>(Resource.Id.cancel_button);
            this.scanButton.Click += this.ScanButton_Click;
            this.cancelButton.Click += this.CancelButton_Click;
            // The child list reads devices from the shared BLE manager with the same name filters
            // this picker received.
            this.deviceListFragment = new DeviceListFragment(Platform.Manager.Ble, this.DeviceNameFilterStrings, this.InvalidDeviceNameFilterStrings);
            this.deviceListFragment.OnDeviceListItemClick += this.DeviceListFragment_OnDeviceListItemClick;

            FragmentTransaction transaction = this.ChildFragmentManager.BeginTransaction();
            transaction.Replace(Resource.Id.device_list_frame, this.deviceListFragment);
            transaction.Commit();

            // A scan starts each time the view is created, and the button shows "Stop" to match.
            Platform.Manager.Ble.StartScan();
            this.ScanTimeoutTimer.Start();
            this.activity.RunOnUiThread(() =>
            {
                this.scanButton.Text = "Stop";
                this.scanProgressBar.Visibility = ViewStates.Visible;
            });

            // Dialog is null when the fragment is embedded in a layout instead of shown as a
            // dialog, and then there is nothing to cancel.
            if (this.Dialog == null)
            {
                this.cancelButton.Visibility = ViewStates.Gone;
            }

            return view;
        }

        /// <summary>
        /// Runs on every dismissal, including those that follow the cancel button and a selection.
        /// The null-conditional call reports a cancel only when the listener was not cleared first.
        /// </summary>
        private void Dialog_DismissEvent(object sender, System.EventArgs e)
        {
            this.ScanTimeoutTimer.Stop();
            Platform.Manager.Ble.StopScan();
            this.listener?.OnDialogCancelled();
        }

        private void CancelButton_Click(object sender, System.EventArgs e)
        {
            // The listener is told once: the dismissal that follows does not report again.
            this.listener.OnDialogCancelled();
            this.listener = null;
            this.Dismiss();
        }

        private void ScanButton_Click(object sender, EventArgs e)
        {
            // The pending timeout is dropped in both branches; starting a scan restarts it below.
            this.ScanTimeoutTimer.Stop();
            this.scanButton.Enabled = false;
            // The manager's IsScanning decides the direction, so the button also does the right
            // thing after the timeout has already stopped the scan.
            if (Platform.Manager.Ble.IsScanning)
            {
                Platform.Manager.Ble.StopScan();
                this.activity.RunOnUiThread(() =>
                {
                    this.scanButton.Text = "Scan";
                    this.scanProgressBar.Visibility = ViewStates.Invisible;
                });
            }
            else
            {
                Platform.Manager.Ble.StartScan();
                this.ScanTimeoutTimer.Start();
                this.activity.RunOnUiThread(() =>
                {
                    this.scanButton.Text = "Stop";
                    this.scanProgressBar.Visibility = ViewStates.Visible;
                });
            }

            this.scanButton.Enabled = true;
        }

        /// <summary>
        /// System.Timers raises Elapsed on a thread-pool thread, so the button and progress bar are
        /// updated through RunOnUiThread.
        /// </summary>
        private void ScanTimeoutTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            Platform.Manager.Ble.StopScan();
            this.activity.RunOnUiThread(() =>
             {
                 this.scanButton.Text = "Scan";
                 this.scanProgressBar.Visibility = ViewStates.Invisible;
             });
        }

        /// <summary>
        /// When shown as a dialog, the listener is cleared before Dismiss so the dismissal handler
        /// does not also report a cancel. When embedded, the picker stays open and the listener
        /// stays set for later picks.
        /// </summary>
        private void DeviceListFragment_OnDeviceListItemClick(object sender, DeviceListItemClickEventArgs args)
        {
            this.listener.OnDeviceSelected(args.Device);
            if (this.Dialog != null)
            {
                this.listener = null;
                this.Dismiss();
            }
        }
    }
}
