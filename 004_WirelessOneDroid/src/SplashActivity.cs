/*
 * Acts as the launcher screen: it applies the saved keep-screen-on choice to its window, asks for
 * Bluetooth to be enabled, then waits before opening MainActivity and finishing.
 */
using Android.App;
using Android.OS;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Preferences;
using Android.Views;
using ValraDor.IO.BLE;

namespace WirelessOneDroid
{
    [Activity(Label = "WirelessONE", MainLauncher = true, NoHistory = true,
        Icon = "@drawable/WirelessONE_icon", Theme = "@style/SplashTheme",
        ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait,
        WindowSoftInputMode = SoftInput.AdjustPan), 
    IntentFilter(new [] {"android.intent.action.MAIN"}, 
        Categories = new [] {"android.intent.category.LAUNCHER"})]
    public class SplashActivity : BleEnablingActivity
    {
        protected async override void OnCreate(Bundle savedInstanceState)
        {
            try
            {
                base.OnCreate(savedInstanceState);
                this.LoadPreferences();
                // The await sits inside the try, so a failure while enabling Bluetooth is logged
                // instead of escaping the async void method.
                await this.EnableBluetooth();
                
            }
            catch (System.Exception ex)
            {
                FenvoVex.Logging.Output.WriteException(ex);
            }
        }

        private void LoadPreferences()
        {
            var preferences = PreferenceManager.GetDefaultSharedPreferences(this);
            // This is the key PreferenceControlFragment writes; a missing value counts as off.
            if (preferences.GetBoolean("preventScreenLockPreference", false))
            {
                this.Window.AddFlags(WindowManagerFlags.KeepScreenOn);
            }
            else
            {
                this.Window.ClearFlags(WindowManagerFlags.KeepScreenOn);
            }
        }

        private CancellationTokenSource resumed;

        // Every resume starts its own 4000 ms wait before opening MainActivity; a pause cancels it.
        // NoHistory keeps the splash out of the back stack after Finish.
        protected async override void OnResume()
        {
            base.OnResume();
            // The local copy makes the check after the delay see this resume's token, even if a
            // later resume replaces the field. For example, a pause at 1000 ms and a resume at
            // 2000 ms cancel the first wait, whose check then fails, while the second opens
            // MainActivity at 6000 ms.
            CancellationTokenSource resumed = this.resumed = new CancellationTokenSource();
            
            await Task.Delay(4000);
            if (!resumed.IsCancellationRequested)
            {
                this.StartActivity(new Intent(Android.App.Application.Context, typeof(MainActivity)));
                this.Finish();
            }
        }

        protected override void OnPause()
        {
            base.OnPause();
            // This cancels the token of the latest resume only.
            this.resumed.Cancel();
        }
    }
}
