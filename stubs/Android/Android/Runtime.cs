// Stand-in for Android.Runtime: handle ownership, the unhandled-exception event, resource id updates.
using System;

namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1,
        TransferGlobalRef = 2,
    }

    public class RaiseThrowableEventArgs : EventArgs
    {
        public RaiseThrowableEventArgs(Exception exception)
        {
            this.Exception = exception;
        }

        public Exception Exception { get; }
    }

    /// <summary>Stand-in: exceptions that escape the UI thread are raised here (and printed), not fatal.</summary>
    public static class AndroidEnvironment
    {
        public static event EventHandler<RaiseThrowableEventArgs> UnhandledExceptionRaiser;

        internal static void Raise(Exception e)
        {
            Console.Error.WriteLine("Unhandled exception on the UI thread: " + e);
            UnhandledExceptionRaiser?.Invoke(null, new RaiseThrowableEventArgs(e));
        }
    }
}

namespace Android.Runtime
{
    /// <summary>Stand-in: library resource ids already hold their values, so there is nothing to update.</summary>
    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }
}
