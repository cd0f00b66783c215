/*
 * Base DialogFragment that ties a subclass's GUI to the shared device controller through an
 * UpdateLoop that Initialize starts and Destroy disposes. Each pass disables the GUI while the
 * controller is disconnected and adopts a changed device. It then reads from the device until a
 * read reports success, and writes to it on the passes after that.
 */
using FenvoVex.IO.BLE;
using FenvoVex.Platforms;
using FenvoVex.Threading;

namespace ValraDor.IO.BLE.Controls
{
	public abstract class BleDeviceDialogFragment : Android.App.DialogFragment
	{
		private FenvoVex.IO.BLE.IBleDevice device;

		protected abstract void NullifyCharacteristics ();

		protected abstract void SetupCharacteristics (IBleDevice device);

		protected abstract void DisableGui ();

		protected abstract void EnableGui ();

		protected abstract System.Threading.Tasks.Task <bool> SynchronizeFromDevice ();

		protected abstract System.Threading.Tasks.Task SynchronizeToDevice ();

		private UpdateLoop GuiUpdate { get; set; }

		protected bool GuiEnabled { get; private set; }

		protected bool Synchronized { get; private set; }

		protected string DeviceName => Device?.Name ?? string.Empty;

		protected bool IsReady => Device != null && Device.IsConnected && Device.ServicesDiscovered;

		protected void RequestGuiUpdate ()
		{
			GuiUpdate.RequestUpdate ();
		}

		IBleDevice Device {
			get {
				return device;
			}
			set {
				// The hooks fire only on a change; the field is updated after them.
				if (device != value) {
					if (value == null) {
						NullifyCharacteristics ();
					}
					else {
						SetupCharacteristics (value);
					}
                }

				device = value;
			}
		}

		private async System.Threading.Tasks.Task UpdateGui ()
		{
			if (DeviceController.Instance.ControllerState != DeviceController.State.Connected) {
				if (GuiEnabled) {
					DisableGui ();
					GuiEnabled = false;
				}

				// Forces a new read after reconnecting.
				Synchronized = false;

				return;
			}

			if (Device != DeviceController.Instance.Device) {
				Device = DeviceController.Instance.Device;
				Synchronized = false;
			}


			if (!GuiEnabled) {
				EnableGui ();
				GuiEnabled = true;
			}

			if (!Synchronized) {
				// A read that returns false leaves the flag clear, so the next pass retries the
				// read instead of writing.
				Synchronized = await SynchronizeFromDevice ();
			}
			else {
				await SynchronizeToDevice ();
			}
		}

		public void Initialize ()
		{
			Synchronized = false;
			GuiUpdate = new UpdateLoop (UpdateGui, 5000);
			GuiUpdate.Start ();
			DeviceController.Instance.StateChanged += InstanceOnStateChanged;
			GuiUpdate.RequestUpdate ();
		}

		public void Destroy ()
		{
			GuiUpdate.Dispose ();
			DeviceController.Instance.StateChanged -= InstanceOnStateChanged;
			// Clears the characteristics through the setter when a device was held.
			Device = null;
		}

		private void InstanceOnStateChanged (IBleDevice bleDevice, DeviceController.State state)
		{
			GuiUpdate.RequestUpdate ();
		}
	}
}
