// Stand-in for Android.OS: the main looper is one UI thread with a SynchronizationContext.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Android.OS
{
    /// <summary>Stand-in: a thread that runs posted work in order; the main looper is the UI thread.</summary>
    public sealed class Looper : Java.Lang.Object
    {
        private static readonly Lazy<Looper> Main = new Lazy<Looper>(() => new Looper("main"));
        private readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        private readonly Thread thread;

        private Looper(string name)
        {
            this.SynchronizationContext = new LooperSynchronizationContext(this);
            this.thread = new Thread(this.Loop) { Name = name, IsBackground = true };
            this.thread.Start();
        }

        public static Looper MainLooper => Main.Value;

        /// <summary>Stand-in hook: the context that async continuations on this thread return to.</summary>
        public SynchronizationContext SynchronizationContext { get; }

        /// <summary>Stand-in hook: true on this looper's thread.</summary>
        public bool IsCurrentThread => Thread.CurrentThread == this.thread;

        /// <summary>Stand-in hook: queues an action.</summary>
        public void Post(Action action) => this.queue.Add(action);

        /// <summary>Stand-in hook: runs an action on this thread and waits for it; its exception is rethrown.</summary>
        public void Send(Action action) => this.Send<object>(() => { action(); return null; });

        /// <summary>Stand-in hook: runs a function on this thread and returns its result.</summary>
        public T Send<T>(Func<T> function)
        {
            if (this.IsCurrentThread)
            {
                return function();
            }

            var source = new TaskCompletionSource<T>();
            this.Post(() =>
            {
                try
                {
                    source.SetResult(function());
                }
                catch (Exception e)
                {
                    source.SetException(e);
                }
            });
            return source.Task.GetAwaiter().GetResult();
        }

        /// <summary>Stand-in hook: waits until everything queued so far has run.</summary>
        public void Idle() => this.Send(() => { });

        private void Loop()
        {
            SynchronizationContext.SetSynchronizationContext(this.SynchronizationContext);
            foreach (var action in this.queue.GetConsumingEnumerable())
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    Android.Runtime.AndroidEnvironment.Raise(e);
                }
            }
        }

        private sealed class LooperSynchronizationContext : SynchronizationContext
        {
            private readonly Looper looper;

            public LooperSynchronizationContext(Looper looper)
            {
                this.looper = looper;
            }

            public override void Post(SendOrPostCallback d, object state) => this.looper.Post(() => d(state));

            public override void Send(SendOrPostCallback d, object state) => this.looper.Send(() => d(state));

            public override SynchronizationContext CreateCopy() => this;
        }
    }

    /// <summary>Stand-in: posts work to a looper, now or after a delay.</summary>
    public class Handler : Java.Lang.Object
    {
        private readonly Looper looper;
        private readonly Dictionary<Java.Lang.IRunnable, int> generations = new Dictionary<Java.Lang.IRunnable, int>();
        private int removals;

        public Handler()
            : this(Looper.MainLooper)
        {
        }

        public Handler(Looper looper)
        {
            this.looper = looper;
        }

        public bool Post(Action action) => this.PostDelayed(action, 0);

        public bool PostDelayed(Action action, long delayMillis)
        {
            int removals = this.removals;
            Task.Delay(TimeSpan.FromMilliseconds(Math.Max(0, delayMillis))).ContinueWith(t => this.looper.Post(() =>
            {
                if (this.removals == removals)
                {
                    action();
                }
            }));
            return true;
        }

        public bool PostDelayed(Java.Lang.IRunnable runnable, long delayMillis)
        {
            int generation = this.Generation(runnable, 0);
            return this.PostDelayed(
                () =>
                {
                    if (this.Generation(runnable, 0) == generation)
                    {
                        runnable.Run();
                    }
                },
                delayMillis);
        }

        /// <summary>Drops every pending post (the token is not kept: all of them, as for null).</summary>
        public void RemoveCallbacksAndMessages(Java.Lang.Object token) => this.removals++;

        /// <summary>Drops the runnable's pending posts.</summary>
        public void RemoveCallbacks(Java.Lang.IRunnable runnable) => this.Generation(runnable, 1);

        private int Generation(Java.Lang.IRunnable runnable, int step)
        {
            lock (this.generations)
            {
                this.generations.TryGetValue(runnable, out int generation);
                return this.generations[runnable] = generation + step;
            }
        }
    }

    /// <summary>Stand-in: saved state is never kept, so a bundle is empty.</summary>
    public class Bundle : Java.Lang.Object
    {
    }

    public enum BuildVersionCodes
    {
        Lollipop = 21,
        M = 23,
        O = 26,
    }

    public static class Build
    {
        public static class VERSION
        {
            public static BuildVersionCodes SdkInt => BuildVersionCodes.O;
        }
    }
}

namespace Android.OS
{
    public interface IInterface : IDisposable
    {
        IBinder AsBinder();
    }

    public interface IBinder : IDisposable
    {
        IInterface QueryLocalInterface(string descriptor);

        bool Transact(int code, Parcel data, Parcel reply, int flags);
    }

    /// <summary>Stand-in: an in-process binder; a local bind hands back the attached interface.</summary>
    public class Binder : Java.Lang.Object, IBinder
    {
        private IInterface owner;
        private string descriptor;

        public void AttachInterface(IInterface owner, string descriptor)
        {
            this.owner = owner;
            this.descriptor = descriptor;
        }

        public IInterface QueryLocalInterface(string descriptor) => descriptor == this.descriptor ? this.owner : null;

        public bool Transact(int code, Parcel data, Parcel reply, int flags)
        {
            data.Rewind();
            bool handled = this.OnTransact(code, data, reply, flags);
            reply?.Rewind();
            return handled;
        }

        protected virtual bool OnTransact(int code, Parcel data, Parcel reply, int flags) => false;
    }

    /// <summary>Stand-in: a parcel is a queue of values read back in the order written.</summary>
    public sealed class Parcel : Java.Lang.Object
    {
        private readonly System.Collections.Generic.List<object> values = new System.Collections.Generic.List<object>();
        private int position;

        public static Parcel Obtain() => new Parcel();

        public void WriteInterfaceToken(string descriptor) => this.values.Add(descriptor);

        public void EnforceInterface(string descriptor)
        {
            if ((string)this.values[this.position++] != descriptor)
            {
                throw new Java.Lang.Exception("Binder invocation to an incorrect interface");
            }
        }

        public void WriteNoException() => this.values.Add(0);

        public void ReadException() => this.position++;

        public void WriteInt(int value) => this.values.Add(value);

        public int ReadInt() => (int)this.values[this.position++];

        public void WriteString(string value) => this.values.Add(value);

        public string ReadString() => (string)this.values[this.position++];

        public void Recycle() => this.values.Clear();

        internal void Rewind() => this.position = 0;
    }
}
