// Stand-in for the Java.Lang types the app uses (no JVM: plain managed objects).
using System;

namespace Java.Lang
{
    /// <summary>Stand-in: root of the Java-side objects; a plain managed object.</summary>
    public class Object : IDisposable
    {
        public Object()
        {
        }

        public IntPtr Handle => IntPtr.Zero;

        public void Dispose()
        {
            this.Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        public static implicit operator Object(string value) => value == null ? null : new String(value);

        public static explicit operator bool(Object value) => ((Boolean)value).Value;
    }

    /// <summary>Stand-in: a boxed Java boolean (a preference's new value).</summary>
    public sealed class Boolean : Object
    {
        public Boolean(bool value)
        {
            this.Value = value;
        }

        public bool Value { get; }

        public override string ToString() => this.Value ? "true" : "false";
    }

    /// <summary>Stand-in: a Java string wrapping a .NET string.</summary>
    public sealed class String : Object
    {
        private readonly string value;

        public String(string value)
        {
            this.value = value;
        }

        public override string ToString() => this.value;

        public override bool Equals(object obj) => obj is String other ? other.value == this.value : obj is string s && s == this.value;

        public override int GetHashCode() => this.value?.GetHashCode() ?? 0;
    }

    public interface IRunnable
    {
        void Run();
    }

    /// <summary>Stand-in: a runnable wrapping an action.</summary>
    public class Runnable : Object, IRunnable
    {
        private readonly System.Action action;

        public Runnable(System.Action action)
        {
            this.action = action;
        }

        public virtual void Run() => this.action?.Invoke();
    }

    /// <summary>Stand-in: Java throwables are .NET exceptions.</summary>
    public class Throwable : System.Exception
    {
        public Throwable()
        {
        }

        public Throwable(string message, System.Exception inner = null)
            : base(message, inner)
        {
        }

        public static Throwable FromException(System.Exception e) => e as Throwable ?? new Throwable(e?.Message, e);
    }

    public class Exception : Throwable
    {
        public Exception()
        {
        }

        public Exception(string message)
            : base(message)
        {
        }
    }
}
