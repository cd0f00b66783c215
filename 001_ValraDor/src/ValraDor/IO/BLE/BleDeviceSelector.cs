using System;
using System.Threading.Tasks;
using FenvoVex.IO.BLE;
using FenvoVex.Logging;
using FenvoVex.Platforms;
using ValraDor.IO.BLE.DeviceSelection;
using Android.Support.V7.App;
using System.Threading;

namespace ValraDor.IO.BLE
{
    public class BleDeviceSelector
        : IDeviceListDialogListener
    {
        private IBleDevice deviceDialogSelectedDevice;
        private SemaphoreSlim deviceListDialogSemaphoreSlim;

        public BleDeviceSelector(string[] validDeviceNameFilterStrings, string[] invalidDeviceNameFilterStrings, string savedDeviceId = null)
        {
            DeviceNameFilterStrings = validDeviceNameFilterStrings;
            InvalidDeviceNameFilterStrings = invalidDeviceNameFilterStrings;
            SavedDeviceId = savedDeviceId;
        }

        private string SavedDeviceId { get; }

        private string[] DeviceNameFilterStrings { get; }

        private string[] InvalidDeviceNameFilterStrings { get; }


        /// <summary>
        /// Displays a dialog to select a device.
        /// </summary>
        /// <param name="activity">The containing <see cref="AppCompatActivity"/>.</param>
        /// <returns>An awaitable Task with the device upon disconnect.</returns>
        public async Task<IBleDevice> ShowDeviceList(AppCompatActivity activity)
        {
            if (Platform.Manager?.Ble == null)
            {
                throw new InvalidOperationException("The Platform was not initialized.");
            }

            // The semaphore starts at zero, so the wait lasts until the dialog reports a selection
            // or a cancellation. After disposal, late listener calls hit the
            // ObjectDisposedException handlers.
            using (deviceListDialogSemaphoreSlim = new SemaphoreSlim(0, 1))
            {
                // This is reset for each showing, so a cancelled dialog returns null rather than
                // an earlier selection.
                deviceDialogSelectedDevice = null;

                new DeviceListDialogFragment(activity, this, DeviceNameFilterStrings, InvalidDeviceNameFilterStrings)
                    .Show(activity.SupportFragmentManager, "deviceListDialog");

                await deviceListDialogSemaphoreSlim.WaitAsync();
            }

            return deviceDialogSelectedDevice;
        }


        /// <summary>
        /// Displays a dialog to select a device, blocking until a selection is made or the dialog is cancelled.
        /// </summary>
        /// <param name="activity">The containing <see cref="AppCompatActivity"/>.</param>
        /// <returns>The device upon disconnect.</returns>
        public IBleDevice ShowDeviceListSync(AppCompatActivity activity)
        {
            if (Platform.Manager?.Ble == null)
            {
                throw new InvalidOperationException("The Platform was not initialized.");
            }
            else if (Android.OS.Looper.MainLooper.IsCurrentThread)
            {
                throw new InvalidOperationException("The device list cannot be waited for on the UI thread that runs it.");
            }

            using (deviceListDialogSemaphoreSlim = new SemaphoreSlim(0, 1))
            {
                deviceDialogSelectedDevice = null;

                new DeviceListDialogFragment(activity, this, DeviceNameFilterStrings, InvalidDeviceNameFilterStrings)
                    .Show(activity.SupportFragmentManager, "deviceListDialog");

                // This blocks the calling thread until the listener releases. The UI thread is
                // refused above, as the dialog's callbacks need it and the release would never arrive.
                deviceListDialogSemaphoreSlim.Wait();
            }

            return deviceDialogSelectedDevice;
        }

        /// <summary>
        /// Looks for a previously paired device matching the specified parameters.
        /// </summary>
        /// <param name="controller">The authenticated <see cref="DeviceController"/> to attempt auto
        /// detection of the device. Default is null.</param>
        /// <returns>The device or null if auto detection failed.</returns>
        public IBleDevice SelectPairedDevice(DeviceController controller)
        {
            var manager = Platform.Manager?.Ble;
            if (manager == null)
            {
                throw new InvalidOperationException("The Platform was not initialized.");
            }

            // The boolean result is ignored: result is null when detection fails, and that null is
            // what triggers the list dialog in AutoSelectDevice.
            manager.TryAutoDetectDevice(SavedDeviceId, out IBleDevice result, DeviceNameFilterStrings, InvalidDeviceNameFilterStrings);

            return result;
        }


        /// <summary>
        /// Attempts to automatically detect and connect a previous devices.
        /// </summary>
        /// <param name="activity">The containing <see cref="AppCompatActivity"/>.</param>
        /// <param name="controller">The authenticated <see cref="DeviceController"/> to attempt auto
        /// detection of the device. Default is null.</param>
        /// <returns>An awaitable Task with the device upon disconnect.</returns>
        public async Task<IBleDevice> AutoSelectDevice(AppCompatActivity activity, DeviceController controller)
        {
            // The controller is passed along but SelectPairedDevice does not use it.
            IBleDevice result = SelectPairedDevice(controller);
            if (result == null)
            {
                // The list is shown only when no paired device matched. A cancelled dialog still
                // returns null.
                result = await ShowDeviceList(activity);
            }

            return result;
        }

        /// <summary>
        /// Called when [dialog cancelled].
        /// </summary>
        public void OnDialogCancelled()
        {
            try
            {
                // Cancelling releases the waiting ShowDeviceList without setting a device, so the
                // caller receives null.
                deviceListDialogSemaphoreSlim?.Release();
            }
            catch (ObjectDisposedException e)
            {
                Output.WriteException(e, OutputChannel.Warning, "");
                deviceListDialogSemaphoreSlim = null;
            }
        }

        /// <summary>
        /// Called when [device selected].
        /// </summary>
        /// <param name="device">The device.</param>
        public void OnDeviceSelected(IBleDevice device)
        {
            // The device is stored before the release, so the waiting caller reads the selection
            // after it wakes.
            deviceDialogSelectedDevice = device;

            try
            {
                deviceListDialogSemaphoreSlim?.Release();
            }
            catch (ObjectDisposedException e)
            {
                Output.WriteException(e, OutputChannel.Warning, "");
                deviceListDialogSemaphoreSlim = null;
            }

        }
    }
}
