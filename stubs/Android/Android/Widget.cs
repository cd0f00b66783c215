// Stand-in for Android.Widget: widgets keep their state; a host touches them (Type, ClickItem, see View).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;

namespace Android.Widget
{
    public enum ToastLength
    {
        Short = 0,
        Long = 1,
    }

    public class TextView : View
    {
        private string text = string.Empty;

        public TextView(Context context)
            : base(context)
        {
        }

        public TextView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            this.text = (attrs as AttributeSet)?.Text("text") ?? string.Empty;
            this.Hint = (attrs as AttributeSet)?.Text("hint");
        }

        public event EventHandler<TextChangedEventArgs> TextChanged;

        public event EventHandler<EditorActionEventArgs> EditorAction;

        public enum BufferType
        {
            Normal = 0,
            Spannable = 1,
            Editable = 2,
        }

        public string Text
        {
            get => this.text;
            set => this.SetText(value, BufferType.Normal);
        }

        public string Hint { get; set; }

        public IMovementMethod MovementMethod { get; set; }

        public int MaxLines { get; private set; } = -1;

        public TextPaint Paint { get; } = new TextPaint(new Paint());

        /// <summary>
        /// Always 0; on Android these include the view's padding and the size of any compound
        /// drawables.
        /// </summary>
        public int CompoundPaddingTop => 0;

        public int CompoundPaddingBottom => 0;

        public int CompoundPaddingLeft => 0;

        public int CompoundPaddingRight => 0;

        public void SetText(string text, BufferType type)
        {
            this.text = text ?? string.Empty;
            this.TextChanged?.Invoke(this, new TextChangedEventArgs());
        }

        public void SetMaxLines(int maxLines) => this.MaxLines = maxLines;

        public void SetSingleLine() => this.MaxLines = 1;

        public void SetSingleLine(bool singleLine) => this.MaxLines = singleLine ? 1 : -1;

        public void SetLines(int lines) => this.MaxLines = lines;

        /// <summary>
        /// The unit is ignored and the size is taken as pixels; Android converts sp and dip sizes
        /// to pixels first.
        /// </summary>
        public void SetTextSize(ComplexUnitType unit, float size) => this.Paint.TextSize = size;

        /// <summary>
        /// No effect here; on Android this changes the spacing between lines.
        /// </summary>
        public void SetLineSpacing(float add, float mult)
        {
        }

        /// <summary>Stand-in hook: the user types text into the view (it takes the focus) and presses an IME action, on the UI thread.</summary>
        public void Type(string text, ImeAction action = ImeAction.Done) => Looper.MainLooper.Send(() =>
        {
            this.RequestFocus();
            this.Text = this.Filtered(text ?? string.Empty);
            this.EditorAction?.Invoke(this, new EditorActionEventArgs(action));
        });

        internal virtual string Filtered(string text) => text;

        public class EditorActionEventArgs : EventArgs
        {
            public EditorActionEventArgs(ImeAction actionId)
            {
                this.ActionId = actionId;
            }

            public ImeAction ActionId { get; }
        }
    }

    public class EditText : TextView
    {
        private IInputFilter[] filters = new IInputFilter[0];

        public EditText(Context context)
            : base(context)
        {
        }

        public EditText(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public void SetFilters(IInputFilter[] filters) => this.filters = filters ?? new IInputFilter[0];

        /// <summary>The old text is deleted, then the new one typed a character at a time; each filter may change or refuse each edit, as on Android.</summary>
        internal override string Filtered(string text)
        {
            var result = this.Edit(this.Text, string.Empty, 0, this.Text.Length);
            foreach (var c in text)
            {
                result = this.Edit(result, c.ToString(), result.Length, result.Length);
            }

            return result;
        }

        private string Edit(string dest, string source, int dstart, int dend)
        {
            foreach (var filter in this.filters)
            {
                source = filter.Filter(source, 0, source.Length, dest, dstart, dend) ?? source;
            }

            return dest.Substring(0, dstart) + source + dest.Substring(dend);
        }
    }

    public class Button : TextView
    {
        public Button(Context context)
            : base(context)
        {
        }

        public Button(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        /// <summary>
        /// The style attribute is ignored; Android applies its style to the button.
        /// </summary>
        public Button(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs)
        {
        }
    }

    public class ImageView : View
    {
        public ImageView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            var src = (attrs as AttributeSet)?.Get("src");
            this.Drawable = src == null ? null : new Drawable(src.Substring(src.IndexOf('/') + 1));
        }

        public Drawable Drawable { get; private set; }

        public Color? ColorFilter { get; private set; }

        public void SetImageDrawable(Drawable drawable) => this.Drawable = drawable;

        public void SetColorFilter(Color color) => this.ColorFilter = color;
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }
    }

    public class ProgressBar : View
    {
        public ProgressBar(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        /// <summary>
        /// Any value is kept; Android clamps progress to the bar's range.
        /// </summary>
        public int Progress { get; set; }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context)
            : base(context)
        {
        }

        public LinearLayout(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }
    }

    public interface IListAdapter
    {
        int Count { get; }

        Java.Lang.Object GetItem(int position);

        long GetItemId(int position);

        View GetView(int position, View convertView, ViewGroup parent);
    }

    /// <summary>Stand-in: an adapter that tells its list views when its data changes.</summary>
    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter
    {
        internal event Action Changed;

        public abstract int Count { get; }

        public abstract Java.Lang.Object GetItem(int position);

        public abstract long GetItemId(int position);

        public abstract View GetView(int position, View convertView, ViewGroup parent);

        public void NotifyDataSetChanged() => this.Changed?.Invoke();
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }

        public override Java.Lang.Object GetItem(int position) => null;
    }

    public class AdapterView : ViewGroup
    {
        public AdapterView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id)
            {
                this.Parent = parent;
                this.View = view;
                this.Position = position;
                this.Id = id;
            }

            public AdapterView Parent { get; }

            public View View { get; }

            public int Position { get; }

            public long Id { get; }
        }
    }

    /// <summary>
    /// Stand-in: a list that builds a row through the adapter's GetView for each item, again when the data changes; a change
    /// reported off the UI thread throws, as on Android.
    /// </summary>
    public class ListView : AdapterView
    {
        internal const int ListId = 16908298;
        private IListAdapter adapter;
        private List<View> rows = new List<View>();

        public ListView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public event EventHandler<ItemClickEventArgs> ItemClick;

        public IListAdapter Adapter
        {
            get => this.adapter;
            set
            {
                if (this.adapter is BaseAdapter old)
                {
                    old.Changed -= this.Changed;
                }

                this.adapter = value;
                if (value is BaseAdapter added)
                {
                    added.Changed += this.Changed;
                }

                this.Rebuild();
            }
        }

        /// <summary>Stand-in hook: the rows, one a list item.</summary>
        public override IReadOnlyList<View> Children => this.rows;

        /// <summary>Stand-in hook: the user taps row N, on the UI thread.</summary>
        public void ClickItem(int position) => Looper.MainLooper.Send(() =>
        {
            var row = position < this.rows.Count ? this.rows[position] : null;
            this.ItemClick?.Invoke(this, new ItemClickEventArgs(this, row, position, this.adapter?.GetItemId(position) ?? position));
        });

        private void Changed()
        {
            if (!Looper.MainLooper.IsCurrentThread)
            {
                throw new InvalidOperationException("Only the original thread that created a view hierarchy can touch its views.");
            }

            Looper.MainLooper.Post(this.Rebuild);
        }

        /// <summary>
        /// Every item gets a row on each rebuild, and the row formerly at the same position is
        /// offered for reuse; Android builds rows only for visible positions and recycles views
        /// scrolled off from any position.
        /// </summary>
        private void Rebuild()
        {
            var old = this.rows;
            var count = this.adapter?.Count ?? 0;
            var built = new List<View>();
            for (int i = 0; i < count; i++)
            {
                var row = this.adapter.GetView(i, i < old.Count ? old[i] : null, this);
                row.Parent = this;
                built.Add(row);
            }

            this.rows = built;
        }
    }

    /// <summary>Stand-in: a toast is recorded as shown, for a host to print.</summary>
    public class Toast : Java.Lang.Object
    {
        private static readonly List<string> ShownTexts = new List<string>();

        private Toast(string text)
        {
            this.Text = text;
        }

        /// <summary>Stand-in hook: the toasts shown so far, oldest first.</summary>
        public static IReadOnlyList<string> Shown
        {
            get
            {
                lock (ShownTexts)
                {
                    return ShownTexts.ToList();
                }
            }
        }

        public string Text { get; }

        /// <summary>
        /// The context and duration are ignored and nothing is displayed; Android shows the toast
        /// for a short or long time.
        /// </summary>
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);

        public void Show()
        {
            lock (ShownTexts)
            {
                ShownTexts.Add(this.Text);
            }
        }
    }
}
