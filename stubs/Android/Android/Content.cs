// Stand-in for Android.Content: contexts, intents, preferences and service connections.
using System;

namespace Android.Content
{
    /// <summary>Stand-in: the app's context; system services, resources and assets.</summary>
    public abstract class Context : Java.Lang.Object
    {
        public const string BluetoothService = "bluetooth";
        public const string InputMethodService = "input_method";

        public virtual Java.Lang.Object GetSystemService(string name)
        {
            switch (name)
            {
                case BluetoothService:
                    return Android.Bluetooth.BluetoothManager.Instance;
                default:
                    return null;
            }
        }

        public virtual Context ApplicationContext => Android.App.Application.Context;
    }

    /// <summary>Stand-in: a context that passes on to the application context.</summary>
    public class ContextWrapper : Context
    {
    }
}
