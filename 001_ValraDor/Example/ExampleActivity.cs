namespace ValraDor.Example
{
    using Android.App;
    using Android.Content;
    using Android.OS;
    using Android.Widget;
    using FenvoVex.IO.BLE;
    using iAirPortable;
    using ValraDor.IO.BLE;

    /// <summary>
    /// Opens the device selection dialog and, once a controller is picked, asks DeviceController for it and opens
    /// the signals screen. Its XcpController follows DeviceController's device while the example runs.
    /// </summary>
    [Activity(Label = "ValraDor example", MainLauncher = true)]
    public class ExampleActivity : BleEnablingActivity
    {
        private readonly BleDeviceSelector selector = new BleDeviceSelector(new[] { "WirelessONE" }, new string[0]);

        /// <summary>The XcpController whose signals the signals screen shows.</summary>
        internal static XcpController Xcp { get; private set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            this.SetContentView(Resource.Layout.example_main);
            this.FindViewById<Button>(Resource.Id.selectButton).Click += async (sender, e) =>
            {
                var device = await this.EnableBluetooth() ? await this.selector.ShowDeviceList(this) : null;
                if (device != null)
                {
                    DeviceController.Instance.RequestedIdentifier = device.Identifier;
                    this.StartActivity(new Intent(this, typeof(SignalsActivity)));
                }
            };

            Xcp = new XcpController(DeviceController.Instance, AirUuids.BootloaderDataUuid);
        }

        protected override void OnDestroy()
        {
            DeviceController.Instance.RequestedIdentifier = null;
            Xcp.Dispose();
            base.OnDestroy();
        }
    }
}
