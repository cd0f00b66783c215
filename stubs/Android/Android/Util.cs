// Stand-in for Android.Util, Android.Graphics, Android.Text, Android.Net and Android.Manifest: plain values, no drawing.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Android.Util
{
    public interface IAttributeSet
    {
    }

    /// <summary>Stand-in: the attributes of one layout element (android:, app: and custom ones by local name).</summary>
    public class AttributeSet : IAttributeSet
    {
        private readonly IDictionary<string, string> attributes;

        public AttributeSet(IDictionary<string, string> attributes)
        {
            this.attributes = attributes;
        }

        public string Get(string name) => this.attributes.TryGetValue(name, out var value) ? value : null;

        /// <summary>The text of an attribute, "@string/x" resolved.</summary>
        public string Text(string name) => Android.Content.Res.Resources.Text(this.Get(name));

        /// <summary>The id named by "@+id/x", "@id/x" or "@android:id/list"; null if absent.</summary>
        public int? ResourceId(string name)
        {
            var value = this.Get(name);
            if (value == null)
            {
                return null;
            }

            if (value == "@android:id/list")
            {
                return Android.Widget.ListView.ListId;
            }

            var slash = value.IndexOf('/');
            return Android.Content.Res.Resources.GetId(value.Substring(1, slash - 1).TrimStart('+'), value.Substring(slash + 1));
        }
    }

    public enum ComplexUnitType
    {
        Px = 0,
        Dip = 1,
        Sp = 2,
    }

    public class DisplayMetrics : Java.Lang.Object
    {
        /// <summary>
        /// Always 1 here, so dips and pixels coincide; on Android this is the screen's density, for
        /// example 2 or 3 on denser screens.
        /// </summary>
        public float Density => 1;
    }

    public static class TypedValue
    {
        /// <summary>
        /// The unit is ignored and the value is scaled by Density, which is 1, so 10 sp or 10 dip
        /// stays 10; Android scales Dip by the density and Sp by the font density.
        /// </summary>
        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics) => value * metrics.Density;
    }

    public class SparseIntArray : Java.Lang.Object
    {
        private readonly Dictionary<int, int> map = new Dictionary<int, int>();

        public void Clear() => this.map.Clear();

        public int Get(int key) => this.map.TryGetValue(key, out int value) ? value : 0;

        public void Put(int key, int value) => this.map[key] = value;
    }

    /// <summary>Stand-in: the Android log goes to standard error.</summary>
    public static class Log
    {
        public static int Info(string tag, string msg) => Write("I", tag, msg);

        public static int Warn(string tag, string msg) => Write("W", tag, msg);

        public static int Error(string tag, string msg) => Write("E", tag, msg);

        public static int Info(string tag, Java.Lang.Throwable tr, string msg) => Write("I", tag, msg + " " + tr);

        public static int Warn(string tag, Java.Lang.Throwable tr, string msg) => Write("W", tag, msg + " " + tr);

        public static int Error(string tag, Java.Lang.Throwable tr, string msg) => Write("E", tag, msg + " " + tr);

        public static int Info(string tag, string format, params object[] args) => Write("I", tag, string.Format(format, args));

        public static int Warn(string tag, string format, params object[] args) => Write("W", tag, string.Format(format, args));

        public static int Error(string tag, string format, params object[] args) => Write("E", tag, string.Format(format, args));

        /// <summary>
        /// Writes to standard error and returns 0; Android's Log writes to logcat and returns the
        /// number of bytes written.
        /// </summary>
        private static int Write(string level, string tag, string msg)
        {
            Console.Error.WriteLine($"{level}/{tag}: {msg}");
            return 0;
        }
    }
}

namespace Android.Graphics
{
    /// <summary>Stand-in: an ARGB colour.</summary>
    public struct Color
    {
        public Color(int argb)
        {
            this.Argb = argb;
        }

        public static Color Transparent => new Color(0);

        public static Color WhiteSmoke => new Color(unchecked((int)0xFFF5F5F5));

        public static Color DarkGray => new Color(unchecked((int)0xFFA9A9A9));

        public int Argb { get; }

        /// <summary>"#RRGGBB" or "#AARRGGBB".</summary>
        public static Color Parse(string text)
        {
            var value = uint.Parse(text.TrimStart('#'), NumberStyles.HexNumber);
            return new Color(unchecked((int)(text.Length == 7 ? value | 0xFF000000 : value)));
        }

        public override string ToString() => "#" + this.Argb.ToString("X8");
    }

    public class Rect : Java.Lang.Object
    {
        public int Left { get; set; }

        public int Top { get; set; }

        public int Right { get; set; }

        public int Bottom { get; set; }

        public void Set(int left, int top, int right, int bottom)
        {
            this.Left = left;
            this.Top = top;
            this.Right = right;
            this.Bottom = bottom;
        }

        public bool Contains(int x, int y) => this.Left < this.Right && this.Top < this.Bottom && x >= this.Left && x < this.Right && y >= this.Top && y < this.Bottom;
    }

    public class RectF : Java.Lang.Object
    {
        public float Left { get; set; }

        public float Top { get; set; }

        public float Right { get; set; }

        public float Bottom { get; set; }

        public void OffsetTo(float left, float top)
        {
            this.Right += left - this.Left;
            this.Bottom += top - this.Top;
            this.Left = left;
            this.Top = top;
        }

        public bool Contains(RectF r) => this.Left < this.Right && this.Top < this.Bottom && this.Left <= r.Left && this.Top <= r.Top && this.Right >= r.Right && this.Bottom >= r.Bottom;
    }

    /// <summary>Stand-in: text measures by character count (no fonts).</summary>
    public class Paint : Java.Lang.Object
    {
        public Paint()
        {
        }

        public Paint(Paint paint)
        {
            this.TextSize = paint.TextSize;
        }

        public float TextSize { get; set; } = 14;

        public float FontSpacing => this.TextSize * 1.2f;

        /// <summary>
        /// Each character counts as half the text size, so "abcd" at 14 measures 28; Android
        /// measures the glyph advances of the typeface.
        /// </summary>
        public float MeasureText(string text) => (text?.Length ?? 0) * this.TextSize * 0.5f;
    }
}

namespace Android.Graphics.Drawables
{
    /// <summary>Stand-in: a drawable known by its resource name, keeping its level.</summary>
    public class Drawable : Java.Lang.Object
    {
        public Drawable(string name = null)
        {
            this.Name = name;
        }

        public string Name { get; }

        public int Level { get; private set; }

        /// <summary>
        /// Always true; on Android the result comes from onLevelChange, and a level equal to the
        /// current one gives false.
        /// </summary>
        public bool SetLevel(int level)
        {
            this.Level = level;
            return true;
        }

        public override string ToString() => this.Name;
    }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color)
            : base(color.ToString())
        {
            this.Color = color;
        }

        public Color Color { get; }
    }
}

namespace Android.Text
{
    using Android.Graphics;

    /// <summary>Stand-in: filters typed text (Android's FilterFormatted with plain strings); null keeps the text.</summary>
    public interface IInputFilter
    {
        string Filter(string source, int start, int end, string dest, int dstart, int dend);
    }

    public class InputFilterLengthFilter : Java.Lang.Object, IInputFilter
    {
        private readonly int max;

        public InputFilterLengthFilter(int max)
        {
            this.max = max;
        }

        public string Filter(string source, int start, int end, string dest, int dstart, int dend)
        {
            int keep = this.max - (dest.Length - (dend - dstart));
            return keep >= end - start ? null : source.Substring(start, Math.Max(0, keep));
        }
    }

    public class TextChangedEventArgs : EventArgs
    {
    }

    public class TextPaint : Paint
    {
        public TextPaint(Paint paint)
            : base(paint)
        {
        }
    }

    public class Layout : Java.Lang.Object
    {
        public enum Alignment
        {
            AlignNormal = 0,
            AlignOpposite = 1,
            AlignCenter = 2,
        }
    }

    /// <summary>Stand-in: the text on one line.</summary>
    public class StaticLayout : Layout
    {
        private readonly float width;

        public StaticLayout(string source, TextPaint paint, int width, Alignment align, float spacingmult, float spacingadd, bool includepad)
        {
            // The width and alignment are ignored and the text is never wrapped; Android breaks
            // the text into lines that fit the width and derives the height from them.
            this.width = paint.MeasureText(source);
            this.Height = (int)(paint.FontSpacing * spacingmult + spacingadd);
        }

        public int LineCount => 1;

        public int Height { get; }

        public float GetLineWidth(int line) => this.width;
    }
}

namespace Android.Text.Method
{
    public interface IMovementMethod
    {
    }

    public class LinkMovementMethod : Java.Lang.Object, IMovementMethod
    {
        public static IMovementMethod Instance { get; } = new LinkMovementMethod();
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        private readonly string text;

        private Uri(string text)
        {
            this.text = text;
        }

        public static Uri Parse(string uriString) => new Uri(uriString);

        public override string ToString() => this.text;
    }
}

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string AccessCoarseLocation = "android.permission.ACCESS_COARSE_LOCATION";
            public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
            public const string Bluetooth = "android.permission.BLUETOOTH";
        }
    }
}
