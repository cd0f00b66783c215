/*
 * Drives the firmware-update screen by polling the bound update service rather than reacting to
 * events. A loop created in OnCreate calls MonitorService. That method reads the service from the
 * hosting activity and marshals SyncServiceState onto the UI thread, where the service state and
 * device readiness set the texts, button labels and visibility. The loop and the device
 * subscription are started in OnResume and stopped in OnPause. Start asks the service to flash.
 * Cancel doubles as the exit button: it cancels only while an update runs and otherwise navigates
 * up.
 */
using System.Threading.Tasks;

using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;

using FenvoVex.Platforms;
using FenvoVex.Logging;
using FenvoVex.Threading;

using iAirPortable;

namespace WirelessOneDroid.FirmwareUpdates
{
    public class FirmwareUpdateFragment : Android.Support.V4.App.Fragment
    {
        private TextView flashInfoTextView;
        private ProgressBar flashProgressBar;
        private TextView flashStatusTextView;
        private Button cancelButton;
        private Button startButton;

        private WirelessOnePortable.WirelessOneDevice Device { get; set; }
        private UpdateLoop ServiceMonitorLoop { get; set; }


        /// <summary>
        /// Info texts for each service state; some states append a not-connected notice at runtime.
        /// </summary>
        const string IdleInfoText = "Preparing to update your WirelessONE device software. Please ensure the device is powered on "
                                    + "and remains in range while performing the update. When you are ready press start to begin the update.";
        const string UpdatingInfoText = "Updating WirelessONE device software. Please ensure the device is powered on and remains in range while "
                                        + "performing the update. You may leave the WirelessONE app while updating.";
        const string CompleteInfoText = "WirelessONE device software update is complete.";
        const string CanceledInfoText = "The WirelessONE update has been canceled. Depending on the state of the update when the operation was cancelled "
                                        + "your device may no longer function. If this occurs please perform an update as soon as possible to restore functionality.";
        const string FailedInfoText = "The WirelessONE update has failed. Please ensure the device is powered on and remains in range then try again. "
                                        + "If this problem persists please contact support. [Support Hyperlink]";

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // MonitorService is handed to the loop with 500 as its interval; the loop is not
            // started until OnResume.
            ServiceMonitorLoop = new UpdateLoop(MonitorService, 500);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = inflater.Inflate(Resource.Layout.FirmwareUpdate, container, false);
            FindViews(view);

            // The device comes from the hosting activity; if it is missing, the failure is only
            // logged and the Device checks in OnPause/OnResume skip the subscription.
            Device = (Activity as WirelessOnePortable.IWirelessOneDeviceActivity)?.Device;
            if (Device == null)
            {
                Output.WriteLine(OutputChannel.Exception, $"{nameof(FirmwareUpdateFragment)} Could not find Device in Activity");
            }

            // Start stays disabled until the first sync reads the device state from the service.
            this.startButton.Enabled = false;

            return view;
        }

        public override void OnPause()
        {
            base.OnPause();

            if (Device != null)
            {
                Device.ReadyStateChanged -= SyncDeviceReadyState;
            }

            // Stopping the loop on pause prevents UI updates while the fragment is not visible;
            // OnResume restarts it.
            if (ServiceMonitorLoop.IsRunning)
            {
                ServiceMonitorLoop.Stop();
            }
        }
        public override void OnResume()
        {
            base.OnResume();

            if (Device != null)
            {
                Device.ReadyStateChanged -= SyncDeviceReadyState; // Do this first to ensure there is no duplicates
                Device.ReadyStateChanged += SyncDeviceReadyState;
            }

            if (!ServiceMonitorLoop.IsRunning)
            {
                ServiceMonitorLoop.Start();
            }
        }

        private void SyncDeviceReadyState(bool obj)
        {
            // This is handled in MonitorService but an event is included in case that ever stops.
        }

        /// <summary>
        /// Besides looking up the widgets, this sets the initial idle text and attaches the click
        /// handlers, so each inflated view gets its own handlers.
        /// </summary>
        private void FindViews(View rootView)
        {
            flashInfoTextView = rootView.FindViewById<TextView>(Resource.Id.flashInfoTextView);
            flashInfoTextView.Text = IdleInfoText;

            flashProgressBar = rootView.FindViewById<ProgressBar>(Resource.Id.flashProgressBar);
            flashStatusTextView = rootView.FindViewById<TextView>(Resource.Id.flashStatusTextView);

            cancelButton = rootView.FindViewById<Button>(Resource.Id.updateCancelButton1);
            startButton = rootView.FindViewById<Button>(Resource.Id.updateStartButton);
            startButton.Text = "Start";

            cancelButton.Click += CancelButton_Click;
            startButton.Click += StartButton_Click;
        }

        /// <summary>
        /// Does nothing until the activity exposes a bound service, so the first polls after
        /// binding starts may be no-ops. Widget changes are posted to the UI thread because Android
        /// views may only be touched there. The task completes at once because the work is queued,
        /// not awaited.
        /// </summary>
        private Task MonitorService()
        {
            // Don't forget that onResume is where the engine is hooked up.
            var service = (Activity as IFirmwareUpdateActivity)?.Service;

            if (service != null)
            {
                Activity.RunOnUiThread(() =>
                {
                    SyncServiceState(service);
                });
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Primary controller for updating the UI. The entire state is checked every MonitorService() cycle
        /// </summary>
        private void SyncServiceState(Com.Wirelessone.WirelessOneAndroid.IFirmwareUpdateService service)
        {
            // The state arrives as an int across the binder and is cast back; a value matching no
            // case leaves the UI unchanged.
            var state = (ServiceState)service.GetServiceState();
            var deviceState = service.GetDeviceState();

            // Start is enabled purely from device readiness in every state; when hidden it has no
            // effect.
            startButton.Enabled = deviceState;

            switch (state)
            {
                case ServiceState.Idle:
                {
                    // The not-connected line is appended only when the device is not ready,
                    // telling the user why Start is disabled.
                    flashInfoTextView.Text = $"{IdleInfoText}{(deviceState ? "" : "\n\nDevice Not Connected.")}";
                    startButton.Text = "Start";
                    flashProgressBar.Visibility = ViewStates.Gone;
                    flashStatusTextView.Visibility = ViewStates.Gone;
                    startButton.Visibility = ViewStates.Visible;
                }
                break;
                case ServiceState.Updating:
                {
                    flashInfoTextView.Text = $"{UpdatingInfoText}";

                    var progress = service.GetProgress();
                    var status = service.GetStatus();

                    flashProgressBar.Progress = progress;
                    flashStatusTextView.Text = status;

                    // The cancel button's label tracks the state: Cancel while updating, Done
                    // after completion.
                    cancelButton.Text = "Cancel";

                    flashProgressBar.Visibility = ViewStates.Visible;
                    flashStatusTextView.Visibility = ViewStates.Visible;
                    startButton.Visibility = ViewStates.Gone;
                }
                break;
                case ServiceState.UpdateComplete:
                {
                    flashInfoTextView.Text = $"{CompleteInfoText}";

                    cancelButton.Text = "Done";
                    // Progress and status are set to final values even though both widgets are
                    // hidden in this state.
                    flashProgressBar.Progress = 100;
                    flashStatusTextView.Text = "Complete";

                    flashProgressBar.Visibility = ViewStates.Gone;
                    flashStatusTextView.Visibility = ViewStates.Gone;
                    startButton.Visibility = ViewStates.Gone;
                }
                break;
                case ServiceState.UpdateCancelled:
                {
                    flashInfoTextView.Text = $"{CanceledInfoText}{(deviceState ? "" : "\n\nDevice Not Connected.")}";
                    startButton.Text = "Try again?";

                    flashProgressBar.Visibility = ViewStates.Gone;
                    flashStatusTextView.Visibility = ViewStates.Gone;
                    startButton.Visibility = ViewStates.Visible;
                }
                break;
                case ServiceState.UpdateFailed:
                {
                    flashInfoTextView.Text = $"{FailedInfoText}{(deviceState ? "" : "\n\nDevice Not Connected.")}";
                    startButton.Text = "Try again?";

                        flashProgressBar.Visibility = ViewStates.Gone;
                    flashStatusTextView.Visibility = ViewStates.Gone;
                    startButton.Visibility = ViewStates.Visible;
                }
                break;
            }
        }

        /// <summary>
        /// Silently ignored when no service is bound yet.
        /// </summary>
        private void StartButton_Click(object sender, System.EventArgs e)
        {
            (Activity as IFirmwareUpdateActivity)?.Service?.StartFlashing();
        }

        private void CancelButton_Click(object sender, System.EventArgs e)
        {
            // Cancelling is only requested while the service reports Updating; in any other state
            // the button acts as Done/back and leaves via NavigateUpFromSameTask.
            if ((Activity as IFirmwareUpdateActivity)?.Service?.GetServiceState() == (int)ServiceState.Updating)
            {
                (Activity as IFirmwareUpdateActivity)?.Service?.CancelFlashing();
            }
            else
            {
                NavUtils.NavigateUpFromSameTask(Activity);
            }
        }
    }
}
