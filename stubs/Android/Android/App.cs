// Stand-in for Android.App: application, activities, services, dialogs.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.App
{
    /// <summary>Stand-in: the application; the last one created is Application.Context.</summary>
    public class Application : ContextWrapper
    {
        public Application()
        {
            Context = this;
        }

        public Application(IntPtr javaReference, JniHandleOwnership transfer)
            : this()
        {
        }

        public static Context Context { get; private set; }

        public virtual void OnCreate()
        {
        }
    }
}
