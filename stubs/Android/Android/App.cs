// Stand-in for Android.App: application, activities, services and dialogs. A host starts activities and
// drives their lifecycle through the Perform* hooks, and serves what leaves the app through IAppHost.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    public enum Result
    {
        Canceled = 0,
        FirstUser = 1,
        Ok = -1,
    }

    /// <summary>Stand-in hook: what a host program serves for the app (Android's activity and service managers).</summary>
    public interface IAppHost
    {
        /// <summary>An activity (or a context, then <paramref name="from"/> is null) asks to start another; requestCode -1 wants no result.</summary>
        void StartActivity(Activity from, Intent intent, int requestCode);

        void Finish(Activity activity);

        void StartService(Intent service);

        bool BindService(Intent service, IServiceConnection connection, Bind flags);

        void UnbindService(IServiceConnection connection);

        bool StopService(Intent service);
    }

    /// <summary>Stand-in: the application; the last one created is Application.Context.</summary>
    public class Application : ContextWrapper
    {
        private readonly List<IActivityLifecycleCallbacks> callbacks = new List<IActivityLifecycleCallbacks>();

        public Application()
        {
            Context = this;
        }

        public Application(IntPtr javaReference, JniHandleOwnership transfer)
            : this()
        {
        }

        public interface IActivityLifecycleCallbacks
        {
            void OnActivityCreated(Activity activity, Bundle savedInstanceState);

            void OnActivityStarted(Activity activity);

            void OnActivityResumed(Activity activity);

            void OnActivityPaused(Activity activity);

            void OnActivityStopped(Activity activity);

            void OnActivitySaveInstanceState(Activity activity, Bundle outState);

            void OnActivityDestroyed(Activity activity);
        }

        public static Context Context { get; private set; }

        /// <summary>Stand-in hook: the host that starts activities and services; null: such requests are ignored.</summary>
        public static IAppHost Host { get; set; }

        public virtual void OnCreate()
        {
        }

        public void RegisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) => this.callbacks.Add(callback);

        /// <summary>
        /// Reaches only the callbacks registered on the Application constructed last, and none when
        /// no Application was built; on Android every process has one, and its callbacks hear every
        /// activity.
        /// </summary>
        internal static void Dispatch(Action<IActivityLifecycleCallbacks> call)
        {
            foreach (var callback in (Context as Application)?.callbacks.ToList() ?? new List<IActivityLifecycleCallbacks>())
            {
                call(callback);
            }
        }
    }

    /// <summary>Stand-in: an activity; the host calls the Perform* hooks in Android's order, on the UI thread.</summary>
    public class Activity : ContextWrapper
    {
        private View contentView;

        public Intent Intent { get; set; }

        public Window Window { get; } = new Window();

        public LayoutInflater LayoutInflater => LayoutInflater.From(this);

        /// <summary>Stand-in hook: the activity's view tree (null before SetContentView).</summary>
        public View ContentView => this.contentView;

        /// <summary>Stand-in hook: where the activity is in its lifecycle.</summary>
        public ActivityState State { get; private set; }

        public void SetContentView(int layoutResId) => this.SetContentView(this.LayoutInflater.Inflate(layoutResId, null));

        public void SetContentView(View view) => this.contentView = view;

        public T FindViewById<T>(int id)
            where T : View => (T)this.FindViewById(id);

        public View FindViewById(int id) => this.contentView?.FindViewById(id);

        public void RunOnUiThread(Action action)
        {
            if (Looper.MainLooper.IsCurrentThread)
            {
                action();
            }
            else
            {
                Looper.MainLooper.Post(action);
            }
        }

        public void StartActivityForResult(Intent intent, int requestCode) => Application.Host?.StartActivity(this, intent, requestCode);

        /// <summary>
        /// Only forwards to the host, so State stays where it was until the host calls
        /// PerformPause, PerformStop and PerformDestroy; Android's finish leads to the activity's
        /// destruction by itself.
        /// </summary>
        public void Finish()
        {
            Application.Host?.Finish(this);
        }

        public virtual void OnBackPressed() => this.Finish();

        /// <summary>
        /// Always false here; Android's version also handles the home (Up) item by navigating up
        /// when the action bar shows it as Up.
        /// </summary>
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

        public void PerformCreate(Bundle savedInstanceState) => this.Move(ActivityState.Created, () => this.OnCreate(savedInstanceState));

        public void PerformStart() => this.Move(ActivityState.Started, this.OnStart);

        public void PerformResume() => this.Move(ActivityState.Resumed, this.OnResume);

        public void PerformPause() => this.Move(ActivityState.Paused, this.OnPause);

        public void PerformStop() => this.Move(ActivityState.Stopped, this.OnStop);

        public void PerformDestroy() => this.Move(ActivityState.Destroyed, this.OnDestroy);

        /// <summary>Stand-in hook: hands back the result of an activity started for a result.</summary>
        public void PerformActivityResult(int requestCode, Result resultCode, Intent data) => this.OnActivityResult(requestCode, resultCode, data);

        protected virtual void OnCreate(Bundle savedInstanceState) => Application.Dispatch(c => c.OnActivityCreated(this, savedInstanceState));

        protected virtual void OnStart() => Application.Dispatch(c => c.OnActivityStarted(this));

        protected virtual void OnResume() => Application.Dispatch(c => c.OnActivityResumed(this));

        protected virtual void OnPause() => Application.Dispatch(c => c.OnActivityPaused(this));

        protected virtual void OnStop() => Application.Dispatch(c => c.OnActivityStopped(this));

        protected virtual void OnDestroy() => Application.Dispatch(c => c.OnActivityDestroyed(this));

        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }

        /// <summary>Moves the activity's fragments along with it (FragmentActivity).</summary>
        internal virtual void MoveFragments(ActivityState state)
        {
        }

        private void Move(ActivityState state, Action call) => Looper.MainLooper.Send(() =>
        {
            this.State = state;
            bool down = state >= ActivityState.Paused;
            if (down)
            {
                this.MoveFragments(state);
            }

            call();
            if (!down)
            {
                this.MoveFragments(state);
            }
        });
    }

    public enum ActivityState
    {
        Initial,
        Created,
        Started,
        Resumed,
        Paused,
        Stopped,
        Destroyed,
    }

    /// <summary>Stand-in: a service, created and bound in process by the host.</summary>
    public abstract class Service : ContextWrapper
    {
        public virtual void OnCreate()
        {
        }

        public virtual void OnDestroy()
        {
        }

        public abstract IBinder OnBind(Intent intent);
    }

    /// <summary>Stand-in: the framework fragment (only a base class here).</summary>
    public class Fragment : Java.Lang.Object
    {
    }

    public class DialogFragment : Fragment
    {
    }

    /// <summary>Stand-in: a dialog is recorded as showing, for a host to print and press.</summary>
    public class Dialog : Java.Lang.Object
    {
        private static readonly List<Dialog> ShowingDialogs = new List<Dialog>();

        public Dialog(Context context)
        {
            this.Context = context;
        }

        public event EventHandler DismissEvent;

        public event EventHandler CancelEvent;

        /// <summary>Stand-in hook: the dialogs showing, oldest first.</summary>
        public static IReadOnlyList<Dialog> Showing
        {
            get
            {
                lock (ShowingDialogs)
                {
                    return ShowingDialogs.ToList();
                }
            }
        }

        public Context Context { get; }

        public Window Window { get; } = new Window();

        public bool IsShowing { get; private set; }

        public bool Cancelable { get; private set; } = true;

        /// <summary>Stand-in hook: the dialog's own views (null if none).</summary>
        public View ContentView { get; private set; }

        public void SetContentView(View view) => this.ContentView = view;

        public void SetCancelable(bool flag) => this.Cancelable = flag;

        /// <summary>
        /// Raises no show event, unlike Android's dialog with its show listener.
        /// </summary>
        public void Show()
        {
            lock (ShowingDialogs)
            {
                if (!this.IsShowing)
                {
                    ShowingDialogs.Add(this);
                }
            }

            this.IsShowing = true;
        }

        public void Dismiss()
        {
            lock (ShowingDialogs)
            {
                if (!ShowingDialogs.Remove(this))
                {
                    return;
                }
            }

            this.IsShowing = false;
            this.DismissEvent?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Back pressed or touched outside: cancels a cancelable dialog.</summary>
        public void Cancel() => Looper.MainLooper.Send(() =>
        {
            // Android's Dialog.cancel cancels whether or not the dialog is cancelable; this one
            // does nothing on a dialog set not cancelable, as Android does only for the back key
            // and outside touches.
            if (this.Cancelable && this.IsShowing)
            {
                this.CancelEvent?.Invoke(this, EventArgs.Empty);
                this.Dismiss();
            }
        });
    }

    /// <summary>Stand-in: an alert dialog with title, message, view and up to three buttons.</summary>
    public class AlertDialog : Dialog
    {
        private readonly Dictionary<DialogButtonType, (string Text, EventHandler<DialogClickEventArgs> Handler)> buttons =
            new Dictionary<DialogButtonType, (string, EventHandler<DialogClickEventArgs>)>();

        protected AlertDialog(Context context)
            : base(context)
        {
        }

        public string Title { get; private set; }

        public string Message { get; private set; }

        /// <summary>Stand-in hook: the buttons' texts by kind.</summary>
        public IReadOnlyDictionary<DialogButtonType, string> Buttons => this.buttons.ToDictionary(b => b.Key, b => b.Value.Text);

        public void SetTitle(string title) => this.Title = title;

        public void SetMessage(string message) => this.Message = message;

        /// <summary>Stand-in hook: the user presses a button, on the UI thread; the dialog closes.</summary>
        public void Press(DialogButtonType which) => Looper.MainLooper.Send(() =>
        {
            if (this.buttons.TryGetValue(which, out var button))
            {
                button.Handler?.Invoke(this, new DialogClickEventArgs((int)which));
                this.Dismiss();
            }
        });

        internal void SetButton(DialogButtonType which, string text, EventHandler<DialogClickEventArgs> handler) => this.buttons[which] = (text, handler);

        /// <summary>Stand-in: gathers the dialog's parts.</summary>
        public class Builder : Java.Lang.Object
        {
            private readonly List<Action<AlertDialog>> parts = new List<Action<AlertDialog>>();

            public Builder(Context context)
            {
                this.Context = context;
            }

            public Context Context { get; }

            public Builder SetTitle(string title) => this.Add(d => d.SetTitle(title));

            public Builder SetTitle(int titleId) => this.SetTitle(this.Context.Resources.GetString(titleId));

            public Builder SetMessage(string message) => this.Add(d => d.SetMessage(message));

            public Builder SetView(View view) => this.Add(d => d.SetContentView(view));

            public Builder SetCancelable(bool cancelable) => this.Add(d => d.SetCancelable(cancelable));

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) => this.Add(d => d.SetButton(DialogButtonType.Positive, text, handler));

            public Builder SetPositiveButton(int textId, EventHandler<DialogClickEventArgs> handler) => this.SetPositiveButton(this.Context.Resources.GetString(textId), handler);

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) => this.Add(d => d.SetButton(DialogButtonType.Negative, text, handler));

            public Builder SetNegativeButton(int textId, EventHandler<DialogClickEventArgs> handler) => this.SetNegativeButton(this.Context.Resources.GetString(textId), handler);

            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) => this.Add(d => d.SetButton(DialogButtonType.Neutral, text, handler));

            public AlertDialog Create() => this.Build(new AlertDialog(this.Context));

            public AlertDialog Show()
            {
                var dialog = this.Create();
                dialog.Show();
                return dialog;
            }

            protected internal T Build<T>(T dialog)
                where T : AlertDialog
            {
                foreach (var part in this.parts)
                {
                    part(dialog);
                }

                return dialog;
            }

            private Builder Add(Action<AlertDialog> part)
            {
                this.parts.Add(part);
                return this;
            }
        }
    }

    /// <summary>Stand-in: a progress dialog (a message and a spinner).</summary>
    public class ProgressDialog : AlertDialog
    {
        public ProgressDialog(Context context)
            : base(context)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }

        public string Icon { get; set; }

        public string Theme { get; set; }

        public bool MainLauncher { get; set; }

        public bool NoHistory { get; set; }

        public ScreenOrientation ScreenOrientation { get; set; }

        public SoftInput WindowSoftInputMode { get; set; }

        public Type ParentActivity { get; set; }
    }

    /// <summary>
    /// Carries none of the properties of Xamarin's ApplicationAttribute, such as Label, Icon or
    /// Theme, so code setting them does not compile against this stub.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
        public bool Exported { get; set; }

        public string Name { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions)
        {
            this.Actions = actions;
        }

        public string[] Actions { get; }

        public string[] Categories { get; set; }
    }
}
