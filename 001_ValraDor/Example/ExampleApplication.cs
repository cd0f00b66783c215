namespace ValraDor.Example
{
    using System;
    using Android.App;
    using Android.Runtime;
    using FenvoVex.IO.BLE;
    using FenvoVex.Platforms;

    /// <summary>
    /// Sets up what the library needs once per process: the platform and the shared device controller.
    /// </summary>
    [Application]
    public class ExampleApplication : Application
    {
        public ExampleApplication(IntPtr handle, JniHandleOwnership transfer)
            : base(handle, transfer)
        {
        }

        public override void OnCreate()
        {
            base.OnCreate();
            if (Platform.Manager == null)
            {
                Platform.Manager = new PlatformManager();
                DeviceController.Instance = new DeviceController();
            }
        }
    }
}
