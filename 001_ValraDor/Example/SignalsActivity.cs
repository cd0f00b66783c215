/*
 * Lists the double-valued signals of ExampleActivity.Xcp and writes a number typed in the edit box
 * into the signal the user tapped. Xcp_SignalsChanged refills the signals list on the UI thread,
 * and SignalAdapter reads that same list, so the rows stay in step after each
 * NotifyDataSetChanged. OnCreate wires the views, subscribes to SignalsChanged and then calls
 * Initialize. OnDestroy unsubscribes before Destroy.
 */
namespace ValraDor.Example
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Threading.Tasks;
    using Android.App;
    using Android.OS;
    using Android.Views;
    using Android.Widget;
    using FenvoVex.IO.BLE;
    using FenvoVex.IO.Signals;
    using ValraDor.IO.BLE.Controls;

    /// <summary>
    /// The signals that the example's XcpController loads from the controller, with their values; a value typed for
    /// the tapped signal is written to it. BleDeviceActivity enables the views while the controller is ready, lists
    /// the signals for its device and shows their values on each of its passes.
    /// </summary>
    [Activity(Label = "Signals")]
    public class SignalsActivity : BleDeviceActivity
    {
        /// <summary>
        /// Sorted by name, and the adapter's Count and indexer read this list, so a row position is
        /// also an index here.
        /// </summary>
        private readonly List<IScalar<double>> signals = new List<IScalar<double>>();
        private TextView stateTextView;
        private TextView selectedTextView;
        private ListView signalList;
        private EditText valueEditText;
        /// <summary>
        /// Null until a row is tapped, and again after each signals change. While it is null,
        /// EditorAction writes nothing.
        /// </summary>
        private IScalar<double> selected;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            this.SetContentView(Resource.Layout.example_signals);
            this.stateTextView = this.FindViewById<TextView>(Resource.Id.stateTextView);
            this.selectedTextView = this.FindViewById<TextView>(Resource.Id.selectedTextView);
            this.signalList = this.FindViewById<ListView>(Resource.Id.signalList);
            this.valueEditText = this.FindViewById<EditText>(Resource.Id.valueEditText);
            this.signalList.Adapter = new SignalAdapter(this);
            this.signalList.ItemClick += (sender, e) =>
            {
                // e.Position indexes signals directly, which works because the adapter shows this
                // list in this order.
                this.selected = this.signals[e.Position];
                this.selectedTextView.Text = $"Value for {this.selected.Name}:";
            };
            this.valueEditText.EditorAction += (sender, e) =>
            {
                // Invariant culture with NumberStyles.Float means "1.5" gives 1.5 and "1e3" gives
                // 1000. "1,5" fails, because Float allows no thousands separator, so nothing is
                // written.
                if (this.selected != null && double.TryParse(this.valueEditText.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out var value))
                {
                    this.selected.Value = value;
                    this.RequestGuiUpdate();
                }
            };
            ExampleActivity.Xcp.SignalsChanged += this.Xcp_SignalsChanged;
            // The views start in the not-connected state before Initialize runs.
            this.DisableGui();
            this.Initialize();
        }

        protected override void OnDestroy()
        {
            // Xcp is static and outlives this activity, so the handler has to come off or the
            // event would keep a reference to this finished activity.
            ExampleActivity.Xcp.SignalsChanged -= this.Xcp_SignalsChanged;
            this.Destroy();
            base.OnDestroy();
        }

        /// <summary>
        /// When a device is set up, the list is rebuilt from the XcpController's current signals,
        /// just as when it raises SignalsChanged.
        /// </summary>
        protected override void SetupCharacteristics(IBleDevice device) => this.Xcp_SignalsChanged();

        /// <summary>The signals stay with the XcpController, which follows the next device itself.</summary>
        protected override void NullifyCharacteristics()
        {
        }

        protected override void EnableGui()
        {
            this.stateTextView.Text = this.DeviceName;
            this.signalList.Enabled = this.valueEditText.Enabled = true;
        }

        protected override void DisableGui()
        {
            this.stateTextView.Text = "Not connected";
            this.signalList.Enabled = this.valueEditText.Enabled = false;
        }

        /// <summary>
        /// Only redraws the rows. Each row reads Value afresh in GetView, so no values are copied
        /// here.
        /// </summary>
        protected override Task SynchronizeFromDevice()
        {
            ((BaseAdapter)this.signalList.Adapter).NotifyDataSetChanged();
            return Task.CompletedTask;
        }

        /// <summary>A typed value is written as it is typed, so a pass only shows the values.</summary>
        protected override Task SynchronizeToDevice() => this.SynchronizeFromDevice();

        /// <summary>Lists the XcpController's signals, loaded anew on each connection, and forgets the old selection.</summary>
        private void Xcp_SignalsChanged() => this.RunOnUiThread(() =>
        {
            // The old selection is dropped because its signal may be absent from the reloaded
            // list.
            this.selected = null;
            this.selectedTextView.Text = "Tap a signal to write it";
            this.signals.Clear();
            // Only IScalar<double> signals are kept and other kinds are skipped. Signals named "b"
            // and "a" are listed as "a", "b".
            this.signals.AddRange(ExampleActivity.Xcp.Signals.OfType<IScalar<double>>().OrderBy(o => o.Name));
            ((BaseAdapter)this.signalList.Adapter).NotifyDataSetChanged();
        });

        private class SignalAdapter : BaseAdapter<IScalar<double>>
        {
            private readonly SignalsActivity activity;

            public SignalAdapter(SignalsActivity activity)
            {
                this.activity = activity;
            }

            public override int Count => this.activity.signals.Count;

            public override IScalar<double> this[int position] => this.activity.signals[position];

            /// <summary>
            /// Positions serve as ids, so an id names a different signal once the list is refilled.
            /// </summary>
            public override long GetItemId(int position) => position;

            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                // Reuses a recycled row when it is a TextView, otherwise creates one.
                var view = convertView as TextView ?? new TextView(this.activity);
                // Invariant culture prints 0.5 as "0.5", the same form the edit box parses.
                view.Text = $"{this[position].Name} = {this[position].Value.ToString(CultureInfo.InvariantCulture)}";
                return view;
            }
        }
    }
}
