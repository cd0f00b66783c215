// Stand-in for the Android support libraries (v4 fragments, v7 appcompat and preferences, design):
// fragments follow their activity's lifecycle; transactions run on the UI thread after Commit, as on Android.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Support.V4.App
{
    /// <summary>Stand-in: an activity holding support fragments.</summary>
    public class FragmentActivity : Android.App.Activity
    {
        private FragmentManager fragmentManager;

        public FragmentManager SupportFragmentManager => this.fragmentManager ?? (this.fragmentManager = new FragmentManager(this, null));

        internal override void MoveFragments(ActivityState state) => this.SupportFragmentManager.Move(Fragment.Level(state));
    }

    /// <summary>Stand-in: a support fragment; its view goes into its container view.</summary>
    public class Fragment : Java.Lang.Object
    {
        private FragmentManager childFragmentManager;

        public FragmentActivity Activity { get; internal set; }

        public Context Context => this.Activity;

        public Resources Resources => this.Activity?.Resources ?? Resources.System;

        public Android.Views.View View { get; internal set; }

        public FragmentManager FragmentManager { get; internal set; }

        public FragmentManager ChildFragmentManager => this.childFragmentManager ?? (this.childFragmentManager = new FragmentManager(this.Activity, this));

        public bool IsAdded => this.FragmentManager != null;

        public string Tag { get; internal set; }

        internal int ContainerId { get; set; }

        internal int CurrentLevel { get; private set; }

        public string GetString(int resId) => this.Resources.GetString(resId);

        /// <summary>Stand-in: the system's permission prompt shows as a dialog, one at a time; Allow grants the permissions, Deny denies them.</summary>
        public void RequestPermissions(string[] permissions, int requestCode)
        {
            // Any request made while the prompt is still showing is dropped, and requestCode is
            // unused. Answers only land in ActivityCompat.Answers, unlike Android, which delivers
            // the result to the fragment's OnRequestPermissionsResult.
            if (ActivityCompat.Prompt?.IsShowing != true)
            {
                EventHandler<DialogClickEventArgs> answer(Permission permission) => (sender, e) => Array.ForEach(permissions, p => ActivityCompat.Answers[p] = permission);
                ActivityCompat.Prompt = new AlertDialog.Builder(this.Activity).SetTitle("Allow " + this.Activity.PackageName + "?").SetMessage(string.Join(", ", permissions))
                    .SetPositiveButton("Allow", answer(Permission.Granted)).SetNegativeButton("Deny", answer(Permission.Denied)).Show();
            }
        }

        public virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;

        public virtual void OnStart()
        {
        }

        public virtual void OnResume()
        {
        }

        public virtual void OnPause()
        {
        }

        public virtual void OnStop()
        {
        }

        public virtual void OnDestroyView()
        {
        }

        public virtual void OnDestroy()
        {
        }

        /// <summary>Activity state as fragment level: 0 gone, 1 created, 2 started, 3 resumed.</summary>
        internal static int Level(ActivityState state) =>
            state == ActivityState.Resumed ? 3 : state == ActivityState.Started || state == ActivityState.Paused ? 2 : state == ActivityState.Destroyed || state == ActivityState.Initial ? 0 : 1;

        internal void MoveTo(int level)
        {
            while (this.CurrentLevel < level)
            {
                this.CurrentLevel++;
                this.Up(this.CurrentLevel);
                this.childFragmentManager?.Move(this.CurrentLevel);
            }

            while (this.CurrentLevel > level)
            {
                this.childFragmentManager?.Move(this.CurrentLevel - 1);
                this.Down(this.CurrentLevel);
                this.CurrentLevel--;
            }
        }

        internal virtual void Up(int level)
        {
            switch (level)
            {
                case 1:
                    // The bundle is always null here, and OnViewCreated and OnActivityCreated are
                    // never called. Android passes the saved state when a fragment is recreated
                    // and calls those after the view is made.
                    this.OnCreate(null);
                    var container = this.FragmentManager.Container(this.ContainerId);
                    this.View = this.OnCreateView(LayoutInflater.From(this.Activity), container, null);
                    if (this.View != null)
                    {
                        container?.AddView(this.View);
                    }

                    this.ViewCreated();
                    break;
                case 2:
                    this.OnStart();
                    break;
                case 3:
                    this.OnResume();
                    break;
            }
        }

        internal virtual void Down(int level)
        {
            switch (level)
            {
                case 3:
                    this.OnPause();
                    break;
                case 2:
                    this.OnStop();
                    break;
                case 1:
                    this.OnDestroyView();
                    this.View?.Parent?.RemoveView(this.View);
                    this.OnDestroy();
                    break;
            }
        }

        internal virtual void ViewCreated()
        {
        }
    }

    /// <summary>Stand-in: keeps the fragments of an activity (or of a parent fragment).</summary>
    public class FragmentManager : Java.Lang.Object
    {
        private readonly FragmentActivity activity;
        private readonly Fragment parent;
        private readonly List<Fragment> fragments = new List<Fragment>();

        internal FragmentManager(FragmentActivity activity, Fragment parent)
        {
            this.activity = activity;
            this.parent = parent;
        }

        /// <summary>Stand-in hook: the fragments added, oldest first.</summary>
        public IReadOnlyList<Fragment> Fragments => this.fragments.ToList();

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

        public Fragment FindFragmentByTag(string tag) => this.fragments.LastOrDefault(f => f.Tag == tag);

        internal int CurrentLevel => this.parent?.CurrentLevel ?? Fragment.Level(this.activity.State);

        internal ViewGroup Container(int id) => id == 0 ? null : (this.parent?.View?.FindViewById(id) ?? this.activity.FindViewById(id)) as ViewGroup;

        internal void Add(Fragment fragment, int containerId, string tag)
        {
            fragment.Activity = this.activity;
            fragment.FragmentManager = this;
            fragment.ContainerId = containerId;
            fragment.Tag = tag;
            this.fragments.Add(fragment);
            fragment.MoveTo(this.CurrentLevel);
        }

        internal void Remove(Fragment fragment)
        {
            if (this.fragments.Remove(fragment))
            {
                fragment.MoveTo(0);
                fragment.FragmentManager = null;
                fragment.Activity = null;
            }
        }

        internal void Replace(int containerId, Fragment fragment, string tag)
        {
            foreach (var old in this.fragments.Where(f => f.ContainerId == containerId).ToList())
            {
                this.Remove(old);
            }

            this.Add(fragment, containerId, tag);
        }

        internal void Move(int level)
        {
            foreach (var fragment in this.fragments.ToList())
            {
                fragment.MoveTo(level);
            }
        }
    }

    /// <summary>Stand-in: the changes run together on the UI thread after Commit.</summary>
    public class FragmentTransaction : Java.Lang.Object
    {
        private readonly FragmentManager manager;
        private readonly List<Action> operations = new List<Action>();

        internal FragmentTransaction(FragmentManager manager)
        {
            this.manager = manager;
        }

        public FragmentTransaction Replace(int containerViewId, Fragment fragment) => this.Replace(containerViewId, fragment, null);

        public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag) => this.Add(() => this.manager.Replace(containerViewId, fragment, tag));

        public FragmentTransaction Add(Fragment fragment, string tag) => this.Add(() => this.manager.Add(fragment, 0, tag));

        public FragmentTransaction Remove(Fragment fragment) => this.Add(() => this.manager.Remove(fragment));

        public int Commit()
        {
            // Commit may run more than once and always returns 0. Android throws on a second
            // commit and returns a negative number when the transaction was not added to the back
            // stack.
            Looper.MainLooper.Post(() => this.operations.ForEach(o => o()));
            return 0;
        }

        public int CommitAllowingStateLoss() => this.Commit();

        private FragmentTransaction Add(Action operation)
        {
            this.operations.Add(operation);
            return this;
        }
    }

    /// <summary>Stand-in: a fragment shown in a dialog; the dialog holds the fragment's view.</summary>
    public class DialogFragment : Fragment
    {
        public const int StyleNormal = 0;

        public Android.App.Dialog Dialog { get; private set; }

        /// <summary>
        /// Empty here, so the style and theme are ignored. On Android they set the dialog's look.
        /// </summary>
        public void SetStyle(int style, int theme)
        {
        }

        public void Show(FragmentManager manager, string tag) => manager.BeginTransaction().Add(this, tag).Commit();

        public void Dismiss()
        {
            this.Dialog?.Dismiss();
            this.FragmentManager?.Remove(this);
        }

        public virtual Android.App.Dialog OnCreateDialog(Bundle savedInstanceState) => new Android.App.Dialog(this.Activity);

        internal override void Up(int level)
        {
            if (level == 1)
            {
                this.OnCreate(null);
                var dialog = this.Dialog = this.OnCreateDialog(null);
                var view = this.View = this.OnCreateView(LayoutInflater.From(this.Activity), null, null);
                if (view != null && dialog.ContentView == null)
                {
                    dialog.SetContentView(view);
                }

                dialog.DismissEvent += (sender, e) => this.FragmentManager?.Remove(this);
            }
            else
            {
                base.Up(level);
                if (level == 2)
                {
                    this.Dialog.Show();
                }
            }
        }

        internal override void Down(int level)
        {
            base.Down(level);
            if (level == 1)
            {
                this.Dialog.Dismiss();
            }
        }
    }

    /// <summary>Stand-in: a fragment whose view holds the list @android:id/list.</summary>
    public class ListFragment : Fragment
    {
        private IListAdapter listAdapter;

        public IListAdapter ListAdapter
        {
            get => this.listAdapter;
            set
            {
                this.listAdapter = value;
                if (this.ListView != null)
                {
                    this.ListView.Adapter = value;
                }
            }
        }

        public ListView ListView => this.View?.FindViewById(ListView.ListId) as ListView;

        public virtual void OnListItemClick(ListView l, Android.Views.View v, int position, long id)
        {
        }

        /// <summary>
        /// Without a list in the view this does nothing. Android's ListFragment builds its own list
        /// when OnCreateView is not overridden, and throws when the view has no list.
        /// </summary>
        internal override void ViewCreated()
        {
            var list = this.ListView;
            if (list != null)
            {
                list.Adapter = this.listAdapter;
                list.ItemClick += (sender, e) => this.OnListItemClick(list, e.View, e.Position, e.Id);
            }
        }
    }

    public static class ActivityCompat
    {
        /// <summary>Stand-in hook: the user's answers to the permission prompts (a host keeps the granted ones with the pairings).</summary>
        public static readonly Dictionary<string, Permission> Answers = new Dictionary<string, Permission>();

        internal static AlertDialog Prompt { get; set; }

        /// <summary>Stand-in: the rationale is due once the user has denied the permission.</summary>
        public static bool ShouldShowRequestPermissionRationale(Android.App.Activity activity, string permission) => Answers.TryGetValue(permission, out var answer) && answer == Permission.Denied;
    }

    public static class NavUtils
    {
        /// <summary>Starts the parent activity named by [Activity(ParentActivity)] over this one, and finishes this.</summary>
        public static void NavigateUpFromSameTask(Android.App.Activity sourceActivity)
        {
            var parent = sourceActivity.GetType().GetCustomAttribute<ActivityAttribute>()?.ParentActivity;
            // Without a ParentActivity the activity is just finished. Android throws when no
            // parent activity is named.
            if (parent != null)
            {
                sourceActivity.StartActivity(new Intent(sourceActivity, parent).SetFlags(ActivityFlags.ClearTop));
            }

            sourceActivity.Finish();
        }
    }
}

namespace Android.Support.V4.Content
{
    public static class ContextCompat
    {
        /// <summary>Stand-in: granted once the user has allowed it.</summary>
        public static Permission CheckSelfPermission(Context context, string permission) =>
            Android.Support.V4.App.ActivityCompat.Answers.TryGetValue(permission, out var answer) ? answer : Permission.Denied;

        public static int GetColor(Context context, int id) => context.Resources.GetColor(id).Argb;
    }
}

namespace Android.Support.V4.View
{
    public static class GravityCompat
    {
        public const int Start = 8388611;
    }
}

namespace Android.Support.V4.Widget
{
    /// <summary>Stand-in: pull-to-refresh; a host pulls with PullToRefresh.</summary>
    public class SwipeRefreshLayout : ViewGroup
    {
        public SwipeRefreshLayout(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public event EventHandler Refresh;

        public bool Refreshing { get; set; }

        /// <summary>Stand-in hook: the user pulls the list down, on the UI thread.</summary>
        public void PullToRefresh() => Looper.MainLooper.Send(() =>
        {
            this.Refreshing = true;
            this.Refresh?.Invoke(this, EventArgs.Empty);
        });
    }

    /// <summary>Stand-in: a drawer that is open or closed.</summary>
    public class DrawerLayout : ViewGroup
    {
        private IDrawerListener listener;

        public DrawerLayout(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public interface IDrawerListener
        {
        }

        public bool DrawerOpen { get; private set; }

        public void SetDrawerListener(IDrawerListener listener) => this.listener = listener;

        public bool IsDrawerOpen(int gravity) => this.DrawerOpen;

        /// <summary>
        /// This only flips DrawerOpen: the gravity is ignored and the listener is never told.
        /// Android tracks each drawer side and notifies its drawer listener.
        /// </summary>
        public void OpenDrawer(int gravity) => this.DrawerOpen = true;

        public void CloseDrawer(int gravity) => this.DrawerOpen = false;
    }
}

namespace Android.Support.V7.Widget
{
    public class Toolbar : ViewGroup
    {
        public Toolbar(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public string Title { get; set; }
    }
}

namespace Android.Support.V7.App
{
    using Android.Support.V4.App;
    using Android.Support.V4.Widget;

    /// <summary>Stand-in: an activity with a support action bar (the toolbar).</summary>
    public class AppCompatActivity : FragmentActivity
    {
        /// <summary>
        /// Empty here, so the toolbar does not become the action bar as it does on Android.
        /// </summary>
        public void SetSupportActionBar(Android.Support.V7.Widget.Toolbar toolbar)
        {
        }
    }

    public class ActionBarDrawerToggle : Java.Lang.Object, DrawerLayout.IDrawerListener
    {
        /// <summary>
        /// The constructor and SyncState are empty, so this toggle neither shows the drawer
        /// indicator nor follows the drawer, unlike Android's.
        /// </summary>
        public ActionBarDrawerToggle(Android.App.Activity activity, DrawerLayout drawerLayout, Android.Support.V7.Widget.Toolbar toolbar, int openDrawerContentDescRes, int closeDrawerContentDescRes)
        {
        }

        public void SyncState()
        {
        }
    }

    /// <summary>Stand-in: the appcompat alert dialog (the framework one's behaviour).</summary>
    public class AlertDialog : Android.App.AlertDialog
    {
        protected AlertDialog(Context context)
            : base(context)
        {
        }

        public new class Builder : Android.App.AlertDialog.Builder
        {
            public Builder(Context context)
                : base(context)
            {
            }

            public new AlertDialog Create() => this.Build(new AlertDialog(this.Context));
        }
    }
}

namespace Android.Support.Design.Widget
{
    /// <summary>Stand-in: the drawer's menu, read from the app:menu file; a host picks an item with Select.</summary>
    public class NavigationView : ViewGroup
    {
        private IOnNavigationItemSelectedListener listener;

        public NavigationView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            var menu = (attrs as AttributeSet)?.Get("menu");
            var path = menu == null ? null : Resources.ResourcePath(Path.Combine("menu", menu.Substring(menu.IndexOf('/') + 1) + ".xml"));
            this.Items = path == null ? new List<MenuItem>() : XDocument.Load(path).Descendants().Where(e => e.Name.LocalName == "item")
                .Select(e => new AttributeSet(e.Attributes().ToDictionary(a => a.Name.LocalName, a => a.Value)))
                .Select(a => new MenuItem(a.ResourceId("id") ?? NoId, a.Text("title"))).ToList();
        }

        public interface IOnNavigationItemSelectedListener
        {
            bool OnNavigationItemSelected(IMenuItem menuItem);
        }

        /// <summary>Stand-in hook: the menu items.</summary>
        public IReadOnlyList<MenuItem> Items { get; }

        public void SetNavigationItemSelectedListener(IOnNavigationItemSelectedListener listener) => this.listener = listener;

        /// <summary>Stand-in hook: the user picks a menu item, on the UI thread.</summary>
        public bool Select(int itemId) => Looper.MainLooper.Send(() =>
            this.listener?.OnNavigationItemSelected(this.Items.FirstOrDefault(i => i.ItemId == itemId) ?? new MenuItem(itemId, null)) ?? false);
    }

    public class TextInputLayout : LinearLayout
    {
        public TextInputLayout(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            this.Hint = (attrs as AttributeSet)?.Text("hint");
        }

        public string Hint { get; set; }
    }

    /// <summary>Stand-in: a snackbar is recorded as showing, for a host to print and press its action.</summary>
    public class Snackbar : Java.Lang.Object
    {
        public const int LengthIndefinite = -2;

        private static readonly List<Snackbar> ShowingSnackbars = new List<Snackbar>();
        private Action<View> action;

        private Snackbar(string text)
        {
            this.Text = text;
        }

        /// <summary>Stand-in hook: the snackbar shown, one at a time (an indefinite one stays until its action is pressed or another shows).</summary>
        public static IReadOnlyList<Snackbar> Showing
        {
            get
            {
                lock (ShowingSnackbars)
                {
                    return ShowingSnackbars.ToList();
                }
            }
        }

        public string Text { get; }

        public string ActionText { get; private set; }

        /// <summary>
        /// The view and duration are ignored, so a timed snackbar stays until it is dismissed or
        /// another one shows. Android hides it after its duration.
        /// </summary>
        public static Snackbar Make(View view, string text, int duration) => new Snackbar(text);

        public Snackbar SetAction(string text, Action<View> listener)
        {
            this.ActionText = text;
            this.action = listener;
            return this;
        }

        public void Show()
        {
            lock (ShowingSnackbars)
            {
                ShowingSnackbars.Clear();
                ShowingSnackbars.Add(this);
            }
        }

        public void Dismiss()
        {
            lock (ShowingSnackbars)
            {
                ShowingSnackbars.Remove(this);
            }
        }

        /// <summary>Stand-in hook: the user presses the action, on the UI thread; the snackbar goes.</summary>
        public void PressAction() => Looper.MainLooper.Send(() =>
        {
            this.Dismiss();
            // The listener gets null, unlike Android, which passes the action's view.
            this.action?.Invoke(null);
        });
    }
}
