/*
 * Hosts the firmware update screen. It sets the layout, status bar colour and toolbar, then places
 * a new FirmwareUpdateFragment in its container. While the activity is visible it starts
 * FirmwareUpdateService and binds to it through a FirmwareUpdateServiceConnection kept in a
 * property. The public Service property is not assigned in this class; it is only read and cleared
 * here. OnStop unbinds and stops the service unless the service reports state 1, and OnDestroy
 * lets go of any binding that was kept through stop.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Com.Wirelessone.WirelessOneAndroid;

namespace WirelessOneDroid.FirmwareUpdates
{
  [Activity(Label = "Firmware Update",
            WindowSoftInputMode = SoftInput.StateUnchanged | SoftInput.AdjustPan,
            ParentActivity = typeof(MainActivity),
            Theme = "@style/AppTheme",
            ScreenOrientation = ScreenOrientation.Portrait)]
  public class FirmwareUpdateActivity : AppCompatActivity, IFirmwareUpdateActivity
  {
    protected override void OnCreate(Bundle savedInstanceState)
    {
      base.OnCreate(savedInstanceState);

      SetContentView(Resource.Layout.activity_firmware_update);

      Window.ClearFlags(WindowManagerFlags.TranslucentStatus);
      Window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
      // SetStatusBarColor exists only from API level 21, so older versions keep the theme's status
      // bar colour.
      if ((int)Build.VERSION.SdkInt >= 21)
      {
        Window.SetStatusBarColor(new Color(ContextCompat.GetColor(this, Resource.Color.color_primary_dark)));
      }

      Toolbar toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
      SetSupportActionBar(toolbar);

      Android.Support.V4.App.FragmentTransaction transaction = SupportFragmentManager.BeginTransaction();

      // Replace removes any fragment already in the container, so a recreated activity ends up
      // with one freshly built fragment.
      transaction.Replace(Resource.Id.firmwareUpdateFragment, new WirelessOneDroid.FirmwareUpdates.FirmwareUpdateFragment());

      transaction.Commit();

    }

    public override bool OnOptionsItemSelected(IMenuItem item)
    {
      int id = item.ItemId;

      // A home item navigates up to the declared parent, MainActivity, and consumes the event;
      // every other item goes to the base class.
      if (id == Resource.Id.home)
      {
        NavUtils.NavigateUpFromSameTask(this);
        return true;
      }

      return base.OnOptionsItemSelected(item);
    }

    protected override void OnStart()
    {
      base.OnStart();

      // The service is both started and bound, so it stays alive after it is unbound. A binding
      // still waiting for its connection is not made again.
      if (FirmwareUpdateServiceConnection == null)
        InitService();
    }

    protected override void OnStop()
    {
      base.OnStop();

      // In state 1 the binding and the service are both kept; OnDestroy later releases that
      // binding.
      if (Service != null && Service.GetServiceState() != 1)
        ReleaseService();
    }

    protected override void OnDestroy()
    {
      base.OnDestroy();

      // A binding kept through stop is let go here; the started service carries on.
      if (FirmwareUpdateServiceConnection != null)
        ApplicationContext.UnbindService(FirmwareUpdateServiceConnection);
    }

    /// <summary>
    /// Non-null from InitService until ReleaseService; OnStart and OnDestroy use it to tell whether
    /// a binding exists.
    /// </summary>
    private FirmwareUpdateServiceConnection FirmwareUpdateServiceConnection { get; set; }

    public IFirmwareUpdateService Service { get; set; }

    private void InitService()
    {
      Intent intent = new Intent(this, typeof(FirmwareUpdateService));
      FirmwareUpdateServiceConnection = new FirmwareUpdateServiceConnection(this);

      // The service is started before it is bound. This keeps it running after it is unbound,
      // until StopService is called. Both calls go through the application context, so the binding
      // is not tied to this activity instance.
      ApplicationContext.StartService(intent);
      ApplicationContext.BindService(intent, FirmwareUpdateServiceConnection, Bind.AutoCreate);
    }

    private void ReleaseService()
    {
      // Does nothing until Service has been set. After it runs, the connection is null, so
      // OnDestroy does not unbind a second time.
      if (Service != null && FirmwareUpdateServiceConnection != null)
      {
        ApplicationContext.UnbindService(FirmwareUpdateServiceConnection);
        FirmwareUpdateServiceConnection = null;

        Intent boundService = new Intent(this, typeof(FirmwareUpdateService));
        ApplicationContext.StopService(boundService);

        Service = null;
      }
    }
  }
}
