namespace ValraDor.Example
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Android.App;
    using Android.OS;
    using Android.Views;
    using Android.Widget;
    using FenvoVex.IO.BLE;
    using FenvoVex.IO.Signals;
    using iAirPortable;
    using ValraDor.IO.BLE;

    /// <summary>
    /// Opens the device selection dialog, connects to the chosen controller and shows the signals that
    /// XcpController loads from it with their values; a value typed for the tapped signal is written to the device.
    /// </summary>
    [Activity(Label = "ValraDor example", MainLauncher = true)]
    public class ExampleActivity : BleEnablingActivity
    {
        private readonly BleDeviceSelector selector = new BleDeviceSelector(new[] { "WirelessONE" }, new string[0]);
        private readonly List<IScalar<double>> signals = new List<IScalar<double>>();
        private readonly Handler handler = new Handler(Looper.MainLooper);
        private XcpController xcp;
        private Java.Lang.Runnable refresh;
        private TextView stateTextView;
        private TextView selectedTextView;
        private ListView signalList;
        private IScalar<double> selected;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            this.SetContentView(Resource.Layout.example_main);
            this.stateTextView = this.FindViewById<TextView>(Resource.Id.stateTextView);
            this.selectedTextView = this.FindViewById<TextView>(Resource.Id.selectedTextView);
            this.signalList = this.FindViewById<ListView>(Resource.Id.signalList);
            this.signalList.Adapter = new SignalAdapter(this);
            this.signalList.ItemClick += (sender, e) =>
            {
                this.selected = this.signals[e.Position];
                this.selectedTextView.Text = $"Value for {this.selected.Name}:";
            };
            this.FindViewById<EditText>(Resource.Id.valueEditText).EditorAction += (sender, e) =>
            {
                if (this.selected != null && double.TryParse(((EditText)sender).Text, NumberStyles.Float, CultureInfo.InvariantCulture, out var value))
                {
                    this.selected.Value = value;
                }
            };
            this.FindViewById<Button>(Resource.Id.selectButton).Click += async (sender, e) =>
            {
                var device = await this.EnableBluetooth() ? await this.selector.ShowDeviceList(this) : null;
                if (device != null)
                {
                    DeviceController.Instance.RequestedIdentifier = device.Identifier;
                }
            };

            this.xcp = new XcpController(DeviceController.Instance, AirUuids.BootloaderDataUuid);
            this.refresh = new Java.Lang.Runnable(this.Refresh);
            this.Refresh();
        }

        protected override void OnDestroy()
        {
            this.handler.RemoveCallbacks(this.refresh);
            DeviceController.Instance.RequestedIdentifier = null;
            this.xcp.Dispose();
            base.OnDestroy();
        }

        /// <summary>Shows the connection and the signals' values, twice a second.</summary>
        private void Refresh()
        {
            this.stateTextView.Text = $"{DeviceController.Instance.ControllerState} {DeviceController.Instance.Device?.Name}, XCP {this.xcp.ControllerState}";
            this.signals.Clear();
            this.signals.AddRange(this.xcp.Signals.OfType<IScalar<double>>().OrderBy(o => o.Name));
            ((BaseAdapter)this.signalList.Adapter).NotifyDataSetChanged();
            this.handler.PostDelayed(this.refresh, 500);
        }

        private class SignalAdapter : BaseAdapter<IScalar<double>>
        {
            private readonly ExampleActivity activity;

            public SignalAdapter(ExampleActivity activity)
            {
                this.activity = activity;
            }

            public override int Count => this.activity.signals.Count;

            public override IScalar<double> this[int position] => this.activity.signals[position];

            public override long GetItemId(int position) => position;

            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                var view = convertView as TextView ?? new TextView(this.activity);
                view.Text = $"{this[position].Name} = {this[position].Value.ToString(CultureInfo.InvariantCulture)}";
                return view;
            }
        }
    }
}
