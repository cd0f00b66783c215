// Stand-in for Android.Views: views keep their state and raise their events when a host touches them
// (Tap, Hold, TouchDown/Up); no drawing, no measuring (sizes stay 0).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Util;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8,
    }

    [Flags]
    public enum SoftInput
    {
        StateUnspecified = 0,
        StateUnchanged = 1,
        AdjustPan = 32,
    }

    [Flags]
    public enum WindowManagerFlags
    {
        KeepScreenOn = 128,
        TranslucentStatus = 67108864,
        DrawsSystemBarBackgrounds = int.MinValue,
    }

    public enum WindowFeatures
    {
        NoTitle = 1,
    }

    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Move = 2,
        Cancel = 3,
    }

    public interface IMenuItem
    {
        int ItemId { get; }
    }

    /// <summary>Stand-in: a menu item read from a menu file.</summary>
    public class MenuItem : Java.Lang.Object, IMenuItem
    {
        public MenuItem(int itemId, string title)
        {
            this.ItemId = itemId;
            this.Title = title;
        }

        public int ItemId { get; }

        public string Title { get; }
    }

    /// <summary>Stand-in: a touch at the view's origin.</summary>
    public class MotionEvent : Java.Lang.Object
    {
        public MotionEvent(MotionEventActions action)
        {
            this.Action = action;
        }

        public MotionEventActions Action { get; }

        /// <summary>
        /// Always 0 whatever the touch; Android reports the touch position relative to the view.
        /// </summary>
        public float GetX() => 0;

        public float GetY() => 0;
    }

    /// <summary>Stand-in: a window keeps its flags (a host may show KeepScreenOn).</summary>
    public class Window : Java.Lang.Object
    {
        public WindowManagerFlags Flags { get; private set; }

        public void AddFlags(WindowManagerFlags flags) => this.Flags |= flags;

        public void ClearFlags(WindowManagerFlags flags) => this.Flags &= ~flags;

        /// <summary>
        /// Always true and records nothing; SetStatusBarColor below has no effect either.
        /// </summary>
        public bool RequestFeature(WindowFeatures feature) => true;

        public void SetStatusBarColor(Color color)
        {
        }
    }

    /// <summary>Stand-in: a view with its state and events; a host touches it with Tap, Hold and Type.</summary>
    public class View : Java.Lang.Object
    {
        public const int NoId = -1;

        private IOnTouchListener touchListener;
        private bool enabled = true;

        public View(Context context)
        {
            this.Context = context;
        }

        public View(Context context, IAttributeSet attrs)
            : this(context)
        {
            var a = attrs as AttributeSet;
            this.Id = a?.ResourceId("id") ?? NoId;
            this.Visibility = (a?.Get("visibility") ?? "visible") == "visible" ? ViewStates.Visible : a.Get("visibility") == "gone" ? ViewStates.Gone : ViewStates.Invisible;
            this.enabled = a?.Get("enabled") != "false";
        }

        public event EventHandler Click;

        public event EventHandler<LongClickEventArgs> LongClick;

        public event EventHandler<FocusChangeEventArgs> FocusChange;

        public event EventHandler<LayoutChangeEventArgs> LayoutChange;

        public interface IOnTouchListener
        {
            bool OnTouch(View v, MotionEvent e);
        }

        public Context Context { get; }

        public int Id { get; set; } = NoId;

        public ViewStates Visibility { get; set; }

        public bool Enabled
        {
            get => this.enabled;
            set => this.enabled = value;
        }

        public bool Pressed { get; set; }

        public bool HasFocus { get; private set; }

        public int Left { get; private set; }

        public int Top { get; private set; }

        public int Right { get; private set; }

        public int Bottom { get; private set; }

        /// <summary>
        /// Derived from the bounds SetFrame last set, so 0 before any SetFrame; on Android it comes
        /// from the measure pass, which can differ from the laid-out size.
        /// </summary>
        public int MeasuredWidth => this.Right - this.Left;

        public int MeasuredHeight => this.Bottom - this.Top;

        /// <summary>
        /// Always null; on Android an attached view returns its window's token.
        /// </summary>
        public IBinder WindowToken => null;

        public Drawable Background { get; set; }

        public ViewGroup Parent { get; internal set; }

        public T FindViewById<T>(int id)
            where T : View => (T)this.FindViewById(id);

        public virtual View FindViewById(int id) => this.Id == id ? this : null;

        public bool Post(Action action)
        {
            Looper.MainLooper.Post(action);
            return true;
        }

        public void GetHitRect(Rect outRect) => outRect.Set(this.Left, this.Top, this.Right, this.Bottom);

        /// <summary>
        /// Always true, and no other view loses its focus, so several views can hold HasFocus at
        /// once; Android returns whether the view took focus and clears it from the view that had
        /// it.
        /// </summary>
        public bool RequestFocus()
        {
            if (!this.HasFocus)
            {
                this.HasFocus = true;
                this.FocusChange?.Invoke(this, new FocusChangeEventArgs(true));
            }

            return true;
        }

        public bool CallOnClick()
        {
            this.Click?.Invoke(this, EventArgs.Empty);
            return this.Click != null;
        }

        /// <summary>
        /// Checks Enabled, unlike Android, whose PerformClick calls the click listener even on a
        /// disabled view; PerformLongClick below does the same.
        /// </summary>
        public bool PerformClick() => this.enabled && this.CallOnClick();

        public bool PerformLongClick()
        {
            if (!this.enabled || this.LongClick == null)
            {
                return false;
            }

            this.LongClick(this, new LongClickEventArgs());
            return true;
        }

        public void SetOnTouchListener(IOnTouchListener listener) => this.touchListener = listener;

        /// <summary>Stand-in hook: a tap, on the UI thread: the touch listener gets down and up, else the view is clicked.</summary>
        public void Tap() => Looper.MainLooper.Send(() =>
        {
            if (this.Touch(MotionEventActions.Down))
            {
                this.Touch(MotionEventActions.Up);
            }
            else
            {
                this.PerformClick();
            }
        });

        /// <summary>Stand-in hook: a long press, on the UI thread: the touch listener gets down and, a second later, up; else a long click.</summary>
        public void Hold() => Looper.MainLooper.Send(() =>
        {
            if (this.Touch(MotionEventActions.Down))
            {
                new Handler().PostDelayed(() => this.Touch(MotionEventActions.Up), 1000);
            }
            else
            {
                this.PerformLongClick();
            }
        });

        /// <summary>Stand-in hook: a layout pass places the view (its measured size is the same), raising LayoutChange with the old bounds.</summary>
        public void SetFrame(int l, int t, int r, int b)
        {
            var args = new LayoutChangeEventArgs(l, t, r, b, this.Left, this.Top, this.Right, this.Bottom);
            (this.Left, this.Top, this.Right, this.Bottom) = (l, t, r, b);
            this.LayoutChange?.Invoke(this, args);
        }

        private bool Touch(MotionEventActions action) => this.enabled && this.touchListener != null && this.touchListener.OnTouch(this, new MotionEvent(action));

        public class LongClickEventArgs : EventArgs
        {
        }

        public class FocusChangeEventArgs : EventArgs
        {
            public FocusChangeEventArgs(bool hasFocus)
            {
                this.HasFocus = hasFocus;
            }

            public bool HasFocus { get; }
        }

        public class LayoutChangeEventArgs : EventArgs
        {
            public LayoutChangeEventArgs(int left, int top, int right, int bottom, int oldLeft, int oldTop, int oldRight, int oldBottom)
            {
                (this.Left, this.Top, this.Right, this.Bottom) = (left, top, right, bottom);
                (this.OldLeft, this.OldTop, this.OldRight, this.OldBottom) = (oldLeft, oldTop, oldRight, oldBottom);
            }

            public int Left { get; }

            public int Top { get; }

            public int Right { get; }

            public int Bottom { get; }

            public int OldLeft { get; }

            public int OldTop { get; }

            public int OldRight { get; }

            public int OldBottom { get; }
        }
    }

    /// <summary>Stand-in: a view holding children.</summary>
    public class ViewGroup : View
    {
        private readonly List<View> children = new List<View>();

        public ViewGroup(Context context)
            : base(context)
        {
        }

        public ViewGroup(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        /// <summary>Stand-in hook: the children, for a host to print.</summary>
        public virtual IReadOnlyList<View> Children => this.children.ToList();

        /// <summary>
        /// A child that already has a parent is moved here silently; Android throws
        /// IllegalStateException and requires removing it from its parent first.
        /// </summary>
        public virtual void AddView(View child)
        {
            child.Parent?.RemoveView(child);
            child.Parent = this;
            this.children.Add(child);
        }

        public virtual void RemoveView(View child)
        {
            if (this.children.Remove(child))
            {
                child.Parent = null;
            }
        }

        public override View FindViewById(int id) => base.FindViewById(id) ?? this.Children.Select(c => c.FindViewById(id)).FirstOrDefault(v => v != null);
    }

    /// <summary>Stand-in: builds views from the layout files (see LayoutFiles).</summary>
    public class LayoutInflater : Java.Lang.Object
    {
        private LayoutInflater(Context context)
        {
            this.Context = context;
        }

        public Context Context { get; }

        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        public View Inflate(int resource, ViewGroup root) => this.Inflate(resource, root, root != null);

        /// <summary>
        /// When attachToRoot is false the root is ignored; Android still uses it to build the
        /// view's layout parameters.
        /// </summary>
        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var view = LayoutFiles.Inflate(this.Context, resource);
            if (attachToRoot && root != null)
            {
                root.AddView(view);
                return root;
            }

            return view;
        }
    }
}

namespace Android.Views.InputMethods
{
    public enum ImeAction
    {
        None = 1,
        Go = 2,
        Search = 3,
        Send = 4,
        Next = 5,
        Done = 6,
    }

    /// <summary>Stand-in: the soft keyboard is never up.</summary>
    public class InputMethodManager : Java.Lang.Object
    {
        internal static readonly InputMethodManager Instance = new InputMethodManager();

        public bool IsActive => false;

        public bool HideSoftInputFromWindow(IBinder windowToken, int flags) => false;
    }
}
