/*
 * Hosts the app's main screen: a navigation drawer and a toolbar that swap fragments in one
 * content frame, plus the logic that connects to a chosen BLE device and prompts for firmware
 * updates. NavigateToMenuItem is the single place where screens change. It also cancels the
 * pending refresh timer, and for the device list it starts a timer that rebuilds the list every
 * ten seconds while that screen stays selected. Tapping a device runs DeviceClicked and then
 * ConnectDevice, which saves or clears the chosen identifier in shared preferences and polls the
 * shared device until it is ready or cleared. OnResume waits for readiness, runs the firmware
 * check once and subscribes SyncDevice to ready-state changes; OnPause unsubscribes it.
 */
using System;

using Android.App;
using Android.Content.PM;
using Android.Net;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.Widget;
using Android.Support.Design.Widget;
using Android.Support.V7.App;
using Android.Support.V4.View;
using Android.Support.V7.Widget;
using Android.Views;
using FenvoVex.IO.BLE;
using ValraDor.IO.BLE.Controls;
using iAirPortable;
using FenvoVex.Logging;
using FenvoVex.Packages;

namespace WirelessOneDroid
{
    using FenvoVex.Platforms;
    using Android.Content;
    using Fragments;
    using FirmwareUpdates;
    using Android.Preferences;
    using WirelessOnePortable;

    [Activity(Label = "MainActivity", Icon = "@drawable/wirelessOne_logo", Theme = "@style/AppTheme", ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustPan)]
    public class MainActivity : AppCompatActivity, NavigationView.IOnNavigationItemSelectedListener, IWirelessOneDeviceActivity
    {
        private Android.Support.V7.Widget.Toolbar toolbar;
        /// <summary>
        /// True only while the device list is the selected screen. The refresh timer reads it both
        /// to rebuild the list and to decide whether to run again.
        /// </summary>
        private bool isOndevicesScreen;
        /// <summary>
        /// True between OnResume and OnPause. OnResume reads it after its awaits to tell whether a
        /// pause happened in the meantime.
        /// </summary>
        private bool isResumed;

        /// <summary>
        /// Handler of the pending timer round, or null when none is scheduled.
        /// </summary>
        private Android.OS.Handler handler;

        /// <summary>
        /// Runs the callback once after the interval on the main looper and reschedules itself
        /// while the callback returns true. For example, with ten seconds and a callback that
        /// returns true twice and then false, it fires at 10, 20 and 30 seconds and then stops.
        /// </summary>
        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {


            this.handler = new Android.OS.Handler(Android.OS.Looper.MainLooper);

            this.handler.PostDelayed(() =>
            {
                // The handler is dropped before the callback runs, so a nested StartTimer call can
                // store its new handler without this round overwriting it afterwards.
                if (this.handler != null)
                {
                    this.handler.Dispose();
                    this.handler = null;
                }

                if (callback())
                {
                    this.StartTimer(interval, callback);
                }


            }, (long)interval.TotalMilliseconds);
            
        }

        /// <summary>
        /// Every access goes to the one shared WirelessOneDevice instance, the same one the
        /// application class uses.
        /// </summary>
        public WirelessOneDevice Device => WirelessOneDevice.Instance;
        /// <summary>
        /// Assigned in OnCreate and read by SyncDevice when the device becomes ready.
        /// </summary>
        public FirmwareUpdateWatcher VersionInfo { get; set; }

        /// <summary>
        /// The timer is cancelled and the device-list flag is cleared even when the id is unknown.
        /// For an unknown id the method then returns false and commits nothing, and
        /// OnNavigationItemSelected passes that false back to the navigation view.
        /// </summary>
        public bool NavigateToMenuItem(int menuItemId)
        {
            // Leaving any screen cancels the pending refresh timer by removing its handler's
            // callbacks; disposing the handler alone would leave them posted.
            if (this.handler != null)
            {
                this.handler.RemoveCallbacksAndMessages(null);
                this.handler.Dispose();
                this.handler = null;
            }

            this.isOndevicesScreen = false;

            Android.Support.V4.App.FragmentTransaction transaction = this.SupportFragmentManager.BeginTransaction();
            switch (menuItemId)
            {
                case Resource.Id.nav_pressure_control:
                    {
                        string tag = this.Resources.GetString(Resource.String.tag_fragment_controller);
                        transaction.Replace(Resource.Id.content_frame, new PressureControlFragment(), tag);
                        break;
                    }

                case Resource.Id.nav_devices:
                    {
                        // Set back to true only here, after the reset above, so only the device
                        // list keeps the refresh timer going.
                        this.isOndevicesScreen = true;
                        transaction.Replace(Resource.Id.content_frame, new DeviceListFragment(true, "WirelessONE", this.Device.DeviceController) { DeviceClicked = this.DeviceClicked },
                            this.Resources.GetString(Resource.String.tag_fragment_bledevices));

                        // Every ten seconds the device list is replaced with a new fragment. The
                        // callback assigns a new transaction to the captured variable because a
                        // transaction can be committed only once. It uses CommitAllowingStateLoss
                        // because the posted callback can still run after the activity has saved
                        // its state.
                        this.StartTimer(TimeSpan.FromSeconds(10), () =>
                        {
                            if (this.isOndevicesScreen)
                            {

                                transaction = this.SupportFragmentManager.BeginTransaction();
                                transaction.Replace(Resource.Id.content_frame, new DeviceListFragment(true, "WirelessONE", this.Device.DeviceController) { DeviceClicked = this.DeviceClicked },
                                    this.Resources.GetString(Resource.String.tag_fragment_bledevices));

                                transaction.CommitAllowingStateLoss();
                            }

                            // Returning false once the user has left the device list ends the
                            // repetition.
                            return this.isOndevicesScreen;
                        });

                        break;
                    }
                case Resource.Id.nav_settings:
                    {
                        transaction.Replace(Resource.Id.content_frame, new SettingsControlFragment(),
                            this.Resources.GetString(Resource.String.tag_fragement_setting));
                        break;
                    }

                case Resource.Id.nav_troubleshoot:
                    {
                        transaction.Replace(Resource.Id.content_frame, new TroubleshootFragment(),
                            this.Resources.GetString(Resource.String.tag_fragment_troubleshoot));
                        break;
                    }
                case Resource.Id.nav_firmware:
                    {
                        Intent intent = new Intent(this, typeof(FirmwareUpdateActivity));
                        // With ClearTop, an existing FirmwareUpdateActivity in the task is brought
                        // forward and the activities above it are closed, instead of another
                        // instance being stacked on top.
                        intent.SetFlags(ActivityFlags.ClearTop);
                        this.StartActivity(intent);
                        break;
                    }
                case Resource.Id.nav_instructions:
                    {
                        var uri = Android.Net.Uri.Parse("https://www.vendor.example/products/compressor-systems/controller/");
                        // Opens the product instructions page in whichever app handles viewing a
                        // web link.
                        var intent = new Intent(Intent.ActionView, uri);
                        this.StartActivity(intent);
                        break;
                    }
                case Resource.Id.nav_about:
                    {
                        transaction.Replace(Resource.Id.content_frame, new AboutFragment(),
                            this.Resources.GetString(Resource.String.tag_fragment_about));
                        break;
                    }
                default:
                    return false;
            }

            // The firmware and instructions cases also reach this line and commit a transaction
            // with no operations in it.
            transaction.Commit();
            return true;
        }

        /// <summary>
        /// A device that is not bonded and is not the current device first gets a dialog asking the
        /// user to enable pairing mode; OK connects and Cancel does nothing. Any other device
        /// connects at once. Tapping the current device therefore disconnects it, because
        /// ConnectDevice toggles on the identifier.
        /// </summary>
        private async System.Threading.Tasks.Task DeviceClicked(IBleDevice bleDevice)
        {
            if (!bleDevice.IsBonded && this.Device.DeviceIdentifier != bleDevice.Identifier)
            {

                Android.Support.V7.App.AlertDialog.Builder builder = new Android.Support.V7.App.AlertDialog.Builder(this);
                builder.SetPositiveButton("OK", async (sender, dialogClickEventArgs) => await this.ConnectDevice(bleDevice));
                builder.SetTitle("Enable Pairing");
                builder.SetMessage("The selected device is not paired. Please ensure that the device is in" +
                    " pairing mode. Pairing mode is engaged by power cycling the device.");

                builder.SetNeutralButton("Cancel", (sender, args) => { });
                builder.SetCancelable(true);
                builder.Create().Show();
            }
            else
            {
                await ConnectDevice(bleDevice);
            }
        }


        /// <summary>
        /// Toggles the connection. For example, with device A connected, tapping B stores and saves
        /// B, shows Connecting... and polls every 200 ms until B is ready or the identifier becomes
        /// null, such as when the dialog is cancelled. Tapping A again clears and forgets it and
        /// shows Disconnecting... for half a second.
        /// </summary>
        private async System.Threading.Tasks.Task ConnectDevice(IBleDevice bleDevice)
        {
            ProgressDialog connectingDialog = new ProgressDialog(this);

            try
            {

                ISharedPreferences preferences = PreferenceManager.GetDefaultSharedPreferences(this);
                ISharedPreferencesEditor editor = preferences.Edit();
                if (this.Device.DeviceIdentifier != bleDevice.Identifier)
                {
                    await this.Device.SetDeviceIdentifier(bleDevice.Identifier);

                    // The saved value is the identifier the device now reports, read after
                    // SetDeviceIdentifier has finished. The application class uses it to restore
                    // the device when an activity next starts.
                    editor.PutString("SavedDeviceIdentifier", this.Device.DeviceIdentifier);
                    editor.Commit();


                    connectingDialog.SetMessage("Connecting...");
                    connectingDialog.SetCancelable(true);
                    // Cancelling the dialog clears the identifier, and that is what ends the wait
                    // loop below.
                    connectingDialog.CancelEvent += async (sender, args) => await this.Device.SetDeviceIdentifier(null);
                    connectingDialog.Show();

                    while (this.Device.DeviceIdentifier != null && !this.Device.DeviceReady)
                    {
                        await System.Threading.Tasks.Task.Delay(200);
                    }

                    // If the loop ended because the identifier was cleared, the current screen is
                    // left unchanged.
                    if (this.Device.DeviceReady)
                    {
                        this.NavigateToMenuItem(Resource.Id.nav_pressure_control);
                    }
                }
                else
                {
                    await this.Device.SetDeviceIdentifier(null);

                    // Saving null removes the stored choice, so the application class falls back
                    // to auto-detection the next time an activity starts.
                    editor.PutString("SavedDeviceIdentifier", null);
                    editor.Commit();
                    connectingDialog.SetMessage("Disconnecting...");
                    connectingDialog.SetCancelable(true);
                    connectingDialog.Show();

                    await System.Threading.Tasks.Task.Delay(500);
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex);
                // The exception is written to the console and rethrown; the finally block still
                // runs.
                throw;
            }
            finally
            {
                // If SetDeviceIdentifier throws before Show, the dialog was never displayed, so
                // this check skips Dismiss.
                if (connectingDialog.IsShowing)
                {
                    connectingDialog.Dismiss();
                }
            }
        }


        public bool OnNavigationItemSelected(IMenuItem item)
        {
            // The drawer is closed whether or not the item was handled.
            bool retVal = NavigateToMenuItem(item.ItemId);
            this.FindViewById<DrawerLayout>(Resource.Id.drawer_layout).CloseDrawer(GravityCompat.Start);
            return retVal;
        }

        /// <summary>
        /// Builds the toolbar, the drawer toggle and the navigation listener. It then opens
        /// pressure control when a device identifier is already set and the device list otherwise.
        /// Any exception is written to the file log and swallowed, so a failure partway leaves the
        /// setup incomplete instead of ending the activity.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            try
            {
                base.OnCreate(savedInstanceState);
                this.SetContentView(Resource.Layout.activity_main);


                DrawerLayout drawer = this.FindViewById<DrawerLayout>(Resource.Id.drawer_layout);
                NavigationView navigationView = this.FindViewById<NavigationView>(Resource.Id.nav_view);

                this.toolbar = this.FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
                this.toolbar.Title = "WirelessONE";
                // Tapping the toolbar goes to pressure control, and a long press goes to the
                // device list, each only when that screen is not already showing.
                this.toolbar.Click += this.ToolbarClick;
                this.toolbar.LongClick += this.ToolbarLongClick;

                this.SetSupportActionBar(this.toolbar);
                
                // Reload the firmware version info
                this.VersionInfo = new FirmwareUpdateWatcher(this.Assets); 

                Android.Support.V7.App.ActionBarDrawerToggle toggle = new Android.Support.V7.App.ActionBarDrawerToggle(this, drawer, this.toolbar, Resource.String.drawer_open, Resource.String.drawer_close);
                drawer.SetDrawerListener(toggle);
                // Makes the drawer indicator match whether the drawer is currently open.
                toggle.SyncState();

                navigationView.SetNavigationItemSelectedListener(this);
                this.NavigateToMenuItem(string.IsNullOrEmpty(this.Device.DeviceIdentifier) ? Resource.Id.nav_devices : Resource.Id.nav_pressure_control);
            }
            catch (Exception ex)
            {
                Output.WriteException(ex, OutputChannel.File);
            }
        }

        /// <summary>
        /// While an identifier is set but the device is not ready, a cancelable Reconnecting...
        /// dialog is shown and readiness is polled every 200 ms. The loop ends when the device
        /// becomes ready or the identifier is cleared, for example by the application class.
        /// </summary>
        protected override async void OnResume()
        {
            base.OnResume();
            this.isResumed = true;
            // Reapplied on every resume so the keep-screen-on flag follows the current preference.
            CheckScreenLockSetting(this);

            ProgressDialog connectingDialog = new ProgressDialog(this);

            try
            {
                if (this.Device.DeviceIdentifier != null)
                {
                    connectingDialog.SetMessage("Reconnecting...");
                    connectingDialog.SetCancelable(true);
                    connectingDialog.Show();

                    while (this.Device.DeviceIdentifier != null && !this.Device.DeviceReady)
                    {
                        await System.Threading.Tasks.Task.Delay(200);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors during the wait are logged, and the method still goes on to the resume
                // checks below.
                UnexpectedException.LogUnexpectedException(this, ex, "Unexpected Exception");
            }
            finally
            {
                if (connectingDialog.IsShowing)
                {
                    connectingDialog.Dismiss();
                }
            }

            // Paused while waiting: OnPause has already unsubscribed, and the next resume checks again.
            if (!this.isResumed)
            {
                return;
            }

            // The check runs once for the current state and then the handler is subscribed.
            // Removing it first keeps repeated resumes from subscribing it twice.
            this.SyncDevice(this.Device.DeviceReady);
            this.Device.ReadyStateChanged -= this.SyncDevice;
            this.Device.ReadyStateChanged += this.SyncDevice;
        }

        protected override void OnPause()
        {
            base.OnPause();
            this.isResumed = false;
            // Unsubscribing stops update dialogs from opening while the activity is not in the
            // foreground.
            this.Device.ReadyStateChanged -= this.SyncDevice;
        }

        /// <summary>
        /// Does nothing when the device becomes not ready. When it becomes ready, it copies the
        /// bundled package versions to the device and shows at most one dialog, preferring the Bcp
        /// priority over the Mcp one. For example, Bcp None with Mcp Important shows the Important
        /// dialog, while Bcp Regular with Mcp Critical shows only the Regular one.
        /// </summary>
        private async void SyncDevice(bool readyState)
        {
            if (readyState)
            {

                // Copy version info locally, in case we do live updates of the info
                this.Device.McpPackageFirmwareVersion = this.VersionInfo.McpPackageFirmwareVersion;
                this.Device.BcpPackageFirmwareVersion = this.VersionInfo.BcpPackageFirmwareVersion;

                if (this.Device.BcpUpdatePriority != null && this.Device.BcpUpdatePriority != UpdatePriority.None)
                {
                    this.ShowUpdateDialog(this.Device.BcpUpdatePriority.Value);
                }
                else if (this.Device.McpUpdatePriority != null && this.Device.McpUpdatePriority != UpdatePriority.None)
                {
                    this.ShowUpdateDialog(this.Device.McpUpdatePriority.Value);
                }
            }
        }

        /// <summary>
        /// In every case the Update button opens FirmwareUpdateActivity the same way the drawer
        /// item does.
        /// </summary>
        private void ShowUpdateDialog(UpdatePriority priority)
        {
            Android.Support.V7.App.AlertDialog.Builder builder = new Android.Support.V7.App.AlertDialog.Builder(this);

            builder.SetPositiveButton("Update", (sender, dialogClickEventArgs) =>
            {
                Intent intent = new Intent(this, typeof(FirmwareUpdateActivity));
                intent.SetFlags(ActivityFlags.ClearTop);
                this.StartActivity(intent);
            });

            // Default is not cancelable; every listed priority below but Critical turns it back on,
            // and None returns before showing.
            builder.SetCancelable(false);
            builder.SetTitle("Update Firmware");
            switch (priority)
            {
                case UpdatePriority.Critical:
                    builder.SetMessage("A critical firmware update is required. The device must be updated. Dismissing" +
                        " will disconnect the device.");
                    // For a critical update, dismissing also disconnects the device; back or a touch
                    // outside cannot close it without that.
                    builder.SetNeutralButton("Dismiss", async (sender, args) => await this.Device.SetDeviceIdentifier(null));
                    builder.SetCancelable(false);
                    break;

                case UpdatePriority.Important:
                    builder.SetMessage("A important firmware update is available. Please update as soon as possible.");
                    builder.SetNeutralButton("Dismiss", (sender, args) => { });
                    builder.SetCancelable(true);
                    break;

                case UpdatePriority.Regular:
                    builder.SetMessage("A firmware update is available.");
                    builder.SetNegativeButton("Dismiss", (sender, args) => { });
                    builder.SetCancelable(true);
                    break;

                case UpdatePriority.Error:
                    builder.SetMessage("Unable to determine the firmware version.");
                    builder.SetNeutralButton("Dismiss", (sender, args) => { });
                    builder.SetCancelable(true);
                    break;
                case UpdatePriority.None:
                    return;
                default:
                    return;
            }

            builder.Create().Show();
        }

        /// <summary>
        /// The list is opened only when it is not already the shown fragment, because reopening it
        /// would restart its refresh timer.
        /// </summary>
        private void ToolbarLongClick(object sender, View.LongClickEventArgs e)
        {
            string tag = this.Resources.GetString(Resource.String.tag_fragment_bledevices);
            if (this.SupportFragmentManager.FindFragmentByTag(tag) == null)
            {
                this.NavigateToMenuItem(Resource.Id.nav_devices);
            }
        }

        private void ToolbarClick(object sender, EventArgs e)
        {
            string tag = this.Resources.GetString(Resource.String.tag_fragment_controller);
            if (this.SupportFragmentManager.FindFragmentByTag(tag) == null)
            {
                this.NavigateToMenuItem(Resource.Id.nav_pressure_control);
            }
        }

        /// <summary>
        /// Back first closes an open drawer. Otherwise it returns to pressure control from any
        /// other screen. Only on pressure control does it fall through to the default behaviour
        /// that leaves the activity.
        /// </summary>
        public override void OnBackPressed()
        {
            try
            {
                DrawerLayout drawer = (DrawerLayout)this.FindViewById(Resource.Id.drawer_layout);

                if (drawer.IsDrawerOpen(GravityCompat.Start))
                {
                    drawer.CloseDrawer(GravityCompat.Start);
                }
                else
                {
                    string tag = this.Resources.GetString(Resource.String.tag_fragment_controller);
                    if (this.SupportFragmentManager.FindFragmentByTag(tag) == null)
                    {
                        this.NavigateToMenuItem(Resource.Id.nav_pressure_control);
                    }
                    else
                    {
                        base.OnBackPressed();
                    }
                }
            }
            catch (Exception ex)
            {
                Output.WriteException(ex, OutputChannel.File);
            }
        }

        /// <summary>
        /// Works on any Activity passed in. It sets or clears that window's KeepScreenOn flag from
        /// the stored preference, which reads as false when it was never set.
        /// </summary>
        public static void CheckScreenLockSetting(Activity activity)
        {
            bool preventScreenLock = PreferenceManager.GetDefaultSharedPreferences(activity).GetBoolean("preventScreenLockPreference", false);

            if (preventScreenLock)
            {
                activity.Window.AddFlags(WindowManagerFlags.KeepScreenOn);
            }
            else
            {
                activity.Window.ClearFlags(WindowManagerFlags.KeepScreenOn);
            }

        }
    }
}
