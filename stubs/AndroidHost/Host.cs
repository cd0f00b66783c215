// Host stand-in (not Android): does Android's part for the WirelessONE app and no more. It creates the
// [Application] and starts the MainLauncher activity, drives the activity lifecycle, answers the request to
// enable Bluetooth with Result.Ok (or, with --decline-bluetooth, as a user who declines), runs services in
// process, logs intents that leave the app and plugs in the simulated controller. Typed touches act on what
// shows; Screen prints it.
namespace AndroidHost
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using System.Threading;
    using System.Xml.Linq;
    using Android.App;
    using Android.Bluetooth;
    using Android.Content;
    using Android.Content.PM;
    using Android.Content.Res;
    using Android.OS;
    using Android.Runtime;
    using Android.Support.Design.Widget;
    using Android.Support.V4.View;
    using Android.Support.V4.Widget;
    using Android.Support.V7.Preferences;
    using Android.Views;
    using Android.Widget;
    using SimulatedDevices;

    /// <summary>
    /// The app's host: <c>new Host(options)</c> or <c>new Host(controllers, options)</c> starts the app; <see cref="Run"/>
    /// takes one typed touch and returns the screen. Options: --second plugs in a second controller, --forget starts
    /// without a saved device, settings and pairings, --example starts ValraDor's example instead of the app,
    /// --old-firmware gives the controller application version 1.3.0, --trouble-codes starts it with code 2 test-failed and 3 pending,
    /// --decline-bluetooth declines the app's request to turn Bluetooth on.
    /// </summary>
    public sealed class Host : IAppHost, IDisposable
    {
        private static readonly Assembly App = typeof(WirelessOneDroid.Resource).Assembly;
        private static readonly List<SimulatedController> Plugged = new List<SimulatedController>();
        private readonly List<Activity> activities = new List<Activity>();
        private readonly HashSet<Activity> launched = new HashSet<Activity>();
        private readonly Dictionary<Type, Service> services = new Dictionary<Type, Service>();
        private readonly HashSet<Type> startedServices = new HashSet<Type>();
        private readonly Dictionary<IServiceConnection, Type> bindings = new Dictionary<IServiceConnection, Type>();
        private readonly List<string> intents = new List<string>();
        private readonly string bondsFile;
        private readonly bool declineBluetooth;
        private int toastsPrinted = Toast.Shown.Count;

        /// <summary>The start: the phone's pairings and granted permissions are kept beside the shared preferences between runs.</summary>
        public Host(params string[] options)
            : this(DefaultControllers(options), Path.ChangeExtension(SharedPreferences.Default.FilePath, ".bonds"), options)
        {
        }

        public Host(IList<SimulatedController> controllers, params string[] options)
            : this(controllers, null, options)
        {
        }

        private Host(IList<SimulatedController> controllers, string bondsFile, string[] options)
        {
            this.bondsFile = bondsFile;
            this.declineBluetooth = options.Contains("--decline-bluetooth");
            (Application.Host as Host)?.Dispose();
            lock (Plugged)
            {
                foreach (var old in Plugged.Except(controllers).ToList())
                {
                    BluetoothSimulation.Unplug(old);
                    Plugged.Remove(old);
                    old.Dispose();
                }

                if (options.Contains("--forget"))
                {
                    BluetoothSimulation.Reset();
                    Plugged.Clear();
                }

                foreach (var controller in controllers.Except(Plugged))
                {
                    BluetoothSimulation.Plug(controller);
                    Plugged.Add(controller);
                }
            }

            this.Controllers = controllers;
            BluetoothSimulation.Enabled = false;
            if (options.Contains("--forget"))
            {
                SharedPreferences.Default.Edit().PutString("SavedDeviceIdentifier", null).PutBoolean("preventScreenLockPreference", false).Commit();
            }
            else if (File.Exists(bondsFile ?? string.Empty))
            {
                var lines = File.ReadAllLines(bondsFile).ToLookup(line => line.StartsWith("android.permission."));
                lines[false].ToList().ForEach(address => BluetoothSimulation.SetBonded(address, true));
                lines[true].ToList().ForEach(permission => Android.Support.V4.App.ActivityCompat.Answers[permission] = Permission.Granted);
            }

            var example = options.Contains("--example");
            var app = example ? typeof(ValraDor.Example.Resource).Assembly : App;
            Resources.Register(example ? new[] { typeof(ValraDor.Resource), typeof(ValraDor.Example.Resource) } : new[] { typeof(WirelessOneDroid.Resource) });
            var manifest = XDocument.Load(Path.Combine(Resources.BaseDirectory, example ? "Example" : string.Empty, "Properties", "AndroidManifest.xml")).Root;
            XNamespace android = "http://schemas.android.com/apk/res/android";

            Application.Host = this;
            var applicationType = app.GetTypes().Single(t => t.GetCustomAttribute<ApplicationAttribute>() != null);
            var application = (Application)Activator.CreateInstance(applicationType, IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
            application.PackageManager.Name = (string)manifest.Attribute("package");
            application.PackageManager.VersionName = (string)manifest.Attribute(android + "versionName");
            Looper.MainLooper.Send(application.OnCreate);
            var launcher = app.GetTypes().Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            Looper.MainLooper.Send(() => this.Launch(new Intent(application, launcher)));
            this.Settle();
        }

        /// <summary>The simulated controllers plugged in.</summary>
        public IList<SimulatedController> Controllers { get; }

        /// <summary>True after the touch quit.</summary>
        public bool Quit { get; private set; }

        private Activity Top => this.activities.LastOrDefault();

        /// <summary>The app's activity on top (tests read the app's own state through it).</summary>
        public Activity Activity => Looper.MainLooper.Send(() => this.Top);

        /// <summary>Takes one typed touch and returns the screen after it.</summary>
        public string Run(string touch)
        {
            var words = touch.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            var command = words.FirstOrDefault() ?? "screen";
            var argument = words.Length > 1 ? words[1] : null;
            var rest = words.Length > 2 ? words[2] : null;
            try
            {
                switch (command)
                {
                    case "screen":
                        break;
                    case "tap":
                        var tapped = this.Find(argument);
                        if (tapped is SwipeRefreshLayout refresh)
                        {
                            refresh.PullToRefresh();
                        }
                        else
                        {
                            tapped.Tap();
                        }

                        break;
                    case "hold":
                        this.Find(argument).Hold();
                        Thread.Sleep(1100);
                        break;
                    case "type":
                        ((TextView)this.Find(argument)).Type(rest ?? string.Empty);
                        break;
                    case "menu":
                        var navigation = (NavigationView)this.Top.FindViewById(Resources.GetId("id", "nav_view"));
                        Looper.MainLooper.Send(() => ((DrawerLayout)navigation.Parent).OpenDrawer(GravityCompat.Start));
                        if (argument != null)
                        {
                            navigation.Select(Resources.GetId("id", argument));
                        }

                        break;
                    case "item":
                        var list = this.Find(argument);
                        var position = int.Parse(rest);
                        if (list is ListView listView)
                        {
                            listView.ClickItem(position);
                        }
                        else
                        {
                            Looper.MainLooper.Send(() => ((ViewGroup)list).Children.Where(c => c.Visibility == ViewStates.Visible).ElementAt(position)).Tap();
                        }

                        break;
                    case "pref":
                        Looper.MainLooper.Send(() => this.Fragments().OfType<PreferenceFragmentCompat>().SelectMany(f => f.Preferences).First(p => p.Key == argument)).Choose(rest);
                        break;
                    case "dialog":
                        var which = (DialogButtonType)Enum.Parse(typeof(DialogButtonType), argument, true);
                        ((AlertDialog)Dialog.Showing.Last()).Press(which);
                        break;
                    case "snackbar":
                        Snackbar.Showing.Last().PressAction();
                        break;
                    case "back":
                        var dialog = Dialog.Showing.LastOrDefault();
                        if (dialog != null)
                        {
                            dialog.Cancel();
                        }
                        else
                        {
                            Looper.MainLooper.Send(() => this.Top?.OnBackPressed());
                        }

                        break;
                    case "up":
                        Looper.MainLooper.Send(() => this.Top?.OnOptionsItemSelected(new MenuItem(Resources.GetId("id", "home"), null)));
                        break;
                    case "wait":
                        Thread.Sleep(TimeSpan.FromSeconds(double.Parse(argument, System.Globalization.CultureInfo.InvariantCulture)));
                        break;
                    case "quit":
                        this.Dispose();
                        return "quit";
                    default:
                        return "unknown touch: " + touch + "\n" + this.Screen();
                }
            }
            catch (Exception e) when (!(e is OutOfMemoryException))
            {
                this.Settle();
                return "cannot " + touch + ": " + e.Message + "\n" + this.Screen();
            }

            this.Settle();
            return this.Screen();
        }

        /// <summary>The activity and fragments, the views shown with an id or a text, the preferences, dialogs, toasts and intents.</summary>
        public string Screen() => Looper.MainLooper.Send(() =>
        {
            var screen = new StringBuilder();
            var top = this.Top;
            screen.AppendLine("bluetooth " + (BluetoothSimulation.Enabled ? "on" : "off"));
            if (top == null)
            {
                screen.AppendLine("no activity");
            }
            else
            {
                var keepScreenOn = (top.Window.Flags & WindowManagerFlags.KeepScreenOn) != 0;
                screen.AppendLine("activity " + top.GetType().Name + (keepScreenOn ? " [keep screen on]" : string.Empty));
                foreach (var fragment in this.Fragments().Where(f => !(f is Android.Support.V4.App.DialogFragment)))
                {
                    screen.AppendLine("fragment " + fragment.GetType().Name);
                }

                this.Print(screen, top.ContentView, 1);
                foreach (var preference in this.Fragments().OfType<PreferenceFragmentCompat>().SelectMany(f => f.Preferences))
                {
                    screen.AppendLine($"  preference {preference.Key} \"{preference.Title}\" = {preference.Value}" + (preference.Enabled ? string.Empty : " [disabled]"));
                }
            }

            foreach (var dialog in Dialog.Showing)
            {
                var alert = dialog as AlertDialog;
                screen.AppendLine($"dialog \"{alert?.Title}\" \"{alert?.Message}\"" + string.Concat(alert?.Buttons.Select(b => $" [{b.Key.ToString().ToLowerInvariant()} {b.Value}]") ?? new string[0]));
                this.Print(screen, dialog.ContentView, 1);
            }

            var toasts = Toast.Shown;
            foreach (var toast in toasts.Skip(this.toastsPrinted))
            {
                screen.AppendLine("toast \"" + toast + "\"");
            }

            this.toastsPrinted = toasts.Count;
            foreach (var snackbar in Snackbar.Showing)
            {
                screen.AppendLine($"snackbar \"{snackbar.Text}\" [{snackbar.ActionText}]");
            }

            lock (this.intents)
            {
                this.intents.ForEach(i => screen.AppendLine("intent " + i));
                this.intents.Clear();
            }

            return screen.ToString();
        });

        /// <summary>
        /// Finishes every activity (the last stop drops the link) and waits for the controllers to be let go; the app's
        /// process is then gone, and a blank application context stays.
        /// </summary>
        public void Dispose()
        {
            if (this.Quit)
            {
                return;
            }

            this.Quit = true;
            Looper.MainLooper.Send(() =>
            {
                while (this.Top != null)
                {
                    this.FinishActivity(this.Top);
                }
            });
            for (int i = 0; i < 50 && this.Controllers.Any(c => c.IsConnected); i++)
            {
                Thread.Sleep(100);
            }

            Snackbar.Showing.ToList().ForEach(s => s.Dismiss());
            new Application();
            if (this.bondsFile != null)
            {
                var granted = Android.Support.V4.App.ActivityCompat.Answers.Where(a => a.Value == Permission.Granted).Select(a => a.Key);
                File.WriteAllLines(this.bondsFile, BluetoothAdapter.DefaultAdapter.BondedDevices.Select(d => d.Address).Concat(granted));
            }

            Application.Host = null;
        }

        public void StartActivity(Activity from, Intent intent, int requestCode)
        {
            if (from != null && !this.launched.Contains(from))
            {
                return;
            }

            if (intent.Component != null)
            {
                Looper.MainLooper.Post(() => this.Launch(intent));
            }
            else if (intent.Action == BluetoothAdapter.ActionRequestEnable)
            {
                // Android would show the user a system prompt for this request. Here it is
                // answered at once, with no prompt: Bluetooth turns on and the activity gets
                // Result.Ok, or, with --decline-bluetooth, Bluetooth stays off and the activity
                // gets Result.Canceled.
                Looper.MainLooper.Post(() =>
                {
                    BluetoothSimulation.Enabled = !this.declineBluetooth;
                    from.PerformActivityResult(requestCode, this.declineBluetooth ? Result.Canceled : Result.Ok, null);
                });
            }
            else
            {
                lock (this.intents)
                {
                    // Android would hand an intent with no component to another app that handles
                    // it, or throw ActivityNotFoundException if none does. Here it is only stored
                    // as text, and the next Screen call prints it and clears the list.
                    this.intents.Add(intent.ToString());
                }
            }
        }

        public void Finish(Activity activity) => Looper.MainLooper.Post(() => this.FinishActivity(activity));

        public void StartService(Intent service)
        {
            // Android calls OnStartCommand after OnCreate for each start. This host only creates
            // the service the first time and marks it as started; it never calls OnStartCommand.
            this.CreateService(service.Component);
            this.startedServices.Add(service.Component);
        }

        public bool BindService(Intent service, IServiceConnection connection, Bind flags)
        {
            // Android calls OnBind once per intent and gives later clients the same binder. This
            // host calls OnBind on every bind. It also posts OnServiceConnected even when the
            // binder is null, where Android would not.
            var binder = this.CreateService(service.Component)?.OnBind(service);
            this.bindings[connection] = service.Component;
            Looper.MainLooper.Post(() => connection.OnServiceConnected(new ComponentName(Application.Context.PackageName, service.Component.FullName), binder));
            return binder != null;
        }

        public void UnbindService(IServiceConnection connection)
        {
            // Android throws IllegalArgumentException when the connection is not bound. Here an
            // unknown connection is ignored.
            if (this.bindings.TryGetValue(connection, out var type))
            {
                this.bindings.Remove(connection);
                this.DestroyServiceIfUnused(type);
            }
        }

        public bool StopService(Intent service)
        {
            this.startedServices.Remove(service.Component);
            return this.DestroyServiceIfUnused(service.Component);
        }

        private static IList<SimulatedController> DefaultControllers(string[] options)
        {
            var controllers = new List<SimulatedController> { new SimulatedController("C0:FF:EE:00:00:01") };
            if (options.Contains("--second"))
            {
                controllers.Add(new SimulatedController("C0:FF:EE:00:00:02") { SerialNumber = "SIM-000002" });
            }

            if (options.Contains("--old-firmware"))
            {
                controllers[0].SoftwareRevision = controllers[0].QueryStrings[0xA1] = "1.3.0";
            }

            if (options.Contains("--trouble-codes"))
            {
                controllers[0].SetTroubleCode(2, true, false);
                controllers[0].SetTroubleCode(3, false, true);
            }

            return controllers;
        }

        /// <summary>Lets posted work and Bluetooth answers run before the screen is read.</summary>
        private void Settle()
        {
            for (int i = 0; i < 3; i++)
            {
                Thread.Sleep(100);
                Looper.MainLooper.Idle();
            }
        }

        /// <summary>Starts the intent's activity over the top one (or brings an existing one back for ClearTop).</summary>
        private void Launch(Intent intent)
        {
            // With ClearTop and the standard launch mode, Android finishes the existing activity
            // as well and creates a new one. This host keeps the existing instance without calling
            // OnNewIntent, and its Intent stays the old one.
            var existing = (intent.Flags & ActivityFlags.ClearTop) != 0 ? this.activities.LastOrDefault(a => a.GetType() == intent.Component) : null;
            if (existing != null)
            {
                while (this.Top != existing)
                {
                    this.FinishActivity(this.Top);
                }

                return;
            }

            var below = this.Top;
            var activity = (Activity)Activator.CreateInstance(intent.Component);
            activity.Intent = intent;
            below?.PerformPause();
            this.activities.Add(activity);
            this.launched.Add(activity);
            activity.PerformCreate(null);
            activity.PerformStart();
            activity.PerformResume();
            if (below != null)
            {
                below.PerformStop();
                if (below.GetType().GetCustomAttribute<ActivityAttribute>().NoHistory)
                {
                    this.FinishActivity(below);
                }
            }
        }

        /// <summary>Pauses, stops and destroys the activity; the one below comes back if it was on top.</summary>
        private void FinishActivity(Activity activity)
        {
            if (!this.activities.Contains(activity))
            {
                return;
            }

            var wasTop = activity == this.Top;
            if (activity.State == ActivityState.Resumed)
            {
                activity.PerformPause();
            }

            this.activities.Remove(activity);
            var below = this.Top;
            if (wasTop && below != null)
            {
                if (below.State == ActivityState.Stopped)
                {
                    below.PerformStart();
                }

                below.PerformResume();
            }

            if (activity.State != ActivityState.Stopped)
            {
                activity.PerformStop();
            }

            activity.PerformDestroy();
            Dialog.Showing.Where(d => d.Context == activity).ToList().ForEach(d => d.Dismiss());
        }

        private Service CreateService(Type type)
        {
            if (!this.services.TryGetValue(type, out var service))
            {
                service = (Service)Activator.CreateInstance(type);
                this.services[type] = service;
                try
                {
                    // If OnCreate throws, Android would crash the process. Here the error is
                    // written to standard error, and the half-created service stays registered and
                    // is returned.
                    service.OnCreate();
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine($"{type.Name} failed to start: {e.Message}");
                }
            }

            return service;
        }

        private bool DestroyServiceIfUnused(Type type)
        {
            if (this.startedServices.Contains(type) || this.bindings.ContainsValue(type) || !this.services.TryGetValue(type, out var service))
            {
                return false;
            }

            this.services.Remove(type);
            service.OnDestroy();
            return true;
        }

        /// <summary>The shown view with this id name: in the top dialog if one shows, else in the activity.</summary>
        private View Find(string idName) => Looper.MainLooper.Send(() =>
        {
            var id = Resources.GetId("id", idName);
            var root = Dialog.Showing.LastOrDefault()?.ContentView ?? this.Top?.ContentView;
            return this.Views(root).FirstOrDefault(v => v.Id == id) ?? throw new InvalidOperationException("no view " + idName + " on screen");
        });

        /// <summary>The views shown under a root (a closed drawer's menu is not shown).</summary>
        private IEnumerable<View> Views(View view)
        {
            if (Hidden(view))
            {
                yield break;
            }

            yield return view;
            foreach (var child in (view as ViewGroup)?.Children ?? new View[0])
            {
                foreach (var shown in this.Views(child))
                {
                    yield return shown;
                }
            }
        }

        /// <summary>Not shown: no view, not visible, or a closed drawer's menu.</summary>
        private static bool Hidden(View view) => view == null || view.Visibility != ViewStates.Visible || (view is NavigationView && !((DrawerLayout)view.Parent).DrawerOpen);

        private IEnumerable<Android.Support.V4.App.Fragment> Fragments() =>
            (this.Top as Android.Support.V4.App.FragmentActivity)?.SupportFragmentManager.Fragments.SelectMany(Family) ?? new Android.Support.V4.App.Fragment[0];

        private static IEnumerable<Android.Support.V4.App.Fragment> Family(Android.Support.V4.App.Fragment fragment) =>
            new[] { fragment }.Concat(fragment.ChildFragmentManager.Fragments.SelectMany(Family));

        /// <summary>One line a view shown with an id or a text: type, id name, text, [disabled]; list rows numbered.</summary>
        private void Print(StringBuilder screen, View view, int depth, string row = null)
        {
            if (Hidden(view))
            {
                return;
            }

            string name = null;
            try
            {
                name = view.Id > 0 ? Resources.GetName(view.Id).Name : null;
            }
            catch (Resources.NotFoundException)
            {
            }

            var text = (view as TextView)?.Text ?? (view as Android.Support.V7.Widget.Toolbar)?.Title ?? (view as TextInputLayout)?.Hint ?? (view as ProgressBar)?.Progress.ToString();
            if (name != null || !string.IsNullOrEmpty(text) || row != null)
            {
                screen.Append(new string(' ', 2 * depth)).Append(row).Append(view.GetType().Name).Append(' ').Append(name ?? "-");
                screen.Append(text == null ? string.Empty : $" \"{text}\"").Append((view as SwipeRefreshLayout)?.Refreshing == true ? " [refreshing]" : string.Empty).AppendLine(view.Enabled ? string.Empty : " [disabled]");
                depth++;
            }

            foreach (var item in (view as NavigationView)?.Items ?? new MenuItem[0])
            {
                screen.AppendLine($"{new string(' ', 2 * depth)}menu {Resources.GetName(item.ItemId).Name} \"{item.Title}\"");
            }

            var children = (view as ViewGroup)?.Children ?? new View[0];
            for (int i = 0; i < children.Count; i++)
            {
                this.Print(screen, children[i], depth, view is AdapterView ? $"#{i} " : null);
            }
        }
    }
}
