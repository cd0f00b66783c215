/*
 * Asks the user to turn Bluetooth on and awaits the answer. EnableBluetooth starts the system
 * enable request and waits on a semaphore that OnActivityResult releases when that request
 * returns.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using FenvoVex.Logging;
using FenvoVex.Platforms;
using Android.Support.V7.App;


namespace ValraDor.IO.BLE
{
    public abstract class BleEnablingActivity
        : AppCompatActivity
    {
        /// <summary>
        /// Ties the enable request to its result in OnActivityResult; results with other request
        /// codes are ignored here.
        /// </summary>
        private const int RequestEnableBt = 1;

        private SemaphoreSlim bleEnablingSemaphoreSlim;

        public async Task<bool> EnableBluetooth()
        {
            var manager = Platform.Manager?.Ble;
            if (manager == null)
            {
                throw new InvalidOperationException("The Platform was not initialized.");
            }

            if (manager.BluetoothEnabled)
            {
                return manager.BluetoothEnabled;
            }

            // Initial count 0, so the wait below holds until OnActivityResult releases it.
            using (bleEnablingSemaphoreSlim = new SemaphoreSlim(0, 1))
            {
                var enableBtIntent = new Intent(Android.Bluetooth.BluetoothAdapter.ActionRequestEnable);
                StartActivityForResult(enableBtIntent, RequestEnableBt);
                await bleEnablingSemaphoreSlim.WaitAsync();
            }

            // The result code is not used; a refusal shows up as Bluetooth still being off, which
            // returns false.
            if (!manager.BluetoothEnabled)
            {
                Output.WriteLine("User refused to enable bluetooth.");
            }

            return manager.BluetoothEnabled;
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            if (requestCode == RequestEnableBt)
            {
                try
                {
                    // Releasing after the semaphore was disposed throws ObjectDisposedException,
                    // which is logged and the field cleared.
                    bleEnablingSemaphoreSlim?.Release();
                }
                catch (ObjectDisposedException e)
                {
                    Output.WriteException(e, OutputChannel.Warning, "");
                    bleEnablingSemaphoreSlim = null;
                }
            }
        }
    }
}
